<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="EmployeepolicyList" Title="Employee Policy List" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Employeepolicylist" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblListoftimingPoliciesEmployees" runat="server" Text="List of Timing Policies of Employees" /></div>
    <div class="card-body">
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="OTimePoliceId" EmptyDataText="There is no record" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:HyperLinkField HeaderText="Policy Name" DataTextField="OfficeTimePolicyName" DataNavigateUrlFields="OTimePoliceId" DataNavigateUrlFormatString="EmployeePolicy.aspx?RowId={0}" />
          <asp:BoundField HeaderText="Late Arrival" DataField="LateHour" />
          <asp:BoundField HeaderText="Early Departure" DataField="EarlyHour" />
          <asp:BoundField HeaderText="Present Duration" DataField="PresentDuration" />
          <asp:BoundField HeaderText="Required Punches" DataField="HalfDayAbsentHour" />
        </Columns>
      </asp:GridView>
      <asp:Button ID="BtnAdd" runat="server" Text="Add" OnClick="BtnAdd_Click" />
      <asp:Button ID="BtnDel" runat="server" Text="Delete" OnClick="BtnDel_Click" OnClientClick="return confirm('Delete the ticked rows?');" />
      <asp:Button ID="Button1" runat="server" Text="Close" OnClick="Button1_Click" />
    </div>
  </div>
</div>
</asp:Content>
