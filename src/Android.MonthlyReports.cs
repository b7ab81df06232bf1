/*
 * Exposes web methods that read attendance, salary and GPS-flag data from a SQL Server database
 * chosen per login, and return the rows mostly as XML strings. Each method first builds its
 * connection string: one fixed login value uses setcon(), and any other login replaces the Initial
 * Catalog of the SqlConnFkWeb connection string with the trimmed login name. Report methods look
 * the caller up in Mst_User. A match limits the report to the branches in that user's Branch_per
 * field. No match treats the caller as an employee code and falls back to a single-employee query.
 * Dates arrive as slash-separated day/month/year text and are turned into month and year numbers
 * spliced into the SQL, while text values go through SqlText.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using System.Configuration;

using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Linq;


public partial class Android : System.Web.Services.WebService
{    

  /// <summary>
  /// Returns Empcode, EmpName and GpsActive for every row of Mst_employee, ordered by name, but
  /// only when username matches a Mst_User login. With no match, dt stays the empty table created
  /// above, so the XML holds no rows.
  /// </summary>
  [WebMethod]
        public string ActiveGpsList(string loginname, string username)
        {
            string xmldoc = "";

            DataTable dt=new DataTable();
            string branche_id = "";

            string constr = "";

            // Only this exact login string takes its connection from setcon(). Every other login
            // is treated as a database name on the configured server, so a login of " Acme "
            // connects to catalog "Acme" after trimming.
            if (loginname == "5550100100")
            {
                constr = setcon();
            }
            else
            {

                string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
                string databaseNamer = builder.InitialCatalog;
                builder.InitialCatalog = loginname.Trim();
                constr = builder.ConnectionString;
            }

            // The user row is read only to decide whether the caller is a known login. Every SQL
            // literal built from caller text goes through SqlText first.
            DataTable newSecendDt = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + SqlText(username) + "'");


            if (newSecendDt.Rows.Count > 0)
            {
                string branch_all = "";
                {
                    if (newSecendDt.Rows[0]["Branch_per"].ToString().Trim() != "")
                    {
                        branche_id = newSecendDt.Rows[0]["Branch_per"].ToString().Trim();
                        if (branche_id.Length == 0)
                            branche_id = "0";
                    }
                    else
                    {
                        branche_id = "0";
                    }
                }

                try
                {
                    Database.ExecuteText(constr, "ALTER TABLE Mst_employee ADD GPSActive  int DEFAULT 0 ");
                    Database.ExecuteText(constr, "update mst_employee Set  GPSActive=0");
                }
                catch (Exception ex)
                {
                }
                // This query is not filtered by branch, so a matched user sees every employee in
                // the catalog.
                dt = Database.ExecuteTextDataTable(constr, "select Empcode,EmpName,GpsActive from  Mst_employee  order BY Empname");

            }

            // DataTable.WriteXml writes each row as an element named after TableName, so the
            // client receives one <jordan> element per row. Renaming the table changes the XML the
            // client parses.
            dt.TableName = "jordan";
            dt.TableName = "jordan";
            string orderids = string.Empty;
            StringWriter sw = new StringWriter();
            try
            {
                // WriteXml with a TextWriter writes the data without an inline schema. The finally
                // block disposes the writer even if serialization throws.
                dt.WriteXml(sw);

                xmldoc = sw.ToString();
            }
            finally
            {
                if (sw != null) ((IDisposable)sw).Dispose();
            }
            return xmldoc;
        }

        /// <summary>
        /// Returns the GpsActive value of the employee whose code equals Empcode, parsed from the
        /// column's text. An unknown code yields 0.
        /// </summary>
        [WebMethod]
        public int EmpActiveGpsStatus(string loginname, string Empcode)
        {

            DataTable dt = null;

            string constr = "";

            if (loginname == "5550100100")
            {
                constr = setcon();
            }
            else
            {

                string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
                string databaseNamer = builder.InitialCatalog;
                builder.InitialCatalog = loginname.Trim();
                constr = builder.ConnectionString;
            }
            try
            {
                Database.ExecuteText(constr, "ALTER TABLE Mst_employee ADD GPSActive  int DEFAULT 0 ");
                Database.ExecuteText(constr, "update mst_employee Set  GPSActive=0");
            }
            catch (Exception ex)
            { }
            dt = Database.ExecuteTextDataTable(constr,"select Empcode,EmpName,GpsActive from  Mst_employee  where Empcode='" + SqlText(Empcode) + "'");

            // int.Parse works on the column's string form, so a value such as "1" returns 1. A
            // NULL column would read as an empty string, which int.Parse rejects.
            if (dt.Rows.Count > 0)
                return int.Parse(dt.Rows[0]["GpsActive"].ToString());
            else
                return  0;
        }


        /// <summary>
        /// Stores status into GPSActive and minuts into minuts for the employee with code empcode.
        /// It returns "Update Done" once the final update runs, whether or not any row matched. The
        /// username argument is not read.
        /// </summary>
        [WebMethod]
        public string UpdateActiveGps(string loginname, string username, string empcode,int status,int minuts)
        {
            string xmldoc = "";

            string constr = "";

            if (loginname == "5550100100")
            {
                constr = setcon();
            }
            else
            {

                string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
                string databaseNamer = builder.InitialCatalog;
                builder.InitialCatalog = loginname.Trim();
                constr = builder.ConnectionString;
            }

            try
            {
                Database.ExecuteText(constr, "Alter TAble mst_employee  add minuts int ");
                Database.ExecuteText(constr, "update mst_employee Set minuts=" + minuts + " where Empcode='"+SqlText(empcode)+"'");
            }
            catch (Exception ex)
            {
            }
            // status and minuts are ints, so they are concatenated as plain digits, for example
            // "GPSActive=1,minuts=15". Only empcode is quoted and passed through SqlText.
            Database.ExecuteText(constr, "update mst_employee Set GPSActive=" + status + ",minuts="+minuts+" where Empcode='" + SqlText(empcode) + "'");
            xmldoc="Update Done";
            return xmldoc;
        }

   /// <summary>
   /// Lists one employee's daily attendance rows for the month of Date1, newest first, with the
   /// employee code taken from username. Dates are formatted dd/mm/yyyy (style 103), and in and out
   /// times are cut to hh:mm by converting with style 108 into char(5).
   /// </summary>
   [WebMethod]
    public string Employee_MonthlyAttendance(string loginname, string username, string Date1)
    {
        string xmldoc = "";
        DataTable dt = null; ;
       

        string[] ar= null;
        string mydate = Date1;
        char[] delimiter = { '/' };
        // Date1 must contain at least two slashes, or ar[2] throws. The Substring calls below read
        // fixed positions: the first two parts must come out two characters long and the year
        // four, as in "05/03/2024".
        ar = mydate.Split(delimiter);
        Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

        string constr = "";
        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {
            string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
            string databaseNamer = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            constr = builder.ConnectionString;
        }

        string Date2s = Date1;
        // Swaps the first two parts, so "05/03/2024" becomes "03/05/2024". Characters 0–1 are then
        // the month (3) and characters 6–9 the year (2024), which means the caller's second part
        // is the month.
        Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);
        // Rows are limited to dates up to today by comparing yyyymmdd strings (style 112 against
        // DateTime.Now formatted "yyyyMMdd"). This works because that format sorts the same way as
        // the dates. Future days already stored in the month are therefore left out.
        dt = Database.ExecuteTextDataTable(constr, "select convert(char(10), DateOFFICE,103) as DateOFFICE,convert(char(5), in1, 108) as intime, convert(char(5), Out2, 108) as Outtime, HoursWorked,status from Tran_Attendance t, Mst_employee e where t.EmpId = e.empid " +
        " and e.empcode = '" + SqlText(username) + "'" +
         "  and  year(t.DateOFFICE)=" + int.Parse(Date2s.Substring(6, 4)) +
        " and MONTH(t.dateoffice)=" + int.Parse(Date2s.Substring(0, 2)) +
        "    and convert(char(10), Dateoffice,112)<='" + (DateTime.Now).ToString("yyyyMMdd") + "'" +
        " order by  Dateoffice desc ");


        dt.TableName = "jordan";
        dt.TableName = "jordan";


        string orderids = string.Empty;
        StringWriter sw = new StringWriter();
        try
        {
            dt.WriteXml(sw);
            xmldoc = sw.ToString();
        }
        finally
        {
            if (sw != null) ((IDisposable)sw).Dispose();
        }
        return xmldoc;
    }
    /// <summary>
    /// Builds a per-employee monthly summary for the month in Date1. Callers found in Mst_User get
    /// every active employee in their branches. Any other caller gets only the row whose EmpCode
    /// equals username, via MonthlyAttendanceForEmployee.
    /// </summary>
    [WebMethod]
    public string MonthlyAttendance(string loginname, string username, string Date1)
    {

        string xmldoc = "";
        string branche_id = "";
        DataTable dt = null;

        string[] ar= null;
        string mydate = Date1;
        char[] delimiter = { '/' };
        ar = mydate.Split(delimiter);
        Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

        string constr = "";
      
            if (loginname == "5550100100")
            {
                constr = setcon();
            }
            else
            {

                string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
                string databaseNamer = builder.InitialCatalog;
                builder.InitialCatalog = loginname.Trim();
                constr = builder.ConnectionString;
            }

            DataTable newSecendDt = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + SqlText(username) + "'");


            if (newSecendDt.Rows.Count > 0)
            {
                string branch_all = "";
                {
                    // A blank Branch_per becomes "0". Either value is pasted unquoted into
                    // "BranchId in(...)", so it must already be a SQL number list; for example
                    // "1,3" gives in(1,3), and "0" matches only a branch numbered 0.
                    if (newSecendDt.Rows[0]["Branch_per"].ToString().Trim() != "")
                    {
                        branche_id = newSecendDt.Rows[0]["Branch_per"].ToString().Trim();
                        if (branche_id.Length == 0)
                            branche_id = "0";
                    }
                    else
                    {
                        branche_id = "0";
                    }
                }

                string Date2s = Date1;
                Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);

                // Groups the month's Tran_Attendance rows by EmpCode. In1 is the rounded sum of
                // PRESENTVALUE and Out1 the rounded sum of absentvalue. Status joins the leave,
                // weekly-off and holiday sums with dashes (for example "2-4-1"), and HoursWorks
                // adds leave, weekly-off, present and holiday sums. The aliases match the column
                // names of DailyAttendanceForEmployee, so both produce the same XML element names.
                dt = Database.ExecuteTextDataTable(constr, "Select e.EmpCode,(Select   Empname  from mst_employee  Where Empcode=e.empcode ) as EmployeeName ,ROUND(sum(PRESENTVALUE),1) as In1,ROUND(SUM(absentvalue),1) as Out1,convert(varchar,sum(LEAVEVALUE))+'-'+convert(varchar,SUm(WO_VALUE))+'-'+convert(varchar,sum(Holiday_value)) as Status " +
               " ,sum(LEAVEVALUE)+SUm(WO_VALUE)+sum(PRESENTVALUE)+sum(Holiday_value) as HoursWorks from Tran_Attendance t,Mst_Employee e,mst_department d Where t.EmpId=e.Empid and e.deptid=d.deptid and year(DateOFFICE)=" + int.Parse(Date2s.Substring(6, 4)) +
               " and MONTH(dateoffice)=" + int.Parse(Date2s.Substring(0, 2)) + " And e.BranchId in(" + branche_id + ") And e.Active=1  group by  EmpCode  ");

                }
        else
        {
            // Date1 is already normalised here. MonthlyAttendanceForEmployee splits and rearranges
            // it again the same way.
            dt = MonthlyAttendanceForEmployee(loginname, username, Date1);
        }

        dt.TableName = "jordan";
        dt.TableName = "jordan";
        string orderids = string.Empty;
        StringWriter sw = new StringWriter();
        try
        {
            dt.WriteXml(sw);
            xmldoc = sw.ToString();
        }
        finally
        {
            if (sw != null) ((IDisposable)sw).Dispose();
        }


        return xmldoc;


    }

        /// <summary>
        /// Same branch-wide summary as MonthlyAttendance, but for the inclusive range fromdate to
        /// todate instead of a calendar month. Date1 is still split first and must be well formed,
        /// yet only the fallback path for non-users uses it, and that path keeps the whole month of
        /// Date1.
        /// </summary>
        [WebMethod]
        public string MonthlyAttendance1(string loginname, string username, string Date1,string fromdate, string todate)
        {

            string xmldoc = "";
            string branche_id = "";
            DataTable dt = null;

            string[] ar= null;
            string mydate = Date1;
            char[] delimiter = { '/' };
            ar = mydate.Split(delimiter);
            Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

            string constr = "";

            if (loginname == "5550100100")
            {
                constr = setcon();
            }
            else
            {

                string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
                string databaseNamer = builder.InitialCatalog;
                builder.InitialCatalog = loginname.Trim();
                constr = builder.ConnectionString;
            }

            DataTable newSecendDt = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + SqlText(username) + "'");


            if (newSecendDt.Rows.Count > 0)
            {
                string branch_all = "";
                {
                    if (newSecendDt.Rows[0]["Branch_per"].ToString().Trim() != "")
                    {
                        branche_id = newSecendDt.Rows[0]["Branch_per"].ToString().Trim();
                        if (branche_id.Length == 0)
                            branche_id = "0";
                    }
                    else
                    {
                        branche_id = "0";
                    }
                }

                string Date2s = Date1;
                Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);

                 // fromdate and todate are converted by SQL Server with style 101 (mm/dd/yyyy) and
                 // compared as yyyymmdd strings. For example, "03/01/2024" to "03/15/2024" keeps
                 // the first fifteen days of March. fromdate is trimmed, but todate is not.
                 dt = Database.ExecuteTextDataTable(constr, "Select e.EmpCode,(Select   Empname  from mst_employee  Where Empcode=e.empcode ) as EmployeeName ,ROUND(sum(PRESENTVALUE),1) as In1," +
                "ROUND(SUM(absentvalue),1) as Out1,convert(varchar,sum(LEAVEVALUE))+'-'+convert(varchar,SUm(WO_VALUE))+'-'+convert(varchar,sum(Holiday_value)) as Status " +
                ",sum(LEAVEVALUE)+SUm(WO_VALUE)+sum(PRESENTVALUE)+sum(Holiday_value) as HoursWorks from Tran_Attendance t,Mst_Employee e,mst_department d Where t.EmpId=e.Empid and e.deptid=d.deptid and convert(char(8),dateoffice,112)  between  convert(char(8),convert(datetime,'"+SqlText(fromdate.Trim())+"',101),112) and convert(char(8),convert(datetime,'" +
                SqlText(todate) + "',101),112) And e.BranchId in(" + branche_id + ")  And e.Active=1  group by  EmpCode  ");

            }
            else
            {
                // Non-users get a month summary for Date1, not the fromdate–todate range.
                dt = MonthlyAttendanceForEmployee(loginname, username, Date1);
            }

            dt.TableName = "jordan";
            dt.TableName = "jordan";
            string orderids = string.Empty;
            StringWriter sw = new StringWriter();
            try
            {
                dt.WriteXml(sw);
                xmldoc = sw.ToString();
            }
            finally
            {
                if (sw != null) ((IDisposable)sw).Dispose();
            }


            return xmldoc;


        }
    /// <summary>
    /// Returns paid-salary figures for the month in Date1 from Tran_PaidSalaryDetail, with NetPay
    /// reported under the HoursWorks alias. The inner join to temp_empid keeps only employees with
    /// a row in that table.
    /// </summary>
    [WebMethod]
    public string MonthlySalary(string loginname, string username, string Date1)
    {

        string xmldoc = "";
        string branche_id = "";
        DataTable dt = null;

        string[] ar= null;
        string mydate = Date1;
        char[] delimiter = { '/' };
        ar = mydate.Split(delimiter);
        Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

        string constr = "";
    
            if (loginname == "5550100100")
            {
                constr = setcon();
            }
            else
            {

                string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
                string databaseNamer = builder.InitialCatalog;
                builder.InitialCatalog = loginname.Trim();
                constr = builder.ConnectionString;
            }

            DataTable newSecendDt = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + SqlText(username) + "'");


            if (newSecendDt.Rows.Count > 0)
            {
                string branch_all = "";
                {
                    if (newSecendDt.Rows[0]["Branch_per"].ToString().Trim() != "")
                    {
                        branche_id = newSecendDt.Rows[0]["Branch_per"].ToString().Trim();
                        if (branche_id.Length == 0)
                            branche_id = "0";
                    }
                    else
                    {
                        branche_id = "0";
                    }
                }

                string Date2s = Date1;
                Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);


                // Branch path: Status joins weekly off, holidays and paid leave with commas, such
                // as "4,1,2", and rows are ordered by employee code.
                dt = Database.ExecuteTextDataTable(constr, "  SELECT empcode,a.empname,[Present] as In1,[Absent] as Out1, ''+CONVERT(varchar(10),[WeeklyOff])+','+CONVERT(varchar(10),[Holidays])  +','+CONVERT(varchar(10),[PaidLeave]) as Status ,[NetPay]  as HoursWorks   FROM dbo.Mst_Employee a,dbo.Tran_PaidSalaryDetail b,dbo.Mst_Designation c,dbo.Mst_Department d,dbo.Mst_SalaryDetail e ,dbo.Mst_company f ,dbo.temp_empid  te  WHERE   a.desigid=c.desigid and a.deptid=d.deptid  and a.empid=b.empid and a.empid=e.empid and a.companyid=f.companyid  and a.empid=  te.empid      and [MonthNo] = " + int.Parse(Date2s.Substring(0, 2)) + " And [YearNo] = " + int.Parse(Date2s.Substring(6, 4)) + " And a.BranchId in(" + branche_id + ") order by a.empcode");

            }
            else
            {
                // Employee path: Date1 is rearranged again here, because the copy made in the
                // other branch is local to that block.
                string Date2s = Date1;
                Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);
                // Same joins as the branch path, but filtered to empcode = username with no branch
                // filter. Here Status is labelled, such as "WO-4 HLD-1 Leave-2".
                dt = Database.ExecuteTextDataTable(constr, " SELECT empcode,a.empname,[Present] as In1,[Absent] as Out1, 'WO-'+CONVERT(varchar(10),[WeeklyOff])+' HLD-'+CONVERT(varchar(10),[Holidays]) +' Leave-'+CONVERT(varchar(10),[PaidLeave]) as Status ,[NetPay]  as HoursWorks   FROM dbo.Mst_Employee a,dbo.Tran_PaidSalaryDetail b,dbo.Mst_Designation c,dbo.Mst_Department d,dbo.Mst_SalaryDetail e ,dbo.Mst_company f ,dbo.temp_empid  te  WHERE   a.desigid=c.desigid and a.deptid=d.deptid  and a.empid=b.empid and a.empid=e.empid and a.companyid=f.companyid  and a.empid=  te.empid      and [MonthNo] = " + int.Parse(Date2s.Substring(0, 2)) + " And [YearNo] = " + int.Parse(Date2s.Substring(6, 4)) + "  and  empcode='" + SqlText(username) + "'");
               
            }

            dt.TableName = "jordan";
            dt.TableName = "jordan";
            string orderids = string.Empty;
            StringWriter sw = new StringWriter();
            try
            {
                dt.WriteXml(sw);
                xmldoc = sw.ToString();
            }
            finally
            {
                if (sw != null) ((IDisposable)sw).Dispose();
            }


            return xmldoc;


        }

    /// <summary>
    /// Produces the same query and fallback as MonthlyAttendance, and the same XML for the same
    /// inputs.
    /// </summary>
    [WebMethod]
    public string MonthlyPresent(string loginname, string username, string Date1)
    {

        string xmldoc = "";
        string branche_id = "";
        DataTable dt = null;

        string[] ar= null;
        string mydate = Date1;
        char[] delimiter = { '/' };
        ar = mydate.Split(delimiter);
        Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

        string constr = "";

        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {

            string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
            string databaseNamer = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            constr = builder.ConnectionString;
        }

        DataTable newSecendDt = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + SqlText(username) + "'");


        if (newSecendDt.Rows.Count > 0)
        {
            string branch_all = "";
            {
                if (newSecendDt.Rows[0]["Branch_per"].ToString().Trim() != "")
                {
                    branche_id = newSecendDt.Rows[0]["Branch_per"].ToString().Trim();
                    if (branche_id.Length == 0)
                        branche_id = "0";
                }
                else
                {
                    branche_id = "0";
                }
            }

            string Date2s = Date1;
            Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);


                dt = Database.ExecuteTextDataTable(constr, "Select e.EmpCode,(Select   Empname  from mst_employee  Where Empcode=e.empcode ) as EmployeeName ,ROUND(sum(PRESENTVALUE),1) as In1,ROUND(SUM(absentvalue),1) as Out1,convert(varchar,sum(LEAVEVALUE))+'-'+convert(varchar,SUm(WO_VALUE))+'-'+convert(varchar,sum(Holiday_value)) as Status " +
               " ,sum(LEAVEVALUE)+SUm(WO_VALUE)+sum(PRESENTVALUE)+sum(Holiday_value) as HoursWorks from Tran_Attendance t,Mst_Employee e,mst_department d Where t.EmpId=e.Empid and e.deptid=d.deptid and year(DateOFFICE)=" + int.Parse(Date2s.Substring(6, 4)) +
               " and MONTH(dateoffice)=" + int.Parse(Date2s.Substring(0, 2)) + " And e.BranchId in(" + branche_id + ") And e.Active=1  group by  EmpCode  ");

           
        }
        else
        {
            dt = MonthlyAttendanceForEmployee(loginname, username, Date1);
        }

        dt.TableName = "jordan";
        dt.TableName = "jordan";
        string orderids = string.Empty;
        StringWriter sw = new StringWriter();
        try
        {
            dt.WriteXml(sw);
            xmldoc = sw.ToString();
        }
        finally
        {
            if (sw != null) ((IDisposable)sw).Dispose();
        }


        return xmldoc;


    }


    /// <summary>
    /// Produces the same query and fallback as MonthlyAttendance. Despite the name, it returns one
    /// summary row per employee, not one row per date.
    /// </summary>
    [WebMethod]
    public string MonthlyDatewise(string loginname, string username, string Date1)
    {

        string xmldoc = "";
        string branche_id = "";
        DataTable dt = null;

        string[] ar= null;
        string mydate = Date1;
        char[] delimiter = { '/' };
        ar = mydate.Split(delimiter);
        Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

        string constr = "";

        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {

            string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
            string databaseNamer = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            constr = builder.ConnectionString;
        }

        DataTable newSecendDt = Database.ExecuteTextDataTable(constr, "Select * from Mst_User Where user_Login_Id='" + SqlText(username) + "'");


        if (newSecendDt.Rows.Count > 0)
        {
            string branch_all = "";
            {
                if (newSecendDt.Rows[0]["Branch_per"].ToString().Trim() != "")
                {
                    branche_id = newSecendDt.Rows[0]["Branch_per"].ToString().Trim();
                    if (branche_id.Length == 0)
                        branche_id = "0";
                }
                else
                {
                    branche_id = "0";
                }
            }

            string Date2s = Date1;
            Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);


                dt = Database.ExecuteTextDataTable(constr, "Select e.EmpCode,(Select   Empname  from mst_employee  Where Empcode=e.empcode ) as EmployeeName ,ROUND(sum(PRESENTVALUE),1) as In1,ROUND(SUM(absentvalue),1) as Out1,convert(varchar,sum(LEAVEVALUE))+'-'+convert(varchar,SUm(WO_VALUE))+'-'+convert(varchar,sum(Holiday_value)) as Status " +
              " ,sum(LEAVEVALUE)+SUm(WO_VALUE)+sum(PRESENTVALUE)+sum(Holiday_value) as HoursWorks from Tran_Attendance t,Mst_Employee e,mst_department d Where t.EmpId=e.Empid and e.deptid=d.deptid and year(DateOFFICE)=" + int.Parse(Date2s.Substring(6, 4)) +
              " and MONTH(dateoffice)=" + int.Parse(Date2s.Substring(0, 2)) + " And e.BranchId in(" + branche_id + ") And e.Active=1  group by  EmpCode  ");

             
        }
        else
        {
            dt = MonthlyAttendanceForEmployee(loginname, username, Date1);
        }

        dt.TableName = "jordan";
        dt.TableName = "jordan";
        string orderids = string.Empty;
        StringWriter sw = new StringWriter();
        try
        {
            dt.WriteXml(sw);
            xmldoc = sw.ToString();
        }
        finally
        {
            if (sw != null) ((IDisposable)sw).Dispose();
        }


        return xmldoc;


    }
    /// <summary>
    /// Returns one employee's attendance rows for the single day in Date1 as a DataTable, not an
    /// XML string. It includes only active employees that have a department row.
    /// </summary>
    [WebMethod]
    public DataTable DailyAttendanceForEmployee(string loginname, string Empcode, string Date1)
    {

        DataTable dt = null;

        string constr = "";
      
            if (loginname == "5550100100")
            {
                constr = setcon();
            }
            else
            {

                string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
                string databaseNamer = builder.InitialCatalog;
                builder.InitialCatalog = loginname.Trim();
                constr = builder.ConnectionString;
            }
            string[] ar= null;
            string mydate = Date1;
            char[] delimiter = { '/' };
            ar = mydate.Split(delimiter);
            Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

            string Date2s = Date1;
            // The rearranged "mm/dd/yyyy" text is compared with DateOFFICE converted by style 101.
            // For example, input "05/03/2024" becomes "03/05/2024" and matches 5 March 2024.
            Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);
            // In1 and Out1 come from IN1 and OUT2 as hh:mm. Right(...,7) of a five-character value
            // returns it whole, and isnull turns a missing punch into an empty string. HoursWorks
            // is whatever dbo.convertTime returns for HOURSWORKED.
            dt = Database.ExecuteTextDataTable(constr, "SELECT  me.EmpCode,  me.EmpName AS [EmployeeName] ,isnull(Right(CONVERT(VARCHAR(5),Ta.IN1,108),7),'') as In1, isnull(Right(CONVERT(VARCHAR(5),Ta.OUT2,108),7),'')  AS Out1  , Ta.STATUS AS Status,dbo.convertTime(Ta.HOURSWORKED) AS HoursWorks FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me ,mst_department d where  me.EmpId = Ta.EmpId And me.deptid=d.deptid  and me.EmpCode='" + SqlText(Empcode) + "'" +
            "  And convert(char(10),dateoffice,101)='" + SqlText(Date2s) + "' and me.active=1");
        
        return dt;


    }

    /// <summary>
    /// Returns the month summary row for one active employee, using the same aggregates and column
    /// aliases as the branch query in MonthlyAttendance. It accepts Date1 in the caller's
    /// day/month/year form and normalises it itself, so passing already-normalised text gives the
    /// same result.
    /// </summary>
    [WebMethod]
    public DataTable MonthlyAttendanceForEmployee(string loginname, string Empcode, string Date1)
    {

        DataTable dt = null;

        string constr = "";

        if (loginname == "5550100100")
        {
            constr = setcon();
        }
        else
        {

            string fullconu = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(fullconu);
            string databaseNamer = builder.InitialCatalog;
            builder.InitialCatalog = loginname.Trim();
            constr = builder.ConnectionString;
        }

        string[] ar= null;
        string mydate = Date1;
        char[] delimiter = { '/' };
        ar = mydate.Split(delimiter);
        Date1 = sReplicate(ar[0].ToString(), 2) + "/" + sReplicate(ar[1].ToString(), 2) + "/" + ar[2].ToString();

        string Date2s = Date1;
        Date2s = Date2s.Substring(3, 2) + "/" + Date2s.Substring(0, 2) + "/" + Date2s.Substring(6, 4);
                dt = Database.ExecuteTextDataTable(constr, "Select e.EmpCode,(Select   Empname  from mst_employee  Where Empcode=e.empcode ) as EmployeeName ,ROUND(sum(PRESENTVALUE),1) as In1,ROUND(SUM(absentvalue),1) as Out1,convert(varchar,sum(LEAVEVALUE))+'-'+convert(varchar,SUm(WO_VALUE))+'-'+convert(varchar,sum(Holiday_value)) as Status " +
                " ,sum(LEAVEVALUE)+SUm(WO_VALUE)+sum(PRESENTVALUE)+sum(Holiday_value) as HoursWorks from Tran_Attendance t,Mst_Employee e,mst_department d Where t.EmpId=e.Empid and e.deptid=d.deptid and year(DateOFFICE)=" + int.Parse(Date2s.Substring(6, 4)) +
                " and MONTH(dateoffice)=" + int.Parse(Date2s.Substring(0, 2)) + "  And e.Active=1  And   e.EmpCode='"+SqlText(Empcode)+"' group by  EmpCode  ");

        return dt;


    }

    public string ConvertDataTableToXml(DataTable table)
    {
        MemoryStream stream = new MemoryStream();
        // Passing true writes the table's schema inline ahead of the rows.
        table.WriteXml(stream, true);
        // Rewinds the stream after writing. Without this, ReadToEnd would start at the end and
        // return an empty string.
        stream.Position = 0;

        StreamReader sr = new StreamReader(stream);
        return sr.ReadToEnd();
    }

    /// <summary>
    /// Doubles every single quote so the value can sit inside a '...' SQL literal; O'Neil becomes
    /// O''Neil. It does nothing for values placed outside quotes.
    /// </summary>
    private static string SqlText(string value)
    {
        // A null value stays null, and concatenating null in C# adds nothing. So "Empcode='" +
        // SqlText(null) + "'" yields Empcode=''.
        return value == null ? null : value.Replace("'", "''");
    }
}
