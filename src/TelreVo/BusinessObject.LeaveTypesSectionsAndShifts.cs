/*
 * Wraps stored procedures for leave applications, leave types, sections and shifts as static
 * calls. Each call fetches or builds a parameter array, fills it, runs the procedure and then
 * returns a status integer, returns a DataTable or returns nothing. Every parameterised method
 * first asks Database.GetCacheParameter for an array stored under the procedure name and builds
 * one, storing it with Database.CacheParameters, only when that lookup gives null, so the layout
 * built there fixes the indexes that the later assignments and output reads rely on. Most methods
 * take the connection string from the web session key "con", while InsertMst_LeaveTypeandroid and
 * InsertMst_Shift1 receive it as an argument. Apart from Insert_Mst_LeaveApplication, the insert,
 * update and delete methods parse the integer left in the last, output parameter and hand it back
 * unchanged. Only SqlException is caught, and it is rethrown inside a DatabaseException whose
 * message names the procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
/// <summary>
/// Purpose: This Class Contains Static methods that access perform various business logics.
/// </summary>
namespace TelreVo
{
    public partial class BusinessObject
    {          
                      
       /// <summary>
       /// Sends one leave application to Insert_Mst_LeaveApplication and returns nothing, because
       /// its parameter layout has no output entry; a caller learns of failure only through an
       /// exception.
       /// </summary>
       public static void Insert_Mst_LeaveApplication (string EmpId, string Fromdat, string Todate, Int32 Leaveid, string Reason, string Dur1, string Dur2, string Dur3, string Dur4, string ApprovedStatus, string ApprovedBy, string ApplicationDate)
        {       
    		// A non-null result from the cache skips the build below entirely, so the order
    		// written there must match whatever array is already stored under this key.
    		SqlParameter[] arParms = Database.GetCacheParameter("Insert_Mst_LeaveApplication");
    
            if(arParms == null)
            {
                // The array order is not the signature order: @Reason sits at index 3 and @Leaveid
                // at index 4, the reverse of the arguments, and the assignments below follow this
                // array rather than the signature.
                arParms = new SqlParameter[]{	Database.MakeInParameter("@EmpId", SqlDbType.NVarChar, 10),
                        Database.MakeInParameter("@Fromdate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@Todate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@Reason", SqlDbType.NVarChar, 100),
                        Database.MakeInParameter("@Leaveid", SqlDbType.Int, 10),
                        Database.MakeInParameter("@Dur1", SqlDbType.NVarChar, 24),
                        Database.MakeInParameter("@Dur2", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@Dur3", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@Dur4", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@ApprovedStatus", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@ApprovedBy", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@ApplicationDate", SqlDbType.SmallDateTime, 4)};
                // Stored only after the whole array exists, so a later call that finds it skips
                // straight to assigning values by index.
                Database.CacheParameters("Insert_Mst_LeaveApplication", arParms);
            }
        
            // Each index here must point at the parameter with the same meaning in the array
            // above; assigning a value to the wrong index raises no error at this point, it simply
            // sends the value under another parameter name.
            arParms[0].Value = EmpId;
            // Fromdat, Todate and ApplicationDate arrive as strings but go into SmallDateTime
            // parameters, so the text is converted when the command runs, not in this method.
            arParms[1].Value = Fromdat;
            arParms[2].Value = Todate;
            // Index 3 is @Reason and index 4 is @Leaveid; swapping these two lines would put the
            // reason text into the Int parameter.
            arParms[3].Value = Reason;
            arParms[4].Value = Leaveid;
            arParms[5].Value = Dur1;
            arParms[6].Value = Dur2;
            arParms[7].Value = Dur3;
            arParms[8].Value = Dur4;
            arParms[9].Value = ApprovedStatus;
            arParms[10].Value = ApprovedBy;
            arParms[11].Value = ApplicationDate;

            // Only SqlException is translated; if the session has no "con" entry, ToString throws
            // NullReferenceException, and outside a web request HttpContext.Current is null, both
            // of which pass out unwrapped.
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Insert_Mst_LeaveApplication", arParms);
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Insert_Mst_LeaveApplication ", ex );
            }
        }
       
        public static int InsertMst_LeaveType(String LTypeCode, String LTypeName,
            Boolean WeekOff, Boolean Holiday, Boolean IsAccrual, String AccrualType,
            Decimal Fixmin, Decimal Fixmax, Decimal CarryPresent, Decimal CarryLeave,
            Decimal MaxAccrual, Boolean Paid, Int32 By_User)
        {
            // InsertMst_LeaveTypeandroid looks up the same key and builds the same 14-entry array,
            // and either method may find the other's stored array, so the two layouts must be kept
            // identical.
            SqlParameter[] arParms = Database.GetCacheParameter("Insert_Mst_LeaveType");

            if (arParms == null)
            {
                // Thirteen inputs take indexes 0 to 12 and the output @STATUS is added last, at
                // index 13, which is exactly the index parsed after execution.
                arParms = new SqlParameter[] { Database.MakeInParameter("@LTypeCode", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@LTypeName", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@WeekOff", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@Holiday", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@IsAccrual", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@AccrualType", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@Fixmin", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@Fixmax", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@CarryPresent", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@CarryLeave", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@MaxAccrual", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@Paid", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                        Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
                Database.CacheParameters("Insert_Mst_LeaveType", arParms);				
            }

            // Every input index from 0 to 12 is assigned before the call, booleans to Bit entries
            // and decimals to Decimal entries; index 13 is left for the procedure to fill.
            arParms[0].Value = LTypeCode;
            arParms[1].Value = LTypeName;
            arParms[2].Value = WeekOff;
            arParms[3].Value = Holiday;
            arParms[4].Value = IsAccrual;
            arParms[5].Value = AccrualType;
            arParms[6].Value = Fixmin;
            arParms[7].Value = Fixmax;
            arParms[8].Value = CarryPresent;
            arParms[9].Value = CarryLeave;
            arParms[10].Value = MaxAccrual;
            arParms[11].Value = Paid;
            arParms[12].Value = By_User;

            // Assigned only inside the try; the catch always throws, so the return below is
            // reached only after a successful parse.
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Insert_Mst_LeaveType", arParms);
                // The output is turned into text and parsed: if the procedure leaves @STATUS unset
                // its value is DBNull, ToString yields an empty string, and Int32.Parse throws
                // FormatException, which the catch below does not wrap.
                iRetVal = Int32.Parse(arParms[13].Value.ToString());
            }
            catch (SqlException ex)
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in Insert_Mst_LeaveType ", ex);
            }
            return iRetVal;
        }
       
       
       
        /// <summary>
        /// Same call as InsertMst_LeaveType except that the connection string comes from constr
        /// instead of the session, so it needs no HttpContext; the parameter layout, status index
        /// 13 and error handling are the same.
        /// </summary>
        public static int InsertMst_LeaveTypeandroid(String LTypeCode, String LTypeName,
            Boolean WeekOff, Boolean Holiday, Boolean IsAccrual, String AccrualType,
            Decimal Fixmin, Decimal Fixmax, Decimal CarryPresent, Decimal CarryLeave,
            Decimal MaxAccrual, Boolean Paid, Int32 By_User, string constr)
        {
            // Shares the Insert_Mst_LeaveType cache entry with InsertMst_LeaveType, so any change
            // to this array must be repeated there.
            SqlParameter[] arParms = Database.GetCacheParameter("Insert_Mst_LeaveType");

            if (arParms == null)
            {
                arParms = new SqlParameter[] { Database.MakeInParameter("@LTypeCode", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@LTypeName", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@WeekOff", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@Holiday", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@IsAccrual", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@AccrualType", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@Fixmin", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@Fixmax", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@CarryPresent", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@CarryLeave", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@MaxAccrual", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@Paid", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                        Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)};
                Database.CacheParameters("Insert_Mst_LeaveType", arParms);				
            }

            arParms[0].Value = LTypeCode;
            arParms[1].Value = LTypeName;
            arParms[2].Value = WeekOff;
            arParms[3].Value = Holiday;
            arParms[4].Value = IsAccrual;
            arParms[5].Value = AccrualType;
            arParms[6].Value = Fixmin;
            arParms[7].Value = Fixmax;
            arParms[8].Value = CarryPresent;
            arParms[9].Value = CarryLeave;
            arParms[10].Value = MaxAccrual;
            arParms[11].Value = Paid;
            arParms[12].Value = By_User;

            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(constr, "Insert_Mst_LeaveType", arParms);
                // Status comes from index 13 just as in InsertMst_LeaveType, with the same
                // FormatException if the procedure leaves it unset.
                iRetVal = Int32.Parse(arParms[13].Value.ToString());
            }
            catch (SqlException ex)
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in Insert_Mst_LeaveType ", ex);
            }
            return iRetVal;
        }
       
       
       
       
        public static int UpdateMst_LeaveType( String LTypeCode, String LTypeName,
            Boolean WeekOff, Boolean Holiday, Boolean IsAccrual, String AccrualType,
            Decimal Fixmin, Decimal Fixmax, Decimal CarryPresent, Decimal CarryLeave,
            Decimal MaxAccrual, Boolean Paid, Int32 By_User, Int32 LeaveTypeId)
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Update_Mst_LeaveType");
    
            if(arParms == null)
            {
                // @LeaveTypeId follows the thirteen shared fields at index 13, which pushes
                // @STATUS to index 14; inserting any field before it would move both indexes.
                arParms = new SqlParameter[]{	Database.MakeInParameter("@LTypeCode", SqlDbType.NVarChar, 20),
                        Database.MakeInParameter("@LTypeName", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@WeekOff", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@Holiday", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@IsAccrual", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@AccrualType", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@Fixmin", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@Fixmax", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@CarryPresent", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@CarryLeave", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@MaxAccrual", SqlDbType.Decimal, 5),
                        Database.MakeInParameter("@Paid", SqlDbType.Bit, 1),
                        Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                        Database.MakeInParameter("@LeaveTypeId", SqlDbType.Int, 4),
                        Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Update_Mst_LeaveType", arParms);				
            }
        
            arParms[0].Value = LTypeCode;
            arParms[1].Value = LTypeName;
            arParms[2].Value = WeekOff;
            arParms[3].Value = Holiday;
            arParms[4].Value = IsAccrual;
            arParms[5].Value = AccrualType;
            arParms[6].Value = Fixmin;
            arParms[7].Value = Fixmax;
            arParms[8].Value = CarryPresent;
            arParms[9].Value = CarryLeave;
            arParms[10].Value = MaxAccrual;
            arParms[11].Value = Paid;
            arParms[12].Value = By_User;
            // LeaveTypeId picks the row to change; how an id that matches no row is handled is up
            // to the procedure, and this method only relays @STATUS.
            arParms[13].Value = LeaveTypeId;
            
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Update_Mst_LeaveType", arParms);
                // Read from index 14, the last slot; reading index 13 instead would return the
                // LeaveTypeId that was just sent.
                iRetVal=Int32.Parse(arParms[14].Value.ToString());

            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Update_Mst_LeaveType ", ex );
            }
            return iRetVal;
         }
        
        /// <summary>
        /// Runs Select_Mst_LeaveType_All with no parameter array, so nothing is looked up or
        /// cached, and returns the resulting DataTable without filtering or checks.
        /// </summary>
        public static DataTable SelectMst_LeaveTypeAll() 
        {
            DataTable dtbl;
            try
            {
                dtbl=Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_LeaveType_All", null);
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in getting Select_Mst_LeaveType_All ", ex );
            }
            return dtbl;
        }
        
        /// <summary>
        /// Same pattern for Select_Mst_LeaveType_List; any difference in rows or columns from the
        /// _All result is set by the procedures, not here.
        /// </summary>
        public static DataTable SelectMst_LeaveTypeList() 
        {
            DataTable dtbl;
            try
            {
                dtbl=Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_LeaveType_List", null);
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in getting Select_Mst_LeaveType_List ", ex );
            }
            return dtbl;
        }
        
        /// <summary>
        /// Fetches one leave type by id through Select_Mst_LeaveType, using a cached one-entry
        /// array, and returns the table exactly as the procedure produces it.
        /// </summary>
        public static DataTable SelectMst_LeaveType(Int32 LeaveTypeId) 
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Select_Mst_LeaveType");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{	Database.MakeInParameter("@LeaveTypeId", SqlDbType.Int, 4)};
                Database.CacheParameters("Select_Mst_LeaveType", arParms);				
            }
        
            // The single input sits at index 0; there is no output entry, so the result is read
            // only from the returned table.
            arParms[0].Value = LeaveTypeId;

            DataTable dtbl;
            try
            {
                // fill the DataSet using default values for DataTable names, etc.
                 dtbl = Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_LeaveType", arParms);		
            }
            catch( SqlException ex )
            {
                // The SqlException is kept as the inner exception, so a caller catching
                // DatabaseException can still inspect the original SQL error.
                throw new DatabaseException( "Error in Select_Mst_LeaveType ", ex );
            }

          
            return dtbl;
         }
                    
        public static int DeleteMst_LeaveType(Int32 LeaveTypeId)
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Delete_Mst_LeaveType");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{	Database.MakeInParameter("@LeaveTypeId", SqlDbType.Int, 4),
                        Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Delete_Mst_LeaveType", arParms);				
            }
        
            arParms[0].Value = LeaveTypeId;
            
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete_Mst_LeaveType", arParms);
                // Index 1 is the output; the same DBNull-to-FormatException path applies if the
                // procedure does not set it.
                iRetVal=Int32.Parse(arParms[1].Value.ToString());

            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Delete_Mst_LeaveType ", ex );
            }
            return iRetVal;
        }
                                                       
        public static int InsertMst_Section(String Section_Name, string Section_Description, Int32 By_User)
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Insert_Mst_Section");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{	Database.MakeInParameter("@Section_Name", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@Section_Description", SqlDbType.NVarChar, 100),
                        Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                        Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Insert_Mst_Section", arParms);				
            }
        
            arParms[0].Value = Section_Name;
            arParms[1].Value = Section_Description;
            arParms[2].Value = By_User;
            
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Section", arParms);
                // Parses index 3, the output slot directly after the three inputs.
                iRetVal=Int32.Parse(arParms[3].Value.ToString());

            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Insert_Mst_Section ", ex );
            }
            return iRetVal;
        }
        
        public static int UpdateMst_Section(string Section_Name, string Section_Description, Int32 By_User, Int32 SectionId)
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Update_Mst_Section");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{	Database.MakeInParameter("@Section_Name", SqlDbType.NVarChar, 50),
                        Database.MakeInParameter("@Section_Description", SqlDbType.NVarChar, 100),
                        Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
                        Database.MakeInParameter("@SectionId", SqlDbType.Int, 4),
                        Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Update_Mst_Section", arParms);				
            }
        
            arParms[0].Value = Section_Name;
            arParms[1].Value = Section_Description;
            arParms[2].Value = By_User;
            arParms[3].Value = SectionId;
            
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Update_Mst_Section", arParms);
                // Reads index 4; the update has one more input than InsertMst_Section, hence one
                // more than the insert's status index 3.
                iRetVal=Int32.Parse(arParms[4].Value.ToString());
                
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Update_Mst_Section ", ex );
            }
            return iRetVal;
         }
        
        /// <summary>
        /// Reads all sections through Select_Mst_Section_All with no parameters and no cache use,
        /// returning the table as produced.
        /// </summary>
        public static DataTable SelectMst_SectionAll() 
        {
            DataTable dtbl;
            try
            {
                dtbl=Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_Section_All", null);
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in getting Select_Mst_Section_All ", ex );
            }
            return dtbl;
        }
        
        /// <summary>
        /// Same parameterless pattern for Select_Mst_Section_List; what separates it from the _All
        /// result is defined in the procedure.
        /// </summary>
        public static DataTable SelectMst_SectionList() 
        {
            DataTable dtbl;
            try
            {
                dtbl=Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_Section_List", null);
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in getting Select_Mst_Section_List ", ex );
            }
            return dtbl;
        }
        
        /// <summary>
        /// Fetches one section by id through Select_Mst_Section with a cached one-entry array and
        /// returns the table unchanged.
        /// </summary>
        public static DataTable SelectMst_Section(Int32 SectionId) 
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Select_Mst_Section");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{	Database.MakeInParameter("@SectionId", SqlDbType.Int, 4)};
                Database.CacheParameters("Select_Mst_Section", arParms);				
            }
        
            arParms[0].Value = SectionId;

            DataTable dtbl;
            try
            {
                // fill the DataSet using default values for DataTable names, etc.
                 dtbl = Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_Section", arParms);		
            }
            catch( SqlException ex )
            {
                throw new DatabaseException( "Error in Select_Mst_Section ", ex );
            }

          
            return dtbl;
         }
                    
        public static int DeleteMst_Section(Int32 SectionId)
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Delete_Mst_Section");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{	Database.MakeInParameter("@SectionId", SqlDbType.Int, 4),
                        Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Delete_Mst_Section", arParms);				
            }
        
            arParms[0].Value = SectionId;
            
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Section", arParms);
                // An unset @STATUS here also makes Int32.Parse throw FormatException, which
                // escapes unwrapped.
                iRetVal=Int32.Parse(arParms[1].Value.ToString());

            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Delete_Mst_Section ", ex );
            }
            return iRetVal;
        }
                                                       
        /// <summary>
        /// Same call as InsertMst_Shift but with the connection string passed in as con, so it runs
        /// without a session; both methods build the Insert_Mst_Shift cache entry, so their arrays
        /// must stay identical.
        /// </summary>
        public static int InsertMst_Shift1(String ShiftCode, String ShiftName, Decimal StartTime, Decimal EndTime, Decimal ShiftDuration, Decimal Break1Begun, Decimal Break1End, Decimal Break1Duration, Decimal Break2Begun, Decimal Break2End, Decimal Break2Duration, Int32 By_User, string con)
        {
            SqlParameter[] arParms = Database.GetCacheParameter("Insert_Mst_Shift");

            if (arParms == null)
            {
                // Twelve inputs take indexes 0 to 11: code and name as text, nine Decimal entries
                // for start, end, duration and two break periods, then By_User; @STATUS follows at
                // index 12.
                arParms = new SqlParameter[]{				Database.MakeInParameter("@ShiftCode", SqlDbType.NVarChar, 10),
						Database.MakeInParameter("@ShiftName", SqlDbType.NVarChar, 25),
						Database.MakeInParameter("@StartTime", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@EndTime", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@ShiftDuration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1Begun", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1End", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1Duration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2Begun", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2End", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2Duration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
						Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Insert_Mst_Shift", arParms);
            }

            // Assignments stop at index 11; index 12 is the output and is never written by this
            // method.
            arParms[0].Value = ShiftCode;
            arParms[1].Value = ShiftName;
            arParms[2].Value = StartTime;
            arParms[3].Value = EndTime;
            arParms[4].Value = ShiftDuration;
            arParms[5].Value = Break1Begun;
            arParms[6].Value = Break1End;
            arParms[7].Value = Break1Duration;
            arParms[8].Value = Break2Begun;
            arParms[9].Value = Break2End;
            arParms[10].Value = Break2Duration;
            arParms[11].Value = By_User;
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(con, "Insert_Mst_Shift", arParms);
                // Status is parsed from index 12, the same slot InsertMst_Shift reads.
                iRetVal = Int32.Parse(arParms[12].Value.ToString());

            }
            catch (SqlException ex)
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in Insert_Mst_Shift ", ex);
            }
            return iRetVal;
        }
        public static int InsertMst_Shift(String ShiftCode, String ShiftName, Decimal StartTime, Decimal EndTime, Decimal ShiftDuration, Decimal Break1Begun, Decimal Break1End, Decimal Break1Duration, Decimal Break2Begun, Decimal Break2End, Decimal Break2Duration, Int32 By_User)
        {
            // Shares the Insert_Mst_Shift key with InsertMst_Shift1, so this array's layout must
            // match that method's.
            SqlParameter[] arParms = Database.GetCacheParameter("Insert_Mst_Shift");

            if(arParms == null)
            {
                arParms = new SqlParameter[]{				Database.MakeInParameter("@ShiftCode", SqlDbType.NVarChar, 10),
						Database.MakeInParameter("@ShiftName", SqlDbType.NVarChar, 25),
						Database.MakeInParameter("@StartTime", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@EndTime", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@ShiftDuration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1Begun", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1End", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1Duration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2Begun", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2End", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2Duration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
						Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Insert_Mst_Shift", arParms);				
            }
        
            arParms[0].Value = ShiftCode;
            arParms[1].Value = ShiftName;
            arParms[2].Value = StartTime;
            arParms[3].Value = EndTime;
            arParms[4].Value = ShiftDuration;
            arParms[5].Value = Break1Begun;
            arParms[6].Value = Break1End;
            arParms[7].Value = Break1Duration;
            arParms[8].Value = Break2Begun;
            arParms[9].Value = Break2End;
            arParms[10].Value = Break2Duration;
            arParms[11].Value = By_User;
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Shift", arParms);
                // Parses index 12, which is 12 inputs counted from zero and then the output.
                iRetVal=Int32.Parse(arParms[12].Value.ToString());

            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Insert_Mst_Shift ", ex );
            }
            return iRetVal;
        }
                            
        public static int UpdateMst_Shift(string ShiftCode, string ShiftName, Decimal StartTime, Decimal EndTime, Decimal ShiftDuration, Decimal Break1Begun, Decimal Break1End, Decimal Break1Duration, Decimal Break2Begun, Decimal Break2End, Decimal Break2Duration, Int32 By_User, Int32 ShiftId)
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Update_Mst_Shift");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{				Database.MakeInParameter("@ShiftCode", SqlDbType.NVarChar, 10),
						Database.MakeInParameter("@ShiftName", SqlDbType.NVarChar, 25),
						Database.MakeInParameter("@StartTime", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@EndTime", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@ShiftDuration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1Begun", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1End", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break1Duration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2Begun", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2End", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@Break2Duration", SqlDbType.Decimal, 5),
						Database.MakeInParameter("@By_User", SqlDbType.Int, 4),
						Database.MakeInParameter("@ShiftId", SqlDbType.Int, 4),
						Database.MakeOutParameter("@STATUS", SqlDbType.Int,4)};
                Database.CacheParameters("Update_Mst_Shift", arParms);				
            }
        
            arParms[0].Value = ShiftCode;
            arParms[1].Value = ShiftName;
            arParms[2].Value = StartTime;
            arParms[3].Value = EndTime;
            arParms[4].Value = ShiftDuration;
            arParms[5].Value = Break1Begun;
            arParms[6].Value = Break1End;
            arParms[7].Value = Break1Duration;
            arParms[8].Value = Break2Begun;
            arParms[9].Value = Break2End;
            arParms[10].Value = Break2Duration;
            arParms[11].Value = By_User;
            // ShiftId goes to index 12, the slot that holds @STATUS in the insert layout; the
            // update uses its own cache key, so the two layouts never mix.
            arParms[12].Value = ShiftId;
            
            int iRetVal;
            try
            {
                // execute the procedure
                Database.ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(), "Update_Mst_Shift", arParms);
                // Reading index 12 here would return the ShiftId just sent, so the status must
                // come from index 13.
                iRetVal=Int32.Parse(arParms[13].Value.ToString());

            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException( "Error in Update_Mst_Shift ", ex );
            }
            return iRetVal;
         }
        
        /// <summary>
        /// Reads all shifts through Select_Mst_Shift_All with no parameter array and returns the
        /// table unchanged.
        /// </summary>
        public static DataTable SelectMst_ShiftAll() 
        {
            DataTable dtbl;
            try
            {
                dtbl=Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_Shift_All", null);
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in getting Select_Mst_Shift_All ", ex );
            }
            return dtbl;
        }
        
        /// <summary>
        /// Parameterless reader for Select_Mst_Shift_List; its contents are defined by the
        /// procedure.
        /// </summary>
        public static DataTable SelectMst_ShiftList() 
        {
            DataTable dtbl;
            try
            {
                dtbl=Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_Shift_List", null);
            }
            catch( SqlException ex )
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in getting Select_Mst_Shift_List ", ex );
            }
            return dtbl;
        }
        /// <summary>
        /// Differs from SelectMst_ShiftList only in calling Select_Mst_Shift_List1; this method
        /// adds no filtering of its own.
        /// </summary>
        public static DataTable SelectMst_ShiftList1()
        {
            DataTable dtbl;
            try
            {
                dtbl = Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_Shift_List1", null);
            }
            catch (SqlException ex)
            {
                //wrap it and rethrow
                throw new DatabaseException("Error in getting Select_Mst_Shift_List1 ", ex);
            }
            return dtbl;
        }
        
        /// <summary>
        /// Fetches one shift by id through Select_Mst_Shift with a cached one-entry array and
        /// returns the table as produced.
        /// </summary>
        public static DataTable SelectMst_Shift(Int32 ShiftId) 
        {
    		SqlParameter[] arParms = Database.GetCacheParameter("Select_Mst_Shift");
    
            if(arParms == null)
            {
                arParms = new SqlParameter[]{	Database.MakeInParameter("@ShiftId", SqlDbType.Int, 4)};
                Database.CacheParameters("Select_Mst_Shift", arParms);				
            }
        
            arParms[0].Value = ShiftId;

            DataTable dtbl;
            try
            {
                // fill the DataSet using default values for DataTable names, etc.
                 dtbl = Database.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_Shift", arParms);		
            }
            catch( SqlException ex )
            {
                // The SqlException is kept as the inner exception of the DatabaseException, so
                // callers can still read the original SQL error.
                throw new DatabaseException( "Error in Select_Mst_Shift ", ex );
            }

          
            return dtbl;
         }
                    
    }
}
