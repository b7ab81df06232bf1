<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="EmployeeWorkDetails" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <h4>Employee Work Details</h4>
  <p><a href="EmployeeProfile.aspx">Back to my profile</a></p>
</div>
</asp:Content>
