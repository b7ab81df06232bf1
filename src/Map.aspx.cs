/*
 * Shows punch locations with photos as map markers for the employees listed in temp_empid, over a
 * date range kept in session. On first load, Page_Load fills the date boxes and the marker
 * repeater from Session["rptfrdt"] and Session["rpttodt"], then fills the employee dropdown from
 * the branches in Session["Branch_per"]. Choosing an employee writes the edited dates back to
 * session and reloads the markers, either for every listed employee or only the chosen one.
 * GetData runs each marker query on the connection string in Session["con"].
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;


public partial class Map : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the layout class is set each time: "H"
        // gives the full-width container-fluid class, and any other value gives the fixed
        // container.
        if (Database.menutype == "H")
        {
            map123.Attributes.Add("class", "container-fluid");
        }
        else
        {
            map123.Attributes.Add("class", "container");

        }
       
        if (!IsPostBack)
        {
            // Session dates are MM/dd/yyyy, which the SQL parses with style 101. The box shows
            // them swapped to dd/MM/yyyy, so "03/15/2024" becomes "15/03/2024". A session value
            // shorter than 10 characters makes Substring throw here, outside the try.
            txtdate.Text = Session["rptfrdt"].ToString().Substring(3, 2) + "/" + Session["rptfrdt"].ToString().Substring(0, 2) + "/" + Session["rptfrdt"].ToString().Substring(6, 4);
            txttodate.Text = Session["rpttodt"].ToString().Substring(3, 2) + "/" + Session["rpttodt"].ToString().Substring(0, 2) + "/" + Session["rpttodt"].ToString().Substring(6, 4);
          

            try
            {
                // The FOR XML PATH cross apply turns the binary ImageData into base64 text for the
                // markers. The date filter compares the MM/dd/yyyy values as dates.
                DataTable data = GetData("  select " +
 " baze64 as ImageData," +
 " convert(char(10), punchdatetime,103) as date1," +
 " convert(char(5), punchdatetime,108) as time1," +
 " Empname as Name," +
 " lan as  Latitude," +
" long as Longitude ," +
 " location as Description " +
" from Tran_ManualPunch_loc l " +
 " cross apply (select ImageData as '*' for xml path('')) T (baze64), " +
  " mst_employee e,temp_empid s " +
 "  where  e.empid=s.empid and " +
 " convert(datetime,convert(char(10), punchdatetime,101),101) between convert(datetime,@frdt,101) and convert(datetime,@todt,101) " +
 "  and e.cardno=l.cardno " +
 " and len(ImageData)>5 and " +
  " lan is not NULL and " +
 " long is not NULL ",
                    new SqlParameter("@frdt", Session["rptfrdt"].ToString()),
                    new SqlParameter("@todt", Session["rpttodt"].ToString()));
                // Each row gives the repeater one marker: a base64 image, a dd/mm/yyyy date (style
                // 103), an hh:mm time (style 108), the name, the coordinates and the location
                // text.
                rptMarkers.DataSource = data;
                rptMarkers.DataBind();
          
            }

            catch (Exception ex)
            {
                // Redirect ends the response, so when the marker load fails the employee dropdown
                // below is never filled.
                Response.Redirect("default.aspx");
            }

            string branch_per = Session["Branch_per"].ToString();

            string query;
           
                // Branch_per is placed into the IN list as it stands, so it has to be a
                // comma-separated list of ids. The leading row with empid 0 is the Select All
                // choice. ORDER BY applies to the whole union, so that row sorts first as long as
                // the real ids are positive.
                query = " Select 0 as empid, 'Select All' as empname union all "  
                                + " SELECT empid, empname+'/'+empcode as empname from "
                                + " mst_employee where "
                                + " BranchId in(" + branch_per
                                + ") Order by "
                                + " empid";


                DataTable myDataTable;

                string strCon = System.Web.HttpContext.Current.Session["con"].ToString();

                
                myDataTable = Database.ExecuteTextDataTable(strCon,
                 query);

                cbodeptname.DataSource = myDataTable;

                cbodeptname.DataTextField = "empname";
                // The value 0 is what cbodeptname_SelectedIndexChanged tests for to drop the
                // employee filter.
                cbodeptname.DataValueField = "empid";

                cbodeptname.DataBind();
          


        }
    }

    /// <summary>
    /// Only the values travel as parameters; the SQL text arrives whole. SqlDataAdapter.Fill opens
    /// and closes the connection itself, so no explicit Open is needed.
    /// </summary>
    private DataTable GetData(string query, params SqlParameter[] parameters)
    {
        string strConnString = System.Web.HttpContext.Current.Session["con"].ToString();
        SqlCommand cmd = new SqlCommand(query);
        if (parameters != null)
        {
            cmd.Parameters.AddRange(parameters);
        }
        using (SqlConnection con = new SqlConnection(strConnString))
        {
            using (SqlDataAdapter sda = new SqlDataAdapter())
            {
                cmd.Connection = con;
                sda.SelectCommand = cmd;
                using (DataTable dt = new DataTable())
                {
                    sda.Fill(dt);
                    return dt;
                }
            }
        }
    }

    protected void cbodeptname_SelectedIndexChanged(object sender, EventArgs e)
    {
         string  strMessage;

         try
         {
             DataTable data;

             // Reverses the Page_Load swap: a box value of "15/03/2024" is stored as "03/15/2024",
             // so the SQL reads it as 15 March, and a later first load shows "15/03/2024" again.
             // Text shorter than 10 characters throws here and lands in the catch.
             Session["rptfrdt"] = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
             Session["rpttodt"] = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

             // "0" is the Select All row, and its query is the same as the one in Page_Load,
             // matching every employee in temp_empid.
             if (cbodeptname.SelectedValue.ToString().Trim() == "0")
             {
                 data = GetData("  select " +
  " baze64 as ImageData," +
  " convert(char(10), punchdatetime,103) as date1," +
  " convert(char(5), punchdatetime,108) as time1," +
  " Empname as Name," +
  " lan as  Latitude," +
 " long as Longitude ," +
  " location as Description " +
 " from Tran_ManualPunch_loc l " +
  " cross apply (select ImageData as '*' for xml path('')) T (baze64), " +
   " mst_employee e,temp_empid s " +
  "  where  e.empid=s.empid and " +
  " convert(datetime,convert(char(10), punchdatetime,101),101) between convert(datetime,@frdt,101) and convert(datetime,@todt,101) " +
  "  and e.cardno=l.cardno " +
  " and len(ImageData)>5  and " +
   " lan is not NULL and " +
 " long is not NULL ",
                     new SqlParameter("@frdt", Session["rptfrdt"].ToString()),
                     new SqlParameter("@todt", Session["rpttodt"].ToString()));
             }
             else
             {
                 // Same query with e.empid=@empid added, so only the chosen employee's punches are
                 // returned.
                 data = GetData("  select " +
" baze64 as ImageData," +
" convert(char(10), punchdatetime,103) as date1," +
" convert(char(5), punchdatetime,108) as time1," +
 " Empname as Name," +
 " lan as  Latitude," +
" long as Longitude ," +
 " location as Description " +
" from Tran_ManualPunch_loc l " +
" cross apply (select ImageData as '*' for xml path('')) T (baze64), " +
 " mst_employee e,temp_empid s " +
 "  where  e.empid=s.empid and " +
" convert(datetime,convert(char(10), punchdatetime,101),101) between convert(datetime,@frdt,101) and convert(datetime,@todt,101) " +
 "  and e.cardno=l.cardno " +
 " and len(ImageData)>5 and e.empid=@empid and " +
  " lan is not NULL and " +
 " long is not NULL ",
                     new SqlParameter("@frdt", Session["rptfrdt"].ToString()),
                     new SqlParameter("@todt", Session["rpttodt"].ToString()),
                     new SqlParameter("@empid", cbodeptname.SelectedValue.ToString()));
             }
             rptMarkers.DataSource = data;
             rptMarkers.DataBind();

            // The repeater is already bound to the empty table, so the map shows no markers and
            // the script only adds the alert.
            if(data.Rows.Count <= 0)
             {
                             strMessage =
                "<script> alert('Message:  No Data Found')</script>";
                            // Both alerts use the key "vv", and RegisterStartupScript adds only
                            // one script per key per page.
                            this.Page.RegisterStartupScript("vv", strMessage);
                            return;

             }


         }


         catch (Exception ex)
         {
             // Binding null clears any markers left over from an earlier load before the error
             // alert is shown.
             rptMarkers.DataSource = null;
             rptMarkers.DataBind();
             strMessage =
                "<script> alert('Message:  Unable to load data')</script>";
             this.Page.RegisterStartupScript("vv", strMessage);
         }

    }
}
