public partial class DeviceselectionH
{
    protected global::System.Web.UI.WebControls.Label txtListofUsers;

    protected global::System.Web.UI.WebControls.Button Btnadd;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl userlist12;
}
