// Control declarations of CompanyList.aspx (the fields the markup creates), in the style of the designer files.
public partial class CompanyList {

    /// <summary>
    /// lblListofCompany control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblListofCompany;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// Atbadd control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Atbadd;

    /// <summary>
    /// BtnDel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnDel;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// companylist control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl companylist;
}
