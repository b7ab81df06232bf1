<%@ Page Language="C#" AutoEventWireup="true" Inherits="NewPrice" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>Renew your account</title>
  <link rel="stylesheet" href="css/site.css" />
</head>
<body>
  <form id="form1" runat="server">
    <div class="topbar">
      <span class="brand"><asp:Label ID="lblbrand" runat="server" /></span>
      <span>E-mail: <asp:Label ID="lblemail" runat="server" /></span>
      <span>Phone: <asp:Label ID="lblphoneno" runat="server" /></span>
      <a href="Default.aspx">Sign in</a>
    </div>
    <div id="main130" runat="server" class="container">
      <div class="box">
        <h2>Renew your account</h2>
        <p>Choose a package (the number of users) and a monthly or yearly period, then buy it.</p>
        <table class="grid">
          <tr><th>Package</th><th>Users</th><th>Period and price</th><th></th></tr>
          <tr><td>1</td><td><asp:Label ID="LblUsercount1" runat="server" /></td>
              <td><asp:DropDownList ID="DropDownList1" runat="server" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></td>
              <td><asp:ImageButton ID="ImageButton7" runat="server" ImageUrl="~/images/price.svg" AlternateText="Buy package 1" OnClick="ImageButton7_Click" /></td></tr>
          <tr><td>2</td><td><asp:Label ID="LblUsercount2" runat="server" /></td>
              <td><asp:DropDownList ID="DropDownList2" runat="server" /></td>
              <td><asp:ImageButton ID="ImageButton8" runat="server" ImageUrl="~/images/price.svg" AlternateText="Buy package 2" OnClick="ImageButton8_Click" /></td></tr>
          <tr><td>3</td><td><asp:Label ID="LblUsercount3" runat="server" /></td>
              <td><asp:DropDownList ID="DropDownList3" runat="server" /></td>
              <td><asp:ImageButton ID="ImageButton9" runat="server" ImageUrl="~/images/price.svg" AlternateText="Buy package 3" OnClick="ImageButton9_Click" /></td></tr>
          <tr><td>4</td><td><asp:Label ID="LblUsercount4" runat="server" /></td>
              <td><asp:DropDownList ID="DropDownList4" runat="server" /></td>
              <td><asp:ImageButton ID="ImageButton10" runat="server" ImageUrl="~/images/price.svg" AlternateText="Buy package 4" OnClick="ImageButton10_Click" /></td></tr>
          <tr><td>5</td><td><asp:Label ID="LblUsercount5" runat="server" /></td>
              <td><asp:DropDownList ID="DropDownList5" runat="server" /></td>
              <td><asp:ImageButton ID="ImageButton11" runat="server" ImageUrl="~/images/price.svg" AlternateText="Buy package 5" OnClick="ImageButton11_Click" /></td></tr>
          <tr><td>6</td><td><asp:Label ID="LblUsercount6" runat="server" /></td>
              <td><asp:DropDownList ID="DropDownList6" runat="server" /></td>
              <td><asp:ImageButton ID="ImageButton12" runat="server" ImageUrl="~/images/price.svg" AlternateText="Buy package 6" OnClick="ImageButton12_Click" /></td></tr>
        </table>
      </div>
    </div>
  </form>
</body>
</html>
