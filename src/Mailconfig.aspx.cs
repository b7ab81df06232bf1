/*
 * Serves a settings page that keeps one notification record (a mobile notification text and an
 * active flag) in mail_confi, starts a SQL Server backup of the session's database into a folder
 * under the site, and applies a fixed list of schema additions. Every request first passes through
 * Page_Load, which fills the controls on the first visit and calls CheckRights on every request. A
 * user without the checked right id is therefore redirected before any button handler runs. All
 * database work goes through the shared Database helper, using the connection string held in
 * Session["con"].
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Timers;

public partial class Mailconfig : System.Web.UI.Page
{
    /// <summary>
    /// Runs before the click handlers of a postback. The first GET fills the controls from
    /// mail_confi, and CheckRights then runs on that request and on every postback.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // Tells the browser not to reuse a stored copy, so each view of the page comes back to the
        // server and passes the checks below again.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Filling only on the first load matters: on a postback, view state holds what the user
        // typed. Reloading here would overwrite TextBox3 and CheckBox6 before cmdsave_Click reads
        // them.
        if (!IsPostBack)
        {
            // The shared Database.menutype value chooses the wrapper's layout class. "H" gives
            // container-fluid, and any other value, null included, gives container.
            if (Database.menutype == "H")
            {
                mailconfig12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                mailconfig12.Attributes.Add("class", "container");
            }

            // A missing uid sends the visitor to Default.aspx. Response.Redirect ends the request
            // there, so the queries below, which need Session["con"] and Session["uid"], are not
            // reached.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }


            // Only row 0 is read, which matches cmdsave_Click always leaving at most one row. An
            // empty table leaves both controls at their markup defaults.
            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from mail_confi");
            if (dt.Rows.Count > 0)
            {
                TextBox3.Text = dt.Rows[0]["Mobile_notification"].ToString();


                // Only a value whose trimmed text is exactly "1" ticks the box. Any other value
                // clears it, including DBNull, whose ToString is an empty string.
                if (dt.Rows[0]["ActiveState"].ToString().Trim() == "1")
                {
                    CheckBox6.Checked = true;
                }
                else
                {
                    CheckBox6.Checked = false;
                }



            }

        }
        // This runs outside the IsPostBack block, so the rights check also guards the button
        // postbacks. Its redirect ends the request before the click handler would run.
        CheckRights();
    }

    /// <summary>
    /// Reads the user's "per" column, a comma-separated list of right ids, and redirects to
    /// welcome.aspx unless id 54 appears in it. If no user row matches Session["uid"], nothing is
    /// redirected and the page carries on.
    /// </summary>
    private void CheckRights()
    {
        // The uid text is placed straight into the WHERE clause as a number, so it must hold
        // digits for the query to parse.
        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dt.Rows.Count > 0)
        {
            String token = "";

            int rightId = 54;
            bool hasRight = false;

            string sStrper = dt.Rows[0]["per"].ToString();

            // Builds one token per comma-terminated entry. Example: "12, 54," gives token "12",
            // compared with 54 and reset at the first comma, then "54", which sets hasRight at the
            // second comma. A last entry with no trailing comma is never compared, so "12,54" does
            // not grant the right.
            for (int i = 0; i < sStrper.Length; i++)
            {
                char ch = sStrper[i];
                if (ch.ToString() == ",")
                {
                    // An empty token, as from a leading comma or ",,", or any non-numeric token
                    // makes Convert.ToInt32 throw a FormatException, which is not caught here.
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    // Trimming a single whitespace character yields an empty string, so spaces
                    // between entries never become part of a token.
                    token = token + ch.ToString().Trim();
                }
            }

            // The redirect ends the request, so a page without the right never reaches its event
            // handlers.
            if (hasRight == false)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }

    protected void btn1_Click(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Saves the notification text and active flag by replacing the whole contents of mail_confi
    /// with a single row.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        int tint = 0;
        // Stored as 1 or 0, which is the value Page_Load tests as the text "1" when it ticks
        // CheckBox6.
        if (CheckBox6.Checked)
        {
            tint = 1;
        }
        else
        {
            tint = 0;
        }

        // Deleting every row before inserting keeps the table at one row, the one Page_Load reads.
        // If the insert then fails, the table stays empty and the next load shows default
        // controls.
        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete From mail_confi");
        // Single quotes in the text are doubled so they stay inside the SQL literal, e.g. O'Neil
        // becomes 'O''Neil'. tint is an int, so it is written unquoted.
        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Insert INto mail_confi(mobile_notification ,activestate) values('" + TextBox3.Text.Replace("'", "''") + "'," + tint + ")");

        String MessageDetail = "<script> alert('Message: Data Saved Successfully')</script>";
        // The alert script is registered under the key "vv" and runs in the browser when the page
        // from this postback renders.
        this.Page.RegisterStartupScript("vv", MessageDetail);


    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Backs up the database named by Session["DbName"] to a .Bak file in a folder of the same name
    /// under ~/Databasebackup. Without that session value, it sends the user to Default.aspx.
    /// </summary>
    protected void btndbBackup_Click(object sender, EventArgs e)
    {
        if (Session["DbName"] != null)
        {
            //--------------------Declarations

            string sBackupPath;
            string sql;
            string sgMessageDetail;
            //--------------------
            try
            {
                //------------------Check Folder Availability

                if (System.IO.Directory.Exists(Server.MapPath("~/Databasebackup") + "/" + Session["DbName"].ToString()) == false)
                {
                    // CreateDirectory also creates any missing parent folders, so this covers a
                    // site where the Databasebackup folder itself does not yet exist.
                    System.IO.Directory.CreateDirectory(Server.MapPath("~/Databasebackup") + "/" + Session["DbName"].ToString());
                }
                //---------------------
                sgMessageDetail = "<script> alert('Database Backup Complete !')</script>";
                // For a DbName of "Att", the file becomes <site root>\Databasebackup\Att\Att.Bak.
                // The same name is reused on every click.
                sBackupPath = Server.MapPath("~/Databasebackup") + "\\" + Session["DbName"].ToString();
                // BACKUP DATABASE is run by the database server, so the file path must be valid
                // and writable on the machine running SQL Server. Without WITH INIT, SQL Server
                // appends each new backup set to an existing file of the same name.
                sql = "backup database " + Session["DbName"].ToString() + " to disk='" + (sBackupPath) + "\\" + Session["DbName"].ToString() + ".Bak'";
                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), sql);
                // This line is reached only when the folder step and the backup both succeed. Any
                // exception skips it and shows the error alert instead.
                this.Page.RegisterStartupScript("vv", sgMessageDetail);
            }
            catch (Exception ex)
            {
                // Any failure from the folder creation or the BACKUP statement lands here. The
                // exception details are not shown to the user.
                sgMessageDetail = "<script> alert('Error During creating Backup !')</script>";
                this.Page.RegisterStartupScript("vv", sgMessageDetail);
                return;
            }
        }
        else
        {
            Response.Redirect("Default.aspx");
        }
    }
   
    /// <summary>
    /// Applies a fixed series of schema changes, tables and seed rows. Each step has its own try
    /// block that discards errors, so a step that fails (for example, because the column or table
    /// already exists) does not stop the steps after it.
    /// </summary>
    private void addTable()
    {
    
        try
        {
           
            // Added NOT NULL columns with a DEFAULT are filled with that default in existing
            // mst_shift rows. The Mst_CorpPolicy update that follows runs only if this ALTER
            // succeeds, because both share one try block.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter  table   mst_shift add [DuplidatePunchMin] [numeric](6, 2) NOT NULL DEFAULT 0.02 ,[MaxEarlyComming] [numeric](6, 2) NOT NULL DEFAULT 2.00,[MaxLateGoing] [numeric](6, 2) NOT NULL DEFAULT 5.0,[MinPresentForWO] [numeric](6, 2) NOT NULL DEFAULT 4.0,[AWAasAAA] [bit] NOT NULL DEFAULT 0,[OTFormula] [int] NOT NULL DEFAULT 0,[WorkHRCalc] [tinyint] NOT NULL DEFAULT 2,[ShowPayroll] [bit] NOT NULL DEFAULT 1,[absentonsinglePunch] [varchar](50)  NOT NULL DEFAULT '0',[SalCalMode] [bit] NOT NULL DEFAULT 0");
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), " update  dbo.Mst_CorpPolicy set DuplidatePunchMin=0.02,MaxEarlyComming=2,MaxLateGoing=6,MinPresentForWO=4,AWAasAAA=0,OTFormula=1,WorkHRCalc=1,ShowPayroll=0,absentonsinglePunch=0,SalCalMode=0");
        }
        catch (Exception ex)
        {
        } 

        try
        {
            // The five off-day columns are added in one statement, so they are added together or
            // not at all.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "alter  table  Mst_shift add FirstOffDay  varchar(50),SecondOffDaytype varchar(50),SecondOffDay varchar(50),HalfDayShiftID varchar(50),SecondWeekOffDays varchar(50)");
        }
        catch (Exception ex)
        {
        }
        try
        {
            // Created once. Later calls fail because the table exists, and the error is discarded.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Create Table temp_enrollData(enrollid char(20),admin char(20),backupnum char(20))");
        }
        catch (Exception ex)
        {
        }
        try
        {
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter   table   mst_shift  add shifttype int");
        }
        catch (Exception ex)
        {
        }
        try
        {
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter   table mst_employee   Add DateofBirth Datetime");
        }
        catch (Exception ex)
        {
        }

        try
        {
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter table dbo.Mst_EmpOfficeTime add chkhrsinday int , hrsforday  varchar(10),hrsinday int, Maxotintmonth varchar(10),maxotsetting int, IgnoreOTSetting varchar(3000)");
        }
        catch (Exception ex)
        { }
        try
        {
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter table tran_machinerawpunch  add Remark varchar(100)");
        }
        catch (Exception ex)
        { }

        try
        {

            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "ALTER TABLE mst_employee MODIFY COLUMN EmailAddress varchar(5000)");
            
        }
        catch (Exception ex)
        {
        }
        try
        {

            // Both statements share one try block. If mst_employee already has cardno1, the first
            // throws and the Temp_template column is not added by this call.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter table  mst_employee Add cardno1 varchar(10)");
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter table  Temp_template Add cardno1 varchar(10)");
        }
        catch (Exception ex)
        {
        }
        try
        {

            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter table  Mst_shift Add Awaaslal  int  DEFAULT 0 ");
        }
        catch (Exception ex)
        {
        }
        try
        {
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Create Table LeaveIncash( id Bigint Identity(1,1),LeaveID int ,Empid int,LeaveCode varchar(20),LeaveYear int,LeaveInCash Decimal(18,2),Date1 datetime) ");
        }
        catch (Exception ex)
        {
        }


        try
        {
            // The backfill below runs only when the column was just added by this statement.
            // Opening rows whose leave type has paid=1 are then marked ispaid=1, and all others
            // stay NULL.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "   Alter table Mst_LeaveOpening Add ispaid int ");

            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "update   Mst_LeaveOpening Set ispaid=1 where LtypeCode in( select LTypeCode from Mst_LeaveType where  paid=1)");
        }
        catch (Exception ex)
        {
        }

        try
        {
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter  table Mst_SalaryDetail add PfAmount numeric(10, 2),IsPfamount bit");
        }
        catch (Exception ex)
        {
        }
        try
        {
            // Stores, per weekly zone Tz, one time-zone number for each weekday. The table has no
            // key, so repeated inserts are kept as separate rows.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "CREATE TABLE [dbo].[WeekTimeZone]([Tz] [int] NULL,[sun] [int] NULL,[mon] [int] NULL,[tue] [int] NULL,[wed] [int] NULL,[thu] [int] NULL,[fri] [int] NULL,[sat] [int] NULL) ON [PRIMARY]");
        }
        catch (Exception ex)
        {
        }

        try
        {
            // Each Tz row holds five start/end windows as varchar text such as "10:00".
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "CREATE TABLE [dbo].[TimeZone]([Tz] [int] NULL,[StartTime1] [varchar](10) NULL,[EndTime1] [varchar](10) NULL,[StartTime2] [varchar](10) NULL,\t[EndTime2] [varchar](10) NULL,[StartTime3] [varchar](10) NULL,[EndTime3] [varchar](10) NULL,[StartTime4] [varchar](10) NULL,[EndTime4] [varchar](10) NULL,[StartTime5] [varchar](10) NULL,[EndTime5] [varchar](10) NULL) ON [PRIMARY]");
        }
        catch (Exception ex)
        {
        }
        try
        {
            // Seeds time zone 1 with a single window from 10:00 to 14:00 and the other four
            // windows at 00:00. With no key on the table, each call adds another copy of this row.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "INSERT [dbo].[TimeZone] ([Tz], [StartTime1], [EndTime1], [StartTime2], [EndTime2], [StartTime3], [EndTime3], [StartTime4], [EndTime4], [StartTime5], [EndTime5]) VALUES (1, N'10:00', N'14:00', N'00:00', N'00:00', N'00:00', N'00:00', N'00:00', N'00:00', N'00:00', N'00:00')");
        }
        catch (Exception ex)
        {
        }

        try
        {
            // Seeds weekly zones 1 to 8, each using time zone n on every day of the week. For
            // example, Tz 3 maps sun through sat all to 3. The row order in the batch has no
            // effect.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (2, 2, 2, 2, 2, 2, 2, 2) INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (1, 1, 1, 1, 1, 1, 1, 1) INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (3, 3, 3, 3, 3, 3, 3, 3) INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (4, 4, 4, 4, 4, 4, 4, 4) INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (5, 5, 5, 5, 5, 5, 5, 5) INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (6, 6, 6, 6, 6, 6, 6, 6) INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (8, 8, 8, 8, 8, 8, 8, 8) INSERT [dbo].[WeekTimeZone] ([Tz], [sun], [mon], [tue], [wed], [thu], [fri], [sat]) VALUES (7, 7, 7, 7, 7, 7, 7, 7)");

        }
        catch (Exception ex)
        {
        }
        try
        {
            // Adds per-employee validity start and end and the weekly time-zone number that refers
            // to WeekTimeZone.Tz.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "ALter Table Mst_employee Add Validitystart Datetime,Validityend Datetime,WeekTimeZone int");
        }
        catch (Exception ex)
        {
        }

        try
        {
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "ALter Table Mst_shift Add twoshiftinaday int");
        }
        catch (Exception ex)
        {
        }
        try
        {

            // Adds the scheduled (Shift) and actual break in/out times read by the procedure
            // below. It runs first because SQL Server checks column names of existing tables when
            // a procedure is created.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter Table   tran_Attendance Add Break1Shiftin Datetime, Break1Shiftout Datetime,Break2Shiftin Datetime, Break2Shiftout Datetime, Break1in Datetime,Break1Out Datetime,Break2in Datetime, Break2Out Datetime");
        }
        catch (Exception ex)
        {
        }
        // CREATE PROCEDURE fails when the procedure already exists and the error is discarded, so
        // later calls leave the existing procedure unchanged.
        try
        {

            // The procedure returns one row per employee per day between @fordate and @ToDate, for
            // employees listed in Temp_EmpId only, ordered by employee then date. Dates are
            // compared as style 112 eight-digit text, so time of day is ignored and both ends are
            // inclusive. Break lengths are shown as "HH : MM"; for example, 75 minutes gives
            // 75/60=1, padded to "01", and 75%60=15, so "01 : 15". The temp25 to temp28 columns
            // sum only positive break deviations over the range, while temp29 stays a raw minute
            // total.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "CREATE  procedure [dbo].[Select_MonthlySubPerformanceReport_Bravonia]  " +
         "   @fordate smalldatetime, " +
          "  @ToDate smallDatetime  as " +
          " begin " +
          " SELECT  me.EmpCode AS PayCode, " +
          "          me.Empname, " +
          "          dept.Dept_name, " +
          "          ta.presentvalue, " +
          "          Ta.OTDuration as OverTime, " +
          "          ta.absentvalue, " +
          "          ta.leaveValue as Leave, " +
          "          Ta.SHIFTATTENDED AS Shift, " +
          "          ta.HoursWorked as  Hours_Worked, " +
          "          Holiday_Value as Holiday, " +
          "          Wo_Value as WO, " +
          "          CONVERT(char(5), SHIFTSTARTTIME,108) AS [ShiftStartTime], " +
          "          Ta.IN1 AS [InTime], " +
          "          Ta.OUT2 AS [OutTime], " +
          "          dbo.convertTime(Ta.HOURSWORKED) AS [HoursWorks],BSalary, " +
          "          Ta.STATUS AS Status, " +
          "          dbo.convertTime(Ta.LATEARRIVAL) AS [LateArrival], " +
          "          Ta.LATEARRIVAL as [Clatearrival], " +
          "         dbo.convertTime(Ta.OTDURATION) AS [OTDuration1], " +
          "          ta.otduration as [cotduration],  " +
          " (+LEFT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5),  Break1in,108),CONVERT(char(5), Break1Out,108))) / 60)  AS VARCHAR(2)), 2) + ' : ' + " +
           " RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break1in,108),CONVERT(char(5), Break1Out,108))) % 60)  AS VARCHAR(2)), 2)) AS [LunchOut],  " +
          "  dbo.convertTime(  isnull((Select sum(isnull(DATEDIFF( MI ,Break1in,Break1Out),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
           " and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF( MI ,Break1in,Break1Out)>0)  ),0)  " +
           " +  isnull((Select sum(isnull(DATEDIFF ( MI , Break2in,Break2Out),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
            " and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF ( MI , Break2in,Break2Out)>0)  ),0)  ) " +
            " AS [LunchIn], " +
          "          dbo.convertTime(Ta.EARLYARRIVAL) AS [EarlyArrival], " +
          "          Ta.EARLYARRIVAL  as [earlyarrival1], " +
          "          dbo.convertTime(Ta.EARLYDEPARTURE) AS [EarlyDeparture], " +
          "          ta.earlydeparture as [cearlydeparture], " +
          "         dbo.convertTime(Ta.EXCLUNCHHOURS) AS [ExcessLunchHour], " +
          "         dbo.convertTime(Ta.OTDURATION) AS [OTDuration], " +
          "          Ta.OTAMOUNT AS [OTAmount], " +
          "          dbo.convertTime(Ta.OSDURATION) AS [OverStay], " +
          "          ta.dateoffice as PerformanceDate, " +
          "           Ta.LEAVECODE as Leave1 , " +
          "           Ta.TOTALLOSSHRS,dbo.convertTime(datediff(mi,out1,in2)) as AccessLunch,dbo.convertTime(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME)) as BreakTime, " +
          "    dbo.convertTime((datediff(mi,out1,in2))-(datediff(mi,LUNCHSTARTTIME,LUNCHENDTIME))) as timeloss, " +
          "          Ta.LUNCHEARLYDEPARTURE, " +
          "          Ta.LUNCHLATEARRIVAL  " +
          "     ,ta.LEAVEVALUE as Cleave,ta.ABSENTVALUE as CAbsent,ta.presentvalue as Cpresent,(select count(*) from  Temp_EmpId) as TotalEmp , " +
          "      Day(dateoffice) as Days,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') AS [InTime1] , " +
          "        Ta.OUT2 AS OutTime1,Branch_Name ,c.CompanyNAme,c.address as CompanyAddress, " +
          "          convert(char(10),@fordate,103) as temp1,  " +
          "          convert(char(10),@ToDate,103) as temp2,  " +
          "          left(DATENAME(dw,dateoffice),3)  as temp3, " +
          "       (+LEFT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108),CONVERT(char(5), Break2Shiftout,108))) / 60)  AS VARCHAR(2)), 2) + ' : '  " +
            "  +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108),CONVERT(char(5), Break2Shiftout,108))) % 60)  AS VARCHAR(2)), 2))    " +
            "  as temp4,  " +
          "          (+RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break1Shiftin,108),CONVERT(char(5), Break1Shiftout,108))) / 60)  AS VARCHAR(2)), 2) +   " +
          "   ' : '   " +
          "   +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break1Shiftin,108),CONVERT(char(5), Break1Shiftout,108))) % 60)  AS VARCHAR(2)), 2))   " +
          "   as temp5,  " +
          "          (CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2in,108),CONVERT(char(5),  " +
          "  Break2Out,108))) / 60) AS VARCHAR(8)) + ' : ' +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5),  " +
          "  Break2in,108),CONVERT(char(5), Break2Out,108))) % 60)  AS VARCHAR(2)), 2)) as temp7,   " +
          "((SELECT CAST(SUBSTRING(CONVERT(VARCHAR(20),(CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108),CONVERT(char(5), Break2Shiftout,108))) / 60) AS " +
          "  VARCHAR(8)) + '  ' +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108)  " +
          "  ,CONVERT(char(5), Break2Shiftout,108))) % 60)  AS VARCHAR(2)), 2)),108),0,3) AS INT)*60+(SELECT   " +
          "  cast(SUBSTRING(CONVERT(varchar(10),(CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108),CONVERT(char(5), Break2Shiftout,108))) / 60) AS   " +
          "  VARCHAR(8)) + '  ' +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108),CONVERT(char(5), Break2Shiftout,108))) % 60)  AS VARCHAR(2)), 2)),108),4,2)AS    " +
          "  INT))+  " +
          "    (SELECT CASE WHEN ( CAST(SUBSTRING(CONVERT(VARCHAR(10),(CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108),CONVERT(char(5), Break2Shiftout,108))) /  " +
          "  60) AS VARCHAR(8)) +    '  ' +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), Break2Shiftin,108),CONVERT(char(5), Break2Shiftout,108))) % 60)  AS   " +
          "  VARCHAR(2)), 2)),108),7,2) AS INT)<59)THEN (SELECT CAST('0' AS INT) )  " +
          "    ELSE  (SELECT CAST('1' AS INT) ) END))  " +
          "    +  " +
          "     (SELECT CAST(SUBSTRING(CONVERT(VARCHAR(20),(CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), SHIFTSTARTTIME,108),CONVERT(char(5), SHIFTENDTIME,108))) / 60) AS  " +
          "  VARCHAR(8)) + '  ' +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), SHIFTSTARTTIME,108)  " +
          "  ,CONVERT(char(5), SHIFTENDTIME,108))) % 60)  AS VARCHAR(2)), 2)),108),0,3) AS INT)*60+(SELECT cast(SUBSTRING(CONVERT(varchar(10),(CAST(((select  " +
          "  DATEDIFF(MINUTE,CONVERT(char(5), SHIFTSTARTTIME,108),CONVERT(char(5), SHIFTENDTIME,108))) / 60) AS VARCHAR(8)) + '  ' +RIGHT('0' + CAST(((select  " +
          "  DATEDIFF(MINUTE,CONVERT(char(5), SHIFTSTARTTIME,108),CONVERT(char(5), SHIFTENDTIME,108))) % 60)  AS VARCHAR(2)), 2)),108),4,2)AS INT))+  " +
          "    (SELECT CASE WHEN ( CAST(SUBSTRING(CONVERT(VARCHAR(10),(CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), SHIFTSTARTTIME,108),CONVERT(char(5), SHIFTENDTIME,108))) /  " +
          "  60) AS VARCHAR(8)) +     '  ' +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5), SHIFTSTARTTIME,108),CONVERT(char(5), SHIFTENDTIME,108))) % 60)  AS   " +
          "  VARCHAR(2)), 2)),108),7,2) AS INT)<59)THEN (SELECT CAST('0' AS INT) )  " +
          "     ELSE  (SELECT CAST('1' AS INT) ) END))  " +
          "  ) " +
          "    as temp10, " +
        " (+LEFT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5),  Break2in,108),CONVERT(char(5), Break2Out,108))) / 60)  AS VARCHAR(2)), 2) + ' : '  " +
     " +RIGHT('0' + CAST(((select DATEDIFF(MINUTE,CONVERT(char(5),  Break2in,108),CONVERT(char(5), Break2Out,108))) % 60)  AS VARCHAR(2)), 2)) as  temp16,    " +
          "    CONVERT(char(5), Break1Shiftin,108) as temp11, " +
          "          CONVERT(char(5), Break1Shiftout,108) as temp12, " +
        "  CONVERT(char(5), Break1in,108) as temp6 ,    CONVERT(char(5), Break1Out,108) as temp8, " +
         " CONVERT(char(5), Break2Shiftin,108) as temp13, " +
        "  CONVERT(char(5), Break2Shiftout,108) as temp14, " +
        "  CONVERT(char(5), Break2in,108) as temp9, " +
    "    CONVERT(char(5), Break2Out,108) as temp15, " +
 " dbo.convertTime((Select DATEDIFF (mi  ,Break1Shiftin,Break1in  ) from Tran_Attendance  p where p.EmpId=ta.EmpId  and  p.RowId=ta.RowId )) as temp17,   " +
 " dbo.convertTime((Select DATEDIFF (mi  ,Break1Out,Break1Shiftout  ) from Tran_Attendance  p where p.EmpId=ta.EmpId  and  p.RowId=ta.RowId )) as temp18,    " +
 "dbo.convertTime((Select DATEDIFF (mi  ,Break1in,Break1Shiftin) from Tran_Attendance  p where p.EmpId=ta.EmpId  and  p.RowId=ta.RowId )) as temp19,    " +
 "dbo.convertTime((Select DATEDIFF (mi  ,Break1Shiftout,Break1Out) from Tran_Attendance  p where p.EmpId=ta.EmpId  and  p.RowId=ta.RowId )) as temp20,  " +
 "dbo.convertTime((Select DATEDIFF (mi  ,Break2Shiftin,Break2in ) from Tran_Attendance  p where p.EmpId=ta.EmpId  and  p.RowId=ta.RowId )) as temp21,  " +

"dbo.convertTime((Select DATEDIFF (mi  ,Break2Out,Break2Shiftout ) from Tran_Attendance  p where p.EmpId=ta.EmpId  and  p.RowId=ta.RowId )) as temp22,   " +
"dbo.convertTime((Select DATEDIFF (mi  ,Break2in,Break2Shiftin ) from Tran_Attendance  p where p.EmpId=ta.EmpId  and  p.RowId=ta.RowId )) as temp23,     " +
"dbo.convertTime((Select DATEDIFF ( MI , Break2Shiftout  , Break2Out) from Tran_Attendance  p where p.EmpId=ta.EmpId  and   p.RowId=ta.RowId )) as temp24,   " +

"dbo.convertTime(  isnull((Select sum(isnull(DATEDIFF( MI ,Break1Shiftin,Break1in),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF( MI ,Break1Shiftin,Break1in)>0)  ),0) " +
"+  " +
"isnull((Select sum(isnull(DATEDIFF ( MI , Break2Shiftin,Break2in),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF ( MI , Break2Shiftin,Break2in)>0)  ),0) " +
")  as temp25,   " +
" dbo.convertTime(  isnull((Select sum(isnull(DATEDIFF( MI ,Break1Out,Break1Shiftout),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF( MI ,Break1Out,Break1Shiftout)>0)  ),0)  " +
"+  " +
"isnull((Select sum(isnull(DATEDIFF ( MI , Break2Out,Break2Shiftout),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF ( MI , Break2Out,Break2Shiftout)>0)  ),0) " +
" )  " +
" as temp26, " +
"" +
"dbo.convertTime(  isnull((Select sum(isnull(DATEDIFF( MI ,Break1in,Break1Shiftin),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF( MI ,Break1in,Break1Shiftin)>0)  ),0)  " +
"+  " +
"isnull((Select sum(isnull(DATEDIFF ( MI , Break2in,Break2Shiftin),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF ( MI , Break2in,Break2Shiftin)>0)  ),0) " +
" )  as temp27, " +
"  dbo.convertTime(  isnull((Select sum(isnull(DATEDIFF( MI ,Break1Shiftout,Break1Out),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF( MI ,Break1Shiftout,Break1Out)>0)  ),0) " +
"+  " +
"isnull((Select sum(isnull(DATEDIFF ( MI , Break2Shiftout,Break2Out),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112) and (DATEDIFF ( MI , Break2Shiftout,Break2Out)>0)  ),0) " +
" ) as temp28, " +




"isnull((Select sum(isnull(DATEDIFF( MI ,Break1Shiftin,Break1Shiftout),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112)   ),0) " +
" +  " +
"isnull((Select sum(isnull(DATEDIFF ( MI , Break2Shiftin,Break2Shiftout),0)) from Tran_Attendance  p  where p.EmpId=ta.EmpId " +
"and    convert(varchar,p.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112)  ),0) " +
" as temp29 " +

"FROM dbo.Tran_Attendance AS Ta , dbo.Mst_Employee AS me, dbo.Mst_Department DEPT,Temp_EmpId as e, Mst_Branch as  b,Mst_Company as c " +
"WHERE me.empid =ta.empid and  me.empid =e.empid and me.deptid =dept.deptid " +
"  and  convert(varchar,ta.dateoffice,112) between convert(varchar,@fordate,112) and  convert(varchar,@Todate,112)  " +
"  And  me.Branchid=b.branchID And me.CompanyId=c.CompanyID " +
"    order By me.empid,ta.dateoffice  " +
"   " +
"       " +
"     " +
"  end " +

"   set ANSI_NULLS ON " +
"   set QUOTED_IDENTIFIER ON ");

        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// Each click re-runs every step of addTable. Steps whose objects already exist fail quietly,
    /// while the plain inserts into TimeZone and WeekTimeZone add their rows again.
    /// </summary>
    protected void btndbBackup0_Click(object sender, EventArgs e)
    {
        addTable();
    }
}
