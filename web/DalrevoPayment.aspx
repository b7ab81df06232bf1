<%@ Page Language="C#" AutoEventWireup="true" Inherits="DalrevoPayment" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>Payment</title>
  <link rel="stylesheet" href="css/site.css" />
</head>
<body>
  <form id="form1" runat="server">
    <div class="topbar">
      <span class="brand"><asp:Label ID="lblbrand" runat="server" /></span>
      <span>E-mail: <asp:Label ID="lblemail" runat="server" /></span>
      <span>Phone: <asp:Label ID="lblphoneno" runat="server" /></span>
      <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" Text="Log out" />
    </div>
    <div id="main131" runat="server" class="container">
      <div class="box">
        <h2>Payment summary</h2>
        <p><asp:Label ID="Label1" runat="server" /></p>
        <div class="form-row"><asp:TextBox ID="txtloginname" runat="server" Visible="false" AutoPostBack="true" OnTextChanged="txtloginname_TextChanged" placeholder="Corporate id" /></div>
        <table class="grid">
          <tr><td>Account</td><td><asp:Label ID="lblAccountName" runat="server" /></td></tr>
          <tr><td>Users</td><td><asp:Label ID="lblusertype" runat="server" /></td></tr>
          <tr><td>Months</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
          <tr><td>Amount</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
          <tr><td>Tax</td><td><asp:Label ID="lblservicetax" runat="server" /></td></tr>
          <tr><td>Amount to pay</td><td><asp:Label ID="lblpaidamount" runat="server" /></td></tr>
        </table>
        <div class="form-row"><label>Coupon code</label><asp:TextBox ID="txtdiscountCode" runat="server" AutoPostBack="true" OnTextChanged="txtdiscountCode_TextChanged" /></div>
        <asp:TextBox ID="txtcode1" runat="server" Visible="false" />
        <div class="form-row"><asp:Button ID="btnpayment" runat="server" Text="Pay now" Enabled="false" OnClick="btnpayment_Click" /></div>
      </div>
    </div>
  </form>
</body>
</html>
