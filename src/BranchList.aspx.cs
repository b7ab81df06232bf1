/*
 * Lists the branches this session may see and lets the user open the new-branch form, delete
 * ticked branches or go back to welcome.aspx. On the first request it relabels the page from a
 * per-language XML file and sends requests with no session user id to Default.aspx. It then fills
 * the grid and redirects to welcome.aspx unless the user's page rights include this page. Deletion
 * refuses any branch still referenced by Mst_MachineType1 and rebinds the grid afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

public partial class BranchList : System.Web.UI.Page
{
    protected Label lblListofBranches;
    protected GridView Grid1;
    protected Button Btnadd;
    protected Button BtnDel;
    protected Button Button1;
    protected HtmlGenericControl branchlist;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (IsPostBack == false)
        {
            if (Database.menutype == "H")
            {
                branchlist.Attributes.Add("class", "container-fluid");
            }

            if (Session["language"] != null)
            {
                string sLang = Session["language"].ToString().Trim();
                // The file is App_Data/<language>.xml, and the first row of its BranchList table
                // holds one column per caption read below.
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + sLang + ".xml"));
                DataSet dsLanguage = new DataSet();
                dsLanguage.ReadXml(xmlreader);
                xmlreader.Close();
                if (dsLanguage.Tables.Count != 0)
                {
                    lblListofBranches.Text = dsLanguage.Tables["BranchList"].Rows[0]["lblListofBranches"].ToString();
                    Btnadd.Text = dsLanguage.Tables["BranchList"].Rows[0]["cmdadd"].ToString();
                    BtnDel.Text = dsLanguage.Tables["BranchList"].Rows[0]["cmddelete"].ToString();
                    Button1.Text = dsLanguage.Tables["BranchList"].Rows[0]["cmdclose"].ToString();
                    // Grid columns are addressed by position (0 select, 1 branch name, 2 address,
                    // 3 phone, 4 email), so reordering the markup columns mislabels them.
                    Grid1.Columns[0].HeaderText = dsLanguage.Tables["BranchList"].Rows[0]["cmdselect"].ToString();
                    Grid1.Columns[1].HeaderText = dsLanguage.Tables["BranchList"].Rows[0]["cmdbranchname"].ToString();
                    Grid1.Columns[3].HeaderText = dsLanguage.Tables["BranchList"].Rows[0]["cmdphoneno."].ToString();
                    Grid1.Columns[2].HeaderText = dsLanguage.Tables["BranchList"].Rows[0]["cmdaddress"].ToString();
                    Grid1.Columns[4].HeaderText = dsLanguage.Tables["BranchList"].Rows[0]["cmdemailId"].ToString();
                }
            }


            Title = "Realtime-Branch List";
            // Captions are applied before this check, but without a user id nothing is bound and
            // the request ends in a redirect.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            Binddata();

            CheckRights();
        }
    }

    /// <summary>
    /// Reads the user's per column as a comma separated list of page numbers and redirects unless
    /// it holds 2. A number is compared only when a comma follows it: for "1,2," both 1 and 2 are
    /// checked and the right is found, while for "5,2" only 5 is checked and the user is
    /// redirected. An empty token, as in "1,,2", makes Convert.ToInt32 throw. When no Mst_user row
    /// matches, the page stays.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dt.Rows.Count > 0)
        {
            string token = "";
            int pageno = 2;
            bool hasRight = false;
            char c;
            string per = dt.Rows[0]["per"].ToString();
            for (int i = 0; i < per.Length; i++)
            {
                c = per[i];
                if (c.ToString() == ",")
                {
                    if (pageno == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    token = token + c.ToString().Trim();
                }
            }
            if (hasRight == true)
            {
            }
            else
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }

    /// <summary>
    /// Branch_per is pasted into the IN clause as is, so "3,7" gives IN(3,7). An empty value
    /// becomes IN(NULL), which matches no row and leaves the grid empty.
    /// </summary>
    public void Binddata()
    {
        DataTable dtt;
        String Branch;
        Branch = Session["Branch_per"].ToString();
        if (string.IsNullOrWhiteSpace(Branch))
        {
            Branch = "NULL";
        }
        string sql = " SELECT [BranchId],[Branch_Name],[Address],[PhoneNo],[EmailId]  FROM dbo.Mst_Branch where BranchId in(" + Branch + ") Order by [Branch_Name] ";
        dtt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql);
        Grid1.DataSource = dtt;
        Grid1.DataBind();
    }

    protected void Btnadd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Branch.aspx?RowId=0");
    }

    /// <summary>
    /// Ticked rows are walked in grid order, with branch ids read from DataKeys. The first ticked
    /// branch that still has machine rows raises an alert and returns at once, so later rows are
    /// not deleted and the grid is not rebound.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        CheckBox chkRows;
        int BranchId;
        int result;
        DataTable dtt;

        foreach (GridViewRow row in Grid1.Rows)
        {
            chkRows = (CheckBox)row.FindControl("cbRows");
            if (chkRows.Checked)
            {
                BranchId = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);

                dtt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select *  From Mst_MachineType1 Where branchid=" + BranchId + "");

                if(dtt.Rows.Count > 0)
                {
                    string alert = "<script> alert('Message:This Branch Already Use in Machine List First Delete Machine from this branch!')</script>";
                    this.Page.RegisterStartupScript("vv", alert);
                    return;
                }

                result = TelreVo.BusinessObject.DeleteMst_Branch(BranchId);
                if (result != 0)
                {
                }

            }
        }
        Binddata();

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }

    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
