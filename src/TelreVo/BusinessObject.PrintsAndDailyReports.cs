/*
 * Runs the payroll and attendance stored procedures for employees, corporate policy, office time
 * policies, master-data print lists and daily reports, and hands back either a DataTable or an
 * integer status. Each parameterised method looks up a SqlParameter array cached under the
 * procedure's name, builds and caches it on a miss, fills the values by position and executes it.
 * Every call gets its connection string from HttpContext.Current.Session["con"], so these methods
 * only work inside a web request whose session holds that entry. SqlException from execution is
 * rethrown as DatabaseException with the procedure name in the message, and other exceptions pass
 * through unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
namespace TelreVo
{
	public partial class BusinessObject
	{

		/// <summary>
		/// Sets the photo path for one employee through Update_Emp_Photo and returns nothing. Any
		/// rows-affected count or status from the procedure is discarded, so a caller can't tell a
		/// missing employee from a successful update.
		/// </summary>
		public static void Update_Emp_Photo(int empid,string imgpath)
		{
			SqlParameter [] cachedParams;
			// The cache key is the procedure name, so the array shape built below must stay the
			// same for every caller that uses this key. Changing the parameter list here without
			// also changing the key would leave an older array under it.
			cachedParams = Database.GetCacheParameter("Update_Emp_Photo");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@Empid",SqlDbType.Int,4),
				Database.MakeInParameter("@imgpath",SqlDbType.NVarChar,200)
										};
				cachedParams = param;
				// Caching happens before any value is assigned. The array stored here is the one
				// whose Value slots are filled below.
				Database.CacheParameters("Update_Emp_Photo",cachedParams);
			}
			
			// Values are set by index, not by name, so index 0 must stay @Empid and index 1 must
			// stay @imgpath in the array built above.
			cachedParams[0].Value = empid;  //set values here
			cachedParams[1].Value = imgpath;
			try
			{
				// The connection string is read from session state on each call. If the "con"
				// entry is missing, ToString on null throws a NullReferenceException, which the
				// SqlException catch below does not wrap.
				Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Update_Emp_Photo",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				// Only SqlException is translated. Parse, cast and session errors reach the caller
				// in their original type.
				throw new DatabaseException("Error in Update_Emp_Photo " ,ex);
			}
			
		}

		/// <summary>
		/// Searches employees by two text filters through Select_mst_employee_All_Search and
		/// returns the procedure's first result set as a DataTable.
		/// </summary>
		public static DataTable Select_mst_employee_All_Search(string empname,string desc)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_mst_employee_All_Search");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@empname",SqlDbType.NVarChar,50),
				Database.MakeInParameter("@deptname",SqlDbType.NVarChar,50)
				};
				cachedParams = param;
				Database.CacheParameters("Select_mst_employee_All_Search",cachedParams);
			}
			
			cachedParams[0].Value = empname;
			// The argument named desc is bound to @deptname. Whatever the caller passes as the
			// second argument is what the procedure matches as the department name.
			cachedParams[1].Value = desc;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_mst_employee_All_Search",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_mst_employee_All_Search " ,ex);
			}
			return ds;
		}

		/// <summary>
		/// Runs Select_mst_employee_List with no parameters, so no cache lookup is needed. The null
		/// parameter array is handed straight to Database.ExecuteDataTable.
		/// </summary>
		public static DataTable Selectmst_employeeList()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_mst_employee_List",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_mst_employee_List " ,ex);
				}
			return ds;

		}

		/// <summary>
		/// Fetches a single employee's rows by id through Select_mst_employee. The returned table
		/// is empty or holds several rows according to what the procedure returns.
		/// </summary>
		public static DataTable Selectmst_employee(int EmpId)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_mst_employee");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@EmpId",SqlDbType.Int,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_mst_employee",cachedParams);
			}
			
			cachedParams[0].Value = EmpId; 
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_mst_employee",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_mst_employee " ,ex);
			}
			return ds;
		}



		public static int Deletemst_employee( decimal EmpId)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Delete_mst_employee");// get the cached parameter list.
			if(cachedParams == null)
			{
				// The output parameter sits at index 1, right after the single input. The read
				// below depends on that position.
				SqlParameter [] param = {
				Database.MakeInParameter("@EmpId",SqlDbType.Decimal,9),
				Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
				cachedParams = param;
				Database.CacheParameters("Delete_mst_employee",cachedParams);
			}
int i;			
			// Only the input slot is assigned. The output slot's Value is filled by the execution.
			cachedParams[0].Value = EmpId;   
			try
			{
				Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Delete_mst_employee",cachedParams);
				// The status is read back as text and parsed. For example, an output value of 1
				// becomes "1" and then 1. If the text is not an integer, int.Parse throws a
				// FormatException that the SqlException catch does not wrap.
				i = int.Parse(cachedParams[1].Value.ToString());
			}
			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Delete_mst_employee " ,ex);
			}
			return i;
		}

		public static int UpdateMst_CorpPolicy(decimal DuplidatePunchMin,decimal  MaxEarlyComming,decimal MaxLateGoing,decimal MinPresentForWO,bool  AWAasAAA,
			int  OTFormula,int  WorkHrCalc,bool Showpay,bool chkpunch,bool SalCalMode)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Update_Mst_CorpPolicy");// get the cached parameter list.
			if(cachedParams == null)
			{
				// Ten inputs occupy indices 0 to 9 and @STATUS is index 10. Adding a setting means
				// inserting it before @STATUS and shifting the index read after execution.
				SqlParameter [] param = {
				Database.MakeInParameter("@DuplidatePunchMin",SqlDbType.Decimal,5),
				Database.MakeInParameter("@MaxEarlyComming",SqlDbType.Decimal,5),
				Database.MakeInParameter("@MaxLateGoing",SqlDbType.Decimal,5),
				Database.MakeInParameter("@MinPresentForWO",SqlDbType.Decimal,5),
				Database.MakeInParameter("@AWAasAAA",SqlDbType.Bit,1),
				Database.MakeInParameter("@OTFormula",SqlDbType.Int,4),
				Database.MakeInParameter("@WorkHrCalc",SqlDbType.Int,4),
				Database.MakeInParameter("@ShowPayroll",SqlDbType.Bit,1),
				Database.MakeInParameter("@absentonsinglePunch",SqlDbType.Bit,1),		
				Database.MakeInParameter("@SalCalMode",SqlDbType.Bit,1),			
				Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
				cachedParams = param;
				Database.CacheParameters("Update_Mst_CorpPolicy",cachedParams);
			}
			int i;
			cachedParams[0].Value = DuplidatePunchMin;   
			cachedParams[1].Value = MaxEarlyComming;   
			cachedParams[2].Value = MaxLateGoing;   
			cachedParams[3].Value = MinPresentForWO;   
			cachedParams[4].Value = AWAasAAA;   
			cachedParams[5].Value = OTFormula;  
			cachedParams[6].Value = WorkHrCalc;
			// Two arguments are bound under different names: Showpay goes to @ShowPayroll and
			// chkpunch goes to @absentonsinglePunch.
			cachedParams[7].Value = Showpay;
			cachedParams[8].Value = chkpunch;
			cachedParams[9].Value = SalCalMode;
			try
			{
				Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Update_Mst_CorpPolicy",cachedParams);
				// Index 10 is the @STATUS output. It is parsed from text the same way as in the
				// delete methods, so a non-numeric value throws FormatException here.
				i = int.Parse(cachedParams[10].Value.ToString());
			}
			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Update_Mst_CorpPolicy " ,ex);
			}
			return i;
		}

		/// <summary>
		/// Returns all corporate policy rows from Select_Mst_CorpPolicy_All. The call takes no
		/// parameters and does no caching.
		/// </summary>
		public static DataTable SelectMst_CorpPolicyAll()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_CorpPolicy_All",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_CorpPolicy_All " ,ex);
				}
			return ds;

		}

		public static int InsertMst_EmpOfficeTime(string OfficeTimePolicyName,decimal LateHour,decimal EarlyHour,decimal DayMaxworkHour,decimal PresentDuration,
			decimal HalfDayWorkHour,decimal HalfDayAbsentHour,bool RoundClock,bool TimeLoss,bool HalfDay,bool ShortLeave,bool OverStay,bool OverTime,decimal OTRate,
			int RequiredPunch,decimal SinglePunchValue, int By_User)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Insert_Mst_EmpOfficeTime");// get the cached parameter list.
			if(cachedParams == null)
			{
				// Inputs fill indices 0 to 16 in the exact order of the method's arguments, and
				// @STATUS is index 17. The assignments below and the output read both rely on this
				// order.
				SqlParameter [] param = {
				Database.MakeInParameter("@OfficeTimePolicyName",SqlDbType.NVarChar,40),
				Database.MakeInParameter("@LateHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@EarlyHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@DayMaxworkHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@PresentDuration",SqlDbType.Decimal,5),
				Database.MakeInParameter("@HalfDayWorkHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@HalfDayAbsentHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@RoundClock",SqlDbType.Bit,1),
				Database.MakeInParameter("@TimeLoss",SqlDbType.Bit,1),
				Database.MakeInParameter("@HalfDay",SqlDbType.Bit,1),
				Database.MakeInParameter("@ShortLeave",SqlDbType.Bit,1),
				Database.MakeInParameter("@OverStay",SqlDbType.Bit,1),
				Database.MakeInParameter("@OverTime",SqlDbType.Bit,1),
				Database.MakeInParameter("@OTRate",SqlDbType.Decimal,5),
				Database.MakeInParameter("@RequiredPunch",SqlDbType.SmallInt,2),
				Database.MakeInParameter("@SinglePunchValue", SqlDbType.Decimal, 5),
				Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
				Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)
				};
				cachedParams = param;
				Database.CacheParameters("Insert_Mst_EmpOfficeTime",cachedParams);
			}
			
			cachedParams[0].Value = OfficeTimePolicyName; 
			cachedParams[1].Value = LateHour;
			cachedParams[2].Value = EarlyHour; 
			cachedParams[3].Value = DayMaxworkHour;
			cachedParams[4].Value = PresentDuration; 
			cachedParams[5].Value = HalfDayWorkHour;
			cachedParams[6].Value = HalfDayAbsentHour;
			// The boolean flags are bound as Bit, so true and false are sent as 1 and 0.
			cachedParams[7].Value = RoundClock; 
			cachedParams[8].Value = TimeLoss; 
			cachedParams[9].Value = HalfDay; 
			cachedParams[10].Value = ShortLeave; 
			cachedParams[11].Value = OverStay; 
			cachedParams[12].Value = OverTime; 
			cachedParams[13].Value = OTRate; 
			// RequiredPunch arrives as an int but is declared SmallInt. Values outside -32,768 to
			// 32,767 do not fit the declared type.
			cachedParams[14].Value = RequiredPunch; 
			cachedParams[15].Value = SinglePunchValue;
			cachedParams[16].Value = By_User; 
			int i;
			try
			{
				Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Insert_Mst_EmpOfficeTime",cachedParams);
				// With seventeen inputs, @STATUS is at index 17 here, while in
				// UpdateMst_EmpOfficeTime it moves to 18.
				i = int.Parse(cachedParams[17].Value.ToString());
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Insert_Mst_EmpOfficeTime " ,ex);
			}
			return i;
		}



		/// <summary>
		/// Updates an existing office time policy through Update_Mst_EmpOfficeTime, and the id of
		/// the policy comes last. The argument order matches the insert method plus OTimePoliceId.
		/// </summary>
		public static int UpdateMst_EmpOfficeTime(string OfficeTimePolicyName,decimal LateHour,decimal EarlyHour,
			decimal DayMaxworkHour,decimal PresentDuration,decimal HalfDayWorkHour,decimal HalfDayAbsentHour,bool RoundClock,bool TimeLoss,bool HalfDay,
			bool ShortLeave,bool OverStay,bool OverTime,decimal OTRate,int RequiredPunch,decimal SinglePunchValue,int By_User,int OTimePoliceId)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Update_Mst_EmpOfficeTime");
			if(cachedParams == null)
			{
				// @OTimePoliceId is appended after @By_User at index 17, which pushes @STATUS to
				// index 18.
				SqlParameter [] param = {
				Database.MakeInParameter("@OfficeTimePolicyName",SqlDbType.NVarChar,40),
				Database.MakeInParameter("@LateHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@EarlyHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@DayMaxworkHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@PresentDuration",SqlDbType.Decimal,5),
				Database.MakeInParameter("@HalfDayWorkHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@HalfDayAbsentHour",SqlDbType.Decimal,5),
				Database.MakeInParameter("@RoundClock",SqlDbType.Bit,1),
				Database.MakeInParameter("@TimeLoss",SqlDbType.Bit,1),
				Database.MakeInParameter("@HalfDay",SqlDbType.Bit,1),
				Database.MakeInParameter("@ShortLeave",SqlDbType.Bit,1),
				Database.MakeInParameter("@OverStay",SqlDbType.Bit,1),
				Database.MakeInParameter("@OverTime",SqlDbType.Bit,1),
				Database.MakeInParameter("@OTRate",SqlDbType.Decimal,5),
				Database.MakeInParameter("@RequiredPunch",SqlDbType.SmallInt,2),
				Database.MakeInParameter("@SinglePunchValue", SqlDbType.Decimal, 5),
				Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
				Database.MakeInParameter("@OTimePoliceId",SqlDbType.Int,4),
				Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
				cachedParams = param;
				Database.CacheParameters("Update_Mst_EmpOfficeTime",cachedParams);
			}
			
			cachedParams[0].Value = OfficeTimePolicyName; 
			cachedParams[1].Value = LateHour;
			cachedParams[2].Value = EarlyHour; 
			cachedParams[3].Value = DayMaxworkHour;
			cachedParams[4].Value = PresentDuration; 
			cachedParams[5].Value = HalfDayWorkHour;
			cachedParams[6].Value = HalfDayAbsentHour;
			cachedParams[7].Value = RoundClock; 
			cachedParams[8].Value = TimeLoss; 
			cachedParams[9].Value = HalfDay; 
			cachedParams[10].Value = ShortLeave; 
			cachedParams[11].Value = OverStay; 
			cachedParams[12].Value = OverTime; 
			cachedParams[13].Value = OTRate; 
			cachedParams[14].Value = RequiredPunch; 
			cachedParams[15].Value = SinglePunchValue;
			cachedParams[16].Value = By_User; 
			// The policy id goes into index 17 and so must match the @OTimePoliceId position in
			// the array built above.
			cachedParams[17].Value = OTimePoliceId;   
			int i;									
			try
			{
				Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Update_Mst_EmpOfficeTime",cachedParams);
				// Index 18 is @STATUS. For example, an output of 0 yields "0" and then 0, which
				// the caller receives as the return value.
				i = int.Parse(cachedParams[18].Value.ToString());
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Update_Mst_EmpOfficeTime " ,ex);
			}
			return i;
		}

		/// <summary>
		/// Loads one office time policy by id through Select_Mst_EmpOfficeTime, caching the
		/// one-parameter array under that procedure name.
		/// </summary>
		public static DataTable SelectMst_EmpOfficeTime(int OTimePoliceId)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_Mst_EmpOfficeTime");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@OTimePoliceId",SqlDbType.Int,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_Mst_EmpOfficeTime",cachedParams);
			}
			
			cachedParams[0].Value = OTimePoliceId; 
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_EmpOfficeTime",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_Mst_EmpOfficeTime " ,ex);
			}
			return ds;

		}

		public static int DeleteMst_EmpOfficeTime(int OTimePoliceId)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Delete_Mst_EmpOfficeTime");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@OTimePoliceId",SqlDbType.Int,4),
				Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
				cachedParams = param;
				Database.CacheParameters("Delete_Mst_EmpOfficeTime",cachedParams);
			}
			
			cachedParams[0].Value = OTimePoliceId;   
			int i;
			try
			{
				Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Delete_Mst_EmpOfficeTime",cachedParams);
				i = int.Parse(cachedParams[1].Value.ToString());
			}
			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Delete_Mst_EmpOfficeTime " ,ex);
			}
			return i;
		}


		/// <summary>
		/// Returns every office time policy row from Select_Mst_EmpOfficeTime_All without
		/// parameters.
		/// </summary>
		public static DataTable SelectMst_EmpOfficeTimeAll()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_EmpOfficeTime_All",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_EmpOfficeTime_All " ,ex);
				}
			return ds;

		}

		/// <summary>
		/// Returns the office time policy list from Select_Mst_EmpOfficeTime_List. Like the _All
		/// variant above, it takes no parameters and does no caching.
		/// </summary>
		public static DataTable SelectMst_EmpOfficeTimeList()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_EmpOfficeTime_List",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_EmpOfficeTime_List " ,ex);
				}
			return ds;

		}

		/// <summary>
		/// This method and the print methods that follow share one pattern: each runs a single
		/// parameterless *_Print procedure on the session connection and returns its result as a
		/// DataTable.
		/// </summary>
		public static DataTable SelectMst_BankPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Bank_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Bank_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_BranchPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Branch_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Branch_Print " ,ex);
				}
			return ds;

		}
		
		public static DataTable SelectMst_CompanyPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Company_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Company_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_DepartmentPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Department_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Department_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_DesignationPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Designation_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Designation_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_EmploymentTypePrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_EmploymentType_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_EmploymentType_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_GradePrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Grade_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Grade_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_HolidayPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Holiday_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Holiday_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_LeaveTypePrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_LeaveType_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_LeaveType_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_SectionPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Section_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Section_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_ShiftPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_Shift_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_Shift_Print " ,ex);
				}
			return ds;

		}

		public static DataTable SelectMst_UserPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_User_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_User_Print " ,ex);
				}
			return ds;

		}

		public static DataTable Selectmst_employeePrint()
		{
			 DataTable ds;
			 try
			 {
				 // The procedure name passed here is the literal "Select_dbo.mst_employee_Print",
				 // while the exception message below says Select_mst_employee_Print. Searching by
				 // the message text will not find this exact procedure name.
				 ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_dbo.mst_employee_Print", null);
			 }
			 catch (SqlException ex)
			 {
				 throw new DatabaseException("Error in getting Select_mst_employee_Print ", ex);
			 }
			 return ds;
		}

		/// <summary>
		/// Fetches the office time policy print data from Select_Mst_EmpOfficeTime_Print, even
		/// though the method name refers to employees.
		/// </summary>
		public static DataTable Selectmst_employeeTimePolicyPrint()
		{
				DataTable ds;
				try
				{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_Mst_EmpOfficeTime_Print",null);
				}
				catch (SqlException ex)
				{	
					throw new DatabaseException("Error in getting Select_Mst_EmpOfficeTime_Print " ,ex);
				}
			return ds;

		}

		/// <summary>
		/// Runs the daily performance report for one date. The date comes in as a string and is
		/// bound to a SmallDateTime parameter, so turning the text into a date happens in the data
		/// provider when the command runs, not in this method.
		/// </summary>
		public static DataTable Select_DailyPerformanceReportPrint(String reportdate)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_DailyPerformanceReport");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_DailyPerformanceReport",cachedParams);
			}
			
			// A string Value on a SmallDateTime parameter is converted when the command executes.
			// Text the provider cannot read as a date fails there, and that failure may not be a
			// SqlException.
			cachedParams[0].Value = reportdate;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_DailyPerformanceReport",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_DailyPerformanceReport " ,ex);
			}
			return ds;


		}
		
		public static DataTable Select_DailyLateArrival(String reportdate)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_DailyLateArrival");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_DailyLateArrival",cachedParams);
			}
			
			cachedParams[0].Value = reportdate;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_DailyLateArrival",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_DailyLateArrival " ,ex);
			}
			return ds;


		}
		
		/// <summary>
		/// Runs Select_DailyEarlyDeparture for the given date string, with the same
		/// string-to-SmallDateTime binding as the other daily reports.
		/// </summary>
		public static DataTable Select_DailyEarlyDeparture(String reportdate)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_DailyEarlyDeparture");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_DailyEarlyDeparture",cachedParams);
			}
			
			cachedParams[0].Value = reportdate;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_DailyEarlyDeparture",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_DailyEarlyDeparture " ,ex);
			}
			return ds;


		}
		
		
		/// <summary>
		/// Uses the same procedure and cache key as Select_DailyPerformanceReportPrint. For the
		/// same reportdate, both methods return the result of Select_DailyPerformanceReport.
		/// </summary>
		public static DataTable Select_DailyAttendenceReportPrint(String reportdate)
		{
			SqlParameter [] cachedParams;
			// The shared cache key means that whichever of the two performance methods runs first
			// builds the array, and the other reuses the array stored under that key.
			cachedParams = Database.GetCacheParameter("Select_DailyPerformanceReport");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_DailyPerformanceReport",cachedParams);
			}
			
			cachedParams[0].Value = reportdate;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_DailyPerformanceReport",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_DailyPerformanceReport " ,ex);
			}
			return ds;


		}

		/// <summary>
		/// Runs Select_DailyAbsetismReport for the given date. Only the procedure name and cache
		/// key separate it from the Print1 variant below.
		/// </summary>
		public static DataTable Select_DailyAbsetismReportPrint(String reportdate)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_DailyAbsetismReport");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_DailyAbsetismReport",cachedParams);
			}

			cachedParams[0].Value = reportdate;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_DailyAbsetismReport", cachedParams);

			}

			catch (SqlException ex)
			{
				throw new DatabaseException("Error in Select_DailyAbsetismReport ", ex);
			}
			return ds;


		}
		
		
			public static DataTable Select_DailyAbsetismReportPrint1(String reportdate)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_DailyAbsetismReport1");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_DailyAbsetismReport1",cachedParams);
			}
			
			cachedParams[0].Value = reportdate;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_DailyAbsetismReport1",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_DailyAbsetismReport1 " ,ex);
			}
			return ds;


		}
		
		
				/// <summary>
				/// Returns the daily overtime data from Select_DailyOTSummary, cached and executed
				/// under that procedure name rather than one that matches the method name.
				/// </summary>
				public static DataTable Select_DailyOverTimeReportPrint(String reportdate)
		{
			SqlParameter [] cachedParams;
			cachedParams = Database.GetCacheParameter("Select_DailyOTSummary");// get the cached parameter list.
			if(cachedParams == null)
			{
				SqlParameter [] param = {
				Database.MakeInParameter("@fordate",SqlDbType.SmallDateTime,4)
				};
				cachedParams = param;
				Database.CacheParameters("Select_DailyOTSummary",cachedParams);
			}
			
			// As in the other daily reports, reportdate is set on the @fordate slot as text, and
			// the conversion to SmallDateTime happens at execution.
			cachedParams[0].Value = reportdate;
			DataTable ds;
			try
			{
				ds = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(),"Select_DailyOTSummary",cachedParams);
				
			}

			catch (SqlException ex)
			{	
				throw new DatabaseException("Error in Select_DailyOTSummary " ,ex);
			}
			return ds;


		}

	}
}
