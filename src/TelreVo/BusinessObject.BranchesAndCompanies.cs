/*
 * Static data-access methods on the BusinessObject partial class that run named SQL Server stored
 * procedures for branch, company, employment type, grade and holiday records, plus one
 * leave-application insert. Each method that takes arguments asks Database for a SqlParameter
 * array cached under the procedure's name, builds and caches one on a miss, fills its values by
 * position, then executes. Delete, insert and update methods, apart from the leave-application
 * insert, parse the @STATUS output into the int they return. Select methods return the DataTable
 * that Database.ExecuteDataTable produces. Most methods read the connection string from the
 * session's "con" entry, while the two with a constr argument use the caller's string, and every
 * method rethrows a SqlException wrapped in DatabaseException.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace TelreVo
{
    public partial class BusinessObject
    {

        
        #region Stored Procedures Methods
           
        
        #region "CLASS DEFINATION FUNCTION THAT DINED IN Mst_Branch"
        #region "Delete Records from table: Mst_Branch"
        public static int DeleteMst_Branch(int BranchId)
        {
            


            // The cache key equals the procedure name passed to ExecuteNonQuery. Any other method
            // that uses this key must build an array of the same length and order, because the
            // indexes below are fixed.
            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_Branch");

            if (param == null)
            {
                // Position matters: index 0 is the input id and index 1 is the @STATUS output. The
                // code reaches both only by index, so adding a parameter before the output shifts
                // the index that must be parsed.
                param = new SqlParameter[] {						Database.MakeInParameter("@BranchId", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                // Stored only after a miss, so later calls skip this build and use whatever the
                // cache returns for the key.
                Database.CacheParameters("Delete_Mst_Branch", param);
            }

            // The value is set on every call, whether the array was just built or came from the
            // cache.
            param[0].Value =BranchId; 
            int Result;
            try
            {
                // With no current HTTP request, or no "con" entry in the session, this line throws
                // NullReferenceException before any database work. That exception is not a
                // SqlException, so it reaches the caller unwrapped.
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(),"Delete_Mst_Branch", param);

                // The output is turned into text and parsed. If the procedure leaves @STATUS as
                // NULL, the text is empty and Int32.Parse throws FormatException, which the
                // handler below does not catch.
                Result = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException sex)
            {
                // Only SqlException is handled. It is passed to DatabaseException together with a
                // message naming the procedure, so the caller can tell which call failed.
                throw new DatabaseException("Error in Delete_Mst_Branch ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Select Methods Mst_Branch"
        /// <summary>
        /// Fetches rows for one branch id. The array holds a single input and no output, so there
        /// is nothing to read back beyond the table.
        /// </summary>
        public static DataTable SelectMst_Branch(int BranchId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_Branch");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@BranchId", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Select_Mst_Branch", param);
            }

            param[0].Value =BranchId; 

            DataTable dt;
            try
            {
                
                // The DataTable is returned exactly as ExecuteDataTable produces it; what its
                // columns are, and whether an unknown id gives zero rows, depends on the
                // procedure.
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Branch", param);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Select_Mst_Branch ", sex);
            }
        

            return dt;
        }
         /// <summary>
         /// Passes null instead of a parameter array, so nothing is looked up or cached and
         /// Select_Mst_Branch_All runs without arguments.
         /// </summary>
         public static DataTable SelectMst_BranchAll()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Branch_All", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Branch_All ", sex);
            }
        

            return dt;
        }
        /// <summary>
        /// Differs from SelectMst_BranchAll only in the procedure it runs; which rows and columns
        /// each returns is decided by the procedures.
        /// </summary>
        public static DataTable SelectMst_BranchList()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Branch_List", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Branch_List ", sex);
            }
        

            return dt;
        }
        #endregion 
        #region "Update Methods Mst_Branch"
        public static int UpdateMst_Branch(string Branch_Name,string Address,string PhoneNo,string EmailId,int By_User,int BranchId,int cid)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Update_Mst_Branch");

            if (param == null)
            {
                // The NVarChar sizes set each text parameter's length, for example 100 for
                // @Branch_Name and 50 for @EmailId. The order here must line up with the index
                // assignments below, since no value is set by name.
                param = new SqlParameter[] {						Database.MakeInParameter("@Branch_Name", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@Address", SqlDbType.NVarChar, 200) 						,Database.MakeInParameter("@PhoneNo", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@EmailId", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4) 						,Database.MakeInParameter("@BranchId", SqlDbType.Int, 4)                        , Database.MakeInParameter("@CompanyId", SqlDbType.Int, 4)
                        ,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Update_Mst_Branch", param);
            }

            param[0].Value =Branch_Name; 
            param[1].Value =Address; 
            param[2].Value =PhoneNo; 
            param[3].Value =EmailId; 
            param[4].Value =By_User; 
            param[5].Value =BranchId;
            // cid fills @CompanyId, the last input. The output therefore sits one place later, at
            // index 7.
            param[6].Value = cid;   
     
     
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_Branch", param);

                // Worked count: seven inputs fill indexes 0 to 6, so the eighth entry, index 7, is
                // @STATUS.
                Result = Int32.Parse(param[7].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Update_Mst_Branch ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Insert Methods Mst_Branch"

        public static int InsertMst_Branch(string Branch_Name, string Address, string PhoneNo, string EmailId, int By_User,int cid)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_Branch");

            if (param == null)
            {
                // The layout must stay the same as the array built in InsertMst_Branchandroid,
                // because both methods cache under the same key.
                param = new SqlParameter[] {						Database.MakeInParameter("@Branch_Name", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@Address", SqlDbType.NVarChar, 200) 						,Database.MakeInParameter("@PhoneNo", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@EmailId", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4)
                        , Database.MakeInParameter("@CompanyId", SqlDbType.Int, 4)
                        , Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Insert_Mst_Branch", param);
            }

            param[0].Value =Branch_Name; 
            param[1].Value =Address; 
            param[2].Value =PhoneNo; 
            param[3].Value =EmailId; 
            param[4].Value =By_User;
            param[5].Value = cid;    
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Branch", param);
                // Index 6 is @STATUS: the six inputs take indexes 0 to 5.
                Result = Int32.Parse(param[6].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Insert_Mst_Branch ", sex);
            }
        

            return Result;
        }


        /// <summary>
        /// Same as InsertMst_Branch, but the connection string comes from constr, so this method
        /// never touches HttpContext or the session. It shares the Insert_Mst_Branch cache entry,
        /// so whichever of the two methods runs first builds the array the other reuses.
        /// </summary>
        public static int InsertMst_Branchandroid(string Branch_Name, string Address, string PhoneNo, string EmailId, int By_User,int cid,string constr)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_Branch");

            if (param == null)
            {
                // Identical to the array in InsertMst_Branch. If either copy changes alone, the
                // method that runs second can receive an array whose indexes no longer match its
                // assignments.
                param = new SqlParameter[] {						Database.MakeInParameter("@Branch_Name", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@Address", SqlDbType.NVarChar, 200) 						,Database.MakeInParameter("@PhoneNo", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@EmailId", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4)
                        , Database.MakeInParameter("@CompanyId", SqlDbType.Int, 4)
                        , Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Insert_Mst_Branch", param);
            }

            param[0].Value =Branch_Name; 
            param[1].Value =Address; 
            param[2].Value =PhoneNo; 
            param[3].Value =EmailId; 
            param[4].Value =By_User;
            param[5].Value = cid;    
            int Result;
            try
            {
                
                // The caller's constr is used as given; nothing here checks it before execution.
                Database.ExecuteNonQuery(constr, "Insert_Mst_Branch", param);
                // Reads @STATUS at index 6, the same slot InsertMst_Branch uses, because the
                // layout is shared.
                Result = Int32.Parse(param[6].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Insert_Mst_Branch ", sex);
            }
        

            return Result;
        }
        #endregion 
        #endregion 

        #region "CLASS DEFINATION FUNCTION THAT DINED IN Mst_Company"
        #region "Delete Records from table: Mst_Company"
        public static int DeleteMst_Company(int CompanyId)
        {
            


            // Keyed by the procedure name, in the same way as the branch methods; this entry is
            // used only by this method.
            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_Company");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@CompanyId", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Delete_Mst_Company", param);
            }

            param[0].Value =CompanyId; 
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Company", param);

                // As in the other deletes, a NULL @STATUS becomes an empty string and makes
                // Int32.Parse throw FormatException, which is not wrapped.
                Result = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Delete_Mst_Company ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Select Methods Mst_Company"
        /// <summary>
        /// Fetches rows for one company id through a one-entry cached array, with no output
        /// parameter.
        /// </summary>
        public static DataTable SelectMst_Company(int CompanyId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_Company");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@CompanyId", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Select_Mst_Company", param);
            }

            param[0].Value =CompanyId; 

            DataTable dt;
            try
            {
                
                // Connection string from the session's "con" entry, as in every method here
                // without a constr argument.
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Company", param);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Select_Mst_Company ", sex);
            }
        

            return dt;
        }
         /// <summary>
         /// Runs Select_Mst_Company_All with no parameters; nothing is cached.
         /// </summary>
         public static DataTable SelectMst_CompanyAll()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Company_All", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Company_All ", sex);
            }
        

            return dt;
        }
        /// <summary>
        /// Runs Select_Mst_Company_List with no parameters; only the procedure name differs from
        /// SelectMst_CompanyAll.
        /// </summary>
        public static DataTable SelectMst_CompanyList()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Company_List", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Company_List ", sex);
            }
        

            return dt;
        }
        #endregion 
        #endregion 

        #region "CLASS DEFINATION FUNCTION THAT DINED IN Mst_EmploymentType"
        #region "Insert Methods Mst_EmploymentType"
        public static int InsertMst_EmploymentType(string EmploymentTypeName,string EmploymentTypeDesc,int By_User)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_EmploymentType");

            if (param == null)
            {
                // The name is capped at 50 characters and the description at 100; the update
                // method uses the same sizes for these two fields.
                param = new SqlParameter[] {						Database.MakeInParameter("@EmploymentTypeName", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@EmploymentTypeDesc", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Insert_Mst_EmploymentType", param);
            }

            param[0].Value =EmploymentTypeName; 
            param[1].Value =EmploymentTypeDesc; 
            param[2].Value =By_User; 
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_EmploymentType", param);

                // Index 3 is @STATUS: the three inputs take indexes 0 to 2.
                Result = Int32.Parse(param[3].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Insert_Mst_EmploymentType ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Update Methods Mst_EmploymentType"
        public static int UpdateMst_EmploymentType(string EmploymentTypeName,string EmploymentTypeDesc,int By_User,int EmploymentTypeId)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Update_Mst_EmploymentType");

            if (param == null)
            {
                // Same first three entries as the insert array, then the id and the output, so the
                // insert and update indexes match up to index 2.
                param = new SqlParameter[] {						Database.MakeInParameter("@EmploymentTypeName", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@EmploymentTypeDesc", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4) 						,Database.MakeInParameter("@EmploymentTypeId", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Update_Mst_EmploymentType", param);
            }

            param[0].Value =EmploymentTypeName; 
            param[1].Value =EmploymentTypeDesc; 
            param[2].Value =By_User; 
            param[3].Value =EmploymentTypeId; 
     
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_EmploymentType", param);

                // Reads index 4; with four inputs at 0 to 3, the output is fifth.
                Result = Int32.Parse(param[4].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Update_Mst_EmploymentType ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Select Methods Mst_EmploymentType"
        /// <summary>
        /// Runs Select_Mst_EmploymentType_All with a null parameter list; nothing is cached.
        /// </summary>
        public static DataTable SelectMst_EmploymentTypeAll()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_EmploymentType_All", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_EmploymentType_All ", sex);
            }
        

            return dt;
        }
        /// <summary>
        /// Same as SelectMst_EmploymentTypeAll apart from the procedure name.
        /// </summary>
        public static DataTable SelectMst_EmploymentTypeList()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_EmploymentType_List", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_EmploymentType_List ", sex);
            }
        

            return dt;
        }
        /// <summary>
        /// Fetches rows for one employment type id through a one-entry cached array.
        /// </summary>
        public static DataTable SelectMst_EmploymentType(int EmploymentTypeId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_EmploymentType");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@EmploymentTypeId", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Select_Mst_EmploymentType", param);
            }

            param[0].Value =EmploymentTypeId; 

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_EmploymentType", param);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Select_Mst_EmploymentType ", sex);
            }
        

            return dt;
        }
        #endregion 
        #region "Delete Records from table: Mst_EmploymentType"
        public static int DeleteMst_EmploymentType(int EmploymentTypeId)
        {
            


            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_EmploymentType");

            if (param == null)
            {
                // Two entries only: the id input and the output.
                param = new SqlParameter[] {						Database.MakeInParameter("@EmploymentTypeId", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Delete_Mst_EmploymentType", param);
            }

            param[0].Value =EmploymentTypeId; 
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_EmploymentType", param);

                Result = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Delete_Mst_EmploymentType ", sex);
            }
        

            return Result;
        }
        #endregion 

        #endregion 

        #region "CLASS DEFINATION FUNCTION THAT DINED IN Mst_Grade"
        #region "Insert Methods Mst_Grade"
        public static int InsertMst_Grade(string Grade_Nme,string Grade_Description,int By_User)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_Grade");

            if (param == null)
            {
                // Layout: name at 0 (50 chars), description at 1 (100 chars), user at 2, output at
                // 3.
                param = new SqlParameter[] {						Database.MakeInParameter("@Grade_Nme", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@Grade_Description", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Insert_Mst_Grade", param);
            }

            param[0].Value =Grade_Nme; 
            param[1].Value =Grade_Description; 
            param[2].Value =By_User; 
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Grade", param);

                // Index 3 holds @STATUS after three inputs.
                Result = Int32.Parse(param[3].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Insert_Mst_Grade ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Update Methods Mst_Grade"
        public static int UpdateMst_Grade(string Grade_Nme,string Grade_Description,int By_User,int GradeId)
        {

            SqlParameter[] param = Database.GetCacheParameter("Update_Mst_Grade");

            if (param == null)
            {
                // Commas lead each entry here instead of trailing the previous one; the order is
                // still name, description, user, id, output.
                param = new SqlParameter[] {						Database.MakeInParameter("@Grade_Nme", SqlDbType.NVarChar, 50), 						Database.MakeInParameter("@Grade_Description", SqlDbType.NVarChar, 100),
                                                    Database.MakeInParameter("@By_User", SqlDbType.Int, 4), 						Database.MakeInParameter("@GradeId", SqlDbType.Int, 4),
                                                    Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Update_Mst_Grade", param);
            }

            param[0].Value =Grade_Nme; 
            param[1].Value =Grade_Description; 
            param[2].Value =By_User; 
            param[3].Value =GradeId; 
     
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_Grade", param);

                // Reads index 4: four inputs, then the output.
                Result = Int32.Parse(param[4].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Update_Mst_Grade ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Select Methods Mst_Grade"
        /// <summary>
        /// Runs Select_Mst_Grade_All with no parameters; nothing is cached.
        /// </summary>
        public static DataTable SelectMst_GradeAll()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Grade_All", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Grade_All ", sex);
            }
        

            return dt;
        }
        /// <summary>
        /// Runs Select_Mst_Grade_List with no parameters; only the procedure name differs from
        /// SelectMst_GradeAll.
        /// </summary>
        public static DataTable SelectMst_GradeList()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Grade_List", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Grade_List ", sex);
            }
        

            return dt;
        }
        /// <summary>
        /// Fetches rows for one grade id through a one-entry cached array.
        /// </summary>
        public static DataTable SelectMst_Grade(int GradeId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_Grade");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@GradeId", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Select_Mst_Grade", param);
            }

            param[0].Value =GradeId; 

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Grade", param);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Select_Mst_Grade ", sex);
            }
        

            return dt;
        }
        #endregion 
        #region "Delete Records from table: Mst_Grade"
        public static int DeleteMst_Grade(int GradeId)
        {

            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_Grade");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@GradeId", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Delete_Mst_Grade", param);
            }

            param[0].Value =GradeId; 
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Grade", param);

                Result = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Delete_Mst_Grade ", sex);
            }
        

            return Result;
        }
        #endregion 

        #endregion 

        #region "CLASS DEFINATION FUNCTION THAT DINED IN Mst_Holiday"
        #region "Insert Methods Mst_Holiday"
        public static int InsertMst_Holiday(string HolidayName,string HolidayDate,int CompId,string Description,bool IsAdjustment,string AdjustmentDate,int By_User)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_Holiday");

            if (param == null)
            {
                // Layout: name 0, date 1, company id 2, description 3, adjustment flag 4,
                // adjustment date 5, user 6, output 7. The parameter order differs from the
                // argument order only in that nothing is skipped; each argument keeps its
                // position.
                param = new SqlParameter[] {						Database.MakeInParameter("@HolidayName", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@HolidayDate", SqlDbType.SmallDateTime, 4) 						,Database.MakeInParameter("@CompId", SqlDbType.Int, 4) 						,Database.MakeInParameter("@Description", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@IsAdjustment", SqlDbType.Bit, 1) 						,Database.MakeInParameter("@AdjustmentDate", SqlDbType.SmallDateTime, 4) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Insert_Mst_Holiday", param);
            }

            param[0].Value =HolidayName; 
            // The string is assigned as is; any conversion to SmallDateTime happens when the
            // command is executed, not here.
            param[1].Value =HolidayDate; 
            param[2].Value =CompId; 
            param[3].Value =Description; 
            // The bool goes into a Bit parameter: true is sent as 1 and false as 0.
            param[4].Value =IsAdjustment; 
            // Set even when IsAdjustment is false, so the procedure always receives a value for
            // @AdjustmentDate.
            param[5].Value =AdjustmentDate; 
            param[6].Value =By_User; 
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_Holiday", param);

                // Index 7 is @STATUS, after the seven inputs at 0 to 6.
                Result = Int32.Parse(param[7].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Insert_Mst_Holiday ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Update Methods Mst_Holiday"
        public static int UpdateMst_Holiday(string HolidayName,string HolidayDate,int CompId,string Description,bool IsAdjustment,string AdjustmentDate,int By_User,int HolidayId)
        {
            
            SqlParameter[] param = Database.GetCacheParameter("Update_Mst_Holiday");

            if (param == null)
            {
                // The first seven entries match the insert array entry for entry, so insert and
                // update share indexes 0 to 6.
                param = new SqlParameter[] {						Database.MakeInParameter("@HolidayName", SqlDbType.NVarChar, 50) 						,Database.MakeInParameter("@HolidayDate", SqlDbType.SmallDateTime, 4) 						,Database.MakeInParameter("@CompId", SqlDbType.Int, 4) 						,Database.MakeInParameter("@Description", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@IsAdjustment", SqlDbType.Bit, 1) 						,Database.MakeInParameter("@AdjustmentDate", SqlDbType.SmallDateTime, 4) 						,Database.MakeInParameter("@By_User", SqlDbType.Int, 4) 						,Database.MakeInParameter("@HolidayId", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Update_Mst_Holiday", param);
            }

            param[0].Value =HolidayName; 
            param[1].Value =HolidayDate; 
            param[2].Value =CompId; 
            param[3].Value =Description; 
            param[4].Value =IsAdjustment; 
            param[5].Value =AdjustmentDate; 
            param[6].Value =By_User; 
            // The holiday id is the last input, after @By_User.
            param[7].Value =HolidayId; 
     
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_Holiday", param);

                // Worked count: eight inputs at 0 to 7 put the output at index 8.
                Result = Int32.Parse(param[8].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Update_Mst_Holiday ", sex);
            }
        

            return Result;
        }
        #endregion 
        #region "Select Methods Mst_Holiday"
        /// <summary>
        /// Runs Select_Mst_Holiday_All with no parameters; nothing is cached.
        /// </summary>
        public static DataTable SelectMst_HolidayAll()
        {

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Holiday_All", null);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in getting Select_Mst_Holiday_All ", sex);
            }
        

            return dt;
        }
        /// <summary>
        /// Fetches rows for one holiday id through a one-entry cached array.
        /// </summary>
        public static DataTable SelectMst_Holiday(int HolidayId)
        {
            SqlParameter[] param = Database.GetCacheParameter("Select_Mst_Holiday");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@HolidayId", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Select_Mst_Holiday", param);
            }

            param[0].Value =HolidayId; 

            DataTable dt;
            try
            {
                
                dt = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_Holiday", param);

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Select_Mst_Holiday ", sex);
            }
        

            return dt;
        }
        #endregion 
        #region "Delete Records from table: Mst_Holiday"
        public static int DeleteMst_Holiday(int HolidayId)
        {
            


            SqlParameter[] param = Database.GetCacheParameter("Delete_Mst_Holiday");

            if (param == null)
            {
                param = new SqlParameter[] {						Database.MakeInParameter("@HolidayId", SqlDbType.Int, 4) 						,Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4) 						};
                Database.CacheParameters("Delete_Mst_Holiday", param);
            }

            param[0].Value =HolidayId; 
            int Result;
            try
            {
                
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Mst_Holiday", param);

                Result = Int32.Parse(param[1].Value.ToString());

            }
            catch (SqlException sex)
            {
                throw new DatabaseException("Error in Delete_Mst_Holiday ", sex);
            }
        

            return Result;
        }
        #endregion 

        #endregion 



        #region "CLASS DEFINATION FUNCTION THAT DINED IN Mst_LeaveApplication"
        #region "Insert Methods Mst_LeaveApplication"
        /// <summary>
        /// Inserts a leave application using the caller's constr instead of the session. There is
        /// no output parameter, so the method returns nothing and reports failure only through
        /// exceptions.
        /// </summary>
        public static void Insert_Mst_LeaveApplication1(string EmpId, string Fromdat, string Todate, int Leaveid, string Reason, string Dur1, string Dur2, string Dur3, string Dur4, string ApprovedStatus, string ApprovedBy, string ApplicationDate,string constr)
        {

            SqlParameter[] param = Database.GetCacheParameter("Insert_Mst_LeaveApplication");

            if (param == null)
            {
                // Array order differs from the argument order: @Reason is at index 3 and @Leaveid
                // at index 4, even though Leaveid comes before Reason in the argument list. The
                // assignments below follow the array, not the arguments.
                param = new SqlParameter[] {						Database.MakeInParameter("@EmpId", SqlDbType.NVarChar, 10) 						,Database.MakeInParameter("@Fromdate", SqlDbType.SmallDateTime, 4) 						,Database.MakeInParameter("@Todate", SqlDbType.SmallDateTime, 4) 						,Database.MakeInParameter("@Reason", SqlDbType.NVarChar, 100) 						,Database.MakeInParameter("@Leaveid", SqlDbType.Int, 10) 						,Database.MakeInParameter("@Dur1", SqlDbType.NVarChar, 24) 						,Database.MakeInParameter("@Dur2", SqlDbType.NVarChar, 20) 						,Database.MakeInParameter("@Dur3", SqlDbType.NVarChar, 20) 						,Database.MakeInParameter("@Dur4", SqlDbType.NVarChar, 20) 						,Database.MakeInParameter("@ApprovedStatus", SqlDbType.NVarChar, 20) 						,Database.MakeInParameter("@ApprovedBy", SqlDbType.NVarChar, 20) 						,Database.MakeInParameter("@ApplicationDate", SqlDbType.SmallDateTime, 4) 						};
                Database.CacheParameters("Insert_Mst_LeaveApplication", param);
            }

            param[0].Value =EmpId; 
            // Fromdat feeds @Fromdate. Like Todate and ApplicationDate, it is a string bound to a
            // SmallDateTime parameter and must convert to a date when the command runs.
            param[1].Value =Fromdat; 
            param[2].Value =Todate; 
            // Reason goes to index 3 to match @Reason in the array.
            param[3].Value =Reason; 
            // Leaveid goes to index 4 to match @Leaveid.
            param[4].Value =Leaveid; 
            param[5].Value =Dur1; 
            param[6].Value =Dur2; 
            param[7].Value =Dur3; 
            param[8].Value =Dur4; 
            param[9].Value =ApprovedStatus; 
            param[10].Value =ApprovedBy; 
            // ApplicationDate fills the last of the twelve entries, index 11; every entry here is
            // an input.
            param[11].Value =ApplicationDate; 
            try
            {

                // Runs the procedure with the caller's connection string. Nothing is read back
                // afterwards, because the array has no output entry.
                Database.ExecuteNonQuery(constr, "Insert_Mst_LeaveApplication", param);

            }
            catch (SqlException sex)
            {
                // A SqlException is wrapped with the procedure name; other exceptions, including a
                // failed date conversion, reach the caller unchanged.
                throw new DatabaseException("Error in Insert_Mst_LeaveApplication ", sex);
            }
            
        }
        #endregion 
        #endregion 
        #endregion 


    }
}
