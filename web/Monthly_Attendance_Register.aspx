<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Roaster_Shift" Title="Shift Roster" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="roastershift" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblRosterShiftDetails" runat="server" Text="Shift Roster" /></div>
    <div class="card-body">
      <p><asp:Label ID="Label18" runat="server" Text="Add shift to pattern" /> <asp:DropDownList ID="cboAddpatern" runat="server" /> <asp:Button ID="btnadd" runat="server" Text="Add" OnClick="btnadd_Click" /></p>
      <p><asp:Label ID="Label19" runat="server" Text="Remove shift from pattern" /> <asp:DropDownList ID="cboRemovepat" runat="server" /> <asp:Button ID="btnremove" runat="server" Text="Remove" OnClick="btnremove_Click" /></p>
      <p><asp:Label ID="Label1" runat="server" Text="Shift order" /> <asp:Label ID="lblshiftorder" runat="server" /></p>
      <p><asp:Label ID="lbldays0" runat="server" Text="Start date (dd/MM/yyyy)" /> <asp:TextBox ID="TxtDate" runat="server" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TxtDate" Format="dd/MM/yyyy" /><asp:Panel ID="Panel6" runat="server" Visible="false"></asp:Panel></p>
      <p><asp:RadioButton ID="RdDaily" runat="server" GroupName="rot" Checked="true" OnCheckedChanged="RdDaily_CheckedChanged" /><asp:Label ID="lblDaily" runat="server" Text="Daily" /> <asp:RadioButton ID="RdWeekly" runat="server" GroupName="rot" OnCheckedChanged="RdWeekly_CheckedChanged" /><asp:Label ID="lblWeekly" runat="server" Text="Weekly" /> <asp:RadioButton ID="RdBreakMonthly" runat="server" GroupName="rot" OnCheckedChanged="RdBreakMonthly_CheckedChanged" /><asp:Label ID="lblBreakMonth" runat="server" Text="Half month" /> <asp:RadioButton ID="RdMonthly" runat="server" GroupName="rot" OnCheckedChanged="RdMonthly_CheckedChanged" /><asp:Label ID="lblMonthly" runat="server" Text="Monthly" /></p>
      <table class="selection">
        <tr>
          <td><asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" AutoPostBack="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" /><asp:Label ID="lblAllCompany" runat="server" Text="All Companies" />
              <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" AutoPostBack="true" OnCheckedChanged="FewCompany_CheckedChanged" /><asp:Label ID="lblFewCompany" runat="server" Text="Few Companies" /></td>
          <td><asp:RadioButton ID="Allshift" runat="server" GroupName="branch" Checked="true" AutoPostBack="true" OnCheckedChanged="Allshift_CheckedChanged" /><asp:Label ID="lblAllBranch" runat="server" Text="All Branches" />
              <asp:RadioButton ID="Allshift1" runat="server" GroupName="branch" AutoPostBack="true" OnCheckedChanged="Allshift1_CheckedChanged" /><asp:Label ID="lblFewBranch" runat="server" Text="Few Branches" /></td>
          <td><asp:RadioButton ID="AllDesignation" runat="server" GroupName="dept" Checked="true" AutoPostBack="true" OnCheckedChanged="AllDesignation_CheckedChanged" /><asp:Label ID="lblAllDepartment" runat="server" Text="All Departments" />
              <asp:RadioButton ID="optfewDesignation" runat="server" GroupName="dept" AutoPostBack="true" OnCheckedChanged="optfewdept_CheckedChanged" /><asp:Label ID="lblFewDepartment" runat="server" Text="Few Departments" /></td>
          <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="desig" Checked="true" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" /><asp:Label ID="lblAllDesignation" runat="server" Text="All Designations" />
              <asp:RadioButton ID="optFewEmployee0" runat="server" GroupName="desig" /><asp:Label ID="lblFewDesignation" runat="server" Text="Few Designations" /></td>
          <td><asp:RadioButton ID="optAllemployee" runat="server" GroupName="emp" Checked="true" AutoPostBack="true" OnCheckedChanged="optAllemployee_CheckedChanged" /><asp:Label ID="lblAllemployee" runat="server" Text="All Employees" />
              <asp:RadioButton ID="optFewEmployee" runat="server" GroupName="emp" AutoPostBack="true" OnCheckedChanged="optFewEmployee_CheckedChanged" /><asp:Label ID="lblFewEmployee" runat="server" Text="Few Employees" /></td>
        </tr>
        <tr>
          <td><asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /><asp:Label ID="lblcompanySelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox2" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" /><asp:Label ID="lblbranchSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox3" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox3_CheckedChanged" /><asp:Label ID="lbldeptSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox4" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox4_CheckedChanged" /><asp:Label ID="lblDesignationSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox5" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox5_CheckedChanged" /><asp:Label ID="lblewEmployeeSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
        </tr>
        <tr valign="top">
          <td><div class="list"><asp:CheckBoxList ID="chkcompanylist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="Chkshiftlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="chkdepartmentlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="ChkDesignationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></div></td>
        </tr>
      </table>
      <p><asp:Button ID="cmdShowReport" runat="server" Text="Save Roster" OnClick="cmdShowReport_Click" /> <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
    </div>
  </div>
</div>
</asp:Content>
