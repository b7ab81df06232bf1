<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Emp_LeaveApplication" Title="Apply for Leave" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="empleaveapplication" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblLeaveApplication" runat="server" Text="Leave Application" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="Label22" runat="server" Text="Employee Code" /></td>
            <td><asp:TextBox ID="txtpaycode" runat="server" ReadOnly="true" OnTextChanged="txtpaycode_TextChanged" /></td>
            <td><asp:Label ID="Label12" runat="server" Text="Employee Name" /></td>
            <td><asp:TextBox ID="txtName" runat="server" ReadOnly="true" OnTextChanged="txtName_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="Label13" runat="server" Text="Father/Husband Name" /></td>
            <td><asp:TextBox ID="txtfarther" runat="server" ReadOnly="true" /></td>
            <td><asp:Label ID="Label5" runat="server" Text="Card No." /></td>
            <td><asp:TextBox ID="txtcardno" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="Department" /></td>
            <td><asp:TextBox ID="txtdepartment" runat="server" ReadOnly="true" /></td></tr>
      </table>
      <h4>Leave Balance</h4>
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" CssClass="table" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" />
      <h4><asp:Label ID="lblLeaveDetails" runat="server" Text="Leave Details" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="Label21" runat="server" Text="Date From" /></td>
            <td><asp:TextBox ID="txtfromdate" runat="server" placeholder="dd/MM/yyyy" OnTextChanged="txtfromdate_TextChanged" /></td>
            <td><asp:Label ID="Label4" runat="server" Text="Date To" /></td>
            <td><asp:TextBox ID="txtdateto" runat="server" placeholder="dd/MM/yyyy" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Leave Name" /></td>
            <td><asp:DropDownList ID="cboleavename" runat="server" /></td>
            <td><asp:Label ID="Label2" runat="server" Text="Reason" /></td>
            <td><asp:TextBox ID="txtreason" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblLeaveDuration" runat="server" Text="Leave Duration" /></td>
            <td colspan="3">
              <asp:CheckBox ID="cboquarter" runat="server" Text="Quarter" OnCheckedChanged="cboquarter_CheckedChanged" /><asp:Label ID="lblQuarter" runat="server" Visible="false" />
              <asp:CheckBox ID="cbohalfday" runat="server" Text="Half Day" OnCheckedChanged="cbohalfday_CheckedChanged" /><asp:Label ID="lblHalfDay" runat="server" Visible="false" />
              <asp:CheckBox ID="cbothreefourth" runat="server" Text="Three Fourth" /><asp:Label ID="lblThreeFourth" runat="server" Visible="false" />
              <asp:CheckBox ID="cbofullday" runat="server" Text="Full Day" Checked="true" OnCheckedChanged="cbofullday_CheckedChanged" /><asp:Label ID="lblFullDay" runat="server" Visible="false" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
