public partial class EnrollFromPhoto
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl usermanger12;

    protected global::System.Web.UI.WebControls.DropDownList Device_List;

    protected global::System.Web.UI.WebControls.TextBox txtuserid;

    protected global::System.Web.UI.WebControls.TextBox txtusername;

    protected global::System.Web.UI.WebControls.TextBox Password;

    protected global::System.Web.UI.WebControls.TextBox CardNum;

    protected global::System.Web.UI.WebControls.DropDownList UserPriv;

    protected global::System.Web.UI.WebControls.CheckBox Fp;

    protected global::System.Web.UI.WebControls.CheckBox Face;

    protected global::System.Web.UI.WebControls.Label StatusTxt;

    protected global::System.Web.UI.WebControls.Label LDev_ID;

    protected global::System.Web.UI.WebControls.Label LDev_Name;

    protected global::System.Web.UI.WebControls.Label UpdateTimeTxt;

    protected global::System.Web.UI.WebControls.Label deviceSRno;

    protected global::System.Web.UI.WebControls.Label mTransIdTxt;

    protected global::System.Web.UI.WebControls.Image StatusImg;

    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

    protected global::System.Web.UI.Timer Timer;
}
