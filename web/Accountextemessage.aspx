<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/rssnew.Master" Inherits="AccountExpireMessage1" Title="Account expired" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div class="box">
    <h2>Account expired</h2>
    <p><asp:Label ID="lblmsg" runat="server" CssClass="message" /></p>
    <p><a href="NewPrice.aspx">Renew your account</a> | <asp:LinkButton ID="LinkButton11111" runat="server" OnClick="LinkButton11111_Click" Text="Log out" /></p>
  </div>
</asp:Content>
