// Control declarations of the page (the fields its markup creates), in the style of the designer files.
public partial class GenrateErrorSift {

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;
}
