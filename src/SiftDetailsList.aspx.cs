/*
 * Lists every shift in a grid and lets the operator add a shift, delete checked shifts, leave the
 * page or open an upload page. On first load, Page_Load sets the layout by Database.menutype and
 * fills labels and grid headers from a per-language XML file named in the session. It then sends
 * sessions without a uid to Default.aspx, binds the grid and checks rights. Postbacks only recheck
 * the session and rights. CheckRights scans the user's comma-separated permission list for right
 * 7. BtnDel_Click refuses any shift still referenced by an employee.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using TelreVo;



public partial class SiftDetailsList : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // No-cache is set first so the browser fetches the page again instead of showing a stored
        // copy, including on a redirect.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Both branches give the header the same class; only the outer container differs, full
            // width for menu type H and fixed width otherwise.
            if (Database.menutype == "H")
            {
                siftdetaillist.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }
            else
            {
                siftdetaillist.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }

            if (Session["language"] != null)
            {
                string lang = Session["language"].ToString().Trim();
                // The path is App_Data/<language>.xml, so a session language of "en " reads
                // App_Data/en.xml after the trim. ReadXml turns the SiftDetailsList element into a
                // table whose first row holds one column per text.
                XmlTextReader xmldoc = new XmlTextReader(Server.MapPath("~/App_Data/" + lang + ".xml"));
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file refers to.
                xmldoc.XmlResolver = null;
                DataSet ds = new DataSet();
                ds.ReadXml(xmldoc);
                xmldoc.Close();
                // Only the table count is tested, so the SiftDetailsList table and every column
                // named below must exist in the file or the indexers throw.
                if (ds.Tables.Count != 0)
                {
                    lblListofShift.Text = ds.Tables["SiftDetailsList"].Rows[0]["lblListofShift"].ToString();
                    lblmsg.Text = ds.Tables["SiftDetailsList"].Rows[0]["lblmsg"].ToString();
                    Btnadd.Text = ds.Tables["SiftDetailsList"].Rows[0]["cmdbtnadd"].ToString();
                    BtnDel.Text = ds.Tables["SiftDetailsList"].Rows[0]["cmdbtnDel"].ToString();
                    Button1.Text = ds.Tables["SiftDetailsList"].Rows[0]["cmdclose"].ToString();
                    // Header texts are assigned by column position 0 to 5, so reordering the
                    // grid's columns in markup changes which header gets which text.
                    Grid1.Columns[0].HeaderText = ds.Tables["SiftDetailsList"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["SiftDetailsList"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["SiftDetailsList"].Rows[0]["Grid1.Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds.Tables["SiftDetailsList"].Rows[0]["Grid1.Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = ds.Tables["SiftDetailsList"].Rows[0]["Grid1.Columns4"].ToString();
                    Grid1.Columns[5].HeaderText = ds.Tables["SiftDetailsList"].Rows[0]["Grid1.Columns5"].ToString();


                }
            }

            this.Title = "Brightway-ShiftDetails List";
            // Response.Redirect with one argument ends the request, so the labels set above are
            // never sent to a user without a uid.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            
            Binddata();
            // Binddata runs before CheckRights here, so the shift query executes even for a user
            // who is then sent to welcome.aspx.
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
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()) + "");
        if (dt.Rows.Count > 0)
        {
            string token = "";
            int rightId = 7;
            bool hasRight = false;
            object ch;
            string per = dt.Rows[0]["per"].ToString();
            // Characters build a token until a comma, which compares the token with rightId and
            // clears it. For example, "3,7,12," yields 3, 7 and 12, and the 7 sets hasRight. Only
            // a token followed by a comma is compared, and Trim drops whitespace characters.
            for (int i = 0; i < per.Length; i++)
            {
                ch = per[i];
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";

                }
                else
                {
                    token = token + (ch.ToString().Trim());

                }
            }
            if (hasRight == true)
            {
                return;
            }
            else
            {
                Response.Redirect("welcome.aspx");
            }

        }




    }
    /// <summary>
    /// With no rows, the grid is bound to null so that rows from an earlier bind are cleared.
    /// </summary>
    public void Binddata()
    {
        DataTable dt;
        dt = TelreVo.BusinessObject.SelectMst_ShiftAll();
        if (dt.Rows.Count > 0)
        {
            Grid1.DataSource = dt;
            Grid1.DataBind();
        }
        else
        {
            dt = null;
            Grid1.DataSource = dt;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";
        }
    }



    protected void Btnadd_Click(object sender, EventArgs e)
    {
        Response.Redirect("SiftDetails.aspx?RowId=0");
    }

    protected void BtnDel_Click(object sender, EventArgs e)
    {
        // x is the checked row's DataKey, used as the ShiftId, and y is the value DeleteMst_Shift
        // returns.
        int x, y;
        string strrs;
        foreach (GridViewRow row in Grid1.Rows)
        {
            System.Web.UI.WebControls.CheckBox rdo = (System.Web.UI.WebControls.CheckBox)row.FindControl("cbRows");
            if (rdo.Checked == true)
            {
                x = Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                // Any employee whose Shiftcode matches this shift's code stops the whole loop with
                // an alert. Shifts deleted earlier in the loop stay deleted, later checked rows
                // are skipped, and the grid is not rebound.
                DataTable dts1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  Shiftcode from mst_employee  where Shiftcode=(select Shiftcode from dbo.mst_shift where ShiftId=" + x + ")");
                if (dts1.Rows.Count > 0)
                {
                    Label2.Text = "Some record are used can not be deleted.";
                    strrs = "<script> alert('Message: This Shift Can\\'t be Delete')</script>";
                    Page.RegisterStartupScript("vv", strrs);
                    return;
                }
                else
                {
                    y = TelreVo.BusinessObject.DeleteMst_Shift(x);
                    // Only a return of 0 sets the success text; any other value leaves Label2
                    // unchanged.
                    if (y == 0)
                    {
                        Label2.Text = "This Record Deleted Successfully";
                    }
                }
            }
        }

        // Rebinding after the loop removes the deleted shifts from the grid shown on this
        // postback.
        Binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("UploadShift.aspx");
    }
}
