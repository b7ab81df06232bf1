public partial class Pro_PHardware
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl usermanger12;

    protected global::System.Web.UI.WebControls.DropDownList Device_List;

    protected global::System.Web.UI.WebControls.Label LDev_ID;

    protected global::System.Web.UI.WebControls.Label LDev_Name;

    protected global::System.Web.UI.WebControls.Label UpdateTimeTxt;

    protected global::System.Web.UI.WebControls.Label StatusTxt;

    protected global::System.Web.UI.WebControls.Label Label16;

    protected global::System.Web.UI.WebControls.Label mTransIdTxt;

    protected global::System.Web.UI.WebControls.Image StatusImg;

    protected global::System.Web.UI.WebControls.Image UserPhoto;

    protected global::System.Web.UI.Timer Timer;

    protected global::System.Web.UI.WebControls.GridView Grid1;

    protected global::System.Web.UI.WebControls.GridView Gridstatus;

    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

    protected global::System.Web.UI.WebControls.CheckBox CheckBox3;

    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    protected global::System.Web.UI.WebControls.DropDownList UserList;

    protected global::System.Web.UI.WebControls.TextBox UserID;

    protected global::System.Web.UI.WebControls.TextBox UserName;

    protected global::System.Web.UI.WebControls.DropDownList UserPriv;

    protected global::System.Web.UI.WebControls.TextBox Password;

    protected global::System.Web.UI.WebControls.TextBox CardNum;

    protected global::System.Web.UI.WebControls.CheckBox Fp;

    protected global::System.Web.UI.WebControls.CheckBox Face;

    protected global::System.Web.UI.WebControls.TextBox TextBox3;

    protected global::System.Web.UI.WebControls.TextBox txtcardno;

    protected global::System.Web.UI.WebControls.DropDownList cbobackupno;

    protected global::System.Web.UI.WebControls.Panel Panel2;

    protected global::System.Web.UI.WebControls.Button Btnadd;

    protected global::System.Web.UI.WebControls.Button Button3;

    protected global::System.Web.UI.WebControls.Button Button4;
}
