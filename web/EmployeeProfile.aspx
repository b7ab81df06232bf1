<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="EmployeeProfile" %>
<%@ Register Assembly="System.Web.DataVisualization" Namespace="System.Web.UI.DataVisualization.Charting" TagPrefix="asp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="abc" runat="server" class="container">
  <p>
    <a href="Emp_LeaveApplication.aspx">Apply for Leave</a> |
    <a href="empLeaveApplicationList.aspx">My Leave Applications</a> |
    <a href="Emp_Daily.aspx">Daily Report</a> |
    <a href="Emp_Monthly.aspx">Monthly Report</a> |
    <a href="Emp_LeaveReport.aspx">Leave Report</a> |
    <a href="Emp_Payslip.aspx">Payslip</a> |
    <a href="Emp_Changepwd.aspx">Change Password</a>
  </p>
  <div class="card">
    <div class="card-header card-header-green">
      <h4><asp:Label ID="lblProfileDetails" runat="server" Text="Profile Details" /></h4>
    </div>
    <div class="card-body">
      <img id="Img1" runat="server" src="~/images/profile-icon.png" alt="photo" width="100" />
      <table>
        <tr><td><asp:Label ID="lblEmployeeName" runat="server" Text="Employee Name" /></td><td><asp:Label ID="Lblempname" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmployeeID" runat="server" Text="Employee ID" /></td><td><asp:Label ID="LblEmcode" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblDesignation" runat="server" Text="Designation" /></td><td><asp:Label ID="lbldesig" runat="server" /></td></tr>
        <tr><td>E-Mail</td><td><asp:Label ID="Lblemail" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblEmailIDPhone" runat="server" Text="Phone" /></td><td><asp:Label ID="LblMob" runat="server" /></td></tr>
      </table>
    </div>
  </div>
  <div class="card">
    <div class="card-header card-header-green">
      <h4><asp:Label ID="lblAttendanceActivities" runat="server" Text="Attendance-Activities" /></h4>
    </div>
    <div class="card-body">
      <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="true" CssClass="table" />
      <table>
        <tr><td><asp:Label ID="lblPresentofMonth" runat="server" Text="Present of Month" /></td><td><asp:Label ID="lblPrentofmonth" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="lblLateinmonth" runat="server" Text="Late in Month" /></td><td><asp:Label ID="lbllate" runat="server" Text="0" /></td></tr>
        <tr><td><asp:Label ID="lblAbsentofMonth" runat="server" Text="Absent of Month" /></td><td><asp:Label ID="lblabsent" runat="server" Text="0" /></td></tr>
      </table>
      <asp:Chart ID="chtCategoriesProductCountBarChart" runat="server" Width="500" Height="250">
        <Series>
          <asp:Series Name="Categories" ChartType="Column" />
        </Series>
      </asp:Chart>
    </div>
  </div>
  <div class="card">
    <div class="card-header card-header-green">
      <h4><asp:Label ID="lblLeaveBalance" runat="server" Text="Leave Balance" /></h4>
    </div>
    <div class="card-body">
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" CssClass="table" />
    </div>
  </div>
  <div class="card">
    <div class="card-header card-header-green">
      <h4><asp:Label ID="lblNewsss" runat="server" Text="News" /></h4>
    </div>
  </div>
</div>
</asp:Content>
