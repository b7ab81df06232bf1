namespace aaaFaceAttenance
{
	public partial class uploadCard_52
	{
		protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
		protected global::System.Web.UI.WebControls.Label msg;
		protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
		protected global::System.Web.UI.WebControls.Button UploadExl;
		protected global::System.Web.UI.WebControls.GridView GridView1;
		protected global::System.Web.UI.WebControls.Button cmdsave0;
		protected global::System.Web.UI.WebControls.Button cmdsave;
		protected global::System.Web.UI.WebControls.Button cmdcancel;
	}
}
