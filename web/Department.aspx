<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Department" Title="Department" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="department" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblDepartmentDetails" runat="server" Text="Department Details" /></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblDepartmentName" runat="server" Text="Department Name" /></td>
            <td><asp:TextBox ID="txtdept" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblDepartmentHeadEmailAddress" runat="server" Text="Description" /></td>
            <td><asp:TextBox ID="txtdeptdesc" runat="server" MaxLength="150" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" CausesValidation="false" />
    </div>
  </div>
</div>
</asp:Content>
