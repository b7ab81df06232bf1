// Control declarations of CorporatePolicy.aspx (the fields the markup creates), in the style of the designer files.
public partial class CorporatePolicy {

    /// <summary>
    /// txtchekmin control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtchekmin;

    /// <summary>
    /// txtmaxearly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmaxearly;

    /// <summary>
    /// txtmaxrate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmaxrate;

    /// <summary>
    /// txtnoofweek control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtnoofweek;

    /// <summary>
    /// chkaaa control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkaaa;

    /// <summary>
    /// chkpayroll control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkpayroll;

    /// <summary>
    /// chk2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chk2;

    /// <summary>
    /// Chkfix control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox Chkfix;

    /// <summary>
    /// optout control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optout;

    /// <summary>
    /// optworking control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optworking;

    /// <summary>
    /// optearly control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton optearly;

    /// <summary>
    /// rdcalallinout control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton rdcalallinout;

    /// <summary>
    /// RdCalFirstinLastOut control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdCalFirstinLastOut;

    /// <summary>
    /// RdCalFirstInLastOutWithLunch control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButton RdCalFirstInLastOutWithLunch;

    /// <summary>
    /// BtnAdd control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnAdd;

    /// <summary>
    /// Button2 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button2;
}
