<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/enqry.master" Inherits="registration" Title="Dealer registration" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div class="box" style="max-width: 640px; margin: 20px auto;">
    <h2>Dealer registration</h2>
    <div class="form-row"><label>Company name</label><asp:TextBox ID="txtcompanyName" runat="server" /></div>
    <div class="form-row"><label>Contact person</label><asp:TextBox ID="txtcontact" runat="server" /></div>
    <div class="form-row"><label>Mobile number</label><asp:TextBox ID="txtMobileno" runat="server" /></div>
    <div class="form-row"><label>Telephone number</label><asp:TextBox ID="txttelphonenumber" runat="server" /></div>
    <div class="form-row"><label>E-mail</label><asp:TextBox ID="txtemail" runat="server" /></div>
    <div class="form-row"><label>Address</label><asp:TextBox ID="txtaddress" runat="server" /></div>
    <div class="form-row"><label>City</label><asp:TextBox ID="txtcity" runat="server" /></div>
    <div class="form-row"><label>State</label><asp:TextBox ID="txtstate" runat="server" /></div>
    <div class="form-row"><label>PIN code</label><asp:TextBox ID="txtpin" runat="server" /></div>
    <div class="form-row"><label>Technical staff</label><asp:TextBox ID="TextBox1" runat="server" /></div>
    <div class="form-row"><label>Sales staff</label><asp:TextBox ID="TextBox2" runat="server" /></div>
    <div class="form-row"><label>Remarks</label><asp:TextBox ID="txtremark" runat="server" TextMode="MultiLine" Rows="3" /></div>
    <div class="form-row"><asp:Button ID="cmdsave" runat="server" Text="Register" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" /></div>
  </div>
</asp:Content>
