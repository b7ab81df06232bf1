<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveEmployeeList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Leaveemployeelist" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblListofEmployeeforLeave" runat="server" Text="List of Employees for Leave" /></h4>
    </div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="EmpId"
          OnDataBound="Grid1_DataBound" OnSelectedIndexChanged="Grid1_SelectedIndexChanged" CssClass="table">
        <Columns>
          <asp:TemplateField HeaderText="Select">
            <ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate>
          </asp:TemplateField>
          <asp:BoundField DataField="EmpName" HeaderText="Employee Name" />
          <asp:BoundField DataField="Cardno" HeaderText="Card No." />
          <asp:BoundField DataField="EmpCode" HeaderText="Employee Code" />
          <asp:BoundField DataField="Dept_Name" HeaderText="Department" />
          <asp:BoundField DataField="Desig_Name" HeaderText="Designation" />
          <asp:BoundField DataField="DateofJoin" HeaderText="Date of Join" />
          <asp:BoundField DataField="Branch" HeaderText="Branch" />
          <asp:HyperLinkField Text="Apply Leave" DataNavigateUrlFields="EmpId" DataNavigateUrlFormatString="LeaveApplication.aspx?Empid={0}" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked employees?');" />
      <asp:Button ID="BtnImportFromExcel" runat="server" Text="Import from File" OnClick="BtnImportFromExcel_Click" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
