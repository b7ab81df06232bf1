// Control declarations of LeaveApplication.aspx (the fields the markup creates), in the style of the designer files.
public partial class LeaveApplication {

    /// <summary>
    /// Leaveapplication control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Leaveapplication;

    /// <summary>
    /// lblLeaveApplication control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveApplication;

    /// <summary>
    /// Label22 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label22;

    /// <summary>
    /// Label12 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label12;

    /// <summary>
    /// Label13 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label13;

    /// <summary>
    /// Label5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label5;

    /// <summary>
    /// Label8 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label8;

    /// <summary>
    /// txtpaycode control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpaycode;

    /// <summary>
    /// txtName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtName;

    /// <summary>
    /// txtfarther control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfarther;

    /// <summary>
    /// txtcardno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcardno;

    /// <summary>
    /// txtdepartment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdepartment;

    /// <summary>
    /// lblLeaveBalance control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveBalance;

    /// <summary>
    /// GridView1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;

    /// <summary>
    /// lblLeaveDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveDetails;

    /// <summary>
    /// Label21 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label21;

    /// <summary>
    /// txtfromdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfromdate;

    /// <summary>
    /// Panel6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel6;

    /// <summary>
    /// txtfromdate1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfromdate1;

    /// <summary>
    /// Label4 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label4;

    /// <summary>
    /// txtdateto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdateto;

    /// <summary>
    /// Panel2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel2;

    /// <summary>
    /// txtdateto1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdateto1;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// cboleavename control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboleavename;

    /// <summary>
    /// Label2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label2;

    /// <summary>
    /// txtreason control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtreason;

    /// <summary>
    /// lblLeaveDuration control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveDuration;

    /// <summary>
    /// cboquarter control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cboquarter;

    /// <summary>
    /// lblQuarter control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblQuarter;

    /// <summary>
    /// cbohalfday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbohalfday;

    /// <summary>
    /// lblHalfDay control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblHalfDay;

    /// <summary>
    /// cbothreefourth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbothreefourth;

    /// <summary>
    /// lblThreeFourth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblThreeFourth;

    /// <summary>
    /// cbofullday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbofullday;

    /// <summary>
    /// lblFullDay control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFullDay;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;
}
