// Control declarations of DailyAccessReport.aspx (the fields the markup creates), in the style of the designer files.
public partial class DailyAccessReport {

    /// <summary>
    /// Dailyaccessreport12 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Dailyaccessreport12;

    /// <summary>
    /// lblDailyAccessActivity control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblDailyAccessActivity;

    /// <summary>
    /// lblReportDate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblReportDate;

    /// <summary>
    /// txtdate control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtdate;

    /// <summary>
    /// GridView1 control.
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;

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
}
