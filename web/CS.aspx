<%@ Page Language="C#" AutoEventWireup="true" Inherits="CS" %>
<%@ Register Assembly="Saplin.Controls" Namespace="Saplin.Controls" TagPrefix="asp" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Drop-down check boxes</title><link rel="stylesheet" href="css/site.css" /></head>
<body>
  <form id="form1" runat="server">
    <div class="container"><div class="box">
      <h2>Drop-down check boxes</h2>
      <asp:DropDownCheckBoxes ID="DropDownCheckBoxes1" runat="server">
        <asp:ListItem Value="1">Mango</asp:ListItem>
        <asp:ListItem Value="2">Apple</asp:ListItem>
        <asp:ListItem Value="3">Banana</asp:ListItem>
      </asp:DropDownCheckBoxes>
      <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="Submit" />
    </div></div>
  </form>
</body>
</html>
