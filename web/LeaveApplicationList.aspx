<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveApplicationList" Title="Leave Application List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Leaveapplication" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblLeaveApplicationList" runat="server" Text="Leave Application List" /></h4></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="Rwid" AllowPaging="true" PageSize="50" CssClass="table"
          EmptyDataText="There is no record" OnPageIndexChanging="Grid1_PageIndexChanging" OnDataBound="Grid1_DataBound">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Employee Name" DataTextField="EmpName" DataNavigateUrlFields="Rwid" DataNavigateUrlFormatString="LeaveApproval.aspx?RowId={0}" />
          <asp:BoundField HeaderText="From Date" DataField="LeaveFromDate" />
          <asp:BoundField HeaderText="To Date" DataField="LeavetoDate" />
          <asp:BoundField HeaderText="Department Name" DataField="Dept_name" />
          <asp:BoundField HeaderText="Leave Type" DataField="LTypeName" />
          <asp:BoundField HeaderText="Reason" DataField="Reason" />
          <asp:BoundField HeaderText="Status" DataField="ApprovedStatus" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="Btnadd" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked applications?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click1" />
    </div>
  </div>
</div>
</asp:Content>
