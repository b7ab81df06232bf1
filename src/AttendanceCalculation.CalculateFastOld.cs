/*
 * Recomputes stored daily attendance for one employee. The employee-policy row and the stored day
 * rows are each read once. Each day then picks its shift, builds a punch window, reads raw
 * punches, measures worked minutes, and sets status and minute figures. It then applies holiday,
 * leave and weekly-off rules, may send in, out or late notices, and writes its row back. Minute
 * counters and in/out punch markers are reset at the top of the loop, and dtShift and lastpunch,
 * which change during a day, are put back at its end. Both private helpers give each statement its
 * own connection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Linq;
using System.Xml.XPath;
/// <summary>
/// Summary description for AttendanceCalculation
/// </summary>
public static partial class AttendanceCalculation
{
    /// <summary>
    /// Recalculates every Tran_Attendance row that already exists for one employee between mNDate
    /// and MxDate, inclusive, and writes the results back row by row. It never inserts rows. Any
    /// exception that reaches the outer catch stops processing for the remaining days without a
    /// message, so days already written stay updated and the later ones keep their old values.
    /// </summary>
    public static void CalculateAttendanceFastoldattendancein(double eEmpId, DateTime mNDate, DateTime MxDate, string con, DataTable dtShift, DataTable dtcheckapi)
    {
        try
        {
            // dt7 keeps the table passed in for the whole run. dtShift itself is reassigned on
            // auto-shift days to a one-row lookup. Both the restore before the shift match and the
            // reset at the end of the loop copy it back from here, so each day matches against the
            // full table again.
            DataTable dt7 = dtShift;
            DateTime FirstDate = DateTime.Parse(mNDate.ToString("MM/01/yyyy"));
            DataTable dtemployee;
            TimeSpan ts;

            DateTime dtm = System.DateTime.Today;
            DataTable dt;
            DateTime ShiftBeginsMinTime = new DateTime();
            DateTime ShiftEndsMaxTime = new DateTime();
            string sq = "";

            List<string> Holidaylst = new List<string>();

            // Punch values are kept as text. Once set they hold "yyyy-MM-dd HH:mm:ss", and near
            // the end of each day they are wrapped in quotes for the SQL. Outpunch1 ends up as the
            // day's in time and Outpunch2 as its out time, saved through In1 and Out2. OutInPunch1
            // and OutInPunch2 are saved to out1 and In2 and are the lunch out and return used for
            // break deductions.
            string Outpunch1 = "null";
            string OutInPunch2 = "null";
            string OutInPunch1 = "null";
            string Outpunch2 = "null";

            // punch1 and punch2 hold the nominal shift start and end for the day, and
            // lunchstarttime and lunchendtime hold the scheduled break. All four come from the
            // shift row, not from punches. shifttimestarttime is a scratch string reused for each
            // time read from that row.
            string punch1 = "null";
            string punch2 = "null";
            string lunchstarttime = "null";
            string lunchendtime = "null";
            string shifttimestarttime = "";

            // Manual flags written to the In1Mannual, In2Mannual, Out1Mannual and Out2Mannual
            // columns. They are reset to N at the start of every day.
            string in1ma = "N";
            string in2ma = "N";

            string out1ma = "N";
            string out2ma = "N";
            // Day status written to the Status column. It starts at A and each later step can
            // replace it, so the last assignment reached wins. The steps run in this order: punch
            // status, weekly off, holiday, leave, weekly-off minimum, the AWA check and the HLA
            // check.
            string status = "A";

            // Minute figures, each written to one column. MitHour goes to HoursWorked, exchour to
            // ExcLunchHours, OTHour to OtDuration, OSHour to OsDuration, EMR to EarlyArrival,
            // EarlyDep to EarlyDeparture and EMusR to LateArrival. The two lunch values go to
            // LunchEarlyDeparture and LunchLateArrival, and TotalLoss to TotalLossHrs. OTAmt is
            // the overtime amount written to OtAmount.
            long MitHour = 0;
            long exchour = 0;
            long OTHour = 0;
            long OSHour = 0;
            double OTAmt = 0;
            long EMR = 0;
            long EarlyDep = 0;
            long EMusR = 0;
            long LunchEarlyDep = 0;
            long LunchLateArr = 0;
            long TotalLoss = 0;

            // Day credits. leaveamnt is written to both leaveamount and LeaveValue, and the others
            // go to PresentValue, AbsentValue and Holiday_Value. Wo becomes Wo_Value. A full day
            // is 1 and a half day 0.5.
            double leaveamnt = 0;
            double cexpresentamnt = 0;
            double absentamnt = 0;
            double cexHamnt = 0;

            int Wo = 0;
            int cOutWorkDuration = 0;

            string wrkshift = "";
            bool isholi = false;

            // shiftDuration is the nominal shift length in minutes. cltime, cemhour, cLmin and
            // cImin are signed differences that feed EarlyDep, EMR or EMusR and the lunch figures,
            // and bmtime is the half-day shortfall. ShiftHourMin is the total of the shift's two
            // break durations, used as the smallest lunch deduction. It is not a shift length.
            long shiftDuration = 0;
            long cltime = 0;
            long cemhour = 0;
            long cLmin = 0;
            long cImin = 0;
            long bmtime = 0;
            long ShiftHourMin = 0;
            long lunchBreak = 0;
            long shiftBreak = 0;

            bool isappe = false;
            // mispunch1 becomes the Remark column. lastpunch holds an extra SQL condition on
            // punchdatetime. It is set only on auto-shift days that follow a day with an out
            // punch, and it is appended to the aggregate, temperature and punch-list queries of
            // the window.
            string mispunch1 = "";
            string lastpunch = "";
            // empRow is 0 for the whole run, so rows read with empRow and rows read with a literal
            // 0 are the same employee row.
            int empRow = 0;

            // Temperatures at the in and out punches. They are written to in_temp and out_temp and
            // compared with the alert threshold before an e-mail is sent.
            string cehtemp1 = "";
            string cehtemp2 = "";

            #region Calculating days
            ts = MxDate - mNDate;
            double timedifference = ts.Days;
            dtm = mNDate;
            #endregion Calculating days

            // Quoted date literals, or the text null, built just before the update for
            // ShiftStartTime, ShiftEndTime, LunchStartTime, LunchEndTime, In1 and Out2. drShift is
            // the matched shift row set. It is declared outside the loop and reassigned by the
            // shift-selection steps of each day.
            string CShiftStart = "";
            string CShiftEnd = "";
            string CLunchStart = "";
            string CLunchEnd = "";
            string CPunch1 = "";
            string CPunch2 = "";
            DataRow[] drShift = null;

            #region Employee Detail Collection

            // Only an active employee whose policy and shift rows both exist is returned. With no
            // match, Rows[empRow] throws and the outer catch ends the run with nothing updated.
            query = "select a.EmailAddress,a.empid,a.empname,b.LateSettingEnable,twoshiftinaday,s1.absentonsinglePunch,"
           + "a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.phoneno,"
           + "a.CompanyId,a.DeptId, s1.shifttype as checkshift, a.DesigId,a.BranchId,a.OTimePoliceId, b.maxotsetting,b.Maxotintmonth,IgnoreOTSetting,WorkHrCalc, "
           + "Maxotintmonth,"
           + "a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,"
           + "a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,"
           + "b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,"
           + "b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,"
           + "b.OTRate,b.RequiredPunch,b.SinglePunchValue,s1.DuplidatePunchMin,s1.MaxEarlyComming,"
           + "s1.MaxLateGoing,s1.MinPresentForWO,AWAasAAA,'False'as HLAasAAA,otformula,b.OfficeTimePolicyName "
           + "from "
           + "Mst_Employee a,mst_shift s1,Mst_EmpOfficeTime b"
           + " where a.OTimePoliceId =b.OTimePoliceId and a.[Active]=1 and a.shiftid=s1.shiftid "
           + "and a.EmpId =" + eEmpId;

            // Every policy and shift setting used later is read from this one row all through the
            // loop, so changes made to those tables during a run are not seen. eEmpId is
            // concatenated as a double, so an id of 42 appears in the text as 42.
            dtemployee = Database.ExecuteTextDataTable(con, query);

            #endregion Employee Detail Collection

            // co1 serves only the read of the day rows below. Every other statement in the loop is
            // passed the connection string con rather than co1.
            using (SqlConnection co1 = new SqlConnection(con))
            {
                DataTable attt = new DataTable();
                SqlDataAdapter adatt;

                // Dates are compared as yyyyMMdd text, so both ends are inclusive whole days
                // whatever the time part. Rows come back in date order, and the lastpunch
                // carry-over relies on that.
                SqlCommand cmdatt = new SqlCommand("Select RowId,DateOffice,Shift,LeaveAmount,ShiftAttended,HOURSWORKED,OtDuration,In1,In2,out1,Out2,PresentValue,AbsentValue,Wo_Value,EarlyArrival,EarlyDeparture,LateArrival,status,Remark,Sms1,Sms2,shift,latesms1,Sms3 from  Tran_Attendance where empid =@EmpId and convert(varchar,dateoffice ,112)       between   @FromDate   and   @ToDate   order by dateoffice ", co1);
                cmdatt.Parameters.AddWithValue("@EmpId", dtemployee.Rows[empRow]["EmpId"]);
                // Both bounds are fixed-width yyyyMMdd text and are compared with style-112
                // conversions of the same width, so text order matches date order.
                cmdatt.Parameters.AddWithValue("@FromDate", mNDate.ToString("yyyyMMdd"));
                cmdatt.Parameters.AddWithValue("@ToDate", MxDate.ToString("yyyyMMdd"));
                adatt = new SqlDataAdapter(cmdatt);

                DataSet attds = new DataSet();
                // Fill opens co1 for the read and closes it again. The filled table is the only
                // list of days the loop visits, so a date with no stored attendance row is never
                // recalculated.
                adatt.Fill(attds, "Tran");

                // attt and attds.Tables["Tran"] are the same table object, so code using either
                // name reads the same rows. The punch-column update reaches RowId through the
                // second name.
                attt = attds.Tables["Tran"];

                #region Calculating Timings, SMS and Catch

                // Each day starts from fresh values so nothing carries over from the previous row.
                // The text "null" is a marker that is later written into the SQL as a NULL
                // literal.
                for (int i = 0; i <= attt.Rows.Count - 1; i++)
                {
                    Outpunch1 = "null";
                    OutInPunch2 = "null";
                    OutInPunch1 = "null";
                    Outpunch2 = "null";
                    punch1 = "null";
                    punch2 = "null";
                    lunchstarttime = "null";

                    in1ma = "N";
                    in2ma = "N";
                    out1ma = "N";
                    out2ma = "N";
                    status = "A";

                    cehtemp1 = "";
                    cehtemp2 = "";

                    exchour = 0;
                    OTHour = 0;
                    OSHour = 0;
                    OTAmt = 0;
                    EMR = 0;
                    EarlyDep = 0;
                    EMusR = 0;
                    LunchEarlyDep = 0;
                    LunchLateArr = 0;
                    TotalLoss = 0;

                    leaveamnt = 0;
                    cexpresentamnt = 0;
                    absentamnt = 0;
                    cexHamnt = 0;

                    Wo = 0;
                    cOutWorkDuration = 0;

                    shiftDuration = 0;
                    cltime = 0;
                    cemhour = 0;
                    cLmin = 0;
                    cImin = 0;
                    bmtime = 0;
                    ShiftHourMin = 0;
                    lunchBreak = 0;
                    shiftBreak = 0;
                    MitHour = 0;

                    shifttimestarttime = "";
                    mispunch1 = "";

                    if (attt.Rows.Count > 0)
                    {
                        // A blank but non-null ShiftAttended falls back to the rostered Shift. A
                        // NULL ShiftAttended becomes "" and has no fallback.
                        wrkshift = attt.Rows[i]["ShiftAttended"].ToString();
                        if (attt.Rows[i]["ShiftAttended"] != DBNull.Value && attt.Rows[i]["ShiftAttended"].ToString().Trim().Equals(""))
                        { wrkshift = attt.Rows[i]["Shift"].ToString(); }
                        // Trimming matters because the OFF, IGN and WO tests and the shift lookups
                        // compare exact text. A code with trailing spaces would otherwise fail to
                        // match OFF.
                        wrkshift = wrkshift.Trim();
                    }

                    // dtm drives every date string built for this day: the punch window, the
                    // raw-punch and previous-day lookups, the holiday and leave checks, and the
                    // weekly-off windows.
                    dtm = DateTime.Parse(attt.Rows[i]["DateOffice"].ToString());

                    #region Check Shift Attended to select Shift Detail Data Row from Branch Shift Data Table 
                    // OFF, IGN and WO days take their timing template from the first row returned
                    // by mst_shift. Without an ORDER BY, which row that is depends on the server.
                    if (wrkshift == "OFF" || wrkshift == "IGN" || wrkshift == "WO")
                    {
                        // Only OFF gets weekly-off treatment later. IGN and WO days take the
                        // normal status path with the template's timings, and IGN also skips the
                        // early, late and overtime figures of the status step.
                        if (dtShift.Rows.Count > 0)
                        {
                            DataTable dtsc = Database.ExecuteTextDataTable(con, " select  top 1 * from  mst_shift");
                            // The template's code comes from the database but is looked up in the
                            // passed-in dtShift, so it has to exist there too. An unmatched code
                            // leaves drShift empty, and the window step then throws, which ends
                            // the run. wrkshift keeps OFF, IGN or WO.
                            drShift = dtShift.Select("Shiftcode='" + dtsc.Rows[0]["Shiftcode"].ToString() + "'");
                        }
                    }
                    else if (dtShift.Rows.Count > 0)
                    {
                        try
                        {
                            // Restores the table passed in, because the auto-shift branch replaces
                            // dtShift with the result of a single-shift lookup.
                            dtShift = dt7;

                            drShift = dtShift.Select("Shiftcode='" + wrkshift + "'");
                            // DataTable.Select compares text case-insensitively unless the table's
                            // CaseSensitive is set, so a code that differs only in case still
                            // matches, and wrkshift takes the table's spelling. An unmatched code
                            // throws on drShift[0] inside this try. drShift is then empty, and the
                            // window step throws and ends the run.
                            wrkshift = drShift[0]["Shiftcode"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                    #endregion

                    int cIn = 0;
                    // A bit column reads back as True or False through ToString, so this string
                    // test matches a set flag. NULL reads as empty and takes the rostered path.
                    // The same test also chooses the punch queries and the WorkHrCalc source.
                    if (dtemployee.Rows[0]["IsAutoShift"].ToString().Trim() == "True")
                    {
                        // Builds one parameter per id so the IN list stays parameterised. Example:
                        // "3, 5" becomes @ShiftId0 and @ShiftId1, with values "3" and "5" after
                        // trimming.
                        string[] autoShiftIds = dtemployee.Rows[0]["Auto_Shifts"].ToString().Split(',');
                        string[] autoShiftNames = new string[autoShiftIds.Length];
                        SqlParameter[] autoShiftParams = new SqlParameter[autoShiftIds.Length];
                        for (int k = 0; k < autoShiftIds.Length; k++)
                        {
                            autoShiftNames[k] = "@ShiftId" + k;
                            autoShiftParams[k] = new SqlParameter(autoShiftNames[k], autoShiftIds[k].Trim());
                        }
                        DataTable dtautoShift = QueryWithParameters(con, "Select * from  Mst_shift Where ShiftId in(" + string.Join(",", autoShiftNames) + ")", autoShiftParams);

                        // Both arrays line up with the dtautoShift rows by index, which lets
                        // Array.IndexOf map the chosen start back to its row. When two auto shifts
                        // start at the same minute, IndexOf returns the first, so the earlier row
                        // wins the tie.
                        int[] workshiftbt = new int[dtautoShift.Rows.Count];
                        int[] workshiftet = new int[dtautoShift.Rows.Count];
                        int tcount = 0;
                        for (tcount = 0; tcount <= dtautoShift.Rows.Count - 1; tcount++)
                        {
                            string sta = CommonFunctions.FmtTime(dtautoShift.Rows[tcount]["StartTime"].ToString());
                            // Converts a shift start to minutes since midnight. Example: "09:30"
                            // gives 9*60+30 = 570. ClosestTo compares the first punch against
                            // these values.
                            workshiftbt[tcount] = TimeSpan.Parse(sta).Hours * 60 + TimeSpan.Parse(sta).Minutes;
                            workshiftet[tcount] = TimeSpan.Parse(sta).Hours * 60 + TimeSpan.Parse(sta).Minutes;
                        }

                        DateTime dden = dtm;
                        // dden is the previous calendar day. It is used only to find that day's
                        // stored out punch.
                        dden = dden.AddDays(-1);

                        // Finds the previous day's last out punch so that punches already used by
                        // an overnight shift are not counted again today. Formatting the time with
                        // ":59" pushes the cut-off to the end of that minute, so a punch in the
                        // same minute is also excluded. Example: Out2 06:02 gives "> 06:02:59".
                        // The resulting lastpunch filter is appended to every punch query for this
                        // day and is cleared only at the end of the loop.
                        DataTable dten = Database.ExecuteTextDataTable(con, "Select min(Out2) as Out2 from tran_Attendance  where  convert(char(10),Dateoffice,112)='" + dden.ToString("yyyyMMdd") + "'  and  Empid=" + dtemployee.Rows[empRow]["Empid"].ToString());
                        DataTable dtbinc = null;
                        // An aggregate without GROUP BY returns exactly one row, so Rows[0] exists
                        // even when the previous day has no row. A NULL there means no cut-off is
                        // applied today.
                        if (dten.Rows[0]["Out2"] != DBNull.Value)
                        {
                            try
                            {
                                DateTime dd = DateTime.Parse(dten.Rows[0]["Out2"].ToString());
                                string sstr = dd.ToString("MMM dd yyyy HH:mm:59");
                                lastpunch = "and  punchdatetime>  '" + sstr + "'";
                                dtbinc = QueryWithParameters(con, "select min(convert(char(5),punchdatetime,108)) as intime from Tran_MachineRawPunch where cardno =@CardNo and  convert(char(10),punchdatetime,112) ='" + dtm.Date.ToString("yyyyMMdd") + "'  and  punchdatetime >'" + sstr + "'", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));
                            }
                            catch (Exception)
                            {
                                // Reached when the previous Out2 cannot be parsed or when the
                                // filtered query fails. If only the query failed, lastpunch has
                                // already been set and still filters today's window queries,
                                // although cIn ignores it.
                                dtbinc = QueryWithParameters(con, "select min(convert(char(5),punchdatetime,108)) as intime from Tran_MachineRawPunch where cardno =@CardNo and convert(char(10),punchdatetime,112) ='" + dtm.Date.ToString("yyyyMMdd") + "'", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));
                            }
                        }
                        else
                        {
                            dtbinc = QueryWithParameters(con, "select min(convert(char(5),punchdatetime,108)) as intime from Tran_MachineRawPunch where cardno =@CardNo and convert(char(10),punchdatetime,112) ='" + dtm.Date.ToString("yyyyMMdd") + "'", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));
                        }
                        // MIN over no rows returns NULL, which ToString turns into "". The length
                        // check therefore means no punch today, and cIn stays 0, which is
                        // midnight.
                        if (dtbinc.Rows.Count > 0 && dtbinc.Rows[0]["intime"].ToString().Length > 1)
                        {
                            cIn = TimeSpan.Parse(dtbinc.Rows[0]["intime"].ToString()).Hours * 60 + TimeSpan.Parse(dtbinc.Rows[0]["intime"].ToString()).Minutes;
                        }

                        Outpunch1 = "null";
                        OutInPunch1 = "null";
                        try
                        {
                            if (wrkshift.Trim() == "OFF")
                            {
                                // Chooses the auto shift whose start time is nearest the first
                                // punch. Example: starts at 360, 540 and 840 minutes with a first
                                // punch at 550 gives 540, the 09:00 shift. On an OFF day the shift
                                // code is not copied into wrkshift, so the day stays OFF and only
                                // the timings come from the nearest shift.
                                int closest = ClosestTo(workshiftbt, cIn);
                                int ind = Array.IndexOf(workshiftbt, closest);
                                string nearestShift = dtautoShift.Rows[ind]["ShiftCode"].ToString();
                                dtShift = QueryWithParameters(con, "select * from mst_shift where Shiftcode =@ShiftCode", new SqlParameter("@ShiftCode", nearestShift.Trim()));
                                drShift = dtShift.Select("Shiftcode='" + nearestShift + "'");
                            }
                            else
                            {
                                // On a normal day the nearest auto shift replaces the rostered
                                // shift code. If the lookup fails, the catch reloads the rostered
                                // shift by its own code.
                                try
                                {
                                    int closest = ClosestTo(workshiftbt, cIn);
                                    int ind = Array.IndexOf(workshiftbt, closest);
                                    string nearestShift = dtautoShift.Rows[ind]["ShiftCode"].ToString();
                                    dtShift = QueryWithParameters(con, "select * from mst_shift where Shiftcode =@ShiftCode", new SqlParameter("@ShiftCode", nearestShift));
                                    wrkshift = nearestShift.Trim();
                                    drShift = dtShift.Select("Shiftcode='" + nearestShift + "'");
                                }
                                catch (Exception)
                                {
                                    // The rostered code is queried as it stands. If no shift row
                                    // has that code, dtShift is empty and the window step is
                                    // skipped, so punch1 and punch2 stay null for the day.
                                    dtShift = QueryWithParameters(con, "select * from mst_shift where Shiftcode =@ShiftCode", new SqlParameter("@ShiftCode", wrkshift));
                                    drShift = dtShift.Select("Shiftcode='" + wrkshift + "'");
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    #region Calculate Shift Start End Time by adding Constraints
                    // With an empty shift table this whole block is skipped. punch1, punch2 and
                    // lunchstarttime stay null, and the window bounds keep the previous day's
                    // values, or DateTime.MinValue on the first day. A later step that slices
                    // punch1 as date text then throws on a non-OFF day and ends the run.
                    if (dtShift.Rows.Count > 0)
                    {
                        // Each time read from drShift goes through FmtTime before it is joined to
                        // the date and parsed. The raw numeric StartTime and EndTime are compared
                        // directly only for the overnight test.
                        shifttimestarttime = CommonFunctions.FmtTime(drShift[0]["StartTime"].ToString());

                        string strstart = dtm.Date.ToString("yyyy-MM-dd") + " " + shifttimestarttime;

                        ShiftBeginsMinTime = DateTime.Parse(strstart);
                        // punch1 keeps the nominal start text, and only ShiftBeginsMinTime is
                        // widened. Early arrival, late arrival, the half-day shortfall, filled-in
                        // punches and the saved ShiftStartTime all use punch1.
                        punch1 = strstart;

                        shifttimestarttime = CommonFunctions.FmtTime(drShift[0]["MaxEarlyComming"].ToString());

                        // Opens the punch window before the shift start by MaxEarlyComming.
                        // Example: start 09:00 with 02:00 gives 07:00. Substring(0,2) and (3,2)
                        // expect FmtTime to return a two-digit "HH:mm".
                        ShiftBeginsMinTime = ShiftBeginsMinTime.AddHours(-Double.Parse(shifttimestarttime.Trim().Substring(0, 2)));

                        ShiftBeginsMinTime = ShiftBeginsMinTime.AddMinutes(-double.Parse(shifttimestarttime.Trim().Substring(3, 2)));

                        shifttimestarttime = CommonFunctions.FmtTime(drShift[0]["EndTime"].ToString());

                        string strend = dtm.Date.ToString("yyyy-MM-dd") + " " + shifttimestarttime;

                        ShiftEndsMaxTime = DateTime.Parse(strend);

                        // The start and end are stored as numbers, so an end lower than the start
                        // means an overnight shift. Example: 22.00 to 06.00 makes the end fall on
                        // the next day.
                        if (decimal.Parse(drShift[0]["EndTime"].ToString()) < decimal.Parse(drShift[0]["StartTime"].ToString()))
                        {
                            ShiftEndsMaxTime = ShiftEndsMaxTime.AddDays(1);
                        }

                        // punch2 holds the nominal shift end before the MaxLateGoing allowance is
                        // added. Late, early and overtime figures are measured from this nominal
                        // end.
                        punch2 = ShiftEndsMaxTime.ToString("yyyy-MM-dd HH:mm:ss");

                        shifttimestarttime = CommonFunctions.FmtTime(drShift[0]["MaxLateGoing"].ToString());

                        // Extends the window past the shift end by MaxLateGoing. Example: an 18:00
                        // end with 03:00 gives a window end of 21:00 while punch2 stays at 18:00,
                        // so a punch at 20:30 still counts as the day's out time.
                        ShiftEndsMaxTime = ShiftEndsMaxTime.AddHours(Double.Parse(shifttimestarttime.Trim().Substring(0, 2)));

                        ShiftEndsMaxTime = ShiftEndsMaxTime.AddMinutes(double.Parse(shifttimestarttime.Trim().Substring(3, 2)));

                        // Keeps the window end after its start when the allowance still leaves the
                        // end before the opening time.
                        if (ShiftEndsMaxTime < ShiftBeginsMinTime)
                        {
                            ShiftEndsMaxTime = ShiftEndsMaxTime.AddDays(1);
                        }

                        // Break times come from Break1Begun and Break1End only. Break2 adds just
                        // its duration to ShiftHourMin. Both break times are placed on the row's
                        // own date.
                        shifttimestarttime = CommonFunctions.FmtTime(drShift[0]["Break1Begun"].ToString());

                        lunchstarttime = dtm.Date.ToString("yyyy-MM-dd") + " " + shifttimestarttime;

                        shifttimestarttime = CommonFunctions.FmtTime(drShift[0]["Break1End"].ToString());

                        lunchendtime = dtm.Date.ToString("yyyy-MM-dd") + " " + shifttimestarttime;

                        // A break that crosses midnight ends on the following day.
                        if (decimal.Parse(drShift[0]["Break1End"].ToString()) < decimal.Parse(drShift[0]["Break1Begun"].ToString()))
                        {
                            lunchendtime = DateTime.Parse(lunchendtime).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        // VB DateDiff in minutes counts minute boundaries crossed, so seconds are
                        // ignored.
                        lunchBreak = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(lunchstarttime), DateTime.Parse(lunchendtime), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);

                        // shiftBreak keeps the scheduled break length because lunchBreak can later
                        // be replaced by a measured break, and the excess-lunch figure compares
                        // the two. Example: a 13:00 to 13:30 break gives 30.
                        shiftBreak = lunchBreak;

                        // The total of both break durations is the smallest lunch deduction made
                        // when in and out lunch punches exist.
                        ShiftHourMin = CommonFunctions.GetTotMin(drShift[0]["Break1Duration"].ToString().Trim());
                        ShiftHourMin = ShiftHourMin + CommonFunctions.GetTotMin(drShift[0]["Break2Duration"].ToString().Trim());

                        // Nominal shift length in minutes, start to end with no allowances. OT
                        // formula 2 uses it.
                        shiftDuration = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(punch1), DateTime.Parse(punch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                    }
                    #endregion

                    #region Getting Punches

                    dt = null;
                    DataTable get_pu = null;

                    if (dtemployee.Rows[0]["IsAutoShift"].ToString().Trim() == "True")
                    {
                        // An aggregate over an empty window still returns one row, with NULL
                        // intime and outtime. The punch checks below test for that NULL rather
                        // than for the row count.
                        dt = QueryWithParameters(con, "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1 from Tran_MachineRawPunch where cardno =@CardNo and  punchdatetime between '" + ShiftBeginsMinTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + ShiftEndsMaxTime.ToString("MMM dd yyyy HH:mm:ss") + "'  " + lastpunch, new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));

                        // Temperature readings inside the window, in punch order and only where
                        // temp is not empty. The first reading becomes the in temperature and the
                        // last the out temperature.
                        get_pu = QueryWithParameters(con, "select  temp from Tran_MachineRawPunch where cardno =@CardNo and  punchdatetime between '" + ShiftBeginsMinTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + ShiftEndsMaxTime.ToString("MMM dd yyyy HH:mm:ss") + "'  " + lastpunch + "  and len(temp)>0 order by punchdatetime  ", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));
                    }
                    else
                    {
                        dt = QueryWithParameters(con, "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1 from Tran_MachineRawPunch where cardno =@CardNo and punchdatetime between '" + ShiftBeginsMinTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + ShiftEndsMaxTime.ToString("MMM dd yyyy HH:mm:ss") + "'  " + lastpunch, new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));

                        get_pu = QueryWithParameters(con, "select  temp from Tran_MachineRawPunch where cardno =@CardNo and  punchdatetime between '" + ShiftBeginsMinTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + ShiftEndsMaxTime.ToString("MMM dd yyyy HH:mm:ss") + "'  " + lastpunch + "  and len(temp)>0 order by punchdatetime  ", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));
                    }

                    // sq gathers the day's distinct punch times, each followed by a space, for
                    // allpunchs in the final update. Example: punches at 09:00, 13:00 and 18:02
                    // give "09:00 13:00 18:02 ". It stays empty when the window has no punch.
                    sq = "";
                    try
                    {
                        // The punch-column update runs only when the window holds at least one
                        // punch. A day with none keeps the punch columns it had stored.
                        if (dt.Rows[0]["intime"] != DBNull.Value)
                        {
                            // Stores the distinct HH:mm punch times of the window in
                            // Punch1..Punch16 and collects them all in sq for allpunchs. With more
                            // than 16 times, Punch1..Punch15 take the first fifteen and Punch16
                            // takes the last. Example: 20 times gives Punch16 = the 20th, and
                            // times 16 to 19 are dropped from the columns but kept in sq.
                            DataTable dts = QueryWithParameters(con, "select  Distinct  convert(char(5),punchdatetime,108) as  punchdatetime1   from Tran_MachineRawPunch where cardno =@CardNo and punchdatetime between '" + ShiftBeginsMinTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + ShiftEndsMaxTime.ToString("MMM dd yyyy HH:mm:ss") + "'  " + lastpunch + " order by   convert(char(5),punchdatetime,108)", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));

                            string q = "";
                            if (dts.Rows.Count > 0)
                            {
                                q = "Update Tran_Attendance Set ";
                                for (int i1 = 0; i1 <= dts.Rows.Count - 1; i1++)
                                {
                                    sq = sq + dts.Rows[i1]["punchdatetime1"].ToString() + " ";
                                    if (dts.Rows.Count > 16)
                                    {
                                        if (i1 < 15)
                                        {
                                            q = q + " punch" + (i1 + 1) + "='" + dts.Rows[i1]["punchdatetime1"].ToString() + "',";
                                        }
                                        else if (i1 == 15)
                                        {
                                            q = q + " punch" + (i1 + 1) + "='" + dts.Rows[dts.Rows.Count - 1]["punchdatetime1"].ToString() + "',";
                                        }
                                    }
                                    else
                                    {
                                        if (i1 < 16)
                                        {
                                            q = q + " punch" + (i1 + 1) + "='" + dts.Rows[i1]["punchdatetime1"].ToString() + "',";
                                        }
                                    }
                                }
                            }

                            try
                            {
                                // Removes the trailing comma. When no times were found, q is
                                // empty, Remove throws, and the catch skips the update, so the old
                                // punch columns stay.
                                q = q.Remove(q.Length - 1, 1);

                                // Example: with 09:00 and 18:02 the statement reads Set
                                // punch1='09:00', punch2='18:02' where RowId= followed by the row
                                // id. Columns beyond the day's count are not listed, so they keep
                                // whatever they held before.
                                q = q + "  where RowId=" + attds.Tables["Tran"].Rows[i]["RowId"];

                                // When WorkHrCalc is 1, the pairing step below clears all sixteen
                                // columns and writes full date-times, replacing what this update
                                // wrote.
                                Database.ExecuteText(con, q);
                            }
                            catch (Exception)
                            { }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Reads the first four characters of the stored temperature as Celsius and
                    // converts them to Fahrenheit. Example: "36.6" gives 36.6*9/5+32 = 97.88,
                    // stored as "97.88 F". With one reading only the in temperature is set. With
                    // several, the first and last readings are used. Text the parse cannot handle
                    // leaves the value as read.
                    if (get_pu.Rows.Count > 0)
                    {
                        try
                        {
                            if (get_pu.Rows.Count == 1)
                            {
                                cehtemp1 = get_pu.Rows[0]["temp"].ToString();
                                cehtemp2 = "";
                                if (cehtemp1.Length >= 2)
                                {
                                    string su = cehtemp1.Trim().Substring(0, 4);

                                    double re = double.Parse(su);

                                    double fahrenheit = ((re * 9) / 5) + 32;

                                    string rt = fahrenheit.ToString();
                                    cehtemp1 = rt + " F";
                                }
                            }

                            if (get_pu.Rows.Count > 1)
                            {
                                cehtemp1 = get_pu.Rows[0]["temp"].ToString();
                                if (cehtemp1.Length > 2)
                                {
                                    // If the first reading cannot be converted, the exception
                                    // skips the rest of this block, and cehtemp2 stays empty for
                                    // the day.
                                    string su = cehtemp1.Trim().Substring(0, 4);

                                    double re = double.Parse(su);

                                    double fahrenheit = ((re * 9) / 5) + 32;

                                    string rt = fahrenheit.ToString();
                                    cehtemp1 = rt + " F";
                                }

                                cehtemp2 = get_pu.Rows[get_pu.Rows.Count - 1]["temp"].ToString();
                                if (cehtemp2.Length > 2)
                                {
                                    string su = cehtemp2.Trim().Substring(0, 4);

                                    double re = double.Parse(su);

                                    double fahrenheit = ((re * 9) / 5) + 32;

                                    string rt = fahrenheit.ToString();
                                    cehtemp2 = rt + " F";
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    #endregion

                    #region When Punch is found

                    // intime and outtime are the first and last punch inside the shift window. A
                    // single punch, or two punches no further apart than DuplidatePunchMin, leaves
                    // only an in punch and marks the day "Mis Punch".
                    if (dt.Rows[0]["intime"] != DBNull.Value)
                    {
                        isappe = true;

                        // Outpunch1 is the first punch in the window, reformatted to yyyy-MM-dd
                        // HH:mm:ss. The time-of-day slices below take Substring(11, 5), which
                        // relies on that layout and drops the seconds.
                        Outpunch1 = DateTime.Parse(dt.Rows[0]["intime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                        if (DateTime.Parse(dt.Rows[0]["intime"].ToString()) != DateTime.Parse(dt.Rows[0]["outtime"].ToString()))
                        {
                            OutInPunch1 = DateTime.Parse(dt.Rows[0]["outtime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                            TimeSpan firstPunchTime = TimeSpan.Parse(Outpunch1.Substring(11, 5));
                            TimeSpan lastPunchTime = TimeSpan.Parse(OutInPunch1.Substring(11, 5));

                            // Compares time of day only. When the last punch falls on an earlier
                            // clock time than the first, as after midnight, the duplicate check is
                            // skipped and both punches are kept.
                            if (!(lastPunchTime < firstPunchTime))
                            {
                                // DuplidatePunchMin is stored with a dot as separator. Example:
                                // "0.05" becomes "0:05", which is 5 minutes, so in 09:00 and out
                                // 09:04 counts as one punch.
                                string duplicated = dtemployee.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":");
                                // This threshold comes from the rostered shift joined into the
                                // employee query, even when an auto shift was chosen. The pairing
                                // method reads its own value from the day's shift instead.
                                TimeSpan Time = TimeSpan.Parse(duplicated);
                                int iMin = Time.Hours * 60 + Time.Minutes;

                                int IIn = firstPunchTime.Hours * 60 + firstPunchTime.Minutes;

                                int IOut = lastPunchTime.Hours * 60 + lastPunchTime.Minutes;

                                // Differences are whole minutes of clock time. Example: with a
                                // 5-minute setting, punches at 09:00:50 and 09:05:10 give 5, so
                                // the out punch is dropped and the day keeps only its in punch.
                                if ((IOut - IIn) <= iMin)
                                {
                                    OutInPunch1 = "null";
                                    mispunch1 = "Mis Punch";
                                }
                            }
                        }
                        else
                        {
                            OutInPunch1 = "null";

                            mispunch1 = "Mis Punch";
                        }
                    }

                    // Moves the out time into Outpunch2, the field the status, overtime and save
                    // steps read as the day's final punch.
                    if (Outpunch2 == "null" && OutInPunch1 != "null" && OutInPunch2 == "null")
                    {
                        Outpunch2 = OutInPunch1;
                        OutInPunch1 = "null";
                    }
                    #endregion

                    int lunchDeduct = 0;
                    DataTable dtbak = null;
                    string wrktype = "";

                    // WorkHrCalc chooses how worked minutes are counted: "1" adds up paired
                    // punches, "2" takes first to last, and "3" takes first to last minus the
                    // lunch length. An auto-shift employee uses the value from the shift, and
                    // everyone else uses the value from the office-time policy.
                    dtbak = QueryWithParameters(con, "select  WorkHrCalc,DuplidatePunchMin  from    mst_shift  where  ShiftCode=@ShiftCode", new SqlParameter("@ShiftCode", wrkshift.Trim()));
                    if (dtemployee.Rows[0]["IsAutoShift"].ToString().Trim() == "True")
                    {
                        // If the day's shift code has no row, wrktype stays empty. None of the
                        // three methods then runs, and MitHour stays 0 unless the weekly-off or
                        // holiday step measures it. Any WorkHrCalc value other than 1, 2 or 3 has
                        // the same effect.
                        if (dtbak.Rows.Count > 0)
                        {
                            wrktype = dtbak.Rows[0]["WorkHrCalc"].ToString();
                        }
                    }
                    else
                    {
                        // For a rostered employee the policy's method applies to every shift the
                        // employee works.
                        wrktype = dtemployee.Rows[0]["WorkHrCalc"].ToString();
                    }

                    if (wrktype == "1")
                    {
                        #region WorkHrCalc

                        try
                        {
                            long rh = 0;

                            // Unlike the other window queries, this one has no lastpunch filter.
                            // On auto-shift days, punches at or before the previous day's out time
                            // are therefore still paired.
                            DataTable dt1 = QueryWithParameters(con, "select punchdatetime  from Tran_MachineRawPunch where cardno =@CardNo and punchdatetime between '" + ShiftBeginsMinTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + ShiftEndsMaxTime.ToString("MMM dd yyyy HH:mm:ss") + "' Order by  punchdatetime ", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));
                            if (dt1.Rows.Count > 0)
                            {
                                string sqpupdate = "NULL";
                                // Clears all sixteen punch columns before the pairs below rewrite
                                // them, so no pair left over from an earlier run remains.
                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch1=" + sqpupdate + ",Punch2=" + sqpupdate + " ,Punch3=" + sqpupdate + " ,Punch4=" + sqpupdate + ",Punch5=" + sqpupdate + " ,Punch6=" + sqpupdate + ",Punch7=" + sqpupdate + ",Punch8=" + sqpupdate + "  ,Punch9=" + sqpupdate + ",Punch10=" + sqpupdate + " ,Punch11=" + sqpupdate + " ,Punch12=" + sqpupdate + " ,Punch13=" + sqpupdate + ",Punch14=" + sqpupdate + " ,Punch15=" + sqpupdate + " ,Punch16=" + sqpupdate + "        where RowId=" + attt.Rows[i]["RowId"]);

                                if (dt1.Rows.Count >= 2)
                                {
                                    // Adds up worked minutes pair by pair: punches 0-1, 2-3 and so
                                    // on. When the second punch of a pair is closer than
                                    // DuplidatePunchMin to the first, it is treated as a repeat,
                                    // the pair runs to the following punch instead, and the extra
                                    // j++ skips it. Example: with 09:00, 09:02, 13:00 and a
                                    // 5-minute window, the pair is 09:00-13:00, giving 240
                                    // minutes.
                                    for (int j = 0; j < dt1.Rows.Count - 1; j = j + 2)
                                    {
                                        // Only whole pairs count, because the loop stops before a
                                        // final unpaired punch. Example: 09:00, 13:00 and 14:00
                                        // with a 5-minute setting give one pair of 240 minutes,
                                        // and 14:00 adds nothing. For a rostered employee dtbak
                                        // can be empty. Rows[0] then throws, the catch skips the
                                        // rest, and MitHour stays 0.
                                        string duplicated = dtbak.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":");

                                        TimeSpan start = TimeSpan.Parse(DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("HH:mm:ss"));
                                        TimeSpan last = new TimeSpan();
                                        if (j != dt1.Rows.Count - 1)
                                        {
                                            last = TimeSpan.Parse(DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("HH:mm:ss"));
                                        }
                                        TimeSpan Time = TimeSpan.Parse(duplicated);
                                        int dupMin = Time.Hours * 60 + Time.Minutes;

                                        int start1 = start.Hours * 60 + start.Minutes;

                                        int last1 = last.Hours * 60 + last.Minutes;

                                        // A pair is merged only when the gap is positive, shorter
                                        // than the setting, and a third punch exists. Example:
                                        // with just 09:00 and 09:02 there is no third punch, so
                                        // the pair counts 2 minutes. A gap that crosses midnight
                                        // reads as negative clock time and is never merged.
                                        if ((last1 - start1) < dupMin && (last1 - start1) > 0 && j + 2 < dt1.Rows.Count)
                                        {
                                            rh = rh + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), DateTime.Parse(DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);

                                            // Pairs map to columns by j: 0 to Punch1 and Punch2, 2
                                            // to Punch3 and Punch4, and so on up to 14 for Punch15
                                            // and Punch16. After a merged pair j becomes odd, so
                                            // later pairs still add to rh but match none of these
                                            // writes. Pairs past j = 14 are counted without being
                                            // stored.
                                            if (j == 0)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch1='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch2='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 2)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch3='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch4='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 4)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch5='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch6='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 6)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch7='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch8='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 8)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch9='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch10='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 10)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch11='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch12='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 12)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch13='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch14='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 14)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch15='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch16='" + DateTime.Parse(dt1.Rows[j + 2]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            // Together with the loop's j += 2 this advances j by
                                            // three, so the next pair starts just after the punch
                                            // used as this pair's end.
                                            j++;
                                        }
                                        else
                                        {
                                            rh = rh + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), DateTime.Parse(DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);

                                            if (j == 0)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch1='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch2='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 2)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch3='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch4='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 4)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch5='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch6='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 6)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch7='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch8='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 8)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch9='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch10='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 10)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch11='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch12='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 12)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch13='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch14='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                            if (j == 14)
                                            {
                                                Database.ExecuteText(con, "Update Tran_Attendance Set Punch15='" + DateTime.Parse(dt1.Rows[j]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "', Punch16='" + DateTime.Parse(dt1.Rows[j + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                            }
                                        }
                                    }
                                }
                                // A lone punch is stored in Punch1 and adds no minutes.
                                if (dt1.Rows.Count == 1)
                                {
                                    Database.ExecuteText(con, "Update Tran_Attendance Set Punch1='" + DateTime.Parse(dt1.Rows[0]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + attt.Rows[i]["RowId"]);
                                }
                            }

                            // MitHour is assigned only after the loop. If anything in the pairing
                            // throws, the catch leaves MitHour at 0 rather than a partial sum,
                            // while punch columns already written stay written.
                            MitHour = rh;

                            MitHour = MitHour + lunchDeduct;
                        }
                        catch (Exception)
                        { }
                        #endregion
                    }

                    if (wrktype == "3")
                    {
                        #region Method-3

                        // Without an out punch MitHour stays 0. The lunch slices below still run
                        // and need lunchstarttime and lunchendtime as date-time text, which they
                        // hold only when the shift row was found.
                        if (Outpunch2 != "null")
                        {
                            try
                            {
                                MitHour = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(Outpunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                            }
                            catch (Exception) { }
                        }
                        // Lunch length is taken from the times of day only. Example: 13:00-13:30
                        // gives 30. It is deducted only when more than that was worked, so a short
                        // day never goes negative from this step.
                        TimeSpan ts1 = TimeSpan.Parse(lunchstarttime.Substring(11, 5));
                        TimeSpan ts2 = TimeSpan.Parse(lunchendtime.Substring(11, 5));
                        ts = ts2.Subtract(ts1);
                        // Negative spans are possible here. A break from 23:30 to 00:30 gives -23
                        // hours, so lunchDeduct is -1380 and the check below deducts nothing.
                        lunchDeduct = ts.Hours * 60 + ts.Minutes;

                        if (MitHour > lunchDeduct && lunchDeduct > 0)
                        {
                            MitHour = MitHour - lunchDeduct;
                        }

                        #endregion
                    }

                    if (wrktype == "2")
                    {
                        #region Method-2
                        if (Outpunch2 != "null")
                        {
                            try
                            {
                                // Counts first punch to last punch with no lunch deduction.
                                // Example: 09:05 to 18:10 gives 545 minutes.
                                MitHour = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(Outpunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                            }
                            catch (Exception) { }
                        }
                        #endregion
                    }

                    #region Status Allocation
                    if (wrkshift == "OFF")
                    {
                        Wo = 1;
                        // This sets status and Wo for the status step only. The weekly-off step
                        // further down sets them again, and the minimum-presence and AWA checks
                        // can still turn the day into an absence.
                        status = "WO";
                        if (Outpunch1 != "null")
                        {
                            status = "POW";
                            if (Outpunch2 != "null")
                            {
                                // When an out punch exists, an OFF day's worked minutes are first
                                // to last punch, replacing whatever the chosen method produced.
                                MitHour = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(Outpunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                if (OutInPunch2 != "null")
                                {
                                    lunchBreak = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(OutInPunch1), DateTime.Parse(OutInPunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                    if (lunchBreak < ShiftHourMin)
                                    {
                                        lunchBreak = ShiftHourMin;
                                    }
                                    MitHour = MitHour - lunchBreak;
                                }
                            }
                        }
                    }
                    else
                    {
                        // RequiredPunch 0 or 1 fills missing punches with the nominal shift times,
                        // so a day with no punch or one punch still gets both ends. A lone punch
                        // after the nominal end is taken as the out punch, and the shift start
                        // becomes the in punch.
                        if (dtemployee.Rows[empRow]["Requiredpunch"].ToString().Trim().Equals("0") || dtemployee.Rows[empRow]["Requiredpunch"].ToString().Trim().Equals("1"))
                        {
                            // These fills happen after worked minutes were measured, so MitHour
                            // still counts only real punches. The filled times feed the early,
                            // late and overtime comparisons and the saved In1 and Out2. Because
                            // Outpunch1 is no longer null afterwards, the leave lookup, the
                            // holiday POH branch and the in notice treat the day as punched.
                            if (Outpunch1 == "null")
                            {
                                Outpunch1 = punch1;
                                Outpunch2 = punch2;
                            }

                            if (Outpunch1 != "null" && Outpunch2 == "null")
                            {
                                // Example: with a 09:00 to 18:00 shift, a single punch at 18:30
                                // gives In1 09:00 and Out2 18:30. A single punch at 09:10 gives
                                // In1 09:10 and Out2 18:00.
                                if (DateTime.Parse(Outpunch1) > DateTime.Parse(punch2))
                                {
                                    Outpunch2 = Outpunch1;
                                    Outpunch1 = punch1;
                                }
                                else
                                {
                                    Outpunch2 = punch2;
                                }
                            }
                        }
                        if (Outpunch1 != "null")
                        {
                            // Single Punch
                            if (Outpunch1 != "null" && Outpunch2 == "null")
                            {
                                EMR = 0;
                                // Provisional values for a single punch. The threshold block and
                                // the absentonsinglePunch rule below replace them.
                                status = "P";
                                cexpresentamnt = 1;
                                absentamnt = 0;

                                long singleDiff = 0;
                                if (wrkshift != "IGN" || wrkshift != "OFF")
                                {
                                    // A positive difference means arrival before the shift start,
                                    // counted as early arrival. A negative difference larger than
                                    // LateHour counts as late minutes. Example: start 09:00, punch
                                    // 09:20, LateHour 15 gives 20 late minutes.
                                    singleDiff = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(punch1), Microsoft.VisualBasic.FirstDayOfWeek.Monday, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                    if (singleDiff > 0)
                                    {
                                        EMR = singleDiff;
                                    }
                                    else if (Math.Abs(singleDiff) > CommonFunctions.GetTotMin(dtemployee.Rows[0]["LateHour"].ToString()))
                                    {
                                        EMusR = Math.Abs(singleDiff);
                                    }
                                }
                            }

                            if (Outpunch2 != "null" && Outpunch1 != "null")
                            {
                                // Example: a 09:00 start and a first punch at 08:45 give 15
                                // minutes of early arrival. A later first punch gives a negative
                                // value and leaves EMR at 0.
                                long earlyDiff = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(punch1), Microsoft.VisualBasic.FirstDayOfWeek.Monday, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                if (earlyDiff > 0)
                                {
                                    EMR = earlyDiff;
                                }

                                if (OutInPunch2 != "null")
                                {
                                    lunchBreak = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(OutInPunch1), DateTime.Parse(OutInPunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                    if (lunchBreak < ShiftHourMin)
                                    {
                                        lunchBreak = ShiftHourMin;
                                    }
                                    MitHour = MitHour - lunchBreak;
                                }
                            }

                            // Both the half-day threshold and the absent threshold come from
                            // HalfDayAbsentHour, because tempval2 is overwritten by tempval3. The
                            // checks run in the order P, then P/2, then A, and the last one that
                            // matches wins. Example: PresentDuration 08.00 = 480,
                            // HalfDayAbsentHour 04.00 = 240. Then 500 minutes gives P, 300 gives
                            // P/2, and 200 gives A.
                            try
                            {
                                // If any of the three values fails to parse, the catch leaves the
                                // status as it was: P for a single punch, A otherwise.
                                string tempval1 = dtemployee.Rows[0]["PresentDuration"].ToString();
                                string tempval2 = dtemployee.Rows[0]["HalfDayWorkHour"].ToString();
                                string tempval3 = dtemployee.Rows[0]["HalfDayAbsentHour"].ToString();

                                tempval2 = tempval3;
                                // The dot is read as an hours-to-minutes separator. A stored 8.5
                                // therefore becomes 8:5 and parses as 8 hours 5 minutes, which is
                                // 485 minutes, not eight and a half hours.
                                tempval2 = tempval2.Replace(".", ":");
                                tempval3 = tempval3.Replace(".", ":");
                                tempval1 = tempval1.Replace(".", ":");
                                TimeSpan tshalf = TimeSpan.Parse(tempval2);
                                int presentam = 0;
                                TimeSpan tsx = TimeSpan.Parse(tempval3);
                                presentam = tsx.Hours * 60 + tsx.Minutes;
                                int werhalfhour = tshalf.Hours * 60 + tshalf.Minutes;
                                TimeSpan tspresent = TimeSpan.Parse(tempval1);
                                int daypresenthour = tspresent.Hours * 60 + tspresent.Minutes;

                                if (MitHour >= daypresenthour && wrkshift != "OFF")
                                {
                                    status = "P";
                                    cexpresentamnt = 1;
                                    absentamnt = 0;
                                }

                                if (MitHour < daypresenthour && daypresenthour >= werhalfhour && werhalfhour >= 0 && wrkshift != "OFF")
                                {
                                    status = "P/2";
                                    cexpresentamnt = 0.50;
                                    absentamnt = 0.50;
                                }

                                if (MitHour < presentam && wrkshift != "OFF")
                                {
                                    status = "A";
                                    cexpresentamnt = 0;
                                    absentamnt = 1;
                                }

                                if (status == "A")
                                {
                                    mispunch1 = "";
                                }
                            }
                            catch (Exception)
                            {
                            }

                            // absentonsinglePunch decides a single-punch day: "1" means absent,
                            // "2" means a half day, and any other value means present with the
                            // remark "MIS". This runs after the worked-minute thresholds and
                            // overrides them.
                            if (Outpunch1 != "null" && Outpunch2 == "null")
                            {
                                // This setting is read from the rostered shift in the employee
                                // query, even on days when an auto shift was chosen.
                                if (dtemployee.Rows[0]["absentonsinglePunch"].ToString() == "1")
                                {
                                    cexpresentamnt = 0;
                                    absentamnt = 1;
                                    status = "A";
                                    mispunch1 = "Due to Single Punch";
                                }
                                else if (dtemployee.Rows[0]["absentonsinglePunch"].ToString() == "2")
                                {
                                    cexpresentamnt = 0.50;
                                    absentamnt = 0.50;
                                    status = "P/2";
                                    mispunch1 = "Due to Single Punch";
                                }
                                else
                                {
                                    EMR = 0;
                                    status = "P";
                                    mispunch1 = "MIS";
                                    cexpresentamnt = 1;
                                    absentamnt = 0;
                                }
                                long exDiff = 0;
                                if (wrkshift != "IGN")
                                {
                                    // The late minutes set here are recalculated further down from
                                    // times of day whenever a punch exists. That later step
                                    // decides LateArrival unless its parsing fails.
                                    exDiff = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(punch1), Microsoft.VisualBasic.FirstDayOfWeek.Monday, Microsoft.VisualBasic.FirstWeekOfYear.System);

                                    if (exDiff > 0)
                                    {
                                        EMR = exDiff;
                                    }
                                    else if (Math.Abs(exDiff) > CommonFunctions.GetTotMin(dtemployee.Rows[0]["LateHour"].ToString()))
                                    {
                                        EMusR = Math.Abs(exDiff);
                                    }
                                }
                            }
                            else
                            {
                                if (Outpunch2 != "null" && Outpunch1 != "null")
                                {
                                    if (OutInPunch2 != "null")
                                    {
                                        lunchBreak = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(OutInPunch1), DateTime.Parse(OutInPunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                        if (lunchBreak < ShiftHourMin)
                                        {
                                            lunchBreak = ShiftHourMin;
                                        }
                                    }
                                }

                                // Late, early-departure, lunch, half-day and overtime figures are
                                // worked out only when worked minutes reach PresentDuration and
                                // the shift is not IGN.
                                if (wrkshift != "IGN" && MitHour >= CommonFunctions.GetTotMin(dtemployee.Rows[empRow]["PresentDuration"].ToString()))
                                {
                                    if (OutInPunch2 != "null" && OutInPunch1 != "null" && lunchstarttime != "null")
                                    {
                                        // Positive cImin means the employee went out before lunch
                                        // began. Positive cLmin means the employee came back after
                                        // lunch ended. Any break longer than the shift's break is
                                        // kept in exchour for OT formula 3.
                                        cImin = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(OutInPunch1), DateTime.Parse(lunchstarttime), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                        if (cImin > 0)
                                        {
                                            LunchEarlyDep = cImin;
                                        }
                                        cLmin = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(lunchendtime), DateTime.Parse(OutInPunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                        if (cLmin > 0)
                                        {
                                            LunchLateArr = cLmin;
                                        }

                                        if (lunchBreak > shiftBreak)
                                        {
                                            exchour = lunchBreak - shiftBreak;
                                        }
                                    }

                                    cemhour = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(punch1), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                    if (cemhour > 0)
                                    {
                                        EMR = cemhour;
                                    }
                                    else if (Math.Abs(cemhour) > CommonFunctions.GetTotMin(dtemployee.Rows[empRow]["latehour"].ToString()))
                                    {
                                        EMusR = Math.Abs(cemhour);
                                    }

                                    // A negative difference means the employee left before the
                                    // nominal shift end. It counts as an early departure only
                                    // beyond EarlyHour. Example: end 18:00, out 17:40, EarlyHour
                                    // 10 gives 20 minutes.
                                    cltime = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(punch2), DateTime.Parse(Outpunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);

                                    // Example: with an EarlyHour of 10 minutes, an 18:00 end and
                                    // an out punch at 17:55, the difference is -5. That is within
                                    // the allowance, so EarlyDep stays 0.
                                    if (cltime < 0 && Math.Abs(cltime) > CommonFunctions.GetTotMin(dtemployee.Rows[empRow]["EarlyHour"].ToString()))
                                    {
                                        EarlyDep = Math.Abs(cltime);
                                    }

                                    status = "P";
                                    cexpresentamnt = 1;

                                    // bmtime is the shortfall against the nominal shift, minus the
                                    // lunch window. Example: a 09:00-18:00 shift is 540 minutes,
                                    // 240 worked and 60 for lunch gives 240. A half day needs
                                    // HalfDay on, worked minutes at or below HalfDayWorkHour, and
                                    // a shortfall above HalfDayAbsentHour.
                                    bmtime = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(punch1), DateTime.Parse(punch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System) - MitHour;
                                    if (lunchstarttime != "null")
                                    {
                                        bmtime = bmtime - Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(lunchstarttime), DateTime.Parse(lunchendtime), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                    }

                                    // This block is reached only when MitHour is at least
                                    // PresentDuration. A half day is therefore possible only when
                                    // HalfDayWorkHour is at least PresentDuration. HalfDay and
                                    // OverTime are compared as TRUE after upper-casing, so the bit
                                    // column's True text matches.
                                    if (bmtime > 0 && dtemployee.Rows[empRow]["HalfDay"].ToString().Trim().ToUpper().Equals("TRUE") &&
                                        MitHour <= CommonFunctions.GetTotMin(dtemployee.Rows[empRow]["HalfDayWorkHour"].ToString()) &&
                                        bmtime > CommonFunctions.GetTotMin(dtemployee.Rows[empRow]["HalfDayAbsentHour"].ToString()))
                                    {
                                        status = "HLF";
                                        cexpresentamnt = 0.50;
                                        absentamnt = 0.50;
                                        EarlyDep = 0;
                                        TotalLoss = 0;
                                    }

                                    // otFormula "1" counts minutes after the nominal end. "2"
                                    // counts worked minutes beyond the nominal shift length. "3"
                                    // counts early arrival plus minutes after the end, minus any
                                    // extra lunch. Negative results become 0. The amount is
                                    // minutes × rate / 60. Example: 90 minutes at rate 120 gives
                                    // 180.
                                    if (dtemployee.Rows[empRow]["OverTime"].ToString().Trim().ToUpper().Equals("TRUE"))
                                    {
                                        if (dtemployee.Rows[empRow]["otFormula"].ToString().Trim().Equals("1"))
                                        {
                                            // Example: an 18:00 end and an out punch at 19:30 give
                                            // 90. Leaving at 17:45 gives -15, which is cleared to
                                            // 0 below.
                                            OTHour = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(punch2), DateTime.Parse(Outpunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                        }
                                        else if (dtemployee.Rows[empRow]["otFormula"].ToString().Trim().Equals("2"))
                                        {
                                            // Example: 600 minutes worked on a 540-minute shift
                                            // gives 60.
                                            OTHour = MitHour - shiftDuration;
                                        }
                                        else if (dtemployee.Rows[empRow]["otFormula"].ToString().Trim().Equals("3"))
                                        {
                                            // Example: 15 minutes early, an out punch at 19:00
                                            // after an 18:00 end, and no extra lunch give 15 + 60
                                            // - 0 = 75.
                                            OTHour = EMR + Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(punch2), DateTime.Parse(Outpunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System) - exchour;
                                        }

                                        if (OTHour < 0)
                                        {
                                            OTHour = 0;
                                        }

                                        // double.Parse of an empty or non-numeric otrate throws
                                        // here. No inner try covers this line, so the outer catch
                                        // ends the run for the remaining days.
                                        OTAmt = double.Parse(OTHour.ToString()) * (double.Parse(dtemployee.Rows[empRow]["otrate"].ToString()) / 60);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    CShiftStart = "";
                    CShiftEnd = "";
                    CLunchStart = "";
                    CLunchEnd = "";

                    if (wrkshift.Trim() != "OFF")
                    {
                        // Reorders "yyyy-MM-dd HH:mm:ss" into a quoted "MM/dd/yyyy HH:mm" literal
                        // for the update. Example: "2020-03-05 09:00:00" gives '03/05/2020 09:00',
                        // and the seconds are dropped.
                        CShiftStart = punch1.Substring(5, 2) + "/" + punch1.Substring(8, 2) + "/" + punch1.Substring(0, 4) + " " + punch1.Substring(11, 5);
                        CShiftEnd = punch2.Substring(5, 2) + "/" + punch2.Substring(8, 2) + "/" + punch2.Substring(0, 4) + " " + punch2.Substring(11, 5);
                        CLunchStart = lunchstarttime.Substring(5, 2) + "/" + lunchstarttime.Substring(8, 2) + "/" + lunchstarttime.Substring(0, 4) + " " + lunchstarttime.Substring(11, 5);
                        CLunchEnd = lunchendtime.Substring(5, 2) + "/" + lunchendtime.Substring(8, 2) + "/" + lunchendtime.Substring(0, 4) + " " + lunchendtime.Substring(11, 5);

                        CShiftStart = "'" + CShiftStart + "'";
                        CShiftEnd = "'" + CShiftEnd + "'";
                        CLunchStart = "'" + CLunchStart + "'";
                        CLunchEnd = "'" + CLunchEnd + "'";
                    }
                    else
                    {
                        CShiftStart = "null";
                        CShiftEnd = "null";
                        CLunchStart = "null";
                        CLunchEnd = "null";
                    }

                    CPunch1 = "";
                    CPunch2 = "";
                    // In1 and Out2 are saved to the minute. A punch at 09:02:45 is stored as
                    // 09:02.
                    if (Outpunch1 != "null")
                    {
                        CPunch1 = Outpunch1.Substring(5, 2) + "/" + Outpunch1.Substring(8, 2) + "/" + Outpunch1.Substring(0, 4) + " " + Outpunch1.Substring(11, 5);
                        CPunch1 = "'" + CPunch1 + "'";
                    }
                    else
                    {
                        CPunch1 = "null";
                    }

                    if (Outpunch2 != "null")
                    {
                        CPunch2 = Outpunch2.Substring(5, 2) + "/" + Outpunch2.Substring(8, 2) + "/" + Outpunch2.Substring(0, 4) + " " + Outpunch2.Substring(11, 5);
                        CPunch2 = "'" + CPunch2 + "'";
                    }
                    else
                    {
                        CPunch2 = "null";
                    }

                    if (OutInPunch1.Length > 5)
                    {
                        OutInPunch1 = "'" + OutInPunch1 + "'";
                    }
                    else
                    {
                        OutInPunch1 = "null";
                    }

                    // A day with no leave, present, holiday or weekly-off credit counts as a full
                    // absence.
                    if (leaveamnt == 0 && cexpresentamnt == 0 && cexHamnt == 0 && Wo == 0)
                    {
                        // This runs before the holiday, leave and weekly-off steps, which set
                        // absentamnt again on the days they cover.
                        absentamnt = 1;
                    }

                    // Total loss adds late arrival, early departure and both lunch deviations. It
                    // is computed again here, after the half-day branch set it to zero.
                    TotalLoss = EMusR + EarlyDep + LunchLateArr + LunchEarlyDep;

                    // After this quoting, each value starts with a quote. That is why later code
                    // reads the time with Substring(12,5) and the date with Substring(1,10).
                    if (punch1 != "null")
                    {
                        punch1 = "'" + punch1 + "'";
                    }

                    if (punch2 != "null")
                    {
                        punch2 = "'" + punch2 + "'";
                    }

                    if (lunchstarttime != "null")
                    {
                        lunchstarttime = "'" + lunchstarttime + "'";
                    }

                    if (lunchendtime != "null")
                    {
                        lunchendtime = "'" + lunchendtime + "'";
                    }

                    if (Outpunch1 != "null")
                    {
                        Outpunch1 = "'" + Outpunch1 + "'";
                    }

                    if (OutInPunch1 != "null")
                    {
                        OutInPunch1 = "'" + OutInPunch1 + "'";
                    }

                    if (OutInPunch2 != "null")
                    {
                        OutInPunch2 = "'" + OutInPunch2 + "'";
                    }

                    if (Outpunch2 != "null")
                    {
                        Outpunch2 = "'" + Outpunch2 + "'";
                    }

                    // Late arrival is worked out again from times of day. Lateness within LateHour
                    // becomes zero. Lateness beyond it is kept whole. Example: start 09:00 with
                    // LateHour 00.15 gives 20 for a 09:20 punch and 0 for a 09:10 punch.
                    if (Outpunch1 != "null")
                    {
                        try
                        {
                            // TotalLoss was summed before this block, so the late minutes
                            // recalculated here do not change it. If LateHour or EarlyHour fails
                            // to parse, the catch keeps the late minutes from the status step.
                            string adj1 = punch1.Substring(12, 5);
                            string adj2 = Outpunch1.Substring(12, 5);

                            string latehour = dtemployee.Rows[0]["LateHour"].ToString().Replace(".", ":");
                            string earlyhour = dtemployee.Rows[0]["EarlyHour"].ToString().Replace(".", ":");

                            ts = TimeSpan.Parse(latehour);
                            ts = TimeSpan.Parse(earlyhour);

                            if (TimeSpan.Parse(adj2) > TimeSpan.Parse(adj1))
                            {
                                ts = TimeSpan.Parse(adj2);
                                ts = ts.Subtract(TimeSpan.Parse(adj1));
                                EMusR = ts.Hours * 60 + ts.Minutes;
                            }

                            QueryWithParameters(con, "select OfficeTimePolicyName,LateHour,LateArrival,NoOfLateInAMonth,EarlyDept from Mst_EmpOfficeTime where OfficeTimePolicyName=@PolicyName", new SqlParameter("@PolicyName", wrkshift));

                            int clock = Convert.ToInt32(EMusR);

                            ts = TimeSpan.Parse(latehour);

                            if (clock > ts.Minutes + ts.Hours * 60)
                            {
                                ts = TimeSpan.Parse(adj2);
                                ts = ts.Subtract(TimeSpan.Parse(adj1));
                                EMusR = ts.Hours * 60 + ts.Minutes;
                            }
                            else
                            {
                                EMusR = 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // A weekly off overrides the earlier status. All worked minutes become both
                    // overtime and overstay, and a punch turns WO into POW.
                    if (wrkshift.Trim() == "OFF")
                    {
                        EMusR = 0;
                        EarlyDep = 0;

                        absentamnt = 1;
                        cexpresentamnt = 0;
                        Wo = 1;
                        // OTHour and OSHour take all worked minutes without checking the OverTime
                        // or OverStay flags. OTAmt is not computed on this path, so OtAmount stays
                        // 0 on a weekly off unless the holiday step sets it.
                        OTHour = MitHour;
                        OSHour = MitHour;
                        status = "WO";
                        mispunch1 = "Week OFF";
                        if (Outpunch1 != "null")
                        {
                            status = "POW";
                        }
                    }

                    // Holiday rows are matched by date. Their Empid column holds a comma list.
                    // LIKE first narrows the rows, then an exact match on the split values makes
                    // sure that, for example, id 1 does not match 12. Only the first matching
                    // row's list is checked.
                    DataTable dte = Database.ExecuteTextDataTable(con, "SELECT holidaydate as holidayDate,Empid from dbo.Mst_Holiday where convert(char(8),holidaydate,112)='" + dtm.ToString("yyyyMMdd") + "'");

                    // The LIKE lookup runs only when some holiday row exists for this date. With
                    // no holiday on the date, isholi is cleared for the day.
                    if (dte.Rows.Count > 0)
                    {
                        try
                        {
                            Database.ExecuteText(con, "Drop Table  Tempid");
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            DataTable dtempid = Database.ExecuteTextDataTable(con, "Select  * from  dbo.Mst_Holiday  Where  cast(Empid as nvarchar(max)) like '%" + dtemployee.Rows[0]["Empid"].ToString() + "%'  and convert(char(8),holidaydate,112)='" + dtm.ToString("yyyyMMdd") + "'");

                            if (dtempid.Rows.Count > 0)
                            {
                                MyString stringNav = new MyString();

                                string[] numbers = null;

                                string names = dtempid.Rows[0]["empid"].ToString();
                                numbers = names.Split(',');

                                stringNav.stringToFind = dtemployee.Rows[0]["Empid"].ToString();
                                var result = Array.Find(numbers, stringNav.isutypeCoded);

                                if (dte.Rows.Count > 0 && dtemployee.Rows[0]["Empid"].ToString().Trim() == result)
                                {
                                    isholi = true;
                                }
                                else
                                {
                                    isholi = false;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        isholi = false;
                    }

                    // On a holiday with punches the day becomes POH. Worked minutes count as
                    // present, and with OverTime on they also count as overtime.
                    if (isholi == true)
                    {
                        // A holiday without punches gets its credit in Holiday_Value and clears
                        // the absence. With a punch, the credit moves to PresentValue instead.
                        cexHamnt = 1;
                        absentamnt = 0;
                        status = "HLD";
                        mispunch1 = "Holiday";
                        if (Outpunch1 != "null")
                        {
                            cexHamnt = 0;
                            cexpresentamnt = 1;
                            absentamnt = 0;
                            status = "POH";

                            mispunch1 = "POH";

                            if (Outpunch2 != "null")
                            {
                                try
                                {
                                    // Example: punches at 09:00 and 17:30 give 510 minutes of
                                    // holiday work. The POH step near the end later copies these
                                    // minutes into OTHour even when OverTime is off.
                                    MitHour = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(Outpunch1), DateTime.Parse(Outpunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);
                                }
                                catch (Exception)
                                {
                                }
                                if (OutInPunch2 != "null")
                                {
                                    lunchBreak = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, DateTime.Parse(OutInPunch1), DateTime.Parse(OutInPunch2), Microsoft.VisualBasic.FirstDayOfWeek.System, Microsoft.VisualBasic.FirstWeekOfYear.System);

                                    MitHour = MitHour - lunchBreak;

                                    if (dtemployee.Rows[empRow]["OverStay"].ToString().Trim().ToUpper().Equals("TRUE"))
                                    {
                                        OSHour = MitHour;
                                    }

                                    if (dtemployee.Rows[empRow]["OverTime"].ToString().Trim().ToUpper().Equals("TRUE"))
                                    {
                                        OTHour = MitHour;
                                        OTAmt = double.Parse(OTHour.ToString()) * (double.Parse(dtemployee.Rows[empRow]["otrate"].ToString()) / 60);
                                    }
                                }
                            }
                        }
                    }

                    #region Leave
                    DataTable dte12 = null;
                    // Approved leave is looked at only when there was no punch. The leave must
                    // start and end in the same calendar year as the day. Only the first matching
                    // leave row is used.
                    if (Outpunch1 == "null")
                    {
                        DateTime leaveDate = DateTime.Parse(attt.Rows[i]["DateOffice"].ToString());
                        dte12 = Database.ExecuteTextDataTable(con, "select LeaveID,Dur1,Dur2,b.LTypeCode,Dur4,Paid,Holiday as isholiday,Weekoff as iswo from   Mst_LeaveApplication ,Mst_LeaveType b Where    b.LeaveTypeId=Leaveid and  convert(char(10),Fromdate,112) <='" + dtm.ToString("yyyyMMdd") + "' and  convert(char(10),Todate,112) >='" + dtm.ToString("yyyyMMdd") + "' and ApprovedStatus='Approved' and   year(Fromdate)=" + leaveDate.Year + "  and  year(Todate)=" + leaveDate.Year + "  ANd Empid=" + dtemployee.Rows[0]["empid"].ToString());
                        if (dte12 != null && dte12.Rows.Count > 0)
                        {
                            if (dte12.Rows[0]["isholiday"].ToString() == "True" && cexHamnt == 1)
                            {
                                cexHamnt = 1;
                            }
                            else
                            {
                                cexHamnt = 0;
                            }

                            // A weekly-off credit survives leave only when the leave type counts
                            // weekly offs. The holiday credit follows the same rule.
                            if (dte12.Rows[0]["iswo"].ToString() == "True" && Wo == 1)
                            {
                                Wo = 1;
                            }
                            else
                            {
                                Wo = 0;
                            }

                            string leavecode = dte12.Rows[0]["LTypeCode"].ToString();

                            // For LeaveID 1, a full or half day writes the leave into leaveamount
                            // as well as LeaveValue. For other leave types a half or full day
                            // writes 0 to leaveamount. The final update at the end of the loop
                            // overwrites both columns with leaveamnt.
                            if (dte12.Rows[0]["LeaveID"].ToString() == "1")
                            {
                                // Dur2 decides a half day and Dur1 a quarter day. A row matching
                                // neither counts as a full day.
                                if (dte12.Rows[0]["Dur2"].ToString().Trim() == "Half Day")
                                {
                                    leaveamnt = 0.5;
                                    absentamnt = 0.5;
                                    cexpresentamnt = 0;
                                    mispunch1 = leavecode;
                                    status = leavecode + "/2";
                                    ExecuteWithParameters(con, "Update Tran_attendance set LeaveValue=.5,leaveamount=.5,LeaveCode= @LeaveCode where RowID=" + attt.Rows[i]["RowId"].ToString(), new SqlParameter("@LeaveCode", leavecode));
                                }
                                else if (dte12.Rows[0]["Dur1"].ToString().Trim() == "Quarter")
                                {
                                    leaveamnt = 0.25;
                                    absentamnt = 0.25;
                                    cexpresentamnt = 0;
                                    mispunch1 = leavecode;
                                    // A quarter day records 0.25 leave and 0.25 absent with no
                                    // present value, so the day's credits add up to 0.5. The
                                    // status is the leave code followed by 3/4.
                                    status = leavecode + "3/4";
                                    ExecuteWithParameters(con, "Update Tran_attendance set LeaveValue=.25,leaveamount=.25,LeaveCode= @LeaveCode where RowID=" + attt.Rows[i]["RowId"].ToString(), new SqlParameter("@LeaveCode", leavecode));
                                }
                                else
                                {
                                    leaveamnt = 1;
                                    absentamnt = 0;
                                    cexpresentamnt = 0;
                                    mispunch1 = leavecode;
                                    status = leavecode;
                                    ExecuteWithParameters(con, "Update Tran_attendance set LeaveValue=1,leaveamount=1,LeaveCode= @LeaveCode where RowID=" + attt.Rows[i]["RowId"].ToString(), new SqlParameter("@LeaveCode", leavecode));
                                }
                            }
                            else if (dte12.Rows[0]["Dur2"].ToString().Trim() == "Half Day")
                            {
                                leaveamnt = 0.5;
                                absentamnt = 0.5;
                                mispunch1 = leavecode;
                                status = leavecode + "/2";
                                ExecuteWithParameters(con, "Update Tran_attendance set LeaveValue=.5,leaveamount=0,LeaveCode= @LeaveCode where RowID=" + attt.Rows[i]["RowId"].ToString(), new SqlParameter("@LeaveCode", leavecode));
                            }
                            else if (dte12.Rows[0]["Dur1"].ToString().Trim() == "Quarter")
                            {
                                leaveamnt = 0.25;
                                absentamnt = 0.25;
                                cexpresentamnt = 0;
                                mispunch1 = leavecode;
                                status = leavecode + "3/4";
                                ExecuteWithParameters(con, "Update Tran_attendance set LeaveValue=.25,leaveamount=.25,LeaveCode= @LeaveCode where RowID=" + attt.Rows[i]["RowId"].ToString(), new SqlParameter("@LeaveCode", leavecode));
                            }
                            else
                            {
                                leaveamnt = 1;
                                absentamnt = 1;
                                cexpresentamnt = 0;
                                mispunch1 = leavecode;
                                status = leavecode;
                                ExecuteWithParameters(con, "Update Tran_attendance set LeaveValue=1,leaveamount=0,LeaveCode= @LeaveCode where RowID=" + attt.Rows[i]["RowId"].ToString(), new SqlParameter("@LeaveCode", leavecode));
                            }

                            // Unpaid leave turns the day into a full absence that keeps the leave
                            // code as status.
                            if (dte12.Rows[0]["Paid"].ToString() == "False")
                            {
                                absentamnt = 1;
                                cexpresentamnt = 0;
                                leaveamnt = 0;
                                status = leavecode;
                                mispunch1 = leavecode;
                            }
                        }
                    }
                    #endregion

                    // Active "1" sends SMS and "2" sends e-mail. The API template placeholders
                    // SID, UID, PWD, MSG and MNO, and the message placeholders Name#, Date# and
                    // Time#, are replaced by plain text substitution. The sent flags are read from
                    // and written to the first row of the range, not the current day.
                    string pclastrow = "";
                    try
                    {
                        if (dtcheckapi.Rows.Count > 0)
                        {
                            // Active values other than 1 and 2 skip all notices. Only the first
                            // row of dtcheckapi is read as configuration.
                            if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1" || dtcheckapi.Rows[0]["Active"].ToString().Trim() == "2")
                            {
                                try
                                {
                                    if (Outpunch1 != "null")
                                    {
                                        // All the flags tested here are read from the first row of
                                        // the range. For an SMS, the in-memory latesms1 is set to
                                        // 1 after sending, which stops later days of this run. The
                                        // e-mail path writes the flag to the database only, so the
                                        // in-memory value read here stays 0.
                                        if (attt.Rows[0]["latesms1"].ToString() == "0" && dtcheckapi.Rows[0]["LateStat"].ToString() == "1" && EMusR > 0 && attt.Rows[0]["Sms3"].ToString() == "0")
                                        {
                                            pclastrow = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                            pclastrow = pclastrow.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                            pclastrow = pclastrow.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                            pclastrow = pclastrow.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());

                                            string stemp1 = dtcheckapi.Rows[0]["Latesms"].ToString().Trim();
                                            stemp1 = stemp1.Replace("Name#", " " + dtemployee.Rows[empRow]["Empname"].ToString());

                                            // Outpunch1 is quoted by now, so Substring(1, 10) is
                                            // the yyyy-MM-dd date and Substring(12, 5) the HH:mm
                                            // time. Each placeholder becomes a space plus the
                                            // value, so "at Time#" reads "at  09:20".
                                            stemp1 = stemp1.Replace("Date#", " " + Outpunch1.Substring(1, 10));

                                            stemp1 = stemp1.Replace("Time#", " " + Outpunch1.Substring(12, 5));

                                            // MSG is inserted before MNO is replaced, so the
                                            // letters MNO inside the message text also become the
                                            // phone number. SID, UID and PWD are replaced before
                                            // the message goes in, so the message text is not
                                            // affected by them.
                                            pclastrow = pclastrow.Replace("MSG", stemp1);

                                            pclastrow = pclastrow.Replace("MNO", dtemployee.Rows[empRow]["PhoneNo"].ToString());

                                            if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1")
                                            {
                                                // SMS is sent only to phone numbers longer than 9
                                                // characters.
                                                if (dtemployee.Rows[empRow]["PhoneNo"].ToString().Length > 9)
                                                {
                                                    // A shorter number sends nothing and leaves latesms1
                                                    // at 0, so the late check runs again for the next
                                                    // day of the range.
                                                    SendSms.Late_Sms(pclastrow, "", attt.Rows[0]["RowId"].ToString(), con, stemp1);
                                                    attt.Rows[0]["latesms1"] = "1";
                                                }
                                            }
                                            else
                                            {
                                                if (dtemployee.Rows[empRow]["EmailAddress"].ToString().Trim().Length > 3)
                                                {
                                                    // The flag is written before sending, so a failed
                                                    // mail is not retried on the next run.
                                                    Database.ExecuteText(con, "update Tran_Attendance Set latesms1=1 WHere RowId=" + attt.Rows[0]["RowId"].ToString());
                                                    SendEmail se = new SendEmail();

                                                    if (cehtemp1.Length > 1)
                                                    {
                                                        // The company address is the first mst_company row
                                                        // with an EmailId. The alert goes there before the
                                                        // employee's own mail, and only when the converted
                                                        // in temperature meets the threshold. A missing or
                                                        // non-numeric setting throws into the empty catch
                                                        // and skips the alert.
                                                        DataTable dhrhb = Database.ExecuteTextDataTable(con, " select EmailId  from mst_company  where len(EmailId)>1");
                                                        if (dhrhb.Rows.Count > 0)
                                                        {
                                                            try
                                                            {
                                                                double conEh = double.Parse(cehtemp1.Replace(" F", ""));

                                                                // The alert threshold is read from the
                                                                // connection-strings section under High_Temp_Alert.
                                                                // It is compared in Fahrenheit against the converted
                                                                // reading.
                                                                double fggh = double.Parse(ConfigurationManager.ConnectionStrings["High_Temp_Alert"].ConnectionString);
                                                                if (conEh >= fggh)
                                                                {
                                                                    se.sendmail(dhrhb.Rows[0]["EmailId"].ToString().Trim(), stemp1, "High temperature Of : " + dtemployee.Rows[empRow]["Empname"].ToString());
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }
                                                        }
                                                    }

                                                    // The employee mail is sent whether or not the alert
                                                    // was sent. A failure in any mail call jumps to the
                                                    // catch after the in-notice checks, so the in notice
                                                    // for this day is then not attempted.
                                                    se.sendmail(dtemployee.Rows[empRow]["EmailAddress"].ToString().Trim(), stemp1, "In Attendance Of : " + dtemployee.Rows[empRow]["Empname"].ToString());
                                                    se.Dispose();
                                                }
                                            }
                                        }

                                        if (attt.Rows[0]["Sms1"].ToString() == "0" && dtcheckapi.Rows[0]["inStat"].ToString() == "1" && attt.Rows[0]["Sms3"].ToString() == "0")
                                        {
                                            pclastrow = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                            pclastrow = pclastrow.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                            pclastrow = pclastrow.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                            pclastrow = pclastrow.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());

                                            string latetimeofstudent;
                                            latetimeofstudent = dtcheckapi.Rows[0]["InSms"].ToString().Trim();

                                            latetimeofstudent = latetimeofstudent.Replace("Name#", " " + dtemployee.Rows[empRow]["Empname"].ToString());

                                            latetimeofstudent = latetimeofstudent.Replace("Date#", " " + Outpunch1.Substring(1, 10));

                                            latetimeofstudent = latetimeofstudent.Replace("Time#", " " + Outpunch1.Substring(12, 5));

                                            pclastrow = pclastrow.Replace("MSG", latetimeofstudent);

                                            pclastrow = pclastrow.Replace("MNO", dtemployee.Rows[empRow]["PhoneNo"].ToString());

                                            if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1")
                                            {
                                                // The SMS path also requires the in-memory latesms1
                                                // to be 0, so after a late SMS in this run the in
                                                // SMS is skipped. The e-mail path has no such check.
                                                if ((dtemployee.Rows[empRow]["PhoneNo"].ToString().Length > 9) && attt.Rows[0]["latesms1"].ToString() == "0")
                                                {
                                                    SendSms.Present_inSms(pclastrow, "", attt.Rows[0]["RowId"].ToString(), con, latetimeofstudent);
                                                }
                                            }
                                            else
                                            {
                                                if (dtemployee.Rows[empRow]["EmailAddress"].ToString().Trim().Length > 3)
                                                {
                                                    // As with the late mail, Sms1 is set in the database
                                                    // before sending, and the in-memory row is not
                                                    // updated.
                                                    Database.ExecuteText(con, "update Tran_Attendance Set Sms1=1 WHere RowId=" + attt.Rows[0]["RowId"].ToString());
                                                    SendEmail se = new SendEmail();

                                                    if (cehtemp1.Length > 1)
                                                    {
                                                        DataTable dhrhb = Database.ExecuteTextDataTable(con, " select EmailId  from mst_company  where len(EmailId)>1");
                                                        if (dhrhb.Rows.Count > 0)
                                                        {
                                                            try
                                                            {
                                                                double conEh = double.Parse(cehtemp1.Replace(" F", ""));

                                                                double fggh = double.Parse(ConfigurationManager.ConnectionStrings["High_Temp_Alert"].ConnectionString);
                                                                if (conEh >= fggh)
                                                                {
                                                                    se.sendmail(dhrhb.Rows[0]["EmailId"].ToString().Trim(), latetimeofstudent, "High temperature Of : " + dtemployee.Rows[empRow]["Empname"].ToString());
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }
                                                        }
                                                    }

                                                    se.sendmail(dtemployee.Rows[empRow]["EmailAddress"].ToString().Trim(), latetimeofstudent, "In Attendance Of : " + dtemployee.Rows[empRow]["Empname"].ToString());
                                                    se.Dispose();
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception) { }

                                try
                                {
                                    if (Outpunch2 != "null")
                                    {
                                        // With andriodstate 1 this branch skips the Sms2, OutStat
                                        // and Sms3 checks and does not look at Active. The count
                                        // covers the whole calendar day, not the shift window.
                                        // Example: three raw punches today is odd, so the InSms
                                        // text is sent, filled with Outpunch2's date and time.
                                        if (dtcheckapi.Rows[0]["andriodstate"].ToString() == "1")
                                        {
                                            string zx, zx1;
                                            zx = "";
                                            zx1 = "";
                                            DataTable dthk = QueryWithParameters(con, "Select * from  Tran_MachineRawPunch Where cardno=@CardNo and convert(char(10),punchdatetime,112)= '" + dtm.ToString("yyyyMMdd") + "'", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["cardno"].ToString()));
                                            // An even number of raw punches today sends the out
                                            // message, and an odd number sends the in message.
                                            if (dthk.Rows.Count % 2 == 0)
                                            {
                                                zx = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                                zx1 = dtcheckapi.Rows[0]["OutSms"].ToString().Trim();

                                                zx = zx.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                                zx = zx.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                                zx = zx.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());

                                                zx1 = zx1.Replace("Name#", " " + dtemployee.Rows[empRow]["Empname"].ToString());

                                                zx1 = zx1.Replace("Date#", " " + Outpunch2.Substring(1, 10));

                                                zx1 = zx1.Replace("Time#", " " + Outpunch2.Substring(12, 5));
                                            }
                                            else
                                            {
                                                zx1 = dtcheckapi.Rows[0]["InSms"].ToString().Trim();
                                                zx = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                                zx = zx.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                                zx = zx.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                                zx = zx.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());

                                                zx1 = zx1.Replace("Name#", " " + dtemployee.Rows[empRow]["Empname"].ToString());

                                                zx1 = zx1.Replace("Date#", " " + Outpunch2.Substring(1, 10));

                                                zx1 = zx1.Replace("Time#", " " + Outpunch2.Substring(12, 5));
                                            }
                                            zx = zx.Replace("MSG", zx1);

                                            zx = zx.Replace("MNO", dtemployee.Rows[empRow]["PhoneNo"].ToString());
                                            if (dtemployee.Rows[empRow]["PhoneNo"].ToString().Length > 9)
                                            {
                                                // Only the SMS sender is called on this branch. No
                                                // e-mail is sent here even when Active is 2.
                                                SendSms.Present_OutSms(zx, "", attt.Rows[0]["RowId"].ToString(), con, zx1);
                                            }
                                        }
                                        else if (attt.Rows[0]["Sms2"].ToString() == "0" && dtcheckapi.Rows[0]["OutStat"].ToString() == "1" && attt.Rows[0]["Sms3"].ToString() == "0")
                                        {
                                            pclastrow = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                            pclastrow = pclastrow.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                            pclastrow = pclastrow.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                            pclastrow = pclastrow.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());

                                            string cenrt123 = dtcheckapi.Rows[0]["OutSms"].ToString().Trim();

                                            cenrt123 = cenrt123.Replace("Name#", " " + dtemployee.Rows[empRow]["Empname"].ToString());

                                            cenrt123 = cenrt123.Replace("Date#", " " + Outpunch2.Substring(1, 10));

                                            cenrt123 = cenrt123.Replace("Time#", " " + Outpunch2.Substring(12, 5));

                                            pclastrow = pclastrow.Replace("MSG", cenrt123);

                                            pclastrow = pclastrow.Replace("MNO", dtemployee.Rows[empRow]["PhoneNo"].ToString());

                                            if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1")
                                            {
                                                if (dtemployee.Rows[empRow]["PhoneNo"].ToString().Length > 9)
                                                {
                                                    SendSms.Present_OutSms(pclastrow, "", attt.Rows[0]["RowId"].ToString(), con, cenrt123);
                                                }
                                            }
                                            else
                                            {
                                                if (dtemployee.Rows[empRow]["EmailAddress"].ToString().Trim().Length > 3)
                                                {
                                                    Database.ExecuteText(con, "update Tran_Attendance Set Sms2=1 WHere RowId=" + attt.Rows[0]["RowId"].ToString());
                                                    SendEmail se = new SendEmail();

                                                    // The out mail uses the last temperature reading of
                                                    // the window, cehtemp2, for the alert.
                                                    if (cehtemp2.Length > 1)
                                                    {
                                                        DataTable dhrhb = Database.ExecuteTextDataTable(con, " select EmailId  from mst_company  where len(EmailId)>1");
                                                        if (dhrhb.Rows.Count > 0)
                                                        {
                                                            try
                                                            {
                                                                double conEh2 = double.Parse(cehtemp2.Replace(" F", ""));

                                                                double fggh2 = double.Parse(ConfigurationManager.ConnectionStrings["High_Temp_Alert"].ConnectionString);
                                                                if (conEh2 >= fggh2)
                                                                {
                                                                    se.sendmail(dhrhb.Rows[0]["EmailId"].ToString().Trim(), cenrt123, "High temperature Of : " + dtemployee.Rows[empRow]["Empname"].ToString());
                                                                }
                                                            }
                                                            catch (Exception)
                                                            {
                                                            }
                                                        }
                                                    }

                                                    se.sendmail(dtemployee.Rows[empRow]["EmailAddress"].ToString().Trim(), cenrt123, "Out Attendance Of : " + dtemployee.Rows[empRow]["Empname"].ToString());
                                                    se.Dispose();
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                    catch (Exception)
                    { }

                    // CALCULATE COFF and Weekly Off

                    if (wrkshift.Trim() == "OFF")
                    {
                        // A weekly off is granted only when present plus leave value over the
                        // seven days ending today reaches MinPresentForWO. Example: with a minimum
                        // of 4, a total of 3.5 marks the day A with the remark "Due to Max Absent
                        // in this Week".
                        decimal chin = decimal.Parse(dtemployee.Rows[empRow]["MinPresentForWO"].ToString().Trim());

                        DateTime dtptodate = DateTime.Parse(dtm.ToString("MM/dd/yyyy"));
                        DateTime wfromdate = dtptodate.AddDays(-6);

                        // The seven days include this day's own row, which still holds the values
                        // stored before this run because this day's update is written later.
                        // Earlier days of the range already hold their new values. If every
                        // LeaveValue in the week is NULL, the sum of the two sums is NULL and the
                        // total becomes 0.
                        DataTable dte1 = Database.ExecuteTextDataTable(con, "Select isnull((sum(presentvalue)+sum(LeaveValue)),0) as total from tran_Attendance where convert(char(10), dateoffice,112)   between  '" + wfromdate.ToString("yyyyMMdd") + "' and  '" + dtptodate.ToString("yyyyMMdd") + "'  and Empid=" + dtemployee.Rows[empRow]["Empid"].ToString());

                        if (dte1.Rows.Count > 0)
                        {
                            if (decimal.Parse(dte1.Rows[0]["total"].ToString()) >= chin)
                            {
                                mispunch1 = "";
                                absentamnt = 0;
                                cexpresentamnt = 0;
                                Wo = 1;
                                status = "WO";
                                if (Outpunch1 != "null")
                                {
                                    status = "POW";
                                }
                            }
                            else
                            {
                                mispunch1 = "Due to Max Absent in this Week";
                                absentamnt = 1;
                                cexpresentamnt = 0;
                                Wo = 0;
                                status = "A";
                            }
                        }

                        // With AWAasAAA on, a weekly off with no punch from the start of the
                        // previous day to 23:59 of the next day becomes absent.
                        if (dtemployee.Rows[empRow]["AWAasAAA"].ToString() == "True")
                        {
                            // Check AWA as AAA
                            if (wrkshift == "OFF")
                            {
                                DateTime daydeducted = DateTime.Parse(dtm.ToString("MM/dd/yyyy"));
                                daydeducted = daydeducted.AddDays(-1);

                                DateTime daydeducted1 = DateTime.Parse(dtm.ToString("MM/dd/yyyy"));
                                daydeducted1 = daydeducted1.AddDays(1);

                                // The count includes this day's own punches, so a weekly off with
                                // any punch on it is never turned absent here. This check replaces
                                // the minimum-presence result either way: with punches nearby, the
                                // day is WO or POW even after a low weekly total.
                                DataTable dtegg = QueryWithParameters(con, "select count(cardno) as empid from Tran_MachineRawPunch where cardno =@CardNo  and  punchdatetime  Between  '" + daydeducted.ToString("MMM dd yyyy HH:mm") + "' and '" + daydeducted1.ToString("MMM dd yyyy 23:59") + "' ", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));

                                if (dtegg.Rows.Count > 0)
                                {
                                    if (dtegg.Rows[0]["empid"].ToString().Trim() == "0")
                                    {
                                        mispunch1 = "Due to Absent Before and after WO";
                                        absentamnt = 1;
                                        cexpresentamnt = 0;
                                        Wo = 0;
                                        status = "A";
                                    }
                                    else
                                    {
                                        mispunch1 = "";
                                        absentamnt = 0;
                                        cexpresentamnt = 0;
                                        Wo = 1;
                                        status = "WO";
                                        // POW here depends on OTHour, which the weekly-off step
                                        // set to the worked minutes, not on a punch. A day with
                                        // only a single punch has 0 minutes and stays WO.
                                        if (OTHour > 0)
                                        {
                                            status = "POW";
                                        }
                                    }
                                }
                                else
                                {
                                    mispunch1 = "Due to Absent Before and after WO";
                                    absentamnt = 1;
                                    cexpresentamnt = 0;
                                    Wo = 0;
                                    status = "A";
                                }
                            }
                        }
                    }

                    #region HHoli
                    // Applies the leave type's holiday and weekly-off flags again, because the
                    // weekly-off step above may have restored Wo.
                    if (dte12 != null && dte12.Rows.Count > 0)
                    {
                        if (dte12.Rows[0]["isholiday"].ToString() == "True" && cexHamnt == 1)
                        {
                            cexHamnt = 1;
                        }
                        else
                        {
                            cexHamnt = 0;
                        }

                        if (dte12.Rows[0]["iswo"].ToString() == "True" && Wo == 1)
                        {
                            Wo = 1;
                        }
                        else
                        {
                            Wo = 0;
                        }
                    }
                    #endregion

                    // The employee query selects HLAasAAA as the literal 'False', so this branch
                    // runs only if that column changes.
                    if (dtemployee.Rows[empRow]["HLAasAAA"].ToString() == "True" && isholi == true)
                    {
                        // Check HLA as AAA
                        DateTime daydeducted = DateTime.Parse(dtm.ToString("MM/dd/yyyy"));
                        daydeducted = daydeducted.AddDays(-1);

                        DateTime daydeducted1 = DateTime.Parse(dtm.ToString("MM/dd/yyyy"));
                        daydeducted1 = daydeducted1.AddDays(1);

                        DataTable dtegg = QueryWithParameters(con, "select count(cardno) as empid from Tran_MachineRawPunch where cardno =@CardNo and  punchdatetime  Between  '" + daydeducted.ToString("MMM dd yyyy HH:mm") + "' and '" + daydeducted1.ToString("MMM dd yyyy 23:59") + "' ", new SqlParameter("@CardNo", dtemployee.Rows[empRow]["CardNo"].ToString()));

                        if (dtegg.Rows.Count > 0)
                        {
                            if (dtegg.Rows[0]["empid"].ToString().Trim() == "0")
                            {
                                mispunch1 = "Due to Absent Before and after Holiday";
                                absentamnt = 1;
                                cexpresentamnt = 0;
                                cexHamnt = 0;
                                status = "A";
                            }
                            else
                            {
                                mispunch1 = "";
                                absentamnt = 0;
                                cexpresentamnt = 0;
                                status = "HLD";
                                cexHamnt = 1;
                                if (OTHour > 0)
                                {
                                    status = "POH";
                                }
                            }
                        }
                        else
                        {
                            mispunch1 = "Due to Absent Before and after Holiday";
                            cexpresentamnt = 0;
                            absentamnt = 1;
                            cexHamnt = 0;
                            status = "A";
                        }
                    }

                    // On an ordinary worked day, overtime at or below IgnoreOTSetting is dropped.
                    if (MitHour > 0 && Wo == 0 && cexHamnt == 0)
                    {
                        try
                        {
                            // Unlike the other policy times, this value gets no dot-to-colon
                            // replacement, so it must already parse as a TimeSpan, and a failure
                            // leaves overtime unchanged. Example: 00:30 gives 30, so 30 minutes of
                            // overtime or less is dropped. The check is skipped on weekly-off and
                            // holiday-credit days.
                            TimeSpan TMin = TimeSpan.Parse(dtemployee.Rows[0]["IgnoreOTSetting"].ToString());

                            int IgnoOtMin = TMin.Hours * 60 + TMin.Minutes;

                            if (OTHour <= IgnoOtMin)
                            {
                                OTHour = 0;
                                OTAmt = 0;
                                OSHour = 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // This runs after the ignore step, so on a worked holiday any overtime cleared
                    // there is set again from the worked minutes. OtAmount keeps the value that
                    // step left.
                    if (status == "POH" && MitHour > 0)
                    {
                        OTHour = MitHour;
                        OSHour = MitHour;
                    }

                    // User-supplied text is passed as parameters. Numbers and the pre-quoted date
                    // literals are concatenated, and "null" markers become SQL NULL.
                    string q11 = "   Update Tran_Attendance Set allpunchs=@AllPunchs,  in_temp =@InTemp,out_temp =@OutTemp ,ShiftStartTime=" + CShiftStart + ", ShiftEndTime=" + CShiftEnd + ",LunchStartTime=" + CLunchStart + ", LunchEndTime=" + CLunchEnd
                        + ", HoursWorked=" + MitHour + ",ExcLunchHours=" + exchour + ",OtDuration=" + OTHour + ", OsDuration=" + OSHour + ",OtAmount=" + OTAmt
                        + ", EarlyArrival=" + EMR + ",EarlyDeparture=" + EarlyDep + ",LateArrival=" + EMusR + ", LunchEarlyDeparture=" + LunchEarlyDep + ", LunchLateArrival=" + LunchLateArr + ",TotalLossHrs=" + TotalLoss
                        + ",Status=@Status,ShiftAttended=@ShiftAttended,In1=" + CPunch1 + ",In2=" + OutInPunch2 + ",out1=" + OutInPunch1 + ",Out2=" + CPunch2
                        + ",In1Mannual='" + in1ma + "',In2Mannual='" + in2ma + "',Out1Mannual='" + out1ma + "',Out2Mannual='" + out2ma
                        + "', leaveamount=" + leaveamnt + ", LeaveValue=" + leaveamnt + ",PresentValue=" + cexpresentamnt + ",AbsentValue=" + absentamnt + ",Holiday_Value=" + cexHamnt + ",Wo_Value=" + Wo + ",OutWorkDuration=" + cOutWorkDuration
                        + ",Remark=@Remark where RowId=" + attt.Rows[i]["RowId"];

                    // Saving wrkshift into ShiftAttended means a later recalculation of the same
                    // day starts from the code used now, including an auto-chosen one. The
                    // concatenated numbers use the current culture's formatting, so a half-day
                    // credit appears as 0.5 in the SQL only under a culture whose decimal
                    // separator is a dot.
                    ExecuteWithParameters(con, q11,
                        new SqlParameter("@AllPunchs", sq),
                        new SqlParameter("@InTemp", cehtemp1),
                        new SqlParameter("@OutTemp", cehtemp2),
                        new SqlParameter("@Status", status),
                        new SqlParameter("@ShiftAttended", wrkshift),
                        new SqlParameter("@Remark", mispunch1));

                    // Clears per-day carry-over, including the previous-day punch filter and the
                    // auto-shift table swap, before the next row.
                    lastpunch = "";
                    dtShift = dt7;
                    CShiftStart = "";
                    CShiftEnd = "";
                    CLunchStart = "";
                    cehtemp1 = "";
                    cehtemp2 = "";
                    CLunchEnd = "";
                    CPunch1 = "";
                    CPunch2 = "";
                    isappe = false;
                }
                #endregion
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Runs a query on its own connection and returns the rows. SqlDataAdapter.Fill opens and
    /// closes the connection itself, so there is no explicit Open here. Each call is a separate
    /// round trip with no shared transaction.
    /// </summary>
    private static DataTable QueryWithParameters(string con, string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection cn = new SqlConnection(con))
        using (SqlCommand cmd = new SqlCommand(sql, cn))
        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
        {
            // A SqlParameter can belong to only one command's collection, so every call site
            // builds fresh parameter objects. A call with no parameters passes an empty array.
            cmd.Parameters.AddRange(parameters);
            DataTable table = new DataTable();
            // When no rows match, Fill still creates the columns and returns an empty table. An
            // aggregate query without GROUP BY returns one row.
            adapter.Fill(table);
            return table;
        }
    }

    /// <summary>
    /// Runs a non-query on its own connection. The connection must be opened explicitly because
    /// ExecuteNonQuery, unlike Fill, does not open it.
    /// </summary>
    private static void ExecuteWithParameters(string con, string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection cn = new SqlConnection(con))
        using (SqlCommand cmd = new SqlCommand(sql, cn))
        {
            cmd.Parameters.AddRange(parameters);
            cn.Open();
            // The affected-row count is discarded, so an update whose RowId matches nothing
            // completes without any signal.
            cmd.ExecuteNonQuery();
        }
    }
}
