public partial class DeviceselectionD
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl userlist12;

    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    protected global::System.Web.UI.WebControls.Button Btnadd;

    protected global::System.Web.UI.WebControls.Button Button1;
}
