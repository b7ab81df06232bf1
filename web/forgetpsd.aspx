<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/enqry.master" Inherits="forgetpsd" Title="Forgotten password" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div id="main128" runat="server">
    <div class="box" style="max-width: 520px; margin: 40px auto;">
      <h2>Forgotten password</h2>
      <p>The login details are sent to the company's e-mail address.</p>
      <div class="form-row">
        <asp:RadioButton ID="RadioButton2" runat="server" GroupName="by" Checked="true" Text="By company login name" />
        <asp:TextBox ID="txtloginname" runat="server" />
      </div>
      <div class="form-row">
        <asp:RadioButton ID="RadioButton1" runat="server" GroupName="by" Text="By company e-mail" />
        <asp:TextBox ID="txtemail" runat="server" />
      </div>
      <div class="form-row"><asp:Button ID="Button1" runat="server" Text="Send" OnClick="Button1_Click" /></div>
      <p><a href="Default.aspx">Back to sign in</a></p>
    </div>
  </div>
</asp:Content>
