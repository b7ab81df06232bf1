<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/enqry.master" Inherits="visitordata" Title="Visitor details" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <div class="box" style="max-width: 520px; margin: 20px auto;">
    <h2>Visitor details</h2>
    <p>Your temperature: <asp:Label ID="Temp_In_Celsius" runat="server" /></p>
    <p><asp:Image ID="Image1" runat="server" AlternateText="" Style="max-width: 200px;" /></p>
    <div class="form-row"><label>Name</label><asp:TextBox ID="txtName" runat="server" /></div>
    <div class="form-row"><label>Address</label><asp:TextBox ID="txtaddress" runat="server" /></div>
    <div class="form-row"><label>Phone</label><asp:TextBox ID="no" runat="server" /></div>
    <div class="form-row"><label>E-mail</label><asp:TextBox ID="txtemail" runat="server" /></div>
    <div class="form-row"><asp:Button ID="Button1" runat="server" Text="Submit" OnClick="Button1_Click" /></div>
  </div>
</asp:Content>
