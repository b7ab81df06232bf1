<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="EmployeePolicy" Title="Employee Policy" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="Employeepolicy" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblEmployeesPolicyDetails" runat="server" Text="Employee Office Time Policy" /></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblPolicyName" runat="server" Text="Policy Name" /></td>
            <td><asp:TextBox ID="txtpolicyname" runat="server" MaxLength="40" /></td></tr>
      </table>
      <h4><asp:Label ID="lblAdvancedEmployeePolicyDetails" runat="server" Text="Timings (hh:mm)" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblPermittedLateArrival" runat="server" Text="Permitted late arrival" /></td><td><asp:TextBox ID="txtlatearrival" runat="server" MaxLength="10" Text="00:00" /></td></tr>
        <tr><td><asp:Label ID="lblPermitedEarlyDeparture" runat="server" Text="Permitted early departure" /></td><td><asp:TextBox ID="txtearlydeparture" runat="server" MaxLength="10" Text="00:00" /></td></tr>
        <tr><td>Maximum working hours in a day</td><td><asp:TextBox ID="txtmaxworkinghour" runat="server" MaxLength="10" Text="16:00" /></td></tr>
        <tr><td>Present if working hours at least</td><td><asp:TextBox ID="txtdurationformakingpresent" runat="server" MaxLength="10" Text="04:00" AutoPostBack="true" OnTextChanged="txtdurationformakingpresent_changed" /></td></tr>
        <tr><td><asp:Label ID="lblMarkasHalfDayifworkinghourLessThan" runat="server" Text="Mark as half day if working hours less than" /></td><td><asp:TextBox ID="txtmaxworkinghourhalf" runat="server" MaxLength="10" Text="03:59" /></td></tr>
        <tr><td><asp:Label ID="lblMarkasAbsentifworkinghourLessThan" runat="server" Text="Mark as absent if working hours less than" /></td><td><asp:TextBox ID="txtmaxabsentsortday" runat="server" MaxLength="10" Text="02:00" /></td></tr>
      </table>
      <h4><asp:Label ID="lblOtherEmployeePolicyDetails" runat="server" Text="Other Details" /></h4>
      <table class="form">
        <tr><td><asp:CheckBox ID="chkhalfdaymaking" runat="server" Text="Half day marking" /></td><td><asp:CheckBox ID="chkshortleavemaking" runat="server" Text="Short leave marking" /></td></tr>
        <tr><td><asp:CheckBox ID="chkoverstayallow" runat="server" Text="Over stay allowed" /></td><td><asp:CheckBox ID="chkovertimeallow" runat="server" Text="Overtime allowed" /></td></tr>
        <tr><td><asp:CheckBox ID="chkroundclock" runat="server" Text="Round the clock" /></td><td><asp:CheckBox ID="chkconsidertimeless" runat="server" Text="Consider time loss" /></td></tr>
        <tr><td>Overtime rate</td><td><asp:TextBox ID="txtovertimerate" runat="server" MaxLength="10" Text="0" /></td></tr>
        <tr><td><asp:Label ID="lblRequiredPunchesInDay" runat="server" Text="Required punches in a day" /></td>
            <td><asp:DropDownList ID="cboRequiredpunchinday" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_change">
                  <asp:ListItem Value="0" Text="No Punch" /><asp:ListItem Value="1" Text="Single Punch" /><asp:ListItem Value="2" Text="Two Punch" Selected="True" />
                  <asp:ListItem Value="4" Text="Four Punch" /><asp:ListItem Value="5" Text="Multiple Punch" /></asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="lblSinglePunchOnly" runat="server" Text="Single punch only counts as" /></td>
            <td><asp:DropDownList ID="cbosinglepunchonly" runat="server"><asp:ListItem Value="0" Text="Absent" /><asp:ListItem Value="1" Text="Half Day" /><asp:ListItem Value="2" Text="Present" /></asp:DropDownList></td></tr>
      </table>
      <h4><asp:CheckBox ID="chkLateactive" runat="server" OnCheckedChanged="chkLateactive_CheckedChanged" /><asp:Label ID="lblEnableLateCommingSetting" runat="server" Text="Enable late coming setting" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblNoOfLateInaMonth" runat="server" Text="Number of lates in a month" /></td>
            <td><asp:DropDownList ID="Cbonooflate" runat="server"><asp:ListItem Value="0" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" /><asp:ListItem Value="6" /><asp:ListItem Value="7" /><asp:ListItem Value="8" /><asp:ListItem Value="9" /><asp:ListItem Value="10" /><asp:ListItem Value="11" /><asp:ListItem Value="12" /><asp:ListItem Value="13" /><asp:ListItem Value="14" /><asp:ListItem Value="15" /><asp:ListItem Value="16" /><asp:ListItem Value="17" /><asp:ListItem Value="18" /><asp:ListItem Value="19" /><asp:ListItem Value="20" /><asp:ListItem Value="21" /><asp:ListItem Value="22" /><asp:ListItem Value="23" /><asp:ListItem Value="24" /><asp:ListItem Value="25" /><asp:ListItem Value="26" /><asp:ListItem Value="27" /><asp:ListItem Value="28" /><asp:ListItem Value="29" /><asp:ListItem Value="30" /><asp:ListItem Value="31" /></asp:DropDownList></td></tr>
        <tr><td>Mark if late</td><td><asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="HalfDay" Text="Half Day" /><asp:ListItem Value="Absent" Text="Absent" /></asp:DropDownList></td></tr>
        <tr><td><asp:RadioButton ID="RdCutDays" runat="server" GroupName="cut" Checked="true" OnCheckedChanged="RdCutDays_CheckedChanged" /><asp:Label ID="lblCutDays" runat="server" Text="Cut days" /></td>
            <td><asp:RadioButton ID="RdCutLeave" runat="server" GroupName="cut" Text="Cut leave" OnCheckedChanged="RdCutLeave_CheckedChanged" /></td></tr>
        <tr><td>Late time</td><td><asp:TextBox ID="txtlatetime" runat="server" MaxLength="20" /></td></tr>
      </table>
      <h4><asp:Label ID="lblLateArrival" runat="server" Text="Late arrival" /> <asp:CheckBox ID="chkativelate" runat="server" Text="active" /> /
          <asp:Label ID="lblEarlyDeparture" runat="server" Text="Early departure" /> <asp:CheckBox ID="chkActiveEralygoing" runat="server" Text="active" /></h4>
      <table class="form">
        <tr><td>After <asp:TextBox ID="txtlate1" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cbolateded1" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td>
            <td>After <asp:TextBox ID="txtEalry1" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cboEarlyded1" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td></tr>
        <tr><td>After <asp:TextBox ID="txtlate2" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cbolateded2" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td>
            <td>After <asp:TextBox ID="txtEalry2" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cboEarlyded2" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td></tr>
        <tr><td>After <asp:TextBox ID="txtlate3" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cbolateded3" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td>
            <td>After <asp:TextBox ID="txtEalry3" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cboEarlyded3" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td></tr>
        <tr><td>After <asp:TextBox ID="txtlate4" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cbolateded4" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td>
            <td>After <asp:TextBox ID="txtEalry4" runat="server" MaxLength="10" Text="00:00" /></td><td>deduct <asp:DropDownList ID="cboEarlyded4" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="25" Text="0.25" /><asp:ListItem Value="50" Text="0.5" /><asp:ListItem Value="75" Text="0.75" /><asp:ListItem Value="100" Text="1" /></asp:DropDownList> day</td></tr>
      </table>
      <h4><asp:Label ID="lblOvertimeAllowIgnoreOvertime" runat="server" Text="Overtime settings" /></h4>
      <table class="form">
        <tr><td><asp:CheckBox ID="ChkShowLunchAsOt" runat="server" Text="Show lunch as overtime" AutoPostBack="true" OnCheckedChanged="ChkShowLunchAsOt_CheckedChanged" /></td><td><asp:TextBox ID="txtShowLunchAsOt" runat="server" MaxLength="10" Text="00:00" /></td></tr>
        <tr><td><asp:CheckBox ID="chkotcal" runat="server" Text="Overtime hours equal to a day" /></td><td><asp:TextBox ID="txtmoofhrs" runat="server" MaxLength="10" /> = <asp:TextBox ID="txtequaltoday" runat="server" MaxLength="10" /></td></tr>
        <tr><td><asp:CheckBox ID="chkmaxot" runat="server" Text="Maximum overtime in a month" /></td><td><asp:TextBox ID="txtotinmonth" runat="server" MaxLength="10" /></td></tr>
        <tr><td><asp:Label ID="lblIgnoreOvertime" runat="server" Text="Ignore overtime" /></td><td><asp:TextBox ID="IgnoreOTSetting" runat="server" /></td></tr>
      </table>
      <asp:Panel ID="Panel1" runat="server" />
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
