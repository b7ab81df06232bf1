<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Emp_Monthly" Title="Monthly Report" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="empmonthly" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblMonthlyReport" runat="server" Text="Monthly Report" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblReportDate" runat="server" Text="From Date (dd/MM/yyyy)" /></td>
            <td><asp:TextBox ID="txtdate" runat="server" OnTextChanged="txtdate_TextChanged" AutoPostBack="true" placeholder="dd/MM/yyyy" /><ajaxToolkit:CalendarExtender ID="cal1" runat="server" TargetControlID="txtdate" Format="dd/MM/yyyy" /></td>
            <td><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/MM/yyyy)" /></td>
            <td><asp:TextBox ID="txttodate" runat="server" OnTextChanged="txttodate_TextChanged" AutoPostBack="true" placeholder="dd/MM/yyyy" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txttodate" Format="dd/MM/yyyy" /></td>
            </tr>
      </table>
      <h4><asp:Label ID="lblSelectionBy" runat="server" Text="Selection By" /></h4>
      <table class="form">
        <tr>
          <td><asp:CheckBox ID="CheckBox1" runat="server" OnCheckedChanged="CheckBox1_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblCompanySelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblAllCompany" runat="server" Text="All companies" />
              <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" OnCheckedChanged="FewCompany_CheckedChanged" /><asp:Label ID="lblFewCompany" runat="server" Text="Few companies" />
              <asp:CheckBoxList ID="chkcompanylist" runat="server" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox2" runat="server" OnCheckedChanged="CheckBox2_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblBranchSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="Allshift" runat="server" GroupName="branch" Checked="true" OnCheckedChanged="Allshift_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblAllBranch" runat="server" Text="All branches" />
              <asp:RadioButton ID="Allshift1" runat="server" GroupName="branch" OnCheckedChanged="Allshift1_CheckedChanged" /><asp:Label ID="lblFewBranch" runat="server" Text="Few branches" />
              <asp:CheckBoxList ID="Chkshiftlist" runat="server" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox3" runat="server" OnCheckedChanged="CheckBox3_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblDepartmentSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="AllDesignation" runat="server" GroupName="dept" Checked="true" OnCheckedChanged="AllDesignation_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblAllDepartment" runat="server" Text="All departments" />
              <asp:RadioButton ID="optfewDesignation" runat="server" GroupName="dept" OnCheckedChanged="optfewdept_CheckedChanged" /><asp:Label ID="lblFewDepartment" runat="server" Text="Few departments" />
              <asp:CheckBoxList ID="chkdepartmentlist" runat="server" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox4" runat="server" OnCheckedChanged="CheckBox4_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblDesignationSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="RadioButton1" runat="server" GroupName="desig" Checked="true" OnCheckedChanged="RadioButton1_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblAllDesignation" runat="server" Text="All designations" />
              <asp:RadioButton ID="optFewEmployee0" runat="server" GroupName="desig" /><asp:Label ID="lblFewDesignation" runat="server" Text="Few designations" />
              <asp:CheckBoxList ID="ChkDesignationList" runat="server" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox5" runat="server" OnCheckedChanged="CheckBox5_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblEmployeeSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="optAllemployee" runat="server" GroupName="emp" Checked="true" OnCheckedChanged="optAllemployee_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblAllemployee" runat="server" Text="All employees" />
              <asp:RadioButton ID="optFewEmployee" runat="server" GroupName="emp" OnCheckedChanged="optFewEmployee_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblFewEmployee" runat="server" Text="Few employees" />
              <asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></td>
        </tr>
      </table>
      <h4><asp:Label ID="lblSelectReport" runat="server" Text="Select Report" /></h4>
      <table class="form">
        <tr><td><asp:RadioButton ID="optmonthlyperformence" runat="server" GroupName="report" Checked="true" /><asp:Label ID="lblPerformance" runat="server" Text="Performance" /></td><td><asp:RadioButton ID="optmonthlyattendence" runat="server" GroupName="report" /><asp:Label ID="lblAttendence" runat="server" Text="Attendance" /></td><td><asp:RadioButton ID="optmonthlypresent" runat="server" GroupName="report" /><asp:Label ID="lblPresent" runat="server" Text="Present" /></td></tr>
        <tr><td><asp:RadioButton ID="RdMonthlyBreakwisePerformance" runat="server" GroupName="report" Text="Break-wise Performance" /></td><td><asp:RadioButton ID="optmonthlyearlydeparture" runat="server" GroupName="report" /><asp:Label ID="lblEarlyDeparture" runat="server" Text="Early Departure" /></td><td><asp:RadioButton ID="optmonthlylatearrival" runat="server" GroupName="report" /><asp:Label ID="lblLateArrival" runat="server" Text="Late Arrival" /></td></tr>
        <tr><td><asp:RadioButton ID="optmonthlyabsent" runat="server" GroupName="report" /><asp:Label ID="lblAbsent" runat="server" Text="Absent" /></td><td><asp:RadioButton ID="optmonthlyOvertimesumay" runat="server" GroupName="report" /><asp:Label ID="lblOTSummary" runat="server" Text="OT Summary" /></td><td><asp:RadioButton ID="optmonthlymachinerowpunch" runat="server" GroupName="report" /><asp:Label ID="lblMachinepunch" runat="server" Text="Machine Punch" /></td></tr>
        <tr><td><asp:RadioButton ID="optmonthlymanualpunch" runat="server" GroupName="report" /><asp:Label ID="lblManualPunch" runat="server" Text="Manual Punch" /></td><td><asp:RadioButton ID="optmispunch" runat="server" GroupName="report" OnCheckedChanged="optmispunch_CheckedChanged" /><asp:Label ID="lblMissingPunch" runat="server" Text="Missing Punch" /></td><td><asp:RadioButton ID="RdMonthlyLeaveDetails" runat="server" GroupName="report" /><asp:Label ID="lblLeaveDetails" runat="server" Text="Leave Details" /></td></tr>
        <tr><td><asp:RadioButton ID="WorkingDurationreport" runat="server" GroupName="report" Text="Working Duration" /></td><td><asp:RadioButton ID="TeaMonthlyBreak" runat="server" GroupName="report" Text="Tea Break" /></td><td><asp:RadioButton ID="LunchmonthlyBreak" runat="server" GroupName="report" /><asp:Label ID="lblBreakWiseReport" runat="server" Text="Lunch Break" /></td></tr>
        <tr><td><asp:RadioButton ID="OutDutymonthlyReport" runat="server" GroupName="report" /><asp:Label ID="lblOutDutyReport" runat="server" Text="Out Duty Report" /></td><td><asp:RadioButton ID="MonthlyPunhingreport" runat="server" GroupName="report" /><asp:Label ID="lblMonthlyInOutReport" runat="server" Text="Monthly In-Out Report" /></td><td><asp:RadioButton ID="MonthlySummaryDetails" runat="server" GroupName="report" /><asp:Label ID="lblMonthlySummaryInExcel" runat="server" Text="Monthly Summary in Excel" /></td></tr>
        <tr><td><asp:RadioButton ID="NytShiftReportWithDate" runat="server" GroupName="report" OnCheckedChanged="NytShiftReportWithDate_CheckedChanged" /><asp:Label ID="Label1" runat="server" Text="Night Shift Report With Date" /></td></tr>
      </table>
      <asp:Button ID="cmdShowReport" runat="server" Text="Show Report" OnClick="cmdShowReport_Click" />
      <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
    </div>
  </div>
</div>
</asp:Content>
