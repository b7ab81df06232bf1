<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveTypeList" Title="Leave Type List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Leavetypelist" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblListofLeaveType" runat="server" Text="List of Leave Types" /></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="LeaveTypeId" EmptyDataText="There is no record" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Leave Code" DataTextField="LTypeCode" DataNavigateUrlFields="LeaveTypeId" DataNavigateUrlFormatString="LeaveType.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Leave Name" DataField="LTypeName" />
          <asp:BoundField HeaderText="Weekly Off Included" DataField="WeekOff" />
          <asp:BoundField HeaderText="Holiday Included" DataField="Holiday" />
          <asp:BoundField HeaderText="Carry Forward" DataField="IsAccrual" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnDel" runat="server" Text="Add" OnClick="BtnDel_Click" />
      <asp:Button ID="BtnCancel" runat="server" Text="Delete" OnClick="BtnCancel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
