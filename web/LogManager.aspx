<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LogManager" Title="Terminal log" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4>Face / finger terminal log</h4>
    </div>
    <div class="card-body">
      <p>Terminal: <asp:Label ID="DevID" runat="server" /> &nbsp; Command: <asp:Label ID="mTransIdTxt" runat="server" /></p>
      <p>From (dd/MM/yyyy): <asp:TextBox ID="BeginDate" runat="server" /> &nbsp; To (dd/MM/yyyy): <asp:TextBox ID="EndDate" runat="server" />
         <asp:Button ID="Button1" runat="server" Text="Get log" CssClass="btn btn-primary" OnClick="Button1_Click1" /></p>
      <p><asp:Label ID="StatusTxt" runat="server" /></p>
      <asp:Timer ID="Timer" runat="server" Interval="3000" OnTick="Timer_Watch" />
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="table table-bordered" EmptyDataText="No log">
        <Columns>
          <asp:BoundField DataField="device_id" HeaderText="Terminal" />
          <asp:BoundField DataField="user_id" HeaderText="User id" />
          <asp:BoundField DataField="verify_mode" HeaderText="Verified by" />
          <asp:BoundField DataField="io_mode" HeaderText="In / Out" />
          <asp:BoundField DataField="io_time" HeaderText="Time" DataFormatString="{0:yyyy-MM-dd HH:mm:ss}" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="Button3" runat="server" Text="Save as punches" CssClass="btn btn-primary" OnClick="Button3_Click" />
      <asp:Button ID="Button2" runat="server" Text="Back" CssClass="btn btn-default" OnClick="Button2_Click" />
    </div>
  </div>
</div>
</asp:Content>
