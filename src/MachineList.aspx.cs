/*
 * Shows machines joined with their branch names in a paged grid, and lets the user delete checked
 * rows or leave for the add page or the welcome page. On first load it sets the layout class,
 * applies labels from a language XML file named by Session["language"], requires Session["uid"],
 * checks the user's rights and binds the grid. Postbacks only repeat the login and rights checks,
 * so the grid's contents come from view state until an event handler calls Binddata. Every query
 * uses the connection string in Session["con"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class MachineList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        
        if(!IsPostBack)
        {

            // A menutype of "H" gives the full-width "container-fluid" class; any other value
            // gives the fixed-width "container".
            if (Database.menutype == "H")
                Machinelist.Attributes.Add("class", "container-fluid");
           else
        Machinelist.Attributes.Add("class", "container");

            if (Session["language"] != null)
            {
                string langfile = Session["language"].ToString().Trim();
                // The file is read from App_Data as the session language plus ".xml". DTDs are
                // prohibited and the resolver is null, so the reader processes no DTD and fetches
                // nothing external.
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + langfile + ".xml"));
                xmlreader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                xmlreader.XmlResolver = null;
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();

                // Only the table count is checked, so a file without a MachineList table, or
                // without any of these columns in its first row, throws here.
                if (ds.Tables.Count != 0)
                {
                    lblListofMachine.Text = ds.Tables["MachineList"].Rows[0]["lblListofMachine"].ToString();
                    Btnadd.Text = ds.Tables["MachineList"].Rows[0]["Btnadd"].ToString();
                    BtnDel.Text = ds.Tables["MachineList"].Rows[0]["BtnDel"].ToString();
                    Button1.Text = ds.Tables["MachineList"].Rows[0]["Button1"].ToString();
                    Grid1.Columns[0].HeaderText = ds.Tables["MachineList"].Rows[0]["Grid1Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["MachineList"].Rows[0]["Grid1Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["MachineList"].Rows[0]["Grid1Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds.Tables["MachineList"].Rows[0]["Grid1Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = ds.Tables["MachineList"].Rows[0]["Grid1Columns4"].ToString();

                }

            }
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            try
            {

                // Any exception from this statement is caught and ignored, and loading continues
                // either way.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE mst_machineType1 ALTER COLUMN pwd   varchar(50)");


            }
            catch (Exception)
            {
            }
            CheckRights(); Binddata();
        }
        else
        {
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            CheckRights();
        }

    }
    private void CheckRights()
    {
        long userId = Convert.ToInt64(Session["uid"].ToString().Trim());
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + userId);
        // If no user row matches, neither check nor redirect happens and the page goes on loading.
        if (dt.Rows.Count > 0)
        {

            string token = "";
            int rightId = 100;
            bool IsRight = false;

            string storeperstring;
            char letter;
            storeperstring = dt.Rows[0]["per"].ToString();

            // "per" holds comma-separated right ids, and a token is tested only when a comma
            // follows it. For "5,100," the tokens 5 and 100 are tested and the right is found. For
            // "5,100" the trailing 100 is never tested. An empty token, as in ",,", makes
            // Convert.ToInt32 throw.
            for (int i = 0; i < storeperstring.Length; i++)
            {
                letter = storeperstring[i];

                if (letter.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token)) { IsRight = true; }
                    token = "";
                }
                else
                {
                    token = token + letter.ToString().Trim();
                }
            }

            // Right id 100 is the one this page requires.
            if (!IsRight)
            {
                Response.Redirect("welcome.aspx");

            }

        }
    }
    protected void Grid1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        // The new index takes effect only after a fresh query and bind.
        Grid1.PageIndex = e.NewPageIndex;
        Binddata();

    }
    public void Binddata()
    {

        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select MachineId,MachineNo,MachineType,MachineIp,Port,Branch_Name from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId order BY Branch_Name");
        if (dt.Rows.Count > 0)
        {

            Grid1.DataSource = dt;
            Grid1.DataBind();

        }

        else
        {
            // Binding null clears the rows so the grid shows its empty-data text.
            dt = null;

            Grid1.DataSource = dt;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";
        }


    }

    protected void BtnDel_Click(object sender, EventArgs e)
    {
        // Only rows on the current grid page are visited, so checked rows on other pages are not
        // deleted.
        foreach (GridViewRow grow in Grid1.Rows)
        {
            CheckBox cb = (CheckBox)grow.FindControl("cbRows");
            if (cb.Checked)
            {
                // The data key for the row's index supplies the MachineId used in both statements.
                int Key = Convert.ToInt32(Grid1.DataKeys[grow.RowIndex].Value);

                Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select *  From Mst_MachineType1 Where MachineId=" + Key);
                Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete From Mst_MachineType1 Where MachineId=" + Key);

            }
        }

        // Rebinding reloads the list so deleted machines disappear from the grid.
        Binddata();

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");

    }
    protected void Btnadd_Click(object sender, EventArgs e)
    {
        // Passes RowId=0 in the query string to the management page.
        Response.Redirect("MachineManagement.aspx?RowId=0");
    }
}
