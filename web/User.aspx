<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="User" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="user12" runat="server" class="container">
  <div class="card">
    <div class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="txtAddEditUserManager" runat="server" Text="Add / Edit User" /></h4>
    </div>
    <div class="card-body">
      <h5><asp:Label ID="txtUserDetails" runat="server" Text="User Details" /></h5>
      <table>
        <tr><td><asp:Label ID="lblUserName" runat="server" Text="Login Name" /></td><td><asp:TextBox ID="txtuserid" runat="server" MaxLength="25" /></td></tr>
        <tr><td><asp:Label ID="lblDisplayName" runat="server" Text="Display Name" /></td><td><asp:TextBox ID="txtusername" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblEMail" runat="server" Text="E-Mail" /></td><td><asp:TextBox ID="txtemail" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblMobile" runat="server" Text="Mobile" /></td><td><asp:TextBox ID="txtmobile" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblPassword" runat="server" Text="Password" /></td><td><input type="password" id="txtNew2" runat="server" maxlength="25" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="chkasAdmin" runat="server" /> <asp:Label ID="lblChecktoAllowPermissionasAdmin" runat="server" Text="Check to give this user the administrator's permissions" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="CheckBox11" runat="server" Text="Full access (all departments)" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="CheckBox12" runat="server" Text="Allow door access settings" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="chkleave" runat="server" Text="Leave approval access" /></td></tr>
        <tr><td colspan="2"><asp:CheckBox ID="Chknotification" runat="server" Text="Receive notifications" /></td></tr>
      </table>

      <h5><asp:Label ID="txtAccesspermissions" runat="server" Text="Access Permissions" /></h5>
      <p>
        <asp:LinkButton ID="LinkButton1" runat="server" Text="Masters" OnClick="LinkButton1_Click" /> |
        <asp:LinkButton ID="LinkButton2" runat="server" Text="Transactions" OnClick="LinkButton2_Click" /> |
        <asp:LinkButton ID="LinkButton4" runat="server" Text="Machine Management" OnClick="LinkButton4_Click" /> |
        <asp:LinkButton ID="LinkButton5" runat="server" Text="Reports" OnClick="LinkButton5_Click" /> |
        <asp:LinkButton ID="LinkButton6" runat="server" Text="Administration" OnClick="LinkButton6_Click" />
        <asp:LinkButton ID="LinkButton3" runat="server" Text="" Visible="false" OnClick="LinkButton3_Click" />
      </p>
      <asp:MultiView ID="MultiView1" runat="server" ActiveViewIndex="0">
        <asp:View ID="View1" runat="server">
          <h5><asp:Label ID="lblFile" runat="server" Text="Masters" /></h5>
          <asp:CheckBox ID="chkcompany" runat="server" TabIndex="1" Text="Company" /><br />
          <asp:CheckBox ID="chkBranch" runat="server" TabIndex="2" Text="Branch" /><br />
          <asp:CheckBox ID="chkDept" runat="server" TabIndex="3" Text="Department" /><br />
          <asp:CheckBox ID="chkDesgi" runat="server" TabIndex="4" Text="Designation, Activities and Clients" /><br />
          <asp:CheckBox ID="chkemppolicy" runat="server" TabIndex="5" Text="Employee Time Policy" /><br />
          <asp:CheckBox ID="chkCopratepolicy0" runat="server" TabIndex="6" Text="Corporate Policy" /><br />
          <asp:CheckBox ID="chkShiftDetails" runat="server" TabIndex="7" Text="Shift Details" /><br />
          <asp:CheckBox ID="chkEmployee" runat="server" TabIndex="8" Text="Employee" /><br />
          <asp:CheckBox ID="chkLeaveApplication" runat="server" TabIndex="9" Text="Leave Type" /><br />
          <asp:CheckBox ID="chkholiday" runat="server" TabIndex="10" Text="Holiday" /><br />
        </asp:View>
        <asp:View ID="View2" runat="server">
          <h5><asp:Label ID="lblTransaction" runat="server" Text="Transactions" /></h5>
          <asp:CheckBox ID="CheckBox2" runat="server" TabIndex="28" Text="Leave Application" /><br />
          <asp:CheckBox ID="chkcustomshiftcahnge" runat="server" TabIndex="29" Text="Leave Approval" /><br />
          <asp:CheckBox ID="CheckBox1" runat="server" TabIndex="26" Text="Leave Opening Balance" /><br />
          <asp:CheckBox ID="chkchangeshift" runat="server" TabIndex="30" Text="Change Shift" /><br />
          <asp:CheckBox ID="CheckBox14" runat="server" TabIndex="31" Text="Roster / Auto Shift" /><br />
          <asp:CheckBox ID="CheckBox3" runat="server" TabIndex="32" Text="Manual Punch" /><br />
          <asp:CheckBox ID="CheckBox6" runat="server" TabIndex="101" Text="Download Data" /><br />
          <asp:CheckBox ID="CheckBox10" runat="server" TabIndex="33" Text="Attendance Process" /><br />
          <asp:CheckBox ID="CheckBox20" runat="server" TabIndex="332" Text="GPS Punch Approval and Temperature" /><br />
        </asp:View>
        <asp:View ID="View3" runat="server">
          <h5><asp:Label ID="lblMachineManagement" runat="server" Text="Machine Management" /></h5>
          <asp:CheckBox ID="CheckBox4" runat="server" TabIndex="100" Text="Add Machine" /><br />
          <asp:CheckBox ID="CheckBox18" runat="server" TabIndex="102" Text="Upload Data from USB" /><br />
          <asp:CheckBox ID="CheckBox19" runat="server" TabIndex="103" Text="Machine Hardware Setup" /><br />
          <asp:CheckBox ID="chkAccessControl" runat="server" TabIndex="333" Text="Access Control" /><br />
          <asp:CheckBox ID="chkAccessReport" runat="server" TabIndex="334" Text="Daily Access Report" /><br />
        </asp:View>
        <asp:View ID="View4" runat="server">
          <h5><asp:Label ID="lblReport" runat="server" Text="Reports" /></h5>
          <asp:CheckBox ID="chkmaster" runat="server" TabIndex="41" Text="Master Report" /><br />
          <asp:CheckBox ID="chkdaily" runat="server" TabIndex="42" Text="Daily Report" /><br />
          <asp:CheckBox ID="chkmonthly" runat="server" TabIndex="43" Text="Monthly Report" /><br />
          <asp:CheckBox ID="CheckBox5" runat="server" TabIndex="44" Text="Leave Report" /><br />
          <asp:CheckBox ID="CheckBox7" runat="server" TabIndex="34" Text="Pay Setup" /><br />
          <asp:CheckBox ID="CheckBox8" runat="server" TabIndex="35" Text="Monthly Pay Process" /><br />
          <asp:CheckBox ID="CheckBox9" runat="server" TabIndex="36" Text="Salary Report" /><br />
          <asp:CheckBox ID="CheckBox21" runat="server" TabIndex="37" Text="Loan Master" /><br />
        </asp:View>
        <asp:View ID="View5" runat="server">
          <h5><asp:Label ID="lblAdministration" runat="server" Text="Administration" /></h5>
          <asp:CheckBox ID="chkUserManeger" runat="server" TabIndex="51" Text="User Manager" /><br />
          <asp:CheckBox ID="chkchangepwd" runat="server" TabIndex="52" Text="Change Password" /><br />
          <asp:CheckBox ID="chkMail0" runat="server" TabIndex="53" Text="News" /><br />
          <asp:CheckBox ID="chkMail" runat="server" TabIndex="54" Text="Mail Settings" /><br />
        </asp:View>
      </asp:MultiView>

      <h5><asp:Label ID="lblAccessPermission" runat="server" Text="Companies and Branches" /></h5>
      <asp:Label ID="lblCompany" runat="server" Text="Company" />
      <asp:CheckBoxList ID="CheckBoxList2" runat="server" />
      <asp:Label ID="lblBranch" runat="server" Text="Branch" />
      <asp:Label ID="lblAccessPermissions" runat="server" Text="" />
      <asp:CheckBoxList ID="CheckBoxList1" runat="server" />

      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
