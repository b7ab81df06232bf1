<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveReport" Title="Leave Report" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="leave12" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblMonthlyReport" runat="server" Text="Leave Report" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblReportDate" runat="server" Text="From Date" /></td>
            <td><asp:TextBox ID="txtdate" runat="server" placeholder="dd/MM/yyyy" OnTextChanged="txtdate_TextChanged1" />
                <rhp:DatePicker ID="txtdate1" runat="server" Visible="false" /></td>
            <td><asp:Label ID="lblToDate" runat="server" Text="To Date" /></td>
            <td><asp:TextBox ID="txttodate" runat="server" placeholder="dd/MM/yyyy" OnTextChanged="txttodate_TextChanged" />
                <rhp:DatePicker ID="txttodate1" runat="server" Visible="false" /></td>
            <td><asp:CheckBox ID="chknewwindow" runat="server" Text="Open in a new window" /></td></tr>
      </table>
      <h4><asp:Label ID="lblSelectionBy" runat="server" Text="Selection By" /></h4>
      <table class="form">
        <tr>
          <td><asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /><asp:Label ID="lblCompanySelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" AutoPostBack="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" /><asp:Label ID="lblAllCompany" runat="server" Text="All Companies" />
              <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" OnCheckedChanged="FewCompany_CheckedChanged" /><asp:Label ID="lblFewCompany" runat="server" Text="Few Companies" />
              <asp:CheckBoxList ID="chkcompanylist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" /></td>
          <td><asp:CheckBox ID="CheckBox2" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" /><asp:Label ID="lblBranchSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="Allshift" runat="server" GroupName="branch" Checked="true" AutoPostBack="true" OnCheckedChanged="Allshift_CheckedChanged" /><asp:Label ID="lblAllBranch" runat="server" Text="All Branches" />
              <asp:RadioButton ID="Allshift1" runat="server" GroupName="branch" AutoPostBack="true" OnCheckedChanged="Allshift1_CheckedChanged" /><asp:Label ID="lblFewBranch" runat="server" Text="Few Branches" />
              <asp:CheckBoxList ID="Chkshiftlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" /></td>
          <td><asp:CheckBox ID="CheckBox3" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox3_CheckedChanged" /><asp:Label ID="lblDepartmentSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="AllDesignation" runat="server" GroupName="dept" Checked="true" AutoPostBack="true" OnCheckedChanged="AllDesignation_CheckedChanged" /><asp:Label ID="lblAllDepartment" runat="server" Text="All Departments" />
              <asp:RadioButton ID="optfewDesignation" runat="server" GroupName="dept" OnCheckedChanged="optfewdept_CheckedChanged" /><asp:Label ID="lblFewDepartment" runat="server" Text="Few Departments" />
              <asp:CheckBoxList ID="chkdepartmentlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" /></td>
          <td><asp:CheckBox ID="CheckBox4" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox4_CheckedChanged" /><asp:Label ID="lblDesignationSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="RadioButton1" runat="server" GroupName="desig" Checked="true" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" /><asp:Label ID="lblAllDesignation" runat="server" Text="All Designations" />
              <asp:RadioButton ID="optFewEmployee0" runat="server" GroupName="desig" /><asp:Label ID="lblFewDesignation" runat="server" Text="Few Designations" />
              <asp:CheckBoxList ID="ChkDesignationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" /></td>
          <td><asp:CheckBox ID="CheckBox5" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox5_CheckedChanged" /><asp:Label ID="lblEmployeeSelectAllDeSelectAll" runat="server" Text="Select all / none" /><br />
              <asp:RadioButton ID="optAllemployee" runat="server" GroupName="emp" Checked="true" AutoPostBack="true" OnCheckedChanged="optAllemployee_CheckedChanged" /><asp:Label ID="lblAllemployee" runat="server" Text="All Employees" />
              <asp:RadioButton ID="optFewEmployee" runat="server" GroupName="emp" AutoPostBack="true" OnCheckedChanged="optFewEmployee_CheckedChanged" /><asp:Label ID="lblFewEmployee" runat="server" Text="Few Employees" />
              <asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></td>
        </tr>
      </table>
      <h4><asp:Label ID="lblSelectReport" runat="server" Text="Select Report" /></h4>
      <table class="form">
        <tr><td><asp:RadioButton ID="OptLeaveTran" runat="server" GroupName="report" Checked="true" /><asp:Label ID="lblLeaveTransaction" runat="server" Text="Leave Transactions" /></td>
            <td><asp:RadioButton ID="OptLeaveBalance" runat="server" GroupName="report" OnCheckedChanged="OptLeaveBalance_CheckedChanged" /><asp:Label ID="lblYearlyLeaveBalanceReport" runat="server" Text="Yearly Leave Balance" /></td></tr>
        <tr><td><asp:RadioButton ID="Rdlwp" runat="server" GroupName="report" /><asp:Label ID="lblLWPReportinExcel" runat="server" Text="LWP Report in Excel" /></td>
            <td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="report" /><asp:Label ID="lblLWPReportinpdf" runat="server" Text="LWP Report in PDF" /></td></tr>
        <tr><td><asp:RadioButton ID="RdleaveEncash" runat="server" GroupName="report" Text="Leave Encashment in Excel" /></td></tr>
      </table>
      <asp:Button ID="cmdShowReport" runat="server" Text="Show Report" OnClick="cmdShowReport_Click" />
      <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
    </div>
  </div>
</div>
</asp:Content>
