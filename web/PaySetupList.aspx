<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="PaySetupList" Title="Pay Setup List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="paysetuplist12" runat="server" class="container">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblEmployeeListInSalary" runat="server" Text="Employees with a Pay Setup" /></h4></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="EmpId" CssClass="table">
        <Columns>
          <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="empcode" HeaderText="Employee Code" />
          <asp:BoundField DataField="empname" HeaderText="Employee Name" />
          <asp:BoundField DataField="fathername" HeaderText="Father's Name" />
          <asp:BoundField DataField="dept_name" HeaderText="Department" />
          <asp:BoundField DataField="desig_name" HeaderText="Designation" />
          <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="EmpId" DataNavigateUrlFormatString="Paysetup.aspx?RowId={0}" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked pay setups?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
