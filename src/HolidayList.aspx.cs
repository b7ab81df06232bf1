/*
 * Shows the holiday list page: on the first request it styles the layout, loads label and
 * grid-header texts from a per-language XML file, sends users without a session id to
 * Default.aspx, fills the grid and then checks permission 10. Binddata reads Mst_Holiday with
 * dates formatted as dd/mm/yyyy and, for Persian, converts each grid cell to a Persian date.
 * Checked rows are deleted through TelreVo.BusinessObject and the grid is rebound; the Add and
 * Close buttons only redirect.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
 
using Microsoft.Reporting.WebForms;
using System.Web.UI.HtmlControls;
using Aspose.Excel;
 

public partial class HolidayList : System.Web.UI.Page
{
    /// <summary>
    /// Typed view of the request's profile, cast from Context.Profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed view of the running application object, cast from Context.ApplicationInstance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // No-cache makes a revisited page reload and show current holiday rows.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!(IsPostBack))
        {
            // Both branches set the same header class; menutype "H" only switches the outer
            // wrapper to full width.
            if (Database.menutype == "H")
            {
                Holidaylist.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                Holidaylist.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }

            if (Session["language"] != null)
            {
                // The session language names the file, so "Persian" reads ~/App_Data/Persian.xml.
                string TheSelected= Session["language"].ToString().Trim();
                System.Xml.XmlTextReader w = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/"+ TheSelected + ".xml"));
                System.Data.DataSet ww = new DataSet();
                ww.ReadXml(w); w.Close();
                if (ww.Tables.Count != 0)
                {
                    // All texts come from the first row of the HolidayList table; header indexes 0
                    // to 2 must match the grid's column order.
                    lblListofHoliday.Text = ww.Tables["HolidayList"].Rows[0]["lblListofHoliday"].ToString();
                    BtnAdd.Text = ww.Tables["HolidayList"].Rows[0]["cmdadd"].ToString();
                    BtnCancel.Text = ww.Tables["HolidayList"].Rows[0]["cmdcancel"].ToString();
                    Button1.Text = ww.Tables["HolidayList"].Rows[0]["cmdclose"].ToString();
                    Grid1.Columns[0].HeaderText=ww.Tables["HolidayList"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ww.Tables["HolidayList"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ww.Tables["HolidayList"].Rows[0]["Grid1.Columns2"].ToString();


                 }
            }

            // The login check comes after localization but before any database call that reads the
            // session.
            if ((this.Session["uid"] == null))
            {
                this.Response.Redirect("Default.aspx");
                return;
            }
            this.Binddata();
            this.CheckRights();
        }
    }
    
    private void CheckRights()
    {
        int userId = Convert.ToInt32(Session["uid"].ToString().Trim());
        // If no user row is found, the method returns without redirecting.
        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), ("Select * from  Mst_user Where  User_Id=" + userId.ToString()));
        if ((dt.Rows.Count > 0))
        {
            String token = "";
            int rightId = 10;
            bool hasRight = false;
            char c;
            String per = dt.Rows[0]["per"].ToString();
            // Characters are gathered into a token until a comma ends it; only tokens ended by a
            // comma are compared, so "3,10," grants right 10 but "3,10" does not.
            for (int i = 0; (i < per.Length); i = (i + 1))
            {
                c = per[i];
                if ((c.ToString() == ","))
                {
                    if ((rightId == Convert.ToInt32(token)))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    token = (token + c.ToString().Trim());
                }
            }
            if (hasRight)
            {
                return;
            }
            this.Response.Redirect("Welcome.aspx");
        }
    }


    public void Binddata()
    {
        // Style 103 gives dd/mm/yyyy text; rows are sorted newest year first, then by date
        // ascending within each year.
        DataTable ds = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), @"SELECT [HolidayId],[HolidayName],convert(char(10),[HolidayDate],103) as [HolidayDate]  FROM dbo.[Mst_Holiday]    Order by YEAR(HolidayDate) DESC ,HolidayDate ");
        if (ds.Rows.Count > 0)
        {
            Grid1.DataSource = ds;
            Grid1.DataBind();


            if ((Session["language"] as string) == "Persian")
            {
                for (int i = 0; i <= Grid1.Rows.Count - 1; i++)
                {
                    string xx = Grid1.Rows[i].Cells[2].Text;
                    DateTime date1;
                    // Characters 0-1 hold the day, 3-4 the month and 6-9 the year; they are
                    // reordered month/day/year before being parsed under the current culture.
                    date1 = DateTime.Parse(xx.Substring(3, 2) + "/" + xx.Substring(0, 2) + "/" + xx.Substring(6, 4));
                    Grid1.Rows[i].Cells[2].Text = Database.getPersianDate(date1);
                }
            }
        }   
        else
        { 
            ds = null;
            Grid1.DataSource = ds;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";
        }
     
    }



    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Holiday.aspx?RowId=0");
    }
    protected void BtnCancel_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gvRow in Grid1.Rows)
        {
            CheckBox CheckBox1 = (CheckBox)gvRow.FindControl("cbRows");

            // Each checked row's key comes from the grid's DataKeys at the same row index.
            if (CheckBox1.Checked)
            {
                int Sal_id = Convert.ToInt32(Grid1.DataKeys[gvRow.RowIndex].Value);

                int a = TelreVo.BusinessObject.DeleteMst_Holiday(Sal_id);
             }
        }
        // Rebinding after the deletes keeps removed holidays off the grid.
        this.Binddata();

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");

    }

    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Binddata();
    }
}
