// Control declarations of empLeaveApproval.aspx (the fields the markup creates), in the style of the designer files.
public partial class empLeaveApproval {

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
    /// txtdesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdesignation;

    /// <summary>
    /// txtcompnay control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcompnay;

    /// <summary>
    /// txtcardno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcardno;

    /// <summary>
    /// txtdepartment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdepartment;

    /// <summary>
    /// TxtEmail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TxtEmail;

    /// <summary>
    /// txtfromdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfromdate;

    /// <summary>
    /// txtdateto control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdateto;

    /// <summary>
    /// cboStatus control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboStatus;

    /// <summary>
    /// cboleavename control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList cboleavename;

    /// <summary>
    /// txtreason control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtreason;

    /// <summary>
    /// Txtremark control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox Txtremark;

    /// <summary>
    /// cboquarter control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cboquarter;

    /// <summary>
    /// cbohalfday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbohalfday;

    /// <summary>
    /// cbothreefourth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbothreefourth;

    /// <summary>
    /// cbofullday control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox cbofullday;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;
}
