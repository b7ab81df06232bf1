<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="DownloadPro2k" Title="Pro2k Terminals" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="download52" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblConnectDevice" runat="server" Text="Connect Device" /></div>
    <div class="card-body">
      <p>
        <asp:Label ID="Label1" runat="server" Text="Device" />
        <asp:DropDownList ID="Device_List" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged1" />
        <asp:Button ID="Button1" runat="server" Text="Connect" OnClick="Button1_Click1" />
        <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" AlternateText="Status" />
      </p>
      <p><asp:Label ID="lblDeviceInfo" runat="server" Text="Device Info" /></p>
      <table>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Device Type" /></td><td><asp:Label ID="LDev_ID" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Serial No." /></td><td><asp:Label ID="LDev_Name" runat="server" /></td></tr>
      </table>
      <p><asp:Label ID="lblDownloadAttendanceFrom" runat="server" Text="Download Attendance" /></p>
      <p>
        <asp:Label ID="lblFromDate" runat="server" Text="From Date" />
        <asp:TextBox ID="txtdate" runat="server" placeholder="dd/MM/yyyy" />
        <asp:Label ID="lblToDate" runat="server" Text="To Date" />
        <asp:TextBox ID="txttodate" runat="server" placeholder="dd/MM/yyyy" />
        Packet size <asp:TextBox ID="txtReadTransactionDatabasePacketSize" runat="server" />
      </p>
      <p>
        <asp:Button ID="Button5" runat="server" Text="Download Punches" Visible="false" OnClick="Button5_Click" />
        <asp:Button ID="Button6" runat="server" Text="Download Photos" Visible="false" OnClick="Button6_Click" />
        <asp:Button ID="Button2" runat="server" Text="Close" OnClick="Button2_Click" />
      </p>
      <p><asp:Label ID="lblsms" runat="server" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="true" EmptyDataText="No Data Found" />
    </div>
  </div>
</div>
</asp:Content>
