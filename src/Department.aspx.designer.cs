// Control declarations of Department.aspx (the fields the markup creates), in the style of the designer files.
public partial class Department {

    /// <summary>
    /// lblDepartmentDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDepartmentDetails;

    /// <summary>
    /// lblDepartmentName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDepartmentName;

    /// <summary>
    /// txtdept control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdept;

    /// <summary>
    /// lblDepartmentHeadEmailAddress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDepartmentHeadEmailAddress;

    /// <summary>
    /// txtdeptdesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdeptdesc;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// department control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl department;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
