// Control declarations of DailyAbsent.aspx (the fields the markup creates), in the style of the designer files.
public partial class DailyAbsentEmployee {

    /// <summary>
    /// dailyabsent123 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl dailyabsent123;

    /// <summary>
    /// lblDayofPresent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDayofPresent;

    /// <summary>
    /// Panel1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel Panel1;

    /// <summary>
    /// lblmsg control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblmsg;

    /// <summary>
    /// Grid1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView Grid1;

    /// <summary>
    /// BtnImportFromExcel control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button BtnImportFromExcel;

    /// <summary>
    /// Button1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
}
