<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/rssnew.Master" Inherits="AccountExpireMessage" Title="Account expired" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div class="box">
    <h2>Account expired</h2>
    <p><asp:Label ID="lblmsg" runat="server" CssClass="message" /></p>
    <p>
      <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/price.svg" AlternateText="Renew" OnClick="ImageButton1_Click" />
      <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" Text="Renew your account" />
    </p>
  </div>
</asp:Content>
