/*
 * Serves a GPS punch report page. On first load it writes stored punch photos from the database to
 * per-database files, applies the session language to the labels, checks the user's right, and
 * fills cascading check lists for company, branch, department, designation and employee. The list
 * handlers chain fillBranch, Filldepartment and fillemployee, so each narrower list is requeried
 * from the selections above it; the fields qry1–qry4 carry the SQL filter fragments between those
 * steps. cmdShowReport_Click turns the selections into temp_empid rows and pairs each card's
 * punches for the day into GprReportRowData with a duration and a haversine distance. It then puts
 * the report name and dates in Session and sends the browser to a viewer page that matches
 * Session["language"]. Dates travel as dd/MM/yyyy text and are rebuilt by character position, so
 * every step depends on that layout.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.IO;
using System.Data.SqlClient;

using System.Xml;

public partial class GpsReport : System.Web.UI.Page
{    public string qry1;
     /// <summary>
     /// qry1 to qry4 are scratch space for a single request. Each list builder overwrites them with
     /// "in(...)" fragments, and the query that follows joins them in order. Fragments that start
     /// with "and" go after a fixed predicate. Page_Load's qry1 starts bare because it comes
     /// straight after a trailing "and". ASP.NET builds a new page object for every request, so
     /// these fields start out empty on each postback.
     /// </summary>
     public string qry2;
     public string qry3;
     /// <summary>
     /// qry4 plays several roles. In fillemployeeDesig and the report click it is a designation
     /// filter. In Page_Load it is the always-true "empid=empid" filler. In fillemployee it stays
     /// empty.
     /// </summary>
     public string qry4 = "";
     /// <summary>
     /// Turns the text into its UTF-8 bytes and returns them as Base64, and Decryptdata reverses
     /// this, so a value round-trips through the pair unchanged. The array made on the first line
     /// is replaced by the GetBytes result, whose length is the UTF-8 byte count, not the character
     /// count. Example: "AB" becomes bytes 65 and 66, then "QUI=".
     /// </summary>
     private string Encryptdata(string password)
     {
         string strmsg = string.Empty;
         byte[] encode = new byte[password.Length];
         encode = System.Text.Encoding.UTF8.GetBytes(password);
         strmsg = Convert.ToBase64String(encode);
         return strmsg;
     }
     /// <summary>
     /// Base64-decodes the text to bytes, asks the UTF-8 decoder how many characters they form,
     /// then fills a char array of exactly that size and builds the string from it.
     /// Convert.FromBase64String throws FormatException on text that is not valid Base64, so
     /// callers must pass values produced by Encryptdata.
     /// </summary>
     private string Decryptdata(string encryptpwd)
     {
         string decryptpwd = string.Empty;
         UTF8Encoding encodepwd = new UTF8Encoding();
         Decoder Decode = encodepwd.GetDecoder();
         byte[] todecode_byte = Convert.FromBase64String(encryptpwd);
         int charCount = Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
         char[] decoded_char = new char[charCount];
         Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
         decryptpwd = new String(decoded_char);
         return decryptpwd;
     }
     /// <summary>
     /// Doubles every single quote so the value can sit inside a '...' SQL literal, and turns null
     /// into an empty string. Example: it's becomes it''s.
     /// </summary>
     private static string SqlText(string value)
     {
         return value == null ? "" : value.Replace("'", "''");
     }
     /// <summary>
     /// Reads licence data from the newest config row. It first tries to add the Totalemployee
     /// column and store an encoded fixed value in it. When the column already exists, the ALTER
     /// throws and the catch skips the update as well. It then decodes Totalemployee into
     /// Session["users"] and FDate into a date. More than 365 whole days since FDate sends the user
     /// to welcome.aspx, and an empty config table sends them to Licence.aspx. Errors from absent
     /// columns or unreadable dates are swallowed by the outer catch.
     /// </summary>
     private void checklic()
     {
         try
         {
                 try
     {
         Database.ExecuteText(Session["con"].ToString(), "Alter table  config Add    Totalemployee varchar(200)");

         // The update has no WHERE clause, so every config row gets the same encoded value. It
         // runs only when the ALTER above succeeded, because a failing ALTER jumps straight to the
         // catch.
         Database.ExecuteText(Session["con"].ToString(), "update dbo.Config  set  Totalemployee='" + Encryptdata("500") + "'");
     }
     catch (Exception ex)
     {

     }


         {
            
             // The MAX(Id) subquery picks the row with the highest Id, so only the newest config
             // record counts.
             DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  * from  config  where ID=(select MAX(Id) from config)");
             if (dt.Rows.Count > 0)
             {
                 // Session["users"] receives the decoded Totalemployee text with leading and
                 // trailing spaces removed.
                 Session["users"] = Decryptdata(dt.Rows[0]["Totalemployee"].ToString()).Trim();

                 // FDate is stored in the same Base64 form, and DateTime.Parse reads the decoded
                 // text under the server's culture settings.
                 DateTime systemdate = DateTime.Parse(Decryptdata(dt.Rows[0]["FDate"].ToString()));
                 DateTime currdate = DateTime.Now;

                 // Days is the whole-day part of the span, so 365 days and 23 hours still passes.
                 // An FDate later than now gives a negative diff and also passes.
                 int diff = currdate.Subtract(systemdate).Days;

                 if (diff > 365)
                 {
                     Response.Redirect("welcome.aspx");
                 }

             }
             else
             {
                 Response.Redirect("Licence.aspx");
             }
         }
         }
         catch (Exception ex)
         {
         }
     }
    /// <summary>
    /// All the work happens only on the first request. On postbacks nothing here runs, and
    /// refilling the lists is left to the event handlers. The order matters: CheckRights can
    /// redirect before any list is queried, and the date boxes are set before a report can read
    /// them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {


        Title = "Report-> GPS Report";
        // NoCache tells the browser and proxies not to reuse a stored copy, so returning to the
        // page asks the server again.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            // Database.menutype sets the layout class of gps12: "H" gives container-fluid, and any
            // other value gives container.
            if (Database.menutype == "H")
            {
                gps12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                gps12.Attributes.Add("class", "container");
            }

            try
            {
                try
                {
                    // The photo folder is named after the Initial Catalog in the session
                    // connection string, so each database gets its own subfolder under ~/GPSPUNCH.
                    // Directory.CreateDirectory is called only when that folder does not yet
                    // exist.
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());
                    string dataBaseName = builder.InitialCatalog;

                    string filePath1 = Server.MapPath("~/GPSPUNCH/" + dataBaseName);
                    if (!System.IO.Directory.Exists(filePath1))
                    {
                        Directory.CreateDirectory(filePath1);

                    }

                }
                catch (Exception ex)
                { }
                // Exports stored punch photos for one fixed year and month, taking rows of
                // Tran_ManualPunch_loc that still have ImageData, newest id first. For each row
                // the bytes go to ~/GPSPUNCH/<database>/<id>.Jpg. The row is then updated to clear
                // ImageData and to store that relative path in imagepath. Cleared rows drop out of
                // the filter, so later loads export only what is left. Any failure ends the loop
                // silently and the page carries on.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " select id,ImageData from Tran_ManualPunch_loc  where ImageData is not null  and year(punchdatetime)=2021  and month(punchdatetime)=5  order by id desc ");
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        // The WHERE clause excludes NULL ImageData, so the byte-array cast never
                        // meets DBNull.
                        Byte[] bytes = (Byte[])(dt.Rows[i]["ImageData"]);

                        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());
                        string dataBaseName = builder.InitialCatalog;

                        // Server.MapPath gives the disk path to write to, while filePath1 keeps
                        // the app-relative "~/" form that is stored in imagepath. Example: id 57
                        // in catalog X gives ~/GPSPUNCH/X/57.Jpg.
                        string filePath = Server.MapPath("~/GPSPUNCH/" + dataBaseName + "/" + dt.Rows[i]["id"].ToString().Trim() + ".Jpg");
                        // WriteAllBytes replaces any file that already exists under the same id.
                        File.WriteAllBytes(filePath, bytes);
                        string filePath1 = "~/GPSPUNCH/" + dataBaseName + "/" + dt.Rows[i]["id"].ToString().Trim() + ".Jpg";
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update Tran_ManualPunch_loc  set  ImageData=null,ImeiNo=1,imagepath='" + filePath1 + "' where  id = " + dt.Rows[i]["id"].ToString().Trim());

                    }
                }
            }
            catch (Exception ex)
            {
 
            }

            // Label texts come from ~/App_Data/<language>.xml, loaded into a DataSet. The XML must
            // produce a Gpsreport table whose first row has every column named below, or the
            // lookup throws, and nothing in Page_Load catches that. Without a language in Session,
            // the labels keep their markup texts.
            if (Session["language"] != null)
            {
                string language = Session["language"].ToString().Trim();
                XmlTextReader xmllan = new XmlTextReader(Server.MapPath("~/App_Data/" + language + ".xml"));
                DataSet ds = new DataSet();
                // ReadXml builds the tables from the element structure. Only the first row of the
                // Gpsreport table is used for the labels.
                ds.ReadXml(xmllan);
                xmllan.Close();

                if (ds.Tables.Count != 0)
                {
                    lblGpsDailyReport.Text = ds.Tables["Gpsreport"].Rows[0]["lblGpsDailyReport"].ToString();
                    lblReportDate.Text = ds.Tables["Gpsreport"].Rows[0]["lblReportDate"].ToString();
                    lblSelectionBy.Text = ds.Tables["Gpsreport"].Rows[0]["lblSelectionBy"].ToString();
                    chknewwindow.Text = ds.Tables["Gpsreport"].Rows[0]["chknewwindow"].ToString();
                    Label1.Text = ds.Tables["Gpsreport"].Rows[0]["todate"].ToString();
                    
                    lblCompanySelectAllDeSelectAll.Text = ds.Tables["Gpsreport"].Rows[0]["lblcompanyselectalldeselectall"].ToString();
                    lblBranchSelectAllDeSelectAll.Text = ds.Tables["Gpsreport"].Rows[0]["lblBranchSelectAllDeSelectAll"].ToString();
                    lblDepartmentSelectAllDeSelectAll.Text = ds.Tables["Gpsreport"].Rows[0]["lblDepartmentSelectAllDeSelectAll"].ToString();
                    lblDesignationSelectAllDeSelectAll.Text = ds.Tables["Gpsreport"].Rows[0]["lblDesignationSelectAllDeSelectAll"].ToString();
                    lblEmployeeSelectAllDeSelectAll.Text = ds.Tables["Gpsreport"].Rows[0]["lblEmployeeSelectAllDeSelectAll"].ToString();
                    lblAllCompany.Text = ds.Tables["Gpsreport"].Rows[0]["lblAllCompany"].ToString();
                    lblFewCompany.Text = ds.Tables["Gpsreport"].Rows[0]["lblFewCompany"].ToString();
                    lblAllBranch.Text = ds.Tables["Gpsreport"].Rows[0]["lblAllBranch"].ToString();
                    lblFewBranch.Text = ds.Tables["Gpsreport"].Rows[0]["lblFewBranch"].ToString();
                    lblAllDepartment.Text = ds.Tables["Gpsreport"].Rows[0]["lblAllDepartment"].ToString();
                    lblFewDepartment.Text = ds.Tables["Gpsreport"].Rows[0]["lblFewDepartment"].ToString();
                    lblAllDesignation.Text = ds.Tables["Gpsreport"].Rows[0]["lblAllDesignation"].ToString();
                    lblFewDesignation.Text = ds.Tables["Gpsreport"].Rows[0]["lblFewDesignation"].ToString();
                    lblAllemployee.Text = ds.Tables["Gpsreport"].Rows[0]["lblAllemployee"].ToString();
                    lblFewEmployee.Text = ds.Tables["Gpsreport"].Rows[0]["lblFewEmployee"].ToString();
                   
                    lblSelectReport.Text = ds.Tables["Gpsreport"].Rows[0]["lblselectreport"].ToString();
                    lblRoutingDistanceReport.Text = ds.Tables["Gpsreport"].Rows[0]["lblRoutingDistanceReport"].ToString();
                    lblRoutingWorkingHrsReport.Text = ds.Tables["Gpsreport"].Rows[0]["lblRoutingWorkingHrsReport"].ToString();
                    lblGpsReportWithPhoto.Text = ds.Tables["Gpsreport"].Rows[0]["lblGpsReportWithPhoto"].ToString();
                    
                    cmdShowReport.Text = ds.Tables["Gpsreport"].Rows[0]["cmdShowReport"].ToString();
                    btnClose.Text = ds.Tables["Gpsreport"].Rows[0]["btnClose"].ToString();
                }

            }
            // CheckRights runs before the uid check below because it simply returns for a missing
            // uid instead of redirecting. The Default.aspx redirect just below handles that case.
            CheckRights();
            // Both date boxes start at today's date in dd/MM/yyyy, the layout that
            // cmdShowReport_Click slices by character position.
            txtdate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            txttodate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            string com = "";
            // Company_per must be present in Session. It is a comma list of company ids placed
            // straight into IN(...). When it is empty, the company list is never bound, and later
            // few-company filters end up as in(NULL).
            if (Session["Company_per"].ToString().Length > 0)
            {
                com = Session["Company_per"].ToString();
                DataTable dt3 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + com + ")  order By CompanyId ");
                chkcompanylist.DataSource = dt3;
                // DataTextField and DataValueField take column names by position: the second
                // column is shown and the first becomes the value. Every list on this page follows
                // the same rule, so the column order of each SELECT matters.
                chkcompanylist.DataTextField = dt3.Columns[1].ToString();
                chkcompanylist.DataValueField = dt3.Columns[0].ToString();
                chkcompanylist.DataBind();
            }


            // A missing or empty Branch_per becomes "0", so the branch query reads "in(0)". The
            // missing case also writes "0" back to Session for later handlers.
            string branch = "";
            if (Session["Branch_per"] != null)
            {
                branch = Session["Branch_per"].ToString();
                if (branch.Length == 0)
                    branch = "0";
            }
            else
            {
                Session["Branch_per"] = "0";
                branch = "0";
            }
            string strsqlbranch = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + branch + ") Order By  Branch_Name ";



            DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strsqlbranch);
            Chkshiftlist.DataSource = dt1;
            Chkshiftlist.DataTextField = dt1.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt1.Columns[0].ToString();
            Chkshiftlist.DataBind();


            // A department is offered only when some employee in the permitted branches belongs to
            // it. Designations below are not filtered at all.
            DataTable dt4 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + branch + ")) order by dept_name");
            chkdepartmentlist.DataSource = dt4;
            chkdepartmentlist.DataTextField = dt4.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt4.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // "Select Distinct *" depends on the table's first column serving as the value and its
            // second as the text, under the positional binding above.
            DataTable dt5 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  Order by  Desig_name");
            ChkDesignationList.DataSource = dt5;
            ChkDesignationList.DataTextField = dt5.Columns[1].ToString();
            ChkDesignationList.DataValueField = dt5.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = "";
            qry2 = ""; 
            qry3 = "";


            // The employee list is enabled for the few-employee option and disabled for all
            // employees. With neither option checked it keeps its markup state.
            if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;
            }

            if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
            }


            // Company type Few

            if (FewCompany.Checked == true)
            {
                // Fragment pattern used throughout: append each selected value plus a comma, then
                // drop the last comma, or append NULL when nothing was chosen, and close the
                // bracket. Example: companies 3 and 5 give "companyid in(3,5)". No selection gives
                // "companyid in(NULL)", which no row satisfies.
                qry1 = "companyid in(";

                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
            }

            // When Allshift1 is checked, branches are limited to the selected ones. Otherwise no
            // branch fragment is added.
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {

                    if (li.Selected == true)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }
            else
            {
                qry2 = "";

            }

            // Department type few


            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected == true)
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }
            else
            {
                qry3 = "";
            }

            // qry4 becomes "empid=empid" only when all three fragments are empty. That way the
            // "and" ending the fixed part of the employee query still has a predicate after it.
            qry4 = "";
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = " empid=empid ";
            }

            try
            {
                string branch1 = "";
                // By this point the block above has already stored Branch_per in Session, so
                // branch1 is read from there.
                if (Session["Branch_per"] != null)
                {
                    branch1 = Session["Branch_per"].ToString();
                    if (branch1.Length == 0)
                        branch1 = "0";
                }
                else
                {
                    Session["Branch_per"] = "0";

                }
                // Lists employees that are active, have a ReginDate shorter than one character,
                // sit in the permitted branches and match the fragments. Each item shows the
                // lower-case name with the code in brackets, as name(code), and uses empid as its
                // value. Any SQL error leaves the list unbound.
                DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in(" + branch1 + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                chkemployeelist.DataSource = dt2;
                chkemployeelist.DataTextField = dt2.Columns[1].ToString();
                chkemployeelist.DataValueField = dt2.Columns[0].ToString();
                chkemployeelist.DataBind();

            }
            catch (Exception ex)
            {
            }


        }


    }

    /// <summary>
    /// Empties All_In_Out_Table. Then, for each card of an employee listed in Temp_EmpId, it reads
    /// that card's raw machine punches on the txtdate day in time order and writes in/out rows.
    /// After each card it runs the Update_All_In_Out_Table procedure.
    /// </summary>
    private void FillDataInAllIn_OutTable(string fdate, string tdate)
    {
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate Table  All_In_Out_Table");
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  CardNo from  dbo.mst_employee     where Empid in(select Empid from dbo.Temp_EmpId)");
        for (int z = 0; z <= dt.Rows.Count - 1; z++)
        {
            // Style 103 renders PunchDateTime as dd/mm/yyyy, the same text layout as txtdate, so
            // the comparison selects a single calendar day.
            DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select *  from   dbo.Tran_MachineRawPunch Where  CardNo='" + dt.Rows[z]["CardNo"].ToString() + "' And   convert(char(10),PunchDateTime,103)='" + SqlText(txtdate.Text) + "' Order By PunchDateTime ");
            try
            {
                if (dt1.Rows.Count > 0)
                {
                    int k = 1;
                    int m = dt1.Rows.Count;
                    // Exactly two punches also write a row with the first punch as the in time and
                    // the second as the out time.
                    if (m == 2)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + k + ",'" + dt.Rows[z]["CardNo"].ToString() + "','" + dt1.Rows[0]["PunchDateTime"].ToString() + "','" + dt1.Rows[0]["PunchDateTime"].ToString() + "','" + dt1.Rows[1]["PunchDateTime"].ToString() + "')");
                    }
                    var n = m % 2;
                    if (n == 1)
                    {
                        var d = m--;
                    }
                    int j = 0;
                    
                    for (j=1; j <= m / 2; j++)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + k + ",'" + dt.Rows[z]["CardNo"].ToString() + "','" + dt1.Rows[j]["PunchDateTime"].ToString() + "','" + dt1.Rows[j + 1]["PunchDateTime"].ToString() + "','" + dt1.Rows[j + 2]["PunchDateTime"].ToString() + "')");
                        k = k + 1;
                    }

                    if (n == 1)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime) Values(" + k + ",'" + dt.Rows[z]["CardNo"].ToString() + "','" + dt1.Rows[j + 1]["PunchDateTime"].ToString() + "','" + dt1.Rows[j + 2]["PunchDateTime"].ToString() + "')");
                    }


                }
            }
            catch (Exception ex)
            { 
            }
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(),"Exec  Update_All_In_Out_Table");
        }
    }
    /// <summary>
    /// For each select-all option that is checked, marks every item of the matching list as
    /// selected. Lists whose option is unchecked keep their current selection.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }

        if (Allshift.Checked == true)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
    }
    /// <summary>
    /// Lets a user stay on the page only when their permission list contains right 42; everyone
    /// else is sent to welcome.aspx. Users other than "emp" get the per column of their Mst_user
    /// row, and "emp" gets a fixed list. A missing Mst_user row or any other error is caught,
    /// hasRight stays false, and the redirect follows.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt;

        string per = "";
        bool hasRight = false;
        if (Session["uid"] == null)
        {
            return;
        }
        try
        {
            if (Session["uid"].ToString() != "emp")
            {

                // User_Id is compared as a number, so uid must be numeric text. Other text fails
                // the query, and the catch leaves hasRight false.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                per = dt.Rows[0]["per"].ToString();
            }
            else
            {
                per = "21,42,43,52,27";
            }
            string token = "";
            int rightId = 42;

            // Splits per by hand. Characters are added to token, and the token is tested when a
            // comma arrives. Example: "21,42,43,52,27" tests 21, 42, 43 and 52 and matches at 42;
            // the text after the last comma is never tested. Spaces are trimmed one character at a
            // time.
            foreach (var p in per)
            {
                if (p.ToString() == ",")
                {
                    int v;
                    if (int.TryParse(token, out v) && rightId == v)
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    token = token + p.ToString().Trim();
                }
            }

        }
        catch (Exception ex)
        { }

        // Response.Redirect with only a URL ends the request here, so Page_Load does not go on to
        // fill the lists.
        if (hasRight == false)
        {
            Response.Redirect("welcome.aspx");
        }



    }

    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";

        if (FewCompany.Checked == true)
        {
            qry1 = " And companyid in(";

            foreach (ListItem li in chkcompanylist.Items)
            {

                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {

            // Without the few-company option, every listed company is used, so employees stay
            // limited to the companies this user can see. An empty company list gives in(NULL) and
            // no employees.
            qry1 = " And companyid in(";

            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

        }

        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {

                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            // The same all-items fallback applies to branches, departments and designations below.
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }

        // department

        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected == true)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }


        // Designation type Few

        if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                if (li.Selected == true)
                {
                    qry4 = qry4 + li.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                qry4 = qry4 + li.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        string branch1 = "";
        try
        {
            branch1 = "";
            if (Session["Branch_per"] != null)
            {
                branch1 = Session["Branch_per"].ToString();
                if (branch1.Length == 0)
                    branch1 = "0";
            }
            else
            {
                Session["Branch_per"] = "0";

            }
            // Only active rows whose ReginDate is shorter than 8 characters are listed, and
            // Distinct drops repeated rows. When nothing comes back, the list is cleared rather
            // than left with the previous employees. An exception leaves the list as it was.
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')' as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", branch1));
            if (dt.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dt;
                chkemployeelist.DataTextField = dt.Columns[1].ToString();
                chkemployeelist.DataValueField = dt.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Requeries the employee list from the company, branch and department lists, leaving qry4
    /// empty so designation is not filtered. It is the last step of each cascade handler, so its
    /// result reflects whatever fillBranch and Filldepartment have just bound.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";


        // Company type Few


        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";

            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "And companyid in(";

            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }

        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {

                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }

        // Department type few


        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected == true)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }

        qry4 = "";

        string branch1 = "";
        try
        {
            branch1 = "";
            if (Session["Branch_per"] != null)
            {
                branch1 = Session["Branch_per"].ToString();
                if (branch1.Length == 0)
                    branch1 = "0";
            }
            else
            {
                Session["Branch_per"] = "0";

            }
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", branch1));
            if (dt.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dt;
                chkemployeelist.DataTextField = dt.Columns[1].ToString();
                chkemployeelist.DataValueField = dt.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// With the few-company option on, rebinds the branch list to the branches of the selected
    /// companies. That fragment has no leading "and" because it forms the whole WHERE clause.
    /// Otherwise it rebinds the department list from
    /// TelreVo.BusinessObject.SelectMst_DepartmentList and leaves branches alone.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked == true)
        {
            qry1 = "CompanyID in(";

            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
            try
            {
                // DataBind replaces the branch items, so earlier branch selections do not carry
                // over into the Filldepartment call that follows.
                DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") order by Branch_Name");
                Chkshiftlist.DataSource = dt2;
                Chkshiftlist.DataTextField = dt2.Columns[1].ToString();
                Chkshiftlist.DataValueField = dt2.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        else
        {
            // On this path Filldepartment, which runs next in every caller, binds the department
            // list again.
            DataTable dt1 = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt1;
            chkdepartmentlist.DataTextField = dt1.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt1.Columns[0].ToString();
            chkdepartmentlist.DataBind();

        }
    }

    /// <summary>
    /// With Allshift1 checked, lists only the departments that have employees in the selected
    /// branches; otherwise it lists every department from SelectMst_DepartmentList. With no branch
    /// selected, checkbranch stays empty, the query fails, and the catch leaves the department list
    /// unchanged.
    /// </summary>
    private void Filldepartment()
    {
        string checkbranch = "";
        if (Allshift1.Checked == true)
        {
            qry1 = "BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {

                if (li.Selected == true)
                {
                    checkbranch = checkbranch + li.Value + ",";
                }
            }
            // checkbranch closes its own bracket, which is why the query text adds one more ")"
            // after it. Example: branches 2 and 7 give "2,7)", so the text reads "BranchId in
            // (2,7)) order BY", closing both IN lists.
            if (checkbranch.Length > 1)
            {
                checkbranch = checkbranch.Remove(checkbranch.Length - 1);
                checkbranch = checkbranch + ")";
            }
            try
            {
                DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + checkbranch + ") order BY Dept_name");
                chkdepartmentlist.DataSource = dt2;
                chkdepartmentlist.DataTextField = dt2.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt2.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        else
        {
            DataTable dt1 = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dt1;
            chkdepartmentlist.DataTextField = dt1.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt1.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// Works in three stages, marked by the regions: fill temp_empid with the chosen employees,
    /// rebuild GprReportRowData for the day, then open the viewer for the session language. Errors
    /// in the first stage are swallowed, so the later stages still run with whatever temp_empid
    /// holds.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        
        try
        {
          // Adds the Remark1 column. Once the column exists, the ALTER throws and the empty catch
          // moves on, so repeat clicks just skip it.
          Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE GprReportRowData Add   Remark1 Nvarchar(500)");
        }
        catch (Exception ex)
        {
 
        }

        #region compile all checkboxes in a single query

        try
        {
            // Session["pagename"] is set to this page's name before any of the work below.
            Session["pagename"] = "Gpsreport.aspx";
            string empid1 = "";

            try
            {
                // For Persian, txtdate1 holds the user's date. Its characters 0–3, 5–6 and 8–9 go
                // to Database.getEnglishDate, and the result replaces txtdate as dd/MM/yyyy. Text
                // shorter than ten characters makes Substring throw, and the user sees the date
                // alert instead.
                if (Session["language"] == "Persian")
                {

                    txtdate.Text = Database.getEnglishDate(((TextBox)txtdate1).Text.Substring(0, 4), ((TextBox)txtdate1).Text.Substring(5, 2), ((TextBox)txtdate1).Text.Substring(8, 2), "dd/MM/yyyy");

                }
            }
            catch (Exception ex)
            {
                string strScript = "<script> alert('Message: Please select Date')</script>";
                Page.RegisterStartupScript("vv", strScript);

                return;
            }

            int c = Convert.ToInt32(txtdate.Text.Substring(0, 2));
            c = c + 1;

            //Emplist

            if (optFewEmployee.Checked == true)
            {
                // With the few-employee option, the selected empids are joined with "|" after each
                // one, for example "1|4|9|", and passed to InsertEmpId. An empty selection stops
                // the click with an alert.
                empid1 = "";
                foreach (ListItem li in chkemployeelist.Items)
                {
                    if (li.Selected == true)
                    {
                        empid1 = empid1 + li.Value + '|';
                    }
                }
                // The selection counts as empty only when the joined text is empty after Trim.
                if (empid1.Trim().ToString().Equals(""))
                {
                    string strScript = "<script> alert('Message: Please select employee name')</script>";
                    Page.RegisterStartupScript("vv", strScript);

                    return;
                }
                else
                {
                    TelreVo.BusinessObject.InsertEmpId(empid1);

                }

            }
            else
            {
                // Company type Few



                if (FewCompany.Checked == true)
                {
                    // Without the few-employee option, temp_empid is rebuilt from the filters.
                    // Each list gives an in(...) fragment: from its selected items under its few
                    // option, otherwise from all of its items.
                    qry1 = "And companyid in(";

                    foreach (ListItem li in chkcompanylist.Items)
                    {

                        if (li.Selected == true)
                        {
                            qry1 = qry1 + li.Value + ",";
                        }
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                    qry1 = qry1 + ")";
                }
                else
                {
                    qry1 = "And companyid in(";

                    foreach (ListItem li in chkcompanylist.Items)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                    qry1 = qry1 + ")";
                }
                if (Allshift1.Checked == true)
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem li in Chkshiftlist.Items)
                    {

                        if (li.Selected == true)
                        {
                            qry2 = qry2 + li.Value + ",";
                        }
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                    qry2 = qry2 + ")";
                }
                else
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem li in Chkshiftlist.Items)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                    qry2 = qry2 + ")";
                }

                // Department type few


                if (optfewDesignation.Checked == true)
                {
                    qry3 = "and deptid in(";
                    foreach (ListItem li in chkdepartmentlist.Items)
                    {
                        if (li.Selected == true)
                        {
                            qry3 = qry3 + li.Value + ",";
                        }
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                    qry3 = qry3 + ")";
                }
                else
                {
                    qry3 = "and deptid in(";
                    foreach (ListItem li in chkdepartmentlist.Items)
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                    qry3 = qry3 + ")";
                }

                // Designation type Few


                if (optFewEmployee0.Checked == true)
                {
                    qry4 = "and DesigId in(";
                    foreach (ListItem li in ChkDesignationList.Items)
                    {
                        if (li.Selected == true)
                        {
                            qry4 = qry4 + li.Value + ",";
                        }
                    }
                    qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                    qry4 = qry4 + ")";
                }
                else
                {
                    qry4 = "and DesigId in(";
                    foreach (ListItem li in ChkDesignationList.Items)
                    {
                        qry4 = qry4 + li.Value + ",";
                    }
                    qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
                    qry4 = qry4 + ")";
                }

                // temp_empid is truncated first, so the INSERT ... SELECT below leaves only this
                // click's employees. A failing insert leaves the table empty.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");
                if (qry4.Trim() == "")
                {
                    qry4 = "and Empid=Empid";
                }

                try
                {


                    // Inserts the active employees whose ReginDate is shorter than 8 characters,
                    // narrowed by all four fragments. Each fragment starts with "and" because the
                    // fixed WHERE already ends in a predicate.
                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " INSERT INTO temp_empid (empid) Select  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4);


                }
                catch (Exception ex)
                {

                }
            }
            // Session["utype"] must be present. Users of type "emp" also have their own empid
            // passed to InsertEmpId in the same "|"-terminated form, whichever path ran above.
            if (Session["utype"].ToString() == "emp")
            {
                empid1 = Session["empid"].ToString() + '|';
                TelreVo.BusinessObject.InsertEmpId(empid1);
            }



        }
        catch (Exception ex)
        {
 
        }
        #endregion


        #region insert data into all_in_out_table
        // Rebuilds dd/MM/yyyy as yyyyMMdd by position: characters 6–9, then 3–4, then 0–1. Text in
        // that form compares correctly with convert(char(10),…,112). txtdate needs at least ten
        // characters, or Substring throws here outside any try. date3 and fromdate are built the
        // same way.
        string date3 = txtdate.Text.Substring(6, 4) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(0, 2);
        string fromdate = txtdate.Text.Substring(6, 4) + txtdate.Text.Substring(3, 2) + txtdate.Text.Substring(0, 2);
        string todate = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);

        HttpContext.Current.Session["rptfrdt"] = fromdate.Trim();
        HttpContext.Current.Session["rpttodt"] = todate.Trim();

        // RadioButton2 switches to the map page. The dates are rewritten as MM/dd/yyyy, and
        // Response.Redirect ends the request, so nothing below runs for this option.
        if (RadioButton2.Checked == true)
        {
            // MM/dd/yyyy comes from characters 3–4, 0–1 and 6–9, with slashes in between.
            HttpContext.Current.Session["rptfrdt"] = txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
            HttpContext.Current.Session["rpttodt"] = txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);
            Response.Redirect("map.aspx");
        }

        // Only an all-digit yyyyMMdd string goes on. For example, a misplaced slash puts a
        // non-digit into date3 and brings up the date alert.
        if (!date3.All(char.IsDigit))
        {
            string strScript = "<script> alert('Message: Please select Date')</script>";
            Page.RegisterStartupScript("vv", strScript);

            return;
        }

        // For each option except RdOther, the day's GprReportRowData rows are rebuilt here.
        if (!RdOther.Checked==true)
        {
            // date3 and fromdate are equal, so the BETWEEN covers a single day, and the join keeps
            // only cards that belong to an employee. The result has one row per punch, so a card
            // with four punches is handled four times. The delete before each insert keeps just
            // one set of rows for that card.
            DataTable dt21 = DalrevoDatabase.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select    t.Cardno from Tran_ManualPunch_loc T, mst_employee e  Where convert(char(10),Punchdatetime,112)  between '" + date3 + "'  and  '" + fromdate + "'  and t.cardno=e.cardno  Order by    Cardno,Punchdatetime");

            for (int i = 0; i <= dt21.Rows.Count - 1; i++)
            {
                DataTable dt = DalrevoDatabase.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  *  from  Tran_ManualPunch_loc   " + "   Where convert(char(10),Punchdatetime,112)='" + date3 + "'    ANd  Cardno='" + SqlText(dt21.Rows[i]["Cardno"].ToString()) + "' Order by Punchdatetime ,Cardno ");
                if (dt.Rows.Count > 0)
                {
                    // ExecuteTextDataTable runs the DELETE here, and the table it returns is
                    // ignored.
                    Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Delete   from GprReportRowData    Where convert(char(10),Punchdatetime1,112)='" + date3 + "'  And Cardno='" + SqlText(dt21.Rows[i]["Cardno"].ToString()) + "'");
                    // Punches pair up in time order: rows 0 and 1, 2 and 3, and so on. With five
                    // punches, j takes 0 and 2, and the fifth punch has no partner. With one punch
                    // nothing is written, although the delete above still clears the day.
                    if (dt.Rows.Count >= 2)
                    {
                        for (int j = 0; j < dt.Rows.Count - 1; j = j + 2)
                        {
                            String remark = "";
                            string cardNo = dt21.Rows[i]["Cardno"].ToString();
                            string punchTime1 = dt.Rows[j]["PunchdateTIme"].ToString();
                            string punchTime2 = dt.Rows[j + 1]["PunchdateTIme"].ToString();

                            string location1 = dt.Rows[j]["Location"].ToString();
                            string location2 = dt.Rows[j + 1]["Location"].ToString();
                            // Lan and Long must parse as doubles under the server's culture.
                            // Otherwise double.Parse throws, and with no catch at this level the
                            // click fails.
                            double lat1 = double.Parse(dt.Rows[j]["Lan"].ToString());
                            double lon1 = double.Parse(dt.Rows[j]["Long"].ToString());
                            double lat2 = double.Parse(dt.Rows[j + 1]["Lan"].ToString());

                            double lon2 = double.Parse(dt.Rows[j + 1]["Long"].ToString());
                            DateTime dttime1 = DateTime.Parse(punchTime1);
                            TimeSpan tmspantime1 = dttime1.TimeOfDay;

                            DateTime dttime2 = DateTime.Parse(punchTime2);

                            TimeSpan tmspantime2 = dttime2.TimeOfDay;

                            // dur is the gap between the two times of day. Both punches fall on
                            // the same date, so 09:00 and 13:30 give 04:30:00.
                            TimeSpan diff = tmspantime2.Subtract(tmspantime1);

                            try
                            {
                                // The stored remark comes from the first punch of the pair.
                                remark = dt.Rows[j]["remark1"].ToString();
                            }
                            catch (Aspose.Excel.ExcelException ex1)
                            {
                            }

                            // The distance is in kilometres; see the worked example on
                            // getDistanceFromLatLonInKm.
                            double distance = getDistanceFromLatLonInKm(lat1, lon1, lat2, lon2);
                            
                            try
                            {
                                // Widening Location1 and Location2 to nvarchar(500) is attempted
                                // for every pair. Errors are ignored, so it keeps repeating the
                                // same schema change.
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE GprReportRowData ALTER COLUMN Location1 Nvarchar(500)");
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE GprReportRowData ALTER COLUMN Location2 Nvarchar(500)");
                            }
                            catch (Exception ex)
                            { }
                            // The column list order must match the VALUES order below: card, two
                            // times, two locations, two latitude/longitude pairs, duration,
                            // distance and remark.
                            string strsql = " Insert into GprReportRowData(Cardno,PunchdateTIme1,PunchdateTIme2,Location1,Location2,Lan1,Log1,Lan2,Log2,dur,Distance,remark1)";
                            // Text fields go through SqlText and take an N prefix so Unicode
                            // locations are kept. dur is stored as TimeSpan text such as 04:30:00.
                            string strvalue = "   Values ('" + SqlText(cardNo) + "','" + punchTime1 + "','" + punchTime2 + "',N'" + SqlText(location1) + "',N'" + SqlText(location2) + "'," + lat1 + "," + lon1 + "," + lat2 + "," + lon2 + ",'" + diff.ToString() + "'," + distance + ",'" + SqlText(remark) + "')";
                            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), strsql + strvalue);
                        }
                    }

                }
            }

        }

        // The report name and dates reach the viewer through Session. rdDistance and RdWorkinghrs
        // set only the from date as yyyyMMdd, and RdOther sets both dates in that form. With none
        // of them checked, the rptfrdt and rpttodt values set above stay as they are.
        if (rdDistance.Checked == true)
        {
            HttpContext.Current.Session["ReportName"] = "rdDistance";
            HttpContext.Current.Session["rptfrdt"] = date3.Trim();
        }
        else if (RdWorkinghrs.Checked == true)
        {
            HttpContext.Current.Session["ReportName"] = "RdWorkinghrs";
            HttpContext.Current.Session["rptfrdt"] = date3;
        }
        else if (RdOther.Checked == true)
        {
           // date6 is built from txttodate in the same position order as todate.
           string date6 = txttodate.Text.Substring(6, 4) + txttodate.Text.Substring(3, 2) + txttodate.Text.Substring(0, 2);

            HttpContext.Current.Session["ReportName"] = "RdOtherReport";
            HttpContext.Current.Session["rptfrdt"] = date3.Trim();
            HttpContext.Current.Session["rpttodt"] = date6.Trim();
        }
        #endregion

        #region Call Report
        // Chooses the viewer page from Session["language"] among eleven names. With chknewwindow
        // checked, a startup script opens it in a new browser window; otherwise Response.Redirect
        // replaces this page. A language outside this chain leaves the user on this page.
        if (Session["language"] == "English")
        {

            if (chknewwindow.Checked == true)
            {

                // The script runs in the browser once the response loads, so the report page
                // itself stays open.
                string strScript = "<script>window.open('ReportViewer.aspx')</script>";

                Page.RegisterStartupScript("vv", strScript);
            }
            else
            {
                Response.Redirect("ReportViewer.aspx");
            }
        }
        else
        {
            if (Session["language"] == "Swedish")
            {
                if (chknewwindow.Checked == true)
                {

                    string strScript = "<script>window.open('Swedish_ReportViewer.aspx')</script>";

                    Page.RegisterStartupScript("vv", strScript);
                }
                else
                {
                    Response.Redirect("Swedish_ReportViewer.aspx");
                }
            }

            else
                if (Session["language"] == "Norwegian")
                {
                    if (chknewwindow.Checked == true)
                    {

                        string strScript = "<script>window.open('Norwegian_ReportViewer.aspx')</script>";

                        Page.RegisterStartupScript("vv", strScript);
                    }
                    else
                    {
                        Response.Redirect("Norwegian_ReportViewer.aspx");
                    }
                }

                else
                    if (Session["language"] == "Spanish")
                    {
                        if (chknewwindow.Checked == true)
                        {

                            string strScript = "<script>window.open('ReportViewer_Spanish.aspx')</script>";

                            Page.RegisterStartupScript("vv", strScript);
                        }
                        else
                        {
                            Response.Redirect("ReportViewer_Spanish.aspx");
                        }
                    }
                    else
                        if (Session["language"] == "Danish")
                        {
                            if (chknewwindow.Checked == true)
                            {

                                string strScript = "<script>window.open('Danish_ReportViewer.aspx')</script>";

                                Page.RegisterStartupScript("vv", strScript);
                            }
                            else
                            {
                                Response.Redirect("Danish_ReportViewer.aspx");
                            }
                        }

                        else
                            if (Session["language"] == "Thai")
                            {
                                if (chknewwindow.Checked == true)
                                {

                                    string strScript = "<script>window.open('Thai_ReportViewer.aspx')</script>";

                                    Page.RegisterStartupScript("vv", strScript);
                                }
                                else
                                {
                                    Response.Redirect("Thai_ReportViewer.aspx");
                                }
                            }
                            else
                                if (Session["language"] == "Persian")
                                {
                                    if (chknewwindow.Checked == true)
                                    {

                                        string strScript = "<script>window.open('Persian_ReportViewer.aspx')</script>";

                                        Page.RegisterStartupScript("vv", strScript);
                                    }
                                    else
                                    {
                                        Response.Redirect("Persian_ReportViewer.aspx");
                                    }
                                }

                                else
                                    if (Session["language"] == "Arabic")
                                    {
                                        if (chknewwindow.Checked == true)
                                        {

                                            string strScript = "<script>window.open('Arabic_ReportViewer.aspx')</script>";

                                            Page.RegisterStartupScript("vv", strScript);
                                        }
                                        else
                                        {
                                            Response.Redirect("Arabic_ReportViewer.aspx");
                                        }
                                    }
                                    else
                                        if (Session["language"] == "Turkish")
                                        {
                                            if (chknewwindow.Checked == true)
                                            {

                                                string strScript = "<script>window.open('Turkish_ReportViewer.aspx')</script>";

                                                Page.RegisterStartupScript("vv", strScript);
                                            }
                                            else
                                            {
                                                Response.Redirect("Turkish_ReportViewer.aspx");
                                            }
                                        }
                                        else
                                            if (Session["language"] == "Chiness")
                                            {
                                                if (chknewwindow.Checked == true)
                                                {

                                                    string strScript = "<script>window.open('ReportViewer_Chinese.aspx')</script>";

                                                    Page.RegisterStartupScript("vv", strScript);
                                                }
                                                else
                                                {
                                                    Response.Redirect("ReportViewer_Chinese.aspx");
                                                }
                                            }
                                            else
                                                if (Session["language"] == "vietnamese")
                                                {
                                                    if (chknewwindow.Checked == true)
                                                    {

                                                        string strScript = "<script>window.open('ReportViewer_vietnamese.aspx')</script>";

                                                        Page.RegisterStartupScript("vv", strScript);
                                                    }
                                                    else
                                                    {
                                                        Response.Redirect("ReportViewer_vietnamese.aspx");
                                                    }
                                                }


        }
        #endregion

    }

    /// <summary>
    /// Haversine great-circle distance on a sphere of radius 6371 km. Example: from (0,0) to (1,0),
    /// dLat is 0.017453 rad, a = sin²(0.0087266) ≈ 0.00007615, c ≈ 0.017453, and d ≈ 111.19 km.
    /// Identical points give a = 0 and a distance of 0.
    /// </summary>
    private double getDistanceFromLatLonInKm(double lat1, double lon1, double lat2, double lon2) 
    {
        

        double R = 6371; // Radius of the earth in km
        double dLat = deg2rad(lat2-lat1);  // deg2rad below
        double dLon = deg2rad(lon2-lon1); 
        double a = 
            Math.Sin(dLat/2) * Math.Sin(dLat/2) +
            Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * 
            Math.Sin(dLon/2) * Math.Sin(dLon/2)
            ; 
        double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1-a)); 
        double d = R * c; // Distance in km
        return d;
    }

    /// <summary>
    /// Multiplies by π/180, so 180 becomes π and 90 becomes π/2.
    /// </summary>
    private double deg2rad(double deg)
    {
        return deg * (Math.PI / 180);
    }


     // rad in degrees
    private  double rad2deg(double rad) 
    {
        // Inverse of deg2rad: π gives 180.
        return (rad / Math.PI) * 180;
    }
    /// <summary>
    /// Leaves the report for welcome.aspx without storing anything.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Selecting all companies ticks every company and reloads branches from Branch_per, ordered by
    /// company. It then runs fillBranch, Filldepartment and fillemployee in that order, each
    /// reading the list bound by the step before.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }

        if (SelectAllCommany.Checked == true)
        {
            // Branch_per goes in as the @per parameter and is split by dbo.SplitString, so only
            // permitted branches are listed. Convert.ToString turns a missing value into an empty
            // string.
            DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dt2;
            Chkshiftlist.DataTextField = dt2.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt2.Columns[0].ToString();
            Chkshiftlist.DataBind();

        }


        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Switching to few companies, or changing the company selection, reruns the cascade from
    /// branches down.
    /// </summary>
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Ticks every branch, then refreshes departments and employees from that selection.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked == true)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Switching Allshift1 refreshes nothing itself. Its state is read when the next list or report
    /// is built.
    /// </summary>
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// A change in branch selection refreshes departments, then employees.
    /// </summary>
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Ticks every item of the department list, then refreshes employees.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        fillemployee();
    }
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// A change in department selection refreshes only the employee list.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// Ticks every designation, and no other list is refreshed.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
    }
    /// <summary>
    /// Ticks every employee and disables the list, then fillemployee binds it again. With all
    /// employees chosen, cmdShowReport_Click fills temp_empid from the filters rather than from
    /// these ticks.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }

        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }

        if (optAllemployee.Checked == true)
        {
            chkemployeelist.Enabled = false;
        }

        fillemployee();

    }
    /// <summary>
    /// A change in designation selection uses fillemployeeDesig, the only path where the employee
    /// list also follows designations.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// Choosing few employees enables the list and clears every tick, so the user starts from an
    /// empty selection.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;

            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// The handlers from here to txttodate_TextChanged are empty, so those events change nothing on
    /// the server.
    /// </summary>
    protected void optperfomence_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optattendence_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optabsent_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optpresent_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optmispunch_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void DailyPunhingreport_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optmanualpunch_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void LunchBreak_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void TeaBreak_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optdeptsummry_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void OutDutyReport_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optlatearrival_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optearlydeparture_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void AllIn_OutReport_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void BreakwisePerformance_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdPerformancewithLeave_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void NytShiftReportWithDate_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void OptEmpwiseinExcel_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txttodate_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// CheckBox1 ticks or unticks every company. CheckBox2 to CheckBox5 do the same for branches,
    /// departments, designations and employees. None of them refreshes a narrower list, which keeps
    /// its contents until another handler runs.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Same toggle as CheckBox1, applied to the branch list.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Same toggle, applied to the department list.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Same toggle, applied to the designation list.
    /// </summary>
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked == true)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Same toggle, applied to the employee list, which the report reads only under the
    /// few-employee option.
    /// </summary>
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked == true)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// The report option handlers are empty. rdDistance, RdWorkinghrs and RdOther are read only
    /// when the report is requested.
    /// </summary>
    protected void rdDistance_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdWorkinghrs_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdOther_CheckedChanged(object sender, EventArgs e)
    {
  
    }
}
