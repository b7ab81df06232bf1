<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="AccessReport" Title="Access Report" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<div class="card">
  <div class="card-header"><h4>Access Report</h4></div>
  <div class="card-body">
      <table class="form">
        <tr><td>From Date (dd/MM/yyyy)</td>
            <td><asp:TextBox ID="txtdate" runat="server" OnTextChanged="txtdate_TextChanged" placeholder="dd/MM/yyyy" /><ajaxToolkit:CalendarExtender ID="cal1" runat="server" TargetControlID="txtdate" Format="dd/MM/yyyy" /></td>
            <td>To Date (dd/MM/yyyy)</td>
            <td><asp:TextBox ID="txttodate" runat="server" OnTextChanged="txttodate_TextChanged" placeholder="dd/MM/yyyy" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txttodate" Format="dd/MM/yyyy" /></td>
            </tr>
      </table>
      <h4>Selection By</h4>
      <table class="form">
        <tr>
          <td><asp:CheckBox ID="CheckBox1" runat="server" OnCheckedChanged="CheckBox1_CheckedChanged" AutoPostBack="true" />Select all / none<br />
              <asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" AutoPostBack="true" />All companies
              <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" OnCheckedChanged="FewCompany_CheckedChanged" />Few companies
              <asp:CheckBoxList ID="chkcompanylist" runat="server" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox2" runat="server" OnCheckedChanged="CheckBox2_CheckedChanged" AutoPostBack="true" />Select all / none<br />
              <asp:RadioButton ID="Allshift" runat="server" GroupName="branch" Checked="true" OnCheckedChanged="Allshift_CheckedChanged" AutoPostBack="true" />All branches
              <asp:RadioButton ID="Allshift1" runat="server" GroupName="branch" OnCheckedChanged="Allshift1_CheckedChanged" />Few branches
              <asp:CheckBoxList ID="Chkshiftlist" runat="server" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox3" runat="server" OnCheckedChanged="CheckBox3_CheckedChanged" AutoPostBack="true" />Select all / none<br />
              <asp:RadioButton ID="AllDesignation" runat="server" GroupName="dept" Checked="true" OnCheckedChanged="AllDesignation_CheckedChanged" AutoPostBack="true" />All departments
              <asp:RadioButton ID="optfewDesignation" runat="server" GroupName="dept" OnCheckedChanged="optfewdept_CheckedChanged" />Few departments
              <asp:CheckBoxList ID="chkdepartmentlist" runat="server" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox4" runat="server" OnCheckedChanged="CheckBox4_CheckedChanged" AutoPostBack="true" />Select all / none<br />
              <asp:RadioButton ID="RadioButton1" runat="server" GroupName="desig" Checked="true" OnCheckedChanged="RadioButton1_CheckedChanged" AutoPostBack="true" />All designations
              <asp:RadioButton ID="optFewEmployee0" runat="server" GroupName="desig" />Few designations
              <asp:CheckBoxList ID="ChkDesignationList" runat="server" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" AutoPostBack="true" /></td>
          <td><asp:CheckBox ID="CheckBox5" runat="server" OnCheckedChanged="CheckBox5_CheckedChanged" AutoPostBack="true" />Select all / none<br />
              <asp:RadioButton ID="optAllemployee" runat="server" GroupName="emp" Checked="true" OnCheckedChanged="optAllemployee_CheckedChanged" AutoPostBack="true" />All employees
              <asp:RadioButton ID="optFewEmployee" runat="server" GroupName="emp" OnCheckedChanged="optFewEmployee_CheckedChanged" AutoPostBack="true" />Few employees
              <asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></td>
        </tr>
      </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
      <h4>Select Report</h4>
      <p><asp:RadioButton ID="optmonthlyperformence" runat="server" GroupName="report" Checked="true" /> Access report with location (Excel)<br />
         <asp:RadioButton ID="optperformance" runat="server" GroupName="report" /> Access performance with in / out location (Excel)</p>
    </ContentTemplate></asp:UpdatePanel>
    <asp:Button ID="cmdShowReport" runat="server" Text="Show Report" OnClick="cmdShowReport_Click" />
    <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
  </div>
</div>
</asp:Content>
