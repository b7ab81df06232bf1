// Control declarations of DalrevoPayment.aspx (the fields the markup creates), in the style of the designer files.
public partial class DalrevoPayment {

    /// <summary>
    /// lblbrand control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblbrand;

    /// <summary>
    /// lblemail control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblemail;

    /// <summary>
    /// lblphoneno control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblphoneno;

    /// <summary>
    /// main131 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl main131;

    /// <summary>
    /// LinkButton1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

    /// <summary>
    /// Label1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// txtloginname control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtloginname;

    /// <summary>
    /// lblAccountName control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAccountName;

    /// <summary>
    /// lblusertype control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblusertype;

    /// <summary>
    /// Label5 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label5;

    /// <summary>
    /// Label2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label2;

    /// <summary>
    /// lblservicetax control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblservicetax;

    /// <summary>
    /// lblpaidamount control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblpaidamount;

    /// <summary>
    /// txtdiscountCode control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdiscountCode;

    /// <summary>
    /// txtcode1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcode1;

    /// <summary>
    /// btnpayment control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnpayment;
}
