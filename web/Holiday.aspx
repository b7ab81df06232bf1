<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Holiday" Title="Holiday" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Holiday12" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblAddEditHoliDay" runat="server" Text="Add / Edit Holiday" /></div>
    <div class="card-body">
      <h4><asp:Label ID="lblHoliDayDetails" runat="server" Text="Holiday Details" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblHolidayName" runat="server" Text="Holiday Name" /></td>
            <td><asp:TextBox ID="txtholidayname" runat="server" MaxLength="50" OnTextChanged="txtholidayname_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="lblHolidayDate" runat="server" Text="Holiday Date (dd/mm/yyyy)" /></td>
            <td><asp:TextBox ID="txtholidate" runat="server" MaxLength="10" OnTextChanged="txtholidate_TextChanged" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtholidate" Format="dd/MM/yyyy" />
                <asp:Panel ID="Panel53" runat="server" Visible="false"><rhp:DatePicker ID="DatePicker1" runat="server" /></asp:Panel></td></tr>
        <tr><td><asp:Label ID="lblDescription" runat="server" Text="Description" /></td>
            <td><asp:TextBox ID="txtholidaydesc" runat="server" MaxLength="100" OnTextChanged="txtholidaydesc_TextChanged" /></td></tr>
        <tr><td><asp:CheckBox ID="chkadjust" runat="server" Text="Adjustment date" AutoPostBack="true" OnCheckedChanged="chkadjust_CheckedChanged" /></td>
            <td><asp:TextBox ID="txtholiadjustdate" runat="server" MaxLength="10" Enabled="false" OnTextChanged="txtholiadjustdate_TextChanged" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtholiadjustdate" Format="dd/MM/yyyy" /></td></tr>
      </table>
      <h4><asp:Label ID="lblSelectionBy" runat="server" Text="Holiday for" /></h4>
      <table class="selection">
        <tr>
          <td><asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" AutoPostBack="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" /><asp:Label ID="lblAllCompany" runat="server" Text="All Companies" />
              <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" /><asp:Label ID="lblFewCompany" runat="server" Text="Few Companies" /></td>
          <td><asp:RadioButton ID="Allshift" runat="server" GroupName="branch" Checked="true" AutoPostBack="true" OnCheckedChanged="Allshift_CheckedChanged" /><asp:Label ID="lblAllBranch" runat="server" Text="All Branches" />
              <asp:RadioButton ID="Allshift1" runat="server" GroupName="branch" AutoPostBack="true" OnCheckedChanged="Allshift1_CheckedChanged" /><asp:Label ID="lblFewBranch" runat="server" Text="Few Branches" /></td>
          <td><asp:RadioButton ID="optfewdept" runat="server" GroupName="dept" Checked="true" AutoPostBack="true" OnCheckedChanged="optfewdept_CheckedChanged" /><asp:Label ID="lblAllDepartment" runat="server" Text="All Departments" />
              <asp:RadioButton ID="optfewDesignation" runat="server" GroupName="dept" AutoPostBack="true" OnCheckedChanged="optfewdept_CheckedChanged" /><asp:Label ID="lblFewDepartment" runat="server" Text="Few Departments" /></td>
          <td><asp:RadioButton ID="AllDesignation" runat="server" GroupName="desig" Checked="true" /><asp:Label ID="lblAllDesignation" runat="server" Text="All Designations" />
              <asp:RadioButton ID="optFewEmployee0" runat="server" GroupName="desig" /><asp:Label ID="lblFewDesignation" runat="server" Text="Few Designations" /></td>
          <td><asp:RadioButton ID="optAllemployee" runat="server" GroupName="emp" Checked="true" AutoPostBack="true" OnCheckedChanged="optAllemployee_CheckedChanged" /><asp:Label ID="lblAllemployee" runat="server" Text="All Employees" />
              <asp:RadioButton ID="optFewEmployee" runat="server" GroupName="emp" AutoPostBack="true" OnCheckedChanged="optFewEmployee_CheckedChanged" /><asp:Label ID="lblFewEmployee" runat="server" Text="Few Employees" /></td>
        </tr>
        <tr valign="top">
          <td><div class="list"><asp:CheckBoxList ID="chkcompanylist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="Chkshiftlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="chkdepartmentlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="ChkDesignationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></div></td>
        </tr>
      </table>
      <asp:Button ID="cmdShowReport" runat="server" Text="Save" OnClick="cmdShowReport_Click" />
      <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
    </div>
  </div>
</div>
</asp:Content>
