// Control declarations of EmployeePolicy.aspx (the fields the markup creates), in the style of the designer files.
public partial class EmployeePolicy {

    /// <summary>
    /// lblEmployeesPolicyDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmployeesPolicyDetails;

    /// <summary>
    /// lblPolicyName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPolicyName;

    /// <summary>
    /// txtpolicyname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpolicyname;

    /// <summary>
    /// lblAdvancedEmployeePolicyDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAdvancedEmployeePolicyDetails;

    /// <summary>
    /// lblPermittedLateArrival control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPermittedLateArrival;

    /// <summary>
    /// txtlatearrival control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtlatearrival;

    /// <summary>
    /// lblPermitedEarlyDeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPermitedEarlyDeparture;

    /// <summary>
    /// txtearlydeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtearlydeparture;

    /// <summary>
    /// txtmaxworkinghour control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmaxworkinghour;

    /// <summary>
    /// txtdurationformakingpresent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdurationformakingpresent;

    /// <summary>
    /// lblMarkasHalfDayifworkinghourLessThan control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMarkasHalfDayifworkinghourLessThan;

    /// <summary>
    /// txtmaxworkinghourhalf control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmaxworkinghourhalf;

    /// <summary>
    /// lblMarkasAbsentifworkinghourLessThan control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMarkasAbsentifworkinghourLessThan;

    /// <summary>
    /// txtmaxabsentsortday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmaxabsentsortday;

    /// <summary>
    /// lblOtherEmployeePolicyDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOtherEmployeePolicyDetails;

    /// <summary>
    /// chkhalfdaymaking control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkhalfdaymaking;

    /// <summary>
    /// chkshortleavemaking control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkshortleavemaking;

    /// <summary>
    /// chkoverstayallow control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkoverstayallow;

    /// <summary>
    /// chkovertimeallow control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkovertimeallow;

    /// <summary>
    /// chkroundclock control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkroundclock;

    /// <summary>
    /// chkconsidertimeless control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkconsidertimeless;

    /// <summary>
    /// txtovertimerate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtovertimerate;

    /// <summary>
    /// lblRequiredPunchesInDay control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRequiredPunchesInDay;

    /// <summary>
    /// cboRequiredpunchinday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboRequiredpunchinday;

    /// <summary>
    /// lblSinglePunchOnly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSinglePunchOnly;

    /// <summary>
    /// cbosinglepunchonly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbosinglepunchonly;

    /// <summary>
    /// chkLateactive control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkLateactive;

    /// <summary>
    /// lblEnableLateCommingSetting control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEnableLateCommingSetting;

    /// <summary>
    /// lblNoOfLateInaMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblNoOfLateInaMonth;

    /// <summary>
    /// Cbonooflate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList Cbonooflate;

    /// <summary>
    /// DropDownList1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    /// <summary>
    /// RdCutDays control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdCutDays;

    /// <summary>
    /// lblCutDays control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCutDays;

    /// <summary>
    /// RdCutLeave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdCutLeave;

    /// <summary>
    /// txtlatetime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtlatetime;

    /// <summary>
    /// lblLateArrival control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLateArrival;

    /// <summary>
    /// chkativelate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkativelate;

    /// <summary>
    /// lblEarlyDeparture control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEarlyDeparture;

    /// <summary>
    /// chkActiveEralygoing control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkActiveEralygoing;

    /// <summary>
    /// txtlate1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtlate1;

    /// <summary>
    /// cbolateded1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbolateded1;

    /// <summary>
    /// txtEalry1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEalry1;

    /// <summary>
    /// cboEarlyded1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboEarlyded1;

    /// <summary>
    /// txtlate2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtlate2;

    /// <summary>
    /// cbolateded2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbolateded2;

    /// <summary>
    /// txtEalry2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEalry2;

    /// <summary>
    /// cboEarlyded2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboEarlyded2;

    /// <summary>
    /// txtlate3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtlate3;

    /// <summary>
    /// cbolateded3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbolateded3;

    /// <summary>
    /// txtEalry3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEalry3;

    /// <summary>
    /// cboEarlyded3 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboEarlyded3;

    /// <summary>
    /// txtlate4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtlate4;

    /// <summary>
    /// cbolateded4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cbolateded4;

    /// <summary>
    /// txtEalry4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEalry4;

    /// <summary>
    /// cboEarlyded4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboEarlyded4;

    /// <summary>
    /// lblOvertimeAllowIgnoreOvertime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblOvertimeAllowIgnoreOvertime;

    /// <summary>
    /// ChkShowLunchAsOt control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkShowLunchAsOt;

    /// <summary>
    /// txtShowLunchAsOt control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtShowLunchAsOt;

    /// <summary>
    /// chkotcal control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkotcal;

    /// <summary>
    /// txtmoofhrs control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmoofhrs;

    /// <summary>
    /// txtequaltoday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtequaltoday;

    /// <summary>
    /// chkmaxot control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkmaxot;

    /// <summary>
    /// txtotinmonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtotinmonth;

    /// <summary>
    /// lblIgnoreOvertime control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblIgnoreOvertime;

    /// <summary>
    /// IgnoreOTSetting control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox IgnoreOTSetting;

    /// <summary>
    /// Panel1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel1;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// Employeepolicy control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Employeepolicy;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
