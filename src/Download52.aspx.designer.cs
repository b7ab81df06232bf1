public partial class Download52
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl download52;

    protected global::System.Web.UI.WebControls.Label lblConnectDevice;

    protected global::System.Web.UI.WebControls.Label lblDownloadAttendanceFrom;

    protected global::System.Web.UI.WebControls.Label Label1;

    protected global::System.Web.UI.WebControls.Label lblFromDate;

    protected global::System.Web.UI.WebControls.Label lblToDate;

    protected global::System.Web.UI.WebControls.Label lblDeviceInfo;

    protected global::System.Web.UI.WebControls.Label Label2;

    protected global::System.Web.UI.WebControls.Label Label3;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.WebControls.Button Button2;

    protected global::System.Web.UI.WebControls.Button Button3;

    protected global::System.Web.UI.WebControls.Button Button4;

    protected global::System.Web.UI.WebControls.DropDownList Device_List;

    protected global::System.Web.UI.WebControls.TextBox txtdate;

    protected global::System.Web.UI.WebControls.TextBox txttodate;

    protected global::System.Web.UI.WebControls.Label LDev_ID;

    protected global::System.Web.UI.WebControls.Label LDev_Name;

    protected global::System.Web.UI.WebControls.Label UpdateTimeTxt;

    protected global::System.Web.UI.WebControls.Image StatusImg;

    protected global::System.Web.UI.WebControls.Label mTransIdTxt;

    protected global::System.Web.UI.WebControls.Label StatusTxt;

    protected global::System.Web.UI.WebControls.GridView Grid1;
}
