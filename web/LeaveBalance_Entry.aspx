<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveBalance_Entry" Title="Leave Opening Balance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Leavebalance" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblAddEditLeaveOpeningEntry" runat="server" Text="Leave Opening Balance" /></h4></div>
    <div class="card-body">
      <h4><asp:Label ID="lblLeaveOpeningEntry" runat="server" Text="Opening balance per leave type" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblYearName" runat="server" Text="Year" /></td>
            <td><asp:TextBox ID="txtyear" runat="server" MaxLength="4" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Visible="false" /></td><td><asp:TextBox ID="txt1" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Visible="false" /></td><td><asp:TextBox ID="txt2" runat="server" Text="0" Visible="false" OnTextChanged="txt2_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Visible="false" /></td><td><asp:TextBox ID="txt3" runat="server" Text="0" Visible="false" OnTextChanged="txt3_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Visible="false" /></td><td><asp:TextBox ID="txt4" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Visible="false" /></td><td><asp:TextBox ID="txt5" runat="server" Text="0" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Visible="false" /></td><td><asp:TextBox ID="txt6" runat="server" Text="0" Visible="false" /></td></tr>
      </table>
      <h4><asp:Label ID="lblselectioncriteria" runat="server" Text="Selection Criteria" /></h4>
      <table class="form">
        <tr>
          <td><asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" AutoPostBack="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" /><asp:Label ID="lblAllCompany" runat="server" Text="All Companies" />
              <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" /><asp:Label ID="lblFewCompany" runat="server" Text="Few Companies" />
              <asp:CheckBoxList ID="chkcompanylist" runat="server" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" /></td>
          <td><asp:RadioButton ID="Allshift" runat="server" GroupName="branch" Checked="true" AutoPostBack="true" OnCheckedChanged="Allshift_CheckedChanged" /><asp:Label ID="lblAllBranch" runat="server" Text="All Branches" />
              <asp:RadioButton ID="Allshift1" runat="server" GroupName="branch" /><asp:Label ID="lblFewBranch" runat="server" Text="Few Branches" />
              <asp:CheckBoxList ID="Chkshiftlist" runat="server" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" /></td>
          <td><asp:RadioButton ID="AllDesignation" runat="server" GroupName="dept" Checked="true" OnCheckedChanged="AllDesignation_CheckedChanged" /><asp:Label ID="lblAllDepartment" runat="server" Text="All Departments" />
              <asp:RadioButton ID="optfewDesignation" runat="server" GroupName="dept" OnCheckedChanged="optfewdept_CheckedChanged" /><asp:Label ID="lblFewDepartment" runat="server" Text="Few Departments" />
              <asp:CheckBoxList ID="chkdepartmentlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" /></td>
          <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="desig" Checked="true" OnCheckedChanged="RadioButton1_CheckedChanged" /><asp:Label ID="lblAllDesignation" runat="server" Text="All Designations" />
              <asp:RadioButton ID="optFewEmployee0" runat="server" GroupName="desig" /><asp:Label ID="lblFewDesignation" runat="server" Text="Few Designations" />
              <asp:CheckBoxList ID="ChkDesignationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" /></td>
          <td><asp:RadioButton ID="optAllemployee" runat="server" GroupName="emp" Checked="true" AutoPostBack="true" OnCheckedChanged="optAllemployee_CheckedChanged" /><asp:Label ID="lblAllemployee" runat="server" Text="All Employees" />
              <asp:RadioButton ID="optFewEmployee" runat="server" GroupName="emp" AutoPostBack="true" OnCheckedChanged="optFewEmployee_CheckedChanged" /><asp:Label ID="lblFewEmployee" runat="server" Text="Few Employees" />
              <asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></td>
        </tr>
      </table>
      <asp:Button ID="cmdchangeshift" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
