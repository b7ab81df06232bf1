// Control declarations of DepartmentList.aspx (the fields the markup creates), in the style of the designer files.
public partial class DepartmentList {

    /// <summary>
    /// lblListofDepartments control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblListofDepartments;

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

    /// <summary>
    /// departmentlist control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl departmentlist;

    /// <summary>
    /// cardheadergreen control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
}
