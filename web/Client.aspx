<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Client" Title="Client" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header">Client Details</div>
    <div class="card-body">
      <table class="form">
        <tr><td>Client Name</td><td><asp:TextBox ID="txtdept" runat="server" MaxLength="120" /></td></tr>
        <tr><td>Address</td><td><asp:TextBox ID="txtdeptdesc" runat="server" MaxLength="300" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
