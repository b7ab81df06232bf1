/*
 * Dashboard page code-behind that shows today's attendance counts, department charts, device
 * status grids and the most recent punch for the branches the logged-in user may see. On the first
 * request, Page_Load reads device ports, opens a device port when configured, and attempts a
 * series of schema changes, each in its own try block so a change already applied fails quietly
 * without stopping the rest. It then applies theme and layout classes, localizes labels, redirects
 * when no user or branch is in session, and fills the charts, counts and grids. The branch
 * permission string is taken from session, passed through SafeIdList and spliced into SQL IN
 * clauses. Timer2_Tick later refreshes the charts and the latest-punch panel, and the menu and
 * colour handlers store a choice on Database and then redirect so Page_Load runs again as a first
 * request.
 */
using System;
using System.Linq;
// System.Web
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;

using System.Text.RegularExpressions;
using System.Data.OleDb;

using System.Timers;
using Microsoft.VisualBasic;
using System.Configuration;
using System.Xml;
using System.Drawing.Printing;
using System.Drawing.Imaging;



public partial class Welcome : System.Web.UI.Page
{
    public static decimal totalemp;
    public static decimal totalpresent;


    public static decimal tptalabsent;
    public static decimal pinper;

    public static decimal ainper;

    public static decimal linper;


    public static decimal Latetotal;

   
  
    /// <summary>
    /// Filters a comma-separated id string before it is concatenated into SQL. Null and strings
    /// made only of digits, commas, whitespace and hyphens come back unchanged, and anything else
    /// becomes "0". For example "1, 2,3" is returned as is, while "1;x" becomes "0", so an IN
    /// clause then matches branch 0 only.
    /// </summary>
    private static string SafeIdList(string ids)
    {
        if (ids == null)
        {
            return ids;
        }
        if (Regex.IsMatch(ids, @"^[0-9,\s\-]*$"))
        {
            return ids;
        }
        return "0";
    }

    /// <summary>
    /// Sets the text and visibility of the two warning links from two queries about the current
    /// month, looking only at employees whose regindate is shorter than 8 characters.
    /// </summary>
    void checkerroremployee()
    {
        int lds;
        // Days in the current month, used as the expected number of attendance rows per employee;
        // for example, in a 30-day month an employee with 28 rows is counted below.
        lds = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);

        DataTable Dts;
        // Counts, per employee, this month's attendance rows and keeps those below the day count,
        // so each returned row is one employee with missing days.
        Dts = Database.ExecuteTextDataTable(Session["con"].ToString(),"Select distinct    t.empid,count(t.empid) as count  from tran_attendance  t, mst_employee e where year(dateoffice)="+ DateTime.Now.Year + "   and month(dateoffice)="+ DateTime.Now.Month + "  "+
            "and  e.empid=t.empid  and  len(regindate)<8 group by t.empid HAVING COUNT(t.empid) <"+ lds + " ");

        if (Dts.Rows.Count > 0)
        {

            LinkButton1.Text=" (" + Dts.Rows.Count + " Employee Report issue Click here to check)";
            LinkButton1.Visible = true;
        }
        else
        {
            LinkButton1.Text = "";
            LinkButton1.Visible = false;
        }

        // Second query: those employees with no attendance row at all in the current month, so
        // each returned row is one employee who needs shifts generated.
        Dts= Database.ExecuteTextDataTable(Session["con"].ToString(), " select   empid,count(*) as count1 from mst_employee where  len(regindate)<8 and  empid not in (select distinct  empid from tran_attendance where year(dateoffice)=" + DateTime.Now.Year + "   and month(dateoffice)=" + DateTime.Now.Month + "  ) group by empid");

        if (Dts.Rows.Count > 0)
        {
            LinkButton2.Text = " ("+ Dts.Rows.Count +" Employee Shift Not  Genrate Click here to Genrate)";
            LinkButton2.Visible = true;
        }
        else
        {

            LinkButton2.Text = "";
            LinkButton2.Visible=false;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the device ports are always taken from the
        // current configuration.
        Database.FingerDevicePort = ConfigurationManager.ConnectionStrings["FingerDevicePort"].ConnectionString;
        Database.FaceDevicePort = ConfigurationManager.ConnectionStrings["FaceDevicePort"].ConnectionString;
       

        // Everything below runs only on the first request for the page; postbacks from the buttons
        // and timers skip the schema steps, localization and grid binding.
        if (!IsPostBack)
        {

            string activePro2kDevice = ConfigurationManager.ConnectionStrings["ActivePro2kDevice"].ConnectionString;

            // The device port is opened only when the ActivePro2kDevice setting is exactly "1"
            // after trimming; any failure to open it is swallowed.
            if (activePro2kDevice.Trim() == "1")
            { 
            try
            {
                frmMain Main = new frmMain();
                Main.openproport();

            }
            catch (Exception ex)
            {
            }
 }
            // Each schema change sits in its own try block, so a statement that fails, for example
            // because the column or table already exists, does not stop the later ones.
            try
            {
                Database.ExecuteText(Session["con"].ToString(), "Alter table  tran_attendance  add allpunchs nvarchar(500)");
            }
            catch (Exception ex)
            {

            }
    try
    {
                Database.ExecuteText(Session["con"].ToString(), "Alter table Tran_MachineRawPunch Add V_name Nvarchar(255),v_Address nVarchar(300),V_Phoneno Nvarchar(50)");
    }
    catch (Exception ex)
    {

    }
    try
    {
        Database.ExecuteText(Session["con"].ToString(), "ALTER TABLE tran_machinerawpunch ALTER COLUMN punchdatetime Datetime");
    }
    catch (Exception ex)
    {
    }
            try
            {
                Database.ExecuteText(Session["con"].ToString(), "CREATE TABLE [dbo].[Temprature_data]( [id][bigint] IDENTITY(1, 1) NOT NULL,[Imagedata][nvarchar](max) NULL, [tran_machinerawpunch][bigint] NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]");
          
            }
            catch (Exception ex)
            {
            }

            try
            {
                Database.ExecuteText(Session["con"].ToString(), " alter table  tran_attendance  add in_temp  Nvarchar(20),out_temp Nvarchar(20)");

            }
            catch (Exception ex)
            {
            }

            try
            {
                Database.ExecuteText(Session["con"].ToString(), " alter table  tran_machinerawpunch add temp  Nvarchar(30)");
            }
            catch (Exception ex)
            {
            }

            try
            {
                Database.ExecuteText(Session["con"].ToString(), "alter table mst_user add  AllowAccess  nvarchar(20)");
            }
            catch (Exception ex)
            {

            }

            try
            {
                // Runs on every first load, but it only touches rows where AllowAccess is still
                // null, so values already set are kept.
                Database.ExecuteText(Session["con"].ToString(), "Update Mst_user set AllowAccess=0 where  AllowAccess is null");
            }
            catch (Exception ex)
            {
            }


            try
            {
                Database.ExecuteText(Session["con"].ToString(), "alter table mst_user add  dept_per  nvarchar(4000)");
            }
            catch (Exception ex)
            {

            }

            try
            {
                Database.ExecuteText(Session["con"].ToString(), "Update Mst_user set dept_per=0 where  dept_per is null");
            }
            catch (Exception ex)
            {
            }


            try
            {
                Database.ExecuteText(Session["con"].ToString(), "alter table SMS_API add LateStat int NOT NULL DEFAULT(0) ,Latesms varchar(600)");

            }
            catch (Exception ex)
            {
            }


            try
            {
                // Both statements share one try block, so once the column exists the ALTER throws
                // and the UPDATE is skipped; latesms1 is reset to 0 only on the load that first
                // adds the column.
                Database.ExecuteText(Session["con"].ToString(), "alter table tran_attendance add latesms1  int  NOT NULL DEFAULT(0)");
                Database.ExecuteText(Session["con"].ToString(), "update tran_attendance set  latesms1=0");
            }
            catch (Exception ex)
            {
            }
            
            try
            {
                // in_temp and Out_temp are also attempted above with a different type; whichever
                // statement runs second fails when the first succeeded, and the exception is
                // caught.
                Database.ExecuteText(Session["con"].ToString(), " Alter Table  Tran_Attendance Add in_temp  varchar(10),Out_temp varchar(10)");
            }
            catch (Exception ex)
            {
            }


            try
            {
                Database.ExecuteText(Session["con"].ToString(), " Alter Table  SMS_API Add chtemp  varchar(10) ");
            }
            catch (Exception ex)
            {
            }


            // Restores the colour choice saved by cbocolor_SelectedIndexChanged so the drop-down
            // reflects the current theme.
            cbocolor.SelectedValue = Database.colorcss;

            try
            {
                // Applies the stored CSS classes to the four tiles and their icons; if any
                // assignment throws, the remaining ones in the block are skipped.
                color_tpe.Attributes.Add("class", Database.color_tpe);
                color_te.Attributes.Add("class", Database.color_te);
                color_tae.Attributes.Add("class",Database.color_tae);
                color_tle.Attributes.Add("class", Database.color_tle);

                color_icon_tpe.Attributes.Add("class", Database.color_icon_tpe);
                color_icon_te.Attributes.Add("class", Database.color_icon_te);
                color_icon_tae.Attributes.Add("class", Database.color_icon_tae);
                color_icon_tle.Attributes.Add("class", Database.color_icon_tle);
            }
            catch (Exception ex)
            {
            }

            // "H" (set by btnHorzental_Click) gives a full-width container; any other value,
            // including "V", gives the fixed-width one.
            if (Database.menutype == "H")
            {

                abc.Attributes.Add("class", "container-fluid");

            }
            else
            {
                abc.Attributes.Add("class", "container");
            }

            try
            {
                Database.ExecuteText(Session["con"].ToString(), "ALter Table Mst_employee Add WeekTimeZone2 int,WeekTimeZone3 int,WeekTimeZone4 int");
            }
            catch (Exception ex)
            {
            }

          
           

            // Label texts come from App_Data/<language>.xml, read into a DataSet whose "welcome"
            // table's first row holds one column per label key; with no language in session the
            // page keeps the default texts.
            if (Session["language"] != null)
            {
                string language = Session["language"].ToString().Trim();
                XmlTextReader reader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/"+ language + ".xml"));
                // With the resolver set to null, the reader does not fetch external entities or
                // DTDs referenced by the language file.
                reader.XmlResolver = null;

                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();
                if (ds.Tables.Count != 0)
                {
                    txtTotalPresentEmployees.Text = ds.Tables["welcome"].Rows[0]["txtTotalPresentEmployees"].ToString();

                    txtTotalEmployees.Text = ds.Tables["welcome"].Rows[0]["txtTotalEmployees"].ToString();

                    txtTotalAbsentEmployees.Text = ds.Tables["welcome"].Rows[0]["txtTotalAbsentEmployees"].ToString();

                    txtTotalLateEmployees.Text = ds.Tables["welcome"].Rows[0]["txtTotalLateEmployees"].ToString();
                        
                        lblDepartmentAttendanceChart.Text = ds.Tables["welcome"].Rows[0]["lblDepartmentAttendanceChart"].ToString();
                    lblDepartmentwiseAbsentChart.Text  = ds.Tables["welcome"].Rows[0]["lblDepartmentwiseAbsentChart"].ToString();


                    txtViewDetails1.Text = ds.Tables["welcome"].Rows[0]["txtViewDetails1"].ToString();
                    txtViewDetails2.Text  = ds.Tables["welcome"].Rows[0]["txtViewDetails2"].ToString();
                    txtViewDetails3.Text  =  ds.Tables["welcome"].Rows[0]["txtViewDetails3"].ToString();
                    txtViewDetails4.Text  = ds.Tables["welcome"].Rows[0]["txtViewDetails4"].ToString();
                


                    txtTodayMachineConnectionStatus.Text  = ds.Tables["welcome"].Rows[0]["txtTodayMachineConnectionStatus"].ToString();
                    txtLastMachineConnectionStatus.Text = ds.Tables["welcome"].Rows[0]["txtLastMachineConnectionStatus"].ToString();

                    Grid1.Columns[0].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGrid1Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGrid1Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGrid1Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGrid1Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGrid1Columns4"].ToString();

                    GridView1.Columns[0].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGridView1Columns0"].ToString();
                    GridView1.Columns[1].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGridView1Columns1"].ToString();
                    GridView1.Columns[2].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGridView1Columns2"].ToString();
                    GridView1.Columns[3].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGridView1Columns3"].ToString();
                    GridView1.Columns[4].HeaderText = ds.Tables["welcome"].Rows[0]["welcomeGridView1Columns4"].ToString();
                    

                }

            }

           

            Database.Picdata = null;
            // The page redirects only when both uid and Branch_per are missing;
            // Response.Redirect(string) ends the response, so nothing below runs for that request.
            if (Session["uid"] == null && Session["Branch_per"] == null)
            {
                Response.Redirect("Default.aspx");
            
            }

            // Charts are bound before FIllCount, which also rewrites mst_employee.active before it
            // counts.
            BindChart();
            FIllCount();

            Timer1.Enabled = false;


            if (Session["utype"] == "emp")
            {

                DataTable DOj;
                // Loads the joining date, code, picture and phone for the signed-in employee;
                // empid passes through SafeIdList because it is concatenated into the query.
                DOj = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                    "Select convert(char(10),Dateofjoin,103) as Doj,EMpcode,ProfilePic,phoneno from Mst_employee Where empid=" + SafeIdList(Session["empid"].ToString()));

                if (DOj.Rows.Count > 0 && DOj.Rows[0]["ProfilePic"] != null)
                {

                    try{
                    byte[] bytes = (byte[])DOj.Rows[0]["ProfilePic"];
                    Convert.ToBase64String(bytes, 0, bytes.Length);
                    }
                    catch (Exception ex)
                    {
                    }

                }

            }


            string branch = "";
            // A missing Branch_per is stored in session as "0", and an empty one becomes "0"
            // locally, so branch is normally a list of branch ids such as "1,4".
            if (Session["Branch_per"] != null)
            {
                branch = Session["Branch_per"].ToString();

                if (branch.Length == 0)
                {
                    branch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            branch = SafeIdList(branch);



            try
            {

                // One row per device that has punches today, with a running serial number, the
                // punch count, the latest punch time today and the first branch name found among
                // the allowed branches. Both date comparisons use style 101, which matches the
                // MM/dd/yyyy format of the literal.
                DataTable DataTables = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select ROW_NUMBER() Over (Order by MachineNo) As [S.N.], count(MAchineNo)as totalpunch ,machineno ,(select  max(PunchDatetime)   from Tran_MachineRawPunch Where MachineNo=t.MachineNo and convert(char(10),PunchDatetime,101) ='" + DateTime.Now.ToString("MM/dd/yyyy") + "') as LastStatus,"+
                    "(select top 1 Branch_name  from mst_machineType1 c ,mst_Branch bb  WHere  c.branchid=bb.branchid   And c.branchid  in ("+ branch +") And  Machineno=t.MachineNo) as location "+
                    "from Tran_MachineRawPunch t Where convert(char(10),PunchDatetime,101) =convert(char(10),GETDATE(),101) Group By MachineNo order by MachineNo ");
               
                Grid1.DataSource = DataTables;
                Grid1.ShowHeaderWhenEmpty = true;
                Grid1.EmptyDataText = "No Record Found";
                Grid1.DataBind();


                if (Convert.ToString(Session["language"])=="Persian")
                {

                    // For Persian users each row's fifth cell is parsed as a date and replaced by
                    // the Persian-calendar text; a cell that does not parse throws into the outer
                    // catch, which also skips binding GridView1.
                    for (int i = 0; i <= Grid1.Rows.Count - 1; i++)
                    {
                        string s;
                        s = Grid1.Rows[i].Cells[4].Text;
                        DateTime dtpst = DateTime.Parse(s);
                        Grid1.Rows[i].Cells[4].Text = Database.getPersianDateTime(dtpst);
                    }
                }

                try
                {
                    // Machinenos is a real table rebuilt on each first load: it is dropped, and
                    // any error such as it not existing is ignored, then refilled with today's
                    // device numbers by SELECT INTO.
                    Database.ExecuteText(Session["con"].ToString(), " drop    table Machinenos  ");
                }
                catch (Exception ex)
                {

                }
                try
                {
                    // Style 112 gives yyyyMMdd, matching the format of the literal, so only
                    // punches from today are copied.
                    Database.ExecuteText(Session["con"].ToString(), "  select distinct MachineNo into Machinenos  from Tran_MachineRawPunch  Where convert(char(10),PunchDatetime,112) ='" + DateTime.Now.ToString("yyyyMMdd") + "' ");
                }
                catch (Exception ex)
                {}


                // Lists devices in the allowed branches that do not appear in Machinenos, that is,
                // with no punch today, together with their most recent punch of any day as
                // LastOnline.
                DataTables = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select MachineNo,MachineType,MachineIp,Port,m.pwd as Branch_Name,(select max(PunchDatetime) from Tran_MachineRawPunch Where MachineNo=m.MachineNo) as LastOnline   from mst_machineType1 m,Mst_Branch b Where MachineNo not in( select* from Machinenos) and m.BranchId=b.BranchId  And  m.BranchId in ("+branch+" )");
                GridView1.DataSource = DataTables;
                GridView1.ShowHeaderWhenEmpty = true;
                GridView1.EmptyDataText = "No Record Found";
                GridView1.DataBind();
                if (Convert.ToString(Session["language"]) == "Persian")
                {
                    for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
                    {

                        string s;
                        s = GridView1.Rows[i].Cells[4].Text;
                        DateTime dtpst = DateTime.Parse(s);
                        GridView1.Rows[i].Cells[4].Text = Database.getPersianDateTime(dtpst);
                        
                    }
                }


            }
            catch (Exception ex)
            {
            }


        }
    
    }



    /// <summary>
    /// Stores the vertical menu choice and reloads the page, so Page_Load runs as a first request
    /// and applies the matching container class.
    /// </summary>
    protected void btnVertical_Click(object sender, EventArgs e)
    {
        Database.menutype = "V";
        Response.Redirect("welcome.aspx");


    }
    /// <summary>
    /// Same as btnVertical_Click but with "H", which makes Page_Load use the full-width container.
    /// </summary>
    protected void btnHorzental_Click(object sender, EventArgs e)
    {
        Database.menutype = "H";
        Response.Redirect("welcome.aspx");

    }




   /// <summary>
   /// Uses the first row of Sms_Api as gateway settings and selects today's attendance rows with no
   /// first punch (in1 null) for active employees with sms3 = 0 and a phone number longer than 9
   /// characters.
   /// </summary>
   void SendAbsentSMS()
    {
        try
        {
        DataTable DataTables = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Sms_Api");
     
        if (DataTables.Rows.Count > 0)
        {

            DataTable DataTable1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                "Select RowID, e.empid,E.phoneNo,e.empname   FROM Tran_Attendance t,Mst_Employee e  wHERE in1 is null aND   convert(char(10),DateOffice,101)='" + DateTime.Now.ToString("MM/dd/yyyy") + "'  and  e.EmpId=t.EmpId and  e.active=1  And sms3=0 ANd len(e.phoneno )>9");

            // The per-employee loop runs only when both the Active and AbsentStat settings are "1"
            // after trimming.
            if (DataTables.Rows[0]["Active"].ToString().Trim() == "1" && DataTables.Rows[0]["AbsentStat"].ToString().Trim() == "1")
            {
                for (int i = 0; i <= DataTable1.Rows.Count - 1; i++)
                {
                    // Placeholders are replaced in order SID, UID, PWD, MSG, MNO; because the
                    // message is inserted before MNO is replaced, any "MNO" inside the message
                    // text is also changed into the phone number.
                    string url = DataTables.Rows[0]["S_Api"].ToString().Trim();
                    url = url.Replace("SID", DataTables.Rows[0]["SenderID"].ToString().Trim());
                    url = url.Replace("UID", DataTables.Rows[0]["uname"].ToString().Trim());
                    url = url.Replace("PWD", DataTables.Rows[0]["pwd"].ToString().Trim());
                    String MSg = DataTables.Rows[0]["AbsentSms"].ToString().Trim();
                    // Each "#" in the absent template becomes the employee name padded with a
                    // space on each side; for example "Dear # absent" gives "Dear  Ravi  absent".
                    MSg = MSg.Replace("#", " " + DataTable1.Rows[i]["Empname"].ToString() + " ");
                    url = url.Replace("MSG", MSg);
                    url = url.Replace("MNO", DataTable1.Rows[i]["Phoneno"].ToString());
                }
            }
        }
            }
            catch(Exception ex)
        {
        }
}







    /// <summary>
    /// Fills the four tile counts for today within the allowed branches, after first recomputing
    /// each employee's active flag from regindate.
    /// </summary>
    void FIllCount()
    {

        // Employees with regindate longer than 2 characters become inactive and those shorter than
        // 2 become active; length exactly 2, or a null regindate where LEN is null, leaves the
        // flag unchanged. These two statements are outside the try, so a database error here
        // reaches Page_Load.
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update  mst_employee set active=0  where   len(regindate)>2");
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update  mst_employee set active=1  where   len(regindate)<2");

        try
        {
          

            string branch = "";
            if (Session["Branch_per"] != null)
            {
                branch = Session["Branch_per"].ToString();

                if (branch.Length == 0)
                {
                    branch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            branch = SafeIdList(branch);


            DataTable DataTables;
            
            try
            {
                // Present means a distinct active employee in an allowed branch whose IN1 value
                // today is longer than 10 characters.
                DataTables = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"  Select count(distinct e.empid )  as TotalPresent     FROM Tran_Attendance t,Mst_Employee e  wHERE LEN(IN1)>10 aND   convert(char(10),DateOffice,112)='" + DateTime.Now.ToString("yyyyMMdd") + "' And  e.Branchid in("+ branch +") and  e.EmpId=t.EmpId and  e.active=1");

                if (DataTables.Rows.Count > 0)
                {
                    LblPresent.Text = DataTables.Rows[0]["TotalPresent"].ToString();
                }
            }
            catch (Exception ex)
            {
            }


            try
            {
                // Late count is the number of today's attendance rows with lateArrival above zero
                // for active employees in the allowed branches.
                DataTables = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"Select  (Select COUNT(*) from Mst_Employee Where active=1) as TotalEMployee , Count(*) as Latetotal    FROM Tran_Attendance t,Mst_Employee e  wHERE   convert(char(10),DateOffice,112)='" + DateTime.Now.ToString("yyyyMMdd") + "' And  e.Branchid in("+ branch +") and  e.EmpId=t.EmpId  And lateArrival>0 and e.active=1 ");
                if (DataTables.Rows.Count > 0)
                {
                    LblLAteArrival.Text = DataTables.Rows[0]["Latetotal"].ToString();
                }
            }
            catch (Exception ex)
            {
            }

            try
            {
                // Total active employees in the allowed branches, which is the base for the absent
                // count.
                DataTables = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select COUNT(Empid) as Empid from Mst_Employee Where active=1  and    Branchid in("+ branch +")");

                if (DataTables.Rows.Count > 0)
                {
                    lbltotalemp.Text = DataTables.Rows[0]["Empid"].ToString();
                }
            }
            catch (Exception ex)
            {
            }


            try
            {
                  // Absent is total minus present, read back from the labels; for example 50 and
                  // 42 give 8. If either label is not a whole number, for example because its
                  // query failed, the catch leaves LblAbsent with its previous text.
                  LblAbsent.Text = (int.Parse(lbltotalemp.Text.Trim()) -int.Parse( LblPresent.Text.Trim())).ToString();
       
            }
            catch (Exception ex)
            {
            }



        }
        catch (Exception ex)
        {


        }
    }





    /// <summary>
    /// Binds two department charts for today: present totals in Chart1 and absent totals in the bar
    /// chart. Both queries group by department name and date, so each department gives one bar.
    /// </summary>
    private void BindChart()
    {

        // Department names are cut to 10 characters for the axis labels, and style 112 matches the
        // yyyyMMdd literal.
        string sql1 = "select left(b.Dept_Name,10) as  Dept_Name,sum(Presentvalue) as TotPresent from tran_attendance a,Mst_Department b,mst_employee c where  b.deptid =c.deptid   and a.EmpId=c.EmpId  and CONVERT(char(10),a.dateoffice,112)='" + DateTime.Now.ToString("yyyyMMdd") + "' group by b.Dept_Name,a.dateoffice";
    

        SqlConnection conn1 = new SqlConnection(HttpContext.Current.Session["con"].ToString());
        SqlDataAdapter da1 = new SqlDataAdapter(sql1, conn1);
        DataSet ds1 = new DataSet();
        // Fill opens and closes the connection itself.
        da1.Fill(ds1);
        Chart1.DataSource = ds1;
        Chart1.Series["Series1"].XValueMember = "Dept_Name";
        Chart1.Series["Series1"].YValueMembers = "TotPresent";
        Chart1.DataBind();




      // Same shape as the first query but summing absentvalue, with names cut to 8 characters; the
      // column keeps the alias TotPresent, which the series below reads.
      string query = string.Format("select  left(b.Dept_Name,8) as  Dept_Name,sum(absentvalue) as TotPresent from tran_attendance a,Mst_Department b,mst_employee c where  b.deptid =c.deptid   and a.EmpId=c.EmpId  and CONVERT(char(10),a.dateoffice,112)='" + DateTime.Now.ToString("yyyyMMdd") + "' group by b.Dept_Name,a.dateoffice");
      
        
        
         DataTable dt = GetData(query);
      chtCategoriesProductCountBarChart.Series["Categories"].XValueMember = "Dept_Name";
      chtCategoriesProductCountBarChart.Series["Categories"].YValueMembers = "TotPresent";

        chtCategoriesProductCountBarChart.DataSource = dt;
        chtCategoriesProductCountBarChart.DataBind();
        // Width is twice the reported screen width minus 200 pixels; for example 640 gives 1080.
        chtCategoriesProductCountBarChart.Width = Request.Browser.ScreenPixelsWidth*2-200;

    }


    /// <summary>
    /// Returns per-department present totals for today, matched with style 101 against an
    /// MM/dd/yyyy literal; the catch rethrows, so any query error reaches the caller unchanged.
    /// </summary>
    private DataTable GetChartData()
    {
        //Define an Empty DataTable
        DataTable dt = null;
        try
        {
            //For selecting data from Database, in this case SQL server
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"select b.Dept_Name,sum(presentvalue) as TotPresent from tran_attendance a,Mst_Department b,mst_employee c where  b.deptid =c.deptid   and a.EmpId=c.EmpId  and CONVERT(char(10),a.dateoffice,101)='" + DateTime.Now.ToString("MM/dd/yyyy") + "' group by b.Dept_Name,a.dateoffice");


         
        }
        catch
        {
            throw;
        }
        return dt;
    }



    /// <summary>
    /// Runs a text query on the session connection string and returns the filled table; the using
    /// blocks dispose the connection and adapter even when Fill throws.
    /// </summary>
    private static DataTable GetData(string query)
    {
        
        DataTable dt = new DataTable();
        string constr = HttpContext.Current.Session["con"].ToString();
        
        SqlCommand cmd = new SqlCommand(query);
        using (SqlConnection con = new SqlConnection(constr))
        {
            using (SqlDataAdapter sda = new SqlDataAdapter())
            {
                cmd.CommandType = System.Data.CommandType.Text;
                cmd.Connection = con;
                sda.SelectCommand = cmd;
               
                    sda.Fill(dt);
               
                return dt;
            }
        }


    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
       
    }



    protected void MyPanel_Unload(object sender, EventArgs e)
    {
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        MyPanel_Unload(null, null);
    }
    /// <summary>
    /// Opens the page that handles employees with incomplete monthly attendance, which
    /// checkerroremployee counts.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("GenrateErrorSift.aspx");
    }
    /// <summary>
    /// Stores the chosen colour value and reloads the page so Page_Load applies it to cbocolor on a
    /// first request.
    /// </summary>
    protected void cbocolor_SelectedIndexChanged(object sender, EventArgs e)
    {

        Database.colorcss = cbocolor.SelectedValue.ToString();
        Response.Redirect("welcome.aspx");

    }

    /// <summary>
    /// Timer refresh: rebinds the charts, then shows the latest punch of today in the allowed
    /// branches with its device, card number, temperature and stored image. A missing Branch_per
    /// makes ToString throw, which the outer catch absorbs, so no punch is shown on that tick.
    /// </summary>
    protected void Timer2_Tick(object sender, EventArgs e)
    {
        try
        {
            BindChart();

            string branch = SafeIdList(Session["Branch_per"].ToString());
               string sq3 = "";

            string today = DateTime.Now.ToString("yyyyMMdd");

            // Picks today's most recent punch by matching CardNo to an employee, left-joining the
            // stored image by punch id. Fahrenheit is derived from the temp text with "C" removed;
            // for example "36.5C" gives 36.5*9/5+32 = 97.7.
            sq3 = " select   top 1  a.Machineno as DeviceID, b.CardNo as 'BiometricID'," +
              "EmpName as 'Emp Name',convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time," +
              "temp as Temp_In_Celsius,  (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData " +
              " from  Tran_MachineRawPunch a inner join Mst_Employee b on a.CardNo=b.CardNo "+
              "left join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch " +
              " inner join Mst_Branch bs on b.Branchid=bs.branchid " +
              "    and convert(char(10),a.punchdatetime,112)='" + today + "'" +
              "      and b.branchid in("+branch + ") " +
              "   order by  PunchDatetime desc";

            DataTable DataTables = Database.ExecuteTextDataTable(Session["con"].ToString(), sq3);
            if (DataTables.Rows.Count > 0)
            {
                gg.Visible = true;
                lblvisitorno.Text = "";
                lblvisitorno.Text = DataTables.Rows[0]["BiometricID"].ToString();
                lblgateName.Text = DataTables.Rows[0]["DeviceID"].ToString();

                try
                {
                    // Card number 0 is shown as "Visitor" and any other number as "Staff"; a card
                    // number that is not an integer leaves the raw value in the label.
                    int biometricId = int.Parse(lblvisitorno.Text.Trim());
                    if (biometricId == 0)
                    {
                        lblvisitorno.Text = "Visitor";
                    }
                    else
                    {
                        lblvisitorno.Text = "Staff";
                    }
                }
                catch (Exception ex)
                {
                }
                    lblbodytemp.Text = DataTables.Rows[0]["Temp_In_Celsius"].ToString();
                    txtdate.Text = DataTables.Rows[0]["Punch_Date"].ToString();
                    lbltime.Text = DataTables.Rows[0]["Punch_Time"].ToString();

                    try
                    {

                    // The stored image text is used as base64 JPEG data in a data URL; a null
                    // image gives an empty data URL.
                    Image1.ImageUrl = "data:image/jpg;base64," + DataTables.Rows[0]["ImageData"].ToString();

                    }
                catch (Exception ex)
                {
                }
            }
        }
        catch (Exception ex)
        {
            ex.ToString();
        }



    }
}
