public partial class Mailconfig
{
    protected global::System.Web.UI.WebControls.Label lblDatabaseBackupNotificationSetting;
    protected global::System.Web.UI.WebControls.CheckBox CheckBox6;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.Button btndbBackup;
    protected global::System.Web.UI.WebControls.Button btndbBackup0;
    protected global::System.Web.UI.WebControls.Button cmdsave;
    protected global::System.Web.UI.WebControls.Button cmdcancel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl mailconfig12;
}
