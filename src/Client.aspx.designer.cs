// Control declarations of Client.aspx (the fields the markup creates), in the style of the designer files.
public partial class Client {

    /// <summary>
    /// txtdept control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdept;

    /// <summary>
    /// txtdeptdesc control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdeptdesc;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;
}
