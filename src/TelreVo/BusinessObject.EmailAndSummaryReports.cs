/*
 * Data-access helpers that each call a stored procedure by name, using the connection string held
 * in the current web session's "con" entry. One method writes company master details, one writes
 * mail settings, and the rest return report rows as DataTables. Each parameterized method asks
 * Database for a parameter array under the procedure name. If that lookup returns null, it builds
 * the array and registers it under the same name, then fills values by position, so declaration
 * order and assignment indexes must stay in step. SqlExceptions are rewrapped as DatabaseException
 * naming the procedure, while other exceptions pass through. The monthly summary method also
 * rewrites its procedure's definition on the server before calling it.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Web;


namespace TelreVo
{
    public partial class BusinessObject
    {

   public static int UpdateMst_Company(string CompanyName, string Description, string Address, string PhoneNo, string EmailId, string Vat_No, string Pf_No, string Tan_No, string Reg_No, string Esi_No, string Pan_No, decimal PF, decimal FPF, decimal ESI, string Addition1, string Addition2, string Addition3, string Addition4, string Addition5, string Addition6, string Addition7, string Addition8, string Addition9, string Addition10, string Ded1, string Ded2, string Ded3, string Ded4, string Ded5, string FDed1, string FDed2, string FDed3, string FDed4, string FDed5, int CompanyId, decimal PPF)
   {
       // The cache key is the procedure name, so any other code using the same key must agree on
       // this exact array layout and order.
       SqlParameter[] commandParameters = Database.GetCacheParameter("Update_Mst_Company");
       if (commandParameters == null)
       { 
      // There are 36 inputs at indexes 0 to 35, and @STATUS is last at index 36. Inserting a
      // parameter anywhere but the end shifts every assignment index below and the index used to
      // read @STATUS.
      commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@CompanyName", SqlDbType.NVarChar, 100),
     	Database.MakeInParameter("@Description", SqlDbType.NVarChar, 150),
     	Database.MakeInParameter("@Address", SqlDbType.NVarChar, 250),
     	Database.MakeInParameter("@PhoneNo", SqlDbType.NVarChar, 50),
     	Database.MakeInParameter("@EmailId", SqlDbType.NVarChar, 50),
     	Database.MakeInParameter("@Vat_No", SqlDbType.NVarChar, 20),
     	Database.MakeInParameter("@Pf_No", SqlDbType.NVarChar, 20),
     	Database.MakeInParameter("@Tan_No", SqlDbType.NVarChar, 20),
     	Database.MakeInParameter("@Reg_No", SqlDbType.NVarChar, 20),
     	Database.MakeInParameter("@Esi_No", SqlDbType.NVarChar, 20),
     	Database.MakeInParameter("@Pan_No", SqlDbType.NVarChar, 20),
     	Database.MakeInParameter("@PF", SqlDbType.Decimal, 5),
     	Database.MakeInParameter("@FPF", SqlDbType.Decimal, 5),
     	Database.MakeInParameter("@ESI", SqlDbType.Decimal, 5),
     	Database.MakeInParameter("@Addition1", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition2", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition3", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition4", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition5", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition6", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition7", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition8", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition9", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Addition10", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Ded1", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Ded2", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Ded3", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Ded4", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@Ded5", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@FDed1", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@FDed2", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@FDed3", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@FDed4", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@FDed5", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@CompanyId", SqlDbType.Int, 4),
   	Database.MakeInParameter("@PPF", SqlDbType.Decimal, 5),
  	Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
           // The array is registered under the same key GetCacheParameter was asked for, which is
           // what lets a later lookup return something other than null and skip this build.
           Database.CacheParameters("Update_Mst_Company", commandParameters);
       }
       // Values are bound by position, not by parameter name: index n must hold the value for the
       // nth entry declared above, and CompanyId and PPF land at 34 and 35.
       commandParameters[0].Value = CompanyName;
       commandParameters[1].Value = Description;
       commandParameters[2].Value = Address;
       commandParameters[3].Value = PhoneNo;
       commandParameters[4].Value = EmailId;
       commandParameters[5].Value = Vat_No;
       commandParameters[6].Value = Pf_No;
       commandParameters[7].Value = Tan_No;
       commandParameters[8].Value = Reg_No;
       commandParameters[9].Value = Esi_No;
       commandParameters[10].Value = Pan_No;
       commandParameters[11].Value = PF;
       commandParameters[12].Value = FPF;
       commandParameters[13].Value = ESI;
       commandParameters[14].Value = Addition1;
       commandParameters[15].Value = Addition2;
       commandParameters[16].Value = Addition3;
       commandParameters[17].Value = Addition4;
       commandParameters[18].Value = Addition5;
       commandParameters[19].Value = Addition6;
       commandParameters[20].Value = Addition7;
       commandParameters[21].Value = Addition8;
       commandParameters[22].Value = Addition9;
       commandParameters[23].Value = Addition10;
       commandParameters[24].Value = Ded1;
       commandParameters[25].Value = Ded2;
       commandParameters[26].Value = Ded3;
       commandParameters[27].Value = Ded4;
       commandParameters[28].Value = Ded5;
       commandParameters[29].Value = FDed1;
       commandParameters[30].Value = FDed2;
       commandParameters[31].Value = FDed3;
       commandParameters[32].Value = FDed4;
       commandParameters[33].Value = FDed5;
       commandParameters[34].Value = CompanyId;
       commandParameters[35].Value = PPF;

       try
           {
               int returnValue;
               // If there is no current request, no session, or no "con" entry, this line throws
               // before the database is reached. That exception is not a SqlException, so it
               // escapes unwrapped.
               Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_Company", commandParameters);
               // @STATUS is read only after ExecuteNonQuery returns, through its text form. A
               // value whose text is not an integer makes Int32.Parse throw FormatException, which
               // the SqlException handler below does not catch.
               returnValue = Int32.Parse(commandParameters[36].Value.ToString());
               return returnValue;
           }
           catch (SqlException exp)
           {
               // Only SqlException is converted; the original is kept as the inner exception so
               // the server's error details stay available to callers.
               throw new DatabaseException("Error in Update_Mst_Company ", exp);
           }
   }


   /// <summary>
   /// Select_Mst_Email takes no parameters, so there is no cache lookup and null is passed as the
   /// parameter list. The procedure's result set comes back as a DataTable.
   /// </summary>
   public static DataTable Select_Mst_Email()
   {
       try
       {
           DataTable dttbl;

           dttbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Email", null);

           return dttbl;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in getting Select_Mst_Email ", exp);
       }
   }

   public static int Update_Email_Config(string uname, string pwd, string faddress, string smptadd, string port, string ssl, string toaddress)
   {
       SqlParameter[] commandParameters = Database.GetCacheParameter("Update_Email_Config");
       if (commandParameters == null)
       {
           commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@Uname", SqlDbType.NVarChar, 80),
     	Database.MakeInParameter("@pwd", SqlDbType.NVarChar, 30),
     	Database.MakeInParameter("@FAddress", SqlDbType.NVarChar, 80),
     	Database.MakeInParameter("@smtpAddress", SqlDbType.NVarChar, 80),
     	Database.MakeInParameter("@port", SqlDbType.NVarChar, 8),
     	Database.MakeInParameter("@Ssl", SqlDbType.NVarChar, 5),
        Database.MakeInParameter("@ToAddress", SqlDbType.NVarChar, 80),
  	Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
           Database.CacheParameters("Update_Email_Config", commandParameters);
       }
       commandParameters[0].Value = uname;
       commandParameters[1].Value = pwd;
       commandParameters[2].Value = faddress;
       commandParameters[3].Value = smptadd;
       commandParameters[4].Value = port;
       commandParameters[5].Value = ssl;
       commandParameters[6].Value = toaddress;

       try
       {
           int returnValue;
           Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Email_Config", commandParameters);
           // @STATUS sits at index 7, directly after the seven inputs bound above.
           returnValue = Int32.Parse(commandParameters[7].Value.ToString());
           return returnValue;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in Update_Email_Config ", exp);
       }
   }

   /// <summary>
   /// The method name and procedure name differ: this calls Select_LeaveTransaction, and the cache
   /// key follows the procedure name. Both dates go as NVarChar of size 10 rather than as date
   /// types, so the text format is whatever the procedure expects; a yyyy-MM-dd string fills all
   /// ten characters.
   /// </summary>
   public static DataTable Select_LeaveTran(string fromdate, string todate)
   {
       SqlParameter[] commandParameters = Database.GetCacheParameter("Select_LeaveTransaction");

       if (commandParameters == null)
       {
           commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@FDate", SqlDbType.NVarChar, 10),
     	Database.MakeInParameter("@TDate", SqlDbType.NVarChar, 10)};

           Database.CacheParameters("Select_LeaveTransaction", commandParameters);
       }
       commandParameters[0].Value = fromdate;
       commandParameters[1].Value = todate;
       try
       {
           DataTable dttbl;

           dttbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_LeaveTransaction", commandParameters);
           return dttbl;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in Select_LeaveTransaction ", exp);
       }
   }

   /// <summary>
   /// Calls Select_monthlyBreakSummaryReport with the range only. Unlike the leave query, the range
   /// parameters are typed SmallDateTime, so the string arguments are converted to dates rather
   /// than passed as text.
   /// </summary>
   public static DataTable Select_BreakSummaryReport(string fromdate, string todate, int mno)
   {
       SqlParameter[] commandParameters = Database.GetCacheParameter("Select_monthlyBreakSummaryReport");

       if (commandParameters == null)
       {
           commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@frdt", SqlDbType.SmallDateTime,4),
     	Database.MakeInParameter("@trdt", SqlDbType.SmallDateTime,4)};
           Database.CacheParameters("Select_monthlyBreakSummaryReport", commandParameters);
       }
       commandParameters[0].Value = fromdate;
       commandParameters[1].Value = todate;
       try
       {
           DataTable dttbl;

           dttbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_monthlyBreakSummaryReport", commandParameters);
           return dttbl;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in Select_monthlyBreakSummaryReport", exp);
       }
   }

   public static DataTable Select_ExecSummaryReport(string fromdate, string todate,string qry)
   {
       SqlParameter[] commandParameters = Database.GetCacheParameter("Select_ExecSummaryReport");

       if (commandParameters == null)
       {
        commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@frdt", SqlDbType.SmallDateTime,4),
     	Database.MakeInParameter("@trdt", SqlDbType.SmallDateTime,4),
         Database.MakeInParameter("@wstaff", SqlDbType.Char, 4)};
          
           Database.CacheParameters("Select_ExecSummaryReport", commandParameters);
       }
       commandParameters[0].Value = fromdate;
       commandParameters[1].Value = todate;
       commandParameters[2].Value = qry;
       try
       {
           DataTable dttbl;

           dttbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_ExecSummaryReport", commandParameters);
          
           return dttbl;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in Select_ExecSummaryReport ", exp);
       }
   }

   public static DataTable Select_MonthlyPerformanceReport_Wstaff(string fromdate, string todate, string qry)
   {
       SqlParameter[] commandParameters = Database.GetCacheParameter("Select_MonthlyPerformanceReport_Wstaff");

       if (commandParameters == null)
       {
           commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime,4),
     	Database.MakeInParameter("@todate", SqlDbType.SmallDateTime,4),
     	Database.MakeInParameter("@worker", SqlDbType.Char,10)};
       
           Database.CacheParameters("Select_MonthlyPerformanceReport_Wstaff", commandParameters);
       }
       commandParameters[0].Value = fromdate;
       commandParameters[1].Value = todate;
       commandParameters[2].Value = qry;
       try
       {
           DataTable dttbl;

           dttbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_MonthlyPerformanceReport_Wstaff", commandParameters);
           return dttbl;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in Select_MonthlyPerformanceReport_Wstaff ", exp);
       }
   }

   /// <summary>
   /// Before reading, this redefines Select_MonthlySummaryReport on the server with ALTER PROCEDURE
   /// on every call, then runs it with the date range. If the ALTER fails for any reason, such as
   /// no existing procedure (ALTER cannot create one) or missing rights, the empty catch discards
   /// the error. Execution then continues with whatever definition the server already holds.
   /// </summary>
   public static DataTable Select_MonthlySummaryReport(string fromdate, string todate)
   {
       try
       {
           // The procedure groups tran_attendance rows in the range per employee, joined to
           // Mst_Employee for code and name. Rows appear only for empids present in Temp_EmpId.
           // Minute totals are split with /60 and %60: a HoursWorked sum of 125 gives "2 : 05",
           // and an OT sum of 65 gives "01 Hours 05 Mins", with replicate padding each part to two
           // digits. CL, PL and SL sum LeaveValue by status, and the WO, POW, HLD and POH counts
           // become Weekoff, WeekoffPresent, Holiday and HolidayPresent.
           Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "  Alter    procedure [dbo].[Select_MonthlySummaryReport]         @frdt smalldatetime,    @trdt smalldatetime    as    select b.empcode,b.Empname,   sum(presentvalue) as Present,sum(absentvalue) as absent,    CAST((sum(HoursWorked) / 60) AS NVARCHAR(8)) + ' : ' +    RIGHT('0' + CAST((sum(HoursWorked) % 60)  AS NVARCHAR(2)), 2) as HoursWorked ,  isnull(replicate('0',2-len(sum(otduration) /60))+ cast(sum(otduration) /60 as Nvarchar(2)),'00') +' Hours '+isnull(replicate('0',2-len(sum(otduration)%60))+cast(sum(otduration)%60 as Nvarchar(2)),'00') +' Mins' as OtHrs,    ISNULL((select count(empid) from tran_attendance where empid=a.empid and otduration>0 AND dateoffice between  @frdt and @trdt),0) AS OtDays,    ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 And rtrim(ltrim(Status)) ='CL' AND dateoffice between @frdt and @trdt),0)  as CL,ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 AND  rtrim(ltrim(Status)) ='PL' And dateoffice between @frdt and @trdt),0)  as PL,ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 AND rtrim(ltrim(Status)) ='SL' And  dateoffice between @frdt and @trdt),0)  as SL,ISNULL((select sum(LeaveValue) from tran_attendance where empid=a.empid and LeaveValue>0 AND dateoffice between @frdt and @trdt),0)  as totalleave,    isnull(replicate('0',2-len(sum(LateArrival) /60))+ cast(sum(LateArrival) /60 as Nvarchar(5)),'00') +' Hours '+isnull(replicate('0',2-len(sum(LateArrival)%60))+cast(sum(LateArrival)%60 as Nvarchar(5)),'00') +' Mins' as 'LateComingHrs', ISNULL((select count(empid) from Dbo.tran_attendance where empid=a.empid and LATEARRIVAL>0 AND dateoffice between  @frdt and @trdt),0) AS LateCommDays,  isnull(replicate('0',2-len(sum(EarlyDeparture) /60))+ cast(sum(EarlyDeparture) /60 as Nvarchar(2)),'00') +' Hours '+isnull(replicate('0',2-len(sum(EarlyDeparture)%60))+cast(sum(EarlyDeparture)%60 as Nvarchar(2)),'00') +' Mins' as 'EarlierGoingHrs',ISNULL((select count(empid) from dbo.tran_attendance where empid=a.empid and EARLYDEPARTURE>0 AND dateoffice between  @frdt and @trdt),0) AS EarlyGoingDays,    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='WO' AND dateoffice between @frdt and @trdt),0) AS Weekoff,    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='POW' AND dateoffice between @frdt and @trdt),0) AS WeekoffPresent,    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='HLD' AND dateoffice between @frdt and @trdt),0) AS Holiday,    ISNULL((select count(status) from dbo.tran_attendance where empid=a.empid and status='POH' AND dateoffice between @frdt and @trdt),0) AS HolidayPresent    From dbo.tran_attendance a, dbo.Mst_Employee b,dbo.Temp_EmpId c where a.empid=c.empid and  a.empid=b.empid and  dateoffice between @frdt and @trdt    group by a.empid,b.empcode ,b.Empname");
 
       }
       catch (Exception)
       {
       
       }
       // The ALTER text above must keep @frdt and @trdt as the procedure's two parameters in this
       // order, since this array binds exactly those names.
       SqlParameter[] commandParameters = Database.GetCacheParameter("Select_MonthlySummaryReport");

       if (commandParameters == null)
       {
           commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@frdt", SqlDbType.SmallDateTime,4),
     	Database.MakeInParameter("@trdt", SqlDbType.SmallDateTime,4)};
           Database.CacheParameters("Select_MonthlySummaryReport", commandParameters);
       }
       commandParameters[0].Value = fromdate;
       commandParameters[1].Value = todate;
       try
       {
           DataTable dttbl;

           // This runs whatever definition the server now holds, which matches the text above only
           // if the ALTER succeeded.
           dttbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_MonthlySummaryReport", commandParameters);
           return dttbl;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in Select_MonthlySummaryReport ", exp);
       }
   }

    //----------------report------------------------
   public static DataTable MonthlyPerformanceWithLeaveReport(string fromdate, string todate)
   {
       // Range-only report through MonthlyPerformanceWithLeaveReport, binding @fordate and @todate
       // as SmallDateTime. The method, the procedure and the cache key all share that one name.
       SqlParameter[] commandParameters = Database.GetCacheParameter("MonthlyPerformanceWithLeaveReport");

       if (commandParameters == null)
       {
           commandParameters = new SqlParameter[] {
     	Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime,4),
     	Database.MakeInParameter("@todate", SqlDbType.SmallDateTime,4)};
           Database.CacheParameters("MonthlyPerformanceWithLeaveReport", commandParameters);
       }
       commandParameters[0].Value = fromdate;
       commandParameters[1].Value = todate;
       try
       {
           DataTable dttbl;

           dttbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "MonthlyPerformanceWithLeaveReport", commandParameters);
           return dttbl;
       }
       catch (SqlException exp)
       {
           throw new DatabaseException("Error in MonthlyPerformanceWithLeaveReport ", exp);
       }
   }
   
    }

}
