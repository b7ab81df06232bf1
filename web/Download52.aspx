<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Download52" Title="Download logs" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="download52" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblConnectDevice" runat="server" Text="Connect Terminal" /></h4>
    </div>
    <div class="card-body">
      <p><asp:Label ID="Label1" runat="server" Text="Terminal" />:
         <asp:DropDownList ID="Device_List" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
         <asp:Button ID="Button1" runat="server" Text="Connect" CssClass="btn btn-primary" OnClick="Button1_Click1" />
         <asp:Button ID="btnrefreash" runat="server" Text="Refresh" CssClass="btn btn-default" OnClick="btnrefreash_Click" />
         <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" /></p>
      <p><asp:Label ID="lblDeviceInfo" runat="server" Text="Terminal information" />:
         <asp:Label ID="Label2" runat="server" Text="Model" /> <asp:Label ID="LDev_ID" runat="server" /> &nbsp;
         <asp:Label ID="Label3" runat="server" Text="Name" /> <asp:Label ID="LDev_Name" runat="server" /> &nbsp;
         <asp:Label ID="UpdateTimeTxt" runat="server" /> <asp:Label ID="mTransIdTxt" runat="server" /> <asp:Label ID="StatusTxt" runat="server" /></p>
      <h5><asp:Label ID="lblDownloadAttendanceFrom" runat="server" Text="Download attendance" /></h5>
      <p><asp:Label ID="lblFromDate" runat="server" Text="From date" /> (dd/MM/yyyy) <asp:TextBox ID="txtdate" runat="server" />
         <asp:Label ID="lblToDate" runat="server" Text="To date" /> (dd/MM/yyyy) <asp:TextBox ID="txttodate" runat="server" /></p>
      <asp:Button ID="Button3" runat="server" Text="Download all logs" CssClass="btn btn-primary" Visible="false" OnClick="Button3_Click" />
      <asp:Button ID="Button4" runat="server" Text="Download new logs" CssClass="btn btn-primary" Visible="false" OnClick="Button4_Click" />
      <asp:Button ID="Button2" runat="server" Text="Close" CssClass="btn btn-default" OnClick="Button2_Click" />
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="table table-bordered" EmptyDataText="No Data Found">
        <Columns>
          <asp:BoundField DataField="Cardno" HeaderText="Card No." />
          <asp:BoundField DataField="PunchDateTime" HeaderText="Punch time" />
        </Columns>
      </asp:GridView>
    </div>
  </div>
</div>
</asp:Content>
