// Control declarations of the page (the fields its markup creates), in the style of the designer files.
public partial class UploadManual_Punch {

    /// <summary>
    /// FileUpload1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

    /// <summary>
    /// GridView1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;

    /// <summary>
    /// UploadExl control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button UploadExl;

    /// <summary>
    /// btnClose control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnClose;

    /// <summary>
    /// cmdShowReport control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdShowReport;

    /// <summary>
    /// lblDownload control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDownload;

    /// <summary>
    /// lblDownloadFormatfromthisLink control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDownloadFormatfromthisLink;

    /// <summary>
    /// lblTimeFormat control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTimeFormat;

    /// <summary>
    /// lblUploadManualPunchfromCSV control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblUploadManualPunchfromCSV;

    /// <summary>
    /// msg control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label msg;
}
