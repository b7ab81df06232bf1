/*
 * Wraps stored procedures that insert, update, read and delete salary records, handing their
 * arguments over in SqlParameter arrays that are built once per procedure name and then kept in a
 * cache held by Database. All methods but the parameterless read follow the same path: ask the
 * cache for the array under the procedure's name, build and store it if nothing came back, write
 * the arguments into it by index, then run the procedure. The connection string comes from the
 * "con" entry of the current HTTP session. Writing calls report an int read from an @STATUS output
 * parameter, reading calls return a DataTable, and each SqlException is rethrown as a
 * DatabaseException naming the procedure.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace TelreVo
{

    public partial class BusinessObject
    {
        #region  INSERT

        public static int InsertMst_SalaryDetail(decimal EmpId, decimal Add1, decimal Add2, decimal Add3, decimal Add4, decimal Add5, decimal Add6, decimal Add7, decimal Add8, decimal Add9, decimal Add10, decimal Sub1, decimal Sub2, decimal Sub3, decimal Sub4, decimal Sub5, decimal FDed1, decimal FDed2, decimal FDed3, decimal FDed4, decimal FDed5, string PFNo, string ESINO, bool IsOvertime, int salmod, bool IsEsi1, bool IsPf1, bool IsOt1, bool IsEsi2, bool IsPf2, bool IsOt2, bool IsEsi3, bool IsPf3, bool IsOt3, bool IsEsi4, bool IsPf4, bool IsOt4, bool IsEsi5, bool IsPf5, bool IsOt5, bool IsEsi6, bool IsPf6, bool IsOt6, bool IsEsi7, bool IsPf7, bool IsOt7, bool IsEsi8, bool IsPf8, bool IsOt8, bool IsEsi9, bool IsPf9, bool IsOt9, bool IsEsi10, bool IsPf10, bool IsOt10, decimal PF, decimal EPF, decimal PPF, decimal ESI, decimal OTRate, decimal TdsAmt, decimal Tdsper)
        {
            // The cache key must be spelled exactly as in CacheParameters below. If the two
            // differ, no lookup ever finds the stored array and the array is rebuilt on every
            // call.
            SqlParameter[] _params = Database.GetCacheParameter("Insert_Mst_SalaryDetail");

            int result;

            // Only a cache miss builds the array, so on later calls this block is skipped and the
            // code below relies on whatever array the cache returns having the same order and
            // length as the one built here.
            if (_params == null)
            {
                // Position in this array is the contract with the index assignments below. The
                // layout is 25 scalar inputs (indices 0 to 24), then 30 flags in groups of three
                // (25 to 54), then 7 rate and amount inputs (55 to 61), and the @STATUS output
                // last at 62. Inserting or removing an entry anywhere shifts every later index,
                // including the one read for the result.
                _params = new SqlParameter[] 
                {
                    Database.MakeInParameter("@EmpId", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition1", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition2", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition3", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition4", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition5", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition6", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition7", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition8", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition9", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition10", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded1", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded2", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded3", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded4", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded5", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed1", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed2", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed3", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed4", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed5", SqlDbType.Decimal, 9),
                        Database.MakeInParameter("@PFNo",SqlDbType.NVarChar,20),
                Database.MakeInParameter("@ESINO",SqlDbType.NVarChar,20),
                            Database.MakeInParameter("@IsOvertime",SqlDbType.Bit,1),
                    Database.MakeInParameter("@salmod", SqlDbType.Int, 3),
                     Database.MakeInParameter("@IsEsi1", SqlDbType.Bit, 1),
                         Database.MakeInParameter("@IsPf1", SqlDbType.Bit, 1),
                             Database.MakeInParameter("@IsOt1", SqlDbType.Bit, 1),
                                 Database.MakeInParameter("@IsEsi2", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf2", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt2", SqlDbType.Bit, 1),
                                             Database.MakeInParameter("@IsEsi3", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf3", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt3", SqlDbType.Bit, 1),
                                             Database.MakeInParameter("@IsEsi4", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf4", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt4", SqlDbType.Bit, 1),
                                             Database.MakeInParameter("@IsEsi5", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf5", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt5", SqlDbType.Bit, 1),
                                          Database.MakeInParameter("@IsEsi6", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf6", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt6", SqlDbType.Bit, 1),
                                             Database.MakeInParameter("@IsEsi7", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf7", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt7", SqlDbType.Bit, 1),
                                             Database.MakeInParameter("@IsEsi8", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf8", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt8", SqlDbType.Bit, 1),
                                             Database.MakeInParameter("@IsEsi9", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf9", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt9", SqlDbType.Bit, 1),
                                             Database.MakeInParameter("@IsEsi10", SqlDbType.Bit, 1),
                                     Database.MakeInParameter("@IsPf10", SqlDbType.Bit, 1),
                                         Database.MakeInParameter("@IsOt10", SqlDbType.Bit, 1),
                                         
                     Database.MakeInParameter("@PF", SqlDbType.Decimal, 9),
                         Database.MakeInParameter("@EPF", SqlDbType.Decimal, 9),
                             Database.MakeInParameter("@PPF", SqlDbType.Decimal, 9),
                                 Database.MakeInParameter("@ESI", SqlDbType.Decimal, 9),
                                      Database.MakeInParameter("@OtRate", SqlDbType.Decimal, 9),
                        
      Database.MakeInParameter("@TdsAmt", SqlDbType.Decimal, 9),
                                 Database.MakeInParameter("@TdsPer", SqlDbType.Decimal, 9),
                                 
                     Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)
                    
                };

                // The array is stored only after it is fully built, so a later cache hit always
                // gets all 63 parameters, including the output slot.
                Database.CacheParameters("Insert_Mst_SalaryDetail", _params);
            }

            // Values are written purely by position, not by parameter name. Each argument
            // therefore lands in whichever parameter sits at that index in the array.
            _params[0].Value = EmpId;
            _params[1].Value = Add1;
            _params[2].Value = Add2;
            _params[3].Value = Add3;
            _params[4].Value = Add4;
            _params[5].Value = Add5;
            _params[6].Value = Add6;
            _params[7].Value = Add7;
            _params[8].Value = Add8;
            _params[9].Value = Add9;
            _params[10].Value = Add10;
            _params[11].Value = Sub1;
            _params[12].Value = Sub2;
            _params[13].Value = Sub3;
            _params[14].Value = Sub4;
            _params[15].Value = Sub5;
            _params[16].Value = FDed1;
            _params[17].Value = FDed2;
            _params[18].Value = FDed3;
            _params[19].Value = FDed4;
            _params[20].Value = FDed5;
            _params[21].Value = PFNo;
            _params[22].Value = ESINO;
            _params[23].Value = IsOvertime;
            _params[24].Value = salmod;
            // The flags follow a fixed pattern: for group n (1 to 10), IsEsi goes to index 25 +
            // 3(n−1), IsPf to the next index and IsOt to the one after. For example, group 4 gives
            // 25 + 9 = 34 for IsEsi4, 35 for IsPf4 and 36 for IsOt4, and group 10 ends at 54.
            _params[25].Value = IsEsi1;
            _params[26].Value = IsPf1;
            _params[27].Value = IsOt1;
            _params[28].Value = IsEsi2;
            _params[29].Value = IsPf2;
            _params[30].Value = IsOt2;
            _params[31].Value = IsEsi3;
            _params[32].Value = IsPf3;
            _params[33].Value = IsOt3;
            _params[34].Value = IsEsi4;
            _params[35].Value = IsPf4;
            _params[36].Value = IsOt4;
            _params[37].Value = IsEsi5;
            _params[38].Value = IsPf5;
            _params[39].Value = IsOt5;
            _params[40].Value = IsEsi6;
            _params[41].Value = IsPf6;
            _params[42].Value = IsOt6;
            _params[43].Value = IsEsi7;
            _params[44].Value = IsPf7;
            _params[45].Value = IsOt7;
            _params[46].Value = IsEsi8;
            _params[47].Value = IsPf8;
            _params[48].Value = IsOt8;
            _params[49].Value = IsEsi9;
            _params[50].Value = IsPf9;
            _params[51].Value = IsOt9;
            _params[52].Value = IsEsi10;
            _params[53].Value = IsPf10;
            _params[54].Value = IsOt10;
            // The last seven inputs (indices 55 to 61) follow straight after the final flag at 54,
            // leaving index 62 free for @STATUS.
            _params[55].Value = PF;
            _params[56].Value = EPF;
            _params[57].Value = PPF;
            _params[58].Value = ESI;
            _params[59].Value = OTRate;
            _params[60].Value = TdsAmt;
            _params[61].Value = Tdsper;
            

            // Only SqlException is caught. An exception raised before the database is reached,
            // such as HttpContext.Current or the "con" session entry being absent, escapes without
            // the DatabaseException wrapper.
            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Insert_Mst_SalaryDetail", _params);
                // The status can be read only after ExecuteNonQuery returns, because the output
                // value is filled in when the procedure completes. It is turned into text and
                // parsed, so a missing or non-numeric @STATUS makes int.Parse throw. That
                // exception is not a SqlException and so passes through unwrapped.
                result = int.Parse(_params[62].Value.ToString());
              
            }
            catch (SqlException e)
            {
                // The original SqlException becomes the inner exception, so callers catching
                // DatabaseException can still reach the server's error details.
                throw new DatabaseException("Error in Insert_Mst_SalaryDetail ", e);
            }

            return result;

        }



        #endregion INSERT

        #region SELECT

        /// <summary>
        /// Returns the salary setup rows that Select_Mst_SalaryDetail yields for one employee id.
        /// The array holds a single input and no output, so the procedure's answer comes back only
        /// as the table.
        /// </summary>
        public static DataTable SelectMst_SalaryDetail(decimal EmpId)
        {
            SqlParameter[] _params = Database.GetCacheParameter("Select_Mst_SalaryDetail");

            DataTable results;

            // The one-element array is built and cached on first use, and later calls reuse it
            // from the cache under the same key.
            if (_params == null)
            {
                _params = new SqlParameter[] 
                {
                    Database.MakeInParameter("@EmpId", SqlDbType.Decimal, 9)
                    
                                     
                     
                };

                Database.CacheParameters("Select_Mst_SalaryDetail", _params);
            }

            _params[0].Value = EmpId;
           

            try
            {
                // The DataTable comes back as ExecuteDataTable produces it. An employee with no
                // matching row gets whatever that method returns for an empty result, with no
                // extra handling here.
                results = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_SalaryDetail", _params);
            }
            catch (SqlException e)
            {
                throw new DatabaseException("Error in Select_Mst_SalaryDetail ", e);
            }

            return results;

        }
        /// <summary>
        /// Returns every row that Select_Mst_SalaryDetail_All yields. This is the only method here
        /// that neither looks up nor stores a cached parameter array.
        /// </summary>
        public static DataTable SelectMst_SalaryDetailAll()
        {
            DataTable results;

            try
            {
                // null is passed in place of a parameter array because the procedure is called
                // without arguments.
                results = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_SalaryDetail_All",null);
            }
            catch (SqlException e)
            {
                throw new DatabaseException("Error in getting Select_Mst_SalaryDetail_All ", e);
            }

            return results;

        }

        #endregion SELECT


        #region  UPDATE

        public static int UpdateMst_SalaryDetail(decimal EmpId, decimal Add1, decimal Add2, decimal Add3, decimal Add4, decimal Add5, decimal add6, decimal add7, decimal add8, decimal add9, decimal add10, decimal Sub1, decimal Sub2, decimal Sub3, decimal Sub4, decimal Sub5, decimal FDed1, decimal FDed2, decimal FDed3, decimal FDed4, decimal FDed5, string PFNo, string ESINO, bool IsOvertime, int salmod, bool IsEsi1, bool IsPf1, bool IsOt1, bool IsEsi2, bool IsPf2, bool IsOt2, bool IsEsi3, bool IsPf3, bool IsOt3, bool IsEsi4, bool IsPf4, bool IsOt4, bool IsEsi5, bool IsPf5, bool IsOt5, bool IsEsi6, bool IsPf6, bool IsOt6, bool IsEsi7, bool IsPf7, bool IsOt7, bool IsEsi8, bool IsPf8, bool IsOt8, bool IsEsi9, bool IsPf9, bool IsOt9, bool IsEsi10, bool IsPf10, bool IsOt10, decimal PF, decimal EPF, decimal PPF, decimal ESI, decimal OtRate, decimal Tdsamt, decimal Tdsper)
        {
            // This key is separate from the insert key, so the insert and update arrays are cached
            // apart even though their layouts match.
            SqlParameter[] _params = Database.GetCacheParameter("Update_Mst_SalaryDetail");

            int result;

            if (_params == null)
            {
                // Laid out like the insert array: 25 scalar inputs, 30 flags in groups of three, 7
                // rate and amount inputs, then @STATUS at 62. Index 24 is named @IsDayRate here,
                // where the insert array names it @salmod.
                _params = new SqlParameter[] 
                {
                    Database.MakeInParameter("@EmpId", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition1", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition2", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition3", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition4", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition5", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition6", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition7", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition8", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition9", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Addition10", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded1", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded2", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded3", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded4", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@Ded5", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed1", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed2", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed3", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed4", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@FDed5", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@PFNo",SqlDbType.NVarChar,20),
                    Database.MakeInParameter("@ESINO",SqlDbType.NVarChar,20),
                    Database.MakeInParameter("@IsOvertime",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsDayRate",SqlDbType.Int ,3),
                    Database.MakeInParameter("@IsEsi1",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf1",SqlDbType.Bit ,1),
                    Database.MakeInParameter("@IsOt1",SqlDbType.Bit ,1),
                    Database.MakeInParameter("@IsEsi2",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf2",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt2",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi3",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf3",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt3",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi4",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf4",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt4",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi5",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf5",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt5",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi6",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf6",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt6",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi7",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf7",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt7",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi8",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf8",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt8",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi9",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf9",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt9",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsEsi10",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsPf10",SqlDbType.Bit,1),
                    Database.MakeInParameter("@IsOt10",SqlDbType.Bit,1),                           
                    Database.MakeInParameter("@PF", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@EPF", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@PPF", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@ESI", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@OtRate", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@TdsAmt", SqlDbType.Decimal, 9),
                    Database.MakeInParameter("@TdsPer", SqlDbType.Decimal, 9),
                    Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)
                    
                };

                // As with the insert array, storing happens only after the array is complete.
                Database.CacheParameters("Update_Mst_SalaryDetail", _params);
            }

            _params[0].Value = EmpId;
            _params[1].Value = Add1;
            _params[2].Value = Add2;
            _params[3].Value = Add3;
            _params[4].Value = Add4;
            _params[5].Value = Add5;
            _params[6].Value = add6;
            _params[7].Value = add7;
            _params[8].Value = add8;
            _params[9].Value = add9;
            _params[10].Value = add10;
            _params[11].Value = Sub1;
            _params[12].Value = Sub2;
            _params[13].Value = Sub3;
            _params[14].Value = Sub4;
            _params[15].Value = Sub5;
            _params[16].Value = FDed1;
            _params[17].Value = FDed2;
            _params[18].Value = FDed3;
            _params[19].Value = FDed4;
            _params[20].Value = FDed5;
            _params[21].Value = PFNo;
            _params[22].Value = ESINO;
            _params[23].Value = IsOvertime;
            // salmod goes into slot 24, which this array names @IsDayRate, as an Int. The
            // procedure receives it under that name.
            _params[24].Value = salmod;
            _params[25].Value = IsEsi1;
            _params[26].Value = IsPf1;
            _params[27].Value = IsOt1;
            _params[28].Value = IsEsi2;
            _params[29].Value = IsPf2;
            _params[30].Value = IsOt2;
            _params[31].Value = IsEsi3;
            _params[32].Value = IsPf3;
            _params[33].Value = IsOt3;
            _params[34].Value = IsEsi4;
            _params[35].Value = IsPf4;
            _params[36].Value = IsOt4;
            _params[37].Value = IsEsi5;
            _params[38].Value = IsPf5;
            _params[39].Value = IsOt5;
            _params[40].Value = IsEsi6;
            _params[41].Value = IsPf6;
            _params[42].Value = IsOt6;
            _params[43].Value = IsEsi7;
            _params[44].Value = IsPf7;
            _params[45].Value = IsOt7;
            _params[46].Value = IsEsi8;
            _params[47].Value = IsPf8;
            _params[48].Value = IsOt8;
            _params[49].Value = IsEsi9;
            _params[50].Value = IsPf9;
            _params[51].Value = IsOt9;
            _params[52].Value = IsEsi10;
            _params[53].Value = IsPf10;
            _params[54].Value = IsOt10;
            _params[55].Value = PF;
            _params[56].Value = EPF;
            _params[57].Value = PPF;
            _params[58].Value = ESI;
            _params[59].Value = OtRate;
            // Index 61 is the last input, so @STATUS stays at 62 exactly as in the insert layout.
            _params[60].Value = Tdsamt;
            _params[61].Value = Tdsper;
            
          
            try
            {
                // The update runs on the same session connection string as every other call here,
                // so it reaches whichever database that entry names for the current user.
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Update_Mst_SalaryDetail", _params);
                // Reading @STATUS works as in the insert method: it is read after execution, and a
                // missing or non-numeric value throws outside the SqlException handler.
                result = int.Parse(_params[62].Value.ToString());
               
            }
            catch (SqlException e)
            {
                throw new DatabaseException("Error in Update_Mst_SalaryDetail ", e);
            }

            return result;
        }

        #endregion UPDATE

        /// <summary>
        /// Returns the table produced by Select_Tran_PaidSalaryDetailPrint1 for two integers. The
        /// cache key carries the same trailing 1 as the procedure name, so the two stay in step.
        /// </summary>
        public static DataTable SelectTran_PaidSalaryDetailPrint(int fYear, int TYear)
        {

            SqlParameter[] _params = Database.GetCacheParameter("Select_Tran_PaidSalaryDetailPrint1");


            DataTable results;

            if (_params == null)
            {
                _params = new SqlParameter[] 
                {
                    Database.MakeInParameter("@MonthNo",SqlDbType.Int,4 ),
                    Database.MakeInParameter("@YearNo",SqlDbType.Int,4 ),
                    
                    
                };

                Database.CacheParameters("Select_Tran_PaidSalaryDetailPrint1", _params);
            }

            // fYear is written to index 0, which the array names @MonthNo, and TYear to index 1,
            // named @YearNo. The procedure receives the values under those names.
            _params[0].Value = fYear;
            _params[1].Value = TYear;
            

            try
            {
                results = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_PaidSalaryDetailPrint1", _params);
            }
            catch (SqlException e)
            {
                throw new DatabaseException("Error in Select_Tran_PaidSalaryDetailPrint1 ", e);
            }

            return results;
        }

        #region SelectTDSReport_Print


        /// <summary>
        /// Returns the table produced by Select_TDSReport_Print for two integers, using the same
        /// cache-then-fill pattern as the other reads.
        /// </summary>
        public static DataTable Select_TDSReport_Print(int MonthNo, int YearNo)
        {
            SqlParameter[] _params = Database.GetCacheParameter("Select_TDSReport_Print");

            DataTable results;

            if (_params == null)
            {
                _params = new SqlParameter[] 
                {
                    Database.MakeInParameter("@fYear",SqlDbType.Int,4 ),
                    Database.MakeInParameter("@TYear",SqlDbType.Int,4 ),
                    
                    
                };

                Database.CacheParameters("Select_TDSReport_Print", _params);
            }

            // MonthNo goes to index 0, which the array names @fYear, and YearNo to index 1, named
            // @TYear. Binding is by position, so those are the names the procedure sees.
            _params[0].Value =MonthNo;
            _params[1].Value = YearNo;
           
            try
            {
                results = Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_TDSReport_Print", _params);
            }
            catch (SqlException e)
            {
                throw new DatabaseException("Error in Select_TDSReport_Print ", e);
            }

            return results;
        }

        #endregion SelectTDSReport_Print
       

        #region DELETE

        public static int DeleteTran_PaidSalaryDetail(int MonthNo,int YearNo)
        {
            SqlParameter[] _params = Database.GetCacheParameter("Delete_Tran_PaidSalaryDetail");


            int result;

            if (_params == null)
            {
                _params = new SqlParameter[] 
                {
                 Database.MakeInParameter("@MonthNo", SqlDbType.Int, 4),
                    Database.MakeInParameter("@YearNo", SqlDbType.Int, 4),
                    
                    Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)
                    
                };

                Database.CacheParameters("Delete_Tran_PaidSalaryDetail", _params);
            }

            _params[0].Value = MonthNo;
            _params[1].Value = YearNo;
            

            try
            {
                Database.ExecuteNonQuery(HttpContext.Current.Session["con"].ToString(), "Delete_Tran_PaidSalaryDetail", _params);
                // The output slot is index 2 because exactly two inputs come before it. Adding an
                // input ahead of @STATUS would move the slot, and this index would have to move
                // with it.
                result = int.Parse(_params[2].Value.ToString());
               
            }
            catch (SqlException e)
            {
                throw new DatabaseException("Error in Delete_Tran_PaidSalaryDetail ", e);
            }

            return result;
        }


        #endregion DELETE
    }

}
