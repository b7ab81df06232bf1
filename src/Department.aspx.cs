/*
 * Edits one department record. On first load it styles the page from the menu type, fills the
 * label texts from a per-language XML file, and, when the query string's RowId matches a row,
 * fills the name and description boxes from that row. On save, RowId 0 goes to the insert call and
 * any other RowId goes to the update call. The number returned is then turned into an alert or a
 * redirect to the list page, and Cancel returns to that list without saving.
 */
#region NameSpaces...
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using TelreVo;
using System.Xml;

#endregion 
public partial class Department : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables browser caching so the form is fetched fresh on each request rather than shown
        // from the cache.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Menu type H gets the full-width container class and any other value gets the
            // fixed-width one; the card header class is the same either way.
            if (Database.menutype == "H")
            {
                department.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                department.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            if (Session["language"] != null)
            {
                string myString;
                myString = Session["language"].ToString().Trim();
                // The session language value names the file, e.g. a value of en reads
                // ~/App_Data/en.xml; that file must hold a Department table whose first row has
                // one column per label set below.
                XmlTextReader textReader = new XmlTextReader(Server.MapPath(@"~/App_Data/" + myString + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(textReader);

                textReader.Close();
                // When the XML yields no tables, the label and button texts from the markup stay
                // as they are.
                if (ds.Tables.Count != 0)
                {
                    lblDepartmentDetails.Text = ds.Tables["Department"].Rows[0]["lblDepartmentDetails"].ToString();
                    lblDepartmentHeadEmailAddress.Text = ds.Tables["Department"].Rows[0]["lblDepartmentHeadEmailAddress"].ToString();
                    lblDepartmentName.Text = ds.Tables["Department"].Rows[0]["lblDepartmentName"].ToString();
                    cmdsave.Text = ds.Tables["Department"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = ds.Tables["Department"].Rows[0]["cmdcancel"].ToString();
                    

                }
            }

            // The login check comes before the queries below, which read the session's connection
            // string and branch list.
            if (Session["uid"] == null) { Response.Redirect("Default.aspx"); return; }

            DataTable  myTable;
            myTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct Branchid," +
            "Branch_Name from dbo.Mst_Branch where BranchId in(" + Session["Branch_per"].ToString() + ") order By Branchid ");



            //--------------------UPDATE-------------------

            DataTable rsHouse;
            // RowId must be present and numeric or Convert throws; when no department row comes
            // back, as for the RowId 0 used for a new record, the two text boxes stay empty.
            rsHouse = TelreVo.BusinessObject.SelectMst_Department(Convert.ToInt32(Request.QueryString["RowId"].ToString()));
            if (rsHouse.Rows.Count > 0)
            {
                txtdept.Text = rsHouse.Rows[0]["Dept_Name"].ToString();
                txtdeptdesc.Text = rsHouse.Rows[0]["Dept_Description"].ToString();

            }
        }
    }


    protected void cmdsave_Click(object sender, EventArgs e)
    {
        int intRowsAffected = 0;
        int intRows;
        // RowId decides the action: 0 inserts a new department, and any other value updates the
        // row with that id; the session user id is passed to both calls.
        intRows = Convert.ToInt32(Request.QueryString["RowId"].ToString());

        if (intRows == 0)
        {
            try
            {
                intRowsAffected = TelreVo.BusinessObject.InsertMst_Department(txtdept.Text.Trim(), txtdeptdesc.Text.Trim(), Convert.ToInt32(Session["uid"].ToString()));
            }

            catch (Exception Ex)
            {
                // Any exception from the insert shows a generic alert and returns, leaving the
                // form as typed and skipping the result handling below.
                string strMessagebox1 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", strMessagebox1);
                return;

            }
        }
        else
        {
            try
            {
                intRowsAffected = TelreVo.BusinessObject.UpdateMst_Department(txtdept.Text.Trim(), txtdeptdesc.Text.Trim(), Convert.ToInt32(Session["uid"].ToString()),intRows);

            }
            catch (Exception Ex)
            {
                string strMessagebox1 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", strMessagebox1);
                return;
            }
        }


        // The business call reports its outcome in this number: 1 is shown as an existing record
        // and 9 as a query error, while any other value, e.g. 0, counts as saved and leads to the
        // list page.
        if (intRowsAffected == 1)
        {
            string strMessagebox = "<script> alert('Message: This Record Alaready Exist')</script>";
            this.Page.RegisterStartupScript("vv", strMessagebox);

            txtdept.Focus();

        }
        else if (intRowsAffected == 9)
        {
            string strMessagebox3 = "<script> alert('Message: Error In Executing Query')</script>";
            this.Page.RegisterStartupScript("vv", strMessagebox3);

            txtdept.Focus();

        }
        else
        {
            string strMessagebox2 = "<script> alert('Message: Your Record Successfully Saved')</script>";
            this.Page.RegisterStartupScript("vv", strMessagebox2);
            Response.Redirect("DepartmentList.aspx");
           
        }
    }

    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Discards the form and returns to the department list without saving.
        Response.Redirect("DepartmentList.aspx");
    }
}
