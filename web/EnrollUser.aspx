<%@ Page Language="C#" AutoEventWireup="true" Inherits="EnrollUser" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>Enrol a Face</title>
</head>
<body>
  <form id="form1" runat="server" enctype="multipart/form-data">
    <h2>Enrol a photo as a face on a Pro2k terminal</h2>
    <table>
      <tr><td>Device serial no.</td><td><asp:TextBox ID="deviceSRno" runat="server" /></td></tr>
      <tr><td>User id</td><td><asp:TextBox ID="txtuserid" runat="server" /></td></tr>
      <tr><td>User name</td><td><asp:TextBox ID="txtusername" runat="server" /></td></tr>
      <tr><td>Photo (JPEG)</td><td><asp:FileUpload ID="FileUpload1" runat="server" /></td></tr>
    </table>
    <p><asp:Button ID="Button1" runat="server" Text="Enrol" OnClick="Button1_Click" /></p>
  </form>
</body>
</html>
