/*
 * Report and machine-setup helpers that each run one named stored procedure against the connection
 * string stored in the session under "con". The report methods return the procedure's rows as a
 * DataTable, and the machine-setup insert returns an integer status. Each method with parameters
 * follows the same order of steps: it looks up a cached SqlParameter array by procedure name,
 * builds and caches one on a miss, fills values by position, runs the procedure, and wraps any
 * SqlException in a DatabaseException that names the procedure. The Database class holds the cache
 * and does the execution, so each array must list its parameters in the order the later value
 * assignments use. Calls that take no parameters pass null and skip the cache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace TelreVo
{
    public partial class BusinessObject
    {
        public static DataTable Select_DailyDeptwiseReportPrint(string reportdate)
        {
            // Needs a current request whose session holds "con". If that entry is missing, the
            // indexer yields null and ToString throws NullReferenceException before any database
            // work starts.
            string str = HttpContext.Current.Session["con"].ToString();
            // The cache key is the proc name, and every caller gets a copy of the same array, so
            // its parameter list must stay the same wherever that name is cached.
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_DailyDeptSummaryReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                // Built only when the cache has no entry for this name. The single @fordate slot
                // is the one that index 0 writes to below.
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                // Stores the new array under the procedure name, so later calls to this method
                // find it and skip the build step.
                Database.CacheParameters("Select_DailyDeptSummaryReport", sqlParameters);
            }
            // The value is set after the cache step on both paths, so a reused array also carries
            // this call's date rather than an earlier one.
            sqlParameters[0].Value = reportdate;
            try
            {
                // Runs the procedure on the session's connection with the filled array and returns
                // its result set as a table.
                return Database.ExecuteDataTable(str, "Select_DailyDeptSummaryReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught and wrapped, with the server error kept as the inner
                // exception. Any other exception type leaves the method unchanged.
                throw new DatabaseException("Error in Select_DailyDeptSummaryReport ", ex);
            }
        }

        /// <summary>
        /// Although the name says daily, this binds a from/to range and calls Select_ManualPunch.
        /// That is a different procedure and cache key from the ones used by
        /// Select_DailyManualPunch and Select_MonthlyManualPunch below.
        /// </summary>
        public static DataTable Select_DailyManualPunchReportPrint(string fromdate, string todate)
        {
            // Same session lookup as every method here; a request without "con" fails at this
            // point.
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_ManualPunch");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                // Two slots in a fixed order: @fordate at index 0 and @todate at index 1.
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_ManualPunch", sqlParameters);
            }
            // Values are assigned by position to match that order. Swapping the arguments would
            // swap the range bounds sent to the server.
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_ManualPunch", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_ManualPunch ", ex);
            }
        }

        public static DataTable Select_MonthlyMissPunch(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            // The cache key, the executed name and the error text all use the same string. Keeping
            // them identical keeps the cache entry tied to this procedure.
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyMissPunch");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyMissPunch", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyMissPunch", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyMissPunch ", ex);
            }
        }

        public static DataTable Select_DailyMissPunch(string fromdate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_DailyMissPunch");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_DailyMissPunch", sqlParameters);
            }
            // fromdate alone selects the day; this procedure has no second bound.
            sqlParameters[0].Value = fromdate;

            try
            {
                // Same execute-and-wrap path as the range reports, but with one parameter.
                return Database.ExecuteDataTable(str, "Select_DailyMissPunch", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_DailyMissPunch ", ex);
            }
        }

        /// <summary>
        /// Raw machine data for a range, read through Select_MachinerawData. The method name and
        /// the procedure name differ, so search for the procedure string when tracing calls into
        /// the database.
        /// </summary>
        public static DataTable Select_DailyRawDataReportPrint(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MachinerawData");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MachinerawData", sqlParameters);
            }
            // fromdate fills @fordate and todate fills @todate; both must be readable as dates.
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MachinerawData", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MachinerawData ", ex);
            }
        }

        /// <summary>
        /// Calls Select_MonthlyPerformanceReport for the range. The attendance report this method
        /// is named for comes from that performance procedure.
        /// </summary>
        public static DataTable Select_monthlyAttendenceReportPrint(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyPerformanceReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyPerformanceReport", sqlParameters);
            }
            // Both bounds are written on every call, so no value from an earlier request stays in
            // the reused array.
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyPerformanceReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyPerformanceReport ", ex);
            }
        }
        /// <summary>
        /// Same shape as the monthly performance call, but it runs
        /// Select_MonthlySubPerformanceReport with its own cache entry.
        /// </summary>
        public static DataTable Select_monthlysubAttendenceReportPrint(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlySubPerformanceReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlySubPerformanceReport", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                // Returns the sub-report rows exactly as the procedure produces them; this method
                // does no filtering or shaping.
                return Database.ExecuteDataTable(str, "Select_MonthlySubPerformanceReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlySubPerformanceReport ", ex);
            }
        }
        /// <summary>
        /// Same parameters as the plain monthly sub report, but it calls the _Bravonia proc, which
        /// is cached under its own key.
        /// </summary>
        public static DataTable Select_monthlysubAttendenceReportPrintBravonia(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlySubPerformanceReport_Bravonia");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlySubPerformanceReport_Bravonia", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlySubPerformanceReport_Bravonia", sqlParameters);
            }
            catch (SqlException ex)
            {
                // The message names the _Bravonia procedure, so a logged failure points to this
                // variant and not the plain sub report.
                throw new DatabaseException("Error in Select_MonthlySubPerformanceReport_Bravonia ", ex);
            }
        }

        public static DataTable Select_MonthlyEarlydeparture(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyEarlydeparture");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyEarlydeparture", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                // The procedure decides how the two bounds are applied; this method only passes
                // them through.
                return Database.ExecuteDataTable(str, "Select_MonthlyEarlydeparture", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyEarlydeparture ", ex);
            }
        }

        /// <summary>
        /// Late-arrival rows for a date range through Select_latearrival, with the same two
        /// SmallDateTime inputs as the other range reports.
        /// </summary>
        public static DataTable Select_latearrival(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_latearrival");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_latearrival", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_latearrival", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_latearrival ", ex);
            }
        }
        /// <summary>
        /// Absent-report rows for a range, through Select_MonthlyAbsentReport.
        /// </summary>
        public static DataTable Select_MonthlyAbsentReport(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyAbsentReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyAbsentReport", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyAbsentReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyAbsentReport ", ex);
            }
        }

        /// <summary>
        /// Present-report rows for a range. The procedure and cache key are spelled
        /// Select_MonthlyPersentReport, and all three uses here must keep that exact string.
        /// </summary>
        public static DataTable Select_MonthlyPersentReport(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyPersentReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyPersentReport", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyPersentReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyPersentReport ", ex);
            }
        }

        /// <summary>
        /// Overtime summary for a range, run through Select_MonthlyOTSummary.
        /// </summary>
        public static DataTable Select_monthlysubovertimesummaryReportPrint(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyOTSummary");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyOTSummary", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyOTSummary", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyOTSummary ", ex);
            }
        }

        /// <summary>
        /// Unlike most methods here, the name has no Select_ prefix, yet it calls
        /// Select_MonthlyDeptSummaryReport. The daily department summary above uses
        /// Select_DailyDeptSummaryReport with a single date.
        /// </summary>
        public static DataTable MonthlyDeptSummaryReport(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyDeptSummaryReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyDeptSummaryReport", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyDeptSummaryReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyDeptSummaryReport ", ex);
            }
        }

        /// <summary>
        /// Machine punches between two dates through Select_DailyMachinePunch; the daily name still
        /// takes a from/to pair.
        /// </summary>
        public static DataTable Select_DailyMachinePunch(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_DailyMachinePunch");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_DailyMachinePunch", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_DailyMachinePunch", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_DailyMachinePunch ", ex);
            }
        }
        /// <summary>
        /// Uses Select_Monthly_MAchinePunch, which is a different procedure and cache key from
        /// Select_MonthlyMachinePunch further down, even though both take the same two dates.
        /// </summary>
        public static DataTable Select_Monthly_MAchinePunch(string fromdate,string todate)
        {
            string ldStrConnectionString = HttpContext.Current.Session["con"].ToString();
            // This method uses different local names from the others but the same cache contract:
            // on a hit, the array comes back and only its values are reset.
            SqlParameter[] ldSQLParams = Database.GetCacheParameter("Select_Monthly_MAchinePunch");
            if (ldSQLParams == null)
            {
                SqlParameter[] ldSQLParamsTemp =
				{
					Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                    Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
				};
                // The newly built array becomes both the local and the cached one before the
                // values are assigned.
                ldSQLParams = ldSQLParamsTemp;
                Database.CacheParameters("Select_Monthly_MAchinePunch", ldSQLParams);
            }
            ldSQLParams[0].Value = fromdate;
            ldSQLParams[1].Value = todate;
            try
            {
                // Same execution helper as the other report methods, with the arguments split
                // across lines.
                return Database.ExecuteDataTable(
                    ldStrConnectionString,
                    "Select_Monthly_MAchinePunch",
                    ldSQLParams);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_Monthly_MAchinePunch ", ex);
            }
        }

        /// <summary>
        /// Calls Select_DailyManuualPunch with a from/to range. The cache key, executed name and
        /// error text all use that exact spelling, so changing one without the others would point
        /// them at different entries or procedures.
        /// </summary>
        public static DataTable Select_DailyManualPunch(string fromdate, string todate)
        {
            string ldStrConnectionString = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] ldSQLParams = Database.GetCacheParameter("Select_DailyManuualPunch");
            if (ldSQLParams == null)
            {
                SqlParameter[] ldSQLParamsTemp =
				{
					Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                    Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
				};
                ldSQLParams = ldSQLParamsTemp;
                Database.CacheParameters("Select_DailyManuualPunch", ldSQLParams);
            }
            ldSQLParams[0].Value = fromdate;
            ldSQLParams[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(
                    ldStrConnectionString,
                    "Select_DailyManuualPunch",
                    ldSQLParams);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_DailyManuualPunch ", ex);
            }
        }


        /// <summary>
        /// Monthly machine punches via Select_MonthlyMachinePunch; see the
        /// Select_Monthly_MAchinePunch method above for a separate procedure with the same inputs.
        /// </summary>
        public static DataTable Select_MonthlyMachinePunch(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyMachinePunch");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyMachinePunch", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyMachinePunch", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyMachinePunch ", ex);
            }
        }

        /// <summary>
        /// Monthly manual punches via Select_MonthlyManualPunch, a third manual-punch procedure
        /// next to Select_ManualPunch and Select_DailyManuualPunch.
        /// </summary>
        public static DataTable Select_MonthlyManualPunch(string fromdate, string todate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_MonthlyManualPunch");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@fordate", SqlDbType.SmallDateTime, 4),
                        Database.MakeInParameter("@todate", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_MonthlyManualPunch", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;
            sqlParameters[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(str, "Select_MonthlyManualPunch", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_MonthlyManualPunch ", ex);
            }
        }

        /// <summary>Returns a DataTable with the leave details between the given dates.</summary>
        /// <param name="fromdate">The FromDate of the Leave.</param>
        /// <param name="todate">The Todate of the Leave.</param>
        public static DataTable Select_LeaveDetail(string fromdate, string todate)
        {
            // Unlike the report methods above, this procedure names its inputs @frdt and @trdt.
            // The array is therefore built and cached separately from the @fordate/@todate arrays,
            // even though the types match.
            string ldStrConnectionString = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] ldSQLParams = Database.GetCacheParameter("Select_LeaveDetail");
            if (ldSQLParams == null)
            {
                // The parameter names must match the procedure's declared names. Reusing the
                // @fordate names here would send parameters the procedure does not declare.
                SqlParameter[] ldSQLParamsTemp =
				{
					Database.MakeInParameter("@frdt", SqlDbType.SmallDateTime, 4),
					Database.MakeInParameter("@trdt", SqlDbType.SmallDateTime, 4)
				};
                ldSQLParams = ldSQLParamsTemp;
                Database.CacheParameters("Select_LeaveDetail", ldSQLParams);
            }
            // Index 0 is @frdt for the start date and index 1 is @trdt for the end date.
            ldSQLParams[0].Value = fromdate;
            ldSQLParams[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(
                    ldStrConnectionString,
                    "Select_LeaveDetail",
                    ldSQLParams);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_LeaveDetail ", ex);
            }
        }

        /// <summary>Returns a DataTable with the lunch report rows between the given dates.</summary>
        /// <param name="fromdate">The start date of the report.</param>
        /// <param name="todate">The end date of the report.</param>
        public static DataTable Select_All_Temp_Lunch_Report_Print(string fromdate, string todate)
        {
            // Lunch report rows for a range, also using the @frdt/@trdt naming rather than
            // @fordate/@todate.
            string ldStrConnectionString = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] ldSQLParams = Database.GetCacheParameter("Select_All_Temp_Lunch_Report_Print");
            if (ldSQLParams == null)
            {
                SqlParameter[] ldSQLParamsTemp =
				{
					Database.MakeInParameter("@frdt", SqlDbType.SmallDateTime, 4),
					Database.MakeInParameter("@trdt", SqlDbType.SmallDateTime, 4)
				};
                ldSQLParams = ldSQLParamsTemp;
                Database.CacheParameters("Select_All_Temp_Lunch_Report_Print", ldSQLParams);
            }
            // Both values are strings sent as SmallDateTime, like the other range methods.
            ldSQLParams[0].Value = fromdate;
            ldSQLParams[1].Value = todate;
            try
            {
                return Database.ExecuteDataTable(
                    ldStrConnectionString,
                    "Select_All_Temp_Lunch_Report_Print",
                    ldSQLParams);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_All_Temp_Lunch_Report_Print ", ex);
            }
        }

        public static DataTable Select_YearlyAbsentReport(string fromdate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_YearlyAbsentReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@Year", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_YearlyAbsentReport", sqlParameters);
            }
            // The whole date string goes into @Year; the procedure decides which year it covers.
            sqlParameters[0].Value = fromdate;

            try
            {
                return Database.ExecuteDataTable(str, "Select_YearlyAbsentReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_YearlyAbsentReport ", ex);
            }
        }

        public static DataTable Select_YearlyPresentReport(string fromdate)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_YearlyPresentReport");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@Year", SqlDbType.SmallDateTime, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_YearlyPresentReport", sqlParameters);
            }
            sqlParameters[0].Value = fromdate;

            try
            {
                return Database.ExecuteDataTable(str, "Select_YearlyPresentReport", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_YearlyPresentReport ", ex);
            }
        }

        /// <summary>
        /// Here year is an int stored in an Int parameter, so no date text is read on this path.
        /// For example, passing 2020 sends the integer 2020.
        /// </summary>
        public static DataTable Select_YearlyLeaveBal(int year)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_YearlyLeaveBal");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@Year", SqlDbType.Int, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_YearlyLeaveBal", sqlParameters);
            }
            sqlParameters[0].Value = year;

            try
            {
                return Database.ExecuteDataTable(str, "Select_YearlyLeaveBal", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_YearlyLeaveBal ", ex);
            }
        }

        public static DataTable Select_GetQuery(string qry)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_GetQuery");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@GetQry", SqlDbType.NVarChar, 1000)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_GetQuery", sqlParameters);
            }
            // The text is passed as a parameter value; what the procedure does with it is decided
            // on the server.
            sqlParameters[0].Value = qry;

            try
            {
                return Database.ExecuteDataTable(str, "Select_GetQuery", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_GetQuery ", ex);
            }
        }

        public static DataTable InsertEmpId(string qry)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("InsertEmpId");

            // If no parameters have been cached previously then create them, add to the cache
            // and assign values
            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@KeywordList", SqlDbType.NVarChar, 5000)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("InsertEmpId", sqlParameters);
            }
            sqlParameters[0].Value = qry;

            try
            {
                // Any rows the procedure returns come back as the table. If the procedure returns
                // no result set, the outcome depends on ExecuteDataTable.
                return Database.ExecuteDataTable(str, "InsertEmpId", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in InsertEmpId ", ex);
            }
        }

        // Define Machine Type
        // Select_Mst_MachineType_List
        public static DataTable SelectMst_MachineTypeList()
        {
            try
            {
                // The procedure takes no parameters, so null is passed and the cache is not
                // consulted.
                return Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Mst_MachineType_List", null);
            }
            catch (SqlException ex)
            {
                // The wrapped message adds "getting" before the procedure name, unlike the other
                // methods.
                throw new DatabaseException("Error in getting Select_Mst_MachineType_List ", ex);
            }
        }

        //Select_Mst_MachineType
        public static DataTable SelectMst_MachineType(int McTypeId)
        {
            // Looks up one machine type by its integer id through @McTypeId.
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_Mst_MachineType");


            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@McTypeId", SqlDbType.Int, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_Mst_MachineType", sqlParameters);
            }
            // The id is stored in an Int parameter, so no text conversion happens.
            sqlParameters[0].Value = McTypeId;
            try
            {
                return Database.ExecuteDataTable(str, "Select_Mst_MachineType", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_Mst_MachineType ", ex);
            }
        }

        public static int InsertTran_MachineSetup(int McTypeId, string TypeName, int PortNo, int MCNo, string IPAddress)
        {
            string str = HttpContext.Current.Session["con"].ToString();
            // The cache key is the proc name; each call gets its own copy of the cached array, so
            // two requests running this at once do not share SqlParameter objects.
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Insert_Tran_MachineSetup");

            if (sqlParameters == null)
            {
                // Five inputs followed by the @STATUS output at index 5. Keeping the output last
                // lets indexes 0 to 4 line up with the inputs assigned below.
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@McTypeId", SqlDbType.Int, 4),
						Database.MakeInParameter("@TypeName", SqlDbType.NVarChar, 50),
						Database.MakeInParameter("@PortNo", SqlDbType.Int, 4),
						Database.MakeInParameter("@MCNo", SqlDbType.Int, 4),
						Database.MakeInParameter("@IPAddress", SqlDbType.NVarChar, 20),
						Database.MakeOutParameter("@STATUS", SqlDbType.Int, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Insert_Tran_MachineSetup", sqlParameters);
            }
            // Each input is set by position: McTypeId to 0, TypeName to 1, PortNo to 2, MCNo to 3
            // and IPAddress to 4.
            sqlParameters[0].Value = McTypeId;
            // TypeName goes into an NVarChar slot declared with a length of 50, and IPAddress into
            // one declared with a length of 20.
            sqlParameters[1].Value = TypeName;
            sqlParameters[2].Value = PortNo;
            sqlParameters[3].Value = MCNo;
            sqlParameters[4].Value = IPAddress;

            try
            {
                // ExecuteNonQuery is used because the result comes from the output parameter, not
                // from returned rows.
                Database.ExecuteNonQuery(
                    str,
                    "Insert_Tran_MachineSetup",
                    sqlParameters);

                // The output is read from this same array after execution. If the procedure leaves
                // @STATUS unset, Value holds DBNull, and int.Parse throws FormatException, which
                // the catch below does not wrap.
                int status = int.Parse(sqlParameters[5].Value.ToString());
                return status;
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Insert_Tran_MachineSetup ", ex);
            }
        }

        /// <summary>
        /// Lists all machine setups; the procedure takes no parameters, so null is passed and there
        /// is no cache step.
        /// </summary>
        public static DataTable SelectTran_MachineSetupAll()
        {
            try
            {
                return Database.ExecuteDataTable(HttpContext.Current.Session["con"].ToString(), "Select_Tran_MachineSetup_All", null);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in getting Select_Tran_MachineSetup_All ", ex);
            }
        }

        //Select_Tran_MachineSetup
        public static DataTable SelectTran_MachineSetup(int MCSetupId)
        {
            // Fetches one setup by @MCSetupId. Its cache key, Select_Tran_MachineSetup, is
            // separate from the all-setups call, which caches nothing.
            string str = HttpContext.Current.Session["con"].ToString();
            SqlParameter[] sqlParameters = Database.GetCacheParameter("Select_Tran_MachineSetup");


            if (sqlParameters == null)
            {
                SqlParameter[] sqlParametersClear =
					{
						Database.MakeInParameter("@MCSetupId", SqlDbType.Int, 4)
					};
                sqlParameters = sqlParametersClear;
                Database.CacheParameters("Select_Tran_MachineSetup", sqlParameters);
            }
            // The setup id goes into index 0, the only slot in this array.
            sqlParameters[0].Value = MCSetupId;
            try
            {
                return Database.ExecuteDataTable(str, "Select_Tran_MachineSetup", sqlParameters);
            }
            catch (SqlException ex)
            {
                throw new DatabaseException("Error in Select_Tran_MachineSetup ", ex);
            }
        }
    }
}
