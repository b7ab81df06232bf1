/*
 * Wraps stored procedures that save a monthly paid-salary row, read salary detail for processing,
 * and insert a company record with its allowance and deduction captions. Each method that sends
 * parameters follows the same sequence. It asks the inherited cache for a parameter array keyed by
 * the procedure name, builds and caches one if none is found, assigns values by fixed index, then
 * executes. Most methods read the connection string from the web session entry "con";
 * InsertMst_Company_Android takes it as an argument instead. The insert methods return the
 * procedure's integer @STATUS output, and SqlException is rethrown wrapped in DatabaseException
 * with the procedure name in the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelreVo
{
    public partial class BusinessObject : Database
    {
        #region "Salary Methods Here"


        public static Int32 InsertTran_PaidSalaryDetail(decimal EmpId, int MonthNo, int YearNo, int MonthDay,decimal Present,decimal Absent
            , decimal WeeklyOff,decimal Holidays, decimal PaidLeave, decimal PayDays, decimal Addtion1_Rate, decimal Addition2_Rate,decimal Addition3_Rate
            , decimal Addition4_Rate, decimal Addition5_Rate, decimal Addition6_Rate, decimal Addition7_Rate, decimal Addition8_Rate, decimal Addition9_Rate
            , decimal Addition10_Rate, decimal Addition1_Paid, decimal Addition2_Paid, decimal Addition3_Paid, decimal Addition4_Paid, decimal Addition5_Paid
            , decimal Addition6_Paid, decimal Addition7_Paid, decimal Addition8_Paid, decimal Addition9_Paid, decimal Addition10_Paid, decimal Ded1_Rate, decimal Ded2_Rate
            , decimal Ded3_Rate, decimal Ded4_Rate, decimal Ded5_Rate, decimal Ded1_Ded, decimal Ded2_Ded, decimal Ded3_Ded, decimal Ded4_Ded, decimal Ded5_Ded
            , decimal FDed1, decimal FDed2, decimal FDed3, decimal FDed4, decimal FDed5, decimal PF_Ded, decimal EPF_Ded, decimal PPF, decimal ESI_Ded, decimal TdsAmountVal, decimal TdsRate
            , decimal TDsAmt, string OTHours, decimal OTRate, decimal OTAmount, decimal Tota_Earning, decimal Total_Ded, decimal NetPay, string Amtinword)
        {

            // The cache is keyed by procedure name, so this string must match the one given to
            // CacheParameters below; if they differ, the cached branch is never taken and the
            // array is rebuilt on every call.
            SqlParameter[] arParms = GetCacheParameter("Insert_Tran_PaidSalaryDetail");

            // A null result means nothing is cached under this key yet, so the parameters are
            // created only in that case.
            if (arParms == null)
            {
                // Slot positions come from the order of this list, and every assignment below
                // addresses slots by number. Inserting, removing or reordering an entry here
                // therefore shifts every later index. The array holds 59 inputs in slots 0 to 58,
                // followed by the output @STATUS at slot 59.
                SqlParameter[] prams = {
                                           MakeInParameter("@EmpId", SqlDbType.Decimal, 9),
                                           MakeInParameter("@MonthNo", SqlDbType.Int, 4),
                                           MakeInParameter("@YearNo", SqlDbType.Int, 4),
                                           MakeInParameter("@MonthDay", SqlDbType.Int, 4),
                                           MakeInParameter("@Present", SqlDbType.Decimal, 5),
                                           MakeInParameter("@Absent", SqlDbType.Decimal, 5),
                                           MakeInParameter("@WeeklyOff", SqlDbType.Decimal, 5),
                                           MakeInParameter("@Holidays", SqlDbType.Decimal, 5),
                                           MakeInParameter("@PaidLeave", SqlDbType.Decimal, 5),
                                           MakeInParameter("@PayDays", SqlDbType.Decimal, 5),
                                           MakeInParameter("@Addtion1_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition2_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition3_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition4_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition5_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addtion6_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition7_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition8_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition9_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition10_Rate",SqlDbType.Decimal,9),
                                           MakeInParameter("@Addition1_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition2_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition3_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition4_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition5_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition6_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition7_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition8_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition9_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Addition10_Paid", SqlDbType.Decimal, 9),
                                           MakeInParameter("@PF_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@EPF_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@PPF_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@ESI_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@Ded1_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Ded2_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Ded3_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Ded4_Rate", SqlDbType.Decimal, 9),
                                           MakeInParameter("@Ded5_Rate", SqlDbType.Decimal, 5),
                                           MakeInParameter("@Ded1_Ded", SqlDbType.Decimal, 9), 
                                           MakeInParameter("@Ded2_Ded",SqlDbType.Decimal,9),                                          
                                           MakeInParameter("@Ded3_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@Ded4_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@Ded5_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@FDed1", SqlDbType.Decimal, 9),
                                           MakeInParameter("@FDed2", SqlDbType.Decimal, 9),
                                           MakeInParameter("@FDed3", SqlDbType.Decimal, 9),
                                           MakeInParameter("@FDed4", SqlDbType.Decimal, 9),
                                           MakeInParameter("@FDed5", SqlDbType.Decimal, 9),
                                           MakeInParameter("@TdsAmountVal",SqlDbType.Decimal,9),
                                           MakeInParameter("@TdsRate",SqlDbType.Decimal,9), 
                                           MakeInParameter("@TDsAmt", SqlDbType.Decimal, 9),
                                           MakeInParameter("@OTHours",SqlDbType.NVarChar,50),
                                           MakeInParameter("@OTRate",SqlDbType.Decimal,9),
                                           MakeInParameter("@OTAmount",SqlDbType.Decimal,9),
                                           MakeInParameter("@Tota_Earning",SqlDbType.Decimal,9),
                                           MakeInParameter("@Total_Ded",SqlDbType.Decimal,9),
                                           MakeInParameter("@NetPay",SqlDbType.Decimal,9),
                                           MakeInParameter("@Amtinword",SqlDbType.NVarChar,500),
                                           MakeOutParameter("@STATUS", SqlDbType.Int, 4)

                                       };

                // Stored under the same key that was read above, so a later lookup finds it and
                // skips construction; this call goes on with the array it just built.
                CacheParameters("Insert_Tran_PaidSalaryDetail", prams);
                arParms = prams;

            }


            // These assignments run whether the array came from the cache or was just built. Each
            // of input slots 0 to 58 gets a value, so adding a parameter to the list also means
            // adding its assignment here.
            arParms[0].Value = EmpId;
            arParms[1].Value = MonthNo;
            arParms[2].Value = YearNo;
            arParms[3].Value = MonthDay;
            // Attendance slots 4 to 9 are decimals, so fractional day counts such as 0.5 pass
            // through unchanged.
            arParms[4].Value = Present;
            arParms[5].Value = Absent;
            arParms[6].Value = WeeklyOff;
            arParms[7].Value = Holidays;
            arParms[8].Value = PaidLeave;
            arParms[9].Value = PayDays;
            arParms[10].Value = Addtion1_Rate;
            arParms[11].Value = Addition2_Rate;
            arParms[12].Value = Addition3_Rate;
            arParms[13].Value = Addition4_Rate;
            arParms[14].Value = Addition5_Rate;
            arParms[15].Value = Addition6_Rate;
            arParms[16].Value = Addition7_Rate;
            arParms[17].Value = Addition8_Rate;
            arParms[18].Value = Addition9_Rate;
            arParms[19].Value = Addition10_Rate;
            arParms[20].Value = Addition1_Paid;
            arParms[21].Value = Addition2_Paid;
            arParms[22].Value = Addition3_Paid;
            arParms[23].Value = Addition4_Paid;
            arParms[24].Value = Addition5_Paid;
            arParms[25].Value = Addition6_Paid;
            arParms[26].Value = Addition7_Paid;
            arParms[27].Value = Addition8_Paid;
            arParms[28].Value = Addition9_Paid;
            arParms[29].Value = Addition10_Paid;
            // Slots 30 to 33 take the four statutory deductions, although the method's signature
            // lists them after FDed5. For example, Ded1_Rate follows Addition10_Paid in the
            // signature but lands in slot 34, not 30. The PPF argument fills the slot named
            // @PPF_Ded.
            arParms[30].Value = PF_Ded;
            arParms[31].Value = EPF_Ded;
            arParms[32].Value = PPF;
            arParms[33].Value = ESI_Ded;
            // Slots 34 to 38 carry the five deduction rates, 39 to 43 the deducted amounts and 44
            // to 48 the FDed values, in the same order as the list above.
            arParms[34].Value = Ded1_Rate;
            arParms[35].Value = Ded2_Rate;
            arParms[36].Value = Ded3_Rate;
            arParms[37].Value = Ded4_Rate;
            arParms[38].Value = Ded5_Rate;
            arParms[39].Value = Ded1_Ded;
            arParms[40].Value = Ded2_Ded;
            arParms[41].Value = Ded3_Ded;
            arParms[42].Value = Ded4_Ded;
            arParms[43].Value = Ded5_Ded;
            arParms[44].Value = FDed1;
            arParms[45].Value = FDed2;
            arParms[46].Value = FDed3;
            arParms[47].Value = FDed4;
            arParms[48].Value = FDed5;
            arParms[49].Value = TdsAmountVal;
            arParms[50].Value = TdsRate;
            arParms[51].Value = TDsAmt; 
            // OTHours is text, not a number, so the procedure receives it in whatever format the
            // caller used.
            arParms[52].Value = OTHours;
            arParms[53].Value = OTRate;
            arParms[54].Value = OTAmount;
            // Totals are stored as given: this method does not check that NetPay equals
            // Tota_Earning minus Total_Ded. For example, 1000 and 200 with a NetPay of 900 are
            // passed on unchanged.
            arParms[55].Value = Tota_Earning; 
            arParms[56].Value = Total_Ded; 
            arParms[57].Value = NetPay;
            // Amtinword is the last input, at slot 58. The output at slot 59 is left unassigned
            // because the procedure fills it.
            arParms[58].Value = Amtinword;

            // Only SqlException is handled below. Exceptions from reading the session or from
            // parsing @STATUS reach the caller unwrapped.
            try
            {
                Int32 retval;
                // The connection string is read from Session["con"] at call time. If that entry is
                // absent, ToString is called on null and a NullReferenceException is thrown before
                // any database work. Outside a web request HttpContext.Current is null, which
                // fails the same way.
                ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(),"Insert_Tran_PaidSalaryDetail", arParms);
                // @STATUS is converted to text and then parsed; for example, an output of 1
                // becomes "1" and then the integer 1. A DBNull value turns into an empty string,
                // so Int32.Parse throws FormatException.
                retval = Int32.Parse(arParms[59].Value.ToString());
                return retval;
            }
            catch (SqlException ex)
            {
                // The original SqlException is passed along with a message naming the procedure,
                // so callers see one exception type for database failures.
                throw new DatabaseException("Error in Insert_Tran_PaidSalaryDetail ", ex);
            }

        }

        /// <summary>
        /// Returns the procedure's whole result as a DataTable. Because the procedure takes no
        /// filters, null is passed as the parameter array and nothing is cached for it.
        /// </summary>
        public static DataTable SelectMst_SalaryDetailForProcessAll()
        {
            try
            {
                // Reads Session["con"] the same way the insert does, so a missing entry throws
                // NullReferenceException before the query runs.
                return ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_SalaryDetailforProcessAll", null);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in getting Select_Mst_SalaryDetailforProcessAll ", ex);
            }

        }

        /// <summary>
        /// Fetches salary detail for one employee, month and year. The three arguments fill slots 0
        /// to 2 in the order they are declared.
        /// </summary>
        public static DataTable SelectMst_SalaryDetailForProcess(decimal EmpId, int MonthNo, int YearNo)
        {

            // Uses its own cache key, separate from the query that returns all employees.
            SqlParameter[] arParms = GetCacheParameter("Select_Mst_SalaryDetailforProcess");

            if (arParms == null)
            {
                SqlParameter[] prams = {
                                           MakeInParameter("@EmpId", SqlDbType.Decimal, 9),
                                           MakeInParameter("@MonthNo", SqlDbType.Int, 4),
                                           MakeInParameter("@YearNo", SqlDbType.Int, 4),
                                   };

                CacheParameters("Select_Mst_SalaryDetailforProcess", prams);
                arParms = prams;

            }


            // Slots 0 to 2 follow the list order EmpId, MonthNo, YearNo. There is no output
            // parameter, so the returned rows are the whole result.
            arParms[0].Value = EmpId;
            arParms[1].Value = MonthNo;
            arParms[2].Value = YearNo;

            try
            {
                // Rows come back as a DataTable, and a SqlException is wrapped the same way as in
                // the inserts.
                return ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_Mst_SalaryDetailforProcess", arParms);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_Mst_SalaryDetailforProcess ", ex);
            }

        }

        #endregion

        #region "ConfigData Methods Here"

        public static int InsertMst_Company(string CompanyName,string Description,string Address,string PhoneNo,string EmailId,string Vat_No,string Pf_No,string Tan_No,string Reg_No,string Esi_No,string Pan_No,decimal PF,decimal FPF,decimal ESI,string Addition1,string Addition2,string Addition3,string Addition4,string Addition5
            ,string Addition6,string Addition7,string Addition8,string Addition9,string Addition10, string Ded1,string Ded2,string Ded3,string Ded4, string Ded5,string FDed1, string FDed2, string FDed3, string FDed4, string FDed5, decimal PPF)
        {

            // This key is shared with InsertMst_Company_Android, so both methods must build
            // identical lists. Whichever method runs first stores the array that the other reads
            // back.
            SqlParameter[] arParms = GetCacheParameter("Insert_Mst_Company");

            if (arParms == null)
            {
                // There are 35 inputs in slots 0 to 34. PPF is declared last, after the FDed
                // captions, rather than beside PF, FPF and ESI at slots 11 to 13. The @STATUS
                // output follows at slot 35.
                SqlParameter[] prams = {
                                           MakeInParameter("@CompanyName", SqlDbType.NVarChar, 100),
                                           MakeInParameter("@Description", SqlDbType.NVarChar, 150),
                                           MakeInParameter("@Address", SqlDbType.NVarChar, 250),
                                           MakeInParameter("@PhoneNo", SqlDbType.NVarChar, 50),
                                           MakeInParameter("@EmailId", SqlDbType.NVarChar, 50),
                                           MakeInParameter("@Vat_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Pf_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Tan_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Reg_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Esi_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Pan_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@PF", SqlDbType.Decimal, 5),
                                           MakeInParameter("@FPF", SqlDbType.Decimal, 5),
                                           MakeInParameter("@ESI", SqlDbType.Decimal, 5),
                                           MakeInParameter("@Addition1", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition2", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition3", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition4", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition5", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition6", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition7", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition8", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition9", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition10", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded1", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded2", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded3", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded4", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded5", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed1", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed2", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed3", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed4", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed5", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@PPF", SqlDbType.Decimal, 5),
                                           MakeOutParameter("@STATUS", SqlDbType.Int, 4)
                                       };

                // Caching under the shared key means a change to this list must be repeated in the
                // Android variant, or that method may get an array with a different layout.
                CacheParameters("Insert_Mst_Company", prams);
                arParms = prams;

            }


            // Slot numbers follow the list above: 0 to 10 are the text fields, 11 to 13 are PF,
            // FPF and ESI, 14 to 23 the addition captions, 24 to 28 the Ded captions, 29 to 33 the
            // FDed captions and 34 is PPF.
            arParms[0].Value = CompanyName;
            arParms[1].Value = Description;
            arParms[2].Value = Address;
            arParms[3].Value = PhoneNo;
            arParms[4].Value = EmailId;
            arParms[5].Value = Vat_No;
            arParms[6].Value = Pf_No;
            arParms[7].Value = Tan_No;
            arParms[8].Value = Reg_No;
            arParms[9].Value = Esi_No;
            arParms[10].Value = Pan_No;
            arParms[11].Value = PF;
            arParms[12].Value = FPF;
            arParms[13].Value = ESI;
            arParms[14].Value = Addition1;
            arParms[15].Value = Addition2;
            arParms[16].Value = Addition3;
            arParms[17].Value = Addition4;
            arParms[18].Value = Addition5;
            arParms[19].Value = Addition6;
            arParms[20].Value = Addition7;
            arParms[21].Value = Addition8;
            arParms[22].Value = Addition9;
            arParms[23].Value = Addition10;
            arParms[24].Value = Ded1;
            arParms[25].Value = Ded2;
            arParms[26].Value = Ded3;
            arParms[27].Value = Ded4;
            arParms[28].Value = Ded5;
            arParms[29].Value = FDed1;
            arParms[30].Value = FDed2;
            arParms[31].Value = FDed3;
            arParms[32].Value = FDed4;
            arParms[33].Value = FDed5;
            arParms[34].Value = PPF;
            
            try
            {
                Int32 retval;
                // The connection string comes from Session["con"], which behaves on a missing
                // entry the same way as in the salary insert.
                ExecuteNonQuery(System.Web.HttpContext.Current.Session["con"].ToString(),"Insert_Mst_Company", arParms);
                // Reads @STATUS from slot 35, the first slot after the 35 inputs. It goes through
                // the same text-then-parse step, so a DBNull output throws FormatException.
                retval = Int32.Parse(arParms[35].Value.ToString());
                return retval;
            }
            catch (SqlException ex)
            {

                // The message names the procedure, not this method, so it is the same text the
                // Android variant produces.
                throw new DatabaseException("Error in Insert_Mst_Company ", ex);
            }

        }


        /// <summary>
        /// Performs the same insert as InsertMst_Company, but the connection string arrives in
        /// constr and HttpContext is never touched. Any change to the parameter list must be made
        /// in both methods, because they share a cache key.
        /// </summary>
        public static int InsertMst_Company_Android(string constr,string CompanyName, string Description, string Address, string PhoneNo, string EmailId, string Vat_No, string Pf_No, string Tan_No, string Reg_No, string Esi_No, string Pan_No, decimal PF, decimal FPF, decimal ESI, string Addition1, string Addition2, string Addition3, string Addition4, string Addition5
            , string Addition6, string Addition7, string Addition8, string Addition9, string Addition10, string Ded1, string Ded2, string Ded3, string Ded4, string Ded5, string FDed1, string FDed2, string FDed3, string FDed4, string FDed5, decimal PPF)
        {

            // This is the same cache key as InsertMst_Company, so the array found here may have
            // been built by that method.
            SqlParameter[] arParms = GetCacheParameter("Insert_Mst_Company");

            if (arParms == null)
            {
                SqlParameter[] prams = {
                                           MakeInParameter("@CompanyName", SqlDbType.NVarChar, 100),
                                           MakeInParameter("@Description", SqlDbType.NVarChar, 150),
                                           MakeInParameter("@Address", SqlDbType.NVarChar, 250),
                                           MakeInParameter("@PhoneNo", SqlDbType.NVarChar, 50),
                                           MakeInParameter("@EmailId", SqlDbType.NVarChar, 50),
                                           MakeInParameter("@Vat_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Pf_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Tan_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Reg_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Esi_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@Pan_No", SqlDbType.NVarChar, 20),
                                           MakeInParameter("@PF", SqlDbType.Decimal, 5),
                                           MakeInParameter("@FPF", SqlDbType.Decimal, 5),
                                           MakeInParameter("@ESI", SqlDbType.Decimal, 5),
                                           MakeInParameter("@Addition1", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition2", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition3", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition4", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition5", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition6", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition7", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition8", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition9", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Addition10", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded1", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded2", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded3", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded4", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@Ded5", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed1", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed2", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed3", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed4", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@FDed5", SqlDbType.NVarChar, 30),
                                           MakeInParameter("@PPF", SqlDbType.Decimal, 5),
                                           MakeOutParameter("@STATUS", SqlDbType.Int, 4)
                                       };

                // Caches under the same key as InsertMst_Company, which is why the two lists must
                // stay the same in order and size.
                CacheParameters("Insert_Mst_Company", prams);
                arParms = prams;

            }


            // The slot mapping is identical to InsertMst_Company: text fields in 0 to 10, rates in
            // 11 to 13, captions in 14 to 33 and PPF in 34.
            arParms[0].Value = CompanyName;
            arParms[1].Value = Description;
            arParms[2].Value = Address;
            arParms[3].Value = PhoneNo;
            arParms[4].Value = EmailId;
            arParms[5].Value = Vat_No;
            arParms[6].Value = Pf_No;
            arParms[7].Value = Tan_No;
            arParms[8].Value = Reg_No;
            arParms[9].Value = Esi_No;
            arParms[10].Value = Pan_No;
            arParms[11].Value = PF;
            arParms[12].Value = FPF;
            arParms[13].Value = ESI;
            arParms[14].Value = Addition1;
            arParms[15].Value = Addition2;
            arParms[16].Value = Addition3;
            arParms[17].Value = Addition4;
            arParms[18].Value = Addition5;
            arParms[19].Value = Addition6;
            arParms[20].Value = Addition7;
            arParms[21].Value = Addition8;
            arParms[22].Value = Addition9;
            arParms[23].Value = Addition10;
            arParms[24].Value = Ded1;
            arParms[25].Value = Ded2;
            arParms[26].Value = Ded3;
            arParms[27].Value = Ded4;
            arParms[28].Value = Ded5;
            arParms[29].Value = FDed1;
            arParms[30].Value = FDed2;
            arParms[31].Value = FDed3;
            arParms[32].Value = FDed4;
            arParms[33].Value = FDed5;
            arParms[34].Value = PPF;

            try
            {
                Int32 retval;
                // This is the only difference from InsertMst_Company: constr goes straight to
                // ExecuteNonQuery instead of the session value.
                ExecuteNonQuery(constr, "Insert_Mst_Company", arParms);
                // Reads @STATUS at slot 35 through the same text-then-parse step, with the same
                // FormatException if the value is DBNull.
                retval = Int32.Parse(arParms[35].Value.ToString());
                return retval;
            }
            catch (SqlException ex)
            {

                throw new DatabaseException("Error in Insert_Mst_Company ", ex);
            }

        }

        #endregion        

    }

}
