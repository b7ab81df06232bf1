// Control declarations of LeaveType.aspx (the fields the markup creates), in the style of the designer files.
public partial class LeaveType {

    /// <summary>
    /// lblAddEditLeaveDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAddEditLeaveDetails;

    /// <summary>
    /// lblDefineLeaveDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDefineLeaveDetails;

    /// <summary>
    /// lblLeaveCode control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveCode;

    /// <summary>
    /// txtleavecode control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtleavecode;

    /// <summary>
    /// lblLeaveTypeName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveTypeName;

    /// <summary>
    /// txtleavename control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtleavename;

    /// <summary>
    /// lblHolidaysandweeklyOffSummary control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHolidaysandweeklyOffSummary;

    /// <summary>
    /// lblWeeklyoffIncude control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblWeeklyoffIncude;

    /// <summary>
    /// Chkweekly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox Chkweekly;

    /// <summary>
    /// lblHolidayIncude control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHolidayIncude;

    /// <summary>
    /// ChkHoliday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox ChkHoliday;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// chkleavecarryforward control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkleavecarryforward;

    /// <summary>
    /// lblPaidLeave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblPaidLeave;

    /// <summary>
    /// Chkpaid control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox Chkpaid;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// Leavetype control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Leavetype;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
