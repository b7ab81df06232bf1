/*
 * Edits one designation record, chosen by the RowId query-string value, where RowId 0 means a new
 * record. On first load the page sets layout classes, fills captions from a per-user language XML
 * file, sends visitors without a uid in session to Default.aspx, and fills the two text boxes from
 * BusinessObject.SelectMst_Designation. Saving inserts or updates through BusinessObject depending
 * on RowId, turns the returned code into a browser alert, and on success returns to
 * DesignationList.aspx, as Cancel does directly.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using TelreVo;

public partial class Designation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Marks the response as not cacheable, so going back in the browser reloads the form
            // instead of showing an old copy.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // All setup runs only on the first request, so a postback keeps the values the user
            // has typed.
            if (!IsPostBack)
            {
                // Menu type "H" gets the full-width container-fluid layout and any other value
                // gets the fixed-width container; the card header class is the same in both
                // branches.
                if (Database.menutype == "H")
                {
                    this.designation.Attributes.Add("class", "container-fluid");
                    this.cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
                }
                else
                {
                    this.designation.Attributes.Add("class", "container");
                    this.cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
                }

                //----------------------selec Language xml file-------------------
                string FileName;
                System.Xml.XmlTextReader Reader;
                System.Data.DataSet DS;

                if (Session["language"] != null)
                {
                    // The session value is the XML file name without its extension, so "en" would
                    // load ~/App_Data/en.xml.
                    FileName = Session["language"].ToString().Trim();

                    Reader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + FileName + ".xml"));
                    Reader.XmlResolver = null;

                    DS = new DataSet();
                    DS.ReadXml(Reader);
                    Reader.Close();

                    // This only checks that the file produced some table; the code below still
                    // expects a table named Designation with these columns in its first row.
                    if (DS.Tables.Count != 0)
                    {
                        lblDesignationDetails.Text = DS.Tables["Designation"].Rows[0]["lblDesignationDetails"].ToString();
                        lblDesignationName.Text = DS.Tables["Designation"].Rows[0]["lblDesignationName"].ToString();
                        lblDescription.Text = DS.Tables["Designation"].Rows[0]["lblDescription"].ToString();
                        cmdsave.Text = DS.Tables["Designation"].Rows[0]["cmdsave"].ToString();
                        cmdcancel.Text = DS.Tables["Designation"].Rows[0]["cmdcancel"].ToString();
                    }
                }
                //----------------------selec Language xml file-------------------

                //-----session-------
                if (Session["uid"] == null)
                {
                    // Runs after the captions are set but before any database call, so a visitor
                    // without a uid never reaches SelectMst_Designation.
                    Response.Redirect("Default.aspx");
                    return;
                }

                // A missing RowId or one that is not a number throws here. When the lookup returns
                // no rows, for example RowId 0, both text boxes stay empty for a new entry.
                System.Data.DataTable res1 = BusinessObject.SelectMst_Designation(Convert.ToInt32(Request.QueryString["RowId"].ToString()));
                if (res1.Rows.Count > 0)
                {
                    txtdesignation.Text = res1.Rows[0]["Desig_Name"].ToString();
                    txtdesgdesc.Text = res1.Rows[0]["Desig_Description"].ToString();

                }

            }
        }
        protected void cmdsave_Click(object sender, EventArgs e)
        {
            int iRtn = 0;
            int iRowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());

            // RowId 0 means an insert; any other value updates that row and passes the id along
            // with the user id.
            if (iRowId == 0)
            {

                try
                {
                    iRtn = BusinessObject.InsertMst_Designation(txtdesignation.Text.ToString().Trim(), txtdesgdesc.Text.ToString().Trim(), Convert.ToInt32(Session["uid"].ToString()));
                }
                catch (Exception Ex)
                {
                    StringBuilder strB = new StringBuilder();
                    strB.Append("<script> alert('Message: Please check your input')</script>");
                    this.Page.RegisterStartupScript("vv", strB.ToString());
                    return;
                }
            }
            else
            {
                try
                {
                    iRtn = BusinessObject.UpdateMst_Designation(txtdesignation.Text.ToString().Trim(), txtdesgdesc.Text.ToString().Trim(), Convert.ToInt32(Session["uid"].ToString()), iRowId);
                }
                catch (Exception Ex)
                {
                    StringBuilder strB = new StringBuilder();
                    strB.Append("<script> alert('Message: Please check your input')</script>");
                    this.Page.RegisterStartupScript("vv", strB.ToString());
                    return;
                }
            }

            // Return code 1 means the designation already exists, and 9 means the query failed;
            // any other value, 0 included, falls to the success branch.
            if (iRtn == 1)
            {
                StringBuilder strB = new StringBuilder();
                strB.Append("<script> alert('Message: This Record Alaready Exist')</script>");
                this.Page.RegisterStartupScript("vv", strB.ToString());
                txtdesignation.Focus();
                return;
            }
            if (iRtn == 9)
            {
                StringBuilder strB = new StringBuilder();
                strB.Append("<script> alert('Message: Error In Executing Query')</script>");
                this.Page.RegisterStartupScript("vv", strB.ToString());
                txtdesignation.Focus();
                return;
            }
            else
            {
                StringBuilder strB = new StringBuilder();
                strB.Append("<script> alert('Message: Your Record Successfully Saved')</script>");
                this.Page.RegisterStartupScript("vv", strB.ToString());
                Response.Redirect("DesignationList.aspx");
            }
        }

        /// <summary>
        /// Leaves without saving; no input is read or checked.
        /// </summary>
        protected void cmdcancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("DesignationList.aspx");
        }
    }
