// Control declarations of UploadShift.aspx (the fields the markup creates), in the style of the designer files.
public partial class UploadShift {

    /// <summary>
    /// FileUpload1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

    /// <summary>
    /// UploadExl control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button UploadExl;

    /// <summary>
    /// msg control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label msg;

    /// <summary>
    /// GridView1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;
}
