<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="DepartmentList" Title="Department List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="departmentlist" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblListofDepartments" runat="server" Text="List of Departments" /></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="DeptId" EmptyDataText="There is no record" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Department Name" DataTextField="Dept_Name" DataNavigateUrlFields="DeptId" DataNavigateUrlFormatString="Department.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Description" DataField="Dept_Description" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
