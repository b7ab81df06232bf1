<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="EmployeeList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Employee1234" runat="server" class="container">
  <div class="card">
    <div id="cardheadergreen" runat="server" class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblListofAllEmployee" runat="server" Text="List of All Employees" /></h4>
    </div>
    <div class="card-body">
      <asp:RadioButton ID="RadioButton1" runat="server" GroupName="show" Text="Active" Checked="true" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" />
      <asp:RadioButton ID="RadioButton2" runat="server" GroupName="show" Text="Resigned" AutoPostBack="true" OnCheckedChanged="RadioButton2_CheckedChanged" />
      <asp:RadioButton ID="RadioButton3" runat="server" GroupName="show" Text="All" AutoPostBack="true" OnCheckedChanged="RadioButton3_CheckedChanged" />
      <br />
      <asp:CheckBox ID="CheckBox1" runat="server" Text="Select All / Unselect All" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" />
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="EmpId" AllowPaging="true" PageSize="50"
          OnPageIndexChanging="Grid1_PageIndexChanging" OnDataBound="Grid1_DataBound" CssClass="table">
        <Columns>
          <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="EmpName" HeaderText="Employee Name" />
          <asp:BoundField DataField="Cardno" HeaderText="Card No." />
          <asp:BoundField DataField="EmpCode" HeaderText="Employee Code" />
          <asp:BoundField DataField="Dept_Name" HeaderText="Department" />
          <asp:BoundField DataField="Desig_Name" HeaderText="Designation" />
          <asp:BoundField DataField="DateofJoin" HeaderText="Password" />
          <asp:BoundField DataField="Branch" HeaderText="Branch" />
          <asp:HyperLinkField Text="Edit" DataNavigateUrlFields="EmpId" DataNavigateUrlFormatString="Employee.aspx?RowId={0}" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked employees?');" />
      <asp:Button ID="BtnImportFromExcel" runat="server" Text="Import from File" OnClick="BtnImportFromExcel_Click" />
      <asp:Button ID="Button2" runat="server" Text="Export to CSV" OnClick="Button2_Click" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
