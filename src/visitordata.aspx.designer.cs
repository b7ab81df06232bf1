// Control declarations of visitordata.aspx (the fields the markup creates), in the style of the designer files.
public partial class visitordata {

    /// <summary>
    /// Temp_In_Celsius control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Temp_In_Celsius;

    /// <summary>
    /// Image1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Image Image1;

    /// <summary>
    /// txtName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtName;

    /// <summary>
    /// txtaddress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtaddress;

    /// <summary>
    /// no control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox no;

    /// <summary>
    /// txtemail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtemail;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
}
