<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Mailconfig" Title="Notifications and backup" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="mailconfig12" runat="server" class="container">
  <div class="box">
    <h2><asp:Label ID="lblDatabaseBackupNotificationSetting" runat="server" Text="Notification setting and database backup" /></h2>
    <div class="form-row"><label>Mobile notification</label><asp:TextBox ID="TextBox3" runat="server" /></div>
    <div class="form-row"><label>Active</label><asp:CheckBox ID="CheckBox6" runat="server" /></div>
    <div class="form-row">
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Close" OnClick="cmdcancel_Click" />
    </div>
  </div>
  <div class="box">
    <h3>Database</h3>
    <p>Backup writes a copy of the company database to the server's Databasebackup folder. Upgrade adds the tables and columns of later versions to an older database.</p>
    <asp:Button ID="btndbBackup" runat="server" Text="Back up the database" OnClick="btndbBackup_Click" />
    <asp:Button ID="btndbBackup0" runat="server" Text="Upgrade the database" OnClick="btndbBackup0_Click" />
  </div>
</div>
</asp:Content>
