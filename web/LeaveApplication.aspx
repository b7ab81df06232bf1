<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="LeaveApplication" Title="Leave Application" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Leaveapplication" runat="server">
  <div class="card">
    <div class="card-header"><h4><asp:Label ID="lblLeaveApplication" runat="server" Text="Leave Application" /></h4></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="Label22" runat="server" Text="Employee Code" /></td>
            <td><asp:TextBox ID="txtpaycode" runat="server" AutoPostBack="true" OnTextChanged="txtpaycode_TextChanged" /></td>
            <td><asp:Label ID="Label12" runat="server" Text="Employee Name" /></td>
            <td><asp:TextBox ID="txtName" runat="server" OnTextChanged="txtName_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="Label13" runat="server" Text="Father/Husband Name" /></td>
            <td><asp:TextBox ID="txtfarther" runat="server" /></td>
            <td><asp:Label ID="Label5" runat="server" Text="Card No." /></td>
            <td><asp:TextBox ID="txtcardno" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="Department" /></td>
            <td><asp:TextBox ID="txtdepartment" runat="server" /></td></tr>
      </table>
      <h4><asp:Label ID="lblLeaveBalance" runat="server" Text="Leave Balance" /></h4>
      <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="true" CssClass="table" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" />
      <h4><asp:Label ID="lblLeaveDetails" runat="server" Text="Leave Details" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="Label21" runat="server" Text="Date From" /></td>
            <td><asp:TextBox ID="txtfromdate" runat="server" placeholder="dd/MM/yyyy" OnTextChanged="txtfromdate_TextChanged" />
                <asp:Panel ID="Panel6" runat="server" Visible="false"><asp:TextBox ID="txtfromdate1" runat="server" placeholder="yyyy/MM/dd" /></asp:Panel></td>
            <td><asp:Label ID="Label4" runat="server" Text="Date To" /></td>
            <td><asp:TextBox ID="txtdateto" runat="server" placeholder="dd/MM/yyyy" />
                <asp:Panel ID="Panel2" runat="server" Visible="false"><asp:TextBox ID="txtdateto1" runat="server" placeholder="yyyy/MM/dd" /></asp:Panel></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Leave Name" /></td>
            <td><asp:DropDownList ID="cboleavename" runat="server" /></td>
            <td><asp:Label ID="Label2" runat="server" Text="Reason" /></td>
            <td><asp:TextBox ID="txtreason" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblLeaveDuration" runat="server" Text="Leave Duration" /></td>
            <td colspan="3">
              <asp:CheckBox ID="cboquarter" runat="server" OnCheckedChanged="cboquarter_CheckedChanged" /><asp:Label ID="lblQuarter" runat="server" Text="Quarter" />
              <asp:CheckBox ID="cbohalfday" runat="server" OnCheckedChanged="cbohalfday_CheckedChanged" /><asp:Label ID="lblHalfDay" runat="server" Text="Half Day" />
              <asp:CheckBox ID="cbothreefourth" runat="server" /><asp:Label ID="lblThreeFourth" runat="server" Text="Three Fourth" />
              <asp:CheckBox ID="cbofullday" runat="server" Checked="true" OnCheckedChanged="cbofullday_CheckedChanged" /><asp:Label ID="lblFullDay" runat="server" Text="Full Day" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" CausesValidation="false" />
    </div>
  </div>
</div>
</asp:Content>
