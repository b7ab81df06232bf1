<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="MonthlyGPSreport" Title="Monthly GPS Report" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="card">
  <div class="card-header"><h4>Monthly GPS Report</h4></div>
  <div class="card-body">
    <p>From Date (dd/MM/yyyy) <asp:TextBox ID="txtdate" runat="server" OnTextChanged="txtdate_TextChanged" /><ajaxToolkit:CalendarExtender ID="cal1" runat="server" TargetControlID="txtdate" Format="dd/MM/yyyy" />
       To Date (dd/MM/yyyy) <asp:TextBox ID="txttodate" runat="server" OnTextChanged="txttodate_TextChanged" /><ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txttodate" Format="dd/MM/yyyy" /></p>
    <p><asp:RadioButton ID="rdDistance" runat="server" GroupName="report" Checked="true" Text="Distance travelled" OnCheckedChanged="rdDistance_CheckedChanged" /> <asp:RadioButton ID="RdWorkinghrs" runat="server" GroupName="report" Text="Working hours" OnCheckedChanged="RdWorkinghrs_CheckedChanged" /> <asp:RadioButton ID="RdOther" runat="server" GroupName="report" Text="Other" OnCheckedChanged="RdOther_CheckedChanged" /></p>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" />
    <asp:Button ID="cmdShowReport" runat="server" Text="Show Report" OnClick="cmdShowReport_Click" />
    <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
  </div>
</div>
</asp:Content>
