<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Master" Title="Master-data reports" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="master12" runat="server">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblMasterReport" runat="server" Text="Master Report" /></div>
    <div class="card-body">
      <p><asp:Label ID="lblSelectReport" runat="server" Text="Select Report" /></p>
      <p><asp:RadioButton ID="optCompany" runat="server" GroupName="rpt" Checked="true" /> <asp:Label ID="Label1" runat="server" Text="Company" AssociatedControlID="optCompany" /></p>
      <p><asp:RadioButton ID="optBranch" runat="server" GroupName="rpt" /> <asp:Label ID="Label2" runat="server" Text="Branch" AssociatedControlID="optBranch" /></p>
      <p><asp:RadioButton ID="optShiftDetails" runat="server" GroupName="rpt" /> <asp:Label ID="Label3" runat="server" Text="Shift Details" AssociatedControlID="optShiftDetails" /></p>
      <p><asp:RadioButton ID="optEmployee" runat="server" GroupName="rpt" /> <asp:Label ID="Label4" runat="server" Text="Employee" AssociatedControlID="optEmployee" /></p>
      <p><asp:RadioButton ID="optLeaveType" runat="server" GroupName="rpt" /> <asp:Label ID="Label5" runat="server" Text="Leave Type" AssociatedControlID="optLeaveType" /></p>
      <p><asp:RadioButton ID="optDesignation" runat="server" GroupName="rpt" /> <asp:Label ID="Label6" runat="server" Text="Designation" AssociatedControlID="optDesignation" /></p>
      <p><asp:RadioButton ID="optDepartment" runat="server" GroupName="rpt" /> <asp:Label ID="Label7" runat="server" Text="Department" AssociatedControlID="optDepartment" /></p>
      <p><asp:RadioButton ID="optHoliday" runat="server" GroupName="rpt" /> <asp:Label ID="Label8" runat="server" Text="Holiday" AssociatedControlID="optHoliday" /></p>
      <asp:Button ID="cmdsave" runat="server" Text="Show Report" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Close" OnClick="btnClose_Click" />
    </div>
  </div>
</div>
</asp:Content>
