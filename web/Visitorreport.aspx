<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="VisitorReport" Title="Visitor Report" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Saplin.Controls" Namespace="Saplin.Controls" TagPrefix="asp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="monthly12" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblMonthlyReport" runat="server" Text="Visitor Report" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td>From Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txtfromdate" runat="server" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtfromdate" Format="dd/MM/yyyy" /></td>
            <td>To Date (dd/MM/yyyy)</td><td><asp:TextBox ID="txttodate" runat="server" /><ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txttodate" Format="dd/MM/yyyy" /></td></tr>
        <tr><td>Visitor company</td><td><asp:TextBox ID="txtcompanyname" runat="server" /></td>
            <td>Contact number</td><td><asp:TextBox ID="txtContactNumber" runat="server" /></td></tr>
        <tr><td>Branch</td><td><asp:DropDownCheckBoxes ID="cbobranch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbobranch_SelectedIndexChanged" /></td><td>Department</td><td><asp:DropDownCheckBoxes ID="cbodepartment" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbodepartment_SelectedIndexChanged" /></td></tr>
        <tr><td>Designation</td><td><asp:DropDownCheckBoxes ID="cbodesignation" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbodesignation_SelectedIndexChanged" /></td><td>To meet</td><td><asp:DropDownCheckBoxes ID="cboemployee" runat="server" OnSelectedIndexChanged="cboemployee_SelectedIndexChanged" /></td></tr>
      </table>
      <asp:Button ID="Submit1" runat="server" Text="Show" OnClick="Submit" />
      <asp:Button ID="Button2" runat="server" Text="Export CSV" OnClick="csvexport" />
      <asp:GridView ID="Grid1" runat="server" AutoGenerateColumns="false" CssClass="grid">
        <Columns>
          <asp:ImageField DataImageUrlField="id" HeaderText="Photo" ControlStyle-Width="50" />
        <asp:BoundField DataField="visitorname" HeaderText="Visitor" />
        <asp:BoundField DataField="ContactNumber" HeaderText="Contact Number" />
        <asp:BoundField DataField="VisitorCompany" HeaderText="Company" />
        <asp:BoundField DataField="visitper" HeaderText="Purpose" />
        <asp:BoundField DataField="Dept_Names" HeaderText="Department" />
        <asp:BoundField DataField="ToMeet" HeaderText="To Meet" />
        <asp:BoundField DataField="InTime" HeaderText="In Time" />
        <asp:BoundField DataField="Outtime" HeaderText="Out Time" />
        </Columns>
      </asp:GridView>
    </div>
  </div>
</div>
</asp:Content>
