<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="GpsReport" Title="GPS Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="gps12" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblGpsDailyReport" runat="server" Text="GPS Report" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblReportDate" runat="server" Text="Date (dd/MM/yyyy)" /></td><td><asp:TextBox ID="txtdate" runat="server" OnTextChanged="txtdate_TextChanged" placeholder="dd/MM/yyyy" /><asp:TextBox ID="txtdate1" runat="server" Visible="false" /></td>
            <td><asp:Label ID="Label1" runat="server" Text="To Date" /></td><td><asp:TextBox ID="txttodate" runat="server" OnTextChanged="txttodate_TextChanged" placeholder="dd/MM/yyyy" /></td>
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
              <asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></td>
        </tr>
      </table>
      <h4><asp:Label ID="lblSelectReport" runat="server" Text="Select Report" /></h4>
      <table class="form">
        <tr><td><asp:RadioButton ID="rdDistance" runat="server" GroupName="report" Checked="true" OnCheckedChanged="rdDistance_CheckedChanged" /><asp:Label ID="lblRoutingDistanceReport" runat="server" Text="Routing distance report" /></td><td><asp:RadioButton ID="RdWorkinghrs" runat="server" GroupName="report" OnCheckedChanged="RdWorkinghrs_CheckedChanged" /><asp:Label ID="lblRoutingWorkingHrsReport" runat="server" Text="Routing working hours report" /></td></tr>
        <tr><td><asp:RadioButton ID="RdOther" runat="server" GroupName="report" OnCheckedChanged="RdOther_CheckedChanged" /><asp:Label ID="lblGpsReportWithPhoto" runat="server" Text="GPS report with photo" /></td><td><asp:RadioButton ID="RadioButton2" runat="server" GroupName="report" Text="Punches on the map" /></td></tr>
      </table>
      <asp:Button ID="cmdShowReport" runat="server" Text="Show Report" OnClick="cmdShowReport_Click" />
      <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
    </div>
  </div>
</div>
</asp:Content>
