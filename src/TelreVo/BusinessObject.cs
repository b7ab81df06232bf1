/*
 * Wraps stored-procedure calls for logins, passwords, OTP lookup, GPS punches, salary and
 * attendance reports, and the department, designation and bank tables, each as a static method.
 * Every method that takes parameters asks Database for a SqlParameter array cached under a name.
 * It builds and stores one only when the lookup returns null, fills the Values by position, runs
 * the procedure, and reads any output from the array's last slot. Most methods take the connection
 * string from the session key "con", while GetOTP, the GPS insert and the Mobile variants get it
 * from configuration or an argument. A SqlException from any call is rethrown as a
 * DatabaseException whose message names the procedure.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace TelreVo
{
    public partial class BusinessObject
    {
        /// <summary>
        /// All members are static and no fields exist, so an instance holds nothing and the empty
        /// constructor has nothing to set up.
        /// </summary>
        public BusinessObject()
        {
        }  
        /// <summary>
        /// Turns a day-first string into a DateTime by cutting fixed positions and rejoining them
        /// month first. Characters 0-1 are the day, 3-4 the month and 6-9 the year, so the
        /// characters at 2 and 5 are skipped and any separator works there.
        /// </summary>
        public static DateTime formatChardate(string mdate)
        {
            


            string day;
            string month;
            string year;


            // Substring needs at least 10 characters. A shorter string throws
            // ArgumentOutOfRangeException and a null one throws NullReferenceException, both
            // before any parsing happens.
            month = mdate.Substring(3, 2);
            day = mdate.Substring(0, 2);
            year = mdate.Substring(6, 4);

            // The rebuilt text is month/day/year, and DateTime.TryParse reads it under the current
            // culture, so it gives the intended date only where that culture reads the month
            // first.
            string monthDayYear = month + "/" + day + "/" + year;
            DateTime regdate;

            // When parsing fails, TryParse sets regdate to DateTime.MinValue. Both branches return
            // regdate, so callers get DateTime.MinValue for input that did not parse, not an
            // exception.
            if (DateTime.TryParse(monthDayYear, out regdate))
            {
                return regdate;
            }
            else
            {
                return regdate;
            }
        }
        public static string GetOTP(string email, string Phoneno)
        {


            // Sets the shared static Database._WF_APPLICATION to the SqlConnFkWeb connection
            // string on every call, and that value is then passed to ExecuteNonQuery. If the entry
            // is missing from configuration, the indexer returns null and reading ConnectionString
            // throws NullReferenceException.
            Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            // The lookup is keyed by procedure name. A null result means nothing is stored yet, so
            // the array is built here in the slot order that the assignments below rely on.
            SqlParameter[] param = Database.GetCacheParameter("select_OTP");
            string outvalue;
            if (param == null)
            {

                param = new SqlParameter[] {
                                            Database.MakeInParameter("@Mobileno",SqlDbType.NVarChar ,10),
                                            Database.MakeInParameter("@EMailID",SqlDbType.NVarChar ,120),
                                            Database.MakeOutParameter("@STATUS", SqlDbType.NVarChar ,10),
                                            };
                // Once stored, later calls reuse this array and only reassign its Values. The
                // element order in the initializer must therefore stay in step with the index
                // assignments that follow.
                Database.CacheParameters("select_OTP", param);
            }
            // Slot 0 is @Mobileno and slot 1 is @EMailID, so the phone number goes first even
            // though the method signature takes email first.
            param[0].Value = Phoneno;
            param[1].Value = email;
            

            try
            {
                Database.ExecuteNonQuery(Database._WF_APPLICATION, "select_OTP", param);
                // The output is read from slot 2 only after execution. A DBNull output becomes an
                // empty string through ToString rather than throwing.
                outvalue = param[2].Value.ToString();
            }
            catch (SqlException ex)
            {


                // Only SqlException is caught here, and it is replaced by a DatabaseException
                // carrying the procedure name. Any other exception type passes through unchanged.
                throw new DatabaseException("Error in select_OTP ", ex);
            }
            return outvalue;

        }
        public static int Insert_GPSpunchAttendance(string constr, string Cardno, string PunchDatetime,string lan,string long1,string location,string ImeiNo,string remark1, string imagepath)
       
        {
            SqlParameter[] param = Database.GetCacheParameter("Insert_Tran_ManualPunch_loc");
            int outvalue;
            if (param == null)
            {

                // The array has nine slots: eight inputs in argument order, then the output at
                // index 8. The time and both coordinates are sent as NVarChar(25) text, so the
                // caller decides their formatting.
                param = new SqlParameter[] {
                                            Database.MakeInParameter("@Cardno",SqlDbType.NVarChar ,15),                                           
                                            Database.MakeInParameter("@PunchDatetime",SqlDbType.NVarChar ,25),
                                            Database.MakeInParameter("@lan",SqlDbType.NVarChar ,25),
                                            Database.MakeInParameter("@long1",SqlDbType.NVarChar ,25),
                                            Database.MakeInParameter("@location",SqlDbType.NVarChar ,500),
                                            Database.MakeInParameter("@ImeiNo",SqlDbType.NVarChar ,100),
                                             Database.MakeInParameter("@remark1",SqlDbType.NVarChar ,255),
                                              Database.MakeInParameter("@imagepath",SqlDbType.NVarChar ,255),
                                            Database.MakeOutParameter("@STATUS", SqlDbType.BigInt ,20),
                                            };
                Database.CacheParameters("Insert_Tran_ManualPunch_loc", param);
            }
            param[0].Value = Cardno;           
            param[1].Value = PunchDatetime;
            param[2].Value = lan;
            param[3].Value = long1;
            param[4].Value = location;
            param[5].Value = ImeiNo;
            param[6].Value = remark1;
            param[7].Value = imagepath;

            try
            {
                Database.ExecuteNonQuery(constr, "Insert_Tran_ManualPunch_loc", param);
                // @STATUS is declared BigInt but parsed with Int32.Parse. A value outside the int
                // range throws OverflowException, and a DBNull output (an empty string after
                // ToString) throws FormatException. Neither is a SqlException, so neither is
                // wrapped by the handler below.
                outvalue = Int32.Parse(param[8].Value.ToString());
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Insert_Tran_ManualPunch_loc ", ex);
            }
            return outvalue;
        }
        /// <summary>
        /// Runs Select_Mst_ValidateUser with a login id and password and returns its rows. No row
        /// count is checked here, so an empty table is handed back as is.
        /// </summary>
        public static DataTable SelectMst_ValidateUser(string ClientLoginId, string ClientLoginPassword)
        {
           SqlParameter[] param = Database.GetCacheParameter("Select_Mst_ValidateUser");
            DataTable dsclient;
            if (param == null)
            {

                param = new SqlParameter[] {
                                            Database.MakeInParameter("@LoginId",SqlDbType.NVarChar ,20),
                                            Database.MakeInParameter("@LoginPassword",SqlDbType.NVarChar ,20),
                                            };
                Database.CacheParameters("Select_Mst_ValidateUser", param);
            }
            param[0].Value =  (ClientLoginId);
            param[1].Value = ClientLoginPassword;
            

            try
            {
                // Session["con"] must already hold the connection string. Without a current HTTP
                // context, or with the key unset, this line throws NullReferenceException, which
                // the SqlException handler does not catch. The same holds for every later call
                // that reads the session.
                dsclient = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_ValidateUser", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_Mst_ValidateUser ", ex);
            }
            return dsclient;
        }
        /// <summary>
        /// Fetches rows from Select_Tran_PaidSalaryDetailPrint1sendmail for one employee, using the
        /// session connection.
        /// </summary>
        public static DataTable SelectTran_PaidSalaryDetailPrintsendMail(int fYear, int TYear,int empid )
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Tran_PaidSalaryDetailPrint1sendmail");
            DataTable tbl;
            if (param == null)
            {

                param = new SqlParameter[] {
                                            Database.MakeInParameter("@MonthNo",SqlDbType.Int ,4),
                                            Database.MakeInParameter("@YearNo",SqlDbType.Int ,4),
                                             Database.MakeInParameter("@empid",SqlDbType.Int ,4),
                                            };
                Database.CacheParameters("Select_Tran_PaidSalaryDetailPrint1sendmail", param);
            }
            // fYear is bound to @MonthNo and TYear to @YearNo by position. A caller passing month
            // 4 and year 2 sends @MonthNo = 4, @YearNo = 2, and @empid follows in slot 2.
            param[0].Value = fYear;
            param[1].Value =TYear;
            param[2].Value = empid;
           
            try
            {
                tbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_PaidSalaryDetailPrint1sendmail", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_Tran_PaidSalaryDetailPrint1sendmail ", ex);
            }
            return tbl;
        }
        /// <summary>
        /// Checks an employee code and password through Select_Emp_ValidatePassword on the session
        /// connection and returns the rows unexamined.
        /// </summary>
        public static DataTable Select_Emp_ValidatePassword(string ClientLoginId, string ClientLoginPassword)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Emp_ValidatePassword");
            DataTable dsclient;
            if (param == null)
            {

                param = new SqlParameter[] {
                                            Database.MakeInParameter("@Empcode",SqlDbType.NVarChar ,20),
                                            Database.MakeInParameter("@Password",SqlDbType.NVarChar ,20),
                                            };
                Database.CacheParameters("Select_Emp_ValidatePassword", param);
            }
            // Slot 0 is @Empcode, so the login id argument is sent as the employee code.
            param[0].Value = (ClientLoginId);
            param[1].Value = ClientLoginPassword;


            try
            {
                dsclient = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Emp_ValidatePassword", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_Emp_ValidatePassword ", ex);
            }
            return dsclient;
        }
        /// <summary>
        /// Makes the same call as Select_Emp_ValidatePassword but against the constr argument, so
        /// it does not touch the session. Both methods use the same cache name and build the same
        /// two-slot layout, so whichever runs first creates the array the other reuses.
        /// </summary>
        public static DataTable Select_Emp_ValidatePasswordMobile(string ClientLoginId, string ClientLoginPassword,string constr)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Emp_ValidatePassword");
            DataTable dsclient;
            if (param == null)
            {

                param = new SqlParameter[] {
                                            Database.MakeInParameter("@Empcode",SqlDbType.NVarChar ,20),
                                            Database.MakeInParameter("@Password",SqlDbType.NVarChar ,20),
                                            };
                Database.CacheParameters("Select_Emp_ValidatePassword", param);
            }
            param[0].Value = (ClientLoginId);
            param[1].Value = ClientLoginPassword;


            try
            {
                 dsclient = Database.ExecuteDataTable(constr, "Select_Emp_ValidatePassword", param);
                

            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_Emp_ValidatePassword ", ex);
            }
            return dsclient;
        }
        public static int ChangePassword(string Password, int UserId)
        {
            SqlParameter[] param = Database.GetCacheParameter("ChangePassword");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@Password",SqlDbType.NVarChar,50),
                                           Database.MakeInParameter("@UserId",SqlDbType.Int,4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Update_Password", param);
            }
            // @Password sits in slot 0 and @UserId in slot 1, matching the order of the method
            // arguments.
            param[0].Value = Password;
            param[1].Value = UserId;
            
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString() , "Update_Password", param);
                // The output sits in slot 2. A DBNull result becomes an empty string and makes
                // Int32.Parse throw FormatException outside the SqlException handler.
                outvalue = Int32.Parse(param[2].Value.ToString());

            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Update_Password ", ex);
            }
            return outvalue;
        }
        /// <summary>
        /// Behaves like ChangePassword but runs Update_Password against the constr argument instead
        /// of the session connection.
        /// </summary>
        public static int ChangePasswordMobile(string Password, int UserId,string constr)
        {
            SqlParameter[] param = Database.GetCacheParameter("ChangePassword");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@Password",SqlDbType.NVarChar,50),
                                           Database.MakeInParameter("@UserId",SqlDbType.Int,4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Update_Password", param);
            }
            param[0].Value = Password;
            param[1].Value = UserId;

            try
            {
                Database.ExecuteNonQuery(constr, "Update_Password", param);
                outvalue = Int32.Parse(param[2].Value.ToString());

            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Update_Password ", ex);
            }
            return outvalue;
        }
        public static int Update_EmpPassword(string Password, string UserId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Update_EmpPassword");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@Password",SqlDbType.NVarChar,50),
                                           Database.MakeInParameter("@UserId",SqlDbType.NVarChar,50),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Update_Password", param);
            }
            param[0].Value = Password;
            param[1].Value = UserId;

            try
            {
                // The procedure run here is Update_EmpPassword, and its output is still expected
                // in slot 2.
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_EmpPassword", param);
                outvalue = Int32.Parse(param[2].Value.ToString());

            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Update_EmpPassword ", ex);
            }
            return outvalue;
        }
        /// <summary>
        /// Checks a numeric user id and a password through Select_ValidatePassword. The arguments
        /// come id first, the reverse of the employee validators, which take the login first and
        /// the password second.
        /// </summary>
        public static DataTable ValidatePassword(int UserId,string Password)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_ValidatePassword");
            DataTable dtr;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@UserId",SqlDbType.Int,4),
                                           Database.MakeInParameter("@Password",SqlDbType.NVarChar,50),
                                           };
                Database.CacheParameters("Select_ValidatePassword", param);
            }
            param[0].Value = UserId;
            param[1].Value = Password;
            try
            {
                dtr = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_ValidatePassword", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_ValidatePassword ", ex);
            }
            return dtr;
        }
        /// <summary>
        /// Str is the connection string. Apart from that, this matches ValidatePassword and shares
        /// its cached array under Select_ValidatePassword.
        /// </summary>
        public static DataTable ValidatePasswordMobile(int UserId, string Password,string Str)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_ValidatePassword");
            DataTable dtr;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@UserId",SqlDbType.Int,4),
                                           Database.MakeInParameter("@Password",SqlDbType.NVarChar,50),
                                           };
                Database.CacheParameters("Select_ValidatePassword", param);
            }
            param[0].Value = UserId;
            param[1].Value = Password;
            try
            {
                dtr = Database.ExecuteDataTable(Str, "Select_ValidatePassword", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_ValidatePassword ", ex);
            }
            return dtr;
        }

        public static int DeleteMst_Department(int DeptId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_Department");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@DeptId",SqlDbType.Int,4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Delete_Mst_Department", param);
            }
            param[0].Value = DeptId;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Department", param);
                // With a single input, the output lands in slot 1.
                outvalue = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Delete_Mst_Department ", ex);
            }
            return outvalue;
        }
        public static int InsertMst_Department(string Dept_Name, string Dept_Description, int By_User)
        {
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_Department");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@Dept_Name",SqlDbType.NVarChar,100),
                                           Database.MakeInParameter("@Dept_Description",SqlDbType.NVarChar,150),
                                           Database.MakeInParameter("@By_User",SqlDbType.Int, 4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Insert_Mst_Department", param);
            }
            param[0].Value = Dept_Name;
            param[1].Value = Dept_Description;
            param[2].Value = By_User;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Department", param);
                // The three inputs fill slots 0-2, so the output is read from slot 3.
                outvalue = Int32.Parse(param[3].Value.ToString());
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Insert_Mst_Department ", ex);
            }
            return outvalue;
        }
        /// <summary>
        /// Returns the Select_Mst_Department rows for one department id on the session connection.
        /// </summary>
        public static DataTable SelectMst_Department(int DeptId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_Department");
            DataTable dtDepartment;
            if (param == null)
            {


                param = new SqlParameter[] {
                                            Database.MakeInParameter("@DeptId", SqlDbType.Int ,4),
                                            };
                Database.CacheParameters("Select_Mst_Department", param);
            }
            param[0].Value = DeptId;
            try
            {
                dtDepartment = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Department", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_Mst_Department ", ex);
            }
            return dtDepartment;
        }
        /// <summary>
        /// Select_Mst_Department_All takes no parameters, so no array is looked up or cached and
        /// the procedure name alone is passed.
        /// </summary>
        public static DataTable SelectMst_DepartmentAll()
        {
         
            DataTable dtDepartment;
            try
            {
                dtDepartment = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Department_All");
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in getting Select_Mst_Department_All ", ex);
            }
            return dtDepartment;
        }
        
        /// <summary>
        /// Has the same shape as SelectMst_DepartmentAll but runs Select_Mst_Department_List. Which
        /// rows and columns each returns is decided by the procedures.
        /// </summary>
        public static DataTable SelectMst_DepartmentList()
        

        {
         
            DataTable dtDepartment;
            try
            {
                dtDepartment = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Department_List");
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in getting Select_Mst_Department_List ", ex);
            }
            return dtDepartment;
        }
        /// <summary>
        /// Updates a department. DeptId comes last among the arguments and sits in slot 3, after
        /// the name, description and user.
        /// </summary>
        public static int UpdateMst_Department(string Dept_Name, string Dept_Description, int By_User,int DeptId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Update_Mst_Department");
            int outvalue;
            if (param == null)
            {


                param = new SqlParameter[] {
                                            Database.MakeInParameter("@Dept_Name", SqlDbType.NVarChar,100),
                                             Database.MakeInParameter("@Dept_Description", SqlDbType.NVarChar,150),
                                             Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                                             Database.MakeInParameter("@DeptId", SqlDbType.Int, 4),
                                             Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                            };
                Database.CacheParameters("Update_Mst_Department", param);
            }
            param[0].Value = Dept_Name;
            param[1].Value = Dept_Description;
            param[2].Value = By_User;           
            param[3].Value = DeptId;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_Department", param);
                // Four inputs put the output at index 4, and the parsed @STATUS is what the method
                // returns.
                outvalue = Int32.Parse(param[4].Value.ToString());
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Update_Mst_Department ", ex);
            }
            return outvalue;
        }

        /// <summary>
        /// Returns the rows of Select_MonthlySubPerformanceReport_BravoniaSingle for a from-date
        /// and to-date pair on the session connection.
        /// </summary>
        public static DataTable Select_monthlysubAttendenceReportPrintBravoniaSingle(string fromdate, string todate )
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_MonthlySubPerformanceReport_BravoniaSingle");
            DataTable tbl;
            if (param == null)
            {

                param = new SqlParameter[] {
                                            Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime ,4),
                                            Database.MakeInParameter("@todate",SqlDbType.SmallDateTime ,4),
                                            
                                            };
                Database.CacheParameters("Select_MonthlySubPerformanceReport_BravoniaSingle", param);
            }
            // Both parameters are typed SmallDateTime but are given strings. The strings are
            // converted when the command runs, so each must be text that conversion accepts.
            param[0].Value =fromdate;
            param[1].Value = todate;
           
            try
            {
                tbl = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_MonthlySubPerformanceReport_BravoniaSingle", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_MonthlySubPerformanceReport_BravoniaSingle ", ex);
            }
            return tbl;
        }
        public static int DeleteMst_Designation(int DesigId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_Designation");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@DesigId",SqlDbType.Int,4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Delete_Mst_Designation", param);
            }
            param[0].Value = DesigId;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Designation", param);
                outvalue = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Delete_Mst_Designation ", ex);
            }
            return outvalue;
        }
        /// <summary>
        /// Returns the Select_Mst_Designation rows for one designation id.
        /// </summary>
        public static DataTable SelectMst_Designation(int DesigId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_Designation");
            DataTable dtDesignation;
            if (param == null)
            {


                param = new SqlParameter[] {
                                            Database.MakeInParameter("@DesigId", SqlDbType.Int ,4),
                                            };
                Database.CacheParameters("Select_Mst_Designation", param);
            }
            param[0].Value = DesigId;
            try
            {
                dtDesignation = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Designation", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_Mst_Designation ", ex);
            }
            return dtDesignation;
        }
        /// <summary>
        /// Runs Select_Mst_Designation_All with no parameter array, so no cache lookup happens.
        /// </summary>
        public static DataTable SelectMst_DesignationAll()
        {

            DataTable dtDesignation;
            try
            {
                dtDesignation = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Designation_All");
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in getting Select_Mst_Designation_All ", ex);
            }
            return dtDesignation;
        }
        /// <summary>
        /// Runs Select_Mst_Designation_List. Like the department pair, how it differs from the All
        /// call lies in the procedure.
        /// </summary>
        public static DataTable SelectMst_DesignationList()


        {

            DataTable dtDesignation;
            try
            {
                dtDesignation = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Designation_List");
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in getting Select_Mst_Designation_List ", ex);
            }
            return dtDesignation;
        }
        /// <summary>
        /// Updates a designation. The name is limited to 50 characters and the description to 100,
        /// both shorter than the department limits, and DesigId sits in slot 3, ahead of the
        /// output.
        /// </summary>
        public static int UpdateMst_Designation(string Desig_Name, string Desig_Description, int By_User, int DesigId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Update_Mst_Designation");
            int outvalue;
            if (param == null)
            {


                param = new SqlParameter[] {
                                            Database.MakeInParameter("@Desig_Name", SqlDbType.NVarChar,50),
                                             Database.MakeInParameter("@Desig_Description", SqlDbType.NVarChar,100),
                                             Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                                             Database.MakeInParameter("@DesigId", SqlDbType.Int, 4),
                                             Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                            };
                Database.CacheParameters("Update_Mst_Designation", param);
            }
            param[0].Value = Desig_Name;
            param[1].Value = Desig_Description;
            param[2].Value = By_User;
            param[3].Value = DesigId;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_Designation", param);
                // @STATUS is read from slot 4 after the update and parsed as an int.
                outvalue = Int32.Parse(param[4].Value.ToString());
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Update_Mst_Designation ", ex);
            }
            return outvalue;
        }
        public static int InsertMst_Designation(string Desig_Name, string Desig_Description, int By_User)
        {
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_Designation");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@Desig_Name",SqlDbType.NVarChar,50),
                                           Database.MakeInParameter("@Desig_Description",SqlDbType.NVarChar,100),
                                           Database.MakeInParameter("@By_User",SqlDbType.Int, 4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Insert_Mst_Designation", param);
            }
            param[0].Value = Desig_Name;
            param[1].Value = Desig_Description;
            param[2].Value = By_User;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Designation", param);
                outvalue = Int32.Parse(param[3].Value.ToString());
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Insert_Mst_Designation ", ex);
            }
            return outvalue;
        }
        public static int DeleteMst_Bank(int BankID)
        {
            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_Bank");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@BankID",SqlDbType.Int,4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Delete_Mst_Bank", param);
            }
            param[0].Value = BankID;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Bank", param);
                outvalue = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Delete_Mst_Bank ", ex);
            }
            return outvalue;
        }
        /// <summary>
        /// Returns the Select_Mst_Bank rows for one bank id on the session connection.
        /// </summary>
        public static DataTable SelectMst_Bank(int BankID)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_Bank");
            DataTable dtBank;
            if (param == null)
            {


                param = new SqlParameter[] {
                                            Database.MakeInParameter("@BankID", SqlDbType.Int ,4),
                                            };
                Database.CacheParameters("Select_Mst_Bank", param);
            }
            param[0].Value = BankID;
            try
            {
                dtBank = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Bank", param);
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Select_Mst_Bank ", ex);
            }
            return dtBank;
        }
        /// <summary>
        /// Runs Select_Mst_Bank_All without parameters, so no array is built, cached or filled.
        /// </summary>
        public static DataTable SelectMst_BankAll()
        {

            DataTable dtBank;
            try
            {
                dtBank = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Bank_All");
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in getting Select_Mst_Bank_All ", ex);
            }
            return dtBank;
        }
        /// <summary>
        /// Runs Select_Mst_Bank_List on the session connection and returns its rows untouched.
        /// </summary>
        public static DataTable SelectMst_BankList()


        {

            DataTable dtBank;
            try
            {
                dtBank = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Bank_List");
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in getting Select_Mst_Bank_List ", ex);
            }
            return dtBank;
        }
        /// <summary>
        /// Updates a bank's name (up to 50 characters) and description (up to 100), recording the
        /// acting user. BankID fills slot 3 and the output comes from slot 4.
        /// </summary>
        public static int UpdateMst_Bank(string Bank_Name, string Bank_Description, int By_User, int BankID)
        {
            SqlParameter[] param = Database.GetCacheParameter("Update_Mst_Bank");
            int outvalue;
            if (param == null)
            {


                param = new SqlParameter[] {
                                            Database.MakeInParameter("@Bank_Name", SqlDbType.NVarChar,50),
                                             Database.MakeInParameter("@Bank_Description", SqlDbType.NVarChar,100),
                                             Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                                             Database.MakeInParameter("@BankID", SqlDbType.Int, 4),
                                             Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                            };
                Database.CacheParameters("Update_Mst_Bank", param);
            }
            param[0].Value = Bank_Name;
            param[1].Value = Bank_Description;
            param[2].Value = By_User;
            param[3].Value = BankID;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_Bank", param);
                outvalue = Int32.Parse(param[4].Value.ToString());
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Update_Mst_Bank ", ex);
            }
            return outvalue;
        }
        public static int InsertMst_Bank(string Bank_Name, string Bank_Description, int By_User)
        {
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_Bank");
            int outvalue;
            if (param == null)
            {
                param = new SqlParameter[] {
                                           Database.MakeInParameter("@Bank_Name",SqlDbType.NVarChar,50),
                                           Database.MakeInParameter("@Bank_Description",SqlDbType.NVarChar,100),
                                           Database.MakeInParameter("@By_User",SqlDbType.Int, 4),
                                           Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4),
                                           };
                Database.CacheParameters("Insert_Mst_Bank", param);
            }
            param[0].Value = Bank_Name;
            param[1].Value = Bank_Description;
            param[2].Value = By_User;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Bank", param);
                outvalue = Int32.Parse(param[3].Value.ToString());
            }
            catch (SqlException ex)
            {


                throw new DatabaseException("Error in Insert_Mst_Bank ", ex);
            }
            return outvalue;
        }
    }
}
