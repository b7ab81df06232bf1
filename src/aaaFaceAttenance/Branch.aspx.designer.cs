namespace aaaFaceAttenance
{
	public partial class Branch
	{
		protected global::System.Web.UI.WebControls.Label lblBranchDetails;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;
		protected global::System.Web.UI.WebControls.Label lblCompanyName;
		protected global::System.Web.UI.WebControls.DropDownList cbocompany;
		protected global::System.Web.UI.WebControls.Label lblPhoneNo;
		protected global::System.Web.UI.WebControls.TextBox txtphoneno;
		protected global::System.Web.UI.WebControls.Label lblBranchName;
		protected global::System.Web.UI.WebControls.TextBox txtBranch;
		protected global::System.Web.UI.WebControls.Label lblEmail;
		protected global::System.Web.UI.WebControls.TextBox txtemail;
		protected global::System.Web.UI.WebControls.Label lblAddress;
		protected global::System.Web.UI.WebControls.TextBox txtAddress;
		protected global::System.Web.UI.WebControls.Button cmdsave;
		protected global::System.Web.UI.WebControls.Button cmdcancel;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl branch;
	}
}
