/*
 * Wraps stored procedures for shifts, users and employees behind static methods of the partial
 * BusinessObject class, each returning either a DataTable or an integer status. Each method with
 * parameters first asks Database.GetCacheParameter for a SqlParameter array keyed by the procedure
 * name. On a miss it builds one and stores it with Database.CacheParameters, then writes its
 * arguments into the array by position, so the order of the array literal and the index
 * assignments must stay in step. Calls use the connection string held in the session under "con",
 * except the two Android variants, which take it as an argument. Only SqlException is caught, and
 * it is rethrown as DatabaseException with a message naming the procedure and the original
 * exception attached.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
namespace TelreVo
{
    public partial class BusinessObject
    {
        #region Select Delete Update Methods

        public static int DeleteMst_Shift(int ShiftId)
        {
            // The code treats a null result as a cache miss and builds the array below. Any other
            // result is reused as it comes back.
            SqlParameter[] commandParameters = Database.GetCacheParameter("Delete_Mst_Shift");
            if (commandParameters == null)
            {
                // Position matters: index 0 is @ShiftId and index 1 is the @STATUS output, and the
                // lines after the build read and write by these indexes rather than by name.
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@ShiftId", SqlDbType.Int,4), 
					Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 
				};
                // Stored under the procedure name so later calls skip the build. The key must
                // match the one passed to GetCacheParameter above, or the stored array is never
                // found.
                Database.CacheParameters("Delete_Mst_Shift", commandParameters);
            }
            // Set after the cache step so the value lands in both a freshly built array and a
            // cached one, overwriting whatever an earlier call left there.
            commandParameters[0].Value = ShiftId;
            int ReturnStatus;
            try
            {
                // The connection string is read from Session["con"]. If that entry is missing,
                // ToString on null throws a NullReferenceException, which the catch below does not
                // handle because it only takes SqlException.
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Shift", commandParameters);
                // The output value is turned into text and parsed. A @STATUS that comes back as
                // DBNull or non-numeric makes int.Parse throw a FormatException, which escapes
                // unwrapped.
                ReturnStatus = int.Parse(commandParameters[1].Value.ToString());
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Delete_Mst_Shift ", ex));
            }
            return ReturnStatus;
        }
        /// <summary>
        /// Returns the rows of Select_ShifttypeList. It is called with a null parameter array, so
        /// there is nothing to cache and no output value to read.
        /// </summary>
        public static DataTable Select_ShifttypeList()
        {
            DataTable dtRecord;
            try
            {
                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_ShifttypeList", null
                    );
            }
            catch (SqlException ex2)
            {
                throw (new DatabaseException("Error in getting Select_Mst_User_List ", ex2));
            }
            return dtRecord;
        }
        /// <summary>
        /// Same no-parameter pattern for Select_IIWOtypeList. The DataTable is returned exactly as
        /// the helper produces it, with no filtering here.
        /// </summary>
        public static DataTable Select_IIWOtypeList()
        {
            DataTable dtRecord;
            try
            {
                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_IIWOtypeList", null
                    );
            }
            catch (SqlException ex2)
            {
                throw (new DatabaseException("Error in getting Select_IIWOtypeList ", ex2));
            }
            return dtRecord;
        }
        /// <summary>
        /// Returns the rows of Select_weekdayNamesList as they are. Any SqlException becomes a
        /// DatabaseException naming this procedure.
        /// </summary>
        public static DataTable Select_weekdayNamesList()
        {
            DataTable dtRecord;
            try
            {
                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_weekdayNamesList", null
                    );
            }
            catch (SqlException ex2)
            {
                throw (new DatabaseException("Error in getting Select_weekdayNamesList ", ex2));
            }
            return dtRecord;
        }
        /// <summary>
        /// Calls Select_weekdaysList, a different procedure from Select_weekdayNamesList above,
        /// with the same no-parameter, wrap-on-SqlException handling.
        /// </summary>
        public static DataTable Select_weekdaysList()
        {
            DataTable dtRecord;
            try
            {
                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_weekdaysList", null
                    );
            }
            catch (SqlException ex2)
            {
                throw (new DatabaseException("Error in getting Select_weekdaysList ", ex2));
            }
            return dtRecord;
        }

        public static int InsertMst_User(string User_Login_Id, string User_Name, string User_Password, int Parent_User_Id, bool User_Enabled, string email, string Mobile, string per, string branchper, string companyper)
        {
            SqlParameter[] commandParameters = Database.GetCacheParameter("Insert_Mst_User");
            if (commandParameters == null)
            {
                // Each string slot carries a declared length, from 25 for @User_Login_Id up to
                // 5000 for @branchper. No length check happens in this method, so a longer value
                // is left to the Database helper and the server.
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@User_Login_Id", SqlDbType.NVarChar,25),
					Database.MakeInParameter("@User_Name", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@User_Password", SqlDbType.NVarChar,25),
					Database.MakeInParameter("@Parent_User_Id", SqlDbType.Int,4),
					Database.MakeInParameter("@User_Enabled", SqlDbType.Bit,1),
                    Database.MakeInParameter("@email", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@Mobile", SqlDbType.NVarChar,50),
                    Database.MakeInParameter("@per", SqlDbType.NVarChar,200),
                    Database.MakeInParameter("@branchper", SqlDbType.NVarChar,5000),
                    Database.MakeInParameter("@companyper", SqlDbType.NVarChar,200),
					Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 
				};
                Database.CacheParameters("Insert_Mst_User", commandParameters);

            }
            // Values are written on every call, including when the array came from the cache, so
            // slots 0 to 9 always hold this call's arguments.
            commandParameters[0].Value = User_Login_Id;
            commandParameters[1].Value = User_Name;
            commandParameters[2].Value = User_Password;
            commandParameters[3].Value = Parent_User_Id;
            commandParameters[4].Value = User_Enabled;
            commandParameters[5].Value = email;
            commandParameters[6].Value = Mobile;
            commandParameters[7].Value = per;
            commandParameters[8].Value = branchper;
            commandParameters[9].Value = companyper;

            int ReturnStatus;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_User", commandParameters);
                // Index 10 is the @STATUS output declared last in the array above.
                ReturnStatus = int.Parse(commandParameters[10].Value.ToString());
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Insert_Mst_User ", ex));
            }
            return ReturnStatus;


        }
        public static int UpdateMst_User(string User_Login_Id, string User_Name, string User_Password, int Parent_User_Id, bool User_Enabled, string email, string Mobile, string On_Date, int User_Id, string per, string branch_per, string companyper)
        {
            SqlParameter[] commandParameters = Database.GetCacheParameter("Update_Mst_User");
            if (commandParameters == null)
            {
                // The parameter names differ from the insert, with @branch_per and @company_per
                // against @branchper and @companyper. The two arrays cannot be copied between
                // methods without renaming.
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@User_Login_Id", SqlDbType.NVarChar,25),
					Database.MakeInParameter("@User_Name", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@User_Password", SqlDbType.NVarChar,25),
					Database.MakeInParameter("@Parent_User_Id", SqlDbType.Int,4),
					Database.MakeInParameter("@User_Enabled", SqlDbType.Bit,1),
                    Database.MakeInParameter("@email", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@Mobile", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@On_Date", SqlDbType.DateTime,4),
					Database.MakeInParameter("@User_Id", SqlDbType.Int,4),
                    Database.MakeInParameter("@per", SqlDbType.NVarChar,200),
                    Database.MakeInParameter("@branch_per", SqlDbType.NVarChar,5000),
                    Database.MakeInParameter("@company_per", SqlDbType.NVarChar,200),
					Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 
				};
                Database.CacheParameters("Update_Mst_User", commandParameters);

            }
            commandParameters[0].Value = User_Login_Id;
            commandParameters[1].Value = User_Name;
            commandParameters[2].Value = User_Password;
            commandParameters[3].Value = Parent_User_Id;
            commandParameters[4].Value = User_Enabled;
            commandParameters[5].Value = email;
            commandParameters[6].Value = Mobile;
            // On_Date arrives as a string but its slot is typed DateTime, so the text has to
            // convert to a date when the command runs. A value that does not convert fails during
            // the call rather than at this assignment.
            commandParameters[7].Value = On_Date;
            commandParameters[8].Value = User_Id;
            commandParameters[9].Value = per;
            commandParameters[10].Value = branch_per;
            commandParameters[11].Value = companyper;


            int ReturnStatus;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_User", commandParameters);
                // Reads @STATUS from index 12, the last slot of the array.
                ReturnStatus = int.Parse(commandParameters[12].Value.ToString());
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Update_Mst_User ", ex));
            }
            return ReturnStatus;


        }


        /// <summary>
        /// Returns every row Select_Mst_User_All produces, with no parameters and no paging.
        /// </summary>
        public static DataTable SelectMst_UserAll()
        {
            DataTable dtRecord;
            try
            {

                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_User_All", null);

            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in getting Select_Mst_User_All ", ex));

            }
            return dtRecord;

        }

        /// <summary>
        /// Calls Select_Mst_User_List, a separate procedure from Select_Mst_User_All. This method
        /// passes no filter, so which rows and columns come back is decided on the server.
        /// </summary>
        public static DataTable SelectMst_UserList()
        {
            DataTable dtRecord;
            try
            {

                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_User_List", null);

            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in getting Select_Mst_User_List ", ex));

            }
            return dtRecord;

        }

        /// <summary>
        /// Fetches user rows for the given User_Id via Select_Mst_User. It returns a DataTable
        /// rather than a single record, so callers handle whatever row count comes back, including
        /// none.
        /// </summary>
        public static DataTable SelectMst_User(int User_Id)
        {
            SqlParameter[] commandParameters = Database.GetCacheParameter("Select_Mst_User");
            if (commandParameters == null)
            {
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@User_Id", SqlDbType.Int,4) 
				};
                Database.CacheParameters("Select_Mst_User", commandParameters);
            }
            // Set after the cache step so a cached array carries this call's id rather than the
            // previous one.
            commandParameters[0].Value = User_Id;

            DataTable dtRecord;
            try
            {

                // Unlike the insert, update and delete methods, there is no output parameter; the
                // result is the table itself.
                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_User", commandParameters);

            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Select_Mst_User ", ex));

            }
            return dtRecord;

        }

        public static int DeleteMst_User(int User_Id)
        {
            SqlParameter[] commandParameters = Database.GetCacheParameter("Delete_Mst_User");
            if (commandParameters == null)
            {
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@User_Id", SqlDbType.Int,4), 
					Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 
				};
                Database.CacheParameters("Delete_Mst_User", commandParameters);
            }
            commandParameters[0].Value = User_Id;
            int ReturnStatus;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_User", commandParameters);
                ReturnStatus = int.Parse(commandParameters[1].Value.ToString());
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Delete_Mst_User ", ex));
            }
            return ReturnStatus;
        }

        /// <summary>
        /// Checks employee credentials through login_For_Employee against the connection string
        /// passed in constr instead of the session. It never touches Session["con"]. The returned
        /// DataTable holds whatever rows the procedure yields for the id and password.
        /// </summary>
        public static DataTable login_For_EmployeeAndroid(string Empid, string pwd, string constr)
        {
            // Shares the cache key login_For_Employee with the method below, and both build the
            // same two-slot layout (@Empid length 20, @pwd length 25). Whichever method runs first
            // stores the array the other then gets back. Changing one layout without the other
            // would break the method that receives the other's array.
            SqlParameter[] commandParameters = Database.GetCacheParameter("login_For_Employee");
            if (commandParameters == null)
            {
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@Empid", SqlDbType.NVarChar,20), 
					Database.MakeInParameter("@pwd", SqlDbType.NVarChar,25)
				};
                Database.CacheParameters("login_For_Employee", commandParameters);
            }
            commandParameters[0].Value = Empid;
            commandParameters[1].Value = pwd;

            DataTable dtRecord;
            try
            {
                // Using constr here is the only difference from login_For_Employee; the procedure,
                // parameters and error handling are the same.
                dtRecord = Database.ExecuteDataTable(constr, "login_For_Employee", commandParameters);
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in login_For_Employee ", ex));
            }
            return dtRecord;
        }
        /// <summary>
        /// Session-based counterpart of login_For_EmployeeAndroid: same procedure and parameters,
        /// but the connection string is read from Session["con"].
        /// </summary>
        public static DataTable login_For_Employee(string Empid, string pwd)
        {
            SqlParameter[] commandParameters = Database.GetCacheParameter("login_For_Employee");
            if (commandParameters == null)
            {
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@Empid", SqlDbType.NVarChar,20), 
					Database.MakeInParameter("@pwd", SqlDbType.NVarChar,25)
				};
                Database.CacheParameters("login_For_Employee", commandParameters);
            }
            commandParameters[0].Value = Empid;
            commandParameters[1].Value = pwd;

            DataTable dtRecord;
            try
            {
                // A missing "con" entry in the session throws before the procedure is reached,
                // outside the SqlException handler.
                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "login_For_Employee", commandParameters);
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in login_For_Employee ", ex));
            }
            return dtRecord;
        }
        public static int Insertmst_employeeandroid(string EmpName, string FatherName, string EmpCode, string pwd, string CardNo, int CompanyId, int DeptId, int DesigId, int BranchId, int OTimePoliceId, string DateofJoin, int ShiftId, string ShiftType, string ShiftPatternId, int SuperiourName, bool IsAutoShift, string Auto_Shifts, string FirstOffDay, string SecondOffDayType, string SecondOffDay, int HalfDayShiftId, string SecondWeekOffDays, int ShiftRemaindays, int CDays, string ShiftStartDate, string ShiftCode, string HalfDayShiftCode, string ImagePath, int By_User, string emailAddess, string BSalary, string constr)
        {
            // Shares the Insert_mst_employee cache key with Insertmst_employee, whose array
            // literal is identical. As with the login pair, the two layouts must change together.
            SqlParameter[] commandParameters = Database.GetCacheParameter("Insert_mst_employee");
            // An e-mail of "0" is treated as no address and sent as an empty string. For example,
            // "0" becomes "" while any other text passes through unchanged.
            if (emailAddess == "0")
            {
                emailAddess = "";
            }
            if (commandParameters == null)
            {
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@EmpName", SqlDbType.NVarChar, 50),
					Database.MakeInParameter("@FatherName", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@EmpCode", SqlDbType.NVarChar,10),
                    Database.MakeInParameter("@pwd", SqlDbType.NVarChar,25),
                    Database.MakeInParameter("@CardNo", SqlDbType.NVarChar,10),
					Database.MakeInParameter("@CompanyId", SqlDbType.Int,4),
					Database.MakeInParameter("@DeptId", SqlDbType.Int,4),
					Database.MakeInParameter("@DesigId", SqlDbType.Int,4),
					Database.MakeInParameter("@BranchId", SqlDbType.Int,4),
					Database.MakeInParameter("@OTimePoliceId", SqlDbType.Int,4),
					Database.MakeInParameter("@DateofJoin", SqlDbType.SmallDateTime,4),
					Database.MakeInParameter("@ShiftId", SqlDbType.Int,4),
					Database.MakeInParameter("@ShiftType", SqlDbType.NVarChar,10),
					Database.MakeInParameter("@ShiftPatternId", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@SuperiourName", SqlDbType.Int,4),
					Database.MakeInParameter("@IsAutoShift", SqlDbType.Bit,1),
					Database.MakeInParameter("@Auto_Shifts", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@FirstOffDay", SqlDbType.Char,15),
					Database.MakeInParameter("@SecondOffDayType", SqlDbType.NVarChar,15),
					Database.MakeInParameter("@SecondOffDay", SqlDbType.Char,15),
					Database.MakeInParameter("@HalfDayShiftId", SqlDbType.Int,4),
					Database.MakeInParameter("@SecondWeekOffDays", SqlDbType.NVarChar,20),
					Database.MakeInParameter("@ShiftRemaindays", SqlDbType.Int,4),
					Database.MakeInParameter("@CDays", SqlDbType.Int,4),
					Database.MakeInParameter("@ShiftStartDate", SqlDbType.SmallDateTime,4),
					Database.MakeInParameter("@ShiftCode", SqlDbType.Char,3),
					Database.MakeInParameter("@HalfDayShiftCode", SqlDbType.Char,3),					
                    Database.MakeInParameter("@By_User", SqlDbType.Int,4),
                    Database.MakeInParameter("@EmailAddress", SqlDbType.NVarChar,150),
                    Database.MakeInParameter("@BSalary", SqlDbType.NVarChar,50),
					Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 
				};
                Database.CacheParameters("Insert_mst_employee", commandParameters);

            }
            // DateofJoin and ShiftStartDate are strings bound to SmallDateTime slots. They must
            // convert to dates within that type's range, 1900-01-01 to 2079-06-06, when the
            // command runs.
            commandParameters[0].Value = EmpName;
            commandParameters[1].Value = FatherName;
            commandParameters[2].Value = EmpCode;
            commandParameters[3].Value = pwd;
            commandParameters[4].Value = CardNo;
            commandParameters[5].Value = CompanyId;
            commandParameters[6].Value = DeptId;
            commandParameters[7].Value = DesigId;
            commandParameters[8].Value = BranchId;
            commandParameters[9].Value = OTimePoliceId;
            commandParameters[10].Value = DateofJoin;
            commandParameters[11].Value = ShiftId;
            commandParameters[12].Value = ShiftType;
            commandParameters[13].Value = ShiftPatternId;
            commandParameters[14].Value = SuperiourName;
            commandParameters[15].Value = IsAutoShift;
            commandParameters[16].Value = Auto_Shifts;
            commandParameters[17].Value = FirstOffDay;
            commandParameters[18].Value = SecondOffDayType;
            commandParameters[19].Value = SecondOffDay;
            commandParameters[20].Value = HalfDayShiftId;
            commandParameters[21].Value = SecondWeekOffDays;
            commandParameters[22].Value = ShiftRemaindays;
            commandParameters[23].Value = CDays;
            commandParameters[24].Value = ShiftStartDate;
            commandParameters[25].Value = ShiftCode;
            commandParameters[26].Value = HalfDayShiftCode;            
            commandParameters[27].Value = By_User;
            commandParameters[28].Value = emailAddess;
            commandParameters[29].Value = "0";

            int ReturnStatus;
            try
            {
                // Running against constr rather than the session connection is the only point
                // where this method differs from Insertmst_employee.
                Database.ExecuteNonQuery(constr, "Insert_mst_employee", commandParameters);
                // Index 30 is @STATUS, the 31st and last slot of the array.
                ReturnStatus = int.Parse(commandParameters[30].Value.ToString());
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Insert_mst_employee ", ex));
            }
            return ReturnStatus;


        }
        /// <summary>
        /// Session-based version of Insertmst_employeeandroid: same procedure, same array and same
        /// e-mail rule, with the connection string taken from Session["con"].
        /// </summary>
        public static int Insertmst_employee(string EmpName, string FatherName, string EmpCode, string pwd, string CardNo, int CompanyId, int DeptId, int DesigId, int BranchId, int OTimePoliceId, string DateofJoin, int ShiftId, string ShiftType, string ShiftPatternId, int SuperiourName, bool IsAutoShift, string Auto_Shifts, string FirstOffDay, string SecondOffDayType, string SecondOffDay, int HalfDayShiftId, string SecondWeekOffDays, int ShiftRemaindays, int CDays, string ShiftStartDate, string ShiftCode, string HalfDayShiftCode, string ImagePath, int By_User, string emailAddess, string BSalary)
        {
            SqlParameter[] commandParameters = Database.GetCacheParameter("Insert_mst_employee");
            if (emailAddess == "0")
            {
                emailAddess = "";
            }
            if (commandParameters == null)
            {
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@EmpName", SqlDbType.NVarChar, 50),
					Database.MakeInParameter("@FatherName", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@EmpCode", SqlDbType.NVarChar,10),
                    Database.MakeInParameter("@pwd", SqlDbType.NVarChar,25),
                    Database.MakeInParameter("@CardNo", SqlDbType.NVarChar,10),
					Database.MakeInParameter("@CompanyId", SqlDbType.Int,4),
					Database.MakeInParameter("@DeptId", SqlDbType.Int,4),
					Database.MakeInParameter("@DesigId", SqlDbType.Int,4),
					Database.MakeInParameter("@BranchId", SqlDbType.Int,4),
					Database.MakeInParameter("@OTimePoliceId", SqlDbType.Int,4),
					Database.MakeInParameter("@DateofJoin", SqlDbType.SmallDateTime,4),
					Database.MakeInParameter("@ShiftId", SqlDbType.Int,4),
					Database.MakeInParameter("@ShiftType", SqlDbType.NVarChar,10),
					Database.MakeInParameter("@ShiftPatternId", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@SuperiourName", SqlDbType.Int,4),
					Database.MakeInParameter("@IsAutoShift", SqlDbType.Bit,1),
					Database.MakeInParameter("@Auto_Shifts", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@FirstOffDay", SqlDbType.Char,15),
					Database.MakeInParameter("@SecondOffDayType", SqlDbType.NVarChar,15),
					Database.MakeInParameter("@SecondOffDay", SqlDbType.Char,15),
					Database.MakeInParameter("@HalfDayShiftId", SqlDbType.Int,4),
					Database.MakeInParameter("@SecondWeekOffDays", SqlDbType.NVarChar,20),
					Database.MakeInParameter("@ShiftRemaindays", SqlDbType.Int,4),
					Database.MakeInParameter("@CDays", SqlDbType.Int,4),
					Database.MakeInParameter("@ShiftStartDate", SqlDbType.SmallDateTime,4),
					Database.MakeInParameter("@ShiftCode", SqlDbType.Char,3),
					Database.MakeInParameter("@HalfDayShiftCode", SqlDbType.Char,3),					
                    Database.MakeInParameter("@By_User", SqlDbType.Int,4),
                    Database.MakeInParameter("@EmailAddress", SqlDbType.NVarChar,150),
                    Database.MakeInParameter("@BSalary", SqlDbType.NVarChar,50),
					Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 
				};
                Database.CacheParameters("Insert_mst_employee", commandParameters);

            }
            commandParameters[0].Value = EmpName;
            commandParameters[1].Value = FatherName;
            commandParameters[2].Value = EmpCode;
            commandParameters[3].Value = pwd;
            commandParameters[4].Value = CardNo;
            commandParameters[5].Value = CompanyId;
            commandParameters[6].Value = DeptId;
            commandParameters[7].Value = DesigId;
            commandParameters[8].Value = BranchId;
            commandParameters[9].Value = OTimePoliceId;
            commandParameters[10].Value = DateofJoin;
            commandParameters[11].Value = ShiftId;
            commandParameters[12].Value = ShiftType;
            commandParameters[13].Value = ShiftPatternId;
            commandParameters[14].Value = SuperiourName;
            commandParameters[15].Value = IsAutoShift;
            commandParameters[16].Value = Auto_Shifts;
            commandParameters[17].Value = FirstOffDay;
            commandParameters[18].Value = SecondOffDayType;
            commandParameters[19].Value = SecondOffDay;
            commandParameters[20].Value = HalfDayShiftId;
            commandParameters[21].Value = SecondWeekOffDays;
            commandParameters[22].Value = ShiftRemaindays;
            commandParameters[23].Value = CDays;
            commandParameters[24].Value = ShiftStartDate;
            commandParameters[25].Value = ShiftCode;
            commandParameters[26].Value = HalfDayShiftCode;            
            commandParameters[27].Value = By_User;
            commandParameters[28].Value = emailAddess;
            commandParameters[29].Value = "0";

            int ReturnStatus;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_mst_employee", commandParameters);
                ReturnStatus = int.Parse(commandParameters[30].Value.ToString());
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Insert_mst_employee ", ex));
            }
            return ReturnStatus;


        }
        public static int Updatemst_employee(string EmpName, string FatherName, string EmpCode, string pwd, string CardNo, int CompanyId, int DeptId, int DesigId, int BranchId, int OTimePoliceId, string DateofJoin, int ShiftId, string ShiftType, string ShiftPatternId, int SuperiourName, bool IsAutoShift, string Auto_Shifts, string FirstOffDay, string SecondOffDayType, string SecondOffDay, int HalfDayShiftId, string SecondWeekOffDays, int ShiftRemaindays, int CDays, string ShiftStartDate, string ShiftCode, string HalfDayShiftCode, string ImagePath, int Empid, string emailAddess, string BSalary)
        {
            SqlParameter[] commandParameters = Database.GetCacheParameter("Update_mst_employee");
            // Same rule as the inserts: an e-mail of "0" is sent as an empty string.
            if (emailAddess == "0")
            {
                emailAddess = "";
            }
            if (commandParameters == null)
            {
                commandParameters = new SqlParameter[]
				{					
					Database.MakeInParameter("@EmpName", SqlDbType.NVarChar, 50),
					Database.MakeInParameter("@FatherName", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@EmpCode", SqlDbType.NVarChar,10),
                    Database.MakeInParameter("@pwd", SqlDbType.NVarChar,25),
                    Database.MakeInParameter("@CardNo", SqlDbType.NVarChar,10),
					Database.MakeInParameter("@CompanyId", SqlDbType.Int,4),
					Database.MakeInParameter("@DeptId", SqlDbType.Int,4),
					Database.MakeInParameter("@DesigId", SqlDbType.Int,4),
					Database.MakeInParameter("@BranchId", SqlDbType.Int,4),
					Database.MakeInParameter("@OTimePoliceId", SqlDbType.Int,4),
					Database.MakeInParameter("@DateofJoin", SqlDbType.SmallDateTime,4),
					Database.MakeInParameter("@ShiftId", SqlDbType.Int,4),
					Database.MakeInParameter("@ShiftType", SqlDbType.NVarChar,10),
					Database.MakeInParameter("@ShiftPatternId", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@SuperiourName", SqlDbType.Int,4),
					Database.MakeInParameter("@IsAutoShift", SqlDbType.Bit,1),
					Database.MakeInParameter("@Auto_Shifts", SqlDbType.NVarChar,50),
					Database.MakeInParameter("@FirstOffDay", SqlDbType.Char,15),
					Database.MakeInParameter("@SecondOffDayType", SqlDbType.NVarChar,15),
					Database.MakeInParameter("@SecondOffDay", SqlDbType.Char,15),
					Database.MakeInParameter("@HalfDayShiftId", SqlDbType.Int,4),
					Database.MakeInParameter("@SecondWeekOffDays", SqlDbType.NVarChar,20),
					Database.MakeInParameter("@ShiftRemaindays", SqlDbType.Int,4),
					Database.MakeInParameter("@CDays", SqlDbType.Int,4),
					Database.MakeInParameter("@ShiftStartDate", SqlDbType.SmallDateTime,4),
					Database.MakeInParameter("@ShiftCode", SqlDbType.Char,3),
					Database.MakeInParameter("@HalfDayShiftCode", SqlDbType.Char,3),					
					Database.MakeInParameter("@EmpId", SqlDbType.Int,4),
                    Database.MakeInParameter("@EmailAddress", SqlDbType.NVarChar,150),
                    Database.MakeInParameter("@BSalary", SqlDbType.NVarChar,50),
					Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 
				};
                Database.CacheParameters("Update_mst_employee", commandParameters);

            }
            commandParameters[0].Value = EmpName;
            commandParameters[1].Value = FatherName;
            commandParameters[2].Value = EmpCode;
            commandParameters[3].Value = pwd;
            commandParameters[4].Value = CardNo;
            commandParameters[5].Value = CompanyId;
            commandParameters[6].Value = DeptId;
            commandParameters[7].Value = DesigId;
            commandParameters[8].Value = BranchId;
            commandParameters[9].Value = OTimePoliceId;
            commandParameters[10].Value = DateofJoin;
            commandParameters[11].Value = ShiftId;
            commandParameters[12].Value = ShiftType;
            commandParameters[13].Value = ShiftPatternId;
            commandParameters[14].Value = SuperiourName;
            commandParameters[15].Value = IsAutoShift;
            commandParameters[16].Value = Auto_Shifts;
            commandParameters[17].Value = FirstOffDay;
            commandParameters[18].Value = SecondOffDayType;
            commandParameters[19].Value = SecondOffDay;
            commandParameters[20].Value = HalfDayShiftId;
            commandParameters[21].Value = SecondWeekOffDays;
            commandParameters[22].Value = ShiftRemaindays;
            commandParameters[23].Value = CDays;
            commandParameters[24].Value = ShiftStartDate;
            commandParameters[25].Value = ShiftCode;
            commandParameters[26].Value = HalfDayShiftCode;            
            commandParameters[27].Value = Empid;
            commandParameters[28].Value = emailAddess;
            commandParameters[29].Value = "0";

            int ReturnStatus;
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_mst_employee", commandParameters);
                // As in the inserts, @STATUS is read from index 30 once the call completes. A
                // non-numeric value makes int.Parse throw outside the SqlException handler.
                ReturnStatus = int.Parse(commandParameters[30].Value.ToString());
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in Update_mst_employee ", ex));
            }
            return ReturnStatus;


        }
        /// <summary>
        /// Returns all rows of Select_mst_employee_All, with no parameters and no paging, and
        /// rethrows a SqlException as DatabaseException like the other methods here.
        /// </summary>
        public static DataTable Selectmst_employeeAll()
        {
            DataTable dtRecord;
            try
            {
                dtRecord = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_mst_employee_All", null);
            }
            catch (SqlException ex)
            {
                throw (new DatabaseException("Error in getting Select_mst_employee_All ", ex));
            }
            return dtRecord;
        }

        #endregion
    }
}
