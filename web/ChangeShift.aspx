<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="ChangeShift" Title="Change Shift" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="changeshift" runat="server" class="container">
  <div class="card">
    <div class="card-header"><asp:Label ID="lblChangeShift" runat="server" Text="Change Shift" /></div>
    <div class="card-body">
      <p><asp:Label ID="lblSelectDate" runat="server" Text="Change the shift of the selected employees for a date range" /></p>
      <p><asp:Label ID="lblFromDate" runat="server" Text="From Date (dd/MM/yyyy)" /> <asp:TextBox ID="txtdate" runat="server" AutoPostBack="true" OnTextChanged="txtdate_TextChanged1" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtdate" Format="dd/MM/yyyy" /><asp:Panel ID="Panel53" runat="server" Visible="false"><asp:TextBox ID="txtdate1" runat="server" /></asp:Panel></p>
      <p><asp:Label ID="lblToDate" runat="server" Text="To Date (dd/MM/yyyy)" /> <asp:TextBox ID="txttodate" runat="server" AutoPostBack="true" OnTextChanged="txttodate_TextChanged" /><ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txttodate" Format="dd/MM/yyyy" /><asp:Panel ID="Panel1" runat="server" Visible="false"><asp:TextBox ID="txttodate1" runat="server" /></asp:Panel></p>
      <p><asp:Label ID="Label1" runat="server" Text="Shift" /> <asp:DropDownList ID="Cboshift1" runat="server" OnSelectedIndexChanged="Cboshift1_SelectedIndexChanged" /></p>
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
          <td><asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" /><asp:Label ID="lblselectionSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox2" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox2_CheckedChanged" /><asp:Label ID="lblshiftSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox3" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox3_CheckedChanged" /><asp:Label ID="lblDepartSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox4" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox4_CheckedChanged" /><asp:Label ID="lblDesignationSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
          <td><asp:CheckBox ID="CheckBox5" runat="server" AutoPostBack="true" OnCheckedChanged="CheckBox5_CheckedChanged" /><asp:Label ID="lblEmployeeSelectAllDeSelectAll" runat="server" Text="Select all / none" /></td>
        </tr>
        <tr valign="top">
          <td><div class="list"><asp:CheckBoxList ID="chkcompanylist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkcompanylist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="Chkshiftlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Chkshiftlist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="chkdepartmentlist" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chkdepartmentlist_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="ChkDesignationList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkDesignationList_SelectedIndexChanged" /></div></td>
          <td><div class="list"><asp:CheckBoxList ID="chkemployeelist" runat="server" OnSelectedIndexChanged="chkemployeelist_SelectedIndexChanged" /></div></td>
        </tr>
      </table>
      <p><asp:Button ID="cmdShowReport" runat="server" Text="Change Shift" OnClick="cmdShowReport_Click" /> <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" /></p>
      <h4>Shifts by date</h4>
      <p>From <asp:TextBox ID="txtdate11" runat="server" /><ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="txtdate11" Format="dd/MM/yyyy" /> To <asp:TextBox ID="txttodate11" runat="server" /><ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="txttodate11" Format="dd/MM/yyyy" /> <asp:Button ID="cmdShowReport11" runat="server" Text="Show" OnClick="cmdShowReport11_Click" /> <asp:Button ID="btnload" runat="server" Text="Load" OnClick="btnload_Click" /></p>
      <div style="overflow:auto"><asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="empid" OnRowCommand="GridView1_RowCommand" OnRowUpdated="GridView1_RowUpdated" OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowDataBound="GridView1_RowDataBound" OnRowUpdating="GridView1_RowUpdating" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
        <Columns>
          <asp:CommandField ShowEditButton="true" />
          <asp:BoundField DataField="empname" HeaderText="Employee" ReadOnly="true" />
          <asp:TemplateField HeaderText="1"><ItemTemplate><%# Eval("Date1") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories1" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="2"><ItemTemplate><%# Eval("Date2") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories2" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="3"><ItemTemplate><%# Eval("Date3") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories3" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="4"><ItemTemplate><%# Eval("Date4") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories4" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="5"><ItemTemplate><%# Eval("Date5") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories5" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="6"><ItemTemplate><%# Eval("Date6") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories6" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="7"><ItemTemplate><%# Eval("Date7") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories7" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="8"><ItemTemplate><%# Eval("Date8") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories8" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="9"><ItemTemplate><%# Eval("Date9") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories9" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="10"><ItemTemplate><%# Eval("Date10") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories10" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="11"><ItemTemplate><%# Eval("Date11") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories11" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="12"><ItemTemplate><%# Eval("Date12") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories12" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="13"><ItemTemplate><%# Eval("Date13") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories13" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="14"><ItemTemplate><%# Eval("Date14") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories14" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="15"><ItemTemplate><%# Eval("Date15") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories15" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="16"><ItemTemplate><%# Eval("Date16") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories16" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="17"><ItemTemplate><%# Eval("Date17") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories17" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="18"><ItemTemplate><%# Eval("Date18") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories18" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="19"><ItemTemplate><%# Eval("Date19") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories19" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="20"><ItemTemplate><%# Eval("Date20") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories20" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="21"><ItemTemplate><%# Eval("Date21") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories21" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="22"><ItemTemplate><%# Eval("Date22") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories22" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="23"><ItemTemplate><%# Eval("Date23") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories23" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="24"><ItemTemplate><%# Eval("Date24") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories24" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="25"><ItemTemplate><%# Eval("Date25") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories25" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="26"><ItemTemplate><%# Eval("Date26") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories26" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="27"><ItemTemplate><%# Eval("Date27") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories27" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="28"><ItemTemplate><%# Eval("Date28") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories28" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="29"><ItemTemplate><%# Eval("Date29") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories29" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="30"><ItemTemplate><%# Eval("Date30") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories30" runat="server" /></EditItemTemplate></asp:TemplateField>
          <asp:TemplateField HeaderText="31"><ItemTemplate><%# Eval("Date31") %></ItemTemplate><EditItemTemplate><asp:DropDownList ID="ddlSubCategories31" runat="server" /></EditItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView></div>
    </div>
  </div>
</div>
</asp:Content>
