<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="DesignationList" Title="Designation List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="designationlist" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblListofDesignations" runat="server" Text="List of Designations" /></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="DesigId" EmptyDataText="There is no record">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Designation Name" DataTextField="Desig_Name" DataNavigateUrlFields="DesigId" DataNavigateUrlFormatString="Designation.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Description" DataField="Desig_Description" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
