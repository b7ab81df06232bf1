<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="EditLeaveBlance" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <h4>Edit Leave Balance</h4>
  <p>Opening leave balances are entered on <a href="LeaveBalance_Entry.aspx">Leave Opening Balance</a>.</p>
</div>
</asp:Content>
