public partial class MachineList
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Machinelist;

    protected global::System.Web.UI.WebControls.Label lblListofMachine;

    protected global::System.Web.UI.WebControls.Button Btnadd;

    protected global::System.Web.UI.WebControls.Button BtnDel;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.WebControls.GridView Grid1;
}
