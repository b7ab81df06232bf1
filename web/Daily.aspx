<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Daily" Title="Daily Report" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="daily12" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblDailyReport" runat="server" Text="Daily Report" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblReportDate" runat="server" Text="Report Date (dd/MM/yyyy)" /></td>
            <td><asp:TextBox ID="txtdate" runat="server" OnTextChanged="txtdate_TextChanged" placeholder="dd/MM/yyyy" />
                <asp:Panel ID="Panel6" runat="server" Visible="false"><rhp:DatePicker ID="txtdate1" runat="server" /></asp:Panel></td>
            <td><asp:CheckBox ID="chknewwindow" runat="server" Text="Open in a new window" /></td></tr>
      </table>
      <h4><asp:Label ID="lblSelectionBy" runat="server" Text="Selection By" /></h4>
      <table class="form">
        <tr>
          <td><asp:CheckBox ID="CheckBox1" runat="server" OnCheckedChanged="CheckBox1_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblCompanySelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblAllCompany" runat="server" Text="All companies" />
              <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" OnCheckedChanged="FewCompany_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblFewCompany" runat="server" Text="Few companies" />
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
              <asp:Label ID="lblSearchByEmployeeName" runat="server" Text="Employees" /><br />
              <asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></td>
        </tr>
      </table>
      <h4>Shift on that day</h4>
      <table class="form">
        <tr><td><asp:CheckBox ID="CheckBox6" runat="server" OnCheckedChanged="CheckBox6_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblshiftSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
                <asp:RadioButton ID="RadioButton2" runat="server" GroupName="shift" Checked="true" OnCheckedChanged="RadioButton2_CheckedChanged" AutoPostBack="true" /><asp:Label ID="lblAllShift" runat="server" Text="All shifts" />
                <asp:RadioButton ID="RadioButton3" runat="server" GroupName="shift" OnCheckedChanged="RadioButton3_CheckedChanged" /><asp:Label ID="lblFewShift" runat="server" Text="Few shifts" />
                <asp:CheckBoxList ID="CheckBoxList1" runat="server" OnSelectedIndexChanged="CheckBoxList1_SelectedIndexChanged" AutoPostBack="true" /></td></tr>
      </table>
      <h4><asp:Label ID="lblSelectReport" runat="server" Text="Select Report" /></h4>
      <table class="form">
        <tr><td><asp:RadioButton ID="optperfomence" runat="server" GroupName="report" Checked="true" OnCheckedChanged="optperfomence_CheckedChanged" /><asp:Label ID="lblPerformence" runat="server" Text="Performance" /></td><td><asp:RadioButton ID="optattendence" runat="server" GroupName="report" OnCheckedChanged="optattendence_CheckedChanged" /><asp:Label ID="lblAttendence" runat="server" Text="Attendance" /></td><td><asp:RadioButton ID="optpresent" runat="server" GroupName="report" OnCheckedChanged="optpresent_CheckedChanged" /><asp:Label ID="lblPresent" runat="server" Text="Present" /></td></tr>
        <tr><td><asp:RadioButton ID="optabsent" runat="server" GroupName="report" OnCheckedChanged="optabsent_CheckedChanged" /><asp:Label ID="lblAbsent" runat="server" Text="Absent" /></td><td><asp:RadioButton ID="optdeptsummry" runat="server" GroupName="report" OnCheckedChanged="optdeptsummry_CheckedChanged" /><asp:Label ID="lblDepartmentSummary" runat="server" Text="Department Summary" /></td><td><asp:RadioButton ID="optlatearrival" runat="server" GroupName="report" OnCheckedChanged="optlatearrival_CheckedChanged" /><asp:Label ID="lblLateArrival" runat="server" Text="Late Arrival" /></td></tr>
        <tr><td><asp:RadioButton ID="optearlydeparture" runat="server" GroupName="report" OnCheckedChanged="optearlydeparture_CheckedChanged" /><asp:Label ID="lblEarlyDeparture" runat="server" Text="Early Departure" /></td><td><asp:RadioButton ID="optmanualpunch" runat="server" GroupName="report" OnCheckedChanged="optmanualpunch_CheckedChanged" /><asp:Label ID="lblManualPunch" runat="server" Text="Manual Punch" /></td><td><asp:RadioButton ID="DailyPunhingreport" runat="server" GroupName="report" OnCheckedChanged="DailyPunhingreport_CheckedChanged" /><asp:Label ID="lblDailyPunchingReport" runat="server" Text="Daily All In-Out Report" /></td></tr>
        <tr><td><asp:RadioButton ID="NytShiftReportWithDate" runat="server" GroupName="report" OnCheckedChanged="NytShiftReportWithDate_CheckedChanged" /><asp:Label ID="lblNytShiftReportWithDate" runat="server" Text="Night Shift Report" /></td><td><asp:RadioButton ID="optmispunch" runat="server" GroupName="report" OnCheckedChanged="optmispunch_CheckedChanged" /><asp:Label ID="lblMissingPunch" runat="server" Text="Missing Punch" /></td><td><asp:RadioButton ID="LunchBreak" runat="server" GroupName="report" Text="Lunch Break" OnCheckedChanged="LunchBreak_CheckedChanged" /></td></tr>
        <tr><td><asp:RadioButton ID="OutDutyReport" runat="server" GroupName="report" OnCheckedChanged="OutDutyReport_CheckedChanged" /><asp:Label ID="lblOutDutyReport" runat="server" Text="Out Duty Report" /></td><td><asp:RadioButton ID="AllIn_OutReport" runat="server" GroupName="report" OnCheckedChanged="AllIn_OutReport_CheckedChanged" /><asp:Label ID="lblAllInOutReport" runat="server" Text="All Raw Punch Report" /></td><td><asp:RadioButton ID="RdPerformancewithLeave" runat="server" GroupName="report" OnCheckedChanged="RdPerformancewithLeave_CheckedChanged" /><asp:Label ID="lblPerformanceWithLeave" runat="server" Text="Performance With Leave" /></td></tr>
        <tr><td><asp:RadioButton ID="OptEmpwiseinExcel" runat="server" GroupName="report" OnCheckedChanged="OptEmpwiseinExcel_CheckedChanged" /><asp:Label ID="lblEmpWiseSummary" runat="server" Text="Emp-Wise Summary" /></td><td><asp:RadioButton ID="RdDDDformat" runat="server" GroupName="report" OnCheckedChanged="RdDDDformat_CheckedChanged" /><asp:Label ID="lblDDDFormat" runat="server" Text=".ddd terminal file" /> <asp:DropDownList ID="DropDownList1" runat="server"></asp:DropDownList></td></tr>
      </table>
      <asp:Button ID="cmdShowReport" runat="server" Text="Show Report" OnClick="cmdShowReport_Click" />
      <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
    </div>
  </div>
</div>
</asp:Content>
