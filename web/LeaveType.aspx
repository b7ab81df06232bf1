<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveType" Title="Leave Type" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Leavetype" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblAddEditLeaveDetails" runat="server" Text="Add / Edit Leave Type" /></div>
    <div class="card-body">
      <h4><asp:Label ID="lblDefineLeaveDetails" runat="server" Text="Define Leave Details" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblLeaveCode" runat="server" Text="Leave Code" /></td>
            <td><asp:TextBox ID="txtleavecode" runat="server" MaxLength="20" /></td></tr>
        <tr><td><asp:Label ID="lblLeaveTypeName" runat="server" Text="Leave Type Name" /></td>
            <td><asp:TextBox ID="txtleavename" runat="server" MaxLength="50" /></td></tr>
      </table>
      <h4><asp:Label ID="lblHolidaysandweeklyOffSummary" runat="server" Text="Holidays and Weekly Offs" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblWeeklyoffIncude" runat="server" Text="Weekly off included" /></td><td><asp:CheckBox ID="Chkweekly" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblHolidayIncude" runat="server" Text="Holiday included" /></td><td><asp:CheckBox ID="ChkHoliday" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Carry forward" /></td><td><asp:CheckBox ID="chkleavecarryforward" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblPaidLeave" runat="server" Text="Paid leave" /></td><td><asp:CheckBox ID="Chkpaid" runat="server" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
