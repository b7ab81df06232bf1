// Control declarations of ClientList.aspx (the fields the markup creates), in the style of the designer files.
public partial class ClientList {

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// BtnAdd control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnAdd;

    /// <summary>
    /// BtnDel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnDel;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
}
