// Control declarations of registration.aspx (the fields the markup creates), in the style of the designer files.
public partial class registration {

    /// <summary>
    /// txtcompanyName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcompanyName;

    /// <summary>
    /// txtcontact control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcontact;

    /// <summary>
    /// txtMobileno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMobileno;

    /// <summary>
    /// txttelphonenumber control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txttelphonenumber;

    /// <summary>
    /// txtemail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtemail;

    /// <summary>
    /// txtaddress control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtaddress;

    /// <summary>
    /// txtcity control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcity;

    /// <summary>
    /// txtstate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtstate;

    /// <summary>
    /// txtpin control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpin;

    /// <summary>
    /// TextBox1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TextBox1;

    /// <summary>
    /// TextBox2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox TextBox2;

    /// <summary>
    /// txtremark control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtremark;

    /// <summary>
    /// cmdsave control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdsave;

    /// <summary>
    /// cmdcancel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button cmdcancel;
}
