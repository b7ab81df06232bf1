/*
 * Lets a user pick one master-data report with option buttons, stores the choice in session and
 * redirects to the report viewer page for the session language. On first load, it sets the
 * container layout from Database.menutype and reads label and button texts from an XML file under
 * App_Data. It then runs CheckRights for page id 41. cmdsave_Click and btnClose_Click only write
 * session values and redirect.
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
public partial class Master : System.Web.UI.Page
{
    /// <summary>
    /// Access requires 41 as a comma-terminated token of the per column. For example, "3,41,"
    /// passes and "3,41" redirects to welcome.aspx. An empty token between commas makes
    /// Convert.ToInt32 throw. With no matching Mst_user row, the check is skipped and the page
    /// stays open.
    /// </summary>
    private void CheckRights()
    {
        DataTable tblrights = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");

        if (tblrights.Rows.Count > 0)
        {
            string strrights = "";
            int pageid = 41;
            bool flgrights = false;
            object ch;
            string strper = Convert.ToString(tblrights.Rows[0]["per"]);
            for (int i = 0; i < strper.Length; i = i + 1)
            {
                ch = strper[i];

                if (ch.ToString() == ",")
                {

                    if (pageid == Convert.ToInt32(strrights))
                    {
                        flgrights = true;
                    }
                    strrights = "";
                }
                else
                {
                    strrights = strrights + ch.ToString().Trim();
                }

            } // for loop closed

            if (flgrights == false)
            {

                Response.Redirect("welcome.aspx");
            }

        }


    }
    
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!(IsPostBack))
        {
            // Menutype "H" gives the full-width container-fluid wrapper; any other value gives the
            // fixed-width container.
            if (Database.menutype == "H")
            {
                master12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                master12.Attributes.Add("class", "container");
            }
            // Without a language in session, no XML is read and the designer texts stay.
            if (Session["language"] != null)
            {
                string st;
                st = Session["language"].ToString().Trim();
                // The session language names the file, so Danish reads ~/App_Data/Danish.xml; a
                // missing file makes ReadXml throw.
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + st + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();
                // Texts come from the first row of the Master table. If the file yields no tables,
                // the designer texts stay. If it has tables but none named Master,
                // ds.Tables["Master"] is null and these lines throw.
                if (ds.Tables.Count != 0)
                {

                    lblMasterReport.Text = ds.Tables["Master"].Rows[0]["lblMasterReport"].ToString();
                    lblSelectReport.Text = ds.Tables["Master"].Rows[0]["lblSelectReport"].ToString();
                    Label1.Text = ds.Tables["Master"].Rows[0]["lblcompany"].ToString();
                    Label2.Text = ds.Tables["Master"].Rows[0]["lblbranch"].ToString();
                    Label3.Text = ds.Tables["Master"].Rows[0]["lblshiftdetails"].ToString();
                    Label4.Text = ds.Tables["Master"].Rows[0]["lblemployee"].ToString();
                    Label5.Text = ds.Tables["Master"].Rows[0]["lblleavetype"].ToString();
                    Label6.Text = ds.Tables["Master"].Rows[0]["lbldesignation"].ToString();
                    Label7.Text = ds.Tables["Master"].Rows[0]["lbldepartment"].ToString();
                    Label8.Text = ds.Tables["Master"].Rows[0]["lblHoliday"].ToString();
                  
                    cmdsave.Text = ds.Tables["Master"].Rows[0]["cmdshowreport"].ToString();
                    cmdcancel.Text = ds.Tables["Master"].Rows[0]["cmdcancel"].ToString();
                }
            }
             
            // Localization runs before the rights check; a redirect from CheckRights ends the
            // request and discards that work.
            CheckRights();
        }
    }

    /// <summary>
    /// Each option is tested on its own, so if several are checked the last tested wins, with
    /// Employee last of all. If none is checked, ReportName keeps its earlier session value.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        Session["pagename"] = "Master.aspx";
        if (optDepartment.Checked == true)
        {
            Session["ReportName"] = "Department";
        }
        if (optDesignation.Checked == true)
        {
            Session["ReportName"] = "Desgnation";
        }

        if (optBranch.Checked == true)
        {
            Session["ReportName"] = "Branch";
        }

        if (optShiftDetails.Checked == true)
        {
            Session["ReportName"] = "ShiftDetail";
        }

        if (optCompany.Checked == true)
        {
            Session["ReportName"] = "Company";
        }


        if (optHoliday.Checked == true)
        {
            Session["ReportName"] = "Holiday";
        }


        if (optLeaveType.Checked == true)
        {
            Session["ReportName"] = "LeaveType";
        }

        if (optEmployee.Checked == true)
        {
            Session["ReportName"] = "Employee";
        }







        // Names are compared exactly and case-sensitively, and vietnamese is lowercase here. For a
        // language not listed, or none, there is no redirect: the page just posts back with
        // ReportName already set.
        if (Convert.ToString(Session["language"]) == "English")
        {
            Response.Redirect("ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Danish")
        {
            Response.Redirect("Danish_ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Swedish")
        {
            Response.Redirect("Swedish_ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Thai")
        {
            Response.Redirect("Thai_ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Persian")
        {
            Response.Redirect("Persian_ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Arabic")
        {
            Response.Redirect("Arabic_ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Turkish")
        {
            Response.Redirect("Turkish_ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "vietnamese")
        {
            Response.Redirect("ReportViewer_vietnamese.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Norwegian")
        {
            Response.Redirect("Norwegian_ReportViewer.aspx");
        }
        else if (Convert.ToString(Session["language"]) == "Spanish")
        {
            Response.Redirect("ReportViewer_Spanish.aspx");
        }
        
    }



    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }



}
