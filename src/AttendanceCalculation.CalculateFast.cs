/*
 * Recalculates one employee's daily Tran_Attendance rows over a date range from the raw punches in
 * Tran_MachineRawPunch, and writes each day's result back. CalculateAttendanceFast reads the
 * employee, shift and office-time policy as one joined row in dtAttn1. It then loads the
 * attendance rows for the range and walks them oldest first. For each day it picks the shift,
 * builds a punch window and stores de-duplicated punches. From those it derives in and out times,
 * worked minutes and the status values, then applies holiday, leave, week-off and tiered late or
 * early rules, and ends with one parameterized update of that row. Per-day accumulators are reset
 * at the top of the loop, and Qu1, dtShift and the SQL fragments are reset at the bottom. The
 * three private helpers at the end wrap SqlClient: one builds VarChar parameters, one fills a
 * DataTable, and one runs a non-query, each on its own short-lived connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Web;
using Microsoft.VisualBasic;

public static partial class AttendanceCalculation
{
    /// <summary>
    /// Recalculates every Tran_Attendance row of one employee between mNDate and MxDate, both ends
    /// inclusive, from raw punches in Tran_MachineRawPunch. process == 1 also sends in, out and
    /// late alerts. Any exception that reaches the outer catch ends the run silently, and days
    /// already calculated stay written.
    /// </summary>
    public static void CalculateAttendanceFast(double  eEmpId, DateTime mNDate, DateTime MxDate, string con, DataTable dtShift,DataTable  dtcheckapi, int process)
    {
        // In and out body-temperature text for the day, filled from punches that carry a reading.
        // They go to the in_temp and out_temp parameters of the final update and are cleared at
        // the end of each loop pass.
        string mTemp = "";
        string mOutTemp = "";
        // Results of the two-shift-in-a-day punch queries. They are only assigned when
        // twoShiftinaday is 1.
        DataTable dtDBShiftin = null;
        DataTable dtDBShiftout = null;
        DateTime shift1From = default(DateTime);
        DateTime shift1To = default(DateTime);
        DateTime shift2From = default(DateTime);
        DateTime shift2To = default(DateTime);
        DateTime break1In = default(DateTime);
        DateTime break1Out = default(DateTime);
        DateTime break2In = default(DateTime);
        DateTime break2Out = default(DateTime);
        // Keeps a reference to the caller's full shift table, because dtShift itself can be
        // replaced by a one-row table chosen for an auto-shift day.
        DataTable dtShift1 = dtShift;
        DataTable dtAttn;
        // dtGET is the day being calculated. It is set from mNDate first and then overwritten from
        // each row's DateOffice, and every per-day date filter below is built from it.
        DateTime dtGET = DateTime.Today;
        DateTime mFromDate = default(DateTime);
        DateTime mToDate = default(DateTime);
        // Time values are kept as text, with the literal "null" meaning absent. That lets them be
        // placed straight into SQL text as either a quoted timestamp or the SQL keyword null.
        string mInTime = "null";
        string mIn2Time = "null";
        string mOut1Time = "null";
        string mOutTime = "null";
        string mOutCT = "null";
        string mINCT = "null";
        string mH1FT = "null";
        string mH1TT = "null";
        // These four manual-entry flags are written to the row as 'N'. Nothing in this method sets
        // them to anything else.
        string mIn1Mannual = "N";
        string mIn2Mannual = "N";
        string mOut1Mannual = "N";
        string mOut2Mannual = "N";
        // Status code for the day. It starts as absent, and the rules below overwrite it with
        // codes such as P, P/2, HLF, WO, POW, HLD, POH, a leave code, or a late or early suffix
        // form.
        string mSts = "A";
        // Durations such as worked time, overtime, early and late arrival, lunch deviations and
        // total loss are counted in whole minutes.
        long mHrWorked = 0;
        long mExcLunchHr = 0;
        long mOTDur = 0;
        long mOsDur = 0;
        double mOTAmt = 0;
        long mEarlyAr = 0;
        long mEarlyDep = 0;
        long mLateAr = 0;
        long mLuchEDep = 0;
        long mLunLA = 0;
        long mTotLoss = 0;
        // Day values for leave, present, absent and holiday, as fractions: 0, 0.5 or 1, or a tier
        // result such as .75 after a late or early deduction.
        double mLVal = 0;
        double mPVal = 0;
        double mAVal = 0;
        double mHolVal = 0;
        // mWOVal flags a week-off day. mOWDur is written as OutWorkDuration and stays 0 here.
        int mWOVal = 0;
        int mOWDur = 0;
        string mShiftcode = "";
        bool isholiday = false;
        // Scheduled minutes from shift start to shift end, used by overtime formula 2.
        long mOfficeTimeduration = 0;
        // Sum of the shift's Break1Duration and Break2Duration in minutes. It is the minimum gap
        // charged between Out1 and In2.
        long mBreakDuration = 0;
        long mTempDur = 0;
        // Scheduled lunch length in minutes, from Break1Begun to Break1End. Excess lunch is
        // measured against it.
        long mLunchDur = 0;
        string shiftstart = "";
        string shiftstartdate = "";
        string mRemark = "";
        // Extra SQL condition that holds the previous-day punch floor on auto-shift days. It is
        // appended to the window queries and is empty otherwise.
        string Qu1 = "";

        dtGET = mNDate;
        // SQL-ready text for shift start and end and lunch start and end: either a quoted
        // MM/dd/yyyy HH:mm value or null.
        string slqst = "";
        string slqst1 = "";
        string smqst = "";
        string smqst1 = "";
        // SQL-ready text for the In1 and Out2 columns, built the same way from mInTime and
        // mOutTime.
        string qu3 = "";
        string qu4 = "";
        // Rows of the shift table matching the chosen shift code. Its first row supplies start,
        // end, break and allowance settings.
        DataRow[] dr = null;

        // The three-table join returns employee, shift and office-time policy fields in one row.
        // The rest of the method reads every setting through dtAttn1.Rows[0]. The confirmation and
        // leaving dates come back as NULL literals.
        query = "select a.profilePic, a.adminnotification, a.EmailAddress,a.DeviceToken,a.type,a.empid,a.empname,b.LateSettingEnable,twoshiftinaday,s1.absentonsinglePunch,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.phoneno,a.CompanyId,a.DeptId, s1.shifttype as checkshift, a.DesigId,a.BranchId,a.OTimePoliceId, b.maxotsetting,b.Maxotintmonth,IgnoreOTSetting,WorkHrCalc, Maxotintmonth,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,s1.DuplidatePunchMin,s1.MaxEarlyComming,s1.MaxLateGoing,s1.MinPresentForWO,AWAasAAA,'False'as HLAasAAA,otformula,b.OfficeTimePolicyName from Mst_Employee a,mst_shift s1,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and a.[Active]=1 and a.shiftid=s1.shiftid and a.EmpId =" + eEmpId;
        try {
            // Schema preparation is best-effort. Any failure is swallowed so the calculation
            // itself still runs.
            try {
                // Checks sys.columns for a DeviceToken column on mst_user. If it is absent, one
                // batch adds DeviceToken, type and adminnotification.
                string SQL = "select 1 from sys.columns where name='DeviceToken' and  object_id=(select object_id from sys.objects where name='mst_user')";
                DataTable dtppp = Database.ExecuteTextDataTable(con, SQL);
                if (dtppp.Rows.Count == 0) {
                    Database.ExecuteText(con, "ALTER TABLE mst_user  ADD  DeviceToken VARCHAR(MAX);" + "ALTER TABLE mst_user  ADD  type int;" + "alter table mst_user add  adminnotification int");
                }

                // The same check for MST_EMPLOYEE. It has to run before the employee query
                // executes, because that query selects a.DeviceToken, a.type and
                // a.adminnotification.
                string SQL1 = "select 1 from sys.columns where name='DeviceToken' and  object_id=(select object_id from sys.objects where name='MST_EMPLOYEE')";
                DataTable dtppp1 = Database.ExecuteTextDataTable(con, SQL1);
                if (dtppp1.Rows.Count == 0) {
                    Database.ExecuteText(con, "ALTER TABLE MST_EMPLOYEE  ADD  DeviceToken VARCHAR(MAX);" + "ALTER TABLE MST_EMPLOYEE  ADD  type int;" + "alter table mst_employee add  adminnotification int");
                }

                // Looks for any object named SplitString, so the function is created only once per
                // database.
                string SQL2 = "select 1 from sys.objects where  name ='SplitString'";

                DataTable dtppp2 = Database.ExecuteTextDataTable(con, SQL2);
                if (dtppp2.Rows.Count == 0) {
                    // SplitString is needed by the branch-admin lookups further down, which cross
                    // apply Branch_per.
                    string spst = "Create FUNCTION [dbo].[SplitString]  \r\n(      \r\n      @Input NVARCHAR(MAX),  \r\n      @Character CHAR(1)  \r\n)  \r\nRETURNS @Output TABLE (  \r\n      Item NVARCHAR(1000)  \r\n)  \r\nAS  \r\nBEGIN  \r\n      DECLARE @StartIndex INT, @EndIndex INT  \r\n   \r\n      SET @StartIndex = 1  \r\n      IF SUBSTRING(@Input, LEN(@Input) - 1, LEN(@Input)) <> @Character  \r\n      BEGIN  \r\n            SET @Input = @Input + @Character  \r\n      END  \r\n   \r\n      WHILE CHARINDEX(@Character, @Input) > 0  \r\n      BEGIN  \r\n            SET @EndIndex = CHARINDEX(@Character, @Input)  \r\n             \r\n            INSERT INTO @Output(Item)  \r\n            SELECT SUBSTRING(@Input, @StartIndex, @EndIndex - 1)  \r\n             \r\n            SET @Input = SUBSTRING(@Input, @EndIndex + 1, LEN(@Input))  \r\n      END  \r\n   \r\n      RETURN  \r\nEND\r\n";
                    // Creates the table-valued splitter that turns a delimited list into one row
                    // per item.
                    Database.ExecuteText(con, spst);
                }
            } catch {
            }

            // Only active employees joined to a shift and an office-time policy are returned. If
            // nothing matches, Rows[0] throws on the next line and the whole run ends.
            DataTable dtAttn1 = Database.ExecuteTextDataTable(con, query);
            using (SqlConnection cn = new SqlConnection(con)) {
                // Dates are compared as yyyyMMdd text, so both range ends are inclusive. Rows come
                // back oldest first.
                string query1 = "Select RowId,DateOffice,Shift,LeaveAmount,ShiftAttended,HOURSWORKED,OtDuration,In1,In2,out1,Out2,PresentValue,AbsentValue,Wo_Value,EarlyArrival,EarlyDeparture,LateArrival,status,Remark,Sms1,Sms2,Sms3,latesms1 from  Tran_Attendance where empid =" + dtAttn1.Rows[0]["EmpId"].ToString() + " and Convert(char(10), dateoffice,112) between  '" + mNDate.ToString("yyyyMMdd") + "' and  '" + MxDate.ToString("yyyyMMdd") + "' order by dateoffice asc";

                // The adapter opens and closes its own connection from the connection string.
                // ds.Tables["Tran"] and dtAttn are then the same table object, so RowId can be
                // read through either name.
                SqlDataAdapter adapter = new SqlDataAdapter(query1, con);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "Tran");

                // An empty range gives zero rows, so the loop below does not run and nothing is
                // written.
                dtAttn = ds.Tables["Tran"];

                // Every per-day accumulator is reset here so values from the previous day cannot
                // leak into this one.
                for (int j = 0; j <= dtAttn.Rows.Count - 1; j++) {
                    mInTime = "null";
                    mIn2Time = "null";
                    mOut1Time = "null";
                    mOutTime = "null";
                    mOutCT = "null";
                    mINCT = "null";
                    mH1FT = "null";
                    mIn1Mannual = "N";
                    mIn2Mannual = "N";
                    mOut1Mannual = "N";
                    mOut2Mannual = "N";
                    mSts = "A";
                    mExcLunchHr = 0;
                    mOTDur = 0;
                    mOsDur = 0;
                    mOTAmt = 0;
                    mEarlyAr = 0;
                    mEarlyDep = 0;
                    mLateAr = 0;
                    mLuchEDep = 0;
                    mLunLA = 0;
                    mTotLoss = 0;
                    mLVal = 0;
                    mPVal = 0;
                    mAVal = 0;
                    mHolVal = 0;
                    mWOVal = 0;
                    mOWDur = 0;
                    mOfficeTimeduration = 0;
                    mBreakDuration = 0;
                    mTempDur = 0;
                    mLunchDur = 0;
                    mHrWorked = 0;
                    shiftstart = "";
                    shiftstartdate = "";
                    mRemark = "";
                    if (dtAttn.Rows.Count > 0) {
                        // ShiftAttended is the shift recorded for the day. A DBNull value reads as
                        // empty text here.
                        mShiftcode = dtAttn.Rows[j]["ShiftAttended"].ToString();

                        // The planned Shift is used only when ShiftAttended is present but blank.
                        // A null ShiftAttended leaves the code empty.
                        if (dtAttn.Rows[j]["ShiftAttended"] != System.DBNull.Value && dtAttn.Rows[j]["ShiftAttended"].ToString().Trim().Equals("")) {
                            mShiftcode = dtAttn.Rows[j]["Shift"].ToString();
                        }

                        // Trimmed so that comparisons with "OFF", "IGN" and "WO" also match values
                        // padded by a fixed-width column.
                        mShiftcode = mShiftcode.Trim();
                    }

                    // DateOffice is parsed from its text form. The resulting dtGET feeds every
                    // yyyyMMdd and MM/dd/yyyy filter for this day.
                    dtGET = DateTime.Parse(dtAttn.Rows[j]["DateOffice"].ToString());

                    // Week-off and ignore codes have no timing of their own. The first row of
                    // mst_shift supplies the punch window for these days.
                    if (mShiftcode == "OFF" || mShiftcode == "IGN" || mShiftcode == "WO") {
                        if (dtShift.Rows.Count > 0) {
                            // Picks a shift code from mst_shift and then looks it up in the
                            // caller's table, so dr holds a row from dtShift, not from this query.
                            DataTable dtShiftD = Database.ExecuteTextDataTable(con, " select  top 1 * from  mst_shift");

                            dr = dtShift.Select("Shiftcode='" + dtShiftD.Rows[0]["Shiftcode"].ToString() + "'");

                        }
                    } else {
                        if (dtShift.Rows.Count > 0) {
                            try {
                                // Auto-shift days replace dtShift with a one-shift table, so the
                                // full list is restored before each lookup.
                                dtShift = dtShift1;
                                // Restoring dtShift before the lookup means a code chosen by an
                                // earlier auto-shift day does not limit this day's lookup.
                                dr = dtShift.Select("Shiftcode='" + mShiftcode + "'");
                                // If no row matches, dr[0] throws and the empty catch ignores it.
                                // dr then keeps whatever rows it held before this statement.
                                mShiftcode = dr[0]["Shiftcode"].ToString();

                            } catch (Exception ex) {
                            }
                        }

                    }

                    // dvid is the first punch of the day in minutes after midnight. It feeds the
                    // nearest-start choice of auto shift.
                    int dvid = 0;

                    // A bit column renders as "True" or "False" through ToString, so the flag is
                    // compared as text.
                    if (dtAttn1.Rows[0]["IsAutoShift"].ToString().Trim() == "True") {
                        // Auto_Shifts is a comma list of numeric ids. A blank or non-numeric entry
                        // makes long.Parse throw, and the run ends.
                        string autoShiftIds = string.Join(",", dtAttn1.Rows[0]["Auto_Shifts"].ToString().Split(',').Select(id => long.Parse(id.Trim())));
                        // Each id is parsed to a long and re-joined, so only numbers reach the IN
                        // list. For example, " 3, 7" becomes "3,7".
                        DataTable dtShiftFau = Database.ExecuteTextDataTable(con, "Select * from  Mst_shift Where ShiftId in(" + autoShiftIds + ")");

                        // One slot per auto shift, in the row order of dtShiftFau. Index k in the
                        // arrays matches row k, which the later IndexOf lookup relies on.
                        int[] shiftInTime = new int[dtShiftFau.Rows.Count];
                        int[] shiftOutTime = new int[dtShiftFau.Rows.Count];

                        for (int k = 0; k <= dtShiftFau.Rows.Count - 1; k++) {
                            string CalOffStart = CommonFunctions.FmtTime(dtShiftFau.Rows[k]["StartTime"].ToString());
                            // Both arrays hold the shift start as minutes after midnight. For
                            // example, 09:30 gives 570.
                            shiftInTime[k] = System.TimeSpan.Parse(CalOffStart).Hours * 60 + System.TimeSpan.Parse(CalOffStart).Minutes;
                            shiftOutTime[k] = System.TimeSpan.Parse(CalOffStart).Hours * 60 + System.TimeSpan.Parse(CalOffStart).Minutes;
                        }

                        // Yesterday's date, used to find the previous day's final out punch.
                        DateTime paramDate = dtGET;
                        paramDate = paramDate.AddDays(-1);

                        // The previous day's Out2 is used as a floor. Today's first punch must
                        // come after that minute (seconds forced to 59), so last night's out punch
                        // is not taken again as today's in punch.
                        DataTable dtOfficePolicy1 = Database.ExecuteTextDataTable(con, "Select min(Out2) as Out2 from tran_Attendance  where  convert(char(10),Dateoffice,112)='" + paramDate.ToString("yyyyMMdd") + "'  and  Empid=" + dtAttn1.Rows[0]["Empid"].ToString());

                        DataTable dtMachine = null;
                        // min(Out2) over an aggregate always returns one row, so Rows[0] is
                        // present. Out2 is DBNull when yesterday had no out punch.
                        if (dtOfficePolicy1.Rows[0]["Out2"] != System.DBNull.Value) {
                            try {
                                // If Out2 does not parse, the catch below runs the query without
                                // the floor, and Qu1 stays as it was.
                                DateTime dtPrevdaymaxtime = DateTime.Parse(dtOfficePolicy1.Rows[0]["Out2"].ToString());
                                string previous_dateTime = dtPrevdaymaxtime.ToString("MMM dd yyyy HH:mm:59");
                                // Qu1 carries this floor into every punch query for the day. It is
                                // reset to empty at the end of the loop.
                                Qu1 = "and  punchdatetime>  '" + previous_dateTime + "'";

                                // Returns one row whose intime is the earliest HH:mm of the day
                                // after the floor, or NULL when there is none. Only the card
                                // number is passed as a parameter.
                                dtMachine = ExecuteParameterizedTable(con, "select min(convert(char(5),punchdatetime,108)) as intime from Tran_MachineRawPunch where cardno =@cardno and  convert(char(10),punchdatetime,112) ='" + dtGET.Date.ToString("yyyyMMdd") + "'  and  punchdatetime >'" + previous_dateTime + "'", VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                            } catch (Exception ex) {
                                // Fallback when the floor cannot be built or the first query
                                // fails. The day's earliest punch is taken with no floor.
                                dtMachine = ExecuteParameterizedTable(con, "select min(convert(char(5),punchdatetime,108)) as intime from Tran_MachineRawPunch where cardno =@cardno and convert(char(10),punchdatetime,112) ='" + dtGET.Date.ToString("yyyyMMdd") + "'", VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                            }
                        } else {
                            // With no previous Out2, the first punch is the day's earliest punch,
                            // with no floor.
                            dtMachine = ExecuteParameterizedTable(con, "select min(convert(char(5),punchdatetime,108)) as intime from Tran_MachineRawPunch where cardno =@cardno and convert(char(10),punchdatetime,112) ='" + dtGET.Date.ToString("yyyyMMdd") + "'", VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                        }

                        // When there is no punch, dvid stays 0, so the shift whose start is
                        // closest to midnight is chosen.
                        if (dtMachine.Rows.Count > 0 && dtMachine.Rows[0]["intime"].ToString().Length > 1) {
                            // Converts the HH:mm text to minutes after midnight. For example,
                            // 08:45 gives 8 × 60 + 45 = 525.
                            dvid = System.TimeSpan.Parse(dtMachine.Rows[0]["intime"].ToString()).Hours * 60 + System.TimeSpan.Parse(dtMachine.Rows[0]["intime"].ToString()).Minutes;
                        }

                        // The in and out values are reset again here, because the shift choice
                        // below must not see values left from anything earlier.
                        mInTime = "null";
                        mOut1Time = "null";
                        try {
                            // On a week-off, the nearest auto shift supplies only the punch
                            // window. mShiftcode stays "OFF", so the day is still judged by the
                            // week-off rules.
                            if (mShiftcode.Trim() == "OFF") {
                                // The auto shift is the one whose start is nearest the first
                                // punch. For starts 540 and 1320 and a punch at 555, the 540 shift
                                // wins. If two shifts share a start, IndexOf takes the first one.
                                int apd = ClosestTo(shiftInTime, dvid);

                                // Maps the winning start minute back to its row in dtShiftFau.
                                int indx = Array.IndexOf(shiftInTime, apd);
                                string shcde = dtShiftFau.Rows[indx]["ShiftCode"].ToString();
                                // dtShift now holds only the chosen shift. It is restored to the
                                // full table at the end of the loop pass.
                                dtShift = ExecuteParameterizedTable(con, "select * from mst_shift where Shiftcode =@shiftcode", VarCharParameter("@shiftcode", shcde.Trim()));
                                dr = dtShift.Select("Shiftcode='" + shcde + "'");

                            } else {
                                try {
                                    int apd = ClosestTo(shiftInTime, dvid);
                                    int indx = Array.IndexOf(shiftInTime, apd);
                                    string shcde = dtShiftFau.Rows[indx]["ShiftCode"].ToString();
                                    dtShift = ExecuteParameterizedTable(con, "select * from mst_shift where Shiftcode =@shiftcode", VarCharParameter("@shiftcode", shcde));
                                    // The chosen code replaces the scheduled one, so the final
                                    // update writes it as ShiftAttended.
                                    mShiftcode = shcde.Trim();
                                    dr = dtShift.Select("Shiftcode='" + shcde + "'");

                                } catch (Exception ex) {
                                    // If the nearest-shift choice fails, the day's own code is
                                    // looked up instead.
                                    dtShift = ExecuteParameterizedTable(con, "select * from mst_shift where Shiftcode =@shiftcode", VarCharParameter("@shiftcode", mShiftcode));
                                    dr = dtShift.Select("Shiftcode='" + mShiftcode + "'");
                                }
                            }
                        } catch (Exception ex) {
                        }
                    }

                    if (dtShift.Rows.Count > 0) {
                        // The chosen shift's duplicate-punch gap is copied onto the employee row,
                        // because the de-duplication further down reads it from there.
                        dtAttn1.Rows[0]["DuplidatePunchMin"] = dr[0]["DuplidatePunchMin"].ToString();
                        // mOutCT holds the scheduled shift start as yyyy-MM-dd HH:mm on the day.
                        // Later it also serves as the fill-in in time and as the base for early
                        // and late arrival.
                        shiftstart = CommonFunctions.FmtTime(dr[0]["StartTime"].ToString());
                        shiftstartdate = dtGET.Date.ToString("yyyy-MM-dd") + " " + shiftstart;
                        // mFromDate starts at the scheduled start and is then pulled back by
                        // MaxEarlyComming to open the punch window.
                        mFromDate = DateTime.Parse(shiftstartdate);
                        mOutCT = shiftstartdate;

                        shiftstart = CommonFunctions.FmtTime(dr[0]["MaxEarlyComming"].ToString());
                        // Time values are read as HH:mm, with characters 0–1 as hours and 3–4 as
                        // minutes. For example, start 09:00 with MaxEarlyComming 02:00 opens the
                        // window at 07:00.
                        mFromDate = mFromDate.AddHours(-double.Parse(shiftstart.Trim().Substring(0, 2)));
                        mFromDate = mFromDate.AddMinutes(-double.Parse(shiftstart.Trim().Substring(3, 2)));

                        // The scheduled end is first placed on the same calendar day as the start.
                        shiftstart = CommonFunctions.FmtTime(dr[0]["EndTime"].ToString());
                        shiftstartdate = dtGET.Date.ToString("yyyy-MM-dd") + " " + shiftstart;
                        // mToDate starts at the scheduled end and is later extended by
                        // MaxLateGoing to close the window.
                        mToDate = DateTime.Parse(shiftstartdate);

                        // An end time numerically below the start time means the shift runs
                        // overnight. For example, 22.00 to 06.00 ends the next day.
                        if (decimal.Parse(dr[0]["EndTime"].ToString()) < decimal.Parse(dr[0]["StartTime"].ToString())) {
                            mToDate = mToDate.AddDays(1);
                        }
                        // mINCT keeps the scheduled shift end, before the late-going allowance is
                        // added.
                        mINCT = mToDate.ToString("yyyy-MM-dd HH:mm:ss");

                        // MaxLateGoing extends the window past the shift end. For example, an
                        // 18:00 end with 01:30 closes the window at 19:30.
                        shiftstart = CommonFunctions.FmtTime(dr[0]["MaxLateGoing"].ToString());

                        mToDate = mToDate.AddHours(double.Parse(shiftstart.Trim().Substring(0, 2)));
                        mToDate = mToDate.AddMinutes(double.Parse(shiftstart.Trim().Substring(3, 2)));

                        // If adding the allowance still leaves the window end before its start,
                        // the end is moved to the next day.
                        if (mToDate < mFromDate) {
                            mToDate = mToDate.AddDays(1);
                        }

                        // mH1FT and mH1TT are the lunch start and end as yyyy-MM-dd HH:mm text on
                        // the day. They feed lunch deviations, the WorkHrCalc 3 break and the
                        // LunchStartTime and LunchEndTime columns.
                        shiftstart = CommonFunctions.FmtTime(dr[0]["Break1Begun"].ToString());
                        mH1FT = dtGET.Date.ToString("yyyy-MM-dd") + " " + shiftstart;

                        shiftstart = CommonFunctions.FmtTime(dr[0]["Break1End"].ToString());
                        mH1TT = dtGET.Date.ToString("yyyy-MM-dd") + " " + shiftstart;

                        // A break that ends before it begins also crosses midnight.
                        if (decimal.Parse(dr[0]["Break1End"].ToString()) < decimal.Parse(dr[0]["Break1Begun"].ToString())) {
                            mH1TT = DateTime.Parse(mH1TT).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        // Visual Basic DateDiff with minute interval counts minute boundaries
                        // crossed between the two times. For example, 13:00 to 14:00 gives 60.
                        mTempDur = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mH1FT), DateTime.Parse(mH1TT), FirstDayOfWeek.System, FirstWeekOfYear.System);
                        // mLunchDur keeps the scheduled lunch length, because mTempDur is reused
                        // later for the actual Out1 to In2 gap.
                        mLunchDur = mTempDur;

                        // mBreakDuration is the minimum gap charged whenever an In2 exists, even
                        // if the employee took a shorter break.
                        mBreakDuration = CommonFunctions.GetTotMin(dr[0]["Break1Duration"].ToString().Trim());
                        // Both break allowances add up. For example, 00:45 and 00:15 give 60
                        // minutes.
                        mBreakDuration += CommonFunctions.GetTotMin(dr[0]["Break2Duration"].ToString().Trim());

                        // Scheduled shift length in minutes, from start to end. Overtime formula 2
                        // uses it.
                        mOfficeTimeduration = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mOutCT), DateTime.Parse(mINCT), FirstDayOfWeek.System, FirstWeekOfYear.System);
                    }
                    // dtMach holds the aggregate first and last punch of the window. dtMach1 holds
                    // the temperature readings in time order.
                    DataTable dtMach = null;
                    DataTable dtMach1 = null;

                    // The auto-shift and regular branches run the same window queries. They differ
                    // only in the temperature filter: a length above 0 here, and above 1 in the
                    // other branch.
                    if (dtAttn1.Rows[0]["IsAutoShift"].ToString().Trim() == "True") {
                        // The window runs from mFromDate to mToDate inclusive, plus the Qu1 floor.
                        // Being an aggregate, it returns one row, with NULL intime when no punch
                        // falls inside.
                        string cst = "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1 from Tran_MachineRawPunch where cardno =@cardno and  punchdatetime between '" + mFromDate.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + mToDate.ToString("MMM dd yyyy HH:mm:ss") + "'  " + Qu1;
                        dtMach = ExecuteParameterizedTable(con, cst, VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));

                        // Only punches that carry a temperature reading are read here, in time
                        // order. The first one is the in temperature and the last one is the out
                        // temperature.
                        string cst1 = "select  temp from Tran_MachineRawPunch where cardno =@cardno and  punchdatetime between '" + mFromDate.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + mToDate.ToString("MMM dd yyyy HH:mm:ss") + "'  " + Qu1 + "  and len(temp)>0 order by punchdatetime  ";
                        dtMach1 = ExecuteParameterizedTable(con, cst1, VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                    } else {
                        // Same aggregate as in the auto-shift branch. Qu1 is empty here unless it
                        // was set earlier in this pass.
                        string cst = "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1 from Tran_MachineRawPunch where cardno =@cardno and punchdatetime between '" + mFromDate.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + mToDate.ToString("MMM dd yyyy HH:mm:ss") + "'  " + Qu1;
                        dtMach = ExecuteParameterizedTable(con, cst, VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));

                        // Readings of a single character are left out here.
                        string cst1 = "select  temp from Tran_MachineRawPunch where cardno =@cardno and  punchdatetime between '" + mFromDate.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + mToDate.ToString("MMM dd yyyy HH:mm:ss") + "'  " + Qu1 + "  and len(temp)>1 order by punchdatetime  ";
                        dtMach1 = ExecuteParameterizedTable(con, cst1, VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                    }
                    ///////Temperature
                    if (dtMach1.Rows.Count > 0) {
                        // Mode decides the unit. "Celsius" keeps the reading as read, and any
                        // other value converts it to Fahrenheit.
                        string Mode = "";
                        try {

                            // The corporate policy is read through the session connection string,
                            // not con. If that fails, Fahrenheit is assumed. If the table has no
                            // rows, Mode stays empty, which also takes the Fahrenheit branch.
                            DataTable dtTempm = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select hightemp,TemperatureMode from Mst_CorpPolicy ");

                            // The first policy row decides the unit for every employee.
                            if (dtTempm.Rows.Count > 0)
                            {
                                Mode = dtTempm.Rows[0]["TemperatureMode"].ToString();
                            }

                        } catch (Exception ex) {
                            Mode = "Fahrenheit";
                        }
                        // With exactly one reading, it becomes the in temperature and the out
                        // temperature is left blank.
                        if (dtMach1.Rows.Count == 1) {
                            mTemp = dtMach1.Rows[0]["temp"].ToString();
                            mOutTemp = "";

                            if (mTemp.Length >= 2) {
                                mTemp.Trim().Substring(0, 2);
                                // The first four characters are parsed as Celsius. For example,
                                // "36.6" gives 36.6, or 36.6 × 9/5 + 32 = 97.88 in Fahrenheit. A
                                // value shorter than four characters throws, and the run ends.
                                string ab = mTemp.Trim().Substring(0, 4);
                                double abb = double.Parse(ab);

                                if (Mode == "Celsius")
                                {
                                    // Only the first four characters are kept. For example,
                                    // "36.65" becomes 36.6 C.
                                    mTemp = abb.ToString() + " C";
                                }
                                else
                                {
                                    double sc = (abb * 9 / 5) + 32;
                                    string ac = sc.ToString();
                                    mTemp = ac + " F";
                                }
                            }


                        }

                        // With two or more readings, the first is the in temperature and the last
                        // is the out temperature.
                        if (dtMach1.Rows.Count > 1) {
                            mTemp = dtMach1.Rows[0]["temp"].ToString();

                            // Unlike the single-reading case, a reading of exactly two characters
                            // is kept as raw text here.
                            if (mTemp.Length > 2) {
                                mTemp.Trim().Substring(0, 2);
                                string ab = mTemp.Trim().Substring(0, 4);
                                double abb = double.Parse(ab);

                                if (Mode == "Celsius")
                                {
                                    mTemp = abb.ToString() + " C";
                                }
                                else
                                {
                                    double sc = (abb * 9 / 5) + 32;
                                    string ac = sc.ToString();
                                    mTemp = ac + " F";
                                }
                            }

                            // The last row is the latest reading, because the query orders by
                            // punchdatetime.
                            mOutTemp = dtMach1.Rows[dtMach1.Rows.Count - 1]["temp"].ToString();

                            if (mOutTemp.Length > 2) {
                                mOutTemp.Trim().Substring(0, 2);
                                string ab = mOutTemp.Trim().Substring(0, 4);
                                double abb = double.Parse(ab);
                                if (Mode == "Celsius")
                                {
                                    mOutTemp = abb.ToString() + " C";
                                }
                                else
                                {
                                    double sc = (abb * 9 / 5) + 32;
                                    string ac = sc.ToString();
                                    mOutTemp = ac + " F";
                                }

                            }
                        }

                    }
                    /////////Insert Punches
                    try {
                        // The literal NULL goes into the SQL text to clear each punch column.
                        string punch1 = "NULL";
                        // All sixteen punch columns are cleared first, so a day that now has fewer
                        // punches keeps no old ones.
                        Database.ExecuteText(con, "Update Tran_Attendance Set Punch1=" + punch1 + ",Punch2=" + punch1 + " ,Punch3=" + punch1 + " ,Punch4=" + punch1 + ",Punch5=" + punch1 + " ,Punch6=" + punch1 + ",Punch7=" + punch1 + ",Punch8=" + punch1 + "  ,Punch9=" + punch1 + ",Punch10=" + punch1 + " ,Punch11=" + punch1 + " ,Punch12=" + punch1 + " ,Punch13=" + punch1 + ",Punch14=" + punch1 + " ,Punch15=" + punch1 + " ,Punch16=" + punch1 + "        where RowId=" + ds.Tables["Tran"].Rows[j]["RowId"]);

                        // Punch columns are refilled only when the window holds at least one
                        // punch. Otherwise they stay cleared.
                        if (dtMach.Rows[0]["intime"] != System.DBNull.Value) {

                            // Distinct on HH:mm merges punches that fall in the same minute before
                            // the gap rule runs. The list is ordered by that clock text.
                            string dtpunch = "select  Distinct   convert(char(5),punchdatetime,108) as  punchdatetime1   from Tran_MachineRawPunch where cardno =@cardno and punchdatetime between '" + mFromDate.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + mToDate.ToString("MMM dd yyyy HH:mm:ss") + "'  " + Qu1 + " order by   convert(char(5),punchdatetime,108) ";
                            DataTable dt = ExecuteParameterizedTable(con, dtpunch, VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));

                            string punch = "";
                            // With no rows, punch stays empty and the update below throws.
                            if (dt.Rows.Count > 0) {
                                // Consecutive punches closer together than DuplidatePunchMin
                                // collapse into the earlier one. h steps back so the next survivor
                                // is compared with the same punch. With a gap of 00:05, 09:00,
                                // 09:02 and 09:04 reduce to 09:00.
                                for (int h = 0; h < dt.Rows.Count - 1; h++) {
                                    try {
                                        //Get Time Diff in Minutes
                                        string mintime = "";
                                        try {
                                            // DuplidatePunchMin is stored as H.mm, so the dot
                                            // becomes a colon before TimeSpan.Parse.
                                            mintime = dtAttn1.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":");
                                        } catch (Exception ex) {
                                            mintime = "00:01";
                                        }
                                        // Each HH:mm value is parsed as a time, so only hours and
                                        // minutes take part in the difference.
                                        TimeSpan tt = TimeSpan.Parse(DateTime.Parse(dt.Rows[h]["punchdatetime1"].ToString()).ToString("HH:mm:ss"));
                                        TimeSpan tt1 = TimeSpan.Parse(DateTime.Parse(dt.Rows[h + 1]["punchdatetime1"].ToString()).ToString("HH:mm:ss"));
                                        TimeSpan pp = TimeSpan.Parse(mintime);
                                        long timediff = pp.Hours * 60 + pp.Minutes;
                                        long time2 = tt.Hours * 60 + tt.Minutes;
                                        long time1 = tt1.Hours * 60 + tt1.Minutes;

                                        // The check for a positive difference means a row whose
                                        // clock time is not later than the kept punch is left in
                                        // place.
                                        if ((time1 - time2) < timediff && (time1 - time2) > 0) {
                                            DataRow dr1 = dt.Rows[h + 1];
                                            dt.Rows.Remove(dr1);
                                            dt.AcceptChanges();
                                            h = h - 1;
                                        }
                                    } catch (Exception ex) {
                                    }
                                }

                                // The SET list is built as text. Each punch is quoted HH:mm
                                // followed by a comma.
                                punch = "Update Tran_Attendance Set ";

                                for (int m = 0; m <= dt.Rows.Count - 1; m++) {
                                    // Only sixteen columns exist. With more punches, the first
                                    // fifteen are kept and slot 16 gets the last punch of the day.
                                    if (dt.Rows.Count > 16) {
                                        if (m < 15) {
                                            // Slots 1 to 15 take the first fifteen surviving
                                            // punches in order.
                                            punch += " punch" + (m + 1) + "='" + dt.Rows[m]["punchdatetime1"].ToString() + "'," + "";
                                        } else if (m == 15) {
                                            punch += " punch" + (m + 1) + "='" + dt.Rows[dt.Rows.Count - 1]["punchdatetime1"].ToString() + "'," + "";
                                        }
                                    } else {
                                        if (m < 16) {
                                            punch += " punch" + (m + 1) + "='" + dt.Rows[m]["punchdatetime1"].ToString() + "'," + "";
                                        }
                                    }
                                }
                            }
                            // This drops the trailing comma. If no punch rows were found, punch is
                            // empty, Remove throws, and the catch skips the punch update for this
                            // day.
                            punch = punch.Remove(punch.Length - 1, 1) + "  where RowId=" + ds.Tables["Tran"].Rows[j]["RowId"];

                            // Runs the assembled update for this row only, identified by its
                            // RowId.
                            Database.ExecuteText(con, punch);
                        }
                    } catch (Exception ex) {
                    }

                    // In and out come from the window's aggregate min and max. When intime is
                    // NULL, both stay "null".
                    if (dtMach.Rows[0]["intime"] != System.DBNull.Value) {
                        // The yyyy-MM-dd HH:mm:ss form is needed because later code slices it at
                        // fixed offsets: 0 for the year, 5 for the month, 8 for the day and 11 for
                        // HH:mm.
                        mInTime = DateTime.Parse(dtMach.Rows[0]["intime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                        // When the earliest and latest punch are the same moment, the day has only
                        // an in punch and is marked Mis Punch.
                        if (DateTime.Parse(dtMach.Rows[0]["intime"].ToString()) != DateTime.Parse(dtMach.Rows[0]["outtime"].ToString()))
                        {
                            // The latest punch becomes the candidate out time.
                            mOut1Time = DateTime.Parse(dtMach.Rows[0]["outtime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                            // Only the clock parts are compared. The date is ignored.
                            TimeSpan ch5 = TimeSpan.Parse(mInTime.Substring(11, 5));
                            TimeSpan ch6 = TimeSpan.Parse(mOut1Time.Substring(11, 5));

                            // The gap test runs only when the out clock time is not earlier than
                            // the in clock time.
                            if (ch6 >= ch5)
                            {
                                // This test uses <= where the de-duplication loop uses <. With a
                                // 00:05 gap, in 09:00 and out 09:05 gives 5, so the day is marked
                                // Mis Punch and the out is dropped.
                                string d = dtAttn1.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":");
                                TimeSpan pp =  TimeSpan.Parse(d);
                                long timediff = pp.Hours * 60 + pp.Minutes;
                                long time2 = ch5.Hours * 60 + ch5.Minutes;
                                long time1 = ch6.Hours * 60 + ch6.Minutes;

                                // An out punch within the duplicate gap of the in punch is treated
                                // as a repeat of it, not as a real out.
                                if ((time1 - time2) <= timediff)
                                {
                                    mOut1Time = "null";
                                    mRemark = "Mis Punch";
                                }
                            }
                        }
                        else
                        {
                            // Same instant for first and last punch: there is no out time.
                            mOut1Time = "null";
                            mRemark = "Mis Punch";
                        }


                    }

                    // With no second in punch, the last punch becomes the final out (Out2), and
                    // Out1 stays empty.
                    if (mOutTime == "null" && mOut1Time != "null" && mIn2Time == "null") {
                        // The out moves to mOutTime, which becomes Out2. WorkHrCalc 2 and 3 and
                        // the in/out rules below read it from there.
                        mOutTime = mOut1Time;
                        mOut1Time = "null";
                    }

                    // Under WorkHrCalc 3, intimems is the break length subtracted from worked
                    // time. Under WorkHrCalc 1 it is still 0 when it is added.
                    int intimems = 0;
                    DataTable dtShiftChange = null;
                    string wh2 = "";
                    if (dtAttn1.Rows[0]["IsAutoShift"].ToString().Trim() == "True")
                    {
                        // For auto-shift employees, the hour method comes from the chosen shift.
                        // If no shift row matches, wh2 stays empty and none of the three methods
                        // runs, so mHrWorked stays 0.
                        dtShiftChange = ExecuteParameterizedTable(con, "select  WorkHrCalc,DuplidatePunchMin  from    mst_shift  where  ShiftCode=@shiftcode", VarCharParameter("@shiftcode", mShiftcode.Trim()));
                        if (dtShiftChange.Rows.Count > 0) { wh2 = dtShiftChange.Rows[0]["WorkHrCalc"].ToString(); }
                    }
                    else
                    {
                        // Otherwise the method comes from the employee query row.
                        wh2 = dtAttn1.Rows[0]["WorkHrCalc"].ToString();
                    }
                    // WorkHrCalc 1 adds up in/out pairs of de-duplicated punches, at minute
                    // precision. WorkHrCalc 2 uses first-in to last-out. WorkHrCalc 3 uses
                    // first-in to last-out minus the scheduled break.
                    if (wh2 == "1")
                    {
                        try
                        {
                            // The gap for this pairing is read again from the shift, separately
                            // from the copy kept on the employee row.
                            DataTable dtShiftChange1 = ExecuteParameterizedTable(con, "select  WorkHrCalc,DuplidatePunchMin  from    mst_shift  where  ShiftCode=@shiftcode", VarCharParameter("@shiftcode", mShiftcode.Trim()));


                            long hrwork = 0;
                            // Punches are cut to yyyy-MM-dd HH:mm with the date kept, so a pair
                            // that spans midnight still subtracts correctly. This query does not
                            // add the Qu1 floor.
                            DataTable punch = ExecuteParameterizedTable(con, "select Distinct left(convert(varchar,PunchDatetime,120),16) as  punchdatetime   from Tran_MachineRawPunch where cardno =@cardno and punchdatetime between '" + mFromDate.ToString("MMM dd yyyy HH:mm:ss") + "' and '" + mToDate.ToString("MMM dd yyyy HH:mm:ss") + "' Order by  punchdatetime ", VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                            if (punch.Rows.Count > 0)
                            {
                                // A single punch forms no pair, so hrwork stays 0.
                                if (punch.Rows.Count >= 2)
                                {

                                    // Same collapse rule as for the punch columns: a later punch
                                    // within the gap is removed, and the index steps back to
                                    // recheck.
                                    for (int i = 0; i < punch.Rows.Count - 1; i++)
                                    {
                                        try
                                        {
                                            //Get Time Diff in Minutes
                                            string mintime = "";
                                            try { mintime = dtShiftChange1.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":"); }
                                            catch (Exception ex) { mintime = "00:01"; }
                                            TimeSpan tt = TimeSpan.Parse(DateTime.Parse(punch.Rows[i]["punchdatetime"].ToString()).ToString("HH:mm:ss"));
                                            TimeSpan tt1 = TimeSpan.Parse(DateTime.Parse(punch.Rows[i + 1]["punchdatetime"].ToString()).ToString("HH:mm:ss"));
                                            TimeSpan pp = TimeSpan.Parse(mintime);
                                            long timediff = pp.Hours * 60 + pp.Minutes;
                                            long time2 = tt.Hours * 60 + tt.Minutes;
                                            long time1 = tt1.Hours * 60 + tt1.Minutes;

                                            // Only a strictly positive difference below the gap
                                            // removes the later row.
                                            if ((time1 - time2) < timediff && (time1 - time2) > 0)
                                            {
                                                DataRow dr1 = punch.Rows[i + 1];
                                                punch.Rows.Remove(dr1);
                                                punch.AcceptChanges();
                                                i = i - 1;
                                            }
                                        }
                                        catch (Exception ex) { }
                                    }

                                    // Punches are taken two at a time as in/out pairs. For
                                    // example, 09:00, 13:00, 14:00 and 18:00 give 240 + 240 = 480
                                    // minutes. An odd last punch is ignored.
                                    for (int i = 0; i < punch.Rows.Count - 1; i = i + 2)
                                    {
                                        string mintime = "";
                                        try { mintime = dtShiftChange1.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":"); }
                                        catch (Exception ex) { mintime = "00:01"; }
                                        TimeSpan tt = TimeSpan.Parse(DateTime.Parse(punch.Rows[i]["punchdatetime"].ToString()).ToString("HH:mm:ss"));
                                        TimeSpan tt1 = TimeSpan.Parse(DateTime.Parse(punch.Rows[i + 1]["punchdatetime"].ToString()).ToString("HH:mm:ss"));
                                        TimeSpan pp = TimeSpan.Parse(mintime);
                                        long timediff = pp.Hours * 60 + pp.Minutes;
                                        long time2 = tt.Hours * 60 + tt.Minutes;
                                        long time1 = tt1.Hours * 60 + tt1.Minutes;

                                        // A pair closer than the duplicate gap is still counted,
                                        // but the extra increment makes the loop skip the next
                                        // pair start.
                                        if ((time1 - time2) < timediff && (time1 - time2) > 0)
                                        {
                                            hrwork = hrwork + DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(DateTime.Parse(punch.Rows[i]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), DateTime.Parse(DateTime.Parse(punch.Rows[i + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                            i = i + 1;
                                        }
                                        else
                                        {
                                            hrwork = hrwork + DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(DateTime.Parse(punch.Rows[i]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), DateTime.Parse(DateTime.Parse(punch.Rows[i + 1]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss")), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                        }
                                    }
                                }
                            }
                            // Overwrites any earlier value with the paired total, or 0 when fewer
                            // than two punches remain.
                            mHrWorked = hrwork;
                            mHrWorked = mHrWorked + intimems;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    // First in to last out. For example, 09:05 to 18:10 gives 545. Without an out
                    // time, mHrWorked keeps whatever it already held.
                    if (wh2 == "2")
                    {
                        if (mOutTime != "null")
                        {
                            try
                            {
                                // A parse failure is ignored and leaves mHrWorked unchanged.
                                mHrWorked = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutTime), FirstDayOfWeek.System, FirstWeekOfYear.System);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    // The same in-to-out span as WorkHrCalc 2, before the break is taken off
                    // below.
                    if (wh2 == "3")
                    {
                        if (mOutTime != "null")
                        {
                            try
                            {
                                mHrWorked = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutTime), FirstDayOfWeek.System, FirstWeekOfYear.System);
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        // Offset 11 is the HH:mm part of the unquoted yyyy-MM-dd HH:mm text. The
                        // quotes are added only later.
                        TimeSpan t1 = TimeSpan.Parse(mH1FT.Substring(11, 5));
                        TimeSpan t2 = TimeSpan.Parse(mH1TT.Substring(11, 5));
                        // The break length comes from clock times only. For example, 13:00 to
                        // 14:00 gives 60. The subtraction is made only when the worked time
                        // exceeds it.
                        intimems = (t2.Subtract(t1).Hours * 60 + t2.Subtract(t1).Minutes);
                        if (mHrWorked > intimems && intimems > 0)
                        {
                            mHrWorked = mHrWorked - intimems;
                        }
                    }

                    // A week-off day counts as a week-off. Any punch turns it into present on
                    // week-off, with hours counted in to out.
                    if (mShiftcode == "OFF") {
                        // A week-off starts as a plain week-off: WO with week-off value 1.
                        mWOVal = 1;
                        mSts = "WO";

                        // Any in punch on a week-off turns the status into present on week-off.
                        if (mInTime != "null") {
                            mSts = "POW";
                            if (mOutTime != "null") {
                                // On a week-off, worked time is first in to last out, and it
                                // replaces the WorkHrCalc result.
                                mHrWorked = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutTime), FirstDayOfWeek.System, FirstWeekOfYear.System);

                                if (mIn2Time != "null") {
                                    mTempDur = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mOut1Time), DateTime.Parse(mIn2Time), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                    if (mTempDur < mBreakDuration) {
                                        mTempDur = mBreakDuration;
                                    }
                                    mHrWorked = mHrWorked - mTempDur;
                                }
                            }
                        }
                    } else {
                        // Under Requiredpunch 0 or 1, missing punches are filled from the shift
                        // schedule. No punch means scheduled start to end. A lone punch after the
                        // shift end is taken as the out punch.
                        if (dtAttn1.Rows[0]["Requiredpunch"].ToString().Trim().Equals("0") || dtAttn1.Rows[0]["Requiredpunch"].ToString().Trim().Equals("1")) {
                            // No punch at all: the day is filled with the scheduled start and end,
                            // so it is then judged as a full scheduled day.
                            if (mInTime == "null") {
                                mInTime = mOutCT;
                                mOutTime = mINCT;
                            }
                            if ((mInTime != "null" && mOutTime == "null")) {
                                // A lone punch after the scheduled end counts as the out. For
                                // example, with a 09:00–18:00 shift, a single 19:10 punch gives in
                                // 09:00 and out 19:10. A single 08:55 punch gives in 08:55 and out
                                // 18:00.
                                if (DateTime.Parse(mInTime) > DateTime.Parse(mINCT)) {
                                    mOutTime = mInTime;
                                    mInTime = mOutCT;
                                } else {
                                    mOutTime = mINCT;
                                }
                            }
                        }

                        // Everything below needs an in time. A day with none keeps status A unless
                        // a holiday, week-off or leave changes it later.
                        if (mInTime != "null") {
                            // An in time with no out time first counts as present, before the
                            // single-punch policy below decides the final value.
                            if (mInTime != "null" && mOutTime == "null") {
                                mEarlyAr = 0;
                                mSts = "P";
                                mPVal = 1;
                                long tempval = 0;
                                if (mShiftcode != "IGN" && mShiftcode != "OFF") {
                                    // A positive difference means arrival before the shift start.
                                    // A lateness beyond LateHour is recorded only when it exceeds
                                    // that grace.
                                    tempval = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutCT), FirstDayOfWeek.Monday, FirstWeekOfYear.System);
                                    if (tempval > 0) { mEarlyAr = tempval; } else if (Math.Abs(tempval) > CommonFunctions.GetTotMin(dtAttn1.Rows[0]["LateHour"].ToString())) { mLateAr = Math.Abs(tempval); }
                                }
                            }

                            if (mOutTime != "null" && mInTime != "null") {
                                // Positive means the employee came in before the scheduled start.
                                // For example, 08:40 against 09:00 gives 20 minutes early arrival.
                                long tempval = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutCT), FirstDayOfWeek.Monday, FirstWeekOfYear.System);
                                if (tempval > 0) { mEarlyAr = tempval; }

                                if (mIn2Time != "null") {
                                    mTempDur = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mOut1Time), DateTime.Parse(mIn2Time), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                    if (mTempDur < mBreakDuration) {
                                        mTempDur = mBreakDuration;
                                    }
                                    mHrWorked = mHrWorked - mTempDur;
                                }
                            }

                            // Policy durations are stored as H.mm, so each dot becomes a colon
                            // before parsing. For example, 8.30 becomes 8:30, which is 510
                            // minutes.
                            try {
                                string presentDur = dtAttn1.Rows[0]["PresentDuration"].ToString();
                                string halfDayWork = dtAttn1.Rows[0]["HalfDayWorkHour"].ToString();
                                string halfDayAbsent = dtAttn1.Rows[0]["HalfDayAbsentHour"].ToString();
                                // The half-day work limit is replaced by the half-day absent limit
                                // here, so halfWorkMin always equals absentMin.
                                halfDayWork = halfDayAbsent;
                                // Only hours and minutes are used below, so any day part of the
                                // parsed value is ignored.
                                halfDayWork = halfDayWork.Replace(".", ":");
                                halfDayAbsent = halfDayAbsent.Replace(".", ":");
                                presentDur = presentDur.Replace(".", ":");
                                TimeSpan tsHalfWork = TimeSpan.Parse(halfDayWork);
                                // The absent limit in minutes. Worked time below it makes the day
                                // absent.
                                int absentMin = 0;
                                TimeSpan tsHalfAbsent = TimeSpan.Parse(halfDayAbsent);
                                absentMin = tsHalfAbsent.Hours * 60 + tsHalfAbsent.Minutes;
                                int halfWorkMin = tsHalfWork.Hours * 60 + tsHalfWork.Minutes;
                                TimeSpan tsPresent = TimeSpan.Parse(presentDur);
                                int presentMin = tsPresent.Hours * 60 + tsPresent.Minutes;

                                // These checks run in order, and each later one overrides the
                                // earlier one. With PresentDuration 08:00 and HalfDayAbsentHour
                                // 04:00, 09:00 worked gives P, 06:00 gives P/2 and 03:00 gives A.
                                // Exactly 08:00 is P.
                                if (mHrWorked >= presentMin && mShiftcode != "OFF") {
                                    mSts = "P";
                                    mPVal = 1;
                                    mAVal = 0;
                                }
                                if (mHrWorked < presentMin && presentMin >= halfWorkMin && halfWorkMin >= 0 && mShiftcode != "OFF") {
                                    mSts = "P/2";
                                    mPVal = 0.5;
                                    mAVal = 0.5;
                                }
                                if (mHrWorked < absentMin && mShiftcode != "OFF") {
                                    mSts = "A";
                                    mPVal = 0;
                                    mAVal = 1;
                                }
                                // An absent result also clears a Mis Punch remark set earlier.
                                if (mSts == "A") {
                                    mRemark = "";
                                }
                            } catch (Exception ex) {
                            }

                            // Single-punch policy: 1 marks the day absent, 2 marks it half
                            // present, and anything else marks it fully present with remark MIS.
                            if (mInTime != "null" && mOutTime == "null") {
                                // absentonsinglePunch comes from the shift row in the employee
                                // query.
                                if (dtAttn1.Rows[0]["absentonsinglePunch"].ToString() == "1") {
                                    mPVal = 0;
                                    mAVal = 1;
                                    mSts = "A";
                                    mRemark = "Due to Single Punch";
                                } else if (dtAttn1.Rows[0]["absentonsinglePunch"].ToString() == "2") {
                                    mPVal = 0.5;
                                    mAVal = 0.5;
                                    mSts = "P/2";
                                    mRemark = "Due to Single Punch";
                                } else {
                                    mEarlyAr = 0;
                                    mSts = "P";
                                    mRemark = "MIS";
                                    mAVal = 0;
                                    mPVal = 1;
                                }

                                // Late and early arrival are recomputed for the single-punch case.
                                // Only IGN days are skipped here.
                                long tempval = 0;
                                if (mShiftcode != "IGN") {
                                    tempval = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutCT), FirstDayOfWeek.Monday, FirstWeekOfYear.System);
                                    if (tempval > 0) { mEarlyAr = tempval; } else if (Math.Abs(tempval) > CommonFunctions.GetTotMin(dtAttn1.Rows[0]["LateHour"].ToString())) { mLateAr = Math.Abs(tempval); }
                                }
                            } else {
                                // mTempDur is used below as the actual break for the excess-lunch
                                // check.
                                if (mOutTime != "null" && mInTime != "null") {
                                    if (mIn2Time != "null") {
                                        mTempDur = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mOut1Time), DateTime.Parse(mIn2Time), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                        if (mTempDur < mBreakDuration) {
                                            mTempDur = mBreakDuration;
                                        }
                                    }
                                }

                                // Lateness, early departure, the half-day test and overtime are
                                // worked out only on a non-IGN day whose worked time reaches
                                // PresentDuration. Shorter days keep the P, P/2 or A set above.
                                if (mShiftcode != "IGN" && mHrWorked >= CommonFunctions.GetTotMin(dtAttn1.Rows[0]["PresentDuration"].ToString())) {
                                    if (mIn2Time != "null" && mOut1Time != "null" && mH1FT != "null") {
                                        // Lunch early departure and lunch late return are measured
                                        // against the scheduled break. For example, out at 12:50
                                        // for a 13:00 break gives 10.
                                        long mPTLVal = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mOut1Time), DateTime.Parse(mH1FT), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                        if (mPTLVal > 0) {
                                            mLuchEDep = mPTLVal;
                                        }

                                        // Positive means the employee came back after the
                                        // scheduled break end. For example, a 14:00 end and a
                                        // 14:12 return give 12.
                                        long mNLVal = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mH1TT), DateTime.Parse(mIn2Time), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                        if (mNLVal > 0) {
                                            mLunLA = mNLVal;
                                        }

                                        // Only break time beyond the scheduled lunch length counts
                                        // as excess lunch.
                                        if (mTempDur > mLunchDur) {
                                            mExcLunchHr = mTempDur - mLunchDur;
                                        }
                                    }


                                    // A negative value is lateness. For example, 09:20 against
                                    // 09:00 gives -20, which is recorded only if 20 exceeds the
                                    // LateHour grace.
                                    long ch5 = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutCT), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                    if (ch5 > 0) {
                                        mEarlyAr = ch5;
                                    } else if (Math.Abs(ch5) > CommonFunctions.GetTotMin(dtAttn1.Rows[0]["latehour"].ToString())) {
                                        mLateAr = Math.Abs(ch5);
                                    }

                                    // A negative value is an early exit. For example, out at 17:40
                                    // with an 18:00 end gives -20, recorded when 20 exceeds
                                    // EarlyHour.
                                    long ch6 = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mINCT), DateTime.Parse(mOutTime), FirstDayOfWeek.System, FirstWeekOfYear.System);

                                    if (ch6 < 0 && (Math.Abs(ch6) > CommonFunctions.GetTotMin(dtAttn1.Rows[0]["EarlyHour"].ToString()))) {
                                        mEarlyDep = Math.Abs(ch6);
                                    }

                                    mSts = "P";
                                    mPVal = 1;
                                    // ts is the shortfall in minutes: shift length minus worked
                                    // time, minus the scheduled break.
                                    long ts = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mOutCT), DateTime.Parse(mINCT), FirstDayOfWeek.System, FirstWeekOfYear.System) - mHrWorked;


                                    if (mH1FT != "null") {
                                        // The scheduled lunch length is taken off the shortfall,
                                        // so a lunch break does not count as lost time.
                                        ts = ts - DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mH1FT), DateTime.Parse(mH1TT), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                    }

                                    // A half day needs the HalfDay flag, worked time no more than
                                    // HalfDayWorkHour, and a shortfall above HalfDayAbsentHour.
                                    // Early departure is not charged on a half day.
                                    if (ts > 0 && dtAttn1.Rows[0]["HalfDay"].ToString().Trim().ToUpper().Equals("TRUE") && mHrWorked <= CommonFunctions.GetTotMin(dtAttn1.Rows[0]["HalfDayWorkHour"].ToString()) && ts > CommonFunctions.GetTotMin(dtAttn1.Rows[0]["HalfDayAbsentHour"].ToString())) {
                                        // A half day replaces the full present value set just
                                        // above.
                                        mSts = "HLF";
                                        mPVal = .5;
                                        mAVal = .5;

                                        mEarlyDep = 0;
                                        mTotLoss = 0;
                                    }

                                    // otFormula 1 counts from the scheduled end to the out punch.
                                    // Formula 2 is worked time minus the scheduled length. Formula
                                    // 3 adds early arrival and subtracts excess lunch. Negative
                                    // results become 0.
                                    if (dtAttn1.Rows[0]["OverTime"].ToString().Trim().ToUpper().Equals("TRUE")) {
                                        if (dtAttn1.Rows[0]["otFormula"].ToString().Trim().Equals("1")) {
                                            // For example, an 18:00 scheduled end and a 19:30 out
                                            // give 90 minutes.
                                            mOTDur = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mINCT), DateTime.Parse(mOutTime), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                        } else if (dtAttn1.Rows[0]["otFormula"].ToString().Trim().Equals("2")) {
                                            // For example, 600 worked against a 540-minute shift
                                            // gives 60.
                                            mOTDur = mHrWorked - mOfficeTimeduration;
                                        } else if (dtAttn1.Rows[0]["otFormula"].ToString().Trim().Equals("3")) {
                                            // For example, 20 early, 90 after the end and 15
                                            // excess lunch give 95.
                                            mOTDur = mEarlyAr + DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mINCT), DateTime.Parse(mOutTime), FirstDayOfWeek.System, FirstWeekOfYear.System) - mExcLunchHr;
                                        }
                                        if (mOTDur < 0) {
                                            mOTDur = 0;
                                        }

                                        // otrate is per hour. For example, 90 minutes at 120 gives
                                        // 180.
                                        mOTAmt = double.Parse(mOTDur.ToString()) * (double.Parse(dtAttn1.Rows[0]["otrate"].ToString()) / 60);
                                    }
                                }
                            }
                        }
                    }

                    // The four SQL fragments are reset before they are rebuilt for this day.
                    slqst = "";
                    slqst1 = "";
                    smqst = "";
                    smqst1 = "";

                    // Only working shifts store their schedule. Week-off days write NULL for shift
                    // and lunch times.
                    if (mShiftcode.Trim() != "OFF") {
                        // Converts yyyy-MM-dd HH:mm:ss to MM/dd/yyyy HH:mm for the SQL text. For
                        // example, 2000-01-31 09:00:00 becomes 01/31/2000 09:00.
                        slqst = mOutCT.Substring(5, 2) + "/" + mOutCT.Substring(8, 2) + "/" + mOutCT.Substring(0, 4) + " " + mOutCT.Substring(11, 5);
                        slqst1 = mINCT.Substring(5, 2) + "/" + mINCT.Substring(8, 2) + "/" + mINCT.Substring(0, 4) + " " + mINCT.Substring(11, 5);
                        smqst = mH1FT.Substring(5, 2) + "/" + mH1FT.Substring(8, 2) + "/" + mH1FT.Substring(0, 4) + " " + mH1FT.Substring(11, 5);
                        smqst1 = mH1TT.Substring(5, 2) + "/" + mH1TT.Substring(8, 2) + "/" + mH1TT.Substring(0, 4) + " " + mH1TT.Substring(11, 5);

                        slqst = "'" + slqst + "'";
                        slqst1 = "'" + slqst1 + "'";
                        smqst = "'" + smqst + "'";
                        smqst1 = "'" + smqst1 + "'";
                    } else {
                        slqst = "null";
                        slqst1 = "null";
                        smqst = "null";
                        smqst1 = "null";
                    }

                    // Any failure in the two-shift updates is ignored, and the rest of the day
                    // still runs.
                    try {
                        // Two-shift employees get separate break-shift columns. Here shift1From,
                        // shift1To, break1In and the rest still hold their default values.
                        if (dtAttn1.Rows[0]["twoShiftinaday"].ToString().Trim() == "1") {
                            // First-shift punches: the earliest and latest in the first range. An
                            // aggregate row always comes back, so Rows[0] exists.
                            dtDBShiftin = ExecuteParameterizedTable(con, "select min(punchdatetime) as intime, max(punchdatetime) as outtime from Tran_MachineRawPunch where cardno =@cardno and punchdatetime Between  '" + shift1From.ToString() + "' and '" + shift1To.ToString() + "'", VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                            if (dtDBShiftin != null && dtDBShiftin.Rows[0]["intime"] != System.DBNull.Value) {
                                TimeSpan tsIn = TimeSpan.Parse(DateTime.Parse(dtDBShiftin.Rows[0]["intime"].ToString()).ToString("HH:mm:ss"));
                                TimeSpan tsOut = TimeSpan.Parse(DateTime.Parse(dtDBShiftin.Rows[0]["outtime"].ToString()).ToString("HH:mm:ss"));
                                int inMin = tsIn.Hours * 60 + tsIn.Minutes;
                                int outMin = tsOut.Hours * 60 + tsOut.Minutes;
                                // Minutes between the first and last punch of that range. For
                                // example, 09:00 and 13:30 give 270, and a negative result is
                                // clamped to 0.
                                int gatePass = outMin - inMin;
                                if (gatePass < 0) {
                                    gatePass = 0;
                                }

                                // A single punch writes only the in side. Two or more also write
                                // the out side with the same gate-pass minutes.
                                if (dtDBShiftin.Rows[0]["intime"].ToString() == dtDBShiftin.Rows[0]["outtime"].ToString()) {
                                    Database.ExecuteText(con, "Update Tran_Attendance Set Break1Shiftin='" + dtDBShiftin.Rows[0]["intime"].ToString() + "' ,Break1in='" + break1In.ToString("MM/dd/yyyy HH:mm") + "' ,mGatePass='" + gatePass + "' where   RowId=" + dtAttn.Rows[j]["RowId"]);
                                } else {
                                    Database.ExecuteText(con, "Update Tran_Attendance Set Break1Shiftin='" + dtDBShiftin.Rows[0]["intime"].ToString() + "',Break1in='" + break1In.ToString("MM/dd/yyyy HH:mm") + "' ,mGatePass='" + gatePass + "' where   RowId=" + dtAttn.Rows[j]["RowId"]);
                                    Database.ExecuteText(con, "Update Tran_Attendance Set Break1Shiftout='" + dtDBShiftin.Rows[0]["outtime"].ToString() + "',Break1Out='" + break1Out.ToString("MM/dd/yyyy HH:mm") + "' , mGatePass='" + gatePass + "' where   RowId=" + dtAttn.Rows[j]["RowId"]);
                                }
                            }
                        }

                        // Second-shift punches use the Qu1 floor like the main window.
                        if (dtAttn1.Rows[0]["twoShiftinaday"].ToString().Trim() == "1") {
                            dtDBShiftout = ExecuteParameterizedTable(con, "select min(punchdatetime) as intime, max(punchdatetime) as outtime from Tran_MachineRawPunch where cardno =@cardno and punchdatetime Between  '" + shift2From.ToString("MM/dd/yyyy HH:mm") + "' and '" + shift2To.ToString("MM/dd/yyyy HH:mm") + "'  " + Qu1, VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));
                            if (dtDBShiftout.Rows[0]["intime"] != System.DBNull.Value) {
                                TimeSpan.Parse(DateTime.Parse(dtDBShiftout.Rows[0]["intime"].ToString()).ToString("HH:mm:ss"));
                                TimeSpan.Parse(DateTime.Parse(dtDBShiftout.Rows[0]["outtime"].ToString()).ToString("HH:mm:ss"));

                                if (dtDBShiftout.Rows[0]["intime"].ToString() == dtDBShiftout.Rows[0]["outtime"].ToString()) {
                                    Database.ExecuteText(con, "Update Tran_Attendance Set Break2Shiftin='" + dtDBShiftout.Rows[0]["intime"].ToString() + "' ,  Break2in='" + break2In + "' where   RowId=" + dtAttn.Rows[j]["RowId"]);
                                } else {
                                    Database.ExecuteText(con, "Update Tran_Attendance Set Break2Shiftin='" + dtDBShiftout.Rows[0]["intime"].ToString() + "' ,  Break2in='" + break2In + "' where   RowId=" + dtAttn.Rows[j]["RowId"]);
                                    Database.ExecuteText(con, "Update Tran_Attendance Set Break2Shiftout='" + dtDBShiftout.Rows[0]["outtime"].ToString() + "' , Break2Out='" + break2Out + "' where   RowId=" + dtAttn.Rows[j]["RowId"]);
                                }
                            }
                        }
                    } catch {
                    }

                    // In1 and Out2 are sent as MM/dd/yyyy HH:mm, so seconds are dropped from the
                    // stored times.
                    qu3 = "";
                    qu4 = "";

                    // For example, 2000-01-31 09:05:00 becomes '01/31/2000 09:05'.
                    if (mInTime != "null") {
                        qu3 = mInTime.Substring(5, 2) + "/" + mInTime.Substring(8, 2) + "/" + mInTime.Substring(0, 4) + " " + mInTime.Substring(11, 5);
                        qu3 = "'" + qu3 + "'";
                    } else {
                        qu3 = "null";
                    }

                    // Out2 takes mOutTime, which holds the last punch or the scheduled end filled
                    // in earlier.
                    if (mOutTime != "null") {
                        qu4 = mOutTime.Substring(5, 2) + "/" + mOutTime.Substring(8, 2) + "/" + mOutTime.Substring(0, 4) + " " + mOutTime.Substring(11, 5);
                        qu4 = "'" + qu4 + "'";
                    } else {
                        qu4 = "null";
                    }

                    // Strings longer than five characters are real timestamps. Anything else is
                    // stored as NULL.
                    if (mOut1Time.Length > 5) {
                        mOut1Time = "'" + mOut1Time + "'";
                    } else {
                        mOut1Time = "null";
                    }

                    // A day with no leave, presence, holiday or week-off value is fully absent.
                    if (mLVal == 0 && mPVal == 0 && mHolVal == 0 && mWOVal == 0) {
                        mAVal = 1;
                    }

                    // Total loss is late arrival + early departure + lunch late return + lunch
                    // early departure. For example, 10 + 15 + 5 + 0 = 30.
                    mTotLoss = mLateAr + mEarlyDep + mLunLA + mLuchEDep;

                    // From here on, the time strings carry quotes for the SQL text. This is why
                    // the offsets below are 1 and 12 instead of 0 and 11.
                    if (mOutCT != "null") {
                        mOutCT = "'" + mOutCT + "'";
                    }

                    if (mINCT != "null") {
                        mINCT = "'" + mINCT + "'";
                    }

                    if (mH1FT != "null") {
                        mH1FT = "'" + mH1FT + "'";
                    }

                    if (mH1TT != "null") {
                        mH1TT = "'" + mH1TT + "'";
                    }

                    if (mInTime != "null") {
                        mInTime = "'" + mInTime + "'";
                    }

                    if (mIn2Time != "null") {
                        mIn2Time = "'" + mIn2Time + "'";
                    }

                    if (mOutTime != "null") {
                        mOutTime = "'" + mOutTime + "'";
                    }

                    // This block works on the quoted strings, so offset 12 reads HH:mm after the
                    // leading quote.
                    if (mInTime != "null") {
                        try {
                            string D1 = mOutCT.Substring(12, 5);
                            string D2 = mInTime.Substring(12, 5);
                            // LateHour and EarlyHour are stored as H.mm. If either fails to parse,
                            // the catch skips this recompute and the earlier mLateAr is kept.
                            string dsddd = dtAttn1.Rows[0]["LateHour"].ToString().Replace(".", ":");
                            string dsddd1 = dtAttn1.Rows[0]["EarlyHour"].ToString().Replace(".", ":");
                            TimeSpan.Parse(dsddd);
                            TimeSpan.Parse(dsddd1);
                            // When the in time is not after the start, mLateAr keeps its earlier
                            // value, and the grace test below still applies to it.
                            if (TimeSpan.Parse(D2) > TimeSpan.Parse(D1)) {
                                // Lateness is recomputed from clock times only and kept only when
                                // it exceeds the LateHour grace. For example, a 09:00 start, a
                                // 09:20 punch and a 00:15 grace give 20. With a 00:30 grace, the
                                // result is 0.
                                mLateAr = TimeSpan.Parse(D2).Subtract(TimeSpan.Parse(D1)).Hours * 60 + TimeSpan.Parse(D2).Subtract(TimeSpan.Parse(D1)).Minutes;
                            }

                            // minhr1 plus the grace hours × 60 is the grace in minutes. For
                            // example, 00:15 gives 15.
                            int minhr = Convert.ToInt32(mLateAr);
                            int minhr1 = Convert.ToInt32(TimeSpan.Parse(dsddd).Minutes);


                            if (minhr > minhr1 + TimeSpan.Parse(dsddd).Hours * 60) {
                                mLateAr = TimeSpan.Parse(D2).Subtract(TimeSpan.Parse(D1)).Hours * 60 + TimeSpan.Parse(D2).Subtract(TimeSpan.Parse(D1)).Minutes;
                            } else {
                                mLateAr = 0;
                            }
                        } catch (Exception ex) {
                        }
                    }

                    ////////////////////////// Policy wise office time condition


                    if (mShiftcode.Trim() == "OFF") {
                        int chkActiveWeekEnd = 0;
                        try {
                            // A missing row or a non-numeric value leaves the setting at 0.
                            DataTable dtchkActiveWeekEnd = Database.ExecuteTextDataTable(con, "Select chkativelate from Mst_EmpOfficeTime Where OTimePoliceId=" + dtAttn1.Rows[0]["OTimePoliceID"].ToString());
                            try {
                                chkActiveWeekEnd = int.Parse(dtchkActiveWeekEnd.Rows[0]["chkativelate"].ToString());
                            } catch (Exception ex) { }
                        } catch (Exception ex) { }
                        // When the policy's late check is off, a week-off day becomes a plain
                        // week-off, and any hours worked become overtime and overstay.
                        if (chkActiveWeekEnd == 0) {
                            mLateAr = 0;
                            mEarlyDep = 0;
                            mAVal = 1;
                            mPVal = 0;
                            mWOVal = 1;

                            // On a plain week-off, every worked minute is reported as both
                            // overtime and overstay.
                            mOTDur = mHrWorked;
                            mOsDur = mHrWorked;

                            mSts = "WO";
                            mRemark = "Week OFF";
                        }

                        // With the late check on, the week-off keeps its status but carries an
                        // absent value, until the minimum-present check below settles it.
                        if (chkActiveWeekEnd == 1) {
                            mAVal = 1;
                        }

                        // Any in punch marks the week-off as present on week-off, whatever the
                        // policy setting.
                        if (mInTime != "null") {
                            mSts = "POW";
                        }
                    }

                    // First finds whether any holiday is defined on this date, for any employee.
                    string query11 = "SELECT holidaydate as holidayDate,Empid,IsAdjustment  from dbo.Mst_Holiday where convert(char(8),holidaydate,112)='" + dtGET.ToString("yyyyMMdd") + "'";

                    DataTable dtEvent = Database.ExecuteTextDataTable(con, query11);

                    // Only when some holiday exists on this date is the employee's own match
                    // checked.
                    if (dtEvent.Rows.Count > 0) {
                        try {
                            Database.ExecuteText(con, "Drop Table  Tempid");
                        } catch (Exception ex) {
                        }
                        try {
                            // The LIKE finds candidate rows. The exact match on the split list
                            // then avoids partial hits, such as id 12 inside 112.
                            string queryh = "Select  * from  dbo.Mst_Holiday  Where  cast(Empid as nvarchar(max)) like '%" + dtAttn1.Rows[0]["Empid"].ToString() + "%'  and convert(char(8),holidaydate,112)='" + dtGET.ToString("yyyyMMdd") + "'";
                            DataTable dt = Database.ExecuteTextDataTable(con, queryh);

                            if (dt.Rows.Count > 0) {
                                char[] delimiterChars = { ',' };
                                // The Empid column holds a comma-separated id list. Only the first
                                // matching holiday row is checked.
                                string[] liEmpid = dt.Rows[0]["empid"].ToString().Split(delimiterChars);
                                string stringToFind = dtAttn1.Rows[0]["Empid"].ToString();
                                // Exact text match of one list item. It returns null when the id
                                // is not in the list.
                                string foundEmpId = Array.Find(liEmpid, element => element == stringToFind);
                                // The holiday applies only when the trimmed employee id equals the
                                // matched list item.
                                if (dtEvent.Rows.Count > 0 && dtAttn1.Rows[0]["Empid"].ToString().Trim() == foundEmpId) {
                                    isholiday = true;
                                } else {
                                    isholiday = false;
                                }
                            }
                        } catch (Exception ex) { }
                    } else { isholiday = false; }




                    // A holiday counts as a holiday. Any punch makes it present on holiday, with
                    // hours and optional overtime counted in to out.
                    if (isholiday) {
                        // An unworked holiday counts fully as a holiday, with no absent value.
                        mHolVal = 1;
                        mAVal = 0;
                        mSts = "HLD";
                        mRemark = "Holiday";
                        if (mInTime != "null") {
                            mHolVal = 1;
                            mPVal = 1;
                            mSts = "POH";
                            mRemark = "POH";
                            if (mOutTime != "null") {
                                try {
                                    // On a holiday, first in to last out replaces the WorkHrCalc
                                    // result.
                                    mHrWorked = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mInTime), DateTime.Parse(mOutTime), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                } catch (Exception ex) {
                                }
                                if (mIn2Time != "null") {
                                    mTempDur = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(mOut1Time), DateTime.Parse(mIn2Time), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                    mHrWorked = mHrWorked - mTempDur;
                                    if (dtAttn1.Rows[0]["OverStay"].ToString().Trim().ToUpper().Equals("TRUE")) {
                                        mOsDur = mHrWorked;
                                    }
                                    if (dtAttn1.Rows[0]["OverTime"].ToString().Trim().ToUpper().Equals("TRUE")) {
                                        mOTDur = mHrWorked;
                                        mOTAmt = double.Parse(mOTDur.ToString()) * (double.Parse(dtAttn1.Rows[0]["otrate"].ToString()) / 60);
                                    }
                                }
                            }
                        }
                    }



                    DataTable dt71 = null;

                    // Only days without any in time, whether from a punch or a schedule fill, are
                    // checked for approved leave.
                    if (mInTime == "null") {
                        DateTime heydt = DateTime.Parse(dtAttn.Rows[j]["DateOffice"].ToString());
                        // Leave is looked up only for days without a punch. The leave's from and
                        // to dates must both fall in the same year as the day.
                        string saqt = "select Paid,LeaveID,Dur2,b.LTypeCode,Dur4,Holiday as isholiday,Weekoff as iswo from   Mst_LeaveApplication ,Mst_LeaveType b Where    b.LeaveTypeId=Leaveid and  convert(char(10),Fromdate,112) <='" + dtGET.ToString("yyyyMMdd") + "' and  convert(char(10),Todate,112) >='" + dtGET.ToString("yyyyMMdd") + "' and ApprovedStatus='Approved' and   year(Fromdate)=" + heydt.Year + "  and  year(Todate)=" + heydt.Year + "  ANd Empid=" + dtAttn1.Rows[0]["empid"].ToString();

                        // Only the first approved application found is used.
                        dt71 = Database.ExecuteTextDataTable(con, saqt);

                        if (dt71.Rows.Count > 0) {
                            // Holiday and week-off values survive a leave only when the leave type
                            // counts them.
                            if (dt71.Rows[0]["isholiday"].ToString() == "True" && mHolVal == 1) {
                                mHolVal = 1;
                            } else {
                                mHolVal = 0;
                            }

                            if (dt71.Rows[0]["iswo"].ToString() == "True" && mWOVal == 1) {
                                mWOVal = 1;
                            } else {
                                mWOVal = 0;
                            }

                            // Dur4 set to "Half Day" gives half leave and half absent, and
                            // presence 0.
                            if (dt71.Rows[0]["Dur4"].ToString().Trim() == "Half Day") {
                                mLVal = .5;
                                mAVal = 0.5;
                                mPVal = 0;
                                mRemark = dt71.Rows[0]["LTypeCode"].ToString();
                                mSts = dt71.Rows[0]["LTypeCode"].ToString();


                                // LeaveValue, leaveamount and LeaveCode are written at once. The
                                // final update writes leaveamount and LeaveValue again from mLVal.
                                ExecuteParameterized(con, "Update Tran_attendance set LeaveValue=.5,leaveamount=.5,LeaveCode= @leavecode where RowID=" + dtAttn.Rows[j]["RowId"].ToString(), VarCharParameter("@leavecode", dt71.Rows[0]["LTypeCode"].ToString()));
                            } else {
                                mLVal = 1;
                                mAVal = 0;
                                mPVal = 0;
                                mRemark = dt71.Rows[0]["LTypeCode"].ToString();
                                mSts = dt71.Rows[0]["LTypeCode"].ToString();
                                ExecuteParameterized(con, "Update Tran_attendance set LeaveValue=1,leaveamount=1,LeaveCode= @leavecode where RowID=" + dtAttn.Rows[j]["RowId"].ToString(), VarCharParameter("@leavecode", dt71.Rows[0]["LTypeCode"].ToString()));
                            }


                            // Unpaid leave counts as absent, but the leave code is kept as the
                            // status.
                            if (dt71.Rows[0]["Paid"].ToString() == "False") {
                                mAVal = 1;
                                mPVal = 0;
                                mLVal = 0;

                                mSts = dt71.Rows[0]["LTypeCode"].ToString();
                                mRemark = dt71.Rows[0]["LTypeCode"].ToString();
                            }


                        }

                    }

                    /****MAX. PRESENT IN WEEKOFF *******/
                    if (mShiftcode.Trim() == "OFF") {
                        // The week-off is kept only if present values over this day and the six
                        // before it reach MinPresentForWO. Otherwise the day becomes absent.
                        decimal MinpresntWOff = decimal.Parse(dtAttn1.Rows[0]["MinPresentForWO"].ToString().Trim());

                        // Going through MM/dd/yyyy text drops the time of day, leaving midnight of
                        // the day.
                        DateTime dtCurr = DateTime.Parse(dtGET.ToString("MM/dd/yyyy"));
                        DateTime dtPost = dtCurr.AddDays(-6);

                        // Sums presentvalue over seven days inclusive. For example, a week-off on
                        // the 14th reads the 8th to the 14th. Rows are processed oldest first, so
                        // earlier days in the range already hold this run's values.
                        string currquery = "Select isnull(sum(presentvalue),0)  as total from tran_Attendance where convert(char(10), dateoffice,112)   between  '" + dtPost.ToString("yyyyMMdd") + "' and  '" + dtCurr.ToString("yyyyMMdd") + "'  and Empid=" + dtAttn1.Rows[0]["Empid"].ToString();

                        DataTable dtcrren = Database.ExecuteTextDataTable(con, currquery);
                        if (dtcrren.Rows.Count > 0) {

                            try {
                                dtcrren.Rows[0]["total"].ToString();
                            } catch (Exception ex) {
                                dtcrren.Rows[0]["total"] = "0";
                            }
                            // For example, MinPresentForWO 3 and a sum of 4.5 keep the week-off. A
                            // sum of 2 makes the day absent.
                            if (decimal.Parse(dtcrren.Rows[0]["total"].ToString()) >= MinpresntWOff) {
                                mRemark = "";
                                mAVal = 0;
                                mPVal = 0;
                                mWOVal = 1;
                                mSts = "WO";
                                if (mInTime != "null") {
                                    mSts = "POW";
                                }
                            } else {
                                mRemark = "Due to Max Absent in this Week";
                                mAVal = 1;
                                mPVal = 0;
                                mWOVal = 0;
                                mSts = "A";
                            }
                        }
                        // AWAasAAA turns a week-off into an absence when the employee has no punch
                        // at all around it.
                        if (dtAttn1.Rows[0]["AWAasAAA"].ToString() == "True") {
                            if (mShiftcode == "OFF") {
                                DateTime dr1 = DateTime.Parse(dtGET.ToString("MM/dd/yyyy"));
                                dr1 = dr1.AddDays(-1);
                                DateTime dr2 = DateTime.Parse(dtGET.ToString("MM/dd/yyyy"));
                                dr2 = dr2.AddDays(1);
                                // Counts punches from the start of the previous day to 23:59 of
                                // the next day, so punches on the week-off itself also count.
                                DataTable dtabsend = ExecuteParameterizedTable(con, "select count(cardno) as empid from Tran_MachineRawPunch where cardno =@cardno  and  punchdatetime  Between  '" + dr1.ToString("MMM dd yyyy HH:mm") + "' and '" + dr2.ToString("MMM dd yyyy 23:59") + "' ", VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));

                                if (dtabsend.Rows.Count > 0) {
                                    // Zero punches from the day before through the day after make
                                    // the week-off absent.
                                    if (dtabsend.Rows[0]["empid"].ToString().Trim() == "0") {
                                        mRemark = "Due to Absent Before and after WO";
                                        mAVal = 1;
                                        mPVal = 0;
                                        mWOVal = 0;
                                        mSts = "A";
                                    } else {
                                        mRemark = "";
                                        mAVal = 0;
                                        mPVal = 0;
                                        mWOVal = 1;
                                        mSts = "WO";
                                        // The week-off is reported as present on week-off only
                                        // when overtime minutes were recorded.
                                        if (mOTDur > 0) {
                                            mSts = "POW";
                                        }
                                    }
                                } else {
                                    mRemark = "Due to Absent Before and after WO";
                                    mAVal = 1;
                                    mPVal = 0;
                                    mWOVal = 0;
                                    mSts = "A";
                                }
                            }
                        }
                    }



                    // The leave masking runs again, because the week-off checks above can set
                    // mWOVal back to 1 on a leave day.
                    if (dt71 != null && dt71.Rows.Count > 0) {
                        if (dt71.Rows[0]["isholiday"].ToString() == "True" && mHolVal == 1) {
                            mHolVal = 1;
                        } else {
                            mHolVal = 0;
                        }

                        if (dt71.Rows[0]["iswo"].ToString() == "True" && mWOVal == 1) {
                            mWOVal = 1;
                        } else {
                            mWOVal = 0;
                        }
                    }

                    // HLAasAAA is selected as the literal 'False', so this branch never runs.
                    if (dtAttn1.Rows[0]["HLAasAAA"].ToString() == "True") {
                        if (isholiday) {
                            DateTime dr1 = DateTime.Parse(dtGET.ToString("MM/dd/yyyy"));
                            dr1 = dr1.AddDays(-1);
                            DateTime dr2 = DateTime.Parse(dtGET.ToString("MM/dd/yyyy"));
                            dr2 = dr2.AddDays(1);
                            DataTable dtabsend = ExecuteParameterizedTable(con, "select count(cardno) as empid from Tran_MachineRawPunch where cardno =@cardno and  punchdatetime  Between  '" + dr1.ToString("MMM dd yyyy HH:mm") + "' and '" + dr2.ToString("MMM dd yyyy 23:59") + "' ", VarCharParameter("@cardno", dtAttn1.Rows[0]["CardNo"].ToString()));

                            if (dtabsend.Rows.Count > 0) {
                                if (dtabsend.Rows[0]["empid"].ToString().Trim() == "0") {
                                    mRemark = "Due to Absent Before and after Holiday";
                                    mAVal = 1;
                                    mPVal = 0;
                                    mHolVal = 0;

                                    mSts = "A";
                                } else {
                                    mRemark = "";
                                    mAVal = 0;
                                    mPVal = 0;
                                    mSts = "HLD";
                                    mHolVal = 1;
                                    if (mOTDur > 0) {
                                        mSts = "POH";
                                    }
                                }
                            } else {
                                mRemark = "Due to Absent Before and after Holiday";
                                mPVal = 0;
                                mAVal = 1;
                                mHolVal = 0;
                                mSts = "A";
                            }
                        }
                    }

                    // Overtime at or below IgnoreOTSetting is dropped on ordinary working days.
                    if (mHrWorked > 0 && mWOVal == 0 && mHolVal == 0) {
                        try {
                            // IgnoreOTSetting is parsed as HH:mm. For example, with 00:30, 25
                            // minutes of overtime are dropped and 45 are kept. A parse failure
                            // leaves overtime unchanged.
                            TimeSpan dtIgnoreOTSetting = TimeSpan.Parse(dtAttn1.Rows[0]["IgnoreOTSetting"].ToString());
                            int intIgnoreOTSetting = dtIgnoreOTSetting.Hours * 60 + dtIgnoreOTSetting.Minutes;

                            // The threshold is inclusive: exactly 30 minutes against 00:30 is also
                            // dropped.
                            if (mOTDur <= intIgnoreOTSetting) {
                                mOTDur = 0;
                                mOTAmt = 0;
                                mOsDur = 0;
                            }
                        } catch (Exception ex) {
                        }
                    }

                    // Every worked minute on a holiday becomes overtime.
                    if (mSts == "POH" && mHrWorked > 0) {
                        mOTDur = mHrWorked;
                        mOsDur = mHrWorked;
                    }

                    // Alerts are sent only when the caller passes process 1. Otherwise the day is
                    // just calculated and saved.
                    if (process == 1) {

                        byte[] bytess = null;
                        string strBase64 = "";
                        string Biometric_Photo = "";

                        // Builds a 25 × 25 thumbnail from the employee's stored picture for the
                        // admin push messages.
                        try {
                            // A NULL picture reads as empty text, so no thumbnail is made. If the
                            // cast or conversion fails, the thumbnail stays empty.
                            if (!string.IsNullOrEmpty(dtAttn1.Rows[0]["profilePic"].ToString())) {
                                bytess = (byte[])(dtAttn1.Rows[0]["profilePic"]);
                                strBase64 = Convert.ToBase64String(bytess, 0, bytess.Length);
                                Biometric_Photo = CommonFunctions.CreateThumbnail(strBase64, 25, 25);
                            } else {
                                Biometric_Photo = "";
                            }
                        } catch {
                            Biometric_Photo = "";
                        }

                        try {
                            // The alert flags and RowId are read from the first row of the range
                            // (Rows[0]), not from the day being calculated.
                            dtAttn.Rows[0]["Sms1"].ToString();
                            dtAttn.Rows[0]["Sms2"].ToString();

                            try {
                                // Alert settings come from the first row of dtcheckapi, which the
                                // caller supplies.
                                if (dtcheckapi.Rows.Count > 0) {
                                    // Active 1, 2 or 3 turns alerts on. Any other value sends
                                    // nothing.
                                    if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1" || dtcheckapi.Rows[0]["Active"].ToString().Trim() == "2" || dtcheckapi.Rows[0]["Active"].ToString().Trim() == "3") {

                                        try {
                                            // In and late alerts need an in time. It may be a
                                            // filled-in scheduled start under Requiredpunch 0 or
                                            // 1.
                                            if (mInTime != "null")
                                            {
                                                string des, dess;

                                                // A late alert goes out once per row. latesms1 and
                                                // Sms3 must be 0, and LateStat must be 1.
                                                if (dtAttn.Rows[0]["latesms1"].ToString() == "0" && dtcheckapi.Rows[0]["LateStat"].ToString() == "1" && mLateAr > 0 && dtAttn.Rows[0]["Sms3"].ToString() == "0")
                                                {
                                                    // S_Api is a request template whose placeholder
                                                    // words are replaced with account settings from
                                                    // SMS_API.
                                                    des = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                                    // The provider URL template has its SID, UID, PWD,
                                                    // MSG and MNO tokens filled in from SMS_API.
                                                    des = des.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                                    des = des.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                                    des = des.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());
                                                    // Latesms is the message template. Name#, Date# and
                                                    // Time# are replaced with the employee name and the
                                                    // in date and time.
                                                    dess = dtcheckapi.Rows[0]["Latesms"].ToString().Trim();
                                                    try
                                                    {
                                                        // When chtemp is 1, the in temperature is added to
                                                        // the message if one was read.
                                                        if (dtcheckapi.Rows[0]["chtemp"].ToString().Trim() == "1")
                                                        {
                                                            if (mTemp.Length > 1)
                                                            {
                                                                dess = dess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()) + "High Body Temp. " + mTemp;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            dess = dess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        dess = dess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                    }
                                                    // mInTime is quoted here, so Substring(1,10) is the
                                                    // date and Substring(12,5) is HH:mm.
                                                    dess = dess.Replace("Date#", " " + mInTime.Substring(1, 10));
                                                    dess = dess.Replace("Time#", " " + mInTime.Substring(12, 5));

                                                    des = des.Replace("MSG", dess);
                                                    des = des.Replace("MNO", dtAttn1.Rows[0]["PhoneNo"].ToString());
                                                    // Active selects the channel: 1 is SMS, 2 is e-mail,
                                                    // 3 is push to the employee and branch admins.
                                                    if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1")
                                                    {
                                                        // SMS is sent only when the phone number has more
                                                        // than nine characters.
                                                        if (dtAttn1.Rows[0]["PhoneNo"].ToString().Length > 9)
                                                        {
                                                            // After the SMS call, latesms1 is set on the
                                                            // in-memory row, so the in SMS check below sees it
                                                            // during this run.
                                                            SendSms.Late_Sms(des, "", dtAttn.Rows[0]["RowId"].ToString(), con, dess);
                                                            dtAttn.Rows[0]["latesms1"] = "1";
                                                        }
                                                    }
                                                    else if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "2")
                                                    {
                                                        if (dtAttn1.Rows[0]["EmailAddress"].ToString().Trim().Length > 3)
                                                        {
                                                            // The flag is set before sending, so a failed e-mail
                                                            // is not retried.
                                                            Database.ExecuteText(con, "update Tran_Attendance Set latesms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());
                                                            SendEmail em = new SendEmail();
                                                            try
                                                            {
                                                                // The e-mail subject carries the employee name.
                                                                em.sendmail(dtAttn1.Rows[0]["EmailAddress"].ToString().Trim(), dess, "In Attendance Of : " + dtAttn1.Rows[0]["Empname"].ToString());
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                try
                                                                {
                                                                    // When sending fails, the code tries to add SMTP
                                                                    // columns to SMS_API and ignores any error from
                                                                    // that.
                                                                    Database.ExecuteText(con, "alter table SMS_API Add Smtp_Name varchar(250) ,Smtp_port  varchar(10) ,Smtp_Email varchar(250) ,smtp_pwd  varchar(250)");
                                                                }
                                                                catch (Exception ex1)
                                                                {
                                                                }
                                                            }
                                                            em.Dispose();
                                                        }
                                                    }
                                                    else if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "3")
                                                    {
                                                        dess = dess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                        dess = dess.Replace("Date#", " " + mInTime.Substring(1, 10));
                                                        dess = dess.Replace("Time#", " " + mInTime.Substring(12, 5));

                                                        // The employee's own device is notified only when
                                                        // adminnotification is 1. Type 1 goes through the
                                                        // Android delegate and type 2 through the iOS
                                                        // method.
                                                        if (dtAttn1.Rows[0]["adminnotification"].ToString() == "1")
                                                        {
                                                            if (dtAttn1.Rows[0]["type"].ToString() == "1")
                                                            {
                                                                // The Android push runs asynchronously through
                                                                // BeginInvoke. The flag is set without waiting for
                                                                // the result.
                                                                CommonFunctions.mymethodandroid md = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                                                                // BeginInvoke returns at once, with no callback, so
                                                                // the result of the push is not observed here.
                                                                md.BeginInvoke(dess, dtAttn1.Rows[0]["DeviceToken"].ToString(), "notification", 0, "", dtAttn1.Rows[0]["EmpCode"].ToString(), null, null);
                                                                Database.ExecuteText(con, "update Tran_Attendance Set latesms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());
                                                            }

                                                            if (dtAttn1.Rows[0]["type"].ToString() == "2")
                                                            {
                                                                // The iOS call is made inline, and any exception
                                                                // from it is caught by the surrounding handler.
                                                                CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(dess, dtAttn1.Rows[0]["DeviceToken"].ToString(), "notification", 0, "", dtAttn1.Rows[0]["EmpCode"].ToString());
                                                                Database.ExecuteText(con, "update Tran_Attendance Set latesms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());

                                                            }
                                                        }

                                                        // Only the first mst_user row whose Branch_per list
                                                        // contains the employee's branch is notified.
                                                        DataTable dthg = Database.ExecuteTextDataTable(con, "select  item,DeviceToken,type,adminnotification from mst_user cross apply [dbo].[SplitString](Branch_per,',') where item=" + dtAttn1.Rows[0]["BranchId"].ToString());
                                                        if (dthg.Rows.Count > 0 && dthg.Rows[0]["adminnotification"].ToString() == "1")
                                                        {
                                                            if (dthg.Rows[0]["type"].ToString() == "1")
                                                            {
                                                                CommonFunctions.mymethodandroid md = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                                                                md.BeginInvoke(dess, dthg.Rows[0]["DeviceToken"].ToString(), "Biometric Attendance", 1, Biometric_Photo, dtAttn1.Rows[0]["EmpCode"].ToString(), null, null);
                                                                Database.ExecuteText(con, "update Tran_Attendance Set latesms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());
                                                            }

                                                            if (dthg.Rows[0]["type"].ToString() == "2")
                                                            {
                                                                CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(dess, dthg.Rows[0]["DeviceToken"].ToString(), "Biometric Attendance", 1, Biometric_Photo, dtAttn1.Rows[0]["Empname"].ToString());
                                                                Database.ExecuteText(con, "update Tran_Attendance Set latesms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());

                                                            }
                                                        }



                                                    }
                                                }
                                                // The in alert needs Sms1 and Sms3 to be 0 and
                                                // inStat to be 1.
                                                if (dtAttn.Rows[0]["Sms1"].ToString() == "0" && dtcheckapi.Rows[0]["inStat"].ToString() == "1" && dtAttn.Rows[0]["Sms3"].ToString() == "0")
                                                {
                                                    des = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                                    des = des.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                                    des = des.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                                    des = des.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());
                                                    // InSms is the in-attendance template, with the same
                                                    // tokens as the late template.
                                                    string ess = dtcheckapi.Rows[0]["InSms"].ToString().Trim();
                                                    try
                                                    {
                                                        if (dtcheckapi.Rows[0]["chtemp"].ToString().Trim() == "1")
                                                        {
                                                            if (mTemp.Length > 1)
                                                            {
                                                                ess = ess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()) + " Body Temp. " + mTemp;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            ess = ess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                        }
                                                    }
                                                    catch (Exception ex) { ess = ess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()); }

                                                    ess = ess.Replace("Date#", " " + mInTime.Substring(1, 10));
                                                    ess = ess.Replace("Time#", " " + mInTime.Substring(12, 5));
                                                    des = des.Replace("MSG", ess);
                                                    des = des.Replace("MNO", dtAttn1.Rows[0]["PhoneNo"].ToString());

                                                    if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1") {
                                                        // The in SMS is skipped if a late SMS has already
                                                        // gone out for the row.
                                                        if (dtAttn1.Rows[0]["PhoneNo"].ToString().Length > 9 && dtAttn.Rows[0]["latesms1"].ToString() == "0") {
                                                            // The in SMS helper receives the RowId and the
                                                            // connection along with the message text.
                                                            SendSms.Present_inSms(des, "", dtAttn.Rows[0]["RowId"].ToString(), con, ess);
                                                        }
                                                    } else if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "2") {
                                                        if (dtAttn1.Rows[0]["EmailAddress"].ToString().Trim().Length > 3) {
                                                            // Sms1 is marked before the e-mail is sent, as with
                                                            // the late alert.
                                                            Database.ExecuteText(con, "update Tran_Attendance Set Sms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());
                                                            SendEmail em = new SendEmail();
                                                            try {
                                                                em.sendmail(dtAttn1.Rows[0]["EmailAddress"].ToString().Trim(), ess, "In Attendance Of : " + dtAttn1.Rows[0]["Empname"].ToString());
                                                            } catch (Exception ex) {
                                                                try {
                                                                    Database.ExecuteText(con, "alter table SMS_API Add Smtp_Name varchar(250) ,Smtp_port  varchar(10) ,Smtp_Email varchar(250) ,smtp_pwd  varchar(250)");
                                                                } catch (Exception ex1) {
                                                                }
                                                            }
                                                            em.Dispose();
                                                        }
                                                    } else if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "3") {
                                                        ess = ess.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                        ess = ess.Replace("Date#", " " + mInTime.Substring(1, 10));
                                                        ess = ess.Replace("Time#", " " + mInTime.Substring(12, 5));
                                                        // Push messages go to the employee's device and then
                                                        // to the first branch admin, as in the late alert.
                                                        if (dtAttn1.Rows[0]["adminnotification"].ToString() == "1") {
                                                            if (dtAttn1.Rows[0]["type"].ToString() == "1") {
                                                                CommonFunctions.mymethodandroid md = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                                                                md.BeginInvoke(ess, dtAttn1.Rows[0]["DeviceToken"].ToString(), "Biometric Attendance", 0, "", dtAttn1.Rows[0]["EmpCode"].ToString(), null, null);
                                                                Database.ExecuteText(con, "update Tran_Attendance Set Sms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());

                                                            }

                                                            if (dtAttn1.Rows[0]["type"].ToString() == "2") {
                                                                CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(ess, dtAttn1.Rows[0]["DeviceToken"].ToString(), "Biometric Attendance", 0, "", dtAttn1.Rows[0]["EmpCode"].ToString());
                                                                Database.ExecuteText(con, "update Tran_Attendance Set Sms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());

                                                            }
                                                        }

                                                        DataTable dthg = Database.ExecuteTextDataTable(con, "select  item,DeviceToken,type,adminnotification from mst_user cross apply [dbo].[SplitString](Branch_per,',') where item=" + dtAttn1.Rows[0]["BranchId"].ToString());
                                                        if (dthg.Rows.Count > 0 && dthg.Rows[0]["adminnotification"].ToString() == "1") {
                                                            if (dthg.Rows[0]["type"].ToString() == "1") {
                                                                CommonFunctions.mymethodandroid md = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                                                                md.BeginInvoke(ess, dthg.Rows[0]["DeviceToken"].ToString(), "Biometric Attendance", 1, Biometric_Photo, dtAttn1.Rows[0]["EmpCode"].ToString(), null, null);
                                                                Database.ExecuteText(con, "update Tran_Attendance Set Sms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());

                                                            }

                                                            if (dthg.Rows[0]["type"].ToString() == "2") {
                                                                CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(ess, dthg.Rows[0]["DeviceToken"].ToString(), "notification", 1, Biometric_Photo, dtAttn1.Rows[0]["Empname"].ToString());
                                                                Database.ExecuteText(con, "update Tran_Attendance Set Sms1=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());

                                                            }
                                                        }
                                                    }
                                                }


                                            }
                                        } catch (Exception ex) {
                                        }

                                        try {
                                            // Out alerts need an out time. It may be the scheduled
                                            // end filled in under Requiredpunch 0 or 1.
                                            if (mOutTime != "null") {
                                                string da, db;
                                                da = "";
                                                db = "";
                                                // The out alert needs Sms2 and Sms3 to be 0 and
                                                // OutStat to be 1.
                                                if (dtAttn.Rows[0]["Sms2"].ToString() == "0" && dtcheckapi.Rows[0]["OutStat"].ToString() == "1" && dtAttn.Rows[0]["Sms3"].ToString() == "0") {
                                                    if (dtcheckapi.Rows[0]["andriodstate"].ToString() == "1")
                                                    {
                                                        // Counts all raw punches on the calendar day, not
                                                        // only those inside the shift window.
                                                        DataTable dttotal = ExecuteParameterizedTable(con, "Select * from  Tran_MachineRawPunch Where cardno=@cardno and convert(char(10),punchdatetime,101)= '" + dtGET.ToString("MM/dd/yyyy") + "'", VarCharParameter("@cardno", dtAttn1.Rows[0]["cardno"].ToString()));
                                                        // With the andriodstate option, an even punch count
                                                        // for the day sends the out template. An odd count
                                                        // sends the in template instead.
                                                        if (dttotal.Rows.Count % 2 == 0)
                                                        {
                                                            da = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                                            db = dtcheckapi.Rows[0]["OutSms"].ToString().Trim();
                                                            da = da.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                                            da = da.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                                            da = da.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());

                                                            try
                                                            {
                                                                if (dtcheckapi.Rows[0]["chtemp"].ToString().Trim() == "1")
                                                                {
                                                                    db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()) + " Body Temp. " + mTemp;
                                                                }
                                                                else
                                                                {
                                                                    db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                                }
                                                            }
                                                            catch (Exception ex) { db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()); }

                                                            db = db.Replace("Date#", " " + mOutTime.Substring(1, 10));
                                                            db = db.Replace("Time#", " " + mOutTime.Substring(12, 5));
                                                        }
                                                        else
                                                        {
                                                            db = dtcheckapi.Rows[0]["InSms"].ToString().Trim();
                                                            da = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                                            da = da.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                                            da = da.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                                            da = da.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());

                                                            try
                                                            {
                                                                if (dtcheckapi.Rows[0]["chtemp"].ToString().Trim() == "1")
                                                                {
                                                                    db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()) + " Body Temp. " + mOutTemp;
                                                                }
                                                                else
                                                                {
                                                                    db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                                }
                                                            }
                                                            catch (Exception ex) { db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()); }

                                                            db = db.Replace("Date#", " " + mOutTime.Substring(1, 10));
                                                            db = db.Replace("Time#", " " + mOutTime.Substring(12, 5));

                                                        }
                                                    }
                                                    else
                                                    {
                                                        da = dtcheckapi.Rows[0]["S_Api"].ToString().Trim();
                                                        da = da.Replace("SID", dtcheckapi.Rows[0]["SenderID"].ToString().Trim());
                                                        da = da.Replace("UID", dtcheckapi.Rows[0]["uname"].ToString().Trim());
                                                        da = da.Replace("PWD", dtcheckapi.Rows[0]["pwd"].ToString().Trim());
                                                        db = dtcheckapi.Rows[0]["OutSms"].ToString().Trim();
                                                        try
                                                        {
                                                            if (dtcheckapi.Rows[0]["chtemp"].ToString().Trim() == "1")
                                                            {
                                                                db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()) + " Body Temp. " + mOutTemp;
                                                            }
                                                            else
                                                            {
                                                                db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                            }
                                                        }
                                                        catch (Exception ex) { db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString()); }

                                                        db = db.Replace("Date#", " " + mOutTime.Substring(1, 10));
                                                        db = db.Replace("Time#", " " + mOutTime.Substring(12, 5));
                                                    }

                                                    // The finished message and the phone number are put
                                                    // into the request template.
                                                    da = da.Replace("MSG", db);
                                                    da = da.Replace("MNO", dtAttn1.Rows[0]["PhoneNo"].ToString());
                                                    if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "1")
                                                    {
                                                        if (dtAttn1.Rows[0]["PhoneNo"].ToString().Length > 9)
                                                        {
                                                            // The SMS is sent only for phone numbers longer than
                                                            // nine characters.
                                                            SendSms.Present_OutSms(da, "", dtAttn.Rows[0]["RowId"].ToString(), con, db);
                                                        }
                                                    }
                                                    else if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "2")
                                                    {
                                                        if (dtAttn1.Rows[0]["EmailAddress"].ToString().Trim().Length > 3)
                                                        {
                                                            // Sms2 is marked before sending, so a failed e-mail
                                                            // is not retried on a later run.
                                                            Database.ExecuteText(con, "update Tran_Attendance Set Sms2=1 WHere RowId=" + dtAttn.Rows[0]["RowId"].ToString());
                                                            SendEmail em = new SendEmail();
                                                            try
                                                            {
                                                                em.sendmail(dtAttn1.Rows[0]["EmailAddress"].ToString().Trim(), db, "Out Attendance Of : " + dtAttn1.Rows[0]["Empname"].ToString());
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                try
                                                                {
                                                                    Database.ExecuteText(con, "alter table SMS_API Add Smtp_Name varchar(250) ,Smtp_port  varchar(10) ,Smtp_Email varchar(250) ,smtp_pwd  varchar(250)");
                                                                }
                                                                catch (Exception ex1)
                                                                {
                                                                }
                                                            }
                                                            em.Dispose();
                                                        }
                                                    }
                                                    else if (dtcheckapi.Rows[0]["Active"].ToString().Trim() == "3")
                                                    {
                                                        db = db.Replace("Name#", " " + dtAttn1.Rows[0]["Empname"].ToString());
                                                        db = db.Replace("Date#", " " + mOutTime.Substring(1, 10));
                                                        db = db.Replace("Time#", " " + mOutTime.Substring(12, 5));
                                                        // The out push to the employee's own device follows
                                                        // the same adminnotification and type rules as the
                                                        // in push.
                                                        if (dtAttn1.Rows[0]["adminnotification"].ToString() == "1")
                                                        {
                                                            if (dtAttn1.Rows[0]["type"].ToString() == "1")
                                                            {
                                                                CommonFunctions.mymethodandroid md = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                                                                md.BeginInvoke(db, dtAttn1.Rows[0]["DeviceToken"].ToString(), "Biometric Attendance", 0, "", dtAttn1.Rows[0]["EmpCode"].ToString(), null, null);
                                                            }

                                                            if (dtAttn1.Rows[0]["type"].ToString() == "2")
                                                            {
                                                                CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(db, dtAttn1.Rows[0]["DeviceToken"].ToString(), "notification", 0, "", dtAttn1.Rows[0]["EmpCode"].ToString());

                                                            }
                                                        }

                                                        // Branch admins are found by splitting each user's
                                                        // Branch_per list and matching the employee's
                                                        // BranchId.
                                                        DataTable dthg = Database.ExecuteTextDataTable(con, "select  item,DeviceToken,type,adminnotification from mst_user cross apply [dbo].[SplitString](Branch_per,',') where item=" + dtAttn1.Rows[0]["BranchId"].ToString());
                                                        if (dthg.Rows.Count > 0 && dthg.Rows[0]["adminnotification"].ToString() == "1")
                                                        {
                                                            if (dthg.Rows[0]["type"].ToString() == "1")
                                                            {
                                                                CommonFunctions.mymethodandroid md = new CommonFunctions.mymethodandroid(CommonFunctions.SendNotificationFromFirebaseCloud);
                                                                md.BeginInvoke(db, dthg.Rows[0]["DeviceToken"].ToString(), "Biometric Attendance", 1, Biometric_Photo, dtAttn1.Rows[0]["EmpCode"].ToString(), null, null);
                                                            }

                                                            if (dthg.Rows[0]["type"].ToString() == "2")
                                                            {
                                                                CommonFunctions.SendNotificationFromFirebaseCloudtoIOS(db, dthg.Rows[0]["DeviceToken"].ToString(), "notification", 1, Biometric_Photo, dtAttn1.Rows[0]["Empname"].ToString());

                                                            }
                                                        }



                                                    }
                                                }

                                            }
                                        } catch (Exception ex) {
                                        }
                                    }
                                }
                            } catch (Exception ex) {
                            }


                        } catch {
                        }

                    }

                    ///////////// late arrival and early going deductions
                    try {
                        // A late or early deduction applies to a week-off only when the policy
                        // enables it. Otherwise the flag falls back to the present value, so only
                        // a full present day qualifies.
                        double lateFlag = 0;
                        double earlyFlag = 0;
                        // One policy row holds four late tiers and four early tiers, each with a
                        // minute limit and a deduction percent.
                        DataTable dtLatePolicy = Database.ExecuteTextDataTable(con, "Select chkativelate,chkActiveEralygoing,txtLate1,txtLate2,txtLate3,txtLate4,cboLateded1,cboLateded2,cboLateded3,cboLateded4,txtEalry1,txtEalry2,txtEalry3,txtEalry4,cboEarlyded1,cboEarlyded2,cboEarlyded3,cboEarlyded4 from Mst_EmpOfficeTime Where OTimePoliceId=" + dtAttn1.Rows[0]["OTimePoliceID"].ToString());

                        int chkActiveLate = 0;
                        try {
                            // A missing or non-numeric setting counts as 0, which means off.
                            chkActiveLate = int.Parse(dtLatePolicy.Rows[0]["chkativelate"].ToString());
                        } catch (Exception ex) {
                            chkActiveLate = 0;
                        }

                        int chkActiveEarly = 0;
                        try {
                            chkActiveEarly = int.Parse(dtLatePolicy.Rows[0]["chkActiveEralygoing"].ToString());
                        } catch (Exception ex) {
                            chkActiveEarly = 0;
                        }

                        int applyLate = 0;
                        // Late tiers apply to a working day with any recorded lateness. On a
                        // week-off they apply only when the policy's late check is on.
                        if (mLateAr > 0 && mShiftcode != "OFF") {
                            applyLate = 1;
                            lateFlag = 1;
                        } else if (chkActiveLate == 1 && mShiftcode == "OFF") {
                            applyLate = 1;
                            lateFlag = 1;
                        } else {
                            applyLate = 0;
                            lateFlag = mPVal;
                        }

                        // Early tiers follow the same rule, using the policy's early-going check.
                        if (mEarlyDep > 0 && mShiftcode != "OFF") {
                            earlyFlag = 1;
                        } else if (chkActiveEarly == 1 && mShiftcode == "OFF") {
                            earlyFlag = 1;
                        } else {
                            earlyFlag = mPVal;
                        }

                        if (dtAttn1.Rows.Count > 0 && applyLate == 1) {
                            try {
                                // The tier limits are read as HH:mm. For example, 00:10 gives 10
                                // minutes. A bad value aborts the tier pass, and the values set
                                // earlier stay.
                                long[] lateLimits = new long[4];
                                for (int k = 0; k < 4; k++) {
                                    TimeSpan limit = TimeSpan.Parse(dtLatePolicy.Rows[0]["txtLate" + (k + 1)].ToString());
                                    lateLimits[k] = limit.Hours * 60 + limit.Minutes;
                                }

                                for (int k = 0; k < 4; k++) {
                                    // The four tiers are tested in order, and the highest tier
                                    // exceeded wins. cboLateded is the percent deducted. For
                                    // example, 25 gives presence .75 and absence .25. Tier 4 never
                                    // applies to a week-off, and no tier applies to a holiday.
                                    if (mLateAr > lateLimits[k] && lateFlag == 1 && int.Parse(dtLatePolicy.Rows[0]["cboLateded" + (k + 1)].ToString().Trim()) > 0 && (k < 3 || mShiftcode != "OFF") && !isholiday) {
                                        int presentPct = 100 - int.Parse(dtLatePolicy.Rows[0]["cboLateded" + (k + 1)].ToString().Trim());
                                        // A 100 percent deduction gives ".0", so presence is 0 and
                                        // the status becomes A-LT.
                                        mPVal = double.Parse("." + presentPct.ToString());
                                        mAVal = 1 - mPVal;
                                        // The status suffix follows the remaining presence: above
                                        // .5, above 0 up to .5, or none.
                                        if (mPVal > 0.5) {
                                            mSts = "P-LT";
                                        } else if (mPVal <= 0.5 && mPVal > 0) {
                                            mSts = "P/2-LT";
                                        } else {
                                            mSts = "A-LT";
                                        }
                                        mRemark = "Due to late Arrival";
                                    }
                                }
                            } catch (Exception ex) {
                            }
                        }

                        if (dtAttn1.Rows.Count > 0 && earlyFlag == 1) {
                            try {
                                long[] earlyLimits = new long[4];
                                for (int k = 0; k < 4; k++) {
                                    TimeSpan limit = TimeSpan.Parse(dtLatePolicy.Rows[0]["txtEalry" + (k + 1)].ToString());
                                    earlyLimits[k] = limit.Hours * 60 + limit.Minutes;
                                }

                                for (int k = 0; k < 4; k++) {
                                    // Early tiers have no week-off restriction on tier 4, and they
                                    // skip holidays in the same way as late tiers.
                                    if (mEarlyDep > earlyLimits[k] && earlyFlag == 1 && int.Parse(dtLatePolicy.Rows[0]["cboEarlyded" + (k + 1)].ToString().Trim()) > 0 && !isholiday) {
                                        int presentPct = 100 - int.Parse(dtLatePolicy.Rows[0]["cboEarlyded" + (k + 1)].ToString().Trim());
                                        mPVal = double.Parse("." + presentPct.ToString());
                                        mAVal = 1 - mPVal;
                                        if (mPVal > 0.5) {
                                            mSts = "P-EG";
                                        } else if (mPVal <= 0.5 && mPVal > 0) {
                                            mSts = "P/2-EG";
                                        } else {
                                            mSts = "A-EG";
                                        }
                                        mRemark = "Due to Early Going";
                                    }
                                }
                            } catch (Exception ex) {
                            }
                        }
                    } catch (Exception ex) {
                    }

                    // A week-off day never also carries a present value.
                    if (mPVal > 0 && mWOVal > 0) {
                        mPVal = 0;
                    }

                    // One statement writes every computed field for the row. Shift, lunch, In1 and
                    // Out2 use the SQL fragments, out1 and In2 use their quoted strings, and
                    // LeaveValue and leaveamount use mLVal.
                    string updateSql = "   Update Tran_Attendance Set in_temp =@in_temp,out_temp =@out_temp, ShiftStartTime=" + slqst + ", ShiftEndTime=" + slqst1 + ",LunchStartTime=" + smqst + ", LunchEndTime=" + smqst1 + ", HoursWorked=" + mHrWorked + ",ExcLunchHours=" + mExcLunchHr + ",OtDuration=" + mOTDur + ", OsDuration=" + mOsDur + ",OtAmount=" + mOTAmt + ", EarlyArrival=" + mEarlyAr +
                            ",EarlyDeparture=" + mEarlyDep + ",LateArrival=" + mLateAr + ", LunchEarlyDeparture=" + mLuchEDep + ", LunchLateArrival=" + mLunLA + ",TotalLossHrs=" + mTotLoss + ",Status=@status,ShiftAttended=@shiftattended" +
                            ",In1=" + qu3 + ",In2=" + mIn2Time + ",out1=" + mOut1Time + ",Out2=" + qu4 + ",In1Mannual='" + mIn1Mannual + "',In2Mannual='" + mIn2Mannual + "',Out1Mannual='" + mOut1Mannual + "',Out2Mannual='" + mOut2Mannual +
                            "', leaveamount=" + mLVal + ", LeaveValue=" + mLVal + ",PresentValue=" + mPVal + ",AbsentValue=" + mAVal + ",Holiday_Value=" + mHolVal + ",Wo_Value=" + mWOVal + ",OutWorkDuration=" + mOWDur + ",Remark=@remark where RowId=" + dtAttn.Rows[j]["RowId"];
                    // Free-text values go through parameters. The numbers and timestamps above are
                    // built into the SQL text.
                    SqlParameter[] updateParameters = { VarCharParameter("@in_temp", mTemp), VarCharParameter("@out_temp", mOutTemp), VarCharParameter("@status", mSts), VarCharParameter("@shiftattended", mShiftcode), VarCharParameter("@remark", mRemark) };

                    if (updateSql.Length > 0) {
                        ExecuteParameterized(con, updateSql, updateParameters);
                    }

                    // Clearing Qu1 keeps today's previous-day floor out of the next day's queries.
                    Qu1 = "";
                    updateSql = "";
                    // The caller's full shift table is restored for the next day's lookup.
                    dtShift = dtShift1;

                    slqst = "";
                    slqst1 = "";
                    smqst = "";
                    smqst1 = "";
                    qu3 = "";
                    qu4 = "";

                    // Temperature text is cleared, so a day without readings stores empty values.
                    mTemp = "";
                    mOutTemp = "";
                }
            }
        } catch (Exception ex) {

        }
    }

    /// <summary>
    /// Builds a VarChar parameter with no explicit size, so SqlClient sizes it from the value.
    /// </summary>
    private static SqlParameter VarCharParameter(string name, string value)
    {
        return new SqlParameter(name, SqlDbType.VarChar) { Value = value };
    }

    /// <summary>
    /// Runs a query on its own connection and returns the filled table. The connection, command and
    /// adapter are disposed when it returns or throws.
    /// </summary>
    private static DataTable ExecuteParameterizedTable(string con, string sql, params SqlParameter[] parameters)
    {
        // Fill opens and closes the connection itself, so no explicit Open is needed.
        using (SqlConnection cn = new SqlConnection(con))
        using (SqlCommand cmd = new SqlCommand(sql, cn))
        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd)) {
            cmd.Parameters.AddRange(parameters);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
    }

    /// <summary>
    /// Runs a non-query on its own connection. It opens the connection explicitly, because
    /// ExecuteNonQuery needs an open connection, and it ignores the affected-row count.
    /// </summary>
    private static void ExecuteParameterized(string con, string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection cn = new SqlConnection(con))
        using (SqlCommand cmd = new SqlCommand(sql, cn)) {
            cmd.Parameters.AddRange(parameters);
            cn.Open();
            cmd.ExecuteNonQuery();
        }
    }
}
