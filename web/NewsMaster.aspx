<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="MiS.NewsMaster" Title="News Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="newsmaster12" runat="server" class="container">
  <div class="box">
    <h2><asp:Label ID="lblSendNewstoEmployee" runat="server" Text="Send News to Employee" /></h2>
    <div class="form-row"><asp:Label ID="lblNews" runat="server" Text="News" /><br />
      <asp:TextBox ID="txtnews" runat="server" TextMode="MultiLine" Rows="4" Columns="80" /></div>
    <p><asp:Label ID="Label1" runat="server" Text="Selection By" /></p>
    <table class="selection">
      <tr>
        <td><asp:RadioButton ID="SelectAllCommany" runat="server" GroupName="company" Checked="true" AutoPostBack="true" OnCheckedChanged="SelectAllCommany_CheckedChanged" /><asp:Label ID="lblAllCompany" runat="server" Text="All Company" />
            <asp:RadioButton ID="FewCompany" runat="server" GroupName="company" AutoPostBack="true" OnCheckedChanged="FewCompany_CheckedChanged" /><asp:Label ID="lblFewCompany" runat="server" Text="Few Company" /></td>
        <td><asp:RadioButton ID="Allshift" runat="server" GroupName="branch" Checked="true" AutoPostBack="true" OnCheckedChanged="Allshift_CheckedChanged" /><asp:Label ID="lblAllBranch" runat="server" Text="All Branch" />
            <asp:RadioButton ID="Allshift1" runat="server" GroupName="branch" AutoPostBack="true" OnCheckedChanged="Allshift1_CheckedChanged" /><asp:Label ID="lblFewBranch" runat="server" Text="Few Branch" /></td>
        <td><asp:RadioButton ID="AllDesignation" runat="server" GroupName="dept" Checked="true" AutoPostBack="true" OnCheckedChanged="AllDesignation_CheckedChanged" /><asp:Label ID="lblAllDepartment" runat="server" Text="All Department" />
            <asp:RadioButton ID="optfewDesignation" runat="server" GroupName="dept" AutoPostBack="true" OnCheckedChanged="optfewdept_CheckedChanged" /><asp:Label ID="lblFewDepartment" runat="server" Text="Few Department" /></td>
        <td><asp:RadioButton ID="RadioButton1" runat="server" GroupName="desig" Checked="true" AutoPostBack="true" OnCheckedChanged="RadioButton1_CheckedChanged" /><asp:Label ID="lblAllDesignation" runat="server" Text="All Designation" />
            <asp:RadioButton ID="optFewEmployee0" runat="server" GroupName="desig" /><asp:Label ID="lblFewDesignation" runat="server" Text="Few Designation" /></td>
        <td><asp:RadioButton ID="optAllemployee" runat="server" GroupName="emp" Checked="true" AutoPostBack="true" OnCheckedChanged="optAllemployee_CheckedChanged" /><asp:Label ID="lblAllemployee" runat="server" Text="All employee" />
            <asp:RadioButton ID="optFewEmployee" runat="server" GroupName="emp" AutoPostBack="true" OnCheckedChanged="optFewEmployee_CheckedChanged" /><asp:Label ID="lblFewEmployee" runat="server" Text="Few Employee" /></td>
      </tr>
      <tr>
        <td><asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /><asp:Label ID="lblcompanySelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
        <td><asp:CheckBox ID="CheckBox2" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" /><asp:Label ID="lblbranchSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
        <td><asp:CheckBox ID="CheckBox3" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox3_CheckedChanged" /><asp:Label ID="lbldeptSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
        <td><asp:CheckBox ID="CheckBox4" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox4_CheckedChanged" /><asp:Label ID="lblDesignationSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
        <td><asp:CheckBox ID="CheckBox5" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox5_CheckedChanged" /><asp:Label ID="lblemployeeSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
      </tr>
      <tr valign="top">
        <td><div class="list"><asp:CheckBoxList ID="chkcompanylist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" /></div></td>
        <td><div class="list"><asp:CheckBoxList ID="Chkshiftlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" /></div></td>
        <td><div class="list"><asp:CheckBoxList ID="chkdepartmentlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" /></div></td>
        <td><div class="list"><asp:CheckBoxList ID="ChkDesignationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" /></div></td>
        <td><div class="list"><asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></div></td>
      </tr>
    </table>
    <p><asp:Button ID="cmdShowReport" runat="server" Text="Save" OnClick="cmdShowReport_Click" /> <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
  </div>
</div>
</asp:Content>
