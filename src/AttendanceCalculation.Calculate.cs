/*
 * Rebuilds one employee's daily attendance over a date range and writes it back to the existing
 * Tran_Attendance rows, with two small helpers that escape text for the SQL statements it builds.
 * CalculateAttendance reads the employee and office-time policy once. For each date that has a
 * row, it loads the shift, either fixed or the auto shift whose start is nearest the first punch,
 * widens it into a punch window and takes the first and last punches in that window as In1 and
 * Out2. A long chain of rules then sets status, present, absent, leave, week-off, loss and
 * overtime values, with later stages overwriting what earlier ones decided, so their order is part
 * of the result. Midway the time strings become quoted SQL literals, which fixes the Substring
 * offsets used afterwards. Alerts, notification rows and the Punch1–Punch16 columns are written
 * around the final UPDATE.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;

public static partial class AttendanceCalculation
{
    /// <summary>
    /// Recomputes one employee's attendance for every date from mNDate to MxDate inclusive. Each
    /// date is rebuilt from raw machine punches, the shift master, the office-time policy and
    /// approved leave. The result is written back to that date's existing Tran_Attendance row. A
    /// date without such a row is skipped but still counted. Any exception escaping the outer try
    /// aborts the whole run as a DatabaseException, so dates already processed stay written.
    /// </summary>
    public static void CalculateAttendance(double eEmpId,
        DateTime mNDate, DateTime MxDate, String con)
    {
        DateTime mSDate = DateTime.Parse(mNDate.ToString("MM/01/yyyy"));

        // dt holds the employee-with-policy rows for the whole call, and dt3 holds the attendance
        // row of the date being processed. dt3 is reassigned for every date, so its values
        // describe only the current employee and date.
        DataTable dt;
        DataTable dt3;
        // dt4 holds the shift row whose times build the punch window. It is declared once, outside
        // both loops, so on a date where no new shift row gets loaded it still holds the previous
        // date's shift. On the very first date it is still null in that case.
        DataTable dt4 = null;

        TimeSpan span;
        int days;
        // MDate is the calendar date being processed. Every per-day query and every date string
        // built below is based on it, and it advances by one day at the end of each pass.
        DateTime MDate;

        // ShiftStartTime and ShiftEndTime hold the widened punch-search window, not the scheduled
        // times. They are not reset per date. When a date has neither a shift row nor one of the
        // whole-day codes, the previous date's window is searched again.
        DateTime ShiftStartTime = default(DateTime), ShiftEndTime = default(DateTime);
        // These strings hold either the word null or a date-time text. The word serves both as a
        // sentinel in the comparisons below and as the bare SQL keyword in the final UPDATE, so
        // the checks compare against "null" rather than testing for a null reference.
        string In1 = "null", In2 = "null", Out1 = "null", Out2 = "null",
            OShiftStartTime = "null", OShiftEndTime = "null", Lunch1ShiftBegun = "null", Lunch1ShiftEnd = "null";

        // This method only ever assigns N to the four manual flags, so every update writes N for
        // them. status starts as A until a rule below assigns another code.
        string In1Mannual = "N", In2Mannual = "N", Out1Mannual = "N", Out2Mannual = "N", status = "A";
        // remarks receives the MAX(IsManual) text of the window's punches. A value of Y later
        // turns the day's remark into Manual Punch.
        string remarks = "";

        // leaveWeekOff and OLeaveCode come from the leave type of an approved application covering
        // the date. Together they let a leave that covers week-offs replace an OFF day's WO status
        // with the leave code.
        int leaveWeekOff = 0;
        string OLeaveCode = "";
        // All four durations are whole minutes, taken from DateDiff or from Hours * 60 + Minutes.
        // HourWorked, otHrs and OsHrs are written unchanged to HoursWorked, OtDuration and
        // OsDuration.
        long HourWorked = 0, excLhrs = 0, otHrs = 0, OsHrs = 0;
        // OHolidayName receives the punch remark text (remark1) from the window query. Any such
        // text longer than two characters replaces the saved remark near the end of the day.
        string OHolidayName = "";
        // otAmt is the overtime amount: otHrs minutes multiplied by the per-hour OTRate divided by
        // 60.
        double otAmt = 0;
        // EarlyA and LateA measure the in punch against the scheduled start. EarlyD measures the
        // out punch against the scheduled end. LELD and LELA measure the lunch punches against the
        // scheduled lunch. All are in minutes.
        long EarlyA = 0, EarlyD = 0, LateA = 0, LELD = 0, LELA = 0, TotalLossHrs = 0;
        // leaveCode, with a lower-case l, is the short leave type code saved to the LeaveCode
        // column. LeaveCode, declared further down, is the free text saved to Remark. The two
        // names differ only in case, so edits must keep them apart.
        string leaveCode = "";
        // leaveValue is 1 for a full leave day and 0.5 for a Half Day application. The final
        // update writes it to both LeaveAmount and LeaveValue.
        double leaveValue = 0;
        // present_val, absent_val, holiday_val and wo_val are the day's fractional counts, written
        // to PresentValue, AbsentValue, Holiday_Value and Wo_Value. A half day puts 0.5 on both
        // present and absent.
        double present_val = 0;
        // outDuty becomes 1 when the approved leave type code is OD. Near the end of the day it
        // then forces status OD with a full present count and clears late and early figures.
        int outDuty = 0;
        double absent_val = 0, holiday_val = 0;
        int wo_val = 0;
        // TOutwork is only assigned 0 in this method and is written as OutWorkDuration.
        int TOutwork = 0;
        // ShiftAttended is the shift code the day is measured against. It starts from the row's
        // stored value and can be replaced by an auto-shift pick. The codes OFF, IGN, WO and Non
        // switch off parts of the rules below.
        string ShiftAttended = "";
        bool Isholiday = false;
        long Leaveldurationintime = 0, earlyDiff = 0, lateDiff = 0, lunchLateDiff = 0, lunchEarlyDiff = 0,
            shortHours = 0, shiftwrk = 0, lunchTaken = 0, lunchScheduled = 0;
        // shiftwork is scratch text reused for each formatted time read from the shift row. Its
        // value only matters on the line right after each assignment.
        string shiftwork = "";
        // LeaveCode accumulates the remark text, such as Mis Punch, Miss Punch, Week OFF or
        // Holiday. Later rules overwrite earlier ones, and the last value set goes to Remark.
        string LeaveCode = "";

        //Set the number of days between start date and end date
        span = MxDate - mNDate;
        // The range is inclusive: 1st to 3rd gives span 2 and 3 days. When MxDate is before
        // mNDate, no day is processed.
        days = span.Days + 1;

        //Fetch all existing records for employees  and populate the values
        MDate = mNDate;

        // The query joins the active employee with the shift named by the employee's own ShiftId
        // and with the office-time policy. An inactive employee, or one whose shift or policy id
        // matches nothing, yields no rows. Then no date is computed, but the Mst_Dates update
        // after the loops still runs.
        query =
        "select a.EmailAddress,a.empid,a.empname,twoshiftinaday,a.ShiftId,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.phoneno,a.CompanyId,a.DeptId, s1.shifttype as checkshift, a.DesigId,a.BranchId,a.OTimePoliceId, b.maxotsetting,b.Maxotintmonth,IgnoreOTSetting, Maxotintmonth,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,s1.DuplidatePunchMin,s1.MaxEarlyComming,s1.MaxLateGoing,s1.MinPresentForWO,AWAasAAA,otformula,b.OfficeTimePolicyName from Mst_Employee a,mst_shift s1,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and a.[Active]=1 and a.shiftid=s1.shiftid and a.EmpId ="+eEmpId+"";

        // Inner try blocks with empty catches let optional steps fail quietly. Anything that fails
        // outside them lands in the catch at the end and stops all remaining dates.
        try
        {
            // Every policy column the day rules read, such as LateHour, PresentDuration, HalfDay,
            // OverTime, otformula, MinPresentForWO and AWAasAAA, comes from this one result, read
            // once per call.
            dt = Database.ExecuteTextDataTable(con, query);

            if (dt.Rows.Count > 0)
            {
                // Later code reads some values from dt.Rows[i] and others from dt.Rows[0], such as
                // LateHour in the MIS branch and OTimePoliceID for the late and early policy.
                // These agree as long as the employee filter returns a single row.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string ss = dt.Rows[i]["ShiftId"].ToString();
                    //generate all the dates
                    MDate = mNDate;
                    // MDate restarts at mNDate for each employee row, so every row covers the same
                    // dates.
                    for (int j = 0; j < days; j++)
                    {
                        //Initializations
                        In1 = "null";
                        In2 = "null";
                        Out1 = "null";
                        Out2 = "null";
                        OShiftStartTime = "null";
                        OShiftEndTime = "null";
                        Lunch1ShiftBegun = "null";
                        In1Mannual = "N";
                        In2Mannual = "N";
                        Out1Mannual = "N";
                        Out2Mannual = "N";
                        // Every credited count starts at 0 and status at A. A date that no rule
                        // below credits is therefore saved as absent.
                        status = "A";
                        excLhrs = 0;
                        otHrs = 0;
                        OsHrs = 0;
                        otAmt = 0;
                        EarlyA = 0;
                        EarlyD = 0;
                        LateA = 0;
                        LELD = 0;
                        LELA = 0;
                        TotalLossHrs = 0;
                        leaveValue = 0;
                        present_val = 0;
                        absent_val = 0;
                        holiday_val = 0;
                        wo_val = 0;
                        TOutwork = 0;
                        Leaveldurationintime = 0;
                        earlyDiff = 0;
                        lateDiff = 0;
                        lunchLateDiff = 0;
                        lunchEarlyDiff = 0;
                        shortHours = 0;
                        shiftwrk = 0;
                        lunchTaken = 0;
                        lunchScheduled = 0;
                        // HourWorked must be reset here because several rules read it without
                        // assigning it first. Examples are the POW rule and the duration
                        // thresholds on a day with no out punch.
                        HourWorked = 0;
                        shiftwork = "";
                        LeaveCode = "";

                        // Only dates that already have a Tran_Attendance row are computed.
                        String query4 =("Select * from Tran_Attendance where empid =" + dt.Rows[i]["EmpId"].ToString() + " and convert(char(8),dateoffice,112) = '" + MDate.ToString("yyyyMMdd") + "'");

                        // The date match compares yyyyMMdd text produced by style 112, so a
                        // dateoffice with any time of day still matches. Only the first returned
                        // row is used.
                        dt3 = Database.ExecuteTextDataTable(con,query4);

                        if (dt3.Rows.Count > 0)
                        {
                            // ToString on a NULL ShiftAttended gives an empty string. That matches
                            // no shift code, so such a day gets no shift row unless an auto shift
                            // is picked.
                            ShiftAttended = dt3.Rows[0]["ShiftAttended"].ToString();

                            // A blank ShiftAttended falls back to the row's Shift column. A NULL
                            // one stays an empty string.
                            if (dt3.Rows[0]["ShiftAttended"] != DBNull.Value)
                            {
                                if (dt3.Rows[0]["ShiftAttended"].ToString().Trim().Equals(""))
                                {
                                    ShiftAttended = dt3.Rows[0]["Shift"].ToString();
                                }
                            }

                            DataTable dt1;
                            // The employee is read again, this time without the Active filter,
                            // only for IsAutoShift and Auto_Shifts. If no row comes back, the
                            // IsAutoShift test after the window is built reads dt1.Rows[0] and
                            // throws, which ends the run through the outer catch.
                            dt1 = Database.ExecuteTextDataTable(con,
             "Select * from dbo.mst_employee  where Empid=" + dt.Rows[i]["Empid"].ToString());

                            // A shift is only loaded when the employee row is found. The
                            // auto-shift path is taken only when IsAutoShift renders as the text
                            // True, which is how a bit column set to 1 prints.
                            if (dt1.Rows.Count > 0) 
                            {
                                int mins = 0;
                                // Auto-shift employees have no fixed shift. Among the shifts
                                // listed in Auto_Shifts, the one whose start time in minutes after
                                // midnight is closest to the first punch of the day is chosen.
                                // Example: starts 06:00 (360) and 14:00 (840) with a first punch
                                // at 13:40 (820) pick the 14:00 shift.
                                if (dt1.Rows[0]["IsAutoShift"].ToString() == "True") 
                                {
                                    DataTable dt6;

                                    // Auto_Shifts holds a comma list of shift ids. SqlTextList
                                    // quotes each id, so the IN clause compares them as text. An
                                    // empty list gives IN('') and an empty dt6.
                                    dt6 = Database.ExecuteTextDataTable(con,
                                          "Select * from  dbo.Mst_shift " +
                                                  "Where ShiftId in(" + SqlTextList(dt1.Rows[0]["Auto_Shifts"].ToString()) + ")");
                                    // time[k] is the start of dt6 row k in minutes after midnight.
                                    // Index k in time lines up with row k in dt6, and the pick
                                    // below relies on that when it maps the chosen minute back to
                                    // a row.
                                    int[] time = new int[dt6.Rows.Count];
                                    int[] timeclos = new int[dt6.Rows.Count];

                                    for (int k = 0; k <= dt6.Rows.Count - 1; k++)
                                    {
                                        String dd = CommonFunctions.FmtTime(dt6.Rows[k]["StartTime"].ToString());
                                        // Example: a start formatted as 06:30 gives 6 * 60 + 30 =
                                        // 390.
                                        time[k] = (TimeSpan.Parse(dd)).Hours * 60 + (TimeSpan.Parse(dd)).Minutes;
                                        timeclos[k] = (TimeSpan.Parse(dd)).Hours * 60 + (TimeSpan.Parse(dd)).Minutes;
                                    }

                                    DateTime dtnow;
                                    dtnow = MDate;
                                    // The earliest Out2 stored for the day before MDate is
                                    // queried. With several rows for that date, MIN picks the
                                    // earliest.
                                    dtnow = dtnow.AddDays(-1);

                                    DataTable dtout;

                                    // The previous day's Out2 marks where yesterday's attendance
                                    // ended. Today's first punch is only looked for after it, so a
                                    // night-shift exit punch just after midnight is not taken as
                                    // today's arrival. When yesterday has no Out2, the whole
                                    // calendar day is searched.
                                    dtout = Database.ExecuteTextDataTable(con,
                                                               "Select min(Out2) as Out2 from tran_Attendance " +
                                                               " where  convert(char(10),Dateoffice,112)='" +
                                                               dtnow.ToString("yyyyMMdd") + "'" +
                                                               "  and  Empid=" + dt.Rows[i]["Empid"].ToString());

                                    DataTable dt9 = null;

                                    // An aggregate without GROUP BY returns exactly one row, so
                                    // Rows[0] exists even when yesterday has no attendance row. In
                                    // that case Out2 is DBNull and the whole-day search runs.
                                    if (dtout.Rows[0]["Out2"] != DBNull.Value)
                                    {
                                        try
                                        {
                                            // If the stored Out2 text cannot be parsed, the catch
                                            // below repeats the search over the whole calendar day
                                            // instead.
                                            DateTime checkdate = DateTime.Parse(dtout.Rows[0]["Out2"].ToString());
                                            string checkdatestr = checkdate.ToString("yyyy-MM-dd HH:mm:ss");

                                            // Style 108 gives hh:mm:ss, which is cut to five
                                            // characters. Because that text is zero-padded, MIN
                                            // over it returns the earliest time. Example: punches
                                            // at 07:55 and 13:40 after yesterday's exit give
                                            // 07:55.
                                            dt9 = Database.ExecuteTextDataTable(con,
                                                 "select min(convert(char(5),punchdatetime,108)) as intime " +
                                                 "from Tran_MachineRawPunch where cardno ='"
                                                 + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and  convert(char(10),punchdatetime,112) ='"
                                                 + MDate.Date.ToString("yyyyMMdd") + "'  and  punchdatetime>'" + checkdatestr + "'");
                                        }
                                        catch (Exception)
                                        {
                                            dt9 = Database.ExecuteTextDataTable(con,
                                                   "select min(convert(char(5),punchdatetime,108)) as intime " +
                                                   "from Tran_MachineRawPunch where cardno ='"
                                                   + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and convert(char(10),punchdatetime,112) ='"
                                                   + MDate.Date.ToString("yyyyMMdd") + "'");
                                        }
                                    }
                                    else
                                    {
                                        dt9 = Database.ExecuteTextDataTable(con,
                                                 "select min(convert(char(5),punchdatetime,108)) as intime " +
                                                 "from Tran_MachineRawPunch where cardno ='"
                                                 + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and convert(char(10),punchdatetime,112) ='"
                                                 + MDate.Date.ToString("yyyyMMdd") + "'");
                                    }

                                    // MIN over no rows returns NULL, which ToString turns into an
                                    // empty string. In that case mins stays 0 and the shift
                                    // closest to midnight is picked.
                                    if (dt9.Rows.Count > 0 && dt9.Rows[0]["intime"].ToString().Length > 1)
                                    {
                                        // Example: intime 13:40 gives 13 * 60 + 40 = 820, the
                                        // value compared with each shift start.
                                        mins = (TimeSpan.Parse(dt9.Rows[0]["intime"].ToString())).Hours * 60 +
                                            (TimeSpan.Parse(dt9.Rows[0]["intime"].ToString())).Minutes;
                                    }

                                    In1 = "null";
                                    Out1 = "null";

                                    // This outer catch is empty. If the pick or the shift lookup
                                    // throws, dt4 keeps whatever it held before and ShiftAttended
                                    // is unchanged.
                                    try
                                    {
                                        // On an OFF day the nearest auto shift is still loaded so
                                        // punch windows and times exist, but ShiftAttended stays
                                        // OFF. That keeps the day classed as a week-off further
                                        // down.
                                        if (ShiftAttended.Trim() == "OFF")
                                        {
                                            int closest = ClosestTo(time, mins);
                                            // Array.IndexOf returns the first index holding that
                                            // minute, so two auto shifts with the same start
                                            // resolve to the earlier dt6 row.
                                            int closestIndex = Array.IndexOf(time, closest);

                                            string myShift = dt6.Rows[closestIndex]["ShiftCode"].ToString();

                                            dt4 = Database.ExecuteTextDataTable(con,
                                                    "select * from mst_shift where Shiftcode ='" + SqlText(myShift.Trim()) + "'");
                                        }
                                        else
                                        {
                                            try
                                            {
                                                int closest = ClosestTo(time, mins);
                                                int closestIndex = Array.IndexOf(time, closest);

                                                string myShift = dt6.Rows[closestIndex]["ShiftCode"].ToString();

                                                dt4 = Database.ExecuteTextDataTable(con,
                                                    "select * from mst_shift where Shiftcode ='" + SqlText(myShift) + "'");

                                                // From here on ShiftAttended is the picked code. The
                                                // later mst_shift lookups, the duplicate-punch rule
                                                // and the saved ShiftAttended all use it instead of
                                                // the row's stored shift.
                                                ShiftAttended = myShift.Trim();
                                            }
                                            catch (Exception)
                                            {
                                                // If the pick throws, the stored ShiftAttended is
                                                // looked up as an ordinary fixed shift.
                                                dt4 = Database.ExecuteTextDataTable(con,
                                                    "select * from mst_shift where Shiftcode ='" + SqlText(ShiftAttended) + "'");
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                {
                                    //Set shift Properties
                                    dt4 = Database.ExecuteTextDataTable(con,
                                        "select * from mst_shift where Shiftcode ='" + SqlText(ShiftAttended) + "'");
                                }
                            }

                            // A shift row supplies the scheduled start and end, the lunch break
                            // and the widened punch window. Without one, only the whole-day codes
                            // in the else branch get a window.
                            if (dt4.Rows.Count > 0)
                            {
                                shiftwork = CommonFunctions.FmtTime(dt4.Rows[0]["StartTime"].ToString());
                                // The date part is MDate and the time part comes from the shift.
                                // OShiftStartTime is therefore the unwidened scheduled start,
                                // later quoted for SQL and written as ShiftStartTime.
                                string shiftstart1 = MDate.Date.ToString("yyyy-MM-dd") + " " + shiftwork;
                                ShiftStartTime = DateTime.Parse(shiftstart1);
                                OShiftStartTime = shiftstart1;
                                shiftwork = CommonFunctions.FmtTime(dt4.Rows[i]["MaxEarlyComming"].ToString());
                                // The punch window opens MaxEarlyComming before the shift start.
                                // FmtTime is expected to give HH:mm, so characters 0–1 are hours
                                // and 3–4 are minutes. Example: start 09:00 with 01:30 allowed
                                // gives a window from 07:30.
                                ShiftStartTime = ShiftStartTime.AddHours(-double.Parse(shiftwork.Trim().Substring(0, 2)));
                                ShiftStartTime = ShiftStartTime.AddMinutes(-double.Parse(shiftwork.Trim().Substring(3, 2)));

                                shiftwork = CommonFunctions.FmtTime(dt4.Rows[0]["EndTime"].ToString());
                                string shiftend1 = MDate.Date.ToString("yyyy-MM-dd") + " " + shiftwork;
                                // ShiftEndTime is on MDate's date at this point. The overnight
                                // correction follows.
                                ShiftEndTime = DateTime.Parse(shiftend1);

                                // The stored times are compared as numbers. An end below the start
                                // means the shift ends on the next day. Example: 22.00 to 06.00
                                // moves the end to 06:00 tomorrow.
                                if (decimal.Parse(dt4.Rows[0]["EndTime"].ToString()) < decimal.Parse(dt4.Rows[0]["StartTime"].ToString()))
                                {
                                    ShiftEndTime = ShiftEndTime.AddDays(1);
                                }

                                // OShiftEndTime keeps the scheduled end before the late-going
                                // allowance widens ShiftEndTime. Late, early and overtime figures
                                // are measured from it, while the punch search uses the widened
                                // window.
                                OShiftEndTime = ShiftEndTime.ToString("yyyy-MM-dd HH:mm:ss");
                                shiftwork = CommonFunctions.FmtTime(dt4.Rows[i]["MaxLateGoing"].ToString());
                                ShiftEndTime = ShiftEndTime.AddHours(double.Parse(shiftwork.Trim().Substring(0, 2)));
                                // Example: an end of 18:00 with 00:30 MaxLateGoing moves the
                                // window end to 18:30.
                                ShiftEndTime = ShiftEndTime.AddMinutes(double.Parse(shiftwork.Trim().Substring(3, 2)));

                                // After MaxLateGoing is added the window end may still fall before
                                // its start. One more day keeps the BETWEEN range ordered.
                                if (ShiftEndTime < ShiftStartTime)
                                {
                                    ShiftEndTime = ShiftEndTime.AddDays(1);
                                }

                                shiftwork = CommonFunctions.FmtTime(dt4.Rows[0]["Break1Begun"].ToString());
                                // Both lunch strings start on MDate's date. Only the end is moved
                                // a day, and only when Break1End is numerically below Break1Begun.
                                Lunch1ShiftBegun = MDate.Date.ToString("yyyy-MM-dd") + " " + shiftwork;
                                shiftwork = CommonFunctions.FmtTime(dt4.Rows[0]["Break1End"].ToString());
                                Lunch1ShiftEnd = MDate.Date.ToString("yyyy-MM-dd") + " " + shiftwork;

                                if (decimal.Parse(dt4.Rows[0]["Break1End"].ToString()) < decimal.Parse(dt4.Rows[0]["Break1Begun"].ToString()))
                                {
                                    // Example: a break from 23:30 to 00:15 moves the end to 00:15
                                    // on the next day, giving 45 minutes.
                                    Lunch1ShiftEnd = DateTime.Parse(Lunch1ShiftEnd).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
                                }

                                // Scheduled lunch length in minutes, carried over midnight when
                                // Break1End is numerically below Break1Begun. Example: 13:00–13:45
                                // gives 45. lunchScheduled keeps this value after lunchTaken is
                                // overwritten.
                                lunchTaken = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(Lunch1ShiftBegun), DateTime.Parse(Lunch1ShiftEnd), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                lunchScheduled = lunchTaken;

                                // Total of both break durations. This is used as the minimum lunch
                                // charged when a measured lunch is shorter.
                                shiftwrk = CommonFunctions.GetTotMin(dt4.Rows[0]["Break1Duration"].ToString().Trim());
                                shiftwrk = shiftwrk + CommonFunctions.GetTotMin(dt4.Rows[0]["Break2Duration"].ToString().Trim());
                                // Scheduled shift length in minutes from unwidened start to end.
                                // Example: 09:00–18:00 gives 540. Overstay and otFormula 2 measure
                                // worked time against it.
                                Leaveldurationintime = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(OShiftStartTime), DateTime.Parse(OShiftEndTime), FirstDayOfWeek.System, FirstWeekOfYear.System);

                                // Two-shift-a-day employees have two sessions, Break1 and Break2.
                                // Each session window is widened by the early-coming and
                                // late-going allowances. The first and last punches found in each
                                // window become that session's in and out.
                                if ((dt.Rows[i]["twoshiftinaday"].ToString() == "1"))
                                {
                                    // These four strings keep the scheduled session bounds, which
                                    // are written to the Break shift columns. The DateTime copies
                                    // below are widened for the punch search.
                                    string break1Start = MDate.Date.ToString("yyyy-MM-dd") + " " + CommonFunctions.FmtTime(dt4.Rows[0]["Break1Begun"].ToString());
                                    string break1End = MDate.Date.ToString("yyyy-MM-dd") + " " + CommonFunctions.FmtTime(dt4.Rows[0]["Break1End"].ToString());
                                    string break2Start = MDate.Date.ToString("yyyy-MM-dd") + " " + CommonFunctions.FmtTime(dt4.Rows[0]["Break2Begun"].ToString());
                                    string break2End = MDate.Date.ToString("yyyy-MM-dd") + " " + CommonFunctions.FmtTime(dt4.Rows[0]["Break2End"].ToString());
                                    string break1LateGoing = CommonFunctions.FmtTime(dt4.Rows[i]["MaxLateGoing"].ToString());
                                    string break1EarlyComing = CommonFunctions.FmtTime(dt4.Rows[i]["MaxEarlyComming"].ToString());

                                    string break2LateGoing = CommonFunctions.FmtTime(dt4.Rows[i]["MaxLateGoing"].ToString());
                                    string break2EarlyComing = CommonFunctions.FmtTime(dt4.Rows[i]["MaxEarlyComming"].ToString());

                                    DateTime break1From = DateTime.Parse(break1Start);
                                    DateTime break1To = DateTime.Parse(break1End);
                                    DateTime break2From = DateTime.Parse(break2Start);
                                    DateTime break2To = DateTime.Parse(break2End);

                                    // Example: Break1 09:00–13:00 with 00:30 early coming and
                                    // 01:00 late going searches from 08:30 to 14:00.
                                    break1From = break1From.AddHours(-double.Parse(break1EarlyComing.Trim().Substring(0, 2)));
                                    break1From = break1From.AddMinutes(-double.Parse(break1EarlyComing.Trim().Substring(3, 2)));

                                    break2From = break2From.AddHours(-double.Parse(break2EarlyComing.Trim().Substring(0, 2)));
                                    break2From = break2From.AddMinutes(-double.Parse(break2EarlyComing.Trim().Substring(3, 2)));

                                    break1To = break1To.AddHours(double.Parse(break1LateGoing.Trim().Substring(0, 2)));
                                    break1To = break1To.AddMinutes(double.Parse(break1LateGoing.Trim().Substring(3, 2)));

                                    break2To = break2To.AddHours(double.Parse(break2LateGoing.Trim().Substring(0, 2)));
                                    break2To = break2To.AddMinutes(double.Parse(break2LateGoing.Trim().Substring(3, 2)));

                                    // dt19 and dt20 each return one row from MIN and MAX. When no
                                    // punch lies in the window, both columns are NULL and render
                                    // as empty strings. BETWEEN includes both ends. If the widened
                                    // windows overlap, one punch can count in both sessions.
                                    DataTable dt19 = Database.ExecuteTextDataTable(con,
                                        "select min(punchdatetime) as intime, max(punchdatetime) as outtime " +
                                        "from Tran_MachineRawPunch where cardno ='"
                                        + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and punchdatetime between '"
                                        + break1From.ToString("MMM dd yyyy HH:mm:ss") + "' and '"
                                        + break1To.ToString("MMM dd yyyy HH:mm:ss") + "'");

                                    DataTable dt20 = Database.ExecuteTextDataTable(con,
                                        "select min(punchdatetime) as intime, max(punchdatetime) as outtime " +
                                        "from Tran_MachineRawPunch where cardno ='"
                                        + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and punchdatetime between '"
                                        + break2From.ToString("MMM dd yyyy HH:mm:ss") + "' and '"
                                        + break2To.ToString("MMM dd yyyy HH:mm:ss") + "'");

                                    string epunch, opunch, name3, name5;

                                    // A found time renders longer than four characters, while a
                                    // NULL MIN renders empty. A missing session gets a 00:00
                                    // placeholder, which the checks below turn into null.
                                    if (dt19.Rows.Count > 0 && dt19.Rows[0]["intime"].ToString().Length > 4)
                                    {
                                        epunch = dt19.Rows[0]["intime"].ToString().Trim();
                                        opunch = dt19.Rows[0]["outtime"].ToString().Trim();
                                    }
                                    else
                                    {
                                        // The session-one placeholder uses MDate's date. Its 00:00
                                        // time turns it into null further down.
                                        epunch = MDate.Date.ToString("yyyy-MM-dd") + " " + "00:00";
                                        opunch = MDate.Date.ToString("yyyy-MM-dd") + " " + "00:00";
                                    }

                                    if (dt20.Rows.Count > 0 && dt20.Rows[0]["intime"].ToString().Trim().Length > 4)
                                    {
                                        name3 = dt20.Rows[0]["intime"].ToString().Trim();
                                        name5 = dt20.Rows[0]["outtime"].ToString().Trim();
                                    }
                                    else
                                    {
                                        // The session-two placeholder uses the date of the widened
                                        // window end, which for an overnight shift is the next
                                        // day. Either way its 00:00 time turns it into null below.
                                        name3 = ShiftEndTime.ToString("yyyy-MM-dd") + " " + "00:00";
                                        name5 = ShiftEndTime.ToString("yyyy-MM-dd") + " " + "00:00";
                                    }

                                    // A single punch in a session gives the same min and max. That
                                    // value is kept as the in, not also as the out.
                                    if (DateTime.Parse(epunch) == DateTime.Parse(opunch))
                                    {
                                        // Example: a single punch at 09:05 in session one leaves
                                        // Break1in at 09:05 and Break1Out null.
                                        opunch = "null";
                                    }
                                    if (DateTime.Parse(name3) == DateTime.Parse(name5))
                                    {
                                        name5 = "null";
                                    }

                                    // Any session in at exactly 00:00 is read as no punch. This
                                    // means a real midnight punch is also dropped.
                                    if ((DateTime.Parse(epunch).ToString("HH:mm") == "00:00"))
                                    {
                                        epunch = "null";
                                    }

                                    if ((DateTime.Parse(name3).ToString("HH:mm") == "00:00"))
                                    {
                                        name3 = "null";
                                    }

                                    // Only real date strings are longer than eight characters.
                                    // Quoting just those leaves the bare word null for the UPDATE.
                                    if (epunch.Length > 8)
                                    {
                                        epunch = "'" + epunch + "'";
                                    }

                                    if (name3.Length > 8)
                                    {
                                        name3 = "'" + name3 + "'";
                                    }
                                    if (opunch.Length > 8)
                                    {
                                        opunch = "'" + opunch + "'";
                                    }
                                    if (name5.Length > 8)
                                    {
                                        name5 = "'" + name5 + "'";
                                    }

                                    // The session values are written straight to the row, with a
                                    // bare null for a missing punch. After the main update, the
                                    // two-shift present and absent values are read back from these
                                    // columns, so this write must come first.
                                    Database.ExecuteTextDataTable(con,
                                        "Update   Tran_Attendance  Set  Break1Shiftin='" + break1Start + "',Break1Shiftout ='" + break1End +
                                        "',Break2Shiftin='" + break2Start + "',Break2Shiftout='" + break2End +
                                        "',Break1in=" + epunch + ",Break1Out=" + opunch +
                                        ",Break2in=" +name3 + ",Break2Out=" + name5 +
                                        " where RowId=" + dt3.Rows[0]["RowId"]);
                                }
                            }
                            else if (ShiftAttended == "OFF" || ShiftAttended == "IGN" || ShiftAttended == "WO" || ShiftAttended == "Non")
                            {
                                // Example: an OFF day searches from 01:01 to 23:59 on MDate, so a
                                // punch at 00:40 lies outside the window.
                                string gShiftstart = MDate.Date.ToString("yyyy-MM-dd") + " " + "01:01";
                                ShiftStartTime = DateTime.Parse(gShiftstart);

                                string gShiftend = MDate.Date.ToString("yyyy-MM-dd") + " " + "23:59";
                                ShiftEndTime = DateTime.Parse(gShiftend);
                            }

                            // In1 and Out1 are cleared again so that only the window query below
                            // can supply them.
                            In1 = "null";
                            Out1 = "null";

                            DataTable dtPunch = null;

                            // For auto-shift employees the window search is repeated with the same
                            // after-yesterday's-exit limit. A punch before the previous day's Out2
                            // is therefore not taken as today's in.
                            if (dt1.Rows[0]["IsAutoShift"].ToString() == "True")
                            {
                                DateTime dtnow1;
                                dtnow1 = MDate;
                                dtnow1 = dtnow1.AddDays(-1);

                                DataTable dtout1 = Database.ExecuteTextDataTable(con,
                                    "Select min(Out2) as Out2 from tran_Attendance " +
                                    " where  convert(char(10),Dateoffice,112)='" +
                                    dtnow1.ToString("yyyyMMdd") + "'" +
                                    "  and  Empid=" + dt.Rows[i]["Empid"].ToString());

                                if (dtout1.Rows[0]["Out2"] != DBNull.Value)
                                {
                                    try
                                    {
                                        DateTime checkdateout = DateTime.Parse(dtout1.Rows[0]["Out2"].ToString());
                                        string checkdateoutstr = checkdateout.ToString("yyyy-MM-dd HH:mm:ss");

                                        dtPunch = Database.ExecuteTextDataTable(con,
                                                    "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1  " +
                                                    "from Tran_MachineRawPunch where cardno ='"
                                                    + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and punchdatetime between '"
                                                     + ShiftStartTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '"
                                                    + ShiftEndTime.ToString("MMM dd yyyy HH:mm:ss") + "' and  punchdatetime>'"
                                                    + checkdateoutstr + "'");
                                    }
                                    catch (Exception)
                                    {
                                        dtPunch = Database.ExecuteTextDataTable(con,
                                                    "select min(convert(char(5),punchdatetime,108)) as intime " +
                                                    "from Tran_MachineRawPunch where cardno ='"
                                                    + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and convert(char(10),punchdatetime,112) ='"
                                                    + MDate.Date.ToString("yyyyMMdd") + "'");

                                        // This fallback searches the full window without the limit
                                        // from yesterday's exit.
                                        dtPunch = Database.ExecuteTextDataTable(con,
                                                   "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1  " +
                                                   "from Tran_MachineRawPunch where cardno ='"
                                                   + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and punchdatetime between '"
                                                    + ShiftStartTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '"
                                                   + ShiftEndTime.ToString("MMM dd yyyy HH:mm:ss") + "'");
                                    }
                                }
                                else
                                {
                                    dtPunch = Database.ExecuteTextDataTable(con,
                                                "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1  " +
                                                "from Tran_MachineRawPunch where cardno ='"
                                                + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and punchdatetime between '"
                                                 + ShiftStartTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '"
                                                + ShiftEndTime.ToString("MMM dd yyyy HH:mm:ss") + "'");
                                }

                                // For auto shifts the shift is picked again, this time from the
                                // first punch inside the actual window. The window's ShiftAttended
                                // is replaced by that shift code. If anything fails, the earlier
                                // ShiftAttended is reloaded.
                                if (dtPunch.Rows[0]["intime"] != DBNull.Value)
                                {
                                    try
                                    {
                                        DataTable dtx = Database.ExecuteTextDataTable(con,
                                            "Select * from  dbo.Mst_shift " +
                                                    "Where ShiftId in(" + SqlTextList(dt1.Rows[0]["Auto_Shifts"].ToString()) + ")");
                                        int[] time = new int[dtx.Rows.Count];
                                        int[] timeclos = new int[dtx.Rows.Count];

                                        for (int k = 0; k <= dtx.Rows.Count - 1; k++)
                                        {
                                            String dd = CommonFunctions.FmtTime(dtx.Rows[k]["StartTime"].ToString());
                                            time[k] = (TimeSpan.Parse(dd)).Hours * 60 + (TimeSpan.Parse(dd)).Minutes;
                                            timeclos[k] = (TimeSpan.Parse(dd)).Hours * 60 + (TimeSpan.Parse(dd)).Minutes;
                                        }

                                        String cin = DateTime.Parse(dtPunch.Rows[0]["intime"].ToString()).ToString("HH:mm");
                                        // Example: a window's first punch at 21:50 gives 1310
                                        // minutes, which then chooses the auto shift whose start
                                        // is nearest.
                                        int next = (TimeSpan.Parse(cin)).Hours * 60 + (TimeSpan.Parse(cin)).Minutes;

                                        int abcX = ClosestTo(time, next);
                                        int shiftab = Array.IndexOf(time, abcX);
                                        string myShift = dtx.Rows[shiftab]["ShiftCode"].ToString();
                                        // Loading dt4 here does not rebuild ShiftStartTime,
                                        // ShiftEndTime, OShiftStartTime or the lunch times. Those
                                        // stay from the earlier pick, while every later lookup by
                                        // ShiftAttended uses this new shift.
                                        dt4 = Database.ExecuteTextDataTable(con,
                                                        "select * from mst_shift where Shiftcode ='" + SqlText(myShift) + "'");

                                        ShiftAttended = myShift.Trim();
                                    }
                                    catch (Exception)
                                    {
                                        dt4 = Database.ExecuteTextDataTable(con,
                                                     "select * from mst_shift where Shiftcode ='" + SqlText(ShiftAttended) + "'");
                                    }
                                }
                            }
                            else
                            {
                                // Fixed shifts search only the widened window, with no limit from
                                // the previous day's exit.
                                dtPunch = Database.ExecuteTextDataTable(con,
                                    "select min(punchdatetime) as intime, max(punchdatetime) as outtime,max(IsManual) as IsManual,isnull(max(remark ),'') as remark1  " +
                                    "from Tran_MachineRawPunch where cardno ='"
                                    + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and punchdatetime between '"
                                     + ShiftStartTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '"
                                    + ShiftEndTime.ToString("MMM dd yyyy HH:mm:ss") + "'");
                            }

                            // intime is the earliest and outtime the latest punch in the window.
                            // IsManual and remark come from the same rows; remark1 later overrides
                            // the remark text when it is longer than two characters.
                            if (dtPunch.Rows[0]["intime"] != DBNull.Value)
                            {
                                // MAX over the IsManual text makes Y win over N, so one manual
                                // punch among several sets remarks to Y.
                                remarks = dtPunch.Rows[0]["IsManual"].ToString().Trim();
                                // remark1 comes from ISNULL(MAX(remark), ''), so it is not NULL.
                                // An empty value leaves the later remark untouched.
                                OHolidayName = dtPunch.Rows[0]["remark1"].ToString().Trim();

                                DateTime we = DateTime.Parse(dtPunch.Rows[0]["intime"].ToString());
                                // Reformatting gives In1 the yyyy-MM-dd HH:mm:ss layout that every
                                // later Substring offset depends on.
                                In1 = we.ToString("yyyy-MM-dd HH:mm:ss");

                                // Equal earliest and latest times mean a single punch. That leaves
                                // Out1 null and the remark Mis Punch.
                                if (DateTime.Parse(dtPunch.Rows[0]["intime"].ToString()) != DateTime.Parse(dtPunch.Rows[0]["outtime"].ToString()))
                                {
                                    DateTime we2 = DateTime.Parse(dtPunch.Rows[0]["outtime"].ToString());
                                    Out1 = we2.ToString("yyyy-MM-dd HH:mm:ss");

                                    // The stored strings use the yyyy-MM-dd HH:mm:ss layout, so
                                    // Substring(11, 5) is HH:mm.
                                    TimeSpan time1 = TimeSpan.Parse(In1.Substring(11, 5));
                                    TimeSpan time2 = TimeSpan.Parse(Out1.Substring(11, 5));

                                    // DuplidatePunchMin is read from the ShiftAttended shift.
                                    // After an auto-shift re-pick, that can differ from the shift
                                    // that built the window.
                                    DataTable dtx = Database.ExecuteTextDataTable(con,
                                                  "select * from    mst_shift  where  ShiftCode='" + SqlText(ShiftAttended.Trim()) + "' ");

                                    // The duplicate rule runs only when the shift code is found in
                                    // mst_shift.
                                    if (dtx.Rows.Count > 0)
                                    {
                                        if (DateTime.Parse(dtPunch.Rows[0]["outtime"].ToString()) >= DateTime.Parse(dtPunch.Rows[0]["intime"].ToString()))
                                        {
                                            // The duplicate-punch rule only applies when in and
                                            // out fall on the same calendar day. DuplidatePunchMin
                                            // is stored with a dot, such as 0.05 read as 0:05,
                                            // which is 5 minutes. Example: in 09:00, out 09:03 is
                                            // 3 ≤ 5, so the out is dropped and the day flagged as
                                            // a missed punch.
                                            if (DateTime.Parse(dtPunch.Rows[0]["outtime"].ToString()).Day == DateTime.Parse(dtPunch.Rows[0]["intime"].ToString()).Day)
                                            {
                                                string dig = dtx.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":");
                                                TimeSpan que = TimeSpan.Parse(dig);
                                                int min = que.Hours * 60 + que.Minutes;

                                                int next = (time1).Hours * 60 + (time1).Minutes;
                                                int shiftab = (time2).Hours * 60 + (time2).Minutes;

                                                // Here next and shiftab are the in and out minutes
                                                // after midnight, not shift indexes.
                                                if (shiftab - next <= min)
                                                {
                                                    Out1 = "null";
                                                    LeaveCode = "Mis Punch";
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Out1 = "null";
                                    LeaveCode = "Mis Punch";
                                }
                            }

                            // The min/max punch query only ever fills In1 and Out1. Moving Out1
                            // into Out2 makes Out2 the day's final out that every later rule
                            // reads. In2 is not assigned anywhere in this method, so this runs
                            // whenever an out punch survived.
                            if (Out2 == "null" && Out1 != "null" && In2 == "null")
                            {
                                Out2 = Out1;
                                Out1 = "null";
                            }

                            // A week-off day stays WO with no punch and becomes POW (present on
                            // week-off) when an in punch exists. Hours are worked out so that POW
                            // can later book them as overtime.
                            if (ShiftAttended == "OFF")
                            {
                                // wo_val is set before the punch check, so an OFF day counts as a
                                // week-off whether or not it was worked.
                                wo_val = 1;
                                status = "WO";
                                if (In1 != "null")
                                {
                                    status = "POW";
                                    if (Out2 != "null")
                                    {
                                        // On a week-off, HourWorked is the gross span from first
                                        // to last punch. At the end of the day rules it becomes
                                        // both overtime and overstay.
                                        HourWorked = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(In1), DateTime.Parse(Out2), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                        if (In2 != "null")
                                        {
                                            lunchTaken = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(Out1), DateTime.Parse(In2), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                            if (lunchTaken < shiftwrk)
                                            {
                                                lunchTaken = shiftwrk;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //On Rule Manual Punch Check
                                if (dt.Rows[i]["Requiredpunch"].ToString().Trim().Equals("1") && dt.Rows[i]["singlepunchvalue"].ToString().Trim().Equals("1"))
                                {
                                    // With RequiredPunch 1 and SinglePunchValue 1, a working day
                                    // with no punch is given the full scheduled shift as In1 and
                                    // Out2. It is then measured as a complete day.
                                    if (In1 == "null")
                                    {
                                        In1 = OShiftStartTime;
                                        Out2 = OShiftEndTime;
                                    }

                                    if (In1 != "null" && Out2 == "null")
                                    {
                                        // With only an in punch, the missing side comes from the
                                        // schedule. Example: shift 09:00–18:00 with a lone punch
                                        // at 19:10 gives In1 09:00 and Out2 19:10. A lone punch at
                                        // 08:50 gives In1 08:50 and Out2 18:00.
                                        if (DateTime.Parse(In1) > DateTime.Parse(OShiftEndTime))
                                        {
                                            Out2 = In1;
                                            In1 = OShiftStartTime;
                                        }
                                        else
                                        {
                                            Out2 = OShiftEndTime;
                                        }
                                    }
                                }
                                else if (dt.Rows[i]["Requiredpunch"].ToString().Trim().Equals("1") && dt.Rows[i]["singlepunchvalue"].ToString().Trim().Equals("2"))
                                {
                                    if (In1 != "null" && DateTime.Parse(In1) < DateTime.Parse(OShiftStartTime))
                                    {
                                        string e12 = dt.Rows[i]["Maxotintmonth"].ToString().Trim();
                                        int mins = 0;
                                        try
                                        {
                                            if (e12.Trim() != "00:00")
                                            {
                                                int vmin = (TimeSpan.Parse(e12).Hours * 60) + TimeSpan.Parse(e12).Minutes;
                                                int mconmin = DateTime.DaysInMonth(DateTime.Parse(OShiftStartTime).Year, DateTime.Parse(OShiftStartTime).Month);

                                                mins = randInt(vmin / mconmin / 2 - 5, vmin / mconmin / 2);
                                            }
                                            else
                                            {
                                                mins = randInt(-8, 8);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            mins = randInt(-8, 8);
                                        }

                                        DateTime out1v = DateTime.Parse(OShiftStartTime);

                                        out1v = out1v.AddMinutes(-mins);

                                        In1 = out1v.ToString("yyyy-MM-dd HH:mm:ss");
                                    }

                                    if (Out2 != "null" && DateTime.Parse(Out2) > DateTime.Parse(OShiftEndTime))
                                    {
                                        string e13 = dt.Rows[i]["Maxotintmonth"].ToString().Trim();
                                        int mins = 0;
                                        try
                                        {
                                            if (e13.Trim() != "00:00")
                                            {
                                                int vmin = (TimeSpan.Parse(e13).Hours * 60) + TimeSpan.Parse(e13).Minutes;
                                                int mconmin = DateTime.DaysInMonth(DateTime.Parse(OShiftStartTime).Year, DateTime.Parse(OShiftStartTime).Month);
                                                mins = randInt(vmin / mconmin / 2, vmin / mconmin);
                                            }
                                            else
                                            {
                                                mins = randInt(-8, 8);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            mins = randInt(-8, 8);
                                        }

                                        DateTime out1v = DateTime.Parse(OShiftEndTime);

                                        out1v = out1v.AddMinutes(mins);

                                        Out2 = out1v.ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                }
                                else if (dt.Rows[i]["Requiredpunch"].ToString().Trim().Equals("2") && Out2 != "null" && DateTime.Parse(Out2) > DateTime.Parse(OShiftEndTime))
                                {
                                    string e14 = dt.Rows[i]["Maxotintmonth"].ToString().Trim();
                                    int mins = 0;
                                    try
                                    {
                                        if (e14.Trim() != "00:00")
                                        {
                                            int vmin = (TimeSpan.Parse(e14).Hours * 60) + TimeSpan.Parse(e14).Minutes;
                                            int mconmin = DateTime.DaysInMonth(DateTime.Parse(OShiftStartTime).Year, DateTime.Parse(OShiftStartTime).Month);
                                            mins = randInt(vmin / mconmin / 2, vmin / mconmin);
                                        }
                                        else
                                        {
                                            mins = randInt(-8, 8);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        mins = randInt(-8, 8);
                                    }

                                    DateTime out1v = DateTime.Parse(OShiftEndTime);

                                    out1v = out1v.AddMinutes(mins);

                                    Out2 = out1v.ToString("yyyy-MM-dd HH:mm:ss");
                                }

                                // Day classification for non-OFF shifts starts from the in punch.
                                // Without an out the day is MIS and counted present. With both
                                // punches it is measured against PresentDuration.
                                if (In1 != "null")
                                {
                                    if (Out2 == "null")
                                    {
                                        // EarlyA is cleared on a MIS day, so only the arrival side
                                        // of the in punch is recorded.
                                        EarlyA = 0;
                                        status = "MIS";
                                        present_val = 1;
                                        absent_val = 0;
                                        long misDiff = 0;
                                        if (ShiftAttended != "IGN")
                                        {
                                            // A positive difference means the employee arrived
                                            // before shift start, recorded as early arrival. A
                                            // negative one beyond the LateHour grace is late
                                            // arrival. Example: shift 09:00, in 09:20, grace 00:15
                                            // gives −20, so LateA is 20.
                                            misDiff = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(In1), DateTime.Parse(OShiftStartTime), FirstDayOfWeek.Monday, FirstWeekOfYear.System);
                                            if (misDiff > 0)
                                            {
                                                EarlyA = misDiff;
                                            }
                                            else if (Math.Abs(misDiff) > CommonFunctions.GetTotMin(dt.Rows[0]["LateHour"].ToString()))
                                            {
                                                LateA = Math.Abs(misDiff);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This is the gross minutes from first in to final out,
                                        // with no lunch deducted. Example: 09:05 to 18:20 gives
                                        // 555.
                                        HourWorked = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(In1), DateTime.Parse(Out2), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                        if (In2 != "null")
                                        {
                                            lunchTaken = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(Out1), DateTime.Parse(In2), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                            if (lunchTaken < shiftwrk)
                                            {
                                                lunchTaken = shiftwrk;
                                            }
                                        }

                                        if (ShiftAttended != "IGN")
                                        {
                                            // Below PresentDuration the day is marked absent here,
                                            // and none of the late, early, half-day or overtime
                                            // figures are worked out.
                                            if (HourWorked < CommonFunctions.GetTotMin(dt.Rows[i]["PresentDuration"].ToString()))
                                            {
                                                // absent_val is set while status stays A and
                                                // present_val stays 0. The duration thresholds later
                                                // in the day can still replace all three.
                                                absent_val = 1;
                                            }
                                            else
                                            {
                                                // Lunch early and late are only measured when both
                                                // lunch punches exist. Excess lunch is the time
                                                // taken beyond the scheduled lunch.
                                                if (In2 != "null" && Out1 != "null" && Lunch1ShiftBegun != "null")
                                                {
                                                    lunchEarlyDiff = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(Out1), DateTime.Parse(Lunch1ShiftBegun), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                                    if (lunchEarlyDiff > 0)
                                                    {
                                                        LELD = lunchEarlyDiff;
                                                    }
                                                    lunchLateDiff = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(Lunch1ShiftEnd), DateTime.Parse(In2), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                                    if (lunchLateDiff > 0)
                                                    {
                                                        LELA = lunchLateDiff;
                                                    }
                                                    if (lunchTaken > lunchScheduled)
                                                    {
                                                        excLhrs = lunchTaken - lunchScheduled;
                                                    }
                                                }

                                                // Example: shift 09:00 and in 08:40 gives 20 minutes
                                                // of early arrival. otFormula 3 can count that as
                                                // overtime.
                                                lateDiff = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(In1), DateTime.Parse(OShiftStartTime), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                                if (lateDiff > 0)
                                                {
                                                    EarlyA = lateDiff;
                                                }
                                                else if (Math.Abs(lateDiff) > CommonFunctions.GetTotMin(dt.Rows[i]["latehour"].ToString()))
                                                {
                                                    LateA = Math.Abs(lateDiff);
                                                }

                                                // A negative value means the employee left before
                                                // the scheduled end. It counts as early departure
                                                // only beyond the EarlyHour grace.
                                                earlyDiff = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(OShiftEndTime), DateTime.Parse(Out2), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                                // Example: shift end 18:00, out 17:30 and a 00:15
                                                // grace give −30, so EarlyD is 30. An out at 17:50
                                                // gives −10 and no early departure.
                                                if (earlyDiff < 0 && Math.Abs(earlyDiff) > CommonFunctions.GetTotMin(dt.Rows[i]["EarlyHour"].ToString()))
                                                {
                                                    EarlyD = Math.Abs(earlyDiff);
                                                }

                                                status = "P";
                                                present_val = 1;

                                                // Short hours are scheduled shift minutes less
                                                // scheduled lunch less minutes worked. Example: 540
                                                // − 60 − 300 = 180.
                                                shortHours = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(OShiftStartTime), DateTime.Parse(OShiftEndTime), FirstDayOfWeek.System, FirstWeekOfYear.System) - HourWorked;
                                                if (Lunch1ShiftBegun != "null")
                                                {
                                                    shortHours = shortHours - DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(Lunch1ShiftBegun), DateTime.Parse(Lunch1ShiftEnd), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                                }

                                                // A half day needs the HalfDay policy on, work of at
                                                // most HalfDayWorkHour, and a shortfall above
                                                // HalfDayAbsentHour. Early departure and loss hours
                                                // are cleared for it.
                                                if (shortHours > 0 && dt.Rows[i]["HalfDay"].ToString().Trim().ToUpper().Equals("TRUE")
                                                    && HourWorked <= CommonFunctions.GetTotMin(dt.Rows[i]["HalfDayWorkHour"].ToString())
                                                    && shortHours > CommonFunctions.GetTotMin(dt.Rows[i]["HalfDayAbsentHour"].ToString()))
                                                {
                                                    status = "HLF";
                                                    present_val = 0.5;
                                                    absent_val = 0.5;
                                                    EarlyD = 0;
                                                    TotalLossHrs = 0;
                                                }

                                                // Overstay is time beyond the scheduled shift, or
                                                // beyond HalfDayWorkHour on a half day. It is
                                                // floored at 0.
                                                if (dt.Rows[i]["OverStay"].ToString().Trim().ToUpper().Equals("TRUE"))
                                                {
                                                    if (status == "HLF")
                                                    {
                                                        // On a half day, overstay is measured against
                                                        // HalfDayWorkHour read from row 0 instead of the
                                                        // shift length. Example: 300 minutes worked against
                                                        // 04:00 gives 60.
                                                        OsHrs = HourWorked - CommonFunctions.GetTotMin(dt.Rows[0]["HalfDayWorkHour"].ToString());
                                                    }
                                                    else
                                                    {
                                                        OsHrs = HourWorked - Leaveldurationintime;
                                                    }
                                                    if (OsHrs < 0)
                                                    {
                                                        OsHrs = 0;
                                                    }
                                                }

                                                // otFormula 1 counts minutes after the scheduled
                                                // end. Formula 2 counts worked minutes beyond the
                                                // shift length. Formula 3 counts early arrival plus
                                                // minutes after the end, less excess lunch. Any
                                                // other value leaves otHrs at 0.
                                                if (dt.Rows[i]["OverTime"].ToString().Trim().ToUpper().Equals("TRUE"))
                                                {
                                                    if (dt.Rows[i]["otFormula"].ToString().Trim().Equals("1"))
                                                    {
                                                        // Example: a scheduled end of 18:00 and an out at
                                                        // 19:30 give 90 minutes under formula 1.
                                                        otHrs = DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(OShiftEndTime), DateTime.Parse(Out2), FirstDayOfWeek.System, FirstWeekOfYear.System);
                                                    }
                                                    else if (dt.Rows[i]["otFormula"].ToString().Trim().Equals("2"))
                                                    {
                                                        // Example: 600 minutes worked on a 540-minute shift
                                                        // give 60 under formula 2. Lunch is inside both
                                                        // figures.
                                                        otHrs = HourWorked - Leaveldurationintime;
                                                    }
                                                    else if (dt.Rows[i]["otFormula"].ToString().Trim().Equals("3"))
                                                    {
                                                        // Example: 30 minutes early, an out 60 minutes after
                                                        // the end and 10 minutes of excess lunch give 80.
                                                        otHrs = EarlyA + DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(OShiftEndTime), DateTime.Parse(Out2), FirstDayOfWeek.System, FirstWeekOfYear.System) - excLhrs;
                                                    }
                                                    if (otHrs < 0)
                                                    {
                                                        otHrs = 0;
                                                    }
                                                    // The OT rate is per hour, applied to minutes.
                                                    // Example: 90 minutes at a rate of 120 gives 90 × 2
                                                    // = 180.
                                                    otAmt = double.Parse(otHrs.ToString()) * (double.Parse(dt.Rows[i]["otrate"].ToString()) / 60d);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // IGN shifts count as present once both punches exist,
                                            // without any time rules.
                                            present_val = 1;
                                            absent_val = 0;
                                            status = "P";
                                        }
                                    }
                                }
                            }

                            // A day with nothing else credited defaults to absent.
                            if (leaveValue == 0 && present_val == 0 && holiday_val == 0 && wo_val == 0)
                            {
                                absent_val = 1;
                            }

                            // Loss hours are late arrival, early departure and both lunch
                            // deviations, all in minutes.
                            TotalLossHrs = LateA + EarlyD + LELA + LELD;

                            // From here on In1, Out2, OShiftStartTime and the lunch strings are
                            // SQL literals: either the bare word null or a value wrapped in single
                            // quotes. Every later Substring call counts the leading quote.
                            // Substring(12, 5) is HH:mm and Substring(1, 10) is the date. Moving
                            // this quoting step before the calculations above would shift all
                            // those indexes.
                            if (OShiftStartTime != "null")
                            {
                                OShiftStartTime = "'" + OShiftStartTime + "'";
                            }
                            if (OShiftEndTime != "null")
                            {
                                OShiftEndTime = "'" + OShiftEndTime + "'";
                            }
                            if (Lunch1ShiftBegun != "null")
                            {
                                Lunch1ShiftBegun = "'" + Lunch1ShiftBegun + "'";
                            }
                            if (Lunch1ShiftEnd != "null")
                            {
                                Lunch1ShiftEnd = "'" + Lunch1ShiftEnd + "'";
                            }
                            if (In1 != "null")
                            {
                                In1 = "'" + In1 + "'";
                            }
                            if (Out1 != "null")
                            {
                                Out1 = "'" + Out1 + "'";
                            }
                            if (In2 != "null")
                            {
                                In2 = "'" + In2 + "'";
                            }
                            if (Out2 != "null")
                            {
                                Out2 = "'" + Out2 + "'";
                            }

                            //Remove Extra Hour for Night Shift Problem
                            if (In1 != "null" && Out2 != "null")
                            {
                                String temp = In1.Substring(12, 5);
                                String temp2 = Out2.Substring(12, 5);
                                TimeSpan timeSpan = TimeSpan.Parse("23:58:59");
                                // Only the clock times are compared. An out earlier in the day
                                // than the in is taken as an overnight stay, and HourWorked is
                                // rebuilt as the time up to midnight plus the time after it.
                                // Example: in 22:00 and out 06:00 give 01:58:59 + 06:00 + 00:01:01
                                // = 08:00, which is 480 minutes.
                                if (TimeSpan.Parse(temp2) < TimeSpan.Parse(temp))
                                {
                                    TimeSpan time3 = TimeSpan.Parse(temp);
                                    TimeSpan time4 = TimeSpan.Parse(temp2);

                                    if (time4 < time3)
                                    {
                                        timeSpan = timeSpan.Subtract(time3);
                                        TimeSpan diff = timeSpan.Add(time4);
                                        diff = diff.Add(TimeSpan.Parse("00:01:01"));

                                        // diff.Hours ignores whole days, so only the hour and
                                        // minute parts of the rebuilt span count. The result
                                        // replaces any HourWorked computed above.
                                        HourWorked = (diff).Hours * 60 + (diff).Minutes;
                                    }
                                }
                            }

                            // CMinus is added after the WorkHrCalc 1 pair total. At that point it
                            // is still 0, since only the WorkHrCalc 2 branch assigns it.
                            int CMinus = 0;
                            DataTable dtxx = Database.ExecuteTextDataTable(con,
                                           "select * from    mst_shift  where  ShiftCode='" + SqlText(ShiftAttended.Trim()) + "' ");
                            // Both WorkHrCalc branches act on the ShiftAttended shift. A code
                            // missing from mst_shift leaves HourWorked as computed above.
                            if (dtxx.Rows.Count > 0)
                            {
                                // WorkHrCalc 1 replaces HourWorked with the total of punch pairs
                                // inside the window: 1st–2nd, 3rd–4th and so on. Punch1–Punch16
                                // are cleared first so the pairs written below are the only ones
                                // left.
                                if (dtxx.Rows[0]["WorkHrCalc"].ToString().Trim() == "1")
                                {
                                    long tok = 0;

                                    // The punches are ordered by time, so consecutive rows form
                                    // in-out pairs. The window is either the widened one built
                                    // from the shift or the whole-day window of the special codes.
                                    DataTable dtrw = Database.ExecuteTextDataTable(con,
                                          "select punchdatetime  from Tran_MachineRawPunch where cardno ='"
                                         + SqlText(dt.Rows[i]["CardNo"].ToString()) + "' and punchdatetime between '"
                                         + ShiftStartTime.ToString("MMM dd yyyy HH:mm:ss") + "' and '"
                                        + ShiftEndTime.ToString("MMM dd yyyy HH:mm:ss") + "'" +
                                        " Order by  punchdatetime ");

                                    if (dtrw.Rows.Count > 0)
                                    {
                                        String tm = "NULL";

                                        // Nulling all sixteen columns first means that a
                                        // recalculation with fewer punches leaves no stale pairs
                                        // from an earlier run.
                                        Database.ExecuteText(con,
                                            "Update Tran_Attendance Set Punch1=" + tm + ",Punch2=" + tm + " ,Punch3=" + tm + " ,Punch4=" + tm +
                                            ",Punch5=" + tm + " ,Punch6=" + tm + ",Punch7=" + tm + ",Punch8=" + tm +
                                            "  ,Punch9=" + tm + ",Punch10=" + tm + " ,Punch11=" + tm + " ,Punch12=" + tm +
                                            " ,Punch13=" + tm + ",Punch14=" + tm + " ,Punch15=" + tm + " ,Punch16=" + tm +
                                            "        where RowId=" + dt3.Rows[0]["RowId"]);

                                        if (dtrw.Rows.Count >= 2)
                                        {
                                            // cp steps by two and pairs rows cp and cp + 1. With
                                            // an odd count the last punch has no partner and adds
                                            // nothing. Example: 09:00, 13:00, 13:45, 18:00, 18:05
                                            // give 240 + 255 = 495 minutes, and 18:05 is left out.
                                            for (int cp = 0; cp < dtrw.Rows.Count - 1; cp = cp + 2)
                                            {
                                                String maxrest = dtxx.Rows[0]["DuplidatePunchMin"].ToString().Replace(".", ":");

                                                // Only the clock time of each punch is kept. The
                                                // repeat test therefore compares minutes after
                                                // midnight, and a pair across midnight gives a
                                                // negative gap that is never treated as a repeat.
                                                TimeSpan v = TimeSpan.Parse(DateTime.Parse(dtrw.Rows[cp]["punchdatetime"].ToString()).ToString("HH:mm:ss"));
                                                TimeSpan b = TimeSpan.Parse(DateTime.Parse(dtrw.Rows[cp + 1]["punchdatetime"].ToString()).ToString("HH:mm:ss"));

                                                // DuplidatePunchMin is read with its dot turned into
                                                // a colon, as in the earlier duplicate rule, so 0.05
                                                // means five minutes.
                                                TimeSpan maxr = TimeSpan.Parse(maxrest);

                                                int umin1 = maxr.Hours * 60 + maxr.Minutes;
                                                int cinmin = v.Hours * 60 + v.Minutes;
                                                int coutmin = b.Hours * 60 + b.Minutes;

                                                // a punch repeated within the duplicate window is paired with the punch after it
                                                int pairEnd = cp + 1;
                                                // A second punch within DuplidatePunchMin of the
                                                // first is a repeat. The pair is closed with the
                                                // punch after it, and cp skips one extra row.
                                                // Example: 09:00, 09:02, 13:00 with a 5-minute
                                                // window pairs 09:00 with 13:00, which is 240
                                                // minutes.
                                                if ((coutmin - cinmin) < umin1 && (coutmin - cinmin) > 0 && cp + 2 < dtrw.Rows.Count)
                                                {
                                                    pairEnd = cp + 2;
                                                }

                                                // Pair minutes use the full date and time, so an
                                                // overnight pair such as 22:00 to 06:00 still adds
                                                // 480.
                                                string pairStart = DateTime.Parse(dtrw.Rows[cp]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                                                string pairStop = DateTime.Parse(dtrw.Rows[pairEnd]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");

                                                tok = tok + DateAndTime.DateDiff(DateInterval.Minute, DateTime.Parse(pairStart), DateTime.Parse(pairStop), FirstDayOfWeek.System, FirstWeekOfYear.System);

                                                // Pairs are written to Punch columns only while cp ≤
                                                // 14, which fills at most Punch1–Punch16.
                                                if (cp % 2 == 0 && cp <= 14)
                                                {
                                                    // After a skipped repeat, cp becomes odd, so later
                                                    // pairs add to tok but are not written. Example:
                                                    // 09:00, 09:02, 13:00, 14:00, 18:00 write Punch1
                                                    // 09:00 and Punch2 13:00, while 14:00–18:00 only
                                                    // counts toward tok, for 480 in all.
                                                    Database.ExecuteText(con,
                                                        "Update Tran_Attendance Set Punch" + (cp + 1) + "='" + pairStart + "', Punch" + (cp + 2) + "='" + pairStop + "' where   RowId=" + dt3.Rows[0]["RowId"]);
                                                }

                                                if (pairEnd == cp + 2)
                                                {
                                                    cp = cp + 1;
                                                }
                                            }
                                        }

                                        if (dtrw.Rows.Count == 1)
                                        {
                                            // A lone punch is stored in Punch1 and adds no worked
                                            // time, so tok stays 0.
                                            Database.ExecuteText(con,
                                       "Update Tran_Attendance Set Punch1='" + DateTime.Parse(dtrw.Rows[0]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") + "' where   RowId=" + dt3.Rows[0]["RowId"]);
                                        }
                                    }

                                    // This runs even when no punches were found, so HourWorked
                                    // then becomes 0.
                                    HourWorked = tok;

                                    HourWorked = HourWorked + CMinus;
                                }

                                // WorkHrCalc 2 deducts the scheduled lunch from worked time, but
                                // only when the worked time exceeds it. Example: 540 worked with a
                                // 13:00–14:00 lunch gives 480.
                                if (dtxx.Rows[0]["WorkHrCalc"].ToString().Trim() == "2")
                                {
                                    // These offsets assume quoted lunch literals. If
                                    // Lunch1ShiftBegun is still the bare null, Substring(12, 5)
                                    // throws and the outer catch ends the whole run.
                                    TimeSpan lunchStart = TimeSpan.Parse(Lunch1ShiftBegun.Substring(12, 5));
                                    TimeSpan lunchEnd = TimeSpan.Parse(Lunch1ShiftEnd.Substring(12, 5));
                                    // A lunch that crosses midnight gives a negative TimeSpan and
                                    // a CMinus of 0 or less, so no deduction is made.
                                    CMinus = (lunchEnd.Subtract(lunchStart)).Hours * 60 + (lunchEnd.Subtract(lunchStart)).Minutes;
                                    if (HourWorked > CMinus && CMinus > 0)
                                    {
                                        HourWorked = HourWorked - CMinus;
                                    }
                                }
                            }

                            // Late arrival is worked out again from the office-time policy on
                            // HH:mm alone. The full late minutes are kept only once they pass the
                            // LateHour grace; otherwise they are zeroed. Example: shift 09:00, in
                            // 09:20, grace 00:15 gives 20, while in 09:10 gives 0.
                            if (In1 != "null")
                            {
                                // The policy is reached through the employee code, and only the
                                // first matching row is read.
                                DataTable dtLate = Database.ExecuteTextDataTable(con,
                                    "Select *  from dbo.Mst_EmpOfficeTime  where OTImePoliceId in(Select  OTImePoliceId from dbo.mst_employee  Where empcode= '" + SqlText(dt.Rows[i]["Empcode"].ToString()) + "')");
                                if (dtLate.Rows.Count > 0)
                                {
                                    try
                                    {
                                        string shiftIn = OShiftStartTime.Substring(12, 5);
                                        string punchIn = In1.Substring(12, 5);
                                        string lateHour = dtLate.Rows[0]["LateHour"].ToString().Replace(".", ":");
                                        string earlyHour = dtLate.Rows[0]["EarlyHour"].ToString().Replace(".", ":");
                                        // These parse calls only check the stored values; a
                                        // malformed one jumps to the empty catch and keeps the
                                        // earlier LateA.
                                        TimeSpan.Parse(lateHour);
                                        TimeSpan.Parse(earlyHour);

                                        // When the in punch is at or before the shift start, LateA
                                        // is not recomputed here. It keeps the value from the
                                        // rules above, which still faces the grace test below.
                                        if (TimeSpan.Parse(punchIn) > TimeSpan.Parse(shiftIn))
                                        {
                                            LateA = (TimeSpan.Parse(punchIn).Subtract(TimeSpan.Parse(shiftIn))).Hours * 60
                                                + (TimeSpan.Parse(punchIn).Subtract(TimeSpan.Parse(shiftIn))).Minutes;
                                        }

                                        // Only HH:mm is compared. Example: shift 22:00 and an in
                                        // at 22:25 with a 00:15 grace keep LateA at 25, while an
                                        // in at 22:10 sets it to 0.
                                        if (Convert.ToInt32(LateA) > Convert.ToInt32(TimeSpan.Parse(lateHour).Minutes) + TimeSpan.Parse(lateHour).Hours * 60)
                                        {
                                            LateA = (TimeSpan.Parse(punchIn).Subtract(TimeSpan.Parse(shiftIn))).Hours * 60
                                                + (TimeSpan.Parse(punchIn).Subtract(TimeSpan.Parse(shiftIn))).Minutes;
                                        }
                                        else
                                        {
                                            LateA = 0;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            // Early departure already worked out above is kept only when it
                            // exceeds the EarlyHour grace. It is then replaced by shift end minus
                            // out on HH:mm. Otherwise it is zeroed.
                            if (Out2 != "null" && ShiftAttended != "OFF")
                            {
                                DataTable dtEarly = Database.ExecuteTextDataTable(con,
                                    "Select *  from dbo.Mst_EmpOfficeTime  where OTImePoliceId in(Select  OTImePoliceId from dbo.mst_employee  Where empcode= '" + SqlText(dt.Rows[i]["Empcode"].ToString()) + "')");
                                if (dtEarly.Rows.Count > 0)
                                {
                                    try
                                    {
                                        string shiftOut = OShiftEndTime.Substring(12, 5);
                                        string punchOut = Out2.Substring(12, 5);
                                        string lateHour = dtEarly.Rows[0]["LateHour"].ToString().Replace(".", ":");
                                        string earlyHour = dtEarly.Rows[0]["EarlyHour"].ToString().Replace(".", ":");
                                        TimeSpan.Parse(lateHour);
                                        TimeSpan.Parse(earlyHour);
                                        TimeSpan.Parse(punchOut);
                                        TimeSpan.Parse(shiftOut);

                                        // The test uses the EarlyD figured above, which a half day
                                        // has already set to 0. The replacement value comes from
                                        // clock times only. Example: EarlyD 30, grace 00:15, shift
                                        // end 18:00 and out 17:30 keep 30.
                                        if (Convert.ToInt32(EarlyD) > Convert.ToInt32(TimeSpan.Parse(earlyHour).Minutes + TimeSpan.Parse(earlyHour).Hours * 60))
                                        {
                                            EarlyD = (TimeSpan.Parse(shiftOut).Subtract(TimeSpan.Parse(punchOut))).Hours * 60
                                                + (TimeSpan.Parse(shiftOut).Subtract(TimeSpan.Parse(punchOut))).Minutes;
                                        }
                                        else
                                        {
                                            EarlyD = 0;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            // The duration thresholds override the status set so far, in this
                            // order: P, then P/2, then A. A later matching rule wins. Example:
                            // present 8:00, half 4:00, absent 2:00 gives P/2 for 300 minutes and A
                            // for 100. Exactly 480 also ends as P/2, because the second test uses
                            // ≤.
                            DataTable dtDur = Database.ExecuteTextDataTable(con,
                                " Select *  from dbo.Mst_EmpOfficeTime  where OTImePoliceId  in(Select  OTImePoliceId from dbo.mst_employee  Where empcode= '" + SqlText(dt.Rows[i]["Empcode"].ToString()) + "')");
                            if (dtDur.Rows.Count > 0)
                            {
                                try
                                {
                                    string presentDuration = dtDur.Rows[0]["PresentDuration"].ToString();
                                    string halfDayWork = dtDur.Rows[0]["HalfDayWorkHour"].ToString();
                                    string halfDayAbsent = dtDur.Rows[0]["HalfDayAbsentHour"].ToString();
                                    halfDayWork = halfDayWork.Replace(".", ":");
                                    halfDayAbsent = halfDayAbsent.Replace(".", ":");
                                    presentDuration = presentDuration.Replace(".", ":");

                                    // Stored values such as 4.00 become 4:00 and then 240 minutes.
                                    // A missing or malformed value throws into the empty catch and
                                    // leaves the status from the earlier rules.
                                    TimeSpan halfSpan = TimeSpan.Parse(halfDayWork);
                                    int absentMin = 0;
                                    TimeSpan absentSpan = TimeSpan.Parse(halfDayAbsent);
                                    absentMin = absentSpan.Hours * 60 + absentSpan.Minutes;
                                    int halfMin = halfSpan.Hours * 60 + halfSpan.Minutes;
                                    TimeSpan presentSpan = TimeSpan.Parse(presentDuration);
                                    int presentMin = presentSpan.Hours * 60 + presentSpan.Minutes;

                                    // Example: a present duration of 08:00 with 490 minutes worked
                                    // gives P.
                                    if (HourWorked >= presentMin && ShiftAttended != "OFF")
                                    {
                                        status = "P";
                                        present_val = 1;
                                        absent_val = 0;
                                    }

                                    // Example: present 08:00, half 04:00 and 420 minutes worked
                                    // give P/2. A HalfDayWorkHour of 00:00 turns this rule off.
                                    if (HourWorked < presentMin && presentMin > halfMin && halfMin > 0 && ShiftAttended != "OFF")
                                    {
                                        status = "P/2";
                                        present_val = 0.5;
                                        absent_val = 0.5;
                                    }

                                    // Example: a HalfDayAbsentHour of 02:00 with 100 minutes
                                    // worked gives A, overriding any P/2 set just above.
                                    if (HourWorked < absentMin && ShiftAttended != "OFF")
                                    {
                                        status = "A";
                                        present_val = 0;
                                        absent_val = 1;
                                    }

                                    if (status == "A")
                                    {
                                        LeaveCode = "";
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // An in without an out on a working shift is flagged as a missed punch
                            // whatever status was set above.
                            if (In1 != "null" && Out2 == "null" && ShiftAttended != "OFF")
                            {
                                // This remark is spelt Miss Punch, unlike the Mis Punch set by the
                                // window logic. Later rules may still replace it.
                                LeaveCode = "Miss Punch";
                            }

                            // No punch at all on a working shift is absent, regardless of earlier
                            // rules.
                            if (In1 == "null" && Out2 == "null" && ShiftAttended != "OFF")
                            {
                                status = "A";
                                present_val = 0;
                                absent_val = 1;
                                LeaveCode = "";
                            }

                            // On a week-off worked day every worked minute becomes overtime, and
                            // the day itself is not counted present.
                            if (status == "POW")
                            {
                                // The gross HourWorked becomes overtime here. The final OFF rule
                                // later assigns it again, together with OsHrs.
                                otHrs = HourWorked;
                                present_val = 0;
                                absent_val = 1;
                            }

                            try
                            {
                                // The drop is wrapped so that a missing table, or any other error,
                                // does not stop the day.
                                Database.ExecuteTextDataTable(con, "Drop table dbo.Mst_LeaveApplication1");
                            }
                            catch (Exception)
                            {
                            }

                            // int.Parse needs the stored Empid to be integer text. A failure ends
                            // the run through the outer catch.
                            int empId = int.Parse(dt3.Rows[0]["Empid"].ToString());
                            string officeDate = Convert.ToDateTime(dt3.Rows[0]["dateoffice"]).ToString("MM/dd/yyyy"); // the culture's ToString() need not give MM/dd/yyyy

                            // An approved leave covering this date and lying within one year is
                            // looked up. officeDate is taken as MM/dd/yyyy, since characters 6–9
                            // are read as the year. Only the first matching application is used.
                            DataTable dtLeave = Database.ExecuteTextDataTable(con,
                                "select * from  Mst_LeaveApplication Where convert(char(10),fromDate,101) <='" + officeDate +
                                "' and  convert(char(10),todate ,101)>='" + officeDate +
                                "' and ApprovedStatus='Approved' and   year(fromDate)=" + officeDate.Substring(6, 4) +
                                "  and  year(todate)=" + officeDate.Substring(6, 4) +
                                "  ANd Empid=" + empId);

                            // Only the first approved application is read. Both dates must fall in
                            // the office date's year, so an application spanning a year change
                            // does not match.
                            if (dtLeave.Rows.Count > 0)
                            {
                                DataTable dtLeaveType = Database.ExecuteTextDataTable(con,
                                    "select * from Mst_LeaveType  where LeavetypeID='" + SqlText(dtLeave.Rows[0]["LeaveID"].ToString()) + "'");
                                if (dtLeaveType.Rows.Count > 0)
                                {
                                    // WeekOff is compared with the text True, which is how a bit
                                    // column set to 1 renders through ToString.
                                    if (dtLeaveType.Rows[0]["WeekOff"].ToString() == "True")
                                    {
                                        leaveWeekOff = 1;
                                    }
                                    else
                                    {
                                        leaveWeekOff = 0;
                                    }

                                    // outDuty is set only by this check. It is cleared after the
                                    // policy step and again at the end of the date.
                                    if (dtLeaveType.Rows[0]["LTypeCode"].ToString().Trim() == "OD")
                                    {
                                        outDuty = 1;
                                    }

                                    // Without an in punch, a paid leave counts the day present and
                                    // an unpaid one absent; either way leaveValue is 1. A Half Day
                                    // application then sets leaveValue to 0.5 and absent. With an
                                    // in punch, only a half-day leave is recorded, alongside the
                                    // worked status.
                                    if (In1 == "null")
                                    {
                                        if (dtLeaveType.Rows[0]["Paid"].ToString() == "True")
                                        {
                                            // A paid leave on an unpunched day first counts as
                                            // present. The full-leave rule further down clears
                                            // present and absent again, leaving leaveValue 1 as
                                            // the only credit.
                                            absent_val = 0;
                                            present_val = 1;
                                            leaveValue = 1;
                                        }
                                        else
                                        {
                                            absent_val = 1;
                                            present_val = 0;
                                            leaveValue = 1;
                                        }
                                        // The status becomes the leave type code itself, for
                                        // example CL, and LeaveCode takes the type's descriptive
                                        // name for the remark.
                                        status = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                        leaveCode = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                        LeaveCode = dtLeaveType.Rows[0]["LTypeName"].ToString();
                                        OLeaveCode = dtLeaveType.Rows[0]["LTypeCode"].ToString();

                                        // A Half Day application on an unpunched day is saved as
                                        // absent with leave 0.5, whether the type is paid or not.
                                        if (dtLeave.Rows[0]["Dur2"].ToString().Trim() == "Half Day")
                                        {
                                            absent_val = 1;
                                            present_val = 0;
                                            leaveValue = 0.5;
                                            status = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                            leaveCode = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                            LeaveCode = dtLeaveType.Rows[0]["LTypeName"].ToString();
                                            OLeaveCode = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                        }
                                    }
                                    else if (dtLeave.Rows[0]["Dur2"].ToString().Trim() == "Half Day")
                                    {
                                        // With an in punch, present and absent stay as the
                                        // duration rules set them, and only the half leave is
                                        // added.
                                        leaveValue = 0.5;
                                        leaveCode = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                        status = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                        LeaveCode = dtLeaveType.Rows[0]["LTypeName"].ToString();
                                        OLeaveCode = dtLeaveType.Rows[0]["LTypeCode"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                leaveValue = 0;
                                leaveCode = "";
                            }

                            // isnull supplies 0 and 00:00 when the lunch-as-OT columns are empty.
                            DataTable dtv = Database.ExecuteTextDataTable(con,
                                "select HalfDayWorkHour,isnull(EnableShowLunchAsOt,0) as EnableShowLunchAsOt , isnull(ShowLunchAsOtTime,'00:00') as ShowLunchAsOtTime from  dbo.mst_employee e" +
                                "  , dbo.Mst_EmpOfficeTime t where e.OtimePoliceId=t.OtimePoliceId and   empid=" + dt.Rows[i]["EMpid"].ToString());

                            // On a present day overtime is dropped unless lunch-as-OT is enabled
                            // and the overtime reaches ShowLunchAsOtTime. Example: a 00:30
                            // threshold keeps 45 minutes and drops 20.
                            if (dtv.Rows.Count > 0 && status == "P")
                            {
                                if (dtv.Rows[0]["EnableShowLunchAsOt"].ToString() == "True")
                                {
                                    // With the default 00:00 the threshold is 0, so any overtime
                                    // survives when the feature is enabled.
                                    int minshow = (TimeSpan.Parse(dtv.Rows[0]["ShowLunchAsOtTime"].ToString())).Hours * 60 + (TimeSpan.Parse(dtv.Rows[0]["ShowLunchAsOtTime"].ToString())).Minutes;

                                    if (otHrs < minshow)
                                    {
                                        otHrs = 0;
                                    }
                                }
                                else
                                {
                                    // On a P day with lunch-as-OT disabled, overtime is cleared.
                                    // Overtime from the formulas is kept only when status is
                                    // something other than P at this point.
                                    otHrs = 0;
                                }
                            }

                            // IsManual is the MAX over the window's punches, so one manual punch
                            // marks the whole day.
                            if (remarks == "Y")
                            {
                                LeaveCode = "Manual Punch";
                            }

                            if (status == "A")
                            {
                                absent_val = 1;
                                present_val = 0;
                                wo_val = 0;
                            }

                            // Holiday and full-day leave override the present and absent counts
                            // set above.
                            if (holiday_val == 1)
                            {
                                LeaveCode = "Holiday";
                                status = "HLD";
                                absent_val = 0;
                                present_val = 0;
                            }

                            if (leaveValue == 1)
                            {
                                absent_val = 0;
                                present_val = 0;
                            }

                            // The single-punch rule reads AbsentonSinglePunch from the
                            // ShiftAttended shift. An unknown code skips both branches and leaves
                            // the status unchanged.
                            DataTable dt1X = Database.ExecuteTextDataTable(con,
                                               "select * from    mst_shift  where  ShiftCode='" + SqlText(ShiftAttended.Trim()) + "' ");

                            if (dt1X.Rows.Count > 0)
                            {
                                // With AbsentonSinglePunch set to 1, an in without an out makes
                                // the day absent. Otherwise the same case counts present with a
                                // missed-punch remark.
                                if ((dt1X.Rows[0]["AbsentonSinglePunch"].ToString() == "1") && ShiftAttended != "OFF" && !Isholiday)
                                {
                                    if (In1 != "null" && Out2 == "null")
                                    {
                                        status = "A";
                                        present_val = 0;
                                        absent_val = 1;
                                        LeaveCode = "Due to Miss Punch";
                                    }
                                }
                                else
                                {
                                    if (In1 != "null" && Out2 == "null" && ShiftAttended != "OFF")
                                    {
                                        status = "P";
                                        present_val = 1;
                                        absent_val = 0;
                                        LeaveCode = "Miss Punch";
                                    }
                                }
                            }

                            // A week-off shift wins over every rule above. All worked minutes
                            // become both overstay and overtime, and the day is POW when punched.
                            if (ShiftAttended.Trim() == "OFF")
                            {
                                LateA = 0;
                                EarlyD = 0;
                                absent_val = 0;
                                present_val = 0;
                                wo_val = 1;
                                OsHrs = HourWorked;
                                otHrs = HourWorked;
                                status = "WO";
                                LeaveCode = "Week OFF";
                                if (In1 != "null")
                                {
                                    status = "POW";
                                }
                            }

                            if (Isholiday && ShiftAttended.Trim() != "OFF")
                            {
                                holiday_val = 1;
                                LateA = 0;
                                EarlyD = 0;
                                absent_val = 0;
                                present_val = 0;
                                status = "HLD";
                                if (In1 != "null")
                                {
                                    status = "POH";
                                    if (Out2 != "null")
                                    {
                                        OsHrs = HourWorked;
                                        otHrs = HourWorked;
                                        status = "POH";
                                        LeaveCode = "Holiday";
                                    }
                                }
                            }

                            Isholiday = false;

                            // An out-duty leave overrides the statuses set so far and clears late
                            // and early figures. The week-off rules further down can still replace
                            // it.
                            if (outDuty == 1)
                            {
                                LeaveCode = "Out Duty";
                                status = "OD";
                                present_val = 1;
                                absent_val = 0;
                                leaveValue = 0;
                                LateA = 0;
                                EarlyD = 0;
                            }

                            // Unlike the lookups above, this one uses the policy id taken from row
                            // 0 of dt.
                            DataTable dtPolicy = Database.ExecuteTextDataTable(con,
                                "Select * from Mst_EmpOfficeTime Where OTimePoliceId=" + dt.Rows[0]["OTimePoliceID"].ToString());
                            // Late arrival is tested before early departure, and only one of them
                            // can apply. Policy value 1 turns the day into a half day and 2 into
                            // absent; other values leave the status as it is. A missing or
                            // malformed policy value falls into the empty catch.
                            if (dt.Rows.Count > 0 && ShiftAttended != "OFF")
                            {
                                try
                                {
                                    long lateLimit = 0;
                                    long earlyLimit = 0;
                                    // LateArrival and EarlyDept are parsed as stored, without the
                                    // dot-to-colon swap used for the other policy times.
                                    TimeSpan lateArrival = TimeSpan.Parse(dtPolicy.Rows[0]["LateArrival"].ToString());
                                    TimeSpan earlyDept = TimeSpan.Parse(dtPolicy.Rows[0]["EarlyDept"].ToString());
                                    lateLimit = lateArrival.Hours * 60 + lateArrival.Minutes;
                                    // Example: a stored 00:30 gives a limit of 30 minutes.
                                    earlyLimit = earlyDept.Hours * 60 + earlyDept.Minutes;

                                    // Example: a LateArrival limit of 00:30 and 45 minutes late
                                    // with Showforlate 1 turn the day into P/2 with the remark Due
                                    // to late Arrival.
                                    if (LateA > lateLimit)
                                    {
                                        if (dtPolicy.Rows[0]["Showforlate"].ToString().Trim() == "1" && ShiftAttended != "OFF" && !Isholiday)
                                        {
                                            present_val = 0.5;
                                            absent_val = 0.5;
                                            status = "P/2";
                                            LeaveCode = "Due to late Arrival";
                                        }
                                        else if (dtPolicy.Rows[0]["Showforlate"].ToString().Trim() == "2" && ShiftAttended != "OFF" && !Isholiday)
                                        {
                                            present_val = 0;
                                            absent_val = 1;
                                            status = "A";
                                            LeaveCode = "Due to late Arrival";
                                        }
                                    }
                                    else if (EarlyD > earlyLimit)
                                    {
                                        if (dtPolicy.Rows[0]["Showforealry"].ToString().Trim() == "1" && ShiftAttended != "OFF" && !Isholiday)
                                        {
                                            present_val = 0.5;
                                            absent_val = 0.5;
                                            status = "P/2";
                                            LeaveCode = "Due to Ealry Dept";
                                        }
                                        else if (dtPolicy.Rows[0]["Showforealry"].ToString().Trim() == "2" && ShiftAttended != "OFF" && !Isholiday)
                                        {
                                            present_val = 0;
                                            absent_val = 1;
                                            status = "A";
                                            LeaveCode = "Due to Ealry Dept";
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }

                            outDuty = 0;

                            dt3.Rows[0]["Sms1"].ToString();
                            dt3.Rows[0]["Sms2"].ToString();

                            try
                            {
                                // Only the first Sms_Api row configures alerts. Everything in this
                                // block sits inside the try, so an alert failure is swallowed and
                                // the day is still saved.
                                DataTable dtSms = Database.ExecuteTextDataTable(con, "Select * from  Sms_Api");
                                if (dtSms.Rows.Count > 0)
                                {
                                    // Active 1 sends alerts by SMS and 2 by e-mail. The template
                                    // placeholders SID, UID, PWD, MSG and MNO are replaced in the
                                    // API string. Name#, Date# and Time# are replaced in the
                                    // message.
                                    if (dtSms.Rows[0]["Active"].ToString().Trim() == "1" || dtSms.Rows[0]["Active"].ToString().Trim() == "2")
                                    {
                                        try
                                        {
                                            if (In1 != "null")
                                            {
                                                // A late alert needs LateA above 0 after every rule
                                                // so far, the LateStat switch on, and both the row's
                                                // latesms1 and Sms3 flags at 0.
                                                if (dt3.Rows[0]["latesms1"].ToString() == "0" && dtSms.Rows[0]["LateStat"].ToString() == "1" && LateA > 0 && dt3.Rows[0]["Sms3"].ToString() == "0")
                                                {
                                                    // The API string is a template. Its placeholder
                                                    // words are replaced in turn, and the message is
                                                    // inserted just before the phone number.
                                                    string smsUrl = dtSms.Rows[0]["S_Api"].ToString().Trim();
                                                    smsUrl = smsUrl.Replace("SID", dtSms.Rows[0]["SenderID"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("UID", dtSms.Rows[0]["uname"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("PWD", dtSms.Rows[0]["pwd"].ToString().Trim());
                                                    string smsText = dtSms.Rows[0]["Latesms"].ToString().Trim();
                                                    smsText = smsText.Replace("Name#", " " + dt.Rows[i]["Empname"].ToString());
                                                    // In1 is quoted here, so characters 1–10 are the
                                                    // date and 12–16 the time.
                                                    smsText = smsText.Replace("Date#", " " + In1.Substring(1, 10));
                                                    smsText = smsText.Replace("Time#", " " + In1.Substring(12, 5));
                                                    smsUrl = smsUrl.Replace("MSG", smsText);
                                                    smsUrl = smsUrl.Replace("MNO", dt.Rows[i]["PhoneNo"].ToString());

                                                    // Active 1 sends an SMS through the template URL.
                                                    // The other accepted value, 2, sends an e-mail
                                                    // instead when the address is longer than three
                                                    // characters.
                                                    if (dtSms.Rows[0]["Active"].ToString().Trim() == "1")
                                                    {
                                                        // Only phone numbers longer than nine characters
                                                        // receive an SMS.
                                                        if (dt.Rows[i]["PhoneNo"].ToString().Length > 9)
                                                        {
                                                            SendSms.Late_Sms(smsUrl, "", dt3.Rows[0]["RowId"].ToString(), con, smsText);
                                                            // The in-memory flag set here stops the in-time SMS
                                                            // below from also going out for this row in the same
                                                            // pass.
                                                            dt3.Rows[0]["latesms1"] = "1";
                                                        }
                                                    }
                                                    else if (dt.Rows[i]["EmailAddress"].ToString().Trim().Length > 3)
                                                    {
                                                        // For e-mail the sent flag is stored before sending,
                                                        // so a failed send is not retried on the next run.
                                                        Database.ExecuteText(con, "update Tran_Attendance Set latesms1=1 WHere RowId=" + dt3.Rows[0]["RowId"].ToString());
                                                        SendEmail mail = new SendEmail();
                                                        mail.sendmail(dt.Rows[i]["EmailAddress"].ToString().Trim(), smsText, "In Attendance Of : " + dt.Rows[i]["Empname"].ToString());
                                                        mail.Dispose();
                                                    }
                                                }

                                                // The in alert's SMS is suppressed when a late alert
                                                // was flagged for this row, but its e-mail path does
                                                // not check latesms1.
                                                if (dt3.Rows[0]["Sms1"].ToString() == "0" && dtSms.Rows[0]["inStat"].ToString() == "1" && dt3.Rows[0]["Sms3"].ToString() == "0")
                                                {
                                                    string smsUrl = dtSms.Rows[0]["S_Api"].ToString().Trim();
                                                    smsUrl = smsUrl.Replace("SID", dtSms.Rows[0]["SenderID"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("UID", dtSms.Rows[0]["uname"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("PWD", dtSms.Rows[0]["pwd"].ToString().Trim());
                                                    string smsText = dtSms.Rows[0]["InSms"].ToString().Trim();
                                                    smsText = smsText.Replace("Name#", " " + dt.Rows[i]["Empname"].ToString());
                                                    smsText = smsText.Replace("Date#", " " + In1.Substring(1, 10));
                                                    smsText = smsText.Replace("Time#", " " + In1.Substring(12, 5));
                                                    smsUrl = smsUrl.Replace("MSG", smsText);
                                                    smsUrl = smsUrl.Replace("MNO", dt.Rows[i]["PhoneNo"].ToString());

                                                    if (dtSms.Rows[0]["Active"].ToString().Trim() == "1")
                                                    {
                                                        if (dt.Rows[i]["PhoneNo"].ToString().Length > 9 && dt3.Rows[0]["latesms1"].ToString() == "0")
                                                        {
                                                            SendSms.Present_inSms(smsUrl, "", dt3.Rows[0]["RowId"].ToString(), con, smsText);
                                                        }
                                                    }
                                                    else if (dt.Rows[i]["EmailAddress"].ToString().Trim().Length > 3)
                                                    {
                                                        Database.ExecuteText(con, "update Tran_Attendance Set Sms1=1 WHere RowId=" + dt3.Rows[0]["RowId"].ToString());
                                                        SendEmail mail = new SendEmail();
                                                        mail.sendmail(dt.Rows[i]["EmailAddress"].ToString().Trim(), smsText, "In Attendance Of : " + dt.Rows[i]["Empname"].ToString());
                                                        mail.Dispose();
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }

                                        try
                                        {
                                            if (Out2 != "null")
                                            {
                                                // The andriodstate path checks none of the Sms2,
                                                // OutStat or Sms3 flags. It sends on every
                                                // calculation of a day that has an out punch and a
                                                // long enough phone number.
                                                if (dtSms.Rows[0]["andriodstate"].ToString() == "1")
                                                {
                                                    string smsUrl = "";
                                                    string smsText = "";
                                                    // The count covers the whole calendar date, not the
                                                    // shift window.
                                                    DataTable dtDayPunch = Database.ExecuteTextDataTable(con,
                                                        "Select * from  Tran_MachineRawPunch Where cardno='" + SqlText(dt.Rows[i]["cardno"].ToString()) +
                                                        "' and convert(char(10),punchdatetime,112)= '" + MDate.ToString("yyyyMMdd") + "'");

                                                    // On the mobile-app path an even number of punches
                                                    // for the day means the last one was an exit, so the
                                                    // out text is sent; an odd number sends the in text.
                                                    if (dtDayPunch.Rows.Count % 2 == 0)
                                                    {
                                                        smsUrl = dtSms.Rows[0]["S_Api"].ToString().Trim();
                                                        smsText = dtSms.Rows[0]["OutSms"].ToString().Trim();
                                                    }
                                                    else
                                                    {
                                                        smsText = dtSms.Rows[0]["InSms"].ToString().Trim();
                                                        smsUrl = dtSms.Rows[0]["S_Api"].ToString().Trim();
                                                    }
                                                    smsUrl = smsUrl.Replace("SID", dtSms.Rows[0]["SenderID"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("UID", dtSms.Rows[0]["uname"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("PWD", dtSms.Rows[0]["pwd"].ToString().Trim());
                                                    smsText = smsText.Replace("Name#", " " + dt.Rows[i]["Empname"].ToString());
                                                    // Out2 is quoted here as well, so characters 1–10
                                                    // are the date and 12–16 the time.
                                                    smsText = smsText.Replace("Date#", " " + Out2.Substring(1, 10));
                                                    smsText = smsText.Replace("Time#", " " + Out2.Substring(12, 5));
                                                    smsUrl = smsUrl.Replace("MSG", smsText);
                                                    smsUrl = smsUrl.Replace("MNO", dt.Rows[i]["PhoneNo"].ToString());

                                                    if (dt.Rows[i]["PhoneNo"].ToString().Length > 9)
                                                    {
                                                        SendSms.Present_OutSms(smsUrl, "", dt3.Rows[0]["RowId"].ToString(), con, smsText);
                                                    }
                                                }
                                                else if (dt3.Rows[0]["Sms2"].ToString() == "0" && dtSms.Rows[0]["OutStat"].ToString() == "1" && dt3.Rows[0]["Sms3"].ToString() == "0")
                                                {
                                                    string smsUrl = dtSms.Rows[0]["S_Api"].ToString().Trim();
                                                    smsUrl = smsUrl.Replace("SID", dtSms.Rows[0]["SenderID"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("UID", dtSms.Rows[0]["uname"].ToString().Trim());
                                                    smsUrl = smsUrl.Replace("PWD", dtSms.Rows[0]["pwd"].ToString().Trim());
                                                    string smsText = dtSms.Rows[0]["OutSms"].ToString().Trim();
                                                    smsText = smsText.Replace("Name#", " " + dt.Rows[i]["Empname"].ToString());
                                                    smsText = smsText.Replace("Date#", " " + Out2.Substring(1, 10));
                                                    smsText = smsText.Replace("Time#", " " + Out2.Substring(12, 5));
                                                    smsUrl = smsUrl.Replace("MSG", smsText);
                                                    smsUrl = smsUrl.Replace("MNO", dt.Rows[i]["PhoneNo"].ToString());

                                                    if (dtSms.Rows[0]["Active"].ToString().Trim() == "1")
                                                    {
                                                        if (dt.Rows[i]["PhoneNo"].ToString().Length > 9)
                                                        {
                                                            SendSms.Present_OutSms(smsUrl, "", dt3.Rows[0]["RowId"].ToString(), con, smsText);
                                                        }
                                                    }
                                                    else if (dt.Rows[i]["EmailAddress"].ToString().Trim().Length > 3)
                                                    {
                                                        Database.ExecuteText(con, "update Tran_Attendance Set Sms2=1 WHere RowId=" + dt3.Rows[0]["RowId"].ToString());
                                                        SendEmail mail = new SendEmail();
                                                        mail.sendmail(dt.Rows[i]["EmailAddress"].ToString().Trim(), smsText, "Out Attendance Of : " + dt.Rows[i]["Empname"].ToString());
                                                        mail.Dispose();
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                if (In1 != "null")
                                {
                                    // Notification rows are inserted once per card and punch time.
                                    // inPunch is already a quoted literal, so it drops straight
                                    // into the SQL.
                                    DataTable dtMail = Database.ExecuteTextDataTable(con, "Select * from  mail_confi Where ActiveState=1");
                                    // In-punch notifications depend on an active mail_confi row.
                                    if (dtMail.Rows.Count > 0)
                                    {
                                        // Substring(1, 16) skips the leading quote and keeps
                                        // yyyy-MM-dd HH:mm. The name and card number come from row
                                        // 0 of dt.
                                        string inMessage = dt.Rows[0]["empname"].ToString() + " In  At : " + In1.Substring(1, 16);
                                        string inPunch = In1;
                                        DataTable dtInNotify = Database.ExecuteTextDataTable(con,
                                            "select  * from Notification  Where cardno='" + SqlText(dt.Rows[0]["CardNo"].ToString()) + "'  And  Punchdatetime=" + inPunch);
                                        if (dtInNotify.Rows.Count <= 0)
                                        {
                                            Database.ExecuteText(con,
                                                "Insert into Notification(Msg,Status,Punchdatetime,cardno) values('" + inMessage.Replace("'", "''") +
                                                "',0," + inPunch + ",'" + SqlText(dt.Rows[0]["CardNo"].ToString()) + "') ");
                                        }
                                    }

                                    // The out notification sits outside the mail_confi check. It
                                    // is inserted whenever both punches exist, whatever the mail
                                    // settings.
                                    if (Out2 != "null")
                                    {
                                        string outMessage = dt.Rows[0]["empname"].ToString() + " Out At : " + Out2.Substring(1, 16);
                                        string outPunch = Out2;
                                        // The existing-row check compares the quoted Out2 literal
                                        // with Punchdatetime, so recalculating the same day does
                                        // not add a second row for the same punch.
                                        DataTable dtOutNotify = Database.ExecuteTextDataTable(con,
                                            "select  * from Notification  Where cardno='" + SqlText(dt.Rows[0]["CardNo"].ToString()) + "'  And  Punchdatetime=" + outPunch);
                                        if (dtOutNotify.Rows.Count <= 0)
                                        {
                                            Database.ExecuteText(con,
                                                "Insert into Notification(Msg,Status,Punchdatetime,cardno) values('" + outMessage.Replace("'", "''") +
                                                "',0," + outPunch + ",'" + SqlText(dt.Rows[0]["CardNo"].ToString()) + "') ");
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                // A stored shift of OFF on the row wins over any shift picked for
                                // this run. The week-off rules below then apply.
                                if (dt3.Rows[0]["shift"].ToString().Trim() == "OFF")
                                {
                                    ShiftAttended = dt3.Rows[0]["shift"].ToString();
                                }
                            }
                            catch (Exception)
                            {
                            }

                            // This repeats the week-off override after the alert code. A stored
                            // OFF shift again clears late, early and absent values and books all
                            // worked minutes as overtime and overstay.
                            if (ShiftAttended.Trim() == "OFF")
                            {
                                LateA = 0;
                                EarlyD = 0;
                                absent_val = 0;
                                present_val = 0;
                                wo_val = 1;
                                OsHrs = HourWorked;
                                otHrs = HourWorked;
                                status = "WO";
                                LeaveCode = "Week OFF";
                                if (In1 != "null")
                                {
                                    status = "POW";
                                }
                            }

                            // A week-off is granted only when present plus leave values over this
                            // date and the six days before reach MinPresentForWO. Example: a
                            // minimum of 4 with 3.5 credited makes the day absent. Those rows hold
                            // their previously stored values, so processing order across dates
                            // affects the result.
                            if (ShiftAttended.Trim() == "OFF")
                            {
                                // MinPresentForWO must parse as a decimal. An empty value throws
                                // and ends the run through the outer catch.
                                decimal minPresent = decimal.Parse(dt.Rows[i]["MinPresentForWO"].ToString().Trim());
                                Convert.ToInt32(minPresent);
                                // weekEnd is MDate at midnight. The window covers it and the six
                                // days before, seven dates in all.
                                DateTime weekEnd = DateTime.Parse(MDate.ToString("MM/dd/yyyy"));
                                DateTime weekStart = weekEnd.AddDays(-6);

                                DataTable dtWeek = Database.ExecuteTextDataTable(con,
                                    "Select isnull(sum(presentvalue)+sum(LeaveValue),0) as total from tran_Attendance where convert(char(10),dateoffice,112)   between  '" +
                                    weekStart.ToString("yyyyMMdd") + "' and  '" + weekEnd.ToString("yyyyMMdd") +
                                    "'  and Empid=" + dt.Rows[i]["Empid"].ToString());

                                if (dtWeek.Rows.Count > 0)
                                {
                                    if (decimal.Parse(dtWeek.Rows[0]["total"].ToString()) >= minPresent)
                                    {
                                        LeaveCode = "";
                                        absent_val = 0;
                                        present_val = 0;
                                        wo_val = 1;
                                        status = "WO";
                                        if (In1 != "null")
                                        {
                                            status = "POW";
                                        }
                                    }
                                    else
                                    {
                                        LeaveCode = "Due to Max Absent in this Week";
                                        absent_val = 1;
                                        present_val = 0;
                                        wo_val = 0;
                                        status = "A";
                                    }
                                }

                                // With AWAasAAA set, the week-off needs an in punch on the day
                                // before, the day itself or the day after. Otherwise it is absent.
                                if (dt.Rows[i]["AWAasAAA"].ToString() == "True")
                                {
                                    if (ShiftAttended == "OFF")
                                    {
                                        DateTime dayBefore = DateTime.Parse(MDate.ToString("MM/dd/yyyy"));
                                        dayBefore = dayBefore.AddDays(-1);
                                        DateTime dayAfter = DateTime.Parse(MDate.ToString("MM/dd/yyyy"));
                                        dayAfter = dayAfter.AddDays(1);

                                        // in1>0 keeps rows whose stored In1 is after the zero
                                        // date, which leaves out NULL values. The current date's
                                        // row is included with its previously stored In1.
                                        DataTable dtAround = Database.ExecuteTextDataTable(con,
                                            "Select * from Tran_Attendance where  empid=" + dt.Rows[i]["empid"].ToString() +
                                            " and convert(char(10),DateOffice,112) between  '" + dayBefore.ToString("yyyyMMdd") +
                                            "'  and '" + dayAfter.ToString("yyyyMMdd") + "'  and  in1>0");

                                        if (dtAround.Rows.Count > 0)
                                        {
                                            LeaveCode = "";
                                            absent_val = 0;
                                            present_val = 0;
                                            wo_val = 1;
                                            status = "WO";
                                            // Here POW depends on otHrs, which the OFF override
                                            // set to HourWorked, rather than on In1 as in the
                                            // other week-off rules.
                                            if (otHrs > 0)
                                            {
                                                status = "POW";
                                            }
                                        }
                                        else
                                        {
                                            LeaveCode = "Due to Absent Before and after WO";
                                            absent_val = 0;
                                            present_val = 0;
                                            wo_val = 0;
                                            status = "A";
                                        }
                                    }
                                }
                            }

                            // A day counted fully present keeps at most a half-day leave.
                            if (present_val == 1 && leaveValue > 0.5)
                            {
                                leaveValue = 0;
                            }

                            // Example: a punch remark reading Client visit replaces the remark,
                            // while a two-character remark is ignored.
                            if (OHolidayName.Length > 2)
                            {
                                LeaveCode = OHolidayName;
                            }

                            // A half-day leave is shown in the remark as status/code/value, for
                            // example P/CL/0.5.
                            if (leaveCode.Length > 0 && leaveValue == 0.5)
                            {
                                LeaveCode = status + "/" + leaveCode + "/" + leaveValue.ToString();
                            }

                            // A leave type that covers week-offs turns an OFF day into a full
                            // leave day.
                            if (ShiftAttended.Trim() == "OFF" && leaveValue > 0 && leaveWeekOff == 1)
                            {
                                // Example: an OFF day inside a CL application whose type covers
                                // week-offs gets status CL and leave 1, replacing WO.
                                status = OLeaveCode;
                                leaveValue = 1;
                                wo_val = 0;
                                present_val = 0;
                                absent_val = 0;
                            }

                            if (ShiftAttended.Trim() == "OFF" && holiday_val > 0)
                            {
                                status = OLeaveCode;
                                leaveValue = 1;
                                holiday_val = 0;
                                present_val = 0;
                                absent_val = 0;
                            }

                            // When a Monday leave follows a Saturday leave, the Sunday in between
                            // is rewritten in the database as absent, provided it has no leave of
                            // its own and this day has no overtime.
                            string dayName = MDate.ToString("dddd");
                            if (dayName == "Monday" && leaveValue > 0)
                            {
                                DateTime saturday = MDate.AddDays(-2);
                                // MDate minus two days is the Saturday. Only a stored leave value
                                // above 0 on that date qualifies.
                                DataTable dtSaturday = Database.ExecuteTextDataTable(con,
                                    " Select  LeaveValue from TRan_Attendance WHere empid=" + dt.Rows[i]["empid"] +
                                    "  and convert(char(10),Dateoffice,112)='" + saturday.ToString("yyyyMMdd") + "'  and  LeaveValue>0");
                                if (dtSaturday.Rows.Count > 0)
                                {
                                    DateTime sunday = MDate.AddDays(-1);
                                    DataTable dtSunday = Database.ExecuteTextDataTable(con,
                                        " Select  LeaveValue from TRan_Attendance WHere empid=" + dt.Rows[i]["empid"] +
                                        "  and convert(char(10),Dateoffice,112)='" + sunday.ToString("yyyyMMdd") + "'  and  LeaveValue>0");
                                    // otHrs < 1 means this Monday has no overtime minutes.
                                    // Otherwise the Sunday rewrite is skipped.
                                    if (dtSunday.Rows.Count <= 0 && otHrs < 1)
                                    {
                                        Database.ExecuteText(con,
                                            "Update  TRan_Attendance Set  Remark='Due to On Leave Before After WO',Status='A', PresentValue=0,AbsentValue=1,Wo_Value=0  where empid=" + dt.Rows[i]["empid"] +
                                            "  and convert(char(10),Dateoffice,112)='" + sunday.ToString("yyyyMMdd") + "'");
                                    }
                                }
                            }

                            // A day made absent by a single punch carries no late arrival.
                            if (LeaveCode.Trim() == "Due to Miss Punch")
                            {
                                LateA = 0;
                            }

                            try
                            {
                                if (dt3.Rows[0]["shift"].ToString().Trim() == "OFF")
                                {
                                    ShiftAttended = dt3.Rows[0]["shift"].ToString();
                                }
                            }
                            catch (Exception)
                            {
                            }

                            try
                            {
                                // All sixteen punch columns are reset to the 1900-01-01
                                // placeholder. They are then refilled in time order from the
                                // distinct raw punches on the calendar date of ShiftStartTime, the
                                // window's opening date. An overnight shift therefore shows only
                                // that first date's punches.
                                Database.ExecuteText(con,
                                    "Update Tran_Attendance Set Punch1='1900-01-01 00:00',Punch2='1900-01-01 00:00',Punch3='1900-01-01 00:00',Punch4='1900-01-01 00:00', Punch5='1900-01-01 00:00',Punch6='1900-01-01 00:00', Punch7='1900-01-01 00:00', Punch8='1900-01-01 00:00', Punch9='1900-01-01 00:00',Punch10='1900-01-01 00:00',Punch11='1900-01-01 00:00',Punch12='1900-01-01 00:00',Punch13='1900-01-01 00:00',Punch14='1900-01-01 00:00',Punch15='1900-01-01 00:00',Punch16='1900-01-01 00:00' where   RowId=" + dt3.Rows[0]["RowId"] + " ");
                            }
                            catch (Exception)
                            {
                            }

                            // The window's opening date is used for both ends of the BETWEEN, so
                            // the list covers one calendar date. With a large MaxEarlyComming that
                            // date can be the day before MDate. Example: a 00:30 start with 01:00
                            // early coming lists the previous day's punches.
                            DataTable dtRaw = Database.ExecuteTextDataTable(con,
                                "select Distinct punchdatetime  from Tran_MachineRawPunch where cardno ='" + SqlText(dt.Rows[i]["CardNo"].ToString()) +
                                "' and  convert(char(10),punchdatetime,112) between '" + ShiftStartTime.ToString("yyyyMMdd") +
                                "' and '" + ShiftStartTime.ToString("yyyyMMdd") + "' Order by  punchdatetime ");

                            if (dtRaw.Rows.Count > 0)
                            {
                                // Each update sits in its own try, so one failed write does not
                                // stop the rest. Row k goes to column Punch(k + 1).
                                for (int k = 0; k < dtRaw.Rows.Count; k++)
                                {
                                    try
                                    {
                                        if (k <= 16)
                                        {
                                            string punchColumn = "Punch" + (k + 1).ToString();
                                            Database.ExecuteText(con,
                                                "Update Tran_Attendance Set " + punchColumn + "='" +
                                                DateTime.Parse(dtRaw.Rows[k]["punchdatetime"].ToString()).ToString("yyyy-MM-dd HH:mm:ss") +
                                                "' where   RowId=" + dt3.Rows[0]["RowId"]);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            try
                            {
                                // This batch updates every Tran_Attendance row with null punch
                                // columns, not only this employee's row. Punch3 is not part of it.
                                Database.ExecuteText(con, " Update Tran_Attendance Set Punch1='1900-01-01 00:00' where  Punch1 is null   Update Tran_Attendance Set Punch2='1900-01-01 00:00' where  Punch2 is null   Update Tran_Attendance Set Punch4='1900-01-01 00:00' where  Punch4 is null   Update Tran_Attendance Set Punch5='1900-01-01 00:00' where  Punch5 is null    Update Tran_Attendance Set Punch6='1900-01-01 00:00' where  Punch6 is null    Update Tran_Attendance Set Punch7='1900-01-01 00:00' where  Punch7 is null   Update Tran_Attendance Set Punch8='1900-01-01 00:00' where  Punch8 is null   Update Tran_Attendance Set Punch9='1900-01-01 00:00' where  Punch9 is null    Update Tran_Attendance Set Punch10='1900-01-01 00:00' where  Punch10 is null    Update Tran_Attendance Set Punch11='1900-01-01 00:00' where  Punch11 is null  Update Tran_Attendance Set Punch12='1900-01-01 00:00' where  Punch12 is null   Update Tran_Attendance Set Punch13='1900-01-01 00:00' where  Punch13 is null   Update Tran_Attendance Set Punch14='1900-01-01 00:00' where  Punch14 is null  Update Tran_Attendance Set Punch15='1900-01-01 00:00' where  Punch15 is null Update Tran_Attendance Set Punch16='1900-01-01 00:00' where  Punch16 is null ");
                            }
                            catch (Exception)
                            {
                            }

                            // The short leave type code goes to LeaveCode, while the descriptive
                            // text built up in LeaveCode goes to Remark. Both LeaveAmount and
                            // LeaveValue receive leaveValue.
                            query = "Update Tran_Attendance Set ShiftStartTime=" + OShiftStartTime + ", ShiftEndTime=" + OShiftEndTime +
                                ",LunchStartTime=" + Lunch1ShiftBegun + ", LunchEndTime=" + Lunch1ShiftEnd +
                                ", HoursWorked=" + HourWorked + ",ExcLunchHours=" + excLhrs +
                                ",OtDuration=" + otHrs + ", OsDuration=" + OsHrs + ",OtAmount=" + otAmt +
                                ", EarlyArrival=" + EarlyA + ",EarlyDeparture=" + EarlyD + ",LateArrival=" + LateA +
                                ", LunchEarlyDeparture=" + LELD + ", LeaveCode='" + SqlText(leaveCode) + "',LunchLateArrival=" + LELA +
                                ",TotalLossHrs=" + TotalLossHrs + ",Status='" + SqlText(status) + "',ShiftAttended='" + SqlText(ShiftAttended) +
                                "',In1=" + In1 + ",Out2=" + Out2 +
                                ",In1Mannual='" + In1Mannual + "',In2Mannual='" + In2Mannual +
                                "',Out1Mannual='" + Out1Mannual + "',Out2Mannual='" + Out2Mannual +
                                "',LeaveAmount=" + leaveValue + ",LeaveValue=" + leaveValue +
                                ",PresentValue=" + present_val + ",AbsentValue=" + absent_val +
                                ",Holiday_Value=" + holiday_val + ",Wo_Value=" + wo_val +
                                ",OutWorkDuration=" + TOutwork + ",Remark='" + LeaveCode.Replace("'", "''") +
                                "' where RowId=" + dt3.Rows[0]["RowId"];
                            // This is the main write of the day's computed values. Time strings go
                            // in as quoted literals or bare null. The Break and Punch columns
                            // written earlier in the same pass keep what those statements set.
                            Database.ExecuteText(con, query);

                            double twoShiftPresent = 0;
                            double twoShiftAbsent = 0;
                            // For two-shift days the present and absent values just saved are
                            // replaced from the stored session punches. Both sessions count 1, one
                            // session 0.5, and only a lone first in counts 0. No punches count 0,
                            // or 1 on an OFF day.
                            if (dt.Rows[i]["twoshiftinaday"].ToString() == "1")
                            {
                                // The row is read back so that the Break columns decide the
                                // two-shift counts. Those columns were written earlier in this
                                // pass, or kept from a previous run when no shift row was found.
                                DataTable dtTwoShift = Database.ExecuteTextDataTable(con, "select * from  Tran_Attendance  where RowId=" + dt3.Rows[0]["RowId"]);
                                if (dtTwoShift.Rows.Count > 0)
                                {
                                    // A NULL column renders as an empty string, so empty here
                                    // means no punch.
                                    string break1In = dtTwoShift.Rows[0]["Break1in"].ToString();
                                    string break1Out = dtTwoShift.Rows[0]["Break1Out"].ToString();
                                    string break2In = dtTwoShift.Rows[0]["Break2in"].ToString();
                                    string break2Out = dtTwoShift.Rows[0]["Break2Out"].ToString();

                                    // Example: Break1in 09:00, Break1Out 13:00, Break2in 14:00 and
                                    // Break2Out 18:00 count as 1 present and 0 absent.
                                    if (break1In != "" && break1Out != "" && break2In != "" && break2Out != "")
                                    {
                                        twoShiftPresent = 1;
                                        twoShiftAbsent = 0;
                                    }
                                    // A first-session in and a second-session out with nothing
                                    // between count as a full day.
                                    if (break1In != "" && break1Out == "" && break2In == "" && break2Out != "")
                                    {
                                        twoShiftPresent = 1;
                                        twoShiftAbsent = 0;
                                    }
                                    if (break1In == "" && break1Out == "" && break2In != "" && break2Out != "")
                                    {
                                        twoShiftPresent = 0.5;
                                        twoShiftAbsent = 0.5;
                                    }
                                    if (break1In != "" && break1Out != "" && break2In == "" && break2Out == "")
                                    {
                                        twoShiftPresent = 0.5;
                                        twoShiftAbsent = 0.5;
                                    }
                                    // A lone first-session in punch counts as absent.
                                    if (break1In != "" && break1Out == "" && break2In == "" && break2Out == "")
                                    {
                                        twoShiftPresent = 0;
                                        twoShiftAbsent = 1;
                                    }
                                    if (break1In == "" && break1Out == "" && break2In == "" && break2Out == "")
                                    {
                                        twoShiftPresent = 0;
                                        twoShiftAbsent = 1;
                                    }
                                    // The OFF case comes last, so it overrides the all-empty
                                    // absent result above.
                                    if (break1In == "" && break1Out == "" && break2In == "" && break2Out == "" && ShiftAttended.Trim() == "OFF")
                                    {
                                        twoShiftPresent = 1;
                                        twoShiftAbsent = 0;
                                    }

                                    // Any combination not matched above, such as only the two in
                                    // punches, leaves both values at 0.
                                    string twoShiftQuery = "Update Tran_Attendance Set PresentValue=" + twoShiftPresent + ",AbsentValue=" + twoShiftAbsent +
                                        " where RowId=" + dt3.Rows[0]["RowId"];
                                    Database.ExecuteText(con, twoShiftQuery);
                                }
                            }

                            // Single-shift employees get the shift and final in/out copied into
                            // the Break1 columns, so both layouts report the same way.
                            if (dt.Rows[i]["twoshiftinaday"].ToString() == "0")
                            {
                                // Break1Shiftin and Break1Shiftout take the unwidened scheduled
                                // times. Break1in and Break1Out take the final In1 and Out2 after
                                // every adjustment above.
                                Database.ExecuteTextDataTable(con,
                                    "Update   Tran_Attendance  Set  Break1Shiftin=" + OShiftStartTime + ",Break1Shiftout =" + OShiftEndTime +
                                    ",Break1in=" + In1 + ",Break1Out=" + Out2 + " where RowId=" + dt3.Rows[0]["RowId"]);
                            }

                            // These values are not reset at the top of the day loop. Clearing them
                            // here stops one date's leave, holiday or remark from leaking into the
                            // next.
                            OHolidayName = "";
                            remarks = "";
                            Lunch1ShiftBegun = "null";
                            Lunch1ShiftEnd = "null";
                            outDuty = 0;
                            leaveCode = "";
                            OLeaveCode = "";
                            leaveWeekOff = 0;
                            LeaveCode = "";
                        }
                        // MDate advances even for dates without an attendance row, keeping j and
                        // the calendar in step.
                        MDate = MDate.AddDays(1);
                    }
                }
            }
            // Dates are marked processed from mNDate up to but excluding MxDate. The last
            // processed date is not marked.
            query = "Update Mst_Dates Set Process='X',isprocess=1 where mdate>='" + mNDate.ToString("yyyy-MM-dd") + "' and mdate<'" + MxDate.ToString("yyyy-MM-dd") + "'";
            Database.ExecuteText(con, query);
        }
        catch (Exception ex)
        {
            // The original exception is passed on as the inner exception. Rows already updated for
            // earlier dates stay as written.
            throw new DatabaseException("Error in Select Process Date", ex);
        }
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a SQL string literal. Example: O'Neil
    /// becomes O''Neil.
    /// </summary>
    private static string SqlText(string value)
    {
        // A NULL column reaches here as an empty string through ToString, giving an empty literal.
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Turns a comma list into quoted SQL literals for an IN clause. Example: "3, 5" becomes
    /// '3','5'. An empty input gives ''.
    /// </summary>
    private static string SqlTextList(string values)
    {
        // Example: "3,,5" gives '3','','5', because Split keeps the empty middle item.
        string[] parts = values.Split(',');
        for (int p = 0; p < parts.Length; p++)
        {
            // Trim removes spaces around each id before it is quoted.
            parts[p] = "'" + SqlText(parts[p].Trim()) + "'";
        }
        return string.Join(",", parts);
    }
}
