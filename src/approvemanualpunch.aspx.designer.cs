// Control declarations of the page (the fields its markup creates), in the style of the designer files.
public partial class ApproveManualPunch {

    /// <summary>
    /// BtnDel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnDel;

    /// <summary>
    /// Btnadd control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Btnadd;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// CheckBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

    /// <summary>
    /// CheckBox2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox2;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// Panel6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel6;

    /// <summary>
    /// approvemanualpunch control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl approvemanualpunch;

    /// <summary>
    /// lblGPSPunchListWithLocation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblGPSPunchListWithLocation;

    /// <summary>
    /// lblSelectMonth control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectMonth;

    /// <summary>
    /// txtdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate;

    /// <summary>
    /// txtdate1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate1;
}
