<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Designation" Title="Designation" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="designation" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblDesignationDetails" runat="server" Text="Designation Details" /></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblDesignationName" runat="server" Text="Designation Name" /></td>
            <td><asp:TextBox ID="txtdesignation" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblDescription" runat="server" Text="Description" /></td>
            <td><asp:TextBox ID="txtdesgdesc" runat="server" MaxLength="100" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
