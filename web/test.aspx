<%@ Page Language="C#" AutoEventWireup="true" Inherits="test" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Branch ids</title></head>
<body>
  <form id="form1" runat="server">
    <p>Writes the ids of every branch of the signed-in company.</p>
    <asp:Button ID="Button1" runat="server" Text="Show branch ids" OnClick="Button1_Click" />
  </form>
</body>
</html>
