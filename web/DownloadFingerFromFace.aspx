<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="DownloadFingerFromFace" Title="FK terminals" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4>Face / finger terminals on line</h4>
    </div>
    <div class="card-body">
      <p>Terminal: <asp:DropDownList ID="Device_List" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="Device_List_SelectedIndexChanged" />
         <asp:Button ID="RefreshBtn" runat="server" Text="Refresh" CssClass="btn btn-default" OnClick="RefreshBtn_Click" />
         <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" /></p>
      <table class="table">
        <tr><td>Device id</td><td><asp:Label ID="LDev_ID" runat="server" /></td><td>Name</td><td><asp:Label ID="LDev_Name" runat="server" /></td></tr>
        <tr><td>Firmware</td><td><asp:Label ID="LDev_Firmware" runat="server" /></td><td>Enrol data</td><td><asp:Label ID="LDev_Support" runat="server" /></td></tr>
        <tr><td>Last report</td><td><asp:Label ID="UpdateTimeTxt" runat="server" /></td><td>Status</td><td><asp:Label ID="StatusTxt" runat="server" /></td></tr>
      </table>
      <asp:Timer ID="Timer" runat="server" Interval="60000" Enabled="false" OnTick="Timer_Watch" />
      <asp:Button ID="UserManBtn" runat="server" Text="Users" CssClass="btn btn-primary" OnClick="UserManBtn_Click" />
      <asp:Button ID="LogManBtn" runat="server" Text="Logs" CssClass="btn btn-primary" OnClick="LogManBtn_Click" />
      <asp:Button ID="RTLogBtn" runat="server" Text="Punches" CssClass="btn btn-default" OnClick="RTLogBtn_Click" />
      <asp:Button ID="RTEnrollBtn" runat="server" Text="Enrol data" CssClass="btn btn-default" OnClick="RTEnrollBtn_Click" />
      <asp:Button ID="DevManBtn" runat="server" Text="Terminal list" CssClass="btn btn-default" OnClick="DevManBtn_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Close" CssClass="btn btn-default" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
