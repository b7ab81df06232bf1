// Control declarations of CS.aspx (the fields the markup creates), in the style of the designer files.
public partial class CS {

    /// <summary>
    /// DropDownCheckBoxes1 control.
    /// </summary>
    protected global::Saplin.Controls.DropDownCheckBoxes DropDownCheckBoxes1;

    /// <summary>
    /// btnSubmit control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
