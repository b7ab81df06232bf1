<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="empLeaveApproval" Title="Leave Approval" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div class="container">
  <div class="card">
    <div class="card-header"><h4>Leave Approval</h4></div>
    <div class="card-body">
      <h4>Employee Details</h4>
      <table class="form">
        <tr><td>Employee Code</td><td><asp:TextBox ID="txtpaycode" runat="server" ReadOnly="true" OnTextChanged="txtpaycode_TextChanged" /></td>
            <td>Employee Name</td><td><asp:TextBox ID="txtName" runat="server" ReadOnly="true" /></td></tr>
        <tr><td>Father/Husband Name</td><td><asp:TextBox ID="txtfarther" runat="server" ReadOnly="true" /></td>
            <td>Designation</td><td><asp:TextBox ID="txtdesignation" runat="server" ReadOnly="true" /></td></tr>
        <tr><td>Company</td><td><asp:TextBox ID="txtcompnay" runat="server" ReadOnly="true" /></td>
            <td>Card No.</td><td><asp:TextBox ID="txtcardno" runat="server" ReadOnly="true" /></td></tr>
        <tr><td>Department</td><td><asp:TextBox ID="txtdepartment" runat="server" ReadOnly="true" /></td>
            <td>E-mail</td><td><asp:TextBox ID="TxtEmail" runat="server" ReadOnly="true" /></td></tr>
      </table>
      <h4>Leave Details</h4>
      <table class="form">
        <tr><td>Date From</td><td><asp:TextBox ID="txtfromdate" runat="server" placeholder="dd/MM/yyyy" /></td>
            <td>Date To</td><td><asp:TextBox ID="txtdateto" runat="server" placeholder="dd/MM/yyyy" /></td></tr>
        <tr><td>Status</td>
            <td><asp:DropDownList ID="cboStatus" runat="server">
                  <asp:ListItem Value="UnApproved">UnApproved</asp:ListItem>
                  <asp:ListItem Value="Approved">Approved</asp:ListItem>
                </asp:DropDownList></td>
            <td>Leave Name</td><td><asp:DropDownList ID="cboleavename" runat="server" /></td></tr>
        <tr><td>Reason</td><td><asp:TextBox ID="txtreason" runat="server" /></td>
            <td>Remark</td><td><asp:TextBox ID="Txtremark" runat="server" MaxLength="150" /></td></tr>
        <tr><td>Leave Duration</td>
            <td colspan="3">
              <asp:CheckBox ID="cboquarter" runat="server" Text="Quarter" />
              <asp:CheckBox ID="cbohalfday" runat="server" Text="Half Day" />
              <asp:CheckBox ID="cbothreefourth" runat="server" Text="Three Fourth" />
              <asp:CheckBox ID="cbofullday" runat="server" Text="Full Day" /></td></tr>
      </table>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
