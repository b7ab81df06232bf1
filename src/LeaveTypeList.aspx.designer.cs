// Control declarations of LeaveTypeList.aspx (the fields the markup creates), in the style of the designer files.
public partial class LeaveTypeList {

    /// <summary>
    /// lblListofLeaveType control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblListofLeaveType;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// BtnDel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnDel;

    /// <summary>
    /// BtnCancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnCancel;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// Leavetypelist control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Leavetypelist;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
