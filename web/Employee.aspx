<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="Employee" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Heidarpour.WebControlUI" Namespace="Heidarpour.WebControlUI" TagPrefix="rhp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Employee123" runat="server" class="container">
  <div class="card">
    <div id="cardheadergreen" runat="server" class="card-header card-header-warning card-header-green">
      <h4><asp:Label ID="lblAddEditEmployeeDetails" runat="server" Text="Add / Edit Employee Details" /></h4>
    </div>
    <div class="card-body">

      <fieldset>
        <legend>Terminal</legend>
        <asp:Label ID="LDev_ID" runat="server" /> <asp:Label ID="UpdateTimeTxt" runat="server" />
        <asp:DropDownList ID="Device_List" runat="server" AutoPostBack="true" OnSelectedIndexChanged="availdevices_SelectedIndexChanged" />
        <asp:DropDownList ID="DropDownList1" runat="server">
          <asp:ListItem Value="0" Text="Model" />
          <asp:ListItem Value="C121" Text="C121" />
        </asp:DropDownList>
        <asp:Label ID="LDev_Name" runat="server" />
        <asp:Image ID="StatusImg" runat="server" ImageUrl="~/images/redon.png" />
        <asp:Button ID="Btnconnect" runat="server" Text="Connect" OnClick="Btnconnect_Click" />
        <asp:Label ID="lblmsg" runat="server" /> <asp:Label ID="msgdevice" runat="server" />
        <br />
        <asp:Button ID="Btnuploadname" runat="server" Text="Send Name to Terminal" OnClick="Btnuploadname_Click" />
        <asp:Button ID="BtnEnableUser" runat="server" Text="Enable User" OnClick="BtnEnableUser_Click" />
        <asp:Button ID="BtnDisableUser" runat="server" Text="Disable User" OnClick="BtnDisableUser_Click" />
        <asp:Button ID="BtnDeleteUser" runat="server" Text="Delete User from Terminal" OnClick="BtnDeleteUser_Click" />
      </fieldset>

      <fieldset>
        <legend>Photo</legend>
        <img id="output" runat="server" src="~/images/profile-icon.png" alt="photo" width="100" />
        <asp:Image ID="output1" runat="server" Width="100" />
        <asp:FileUpload ID="myfile" runat="server" />
        <asp:Button ID="cmdUpLoad" runat="server" Text="Upload Photo" OnClick="cmdUpLoad_Click" />
        <asp:ImageButton ID="deleteImg" runat="server" ImageUrl="~/images/delete.png" AlternateText="Delete Photo" OnClick="deleteImg_Click" />
      </fieldset>

      <fieldset>
        <legend>Personal Details</legend>
        <table>
          <tr><td><asp:Label ID="lblEmployeeName" runat="server" Text="Employee Name" /></td>
              <td><asp:TextBox ID="Txtempname" runat="server" MaxLength="50" /></td></tr>
          <tr><td><asp:Label ID="lblFatherHusbandName" runat="server" Text="Father / Husband Name" /></td>
              <td><asp:TextBox ID="txtfartherhusname" runat="server" MaxLength="50" /></td></tr>
          <tr><td><asp:Label ID="lblEmployeeCode" runat="server" Text="Employee Code" /></td>
              <td><asp:TextBox ID="Txtpaycode" runat="server" MaxLength="10" /></td></tr>
          <tr><td><asp:Label ID="lblCardNo" runat="server" Text="Biometric Code (8 digits)" /></td>
              <td><asp:TextBox ID="Txtcardno" runat="server" MaxLength="10" /></td></tr>
          <tr><td><asp:Label ID="Label3" runat="server" Text="Proximity Card No." /></td>
              <td><asp:TextBox ID="txtpcardno" runat="server" MaxLength="10" /></td></tr>
          <tr><td><asp:Label ID="lblEmailAddress" runat="server" Text="E-Mail Address" /></td>
              <td><asp:TextBox ID="TxtEmailAddress" runat="server" MaxLength="150" /></td></tr>
          <tr><td><asp:Label ID="lblMobileNo" runat="server" Text="Mobile No." /></td>
              <td><asp:TextBox ID="TxtPhoneNo" runat="server" MaxLength="50" /></td></tr>
          <tr><td><asp:Label ID="Label9" runat="server" Text="Address" /></td>
              <td><asp:TextBox ID="txtaddress" runat="server" TextMode="MultiLine" Rows="2" /></td></tr>
          <tr><td><asp:Label ID="lblCompanyName" runat="server" Text="Company" /></td>
              <td><asp:DropDownList ID="cbocompnayname" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cbocompnayname_SelectedIndexChanged" /></td></tr>
          <tr><td><asp:Label ID="lblBranchName" runat="server" Text="Branch" /></td>
              <td><asp:DropDownList ID="cbobranchname" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblDeptName" runat="server" Text="Department" /></td>
              <td><asp:DropDownList ID="cbodeptname" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblDesignation" runat="server" Text="Designation" /></td>
              <td><asp:DropDownList ID="cbodesignation" runat="server" /></td></tr>
          <tr><td><asp:Label ID="lblDateofBirth" runat="server" Text="Date of Birth" /></td>
              <td><asp:TextBox ID="txtDateofBirth" runat="server" placeholder="dd/MM/yyyy" />
                  <asp:Panel ID="Panel6" runat="server" Visible="false"><rhp:DatePicker ID="txtDateofBirth1" runat="server" /></asp:Panel>
                  <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtDateofBirth" Format="dd/MM/yyyy" /></td></tr>
          <tr><td><asp:CheckBox ID="chkReginnationdate" runat="server" OnCheckedChanged="chkReginnationdate_CheckedChanged" />
                  <asp:Label ID="lblResignationDate" runat="server" Text="Resignation Date" /></td>
              <td><asp:TextBox ID="txtreginnationdate" runat="server" placeholder="dd/MM/yyyy" />
                  <asp:Panel ID="Panel53" runat="server" Visible="false"><rhp:DatePicker ID="txtreginnationdate1" runat="server" /></asp:Panel>
                  <ajaxToolkit:CalendarExtender ID="txtreginnationdate_CalendarExtender" runat="server" TargetControlID="txtreginnationdate" Format="dd/MM/yyyy" /></td></tr>
        </table>
      </fieldset>

      <fieldset>
        <legend><asp:Label ID="lblShiftDetails" runat="server" Text="Shift Details" /></legend>
        <table>
          <tr><td><asp:Label ID="lblShiftStartDate" runat="server" Text="Shift Start Date" /></td>
              <td><asp:TextBox ID="txtshiftstartdate" runat="server" placeholder="dd/MM/yyyy" />
                  <asp:Panel ID="Panel5" runat="server" Visible="false"><rhp:DatePicker ID="txtshiftstartdate1" runat="server" /></asp:Panel>
                  <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="txtshiftstartdate" Format="dd/MM/yyyy" /></td></tr>
          <tr><td><asp:Label ID="lblOfficeTimePolicy" runat="server" Text="Office Time Policy" /></td>
              <td><asp:DropDownList ID="cboofficetimepolicy" runat="server" /></td></tr>
          <tr><td><asp:CheckBox ID="ChkAutoshift" runat="server" AutoPostBack="true" OnCheckedChanged="ChkAutoshift_CheckedChanged" />
                  <asp:Label ID="lblIsAutoShift" runat="server" Text="Auto Shift" /></td><td></td></tr>
          <tr><td><asp:Label ID="lblShiftType" runat="server" Text="Shift Type" /></td>
              <td><asp:DropDownList ID="cboshifttype" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboshifttype_SelectedIndexChanged">
                    <asp:ListItem Value="1" Text="Fixed" />
                    <asp:ListItem Value="2" Text="Ignore" />
                    <asp:ListItem Value="3" Text="Rotational" />
                  </asp:DropDownList></td></tr>
          <tr><td><asp:Label ID="lblShiftName" runat="server" Text="Shift" /></td>
              <td><asp:DropDownList ID="cboshiftname" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboshiftname_SelectedIndexChanged" /></td></tr>
          <tr><td><asp:Label ID="lblDateOfJoining" runat="server" Text="Date of Joining" /> <asp:Label ID="Label27" runat="server" Text="(dd/MM/yyyy)" /></td>
              <td><asp:TextBox ID="TxtDOJ" runat="server" placeholder="dd/MM/yyyy" />
                  <asp:Panel ID="Panel7" runat="server" Visible="false"><rhp:DatePicker ID="TxtDOJ1" runat="server" /></asp:Panel>
                  <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TxtDOJ" Format="dd/MM/yyyy" />
                  <asp:DropDownList ID="DropDownList4" runat="server" Visible="false" /></td></tr>
          <tr><td><asp:Label ID="lblSelectShiftforAutoShift" runat="server" Text="Shifts for Auto Shift" /></td>
              <td><asp:CheckBoxList ID="ChkAutoshift1" runat="server" RepeatDirection="Horizontal" OnSelectedIndexChanged="ChkAutoshift1_SelectedIndexChanged" /></td></tr>
        </table>

        <asp:Panel ID="Panel1" runat="server" Visible="false">
          <p>Rotation: add shifts in order</p>
          <asp:DropDownList ID="cboAddpatern" runat="server" /> <asp:Button ID="btnadd" runat="server" Text="Add" OnClick="btnadd_Click" />
          <asp:Label ID="Label20" runat="server" Text="Remove" />
          <asp:DropDownList ID="cboRemovepat" runat="server" /> <asp:Button ID="btnremove" runat="server" Text="Remove" OnClick="btnremove_Click" />
          <br />
          <asp:RadioButton ID="RdDaily" runat="server" GroupName="rotation" Text="Daily" Checked="true" AutoPostBack="true" OnCheckedChanged="RdDaily_CheckedChanged" />
          <asp:RadioButton ID="RdWeekly" runat="server" GroupName="rotation" Text="Weekly" AutoPostBack="true" OnCheckedChanged="RdWeekly_CheckedChanged" />
          <asp:RadioButton ID="RdBreakMonthly" runat="server" GroupName="rotation" Text="Fortnightly" AutoPostBack="true" OnCheckedChanged="RdBreakMonthly_CheckedChanged" />
          <asp:RadioButton ID="RdMonthly" runat="server" GroupName="rotation" Text="Monthly" AutoPostBack="true" OnCheckedChanged="RdMonthly_CheckedChanged" />
          Days: <asp:TextBox ID="ShiftDays" runat="server" Text="1" Width="40" />
          <br />
          Order: <asp:Label ID="lblshiftorder" runat="server" />
          <asp:Label ID="Label45" runat="server" Text="Remaining days" />
          <asp:TextBox ID="ShiftRemainDays" runat="server" Text="0" Width="40" />
        </asp:Panel>

        <asp:Panel ID="Panel2" runat="server">
          <asp:Label ID="lblSecondWeeklyOffDays" runat="server" Text="Second weekly off in weeks" />
          <asp:CheckBox ID="chksw1" runat="server" Text="1st" />
          <asp:CheckBox ID="chksw2" runat="server" Text="2nd" />
          <asp:CheckBox ID="chksw3" runat="server" Text="3rd" />
          <asp:CheckBox ID="chksw4" runat="server" Text="4th" />
          <asp:CheckBox ID="chksw5" runat="server" Text="5th" />
          <br />
          <asp:Label ID="lblFirstWeeklyOff" runat="server" Text="First Weekly Off" />
          <asp:DropDownList ID="cboFWOff" runat="server" />
          <asp:Label ID="lblSecondWeeklyOff" runat="server" Text="Second Weekly Off" />
          <asp:DropDownList ID="cboSWOff" runat="server" />
          <asp:Label ID="lblSecondWOType" runat="server" Text="Second Weekly Off Type" />
          <asp:DropDownList ID="cboSWOtype" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboSWOtype_SelectedIndexChanged" />
        </asp:Panel>
        <asp:Label ID="Label25" runat="server" Text="Half Day Shift" />
        <asp:DropDownList ID="cbohalfdayshift" runat="server" />
      </fieldset>

      <fieldset>
        <legend>Other</legend>
        <asp:CheckBox ID="Chknotification" runat="server" Text="Send notifications to admin" />
        <br />
        <asp:Label ID="Label12" runat="server" Text="Tour Amount" /> <asp:TextBox ID="txtTourAmt" runat="server" Text="0" />
        <asp:Label ID="Label13" runat="server" Text="Leave Opening Balance" /> <asp:TextBox ID="TxtLeaveOpeningBalance" runat="server" Text="0" />
      </fieldset>

      <asp:Panel ID="panel4" runat="server">
        <asp:Panel ID="Panel3" runat="server">
          <fieldset>
            <legend>Door Access</legend>
            <asp:CheckBox ID="chkactiveAccess" runat="server" Checked="true" /> <asp:Label ID="Label4" runat="server" Text="Access Active" />
            <br />
            <asp:Label ID="Label5" runat="server" Text="Week Time Zone 1" />
            <asp:DropDownList ID="cboWeekZone" runat="server">
              <asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
              <asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem>
            </asp:DropDownList>
            <asp:Label ID="Label1" runat="server" Text="Week Time Zone 2" />
            <asp:DropDownList ID="cboWeekZone2" runat="server">
              <asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
              <asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem>
            </asp:DropDownList>
            <asp:Label ID="Label2" runat="server" Text="Week Time Zone 3" />
            <asp:DropDownList ID="cboWeekZone3" runat="server">
              <asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
              <asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem>
            </asp:DropDownList>
            <asp:Label ID="Label8" runat="server" Text="Week Time Zone 4" />
            <asp:DropDownList ID="cboWeekZone4" runat="server">
              <asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem>
              <asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem>
            </asp:DropDownList>
            <br />
            <asp:Label ID="Label6" runat="server" Text="Valid From" />
            <asp:TextBox ID="Txtvaliditystart" runat="server" placeholder="dd/MM/yyyy" />
            <asp:Panel ID="Panel8" runat="server" Visible="false"><rhp:DatePicker ID="Txtvaliditystart1" runat="server" /></asp:Panel>
            <ajaxToolkit:CalendarExtender ID="Caltvaliditystart" runat="server" TargetControlID="Txtvaliditystart" Format="dd/MM/yyyy" />
            <asp:Label ID="Label7" runat="server" Text="Valid To" />
            <asp:TextBox ID="Txtvalidityend" runat="server" placeholder="dd/MM/yyyy" />
            <asp:Panel ID="Panel9" runat="server" Visible="false"><rhp:DatePicker ID="Txtvalidityend1" runat="server" /></asp:Panel>
            <ajaxToolkit:CalendarExtender ID="CalTxtvalidityend" runat="server" TargetControlID="Txtvalidityend" Format="dd/MM/yyyy" />
          </fieldset>
        </asp:Panel>
      </asp:Panel>

      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
