/*
 * Shows the department list page: the first load styles and localizes the page, sends users
 * without a session id or without the needed permission away, and fills Grid1 with departments
 * ordered by name. Binddata queries the department table through Database using the connection
 * string kept in Session["con"], and CheckRights reads the current user's permission list from
 * Mst_user. Delete posts back, checks the session and rights again, removes each checked row's
 * department and rebinds the grid. Add opens Department.aspx with RowId 0, and Cancel returns to
 * Welcome.aspx.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.UI.WebControls.Expressions;
using System.Xml;


public partial class DepartmentList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so the browser asks for a fresh list rather than
        // showing an old copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // A menutype of "H" gives the full-width fluid container, and any other value gives
            // the fixed-width one.
            if (Database.menutype == "H")
            {
                departmentlist.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                departmentlist.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }

            //Language
            if (Session["language"] != null)
            {
                string language = Session["language"].ToString().Trim();
                // Loads App_Data/<language>.xml into a DataSet and takes every caption from the
                // first row of its DepartmentList table.
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(
               Server.MapPath("~/App_Data/" + language + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();
                if (ds.Tables.Count != 0)
                {

                    lblListofDepartments.Text = ds.Tables["DepartmentList"].Rows[0]["lblListofDepartments"].ToString();
                    BtnAdd.Text = ds.Tables["DepartmentList"].Rows[0]["cmdsave"].ToString();
                    BtnDel.Text= ds.Tables["DepartmentList"].Rows[0]["cmddelete"].ToString();
                    Button1.Text = ds.Tables["DepartmentList"].Rows[0]["cmdcancel"].ToString();
                    Grid1.Columns[0].HeaderText = ds.Tables["DepartmentList"].Rows[0]["cmdselect"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["DepartmentList"].Rows[0]["cmddepartmentname"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["DepartmentList"].Rows[0]["cmdDeptHeadEmailId"].ToString();
                }
            }

            Title = "Realtime- Department List";
            // The session check runs after the captions are set, so a missing uid still redirects
            // before any data is bound.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            Binddata();
            CheckRights();
        }
    }
    private void CheckRights()
    {
        DataTable Dt;

        long userId;
        if (!long.TryParse(Session["uid"].ToString().Trim(), out userId))
        {
            Response.Redirect("welcome.aspx");
            return;
        }
        // The query selects the user by the numeric id parsed above; with no matching row the
        // method falls through to the redirect.
        Dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + userId.ToString());
        if (Dt.Rows.Count > 0)
        {
            string token = "";
            // The user's comma-separated "per" list must contain the code 3 for the user to stay
            // on the page.
            int k = 3;
            bool found = false;
            // A token is compared only when a comma follows it, so "1,3,5," matches on 3 while
            // "1,3" compares only 1 and redirects.
            foreach (char D in Dt.Rows[0]["per"].ToString())
            {
                if (D.ToString() == ",")
                {
                    if (k == Convert.ToInt32(token))
                        found = true;
                    token = "";
                }
                else
                {
                    token += D.ToString().Trim();
                }
            }
            if (found == true)
            {
                return;
            }
        }
        Response.Redirect("welcome.aspx");
    }
    public void Binddata()
    {
        DataTable TempTabel;

        TempTabel = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
            "SELECT [DeptId],[Dept_Name],[Dept_Description]  FROM [Mst_Department]  Order by [Dept_Name]");
        // With no rows, the grid is bound to null and given empty-data text instead of an empty
        // table.
        if (TempTabel.Rows.Count == 0)
        {
            TempTabel = null;
            Grid1.DataSource = TempTabel;
            Grid1.DataBind();

            Grid1.EmptyDataText = "There is no record";
        }
        else
        {

            Grid1.DataSource = TempTabel;
            Grid1.DataBind();
        }
        TempTabel = null;
    }
    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Department.aspx?RowId=" + 0 + "");
    }
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        if (Session["uid"] == null)
        {
            Response.Redirect("Default.aspx");
            return;
        }
        CheckRights();
        foreach (GridViewRow row in Grid1.Rows)

        {
            // Each checked row's key from Grid1.DataKeys is taken as the department id passed to
            // DeleteMst_Department; the delete's return value is not acted on.
            CheckBox chk = (CheckBox)row.FindControl("cbRows");
            if (chk.Checked)
            {
                int cValue = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);

                if (TelreVo.BusinessObject.DeleteMst_Department(cValue) != 0)
                {

                }

            }
        }
        // Rebinding after the deletes makes the grid show what remains in the table.
        Binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
