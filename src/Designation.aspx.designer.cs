// Control declarations of Designation.aspx (the fields the markup creates), in the style of the designer files.
public partial class Designation {

    /// <summary>
    /// lblDesignationDetails control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDesignationDetails;

    /// <summary>
    /// lblDesignationName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDesignationName;

    /// <summary>
    /// txtdesignation control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdesignation;

    /// <summary>
    /// lblDescription control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDescription;

    /// <summary>
    /// txtdesgdesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdesgdesc;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// designation control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl designation;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
