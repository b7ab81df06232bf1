// Control declarations of the page (the fields its markup creates), in the style of the designer files.
public partial class UploadFromUsb {

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// DropDownList1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    /// <summary>
    /// FileUpload1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

    /// <summary>
    /// ListBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox ListBox1;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;

    /// <summary>
    /// cmdcancel0 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel0;

    /// <summary>
    /// lblFromDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblFromDate;

    /// <summary>
    /// lblMachineNo control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMachineNo;

    /// <summary>
    /// lblSelectFile control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectFile;

    /// <summary>
    /// lblSelectModel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblSelectModel;

    /// <summary>
    /// lblToDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblToDate;

    /// <summary>
    /// lblUploadFromUSB control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblUploadFromUSB;

    /// <summary>
    /// lblfolderpath control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblfolderpath;

    /// <summary>
    /// msg control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label msg;

    /// <summary>
    /// txtfromData control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfromData;

    /// <summary>
    /// txtfromData1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtfromData1;

    /// <summary>
    /// txtmachineno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmachineno;

    /// <summary>
    /// txttoDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txttoDate;

    /// <summary>
    /// txttoDate1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txttoDate1;

    /// <summary>
    /// uploadfromusb control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl uploadfromusb;
}
