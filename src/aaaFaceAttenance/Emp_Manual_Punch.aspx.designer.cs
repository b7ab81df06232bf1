namespace aaaFaceAttenance
{
	public partial class Emp_Manual_Punch
	{
		protected global::System.Web.UI.WebControls.Label lblManualPunch;
		protected global::System.Web.UI.WebControls.Label lblManualPunchEntry;
		protected global::System.Web.UI.WebControls.Label Label1;
		protected global::System.Web.UI.WebControls.TextBox TxtPunchDate;
		protected global::AjaxControlToolkit.CalendarExtender txtDate0_CalendarExtender;
		protected global::System.Web.UI.WebControls.Label Label2;
		protected global::System.Web.UI.WebControls.TextBox txttime;
		protected global::System.Web.UI.WebControls.Label Label5;
		protected global::System.Web.UI.WebControls.TextBox TxtOutTime;
		protected global::System.Web.UI.WebControls.Label Label6;
		protected global::System.Web.UI.WebControls.TextBox txtremark;
		protected global::System.Web.UI.WebControls.Button cmdsave;
		protected global::System.Web.UI.WebControls.Label Label3;
		protected global::System.Web.UI.WebControls.Button cmdShowReport;
		protected global::System.Web.UI.WebControls.Button btnClose;
		protected global::System.Web.UI.UpdatePanel UpdatePanel1;
		protected global::System.Web.UI.WebControls.Label Label4;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl empmanualpunch;
	}
}
