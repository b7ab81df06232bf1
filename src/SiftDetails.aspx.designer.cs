// Control declarations of SiftDetails.aspx (the fields the markup creates), in the style of the designer files.
public partial class SiftDetails {

    /// <summary>
    /// lblShiftDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblShiftDetails;

    /// <summary>
    /// lblShiftCode control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblShiftCode;

    /// <summary>
    /// txtSftCode control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtSftCode;

    /// <summary>
    /// lblThreecharacteronly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblThreecharacteronly;

    /// <summary>
    /// lblShiftName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblShiftName;

    /// <summary>
    /// txtsftname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsftname;

    /// <summary>
    /// lblStartTime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblStartTime;

    /// <summary>
    /// txtsftstarttime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsftstarttime;

    /// <summary>
    /// lblEndTime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEndTime;

    /// <summary>
    /// txtsiftendtime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsiftendtime;

    /// <summary>
    /// lblShiftDuration control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblShiftDuration;

    /// <summary>
    /// txtsiftduration control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsiftduration;

    /// <summary>
    /// lblShiftBreakDetail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblShiftBreakDetail;

    /// <summary>
    /// Chkbreak1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox Chkbreak1;

    /// <summary>
    /// lblBreak1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBreak1;

    /// <summary>
    /// Chkbreak2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox Chkbreak2;

    /// <summary>
    /// lblBreak2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBreak2;

    /// <summary>
    /// lblBeginTime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBeginTime;

    /// <summary>
    /// txtbegen1time control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtbegen1time;

    /// <summary>
    /// lblBeginTimes control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBeginTimes;

    /// <summary>
    /// txtbegen2time control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtbegen2time;

    /// <summary>
    /// lblEndTimes control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEndTimes;

    /// <summary>
    /// txtend1time control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtend1time;

    /// <summary>
    /// lblEndTimess control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEndTimess;

    /// <summary>
    /// txtend2time control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtend2time;

    /// <summary>
    /// lblBreak1Duration control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBreak1Duration;

    /// <summary>
    /// txtbreak1duration control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtbreak1duration;

    /// <summary>
    /// lblBreak2Duration control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblBreak2Duration;

    /// <summary>
    /// txtbreak2duration control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtbreak2duration;

    /// <summary>
    /// lblSecondWeeklyOffDays control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSecondWeeklyOffDays;

    /// <summary>
    /// lblFirstWeeklyOff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFirstWeeklyOff;

    /// <summary>
    /// cboFWOff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboFWOff;

    /// <summary>
    /// lblSecondWeeklyOff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSecondWeeklyOff;

    /// <summary>
    /// cboSWOff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboSWOff;

    /// <summary>
    /// lblSecondWOType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSecondWOType;

    /// <summary>
    /// cboSWOtype control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboSWOtype;

    /// <summary>
    /// chksw1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chksw1;

    /// <summary>
    /// chksw2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chksw2;

    /// <summary>
    /// chksw3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chksw3;

    /// <summary>
    /// chksw4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chksw4;

    /// <summary>
    /// chksw5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chksw5;

    /// <summary>
    /// lblHalfDayShift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHalfDayShift;

    /// <summary>
    /// cbohalfdayshift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbohalfdayshift;

    /// <summary>
    /// Rdnone control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton Rdnone;

    /// <summary>
    /// rdnashift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton rdnashift;

    /// <summary>
    /// rdlimitedshift control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton rdlimitedshift;

    /// <summary>
    /// CheckBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

    /// <summary>
    /// DropDownList1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    /// <summary>
    /// lblRemoveDuplicatePunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRemoveDuplicatePunch;

    /// <summary>
    /// txtchekmin control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtchekmin;

    /// <summary>
    /// lblMaxEarlyHourAllow control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMaxEarlyHourAllow;

    /// <summary>
    /// txtmaxearly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmaxearly;

    /// <summary>
    /// lblMaxOTAllow control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMaxOTAllow;

    /// <summary>
    /// txtmaxrate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmaxrate;

    /// <summary>
    /// lblNoofPresentforWeeklyOff control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblNoofPresentforWeeklyOff;

    /// <summary>
    /// txtnoofweek control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtnoofweek;

    /// <summary>
    /// lblMarkasAbsentasweeklyOffas control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMarkasAbsentasweeklyOffas;

    /// <summary>
    /// chkaaa control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkaaa;

    /// <summary>
    /// lblMarkasAbsentasweeklyOffass control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMarkasAbsentasweeklyOffass;

    /// <summary>
    /// chllal control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chllal;

    /// <summary>
    /// lblAbsentOnSinglePunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAbsentOnSinglePunch;

    /// <summary>
    /// chk2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList chk2;

    /// <summary>
    /// lblOTOption control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOTOption;

    /// <summary>
    /// optout control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optout;

    /// <summary>
    /// lblOTOutTimeShiftEndtime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOTOutTimeShiftEndtime;

    /// <summary>
    /// optworking control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optworking;

    /// <summary>
    /// lblOTWorkinghrsShifthrs control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOTWorkinghrsShifthrs;

    /// <summary>
    /// optearly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optearly;

    /// <summary>
    /// lblOTEarlyComingLateDeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOTEarlyComingLateDeparture;

    /// <summary>
    /// lblWorkingOption control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblWorkingOption;

    /// <summary>
    /// rdcalallinout control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton rdcalallinout;

    /// <summary>
    /// lblCalculateAllInOut control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCalculateAllInOut;

    /// <summary>
    /// RdCalFirstinLastOut control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdCalFirstinLastOut;

    /// <summary>
    /// lblCalcualteFirstInLastOut control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCalcualteFirstInLastOut;

    /// <summary>
    /// RdCalFirstInLastOutWithLunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdCalFirstInLastOutWithLunch;

    /// <summary>
    /// lblCalcualteFirstInLastOutWithLunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCalcualteFirstInLastOutWithLunch;

    /// <summary>
    /// Panel1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel1;

    /// <summary>
    /// chkpayroll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkpayroll;

    /// <summary>
    /// Chkfix control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox Chkfix;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// siftdetail control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl siftdetail;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
