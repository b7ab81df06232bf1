/*
 * Static methods that each run one SQL Server stored procedure against the connection string held
 * in the web session under "con" and hand back either a DataTable, an integer status, or nothing.
 * Most methods follow the same path: look up a parameter array by procedure name, build and
 * register it with Database.CacheParameters if the lookup returns null, write the arguments into
 * it by position, then execute through Database.ExecuteNonQuery or Database.ExecuteDataTable.
 * Methods with an @STATUS output read it back by index after execution. A SqlException is rethrown
 * as DatabaseException naming the procedure. No method calls another; they share only the
 * parameter cache and the session connection string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;

namespace TelreVo
{
    public partial class BusinessObject
    {
        public static int DeleteTran_MachineSetup(int MCSetupId)
        {

            // The same string is used for the cache lookup, the cache registration and the
            // execution, so renaming one of the three would pair a procedure with an array built
            // for a different one.
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Delete_Tran_MachineSetup");
            if (cachedParameters == null)
            {
                // The order of this array is the contract for the index writes and reads below:
                // input at 0, @STATUS at 1. Inserting a parameter here means shifting both
                // indexes.
                cachedParameters = new[] {

                                       
                                        Database.MakeInParameter("@MCSetupId",SqlDbType.Int,4),
                                        
                                        Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                        
                                       
                                   };
                Database.CacheParameters("Delete_Tran_MachineSetup", cachedParameters);
            }

            int status;
           

            // Only index 0 is written; for MCSetupId 7 the procedure receives @MCSetupId = 7, and
            // @STATUS is left for the procedure to fill.
            cachedParameters[0].Value = MCSetupId;


            try
            {
                // The connection string is read from Session["con"] on every call. With no current
                // HTTP context, or no "con" entry, a NullReferenceException is thrown here and
                // escapes unwrapped, because only SqlException is caught.
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Delete_Tran_MachineSetup",cachedParameters);
                // The output value is boxed, so it goes through ToString before int.Parse; a
                // status of 3 becomes "3" and then 3. A value that does not read as an integer
                // makes int.Parse throw FormatException, which also escapes the catch.
                status = int.Parse(cachedParameters[1].Value.ToString());
               

            }
            catch (SqlException sqlex)
            {
                // The original SqlException is passed along with a message naming the procedure,
                // so callers see one exception type for all database errors from this class.
                throw new DatabaseException("Error in Delete_Tran_MachineSetup ", sqlex);
            }
            return status;
        }



        public static int UpdateTran_MachineSetup(int McTypeId,string TypeName,int PortNo,int MCNo, string IPAddress,int MCSetupId)
        {

            SqlParameter[] cachedParameters = Database.GetCacheParameter("Update_Tran_MachineSetup");
            if (cachedParameters == null)
            {
                // String sizes declared here limit what is sent: TypeName is capped at 50
                // characters and IPAddress at 20. The provider cuts longer input to that length
                // before it reaches the procedure.
                cachedParameters = new[] {

                                        Database.MakeInParameter("@McTypeId",SqlDbType.Int,4),
                                        Database.MakeInParameter("@TypeName",SqlDbType.NVarChar,50),
                                        Database.MakeInParameter("@PortNo",SqlDbType.Int,4),
                                        Database.MakeInParameter("@MCNo",SqlDbType.Int,4),
                                        Database.MakeInParameter("@IPAddress",SqlDbType.NVarChar,20),
                                        Database.MakeInParameter("@MCSetupId",SqlDbType.Int,4),
                                        Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                       
                                   };
                Database.CacheParameters("Update_Tran_MachineSetup", cachedParameters);
            }

            int status;
           

            // The indexes 0 to 5 follow the declaration order above one for one; a swap here would
            // still compile and silently send values to the wrong procedure parameters.
            cachedParameters[0].Value = McTypeId;
            cachedParameters[1].Value = TypeName;
            cachedParameters[2].Value = PortNo;
            cachedParameters[3].Value = MCNo;
            cachedParameters[4].Value = IPAddress;
            cachedParameters[5].Value = MCSetupId;


            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Update_Tran_MachineSetup",cachedParameters);
                // The status is read from index 6, the slot after the six inputs.
                status = int.Parse(cachedParameters[6].Value.ToString());
              

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Update_Tran_MachineSetup ", sqlex);
            }
            return status;
        }



        /// <summary>
        /// Inserts a raw punch through Insert_Tran_MachineRawPunch; the method name differs from
        /// the procedure and cache key, so searches by procedure name will not find it by its
        /// method name.
        /// </summary>
        public static int Insert_Tran_MachineRawPunche(string Cardno,string pdate,char p_day,char ismanual, string paycode)
        {

            SqlParameter[] cachedParameters = Database.GetCacheParameter("Insert_Tran_MachineRawPunch");
            if (cachedParameters == null)
            {
                // The punch time is declared SmallDateTime, which SQL Server stores to the minute.
                // A time of 10:15:31 is rounded to 10:16, and 10:15:29 is rounded to 10:15.
                cachedParameters = new[] {

                                        
                                        Database.MakeInParameter("@CardNo",SqlDbType.NVarChar,50),
                                        Database.MakeInParameter("@PunchDatetime",SqlDbType.SmallDateTime,100),
                                        Database.MakeInParameter("@P_Day",SqlDbType.Char,1),
                                        Database.MakeInParameter("@ISManual",SqlDbType.Char,1),
                                        Database.MakeInParameter("@PayCode",SqlDbType.NVarChar,50),
                                        Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                       
                                   };
                Database.CacheParameters("Insert_Tran_MachineRawPunch", cachedParameters);
            }

            int status;
           

            cachedParameters[0].Value = Cardno;
            // pdate is a string placed in a date parameter. The provider converts it when the
            // command runs, so text it cannot read as a date fails at execution rather than here.
            cachedParameters[1].Value = pdate;
            // p_day and ismanual each fill a Char(1) parameter, so a single character is exactly
            // what the procedure receives.
            cachedParameters[2].Value = p_day;
            cachedParameters[3].Value = ismanual;
            cachedParameters[4].Value = paycode;


            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Insert_Tran_MachineRawPunch",cachedParameters);
                // Five inputs occupy indexes 0 to 4, so @STATUS is at index 5.
                status = int.Parse(cachedParameters[5].Value.ToString());
               

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Insert_Tran_MachineRawPunch ", sqlex);
            }
            return status;
        }



        /// <summary>
        /// Returns the rows of Select_Mst_Employee_List. The procedure takes no parameters, so
        /// nothing is looked up or registered in the parameter cache.
        /// </summary>
        public static DataTable SelectMst_EmployeeList()
        {
            DataTable dt;

            try
            {
                // null is passed as the parameter list because there are no inputs or outputs to
                // bind.
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Employee_List", null);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Employee_List ", sqlex);
            }

            return dt;
        }


        /// <summary>
        /// Runs Select_mst_employee_manualPunch for one employee code, up to 50 characters, and
        /// returns its result table unchanged.
        /// </summary>
        public static DataTable Select_mst_employee_manualPunch(string Empcode)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_mst_employee_manualPunch");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       
                                       Database.MakeInParameter("@Empcode",SqlDbType.NVarChar,50)
                                        
                             
                                   };
                Database.CacheParameters("Select_mst_employee_manualPunch", cachedParameters);
            }

            DataTable dtDetail;


            cachedParameters[0].Value = Empcode;


            
            try
            {
                   // There is no status here: an empty table is how a code with no matching rows
                   // comes back, and only SQL errors are turned into exceptions.
                   dtDetail = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_mst_employee_manualPunch", cachedParameters);

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_mst_employee_manualPunch ", sqlex);
            }
            return dtDetail;
        }

        /// <summary>
        /// Fetches rows from Select_Tran_MachineRawPunch for one punch id; the caller decides how
        /// to treat zero rows or more than one.
        /// </summary>
        public static DataTable Select_Tran_MachineRawPunch(int Tran_MachineRawPunchId)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_Tran_MachineRawPunch");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@Tran_MachineRawPunchId",SqlDbType.Int,4)
                               
                                   };
                Database.CacheParameters("Select_Tran_MachineRawPunch", cachedParameters);
            }

            DataTable dtTran_MachineRawPunch;


            // The id is the only input, so for id 15 the procedure receives
            // @Tran_MachineRawPunchId = 15 and nothing else.
            cachedParameters[0].Value = Tran_MachineRawPunchId;


            try
            {
                dtTran_MachineRawPunch = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_MachineRawPunch", cachedParameters);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_Tran_MachineRawPunch ", sqlex);
            }
            return dtTran_MachineRawPunch;
        }

        /// <summary>
        /// Returns the whole result of Select_Tran_MachineRawPunch_All; no filter or paging is
        /// applied on this side, so the table holds whatever the procedure returns.
        /// </summary>
        public static DataTable Select_Tran_MachineRawPunch_All()
        {
            DataTable dt;

            try
            {
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_MachineRawPunch_All", null);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in getting Select_Tran_MachineRawPunch_All ", sqlex);
            }

            return dt;
        }



        public static int Update_Tran_MachineRawPunch(string Paycode, string PunchDatetime, char p_day,char IsManual,int Tran_MachineRawPunchId)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Update_Tran_MachineRawPunch");
            if (cachedParameters == null)
            {
                // Here the punch time is declared DateTime, not SmallDateTime as in the insert, so
                // seconds in the string survive into the parameter instead of being rounded to the
                // minute. The paycode is capped at 40 characters.
                cachedParameters = new[] {
                                        
                                        Database.MakeInParameter("@Paycode",SqlDbType.NVarChar,40),
                                        Database.MakeInParameter("@PunchDatetime",SqlDbType.DateTime,50),
                                        Database.MakeInParameter("@P_Day",SqlDbType.Char,1),
                                        Database.MakeInParameter("@ISManual",SqlDbType.Char,1),
                                       
                                        Database.MakeInParameter("@Tran_MachineRawPunchId",SqlDbType.Int,6),
                                        Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                       
                                   };
                Database.CacheParameters("Update_Tran_MachineRawPunch", cachedParameters);
            }

            int status;

            cachedParameters[0].Value = Paycode;
            // As with the insert, the date arrives as a string and is converted by the provider at
            // execution. Its format must be one the conversion can read.
            cachedParameters[1].Value = PunchDatetime;
            cachedParameters[2].Value = p_day;
            cachedParameters[3].Value = IsManual;
            cachedParameters[4].Value = Tran_MachineRawPunchId;


            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Update_Tran_MachineRawPunch",cachedParameters);
                // Parsed the same way as the other status reads; a non-integer output throws
                // FormatException out of this method.
                status = int.Parse(cachedParameters[5].Value.ToString());

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Update_Tran_MachineRawPunch ", sqlex);
            }
            return status;
        }


        /// <summary>
        /// Returns the raw punches from Select_Tran_MachineRawPunchByDate for one card number on
        /// one date.
        /// </summary>
        public static DataTable Select_Tran_MachineRawPunchByDate(string cardno, string Date)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_Tran_MachineRawPunchByDate");
            if (cachedParameters == null)
            {
                // @ByDate is SmallDateTime, so a time part in the date string is rounded to the
                // minute before the procedure compares it.
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@Cardno",SqlDbType.NVarChar,50), 
                                     Database.MakeInParameter("@ByDate",SqlDbType.SmallDateTime,50)
                               
                                   };
                Database.CacheParameters("Select_Tran_MachineRawPunchByDate", cachedParameters);
            }

            DataTable dtTran_MachineRawPunchByDate;


            cachedParameters[0].Value = cardno;
            // The date stays a string until the command runs; a date the provider cannot read
            // makes the execution fail with that conversion error.
            cachedParameters[1].Value = Date;


            try
            {
                dtTran_MachineRawPunchByDate = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_MachineRawPunchByDate", cachedParameters);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_Tran_MachineRawPunchByDate ", sqlex);
            }
            return dtTran_MachineRawPunchByDate;
        }



        /// <summary>
        /// Returns attendance rows from Select_Tran_Attendance_ByDateAndEmpcode for one employee
        /// number and date.
        /// </summary>
        public static DataTable Select_Tran_Attendance_ByDateAndEmpcode(int empno, string Date)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_Tran_Attendance_ByDateAndEmpcode");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@EmpId",SqlDbType.NVarChar,50), 
                                     Database.MakeInParameter("@ByDate",SqlDbType.SmallDateTime,50)

                                   };
                Database.CacheParameters("Select_Tran_Attendance_ByDateAndEmpcode", cachedParameters);
            }

            DataTable dtTran_Attendance_ByDateAndEmpcode;


            // An int goes into a parameter declared NVarChar, so the provider sends its text form:
            // 42 becomes "42".
            cachedParameters[0].Value = empno;
            cachedParameters[1].Value = Date;


            try
            {
                dtTran_Attendance_ByDateAndEmpcode = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_Attendance_ByDateAndEmpcode", cachedParameters);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_Tran_Attendance_ByDateAndEmpcode ", sqlex);
            }
            return dtTran_Attendance_ByDateAndEmpcode;
        }



        /// <summary>
        /// Returns the result of GetTran_Attendance for one employee id; unlike the by-date lookup,
        /// no date narrows the rows here.
        /// </summary>
        public static DataTable GetTran_Attendance(int empid)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("GetTran_Attendance");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@Empid",SqlDbType.Int,4)
                               
                                   };
                Database.CacheParameters("GetTran_Attendance", cachedParameters);
            }

            DataTable dt;


            // The id is written as an int into an Int parameter, so no conversion takes place.
            cachedParameters[0].Value =empid;


            try
            {
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "GetTran_Attendance", cachedParameters);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in GetTran_Attendance ", sqlex);
            }
            return dt;
        }



        /// <summary>
        /// Runs UpdateShiftDateRange with a date range, a shift code and a keyword list. It returns
        /// nothing and reads no status, so success is known only by the absence of an exception.
        /// </summary>
        public static void UpdateShiftDateRange(string fromdate, string todate, string shiftCode,string KeywordList)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("UpdateShiftDateRange");
            if (cachedParameters == null)
            {
                // @shiftCode is fixed-length Char(10), so SQL Server pads shorter codes with
                // trailing spaces; "A" arrives as "A" followed by nine spaces. @KeywordList is
                // capped at 400 characters.
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@fromdate",SqlDbType.DateTime,20),
                                       Database.MakeInParameter("@todate",SqlDbType.DateTime,20),
                                      Database.MakeInParameter("@shiftCode",SqlDbType.Char,10),
                                     Database.MakeInParameter("@KeywordList",SqlDbType.NVarChar,400)

                                   };

                Database.CacheParameters("UpdateShiftDateRange", cachedParameters);
            }
            // Both dates are strings converted to DateTime by the provider when the command runs.
            // Nothing here checks that fromdate comes before todate.
            cachedParameters[0].Value = fromdate;
            cachedParameters[1].Value = todate;
            cachedParameters[2].Value = shiftCode;
            cachedParameters[3].Value = KeywordList;

            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"UpdateShiftDateRange",cachedParameters);

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in UpdateShiftDateRange ", sqlex);
            }
            

        }

        /// <summary>
        /// Returns the rows of Select_LeaveApplication for one employee id.
        /// </summary>
        public static DataTable Select_LeaveApplication(int empid)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_LeaveApplication");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@Empid",SqlDbType.Int,4)
                               
                                   };

                Database.CacheParameters("Select_LeaveApplication", cachedParameters);
            }

            DataTable dtDetail;


            // Single Int input at index 0; there is no output parameter to read back.
            cachedParameters[0].Value = empid;


            try
            {
                dtDetail = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_LeaveApplication", cachedParameters);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_LeaveApplication ", sqlex);
            }
            return dtDetail;
        }

        /// <summary>
        /// Returns the rows of Select_LeaveByParentId for one parent id, so a parent with no
        /// matching rows yields an empty table.
        /// </summary>
        public static DataTable Select_LeaveByParentId(int Parentid)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_LeaveByParentId");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@Parentid",SqlDbType.Int,4)
                               
                                   };

                Database.CacheParameters("Select_LeaveByParentId", cachedParameters);
            }

            DataTable dtDetail;


            cachedParameters[0].Value = Parentid;


            try
            {
                dtDetail = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_LeaveByParentId", cachedParameters);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_LeaveByParentId", sqlex);
            }
            return dtDetail;
        }

        public static void updateLeaveApplication(string Fromdate, string Todate,
                                                string ApprovedStatus, int ApprovedBy, string Remark, int RwId)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Update_Mst_LeaveApplication");
            if (cachedParameters == null)
            {
                // Remark is capped at 150 characters and ApprovedStatus at 28, so longer text is
                // cut to those lengths before it reaches the procedure.
                cachedParameters = new[] {

                                        Database.MakeInParameter("@Fromdate",SqlDbType.DateTime,20),
                                        Database.MakeInParameter("@Todate",SqlDbType.DateTime,28),
                                        Database.MakeInParameter("@ApprovedStatus",SqlDbType.NVarChar,28),
                                        Database.MakeInParameter("@ApprovedBy",SqlDbType.Int,6),
                                        Database.MakeInParameter("@Remark",SqlDbType.NVarChar,150),
                                        Database.MakeInParameter("@RwId",SqlDbType.Int,5)
                                       
                                   };
                Database.CacheParameters("Update_Mst_LeaveApplication", cachedParameters);
            }

            // Fromdate and Todate are strings converted to DateTime at execution. RwId, the row
            // being changed, is written last to index 5, matching its place in the array.
            cachedParameters[0].Value = Fromdate;
            cachedParameters[1].Value = Todate;
            cachedParameters[2].Value = ApprovedStatus;
            cachedParameters[3].Value = ApprovedBy;
            cachedParameters[4].Value = Remark;
            cachedParameters[5].Value = RwId;

            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Update_Mst_LeaveApplication",cachedParameters);

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Update_Mst_LeaveApplication", sqlex);
            }
            
        }


        public static int Delete_Mst_LeaveApplication(decimal RwId)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Delete_Mst_LeaveApplication");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@RwId",SqlDbType.Int,4),
                                        Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                       
                                   };
                Database.CacheParameters("Delete_Mst_LeaveApplication", cachedParameters);
            }

            int status;

            // RwId is a decimal written into an Int parameter. The provider converts it when the
            // command runs, so a value outside the int range fails at execution.
            cachedParameters[0].Value = RwId;
            
            

            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Delete_Mst_LeaveApplication",cachedParameters);
                status = int.Parse(cachedParameters[1].Value.ToString());

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Delete_Mst_LeaveApplication ", sqlex);
            }
            return status;
        }

        /// <summary>
        /// Returns the rows of Select_Mst_SerchLeave_All for one employee code. The method name
        /// spells "Search", but the cache key and procedure use the name as written in the string,
        /// and all three uses must stay identical.
        /// </summary>
        public static DataTable SelectMst_SearchLeaveAll(string Empcode)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_Mst_SerchLeave_All");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                  Database.MakeInParameter("@Empcode",SqlDbType.NVarChar,10)
                                   };
                Database.CacheParameters("Select_Mst_SerchLeave_All", cachedParameters);
            }

            DataTable dt;

            cachedParameters[0].Value = Empcode;
            try
            {

                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_SerchLeave_All", cachedParameters);


            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_Mst_SerchLeave_All ", sqlex);
            }
            return dt;
        }




        public static int Delete_TranMachineRawPunch(int Tran_MachineRawPunchId)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Delete_Tran_MachineRawPunch");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        Database.MakeInParameter("@Tran_MachineRawPunchId",SqlDbType.Int,4),
                                        Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                   };
                Database.CacheParameters("Delete_Tran_MachineRawPunch", cachedParameters);
            }

            int status;

            cachedParameters[0].Value = Tran_MachineRawPunchId;



            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Delete_Tran_MachineRawPunch",cachedParameters);
                // A status the procedure leaves unset is not turned into a default value; the
                // parse throws instead.
                status = int.Parse(cachedParameters[1].Value.ToString());

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Delete_Tran_MachineRawPunch ", sqlex);
            }
            return status;
        }

        public static DataTable Select_monthlyovertimeReportPrint(string fromdate, string todate)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_MonthlySubPerformanceReport");
            if (cachedParameters == null)
            {
                // Both dates are SmallDateTime, so a time part in either string is rounded to the
                // minute when converted.
                cachedParameters = new[] {
                                        
                                  Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4),
                                  Database.MakeInParameter("@todate",SqlDbType.SmallDateTime,4)
                                  
                                
                              };
                Database.CacheParameters("Select_MonthlySubPerformanceReport", cachedParameters);
            }

            DataTable dt;

            cachedParameters[0].Value = fromdate;
            cachedParameters[1].Value = todate;
           
            try
            {

                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_MonthlySubPerformanceReport", cachedParameters);


            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_MonthlySubPerformanceReport ", sqlex);
            }
            return dt;
        }


        public static DataTable Select_EmployeeId(string cardno)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Select_EmployeeId");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                  Database.MakeInParameter("@empcode",SqlDbType.NVarChar,10)
                                  
                                
                              };
                Database.CacheParameters("Select_EmployeeId", cachedParameters);
            }

            DataTable dt;

            // Values longer than the declared 10 characters are cut to 10 before the procedure
            // sees them.
            cachedParameters[0].Value = cardno;

            try
            {

                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_EmployeeId", cachedParameters);


            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Select_EmployeeId ", sqlex);
            }
            return dt;
        }


        /// <summary>
        /// Returns the rows of Select_Mst_Shift_List_forHDay, a procedure with no parameters, so no
        /// cache entry is made.
        /// </summary>
        public static DataTable SelectMst_ShiftListforEmpHalfday()
        {
            DataTable dt;

            try
            {
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Shift_List_forHDay", null);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Shift_List_forHDay ", sqlex);
            }

            return dt;
        }

        /// <summary>
        /// Returns the rows of GetEmpAndCardNo, a procedure with no parameters, so null is passed
        /// for the parameter list.
        /// </summary>
        public static DataTable GetEmpAndCardNo()
        {
            DataTable dt;

            try
            {
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "GetEmpAndCardNo", null);
            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in getting GetEmpAndCardNo ", sqlex);
            }

            return dt;
        }
        public static int Update_MstLeaveOpening(int LeaveTypeId, int YearNo, decimal Opening, string LtypeCode)
        {
            SqlParameter[] cachedParameters = Database.GetCacheParameter("Update_MstLeaveOpening");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {
                                        
                                       Database.MakeInParameter("@LeaveTypeId",SqlDbType.Int,4),
                                        Database.MakeInParameter("@YearNo",SqlDbType.Int,4),
                                       Database.MakeInParameter("@Opening",SqlDbType.Decimal,5),
                                        Database.MakeInParameter("@LtypeCode",SqlDbType.NVarChar,10),
                                      Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                       
                                   };
                Database.CacheParameters("Update_MstLeaveOpening", cachedParameters);
            }

            int status;

            cachedParameters[0].Value = LeaveTypeId;
            cachedParameters[1].Value = YearNo;
            // Opening is a decimal placed in a Decimal parameter, so an amount such as 2.5 is sent
            // without first passing through a float.
            cachedParameters[2].Value = Opening;
            cachedParameters[3].Value = LtypeCode;
            


            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Update_MstLeaveOpening",cachedParameters);
                // Four inputs fill indexes 0 to 3, which puts the status at index 4.
                status = int.Parse(cachedParameters[4].Value.ToString());

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Update_MstLeaveOpening ", sqlex);
            }
            return status;
        }

        public static int DeleteMst_SalaryDetail(decimal EmpId)
        {

            SqlParameter[] cachedParameters = Database.GetCacheParameter("Delete_Mst_SalaryDetail");
            if (cachedParameters == null)
            {
                cachedParameters = new[] {

                                        
                                       Database.MakeInParameter("@EmpId",SqlDbType.Decimal,9),
                                       Database.MakeOutParameter("@STATUS",SqlDbType.Int,4)
                                   };
                Database.CacheParameters("Delete_Mst_SalaryDetail", cachedParameters);
            }

            int status;
            // EmpId stays a decimal end to end here, since the parameter is declared Decimal,
            // unlike the decimal RwId sent as Int in Delete_Mst_LeaveApplication.
            cachedParameters[0].Value = EmpId;

            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Delete_Mst_SalaryDetail",cachedParameters);
                status = int.Parse(cachedParameters[1].Value.ToString());

            }
            catch (SqlException sqlex)
            {
                throw new DatabaseException("Error in Delete_Mst_SalaryDetail ", sqlex);
            }
            return status;
        }
    }
}
