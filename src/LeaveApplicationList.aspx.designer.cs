// Control declarations of LeaveApplicationList.aspx (the fields the markup creates), in the style of the designer files.
public partial class LeaveApplicationList {

    /// <summary>
    /// Leaveapplication control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Leaveapplication;

    /// <summary>
    /// lblLeaveApplicationList control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLeaveApplicationList;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// Btnadd control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Btnadd;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
}
