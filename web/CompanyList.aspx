<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="CompanyList" Title="Company List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="companylist" runat="server">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblListofCompany" runat="server" Text="List of Companies" /></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="CompanyId" EmptyDataText="There is no record" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Company Name" DataTextField="CompanyName" DataNavigateUrlFields="CompanyId" DataNavigateUrlFormatString="Company.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Address" DataField="Address" />
          <asp:BoundField HeaderText="Phone No" DataField="PhoneNo" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="Atbadd" runat="server" Text="Add" OnClick="Atbadd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
