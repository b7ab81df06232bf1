<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Manual_Punch" Title="Manual Punch" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="manualpanch" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblManualPunch" runat="server" Text="Manual Punch" /></div>
    <div class="card-body">
      <p><asp:Label ID="lblSelectionBy" runat="server" Text="Selection by" /></p>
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
      <h4><asp:Label ID="lblManualPunchEntry" runat="server" Text="Manual punch entry" /></h4>
      <p><asp:Label ID="Label1" runat="server" Text="Punch Date (dd/MM/yyyy)" /> <asp:TextBox ID="TxtPunchDate" runat="server" /><ajaxToolkit:CalendarExtender ID="txtDate0_CalendarExtender" runat="server" TargetControlID="TxtPunchDate" Format="dd/MM/yyyy" /><asp:Panel ID="PanelTxtPunchDate" runat="server" Visible="false"><rhp:DatePicker ID="TxtPunchDate1" runat="server" /></asp:Panel></p>
      <p><asp:Label ID="Label2" runat="server" Text="In Time" /> <asp:TextBox ID="txttime" runat="server" OnTextChanged="txttime_TextChanged" /> <asp:Label ID="lblTimeFormat" runat="server" Text="(HH:mm)" />
         <asp:Label ID="lblOutTime" runat="server" Text="Out Time" /> <asp:TextBox ID="TxtOutTime" runat="server" OnTextChanged="TxtOutTime_TextChanged" /></p>
      <p><asp:Label ID="lblRemark" runat="server" Text="Remark" /> <asp:TextBox ID="txtremark" runat="server" /></p>
      <p><asp:Button ID="cmdsave" runat="server" Text="Save Punch" OnClick="cmdsave_Click" /> <asp:Label ID="Label3" runat="server" /></p>
      <h4><asp:Label ID="Label6" runat="server" Text="Punches" /></h4>
      <p><asp:Label ID="Label4" runat="server" Text="From" /> <asp:TextBox ID="txtfromdate" runat="server" /><ajaxToolkit:CalendarExtender ID="Calendarextender1" runat="server" TargetControlID="txtfromdate" Format="dd/MM/yyyy" /><asp:Panel ID="Paneltxtfromdate" runat="server" Visible="false"><rhp:DatePicker ID="txtfromdate1" runat="server" /></asp:Panel>
         <asp:Label ID="Label5" runat="server" Text="To" /> <asp:TextBox ID="txttodate" runat="server" /><ajaxToolkit:CalendarExtender ID="Calendarextender2" runat="server" TargetControlID="txttodate" Format="dd/MM/yyyy" /><asp:Panel ID="Paneltxttodate" runat="server" Visible="false"><rhp:DatePicker ID="txttodate1" runat="server" /></asp:Panel>
         <asp:CheckBox ID="ChkManualPunch" runat="server" Text="Manual punches only" /> <asp:Button ID="Button1" runat="server" Text="View" OnClick="Button1_Click" /></p>
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" DataKeyNames="Rwid" OnSelectedIndexChanged="Grid1_SelectedIndexChanged">
        <Columns>
          <asp:TemplateField HeaderText="Select"><ItemTemplate><asp:CheckBox ID="cbRows" runat="server" /></ItemTemplate></asp:TemplateField>
          <asp:BoundField DataField="Rwid" HeaderText="Id" />
          <asp:BoundField DataField="Empname" HeaderText="Employee" />
          <asp:BoundField DataField="Dept_Name" HeaderText="Department" />
          <asp:BoundField DataField="Cardno" HeaderText="Card No" />
          <asp:BoundField DataField="PunchDateTime" HeaderText="Punch Time" />
        </Columns>
      </asp:GridView>
      <p><asp:Button ID="cmdShowReport" runat="server" Text="Delete Checked" OnClick="cmdShowReport_Click" /> <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
    </div>
  </div>
</div>
</asp:Content>
