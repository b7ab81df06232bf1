/*
 * Lists every designation in a grid and lets users open a blank designation form or delete the
 * checked rows. On the first request, Page_Load reads captions from a language XML file named by
 * Session["language"]. It then sends users without a login to Default.aspx, or loads the grid and
 * checks for right 4 in the user's per list. BtnDel_Click repeats the login and rights checks
 * before it deletes and rebinds.
 */
using System;
using System.Data;

public partial class DesignationList : System.Web.UI.Page
{
    protected global::System.Web.UI.WebControls.Label lblListofDesignations;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl cardheadergreen;

    protected global::System.Web.UI.WebControls.GridView Grid1;

    protected global::System.Web.UI.WebControls.Button BtnAdd;

    protected global::System.Web.UI.WebControls.Button BtnDel;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl designationlist;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        if (!this.IsPostBack)
        {
            if (Database.menutype == "H")
            {
                designationlist.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                designationlist.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }

            if (Session["language"] != null)
            {
                // The session language is used as the file name, so "English" reads
                // ~/App_Data/English.xml. Every caption comes from row 0 of its DesignationList
                // table, looked up by column names such as cmdsave and Grid1.Columns0.
                string filePath = Session["language"].ToString().Trim();
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + filePath + ".xml"));
                System.Data.DataSet ds1 = new System.Data.DataSet();
                ds1.ReadXml(xmlreader);
                xmlreader.Close();
                if (ds1.Tables.Count != 0)
                {
                    lblListofDesignations.Text = ds1.Tables["DesignationList"].Rows[0]["lblListofDesignations"].ToString();
                    BtnAdd.Text = ds1.Tables["DesignationList"].Rows[0]["cmdsave"].ToString();
                    BtnDel.Text = ds1.Tables["DesignationList"].Rows[0]["cmddelete"].ToString();
                    Button1.Text = ds1.Tables["DesignationList"].Rows[0]["cmdclose"].ToString();

                    Grid1.Columns[0].HeaderText = ds1.Tables["DesignationList"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds1.Tables["DesignationList"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds1.Tables["DesignationList"].Rows[0]["Grid1.Columns2"].ToString();
                }
            }

            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                // The grid is bound before CheckRights runs, so the query runs even when the user
                // is then redirected.
                Binddata();
                CheckRights();
            }
        }
    }

    private void CheckRights()
    {
        DataTable dtr = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        // When no Mst_user row matches the id, no redirect happens and the page stays open.
        if (dtr.Rows.Count > 0)
        {
            string token;
            token = "";
            int rightId = 4;
            bool hasRight = false;
            object ch;
            // Walks per one character at a time, building each number in token until a comma is
            // reached.
            for (int i = 0; i < dtr.Rows[0]["per"].ToString().Length; i++)
            {
                ch = dtr.Rows[0]["per"].ToString()[i];
                if (ch.ToString() == ",")
                {
                    // A number is compared only when a comma follows it. For example, "1,4,9,"
                    // grants right 4, while in "1,9,4" the final 4 has no comma after it and is
                    // never checked. Two commas in a row would make token empty and Convert.ToInt32
                    // would throw.
                    if (rightId == Convert.ToInt32(token))
                    { hasRight = true; }
                    token = "";
                }
                else
                {
                    token = token + ch.ToString().Trim();
                }
            }

            if (!hasRight)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }

    public void Binddata()
    {
        // Rows come back ordered by designation name, with DesigId first, followed by name and
        // description.
        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " SELECT [DesigId],[Desig_Name],[Desig_Description]  FROM [Mst_Designation]  Order by [Desig_Name]  ");
        if (dt.Rows.Count > 0)
        {
            this.Grid1.DataSource = dt;
            this.Grid1.DataBind();
        }
        else
        {
            // When there are no rows, the grid is bound to null and shows its empty-data view.
            dt = null;
            this.Grid1.DataSource = dt;
            this.Grid1.DataBind();
            this.Grid1.EmptyDataText = "There is no record";
        }
    }

    protected void BtnAdd_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("Designation.aspx?RowId=0");
    }

    protected void BtnDel_Click(object sender, System.EventArgs e)
    {
        // Postbacks skip Page_Load's checks, so this handler repeats the login and right 4 checks.
        // Response.Redirect ends the request, so nothing is deleted when either check fails.
        if (Session["uid"] == null)
        {
            Response.Redirect("Default.aspx");
        }
        CheckRights();
        foreach (System.Web.UI.WebControls.GridViewRow r in Grid1.Rows)
        {
            System.Web.UI.WebControls.CheckBox chkRow = (System.Web.UI.WebControls.CheckBox)r.FindControl("cbRows");
            if (chkRow.Checked)
            {
                // Each checked row's DataKeys value, found by RowIndex, is converted to an int and
                // passed to DeleteMst_Designation; Binddata then rebinds the grid.
                int id = Convert.ToInt32(this.Grid1.DataKeys[r.RowIndex].Value);
                int retu = TelreVo.BusinessObject.DeleteMst_Designation(id);
            }
        }
        Binddata();
    }

    protected void Button1_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
}
