<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveApproval" Title="Leave Approval" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="LeaveApproval12" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblAddEditLeaveApplication" runat="server" Text="Leave Approval" /></h4></div>
    <div class="card-body">
      <h4><asp:Label ID="lblEmployeeDetails" runat="server" Text="Employee Details" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="Label22" runat="server" Text="Employee Code" /><asp:Label ID="Label35" runat="server" /></td>
            <td><asp:TextBox ID="txtpaycode" runat="server" OnTextChanged="txtpaycode_TextChanged" /></td>
            <td><asp:Label ID="Label12" runat="server" Text="Employee Name" /></td>
            <td><asp:TextBox ID="txtName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label13" runat="server" Text="Father/Husband Name" /></td>
            <td><asp:TextBox ID="txtfarther" runat="server" /></td>
            <td><asp:Label ID="Label5" runat="server" Text="Designation" /></td>
            <td><asp:TextBox ID="txtdesignation" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Text="Company" /></td>
            <td><asp:TextBox ID="txtcompnay" runat="server" /></td>
            <td><asp:Label ID="Label7" runat="server" Text="Card No." /></td>
            <td><asp:TextBox ID="txtcardno" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="Department" /></td>
            <td><asp:TextBox ID="txtdepartment" runat="server" /></td>
            <td><asp:Label ID="Label25" runat="server" Text="E-mail" /></td>
            <td><asp:TextBox ID="TxtEmail" runat="server" /></td></tr>
      </table>
      <h4><asp:Label ID="lblLeaveDetails" runat="server" Text="Leave Details" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="Label21" runat="server" Text="Date From" /></td>
            <td><asp:TextBox ID="txtfromdate" runat="server" placeholder="dd/MM/yyyy" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtfromdate" Format="dd/MM/yyyy" />
                <asp:Panel ID="Panel6" runat="server" Visible="false"><rhp:DatePicker ID="txtfromdate1" runat="server" /></asp:Panel></td>
            <td><asp:Label ID="Label24" runat="server" Text="Date To" /></td>
            <td><asp:TextBox ID="txtdateto" runat="server" placeholder="dd/MM/yyyy" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtdateto" Format="dd/MM/yyyy" />
                <asp:Panel ID="Panel1" runat="server" Visible="false"><rhp:DatePicker ID="txtdateto1" runat="server" /></asp:Panel></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="Status" /></td>
            <td><asp:DropDownList ID="cboStatus" runat="server">
                  <asp:ListItem Value="UnApproved">UnApproved</asp:ListItem>
                  <asp:ListItem Value="Approved">Approved</asp:ListItem>
                </asp:DropDownList></td>
            <td><asp:Label ID="Label1" runat="server" Text="Leave Name" /></td>
            <td><asp:DropDownList ID="cboleavename" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Reason" /></td>
            <td><asp:TextBox ID="txtreason" runat="server" /></td>
            <td><asp:Label ID="Label3" runat="server" Text="Remark" /><asp:Label ID="Label36" runat="server" /></td>
            <td><asp:TextBox ID="Txtremark" runat="server" MaxLength="150" /></td></tr>
        <tr><td><asp:Label ID="lblLeaveDuration" runat="server" Text="Leave Duration" /></td>
            <td colspan="3">
              <asp:RadioButton ID="cboquarter" runat="server" GroupName="duration" Text="Quarter" /><asp:Label ID="lblQuarter" runat="server" Visible="false" />
              <asp:RadioButton ID="cbohalfday" runat="server" GroupName="duration" Text="Half Day" /><asp:Label ID="lblHalfDay" runat="server" Visible="false" />
              <asp:RadioButton ID="cbothreefourth" runat="server" GroupName="duration" Text="Three Fourth" /><asp:Label ID="lblhreeFourth" runat="server" Visible="false" />
              <asp:RadioButton ID="cbofullday" runat="server" GroupName="duration" Text="Full Day" /><asp:Label ID="lblFullDay" runat="server" Visible="false" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
