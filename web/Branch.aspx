<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="aaaFaceAttenance.Branch" Title="Branch" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="branch" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblBranchDetails" runat="server" Text="Branch Details" /></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblCompanyName" runat="server" Text="Company Name" /></td>
            <td><asp:DropDownList ID="cbocompany" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblBranchName" runat="server" Text="Branch Name" /></td>
            <td><asp:TextBox ID="txtBranch" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblAddress" runat="server" Text="Address" /></td>
            <td><asp:TextBox ID="txtAddress" runat="server" MaxLength="200" /></td></tr>
        <tr><td><asp:Label ID="lblPhoneNo" runat="server" Text="Phone No" /></td>
            <td><asp:TextBox ID="txtphoneno" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblEmail" runat="server" Text="Email Id" /></td>
            <td><asp:TextBox ID="txtemail" runat="server" MaxLength="50" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
