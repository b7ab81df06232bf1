<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/enqry.master" Inherits="SignIn" Title="Sign in" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div class="box" style="max-width: 420px; margin: 40px auto;">
    <h2>Sign in</h2>
    <asp:Panel ID="pnlLogin" runat="server" DefaultButton="btnLogin">
      <div class="form-row"><label for="<%= txtloginname.ClientID %>">Company login name</label>
        <asp:TextBox ID="txtloginname" runat="server" /></div>
      <div class="form-row"><label for="<%= txtusername.ClientID %>">User name</label>
        <asp:TextBox ID="txtusername" runat="server" /></div>
      <div class="form-row"><label for="<%= txtpassword.ClientID %>">Password</label>
        <asp:TextBox ID="txtpassword" runat="server" TextMode="Password" /></div>
      <div class="form-row"><asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" /></div>
    </asp:Panel>
    <p><asp:Label ID="lblmsg" runat="server" CssClass="message" EnableViewState="false" /></p>
    <p><a href="forgetpsd.aspx">Forgotten your password?</a></p>
  </div>
</asp:Content>
