// Control declarations of Temprature_Report.aspx (the fields the markup creates), in the style of the designer files.
public partial class Temprature_Report {

    /// <summary>
    /// approvemanualpunch control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl approvemanualpunch;

    /// <summary>
    /// txtdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate;

    /// <summary>
    /// Panel6 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel6;

    /// <summary>
    /// txtdate1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate1;

    /// <summary>
    /// DropDownList1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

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
