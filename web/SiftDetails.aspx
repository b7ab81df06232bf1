<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/EmpSite.Master" Inherits="SiftDetails" Title="Shift Details" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<div id="siftdetail" runat="server">
  <div class="card">
    <div id="cardheadergreen" runat="server"><asp:Label ID="lblShiftDetails" runat="server" Text="Shift Details" /></div>
    <div class="card-body">
      <table class="form">
        <tr><td><asp:Label ID="lblShiftCode" runat="server" Text="Shift Code" /></td>
            <td><asp:TextBox ID="txtSftCode" runat="server" MaxLength="3" /> <asp:Label ID="lblThreecharacteronly" runat="server" Text="(3 characters only)" /></td></tr>
        <tr><td><asp:Label ID="lblShiftName" runat="server" Text="Shift Name" /></td>
            <td><asp:TextBox ID="txtsftname" runat="server" MaxLength="25" /></td></tr>
        <tr><td><asp:Label ID="lblStartTime" runat="server" Text="Start Time (hh:mm)" /></td>
            <td><asp:TextBox ID="txtsftstarttime" runat="server" MaxLength="5" OnTextChanged="txtsftstarttime_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="lblEndTime" runat="server" Text="End Time (hh:mm)" /></td>
            <td><asp:TextBox ID="txtsiftendtime" runat="server" MaxLength="5" AutoPostBack="true" OnTextChanged="txtsiftendtime_TextChanged" /></td></tr>
        <tr><td><asp:Label ID="lblShiftDuration" runat="server" Text="Shift Duration (hh:mm)" /></td>
            <td><asp:TextBox ID="txtsiftduration" runat="server" MaxLength="5" Text="00:00" /></td></tr>
      </table>
      <h4><asp:Label ID="lblShiftBreakDetail" runat="server" Text="Shift Break Details" /></h4>
      <table class="form">
        <tr><td></td><td><asp:CheckBox ID="Chkbreak1" runat="server" OnCheckedChanged="Chkbreak1_CheckedChanged" /><asp:Label ID="lblBreak1" runat="server" Text="Break 1" /></td>
            <td><asp:CheckBox ID="Chkbreak2" runat="server" OnCheckedChanged="Chkbreak2_CheckedChanged" /><asp:Label ID="lblBreak2" runat="server" Text="Break 2" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblBeginTime" runat="server" Text="Begin Time" /> <asp:TextBox ID="txtbegen1time" runat="server" MaxLength="5" /></td>
            <td><asp:Label ID="lblBeginTimes" runat="server" Text="Begin Time" /> <asp:TextBox ID="txtbegen2time" runat="server" MaxLength="5" OnTextChanged="txtbegen2time_TextChanged" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblEndTimes" runat="server" Text="End Time" /> <asp:TextBox ID="txtend1time" runat="server" MaxLength="5" AutoPostBack="true" OnTextChanged="txtend1time_TextChanged" /></td>
            <td><asp:Label ID="lblEndTimess" runat="server" Text="End Time" /> <asp:TextBox ID="txtend2time" runat="server" MaxLength="5" AutoPostBack="true" OnTextChanged="txtend2time_TextChanged" /></td></tr>
        <tr><td></td><td><asp:Label ID="lblBreak1Duration" runat="server" Text="Duration" /> <asp:TextBox ID="txtbreak1duration" runat="server" MaxLength="5" /></td>
            <td><asp:Label ID="lblBreak2Duration" runat="server" Text="Duration" /> <asp:TextBox ID="txtbreak2duration" runat="server" MaxLength="5" /></td></tr>
      </table>
      <h4><asp:Label ID="lblSecondWeeklyOffDays" runat="server" Text="Weekly Offs" /></h4>
      <table class="form">
        <tr><td><asp:Label ID="lblFirstWeeklyOff" runat="server" Text="First Weekly Off" /></td>
            <td><asp:DropDownList ID="cboFWOff" runat="server" OnSelectedIndexChanged="cboFWOff_SelectedIndexChanged" /></td></tr>
        <tr><td><asp:Label ID="lblSecondWeeklyOff" runat="server" Text="Second Weekly Off" /></td>
            <td><asp:DropDownList ID="cboSWOff" runat="server" OnSelectedIndexChanged="cboSWOff_SelectedIndexChanged1" /></td></tr>
        <tr><td><asp:Label ID="lblSecondWOType" runat="server" Text="Second Weekly Off Type" /></td>
            <td><asp:DropDownList ID="cboSWOtype" runat="server" OnSelectedIndexChanged="cboSWOtype_SelectedIndexChanged1" /></td></tr>
        <tr><td>Weeks of the month</td>
            <td><asp:CheckBox ID="chksw1" runat="server" Text="1st" /> <asp:CheckBox ID="chksw2" runat="server" Text="2nd" /> <asp:CheckBox ID="chksw3" runat="server" Text="3rd" />
                <asp:CheckBox ID="chksw4" runat="server" Text="4th" /> <asp:CheckBox ID="chksw5" runat="server" Text="5th" /></td></tr>
        <tr><td><asp:Label ID="lblHalfDayShift" runat="server" Text="Half Day Shift" /></td>
            <td><asp:DropDownList ID="cbohalfdayshift" runat="server" OnSelectedIndexChanged="cbohalfdayshift_SelectedIndexChanged" /></td></tr>
      </table>
      <h4>Shift type</h4>
      <p><asp:RadioButton ID="Rdnone" runat="server" GroupName="shifttype" Text="Normal" Checked="true" />
         <asp:RadioButton ID="rdnashift" runat="server" GroupName="shifttype" Text="Night shift" />
         <asp:RadioButton ID="rdlimitedshift" runat="server" GroupName="shifttype" Text="Limited shift" /></p>
      <p><asp:CheckBox ID="CheckBox1" runat="server" Text="Two shifts a day" />
         <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0" Text="No" /><asp:ListItem Value="1" Text="Yes" /></asp:DropDownList></p>
      <table class="form">
        <tr><td><asp:Label ID="lblRemoveDuplicatePunch" runat="server" Text="Remove duplicate punch within (hh:mm)" /></td>
            <td><asp:TextBox ID="txtchekmin" runat="server" MaxLength="5" Text="00:02" /></td></tr>
        <tr><td><asp:Label ID="lblMaxEarlyHourAllow" runat="server" Text="Max early hours allowed (hh:mm)" /></td>
            <td><asp:TextBox ID="txtmaxearly" runat="server" MaxLength="5" Text="02:00" /></td></tr>
        <tr><td><asp:Label ID="lblMaxOTAllow" runat="server" Text="Max OT allowed (hh:mm)" /></td>
            <td><asp:TextBox ID="txtmaxrate" runat="server" MaxLength="5" Text="06:00" /></td></tr>
        <tr><td><asp:Label ID="lblNoofPresentforWeeklyOff" runat="server" Text="Presents needed for a paid weekly off" /></td>
            <td><asp:TextBox ID="txtnoofweek" runat="server" MaxLength="5" Text="0" /></td></tr>
        <tr><td><asp:Label ID="lblMarkasAbsentasweeklyOffas" runat="server" Text="Mark absent-weekly off-absent as" /></td>
            <td><asp:CheckBox ID="chkaaa" runat="server" Text="AAA" /></td></tr>
        <tr><td><asp:Label ID="lblMarkasAbsentasweeklyOffass" runat="server" Text="Mark absent-weekly off-leave as" /></td>
            <td><asp:CheckBox ID="chllal" runat="server" Text="LAL" /></td></tr>
        <tr><td><asp:Label ID="lblAbsentOnSinglePunch" runat="server" Text="Absent on single punch" /></td>
            <td><asp:RadioButtonList ID="chk2" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Text="Yes" /><asp:ListItem Value="0" Text="No" Selected="True" /></asp:RadioButtonList></td></tr>
      </table>
      <h4><asp:Label ID="lblOTOption" runat="server" Text="Overtime" /></h4>
      <p><asp:RadioButton ID="optout" runat="server" GroupName="ot" /><asp:Label ID="lblOTOutTimeShiftEndtime" runat="server" Text="Out time - shift end time" /><br />
         <asp:RadioButton ID="optworking" runat="server" GroupName="ot" Checked="true" /><asp:Label ID="lblOTWorkinghrsShifthrs" runat="server" Text="Working hours - shift hours" /><br />
         <asp:RadioButton ID="optearly" runat="server" GroupName="ot" /><asp:Label ID="lblOTEarlyComingLateDeparture" runat="server" Text="Early coming + late departure" /></p>
      <h4><asp:Label ID="lblWorkingOption" runat="server" Text="Working hours" /></h4>
      <p><asp:RadioButton ID="rdcalallinout" runat="server" GroupName="work" /><asp:Label ID="lblCalculateAllInOut" runat="server" Text="Calculate all in-outs" /><br />
         <asp:RadioButton ID="RdCalFirstinLastOut" runat="server" GroupName="work" Checked="true" /><asp:Label ID="lblCalcualteFirstInLastOut" runat="server" Text="First in - last out" /><br />
         <asp:RadioButton ID="RdCalFirstInLastOutWithLunch" runat="server" GroupName="work" /><asp:Label ID="lblCalcualteFirstInLastOutWithLunch" runat="server" Text="First in - last out with lunch" /></p>
      <asp:Panel ID="Panel1" runat="server">
        <p><asp:CheckBox ID="chkpayroll" runat="server" Text="Show payroll" Checked="true" />
           <asp:CheckBox ID="Chkfix" runat="server" Text="Fixed salary calculation" /></p>
      </asp:Panel>
      <asp:Button ID="cmdsave" runat="server" Text="Save" OnClick="cmdsave_Click" />
      <asp:Button ID="Button1" runat="server" Text="Save and update employees" OnClick="Button1_Click" />
      <asp:Button ID="cmdcancel" runat="server" Text="Cancel" OnClick="cmdcancel_Click" />
    </div>
  </div>
</div>
</asp:Content>
