<%@ Page Language="C#" AutoEventWireup="true" Inherits="Thanks" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
  <title>Payment</title>
  <link rel="stylesheet" href="css/site.css" />
</head>
<body>
  <form id="Form1" runat="server">
    <div class="topbar">
      <span class="brand"><asp:Label ID="lblbrand" runat="server" /></span>
      <span>E-mail: <asp:Label ID="lblemail" runat="server" /></span>
      <span>Phone: <asp:Label ID="Label3" runat="server" /></span>
      <a href="Default.aspx">Sign in</a>
    </div>
    <div id="main135" runat="server" class="container">
      <div class="box">
        <h2>Payment receipt</h2>
        <p><asp:Label ID="Label1" runat="server" /></p>
        <asp:Panel ID="ss" runat="server"><p class="message">The payment was not received; the account has not been renewed.</p></asp:Panel>
        <table class="grid">
          <tr><td>Transaction id</td><td><asp:Label ID="TXNID" runat="server" /></td></tr>
          <tr><td>Payment status</td><td><asp:Label ID="ORDERID" runat="server" /></td></tr>
          <tr><td>Company</td><td><asp:Label ID="cmpname" runat="server" /></td></tr>
          <tr><td>E-mail</td><td><asp:Label ID="EmlID" runat="server" /></td></tr>
          <tr><td>Phone</td><td><asp:Label ID="lblphoneno" runat="server" /></td></tr>
          <tr><td>Service start</td><td><asp:Label ID="lblstartDate" runat="server" /></td></tr>
          <tr><td>Service end</td><td><asp:Label ID="LblEndDate" runat="server" /></td></tr>
          <tr><td>Amount</td><td><asp:Label ID="Amt" runat="server" /></td></tr>
          <tr><td>Tax</td><td><asp:Label ID="pertax" runat="server" /></td></tr>
          <tr><td>Total amount</td><td><asp:Label ID="Tamt" runat="server" /></td></tr>
        </table>
        <asp:Label ID="Label2" runat="server" />
      </div>
    </div>
  </form>
</body>
</html>
