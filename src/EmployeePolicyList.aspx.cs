/*
 * Shows every office-time policy row from Mst_EmpOfficeTime in Grid1, with captions taken from a
 * per-language XML file, and lets the user delete checked rows or open the add page. Page_Load
 * sets layout and captions only on the first request. On every request it redirects to
 * Default.aspx when Session["uid"] is missing, and otherwise runs CheckRights, which sends users
 * without right 5 to welcome.aspx. Binddata loads the grid at first load and again after
 * deletions, so the grid shows the table as it stands after the deletes.
 */
using System; 
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

public partial class EmployeepolicyList : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {

            // Menu type "H" gets the full-width container-fluid layout and any other value gets
            // the fixed-width container; the card header class is the same in both branches.
            if (Database.menutype == "H")
            {
                Employeepolicylist.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }
            else
            {
                Employeepolicylist.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }

            if (Session["language"] != null)
            {

                // The session value names the XML file, e.g. "English" loads
                // ~/App_Data/English.xml, whose EmployeePolicyList table must hold in its first
                // row every caption column read below.
                string filelang = Session["language"].ToString().Trim();
                XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + filelang + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();

                if (ds.Tables.Count != 0)
                {
                    // Only row 0 is read, and the six grid headers are assigned by column
                    // position, so their order must match the grid's columns.
                    lblListoftimingPoliciesEmployees.Text = ds.Tables["EmployeePolicyList"].Rows[0]["lblListoftimingPoliciesEmployees"].ToString();
                    BtnAdd.Text = ds.Tables["EmployeePolicyList"].Rows[0]["cmdadd"].ToString();
                    BtnDel.Text = ds.Tables["EmployeePolicyList"].Rows[0]["cmddelete"].ToString();
                    Button1.Text = ds.Tables["EmployeePolicyList"].Rows[0]["cmdclose"].ToString();
                    Grid1.Columns[0].HeaderText = ds.Tables["EmployeePolicyList"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["EmployeePolicyList"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["EmployeePolicyList"].Rows[0]["Grid1.Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds.Tables["EmployeePolicyList"].Rows[0]["Grid1.Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = ds.Tables["EmployeePolicyList"].Rows[0]["Grid1.Columns4"].ToString();
                    Grid1.Columns[5].HeaderText = ds.Tables["EmployeePolicyList"].Rows[0]["Grid1.Columns5"].ToString();
                }
            }

            //------------------------page title-------------------
            this.Title = "Realtime-Employee-Policy List";
            //-----------------------------------------------------
            if (Session["uid"] == null)
            {
                // The uid check comes before Binddata and CheckRights because CheckRights calls
                // ToString on Session["uid"] and would throw on a missing value.
                Response.Redirect("Default.aspx");
                return;
            }
            Binddata();
            CheckRights();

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
        // The user's per column holds a comma-separated list of right numbers; when no user row is
        // found, the user is sent to welcome.aspx.
        DataTable dtper = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));

        if (dtper.Rows.Count > 0)
        {
            string ss = "";
            int uimenu = 5;
            bool h_rights = false;
            string q = dtper.Rows[0]["per"].ToString();
            // Each number is built character by character and compared only when a comma is
            // reached: for per = "3,5,7," the tokens 3, 5 and 7 are checked in turn, and 5 sets
            // h_rights.
            foreach (object ob in q)
            {
                if (ob.ToString() == ",")
                {
                    if (uimenu == Convert.ToInt32(ss))
                    {
                        h_rights = true;
                    }

                    ss = "";

                }
                else
                {

                    ss = ss + ob.ToString().Trim();

                }
            }
            if (h_rights == true)
            {
            }
            else
            {
                Response.Redirect("welcome.aspx");
            }
        }
        else
        {
            Response.Redirect("welcome.aspx");
        }




    }
    public void Binddata()
    {
        // Time columns are formatted by dbo.FmtTime, and the RequiredPunch code becomes a label
        // under the HalfDayAbsentHour alias: 2 gives 'Two Punch', while 3 or any unlisted code
        // falls to 'Multiple Punch'.
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
            "  SELECT [OTimePoliceId],[OfficeTimePolicyName],dbo.FmtTime([LateHour]) as [LateHour],dbo.FmtTime([EarlyHour]) as [EarlyHour]," +
                "  dbo.FmtTime([DayMaxworkHour]) as [DayMaxworkHour],dbo.FmtTime([PresentDuration]) as [PresentDuration]," +
                "  dbo.FmtTime([HalfDayWorkHour]) as[HalfDayWorkHour]," +
                "    [HalfDayAbsentHour]= CASE [RequiredPunch] WHEN 0 THEN 'No Punch' WHEN 1 THEN 'Single Punch'" +
                "    WHEN 2 THEN 'Two Punch' WHEN 4 THEN 'Four Punch' WHEN 5 THEN 'Multiple Punch' ELSE 'Multiple Punch' END " +
                "  FROM [Mst_EmpOfficeTime]  Order by [OfficeTimePolicyName]  ");

        if (dt.Rows.Count > 0)
        {
            Grid1.DataSource = dt;
            Grid1.DataBind();
        }
        else
        {

            // With no rows the grid is bound to null so that no earlier rows remain on screen.
            dt = null;
            Grid1.DataSource = dt;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";


        }
    }
    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeePolicy.aspx?RowId=0");
    }
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        // Each checked row is deleted by its Grid1.DataKeys value at that row's index; the
        // returned count is not acted on.
        foreach (GridViewRow row in Grid1.Rows)
        {
            System.Web.UI.WebControls.CheckBox rb = (System.Web.UI.WebControls.CheckBox)row.FindControl("cbRows");
            if (rb.Checked)
            {
                int RecordsAffected = TelreVo.BusinessObject.DeleteMst_EmpOfficeTime(Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value));
                if (RecordsAffected != 0)
                {
                }
            }

        }
        // Rebinding after the loop drops the deleted rows from view.
        Binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void Grid1_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }

}
