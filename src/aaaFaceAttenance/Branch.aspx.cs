/*
 * Creates or edits one branch record, chosen by the RowId query value. On first load it sets the
 * layout class, reads label captions from a per-language XML file, sends users without a session
 * uid to Default.aspx, fills the company list from the session's company ids and prefills the
 * fields from the stored branch. Saving inserts when RowId is 0 and updates otherwise. After an
 * insert it appends the newest branch id to users' Branch_per lists and refreshes the session
 * copy. The integer returned by the business object then picks the alert: duplicate, query error
 * or success with a redirect to BranchList.aspx.
 */
namespace aaaFaceAttenance
{
	using System;
	using System.Linq;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Xml;
	using TelreVo;
	using System.Data;
	using System.Data.SqlClient;

	public partial class Branch : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			// Marks the response as not cacheable, so every request renders the page again.
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			if (!Page.IsPostBack)
			{
				// Only "H" gets the full-width container class; any other value gets the
				// fixed-width one, and the header class is the same in both cases.
				if (Database.menutype == "H")
				{
					branch.Attributes.Add("class", "container-fluid");
					cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
				}
				else
				{
					branch.Attributes.Add("class", "container");
					cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
				}

				if (Session["language"] != null)
				{
					string s = Session["language"].ToString().Trim();

					// The session language names the file, so "English" reads
					// ~/App_Data/English.xml; clearing XmlResolver stops the reader from resolving
					// external resources.
					XmlTextReader textReader = new XmlTextReader(Server.MapPath("~/App_Data/" + s + ".xml"));
					textReader.XmlResolver = null;


					DataSet ds = new DataSet();

					ds.ReadXml(textReader);
					textReader.Close();
					// Captions come from the first row of the "Branch" table, whose column names
					// must match those used here or the lookup throws.
					if (ds.Tables.Count != 0)
					{
						lblBranchDetails.Text = ds.Tables["Branch"].Rows[0]["lblBranchDetails"].ToString();
						lblCompanyName.Text = ds.Tables["Branch"].Rows[0]["lblCompanyName"].ToString();
						lblPhoneNo.Text = ds.Tables["Branch"].Rows[0]["lblPhoneNo"].ToString();
						lblBranchName.Text = ds.Tables["Branch"].Rows[0]["lblBranchName"].ToString();
						lblEmail.Text = ds.Tables["Branch"].Rows[0]["lblEmail"].ToString();
						lblAddress.Text = ds.Tables["Branch"].Rows[0]["lbladdress"].ToString();
						cmdsave.Text = ds.Tables["Branch"].Rows[0]["cmdsave"].ToString();
						cmdcancel.Text = ds.Tables["Branch"].Rows[0]["cmdcancel"].ToString();
					}

				}

				// This check runs after the captions are loaded, so the language file is read even
				// for a request that is then redirected.
				if (Session["uid"] == null)
				{
					Response.Redirect("Default.aspx");
					return;
				}

				DataTable dt = null;
				string companyper = "";
				// Company_per is a comma-separated id list placed directly inside IN (...); when
				// it is empty the dropdown stays unbound, and a missing session value throws on
				// ToString.
				if (Session["Company_per"].ToString().Length > 0)
				{
					companyper = Session["Company_per"].ToString();
					dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "SELECT CompanyId,CompanyName  FROM dbo.Mst_Company  where companyId in(" + companyper + ") Order by [CompanyId] ");
					cbocompany.DataSource = dt;
					cbocompany.DataValueField = dt.Columns[0].ToString();
					cbocompany.DataTextField = dt.Columns[1].ToString();
					cbocompany.DataBind();
				}

				// RowId must be present and parse as an integer; when no row comes back, the
				// fields stay empty.
				DataTable dt2 = TelreVo.BusinessObject.SelectMst_Branch(Convert.ToInt32(Request.QueryString["RowId"].ToString()));
				if (dt2.Rows.Count > 0)
				{
					txtBranch.Text = dt2.Rows[0]["Branch_Name"].ToString();
					txtAddress.Text = dt2.Rows[0]["Address"].ToString();
					txtphoneno.Text = dt2.Rows[0]["PhoneNo"].ToString();
					txtemail.Text = dt2.Rows[0]["EmailId"].ToString();
					// The stored CompanyId must be one of the bound companies, or setting
					// SelectedValue throws.
					cbocompany.SelectedValue = dt2.Rows[0]["CompanyId"].ToString();
				}
			}
		}

		protected void cmdsave_Click(object sender, EventArgs e)
		{
			int i = 0;
			int lrdto;     //set value zero if row id is zero then insert else update
			// Zero means a new branch is inserted; any other value is the id of the branch to
			// update.
			lrdto = Convert.ToInt32(Request.QueryString["RowId"].ToString());
			if (lrdto == 0)   //Insert New Branch
			{

				try
				{
					i = TelreVo.BusinessObject.InsertMst_Branch(txtBranch.Text.Trim(), txtAddress.Text.Trim(), txtphoneno.Text, txtemail.Text, Convert.ToInt32(Session["uid"].ToString()), Int32.Parse(cbocompany.SelectedValue));
					// Reads the highest BranchId after the insert; isnull turns an empty table
					// into 0.
					DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select isnull(max(BranchId),0) as branchid from dbo.mst_Branch");
					if (dt.Rows.Count > 0)
					{
						// Both branches append ',' plus the newest id to Branch_per, so "3,5" with
						// new id 7 becomes "3,5,7". A result of "0" targets user_id=1 and any
						// other result targets Parent_user_id=1. Either way, the session copy is
						// reloaded from the current user's row.
						if (dt.Rows[0]["BranchId"].ToString() == "0")
						{
							string str = "Update dbo.mst_user set Branch_per=Branch_per+','+convert(varchar(10),(select Max(BranchId) from dbo.Mst_Branch)) where user_id=1";
							Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), str);

							DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from dbo.mst_user where user_Id=" + Session["uid"].ToString() + "");

							if (dt1.Rows.Count > 0)
							{
								Session["Branch_per"] = dt1.Rows[0]["Branch_per"].ToString();
							}
						}
						else
						{
							string str = "Update dbo.mst_user set Branch_per=Branch_per+','+convert(varchar(10),(select Max(BranchId) from dbo.Mst_Branch)) where Parent_user_id=1";
							Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), str);

							DataTable dtuser = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from dbo.mst_user where user_Id=" + Session["uid"].ToString() + "");

							if (dtuser.Rows.Count > 0)
							{
								Session["Branch_per"] = dtuser.Rows[0]["Branch_per"].ToString();
							}
						}
					}

				}
				catch (Exception ex)
				{
					// Any failure in the insert path, such as a non-numeric uid or company value,
					// shows this alert and returns before the result code is checked.
					String cstext2 = "<script> alert('Message: Please check your input')</script>";
					Page.RegisterStartupScript("vv", cstext2);
					return;
				}

			}
			else //Update Existing Branch
			{

				try
				{

					i = TelreVo.BusinessObject.UpdateMst_Branch(txtBranch.Text.Trim(), txtAddress.Text.Trim(), txtphoneno.Text, txtemail.Text, Convert.ToInt32(Session["uid"].ToString()), lrdto, Int32.Parse(cbocompany.SelectedValue));
				}

				catch (Exception ex)
				{

					String cstext2 = "<script> alert('Message: Please check your input')</script>";
					Page.RegisterStartupScript("vv", cstext2);
					return;
				}

			}
			// The business object returns 1 for an existing record and 9 for a failed query; any
			// other value counts as saved.
			if (i == 1)
			{

				String cstext2 = "<script> alert('Message: This Record Alaready Exist')</script>";
				Page.RegisterStartupScript("vv", cstext2);
				txtBranch.Focus();
				return;
			}
			else if (i == 9)
			{

				String cstext2 = "<script> alert('Message: Error In Executing Query')</script>";
				Page.RegisterStartupScript("vv", cstext2);
				txtemail.Focus();
				return;
			}

			else
			{

				String cstext1 = "<script> alert('Message: Your Record Successfully Saved')</script>";
				Page.RegisterStartupScript("vv", cstext1);
				Response.Redirect("BranchList.aspx");

			}

		}

		protected void cmdcancel_Click(object sender, EventArgs e)
		{
			Response.Redirect("BranchList.aspx");
		}

	}
}
