// Control declarations of PaySetupList.aspx (the fields the markup creates), in the style of the designer files.
public partial class PaySetupList {

    /// <summary>
    /// paysetuplist12 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl paysetuplist12;

    /// <summary>
    /// lblEmployeeListInSalary control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblEmployeeListInSalary;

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

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;
}
