/*
 * Builds per-day Tran_Attendance rows from each active employee's shift settings, and also holds a
 * duplicate-punch step and small integer helpers. The three generators share one shape. Each skips
 * the employee when attendance already exists for the range it checks, then loads the employee
 * joined to Mst_EmpOfficeTime and turns the shift type into a comma-separated pattern of
 * three-character codes. It then walks day by day, using up a block of days per pattern slot
 * before moving four characters on to the next slot. Weekly and second off days extend the current
 * block, so they do not use up a pattern day, and every inserted day gets AbsentValue 1. The
 * class-level query string and nDuplicateMin are static, so every caller shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Microsoft.VisualBasic;

public static partial class AttendanceCalculation
{
    /// <summary>
    /// Static, so the value from the latest RemoveDuplicatePunch call is seen by every caller in
    /// the process until the next call replaces it; before any call it is TimeSpan.Zero.
    /// </summary>
    private static TimeSpan nDuplicateMin;

    /// <summary>
    /// Stores the connection string in the session and then passes the stored copy on, so it needs
    /// a current HTTP request with session state; only a SqlException is wrapped in
    /// DalrevoDatabaseException, and other failures pass through unchanged.
    /// </summary>
    public static DataTable Select_AllEmployeeId1(string con)
    {
        DataTable dtblEmployee;
        try
        {
            System.Web.HttpContext.Current.Session["con"] = con;
            dtblEmployee = DalrevoDatabase.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_AllEmployeeId1");

        }
        catch (SqlException sqlError)
        {
            throw new DalrevoDatabaseException("Error in getting Select_AllEmployeeId ", sqlError);
        }
        return dtblEmployee;
    }

    /// <summary>
    /// The result lies in [min, max): max itself is never returned, min equal to max gives min, and
    /// min greater than max makes Random.Next throw ArgumentOutOfRangeException. A new Random is
    /// built on each call.
    /// </summary>
    public static int randInt(int min, int max)
    {
        Random rand = new Random();

        return rand.Next(min, max);
    }

    /// <summary>
    /// Reads the duplicate-punch window from the first row of Mst_CorpPolicy into nDuplicateMin.
    /// This read happens before the try, so a missing policy row or an unparsable time is not
    /// wrapped in DalrevoDatabaseException. Insert_MstDates always runs; Insert_PunchTime runs
    /// only when the temp punch table has rows.
    /// </summary>
    public static void RemoveDuplicatePunch(DateTime mNDate, DateTime MxDate, string con)
    {
        DateTime nDate, nEnd;
        nDate = DateTime.Today;
        nEnd = DateTime.Today;
        DataTable dtt1 = DalrevoDatabase.ExecuteTextDataTable(con, "select * from Mst_CorpPolicy");
        nDuplicateMin = TimeSpan.Parse(CommonFunctions.FmtTime(dtt1.Rows[0]["DuplidatePunchMin"].ToString()));

        try
        {
            DalrevoDatabase.ExecuteNonQuery(con, "Insert_MstDates");
            // Only the row count of this read is used, to decide whether Insert_PunchTime runs.
            dtt1 = DalrevoDatabase.ExecuteTextDataTable(con, "select Cardno,punchdatetime from Tran_Daily_Attendance_Temp  order by cardno,punchdatetime");

            if (dtt1.Rows.Count > 0)
            {
                DalrevoDatabase.ExecuteNonQuery(con, "Insert_PunchTime");
            }
        }
        catch (Exception ex)
        {
            // Every failure inside the try is wrapped here, not just SqlException, and a failing
            // Insert_MstDates stops Insert_PunchTime from running.
            throw new DalrevoDatabaseException("Error in Remove Duplicate Punch", ex);
        }
    }

    /// <summary>
    /// Days run from 1 January of the current clock year, or from a later ShiftStartDate, to 31
    /// December of that year; mNDate only feeds the skip check, and the range depends on neither
    /// argument.
    /// </summary>
    public static void GenerateDutyRegister_ForEmployee(double eEmpId, DateTime mNDate, DateTime MxDate, string con)
    {

        DataTable dtblEmployee;
        DataTable cdtblEmployee;
        string dayCode;

        DateTime nNext;
        int nShiftID, nLoop, woValue;
        String dayShift, weekDay, nShifts, nFully, nToday;
        int nStart, absentValue;
        DateTime fDate;
        var nConfirm = "N";

        // Both bounds are mNDate, so any existing row on that single date makes the whole method
        // return without writing.
        var querychk = "Select * from  Tran_Attendance Where  convert(char(10),DateOffice,112) between  '" + mNDate.ToString("yyyyMMdd") + "' And  '" + mNDate.ToString("yyyyMMdd") + "' and empid='"+ eEmpId + "'";
        var dtblchk = DalrevoDatabase.ExecuteTextDataTable(con, querychk);
        if (dtblchk.Rows.Count > 0)
            return;

        dayShift = "";
        woValue = 0;
        nLoop = 0;
        absentValue = 0;
        nNext = DateTime.Today;
        fDate = DateTime.Today;
        nShiftID = 7;
        weekDay = "";
        nShifts = "";
        nStart = 0;
        dayShift = "";
        nToday = "";
        TimeSpan dtDiff = MxDate - mNDate;
        absentValue = dtDiff.Days;
        nNext = mNDate;
        DateTime dt1 = DateTime.Now;
        // The year comes from the system clock, not from mNDate, so the same call made in a
        // different year fills a different year.
        fDate = DateAndTime.DateSerial(dt1.Year, 1, 1);
        // Inner join on OTimePoliceId with Active = 1: an inactive employee, or one without a
        // matching office-time policy, yields no rows and nothing is written.
        query = "select a.empid,a.ShiftId,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.CompanyId,a.DeptId, a.DesigId,a.BranchId,a.OTimePoliceId,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,DuplidatePunchMin,MaxEarlyComming,MaxLateGoing,MinPresentForWO,AWAasAAA,a.ShiftCode,a.HalfDayShiftCode from dbo.mst_employee a,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and [Active]=1 and a.Empid =" + eEmpId + "";
        try
        {
            dtblEmployee = DalrevoDatabase.ExecuteTextDataTable(con, query);
            if (dtblEmployee.Rows.Count > 0)
            {
                for (int i = 0; i < dtblEmployee.Rows.Count; i++)
                {
                    // The later of the year start and ShiftStartDate wins. If ShiftStartDate falls
                    // in a later year, that later year is generated instead. A null or unparsable
                    // value makes DateTime.Parse throw, and the outer catch wraps it.
                    if (fDate < DateTime.Parse(dtblEmployee.Rows[i]["ShiftStartDate"].ToString()))
                        fDate = DateTime.Parse(dtblEmployee.Rows[i]["ShiftStartDate"].ToString());
                    nShiftID = 7;
                    dayCode = dtblEmployee.Rows[i]["ShiftCode"].ToString();
                    // Each branch sets a pattern and a first block length: Fixed repeats the
                    // employee's own ShiftCode three times with 7-day blocks, Rotational takes
                    // both from ShiftPatternId and ShiftRemaindays, and any other type uses the
                    // IGN placeholder pattern.
                    if (dtblEmployee.Rows[i]["ShiftType"].ToString() == "Fixed")
                    {
                        nShiftID = 7;
                        nShifts = dayCode + "," + dayCode + "," + dayCode;
                    }
                    else if (dtblEmployee.Rows[i]["ShiftType"].ToString() == "Rotational")
                    {
                        // int.Parse throws on a null or non-numeric value. A value of 0 or less
                        // skips the first block entirely, so the walk starts at the next slot with
                        // cdays-long blocks.
                        nShiftID = int.Parse(dtblEmployee.Rows[i]["ShiftRemaindays"].ToString());
                        nShifts = dtblEmployee.Rows[i]["ShiftPatternId"].ToString();
                    }
                    else
                    {
                        nShifts = "IGN,IGN,IGN";
                        dayCode = "IGN";
                    }

                    // 1-based, case-insensitive position of the employee's current code in the
                    // pattern, so the walk starts on that slot; e.g. pattern GEN,NIG,MOR with code
                    // NIG gives 5. Not found gives 0, which falls back to the first slot.
                    nStart = Strings.InStr(nShifts, dayCode, CompareMethod.Text);
                    if (nStart <= 0)
                        nStart = 1;

                    nNext = fDate;
                    dayShift = "";
                    woValue = 0;
                    nLoop = 0;
                    // Outer loop: one pass per block. Inner loop: one day per pass, counting
                    // nShiftID down to 0 or stopping when the year ends.
                    while (nNext.Date.Year == fDate.Year)
                    {
                        while (nShiftID > 0 && nNext.Date.Year == fDate.Year)
                        {
                            // nLoop counts how often SecondOffDay has occurred in the current
                            // month, so it restarts on each month's first day.
                            if (nNext.Day == 1)
                                nLoop = 0;
                            // Full weekday name in the current culture; FirstOffDay and
                            // SecondOffDay must be stored in that exact spelling and case, because
                            // the comparison is ordinal.
                            weekDay = nNext.ToString("dddd");
                            if (weekDay == dtblEmployee.Rows[i]["FirstOffDay"].ToString().Trim())
                            {
                                dayShift = "OFF";
                                // nConfirm is always N, so this always runs; together with the
                                // decrement below, an off day leaves the block count unchanged and
                                // pushes the block one day later.
                                if (nConfirm != "Y")
                                    nShiftID += 1;
                            }
                            else if (weekDay == dtblEmployee.Rows[i]["SecondOffDay"].ToString().Trim())
                            {
                                nLoop += 1;
                                // Substring test of the occurrence number against the configured
                                // list; e.g. a list of 2,4 marks the second and fourth occurrence
                                // in the month. A weekday occurs at most five times a month, so
                                // only single digits are tested.
                                if (Strings.InStr(dtblEmployee.Rows[i]["SecondWeekOffDays"].ToString().Trim(), nLoop.ToString(), CompareMethod.Text) > 0) //Second Off Day
                                {
                                    if (dtblEmployee.Rows[i]["SecondOffDayType"].ToString().Trim() == "Half")
                                        dayShift = dtblEmployee.Rows[i]["HalfDayShiftCode"].ToString().Trim();
                                    else
                                        dayShift = "OFF";

                                    if (nConfirm != "Y")
                                        nShiftID += 1;
                                }
                                else
                                {
                                    try
                                    {

                                        // This index matches the plain-day branch. An
                                        // out-of-range substring is swallowed, and dayShift
                                        // keeps the previous day's value.
                                        dayShift = nShifts.Substring(nStart - 1, 3);
                                    }
                                    catch (Exception es)
                                    {
                                    }

                                }
                            }
                            else
                            {
                                // Three characters from the current slot; if nStart + 2 runs past
                                // the pattern's end, Substring throws and the outer catch wraps
                                // it.
                                dayShift = nShifts.Substring(nStart - 1, 3);
                            }
                            // Both branches set the same values, so every day, off or not, is
                            // stored as status A with AbsentValue 1 and WO_Value 0; the off-day
                            // marking survives only in the Shift column.
                            if (dayShift == "OFF")
                            {
                                dayCode = "A";
                                absentValue = 1;
                                woValue = 0;
                            }
                            else
                            {
                                dayCode = "A";
                                absentValue = 1;
                                woValue = 0;
                            }
                            // No check for an existing row on this date, so every day of the walk
                            // is inserted; quotes in dayShift are doubled before it goes into the
                            // SQL literal.
                            query = "Insert Into Tran_Attendance(EmpId,DateOffice,Shift,ShiftAttended,Status,WO_Value,AbsentValue) Values(" + dtblEmployee.Rows[i]["EmpId"].ToString() + ",'" + nNext.ToString("MMM dd yyyy") + "','" + dayShift.Replace("'", "''") + "','" + dayShift.Replace("'", "''") + " ','" + dayCode + "'," + woValue + "," + absentValue + ")";

                            DalrevoDatabase.ExecuteText(con, query);
                            nShiftID -= 1;
                            nNext = nNext.AddDays(1);
                        }
                        // After the first block, each block lasts cdays days, with 7 as the
                        // fallback for zero or negative values.
                        nShiftID = int.Parse(dtblEmployee.Rows[i]["cdays"].ToString());
                        if (nShiftID <= 0)
                            nShiftID = 7;
                        // Moves one slot on: three code characters plus the comma. For GEN,NIG,MOR
                        // (length 11), nStart goes 1, 5, 9, then 13, which exceeds 11 and wraps to
                        // 1.
                        nStart = nStart + 4;
                        if (nStart > nShifts.Length)
                            nStart = 1;
                        // The pattern is trimmed before slicing; when the trimmed pattern has
                        // fewer than nStart + 2 characters, Substring throws and the outer catch
                        // ends the whole generation.
                        if (nShifts.Trim().Substring(nStart - 1, 3) == "   ")
                        {
                            nStart = 1;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Parse, Substring and database failures alike end up wrapped here.
            throw new DalrevoDatabaseException("Error in Generate", ex);
        }
    }

    /// <summary>
    /// Same walk as GenerateDutyRegister_ForEmployee, with four differences: the year comes from
    /// mNDate, off days are stored as WO, slices ending in a comma are resolved through Mst_Shift,
    /// and each date is inserted only when it has no row yet.
    /// </summary>
    public static void GenerateDutyRegisterNew(double eEmpId, DateTime mNDate, DateTime MxDate, string con)
    {

        DataTable dtblEmployee, dt;
        string dayCode;

        DateTime nNext;
        int nShiftID, nLoop, woValue;
        String dayShift, weekDay, nShifts, nFully, nToday;
        int nStart, absentValue;
        DateTime fDate;
        var nConfirm = "N";
        // Skips the employee when any row falls between mNDate and MxDate inclusive, with dates
        // compared as yyyyMMdd strings.
        var querychk = "select empid from Tran_Attendance where convert(char(10),dateoffice,112) Between  '" + mNDate.ToString("yyyyMMdd") + "' And   '" + MxDate.ToString("yyyyMMdd") + "' and empid='" + eEmpId + "'";
        var dtblchk = DalrevoDatabase.ExecuteTextDataTable(con, querychk);
        if (dtblchk.Rows.Count > 0)
            return;
        dayShift = "";
        woValue = 0;
        nLoop = 0;
        absentValue = 0;
        nNext = DateTime.Today;
        fDate = DateTime.Today;
        nShiftID = 7;
        weekDay = "";
        nShifts = "";
        nStart = 0;
        dayShift = "";
        nToday = "";
        TimeSpan dtDiff = MxDate - mNDate;
        absentValue = dtDiff.Days;
        nNext = mNDate;
        
        // The start of mNDate's year is used, so this method fills mNDate's year whatever the
        // current date is.
        fDate = DateAndTime.DateSerial(mNDate.Year, 1, 1);
        query = "select a.empid,a.ShiftId,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.CompanyId,a.DeptId, a.DesigId,a.BranchId,a.OTimePoliceId,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,DuplidatePunchMin,MaxEarlyComming,MaxLateGoing,MinPresentForWO,AWAasAAA,a.ShiftCode,a.HalfDayShiftCode from dbo.mst_employee a,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and [Active]=1 and a.Empid =" + eEmpId + "";
        try
        {
            dtblEmployee = DalrevoDatabase.ExecuteTextDataTable(con, query);
            if (dtblEmployee.Rows.Count > 0)
            {
                for (int i = 0; i < dtblEmployee.Rows.Count; i++)
                {
                    if (fDate < DateTime.Parse(dtblEmployee.Rows[i]["ShiftStartDate"].ToString()))
                        fDate = DateTime.Parse(dtblEmployee.Rows[i]["ShiftStartDate"].ToString());
                    nShiftID = 7;

                    dayCode = dtblEmployee.Rows[i]["ShiftCode"].ToString();
                    if (dtblEmployee.Rows[i]["ShiftType"].ToString() == "Fixed")
                    {
                        nShiftID = 7;
                        nShifts = dayCode + "," + dayCode + "," + dayCode;
                    }
                    else if (dtblEmployee.Rows[i]["ShiftType"].ToString() == "Rotational")
                    {
                        nShiftID = int.Parse(dtblEmployee.Rows[i]["ShiftRemaindays"].ToString());
                        nShifts = dtblEmployee.Rows[i]["ShiftPatternId"].ToString();
                    }
                    else
                    {
                        nShifts = "IGN,IGN,IGN";
                        dayCode = "IGN";
                    }

                    nStart = Strings.InStr(nShifts, dayCode, CompareMethod.Text);
                    if (nStart <= 0)
                        nStart = 1;

                    // The walk restarts from fDate for each employee row, with the second-off
                    // counter cleared.
                    nNext = fDate;
                    dayShift = "";
                    woValue = 0;
                    nLoop = 0;

                    while (nNext.Date.Year == fDate.Year)
                    {
                        // nShiftID counts down the days left in the current slot, and off days add
                        // one back.
                        while (nShiftID > 0 && nNext.Date.Year == fDate.Year)
                        {
                            if (nNext.Day == 1)
                                nLoop = 0;


                            weekDay = nNext.ToString("dddd");
                            if (weekDay == dtblEmployee.Rows[i]["FirstOffDay"].ToString().Trim())
                            {
                                dayShift = "OFF";


                                if (nConfirm != "Y")
                                    nShiftID += 1;
                            }
                            else if (weekDay == dtblEmployee.Rows[i]["SecondOffDay"].ToString().Trim())
                            {
                                nLoop += 1;
                                if (Strings.InStr(dtblEmployee.Rows[i]["SecondWeekOffDays"].ToString().Trim(), nLoop.ToString(), CompareMethod.Text) > 0) //Second Off Day
                                {
                                    if (dtblEmployee.Rows[i]["SecondOffDayType"].ToString().Trim() == "Half")
                                        dayShift = dtblEmployee.Rows[i]["HalfDayShiftCode"].ToString().Trim();
                                    else
                                        dayShift = "OFF";

                                    if (nConfirm != "Y")
                                        nShiftID += 1;
                                }
                                else
                                {
                                    try
                                    {
                                        // This index matches the plain-day branch. If it
                                        // fails, the previous dayShift is reused.
                                        dayShift = nShifts.Substring(nStart - 1, 3);
                                    }
                                    catch (Exception es)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                dayShift = nShifts.Substring(nStart - 1, 3);
                            }
                            // Off days get status WO with WO_Value 1 and AbsentValue 1; the first
                            // woValue assignment is overwritten at once.
                            if (dayShift == "OFF")
                            {
                                dayCode = "WO";
                                absentValue = 1;
                                woValue = 0;
                                woValue = 1;
                            }
                            else
                            {
                                dayCode = "A";
                                absentValue = 1;
                                woValue = 0;
                            }
                            // Only the last character is dropped, so a slice such as GN, from
                            // pattern GN,NI looks up shift codes ending in GN, and the first match
                            // replaces it. With no match, the slice keeps its comma and is stored
                            // that way.
                            if (dayShift.Contains(","))
                            {
                                string mTem;
                                mTem = dayShift;
                                mTem = mTem.Remove(mTem.Length - 1);
                                dt = Database.ExecuteTextDataTable(con, "Select * from  Mst_Shift  Where ShiftCode  like '%" + mTem.Trim().Replace("'", "''") + "'");
                                if (dt.Rows.Count > 0)
                                {
                                    dayShift = dt.Rows[0]["ShiftCode"].ToString();
                                }
                            }
                            // Dates that already have a row keep it, and only the missing dates
                            // are filled.
                            dt = Database.ExecuteTextDataTable(con, "Select * from Tran_Attendance Where Empid=" + dtblEmployee.Rows[i]["EmpId"].ToString() + "  And  convert(char(10),DateOffice,112)='" + nNext.ToString("yyyyMMdd") + "'");
                            if (dt.Rows.Count <= 0)
                            {
                                query = "Insert Into Tran_Attendance(EmpId,DateOffice,Shift,ShiftAttended,Status,WO_Value,AbsentValue) Values(" + dtblEmployee.Rows[i]["EmpId"].ToString() + ",'" + nNext.ToString("MMM dd yyyy") + "','" + dayShift.Trim().Replace("'", "''") + "','" + dayShift.Trim().Replace("'", "''") + " ','" + dayCode + "'," + woValue + "," + absentValue + ")";
                                DalrevoDatabase.ExecuteText(con, query);
                            }


                            nShiftID -= 1;
                            nNext = nNext.AddDays(1);
                        }
                        // Same block length reset, slot advance and wrap as in
                        // GenerateDutyRegister_ForEmployee, including the throw when the trimmed
                        // pattern is too short.
                        nShiftID = int.Parse(dtblEmployee.Rows[i]["cdays"].ToString());
                        if (nShiftID <= 0)
                            nShiftID = 7;
                        nStart = nStart + 4;
                        if (nStart > nShifts.Length)
                            nStart = 1;
                        if (nShifts.Trim().Substring(nStart - 1, 3) == "   ")
                        {
                            nStart = 1;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw new DalrevoDatabaseException("Error in Generate", ex);
        }
    }

    /// <summary>
    /// Returns the element with the smallest absolute distance to target. Ties keep the earlier
    /// element because the test is strict, and an empty source returns int.MaxValue. Example:
    /// source 3, 8, 12 with target 10 gives distances 7, 2, 2, so the result is 8.
    /// </summary>
    public static int ClosestTo(IEnumerable<int> source, int target)
    {
        var closest = int.MaxValue;
        var minDifference = int.MaxValue;

        foreach (var element in source)
        {
            // Widened to long so that subtracting target cannot overflow int, e.g. int.MinValue
            // against a positive target.
            var difference = Math.Abs((long)element - target);
            if (minDifference > difference)
            {
                minDifference = (int)difference;
                closest = element;
            }
        }

        return closest;
    }

    /// <summary>
    /// Extension method; the &lt;= test makes ties return the last position, e.g. 3, 1, 5, 1 gives
    /// 3. Null throws ArgumentNullException and an empty sequence throws InvalidOperationException.
    /// </summary>
    public static int IndexOfMin(this IEnumerable<Int32> source)
    {
        if (source == null)
        {
            throw new ArgumentNullException("source");
        }

        int minValue = int.MaxValue;
        int minIndex = -1;
        int index = -1;

        foreach (Int32 x in source)
        {
            index = index + 1;
            if (x <= minValue)
            {
                minValue = x;
                minIndex = index;
            }
        }

        // index is still -1 only when the loop never ran.
        if (index == -1)
        {
            throw new InvalidOperationException("Sequence was empty");
        }

        return minIndex;
    }

    /// <summary>
    /// Monthly version: fills the days of mNDate's month, or of ShiftStartDate's month from that
    /// day on when ShiftStartDate is later. While walking a Rotational pattern it can switch the
    /// off-day rules to the shift in force.
    /// </summary>
    public static void GenerateDutyRegisterforMonth(double eEmpId, DateTime mNDate, DateTime MxDate, string con)
    {
        DataTable dtblEmployee;
        DataTable cdtblEmployee;
        DataTable dt;
        string dayCode;

        DateTime nNext;
        int nShiftID, nLoop, woValue;
        String dayShift, weekDay, nShifts, nFully, nToday, mLDayshift = "";
        int nStart, absentValue;
        DateTime fDate;
        int nconfirm = 0;
        var nConfirm = "N";
        int nNeednextPunch = 0;

        // Any existing row in mNDate's calendar month skips the employee entirely.
        var querychk = "select empid from Tran_Attendance where year(dateoffice) =" + mNDate.Year + " and empid='" + eEmpId + "' and month(dateoffice) =" + mNDate.Month;
        var dtblchk = Database.ExecuteTextDataTable(con, querychk);
        if (dtblchk.Rows.Count > 0)
            return;


        dayShift = "";
        dayCode = "";
        woValue = 0;
        nLoop = 0;
        absentValue = 0;
        nNext = DateTime.Today;

        fDate = DateTime.Today;
        nShiftID = 7;
        weekDay = "";
        nShifts = "";
        nStart = 0;
        dayShift = "";
        nToday = "";
        TimeSpan dtDiff = MxDate - mNDate;
        absentValue = dtDiff.Days;
        nNext = mNDate;
        fDate = DateAndTime.DateSerial(mNDate.Year, mNDate.Month, 1);
        // Also inner-joins mst_shift on the employee's ShiftId, so an employee with no matching
        // shift row gets nothing; the punch settings come from that shift.
        query = "select a.empid,a.ShiftId,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.CompanyId,a.DeptId, a.DesigId,a.BranchId,a.OTimePoliceId,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,s1.DuplidatePunchMin,s1.MaxEarlyComming,s1.MaxLateGoing,s1.MinPresentForWO,AWAasAAA,a.ShiftCode,a.HalfDayShiftCode from dbo.mst_employee a,mst_shift s1,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and a.[Active]=1 and a.shiftid=s1.shiftid and a.Empid =" + eEmpId + "";
        try
        {
            DataTable dtblAttendance;
            dtblEmployee = Database.ExecuteTextDataTable(con, query);
            if (dtblEmployee.Rows.Count > 0)
            {
                for (int i = 0; i < dtblEmployee.Rows.Count; i++)
                {
                    if (fDate < DateTime.Parse(dtblEmployee.Rows[i]["ShiftStartDate"].ToString()))
                        fDate = DateTime.Parse(dtblEmployee.Rows[i]["ShiftStartDate"].ToString());
                    nShiftID = 7;
                  

                    dayCode = dtblEmployee.Rows[i]["ShiftCode"].ToString();
                    if (dtblEmployee.Rows[i]["ShiftType"].ToString() == "Fixed")
                    {
                        nShiftID = 7;
                        nShifts = dayCode + "," + dayCode + "," + dayCode;
                    }
                    else if (dtblEmployee.Rows[i]["ShiftType"].ToString() == "Rotational")
                    {
                        nShiftID = int.Parse(dtblEmployee.Rows[i]["ShiftRemaindays"].ToString());
                        nShifts = dtblEmployee.Rows[i]["ShiftPatternId"].ToString();
                        // Dots are removed from the pattern, so slot positions count only codes
                        // and commas.
                        nShifts = nShifts.Replace(".","");
                    }
                    else
                    {
                        nShifts = "IGN,IGN,IGN";
                        dayCode = "IGN";
                    }

                    nStart = Strings.InStr(nShifts, dayCode, CompareMethod.Text);
                    if (nStart <= 0)
                        nStart = 1;

                    nNext = fDate;
                    dayShift = "";

                    woValue = 0;
                    nLoop = 0;
                    // nconfirm marks a half-day second off day for the current day only; it is
                    // cleared after each day's insert.
                    nconfirm = 0;
                    // Both loops stop at the end of fDate's month, so a block still running at
                    // month end is cut off there.
                    while (nNext.Date.Month == fDate.Month && nNext.Date.Year == fDate.Year)
                    {
                        while (nShiftID > 0 && nNext.Date.Month == fDate.Month && nNext.Date.Year == fDate.Year)
                        {

                            if (nNext.Day == 1)
                                nLoop = 0;

                            weekDay = nNext.ToString("dddd");
                            if (weekDay == dtblEmployee.Rows[i]["FirstOffDay"].ToString().Trim())
                            {
                                dayShift = "OFF";


                                if (nConfirm != "Y")
                                    nShiftID += 1;
                            }
                            else if (weekDay == dtblEmployee.Rows[i]["SecondOffDay"].ToString().Trim())
                            {
                                nLoop += 1;
                                if (Strings.InStr(dtblEmployee.Rows[i]["SecondWeekOffDays"].ToString().Trim(), nLoop.ToString(), CompareMethod.Text) > 0) //Second Off Day
                                {
                                    if (dtblEmployee.Rows[i]["SecondOffDayType"].ToString().Trim() == "Half")
                                    {
                                        // Marks the day as a half day, so the shift-switch check
                                        // below leaves this code alone.
                                        nconfirm = 1;
                                        dayShift = dtblEmployee.Rows[i]["HalfDayShiftCode"].ToString().Trim();
                                    }
                                    else
                                        dayShift = "OFF";

                                    if (nConfirm != "Y")
                                        nShiftID += 1;
                                }
                                else
                                {
                                    try
                                    {
                                        // Dots are stripped again before slicing; Rotational
                                        // patterns already had them removed when loaded.
                                        nShifts = nShifts.Replace(".","");
                                        dayShift = nShifts.Substring(nStart - 1, 3);
                                    }
                                    catch (Exception es)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                dayShift = nShifts.Substring(nStart - 1, 3);
                            }

                            // Shift switch: for a Rotational employee, a working day whose code
                            // differs from the last working day's code and has no comma reloads
                            // the employee row with off-day settings from that shift's Mst_Shift
                            // record. Nothing switches while mLDayshift is still empty, on OFF
                            // days or on half-day second off days.
                            if (mLDayshift.Length>2 )
                            {
                                if (dayShift != "OFF")
                                {
                                    if (nconfirm!=1)
                                    {
                                        if (mLDayshift != dayShift)
                                        {
                                            if (dtblEmployee.Rows[i]["ShiftType"].ToString() == "Rotational" && !dayShift.Contains(","))
                                            {
                                                query = "select a.empid,a.ShiftId,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.CompanyId,a.DeptId, a.DesigId,a.BranchId,a.OTimePoliceId,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,s1.FirstOffDay,s1.SecondOffDayType,s1.SecondOffDay,s1.HalfDayShiftId,s1.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,s1.DuplidatePunchMin,s1.MaxEarlyComming,s1.MaxLateGoing,s1.MinPresentForWO,AWAasAAA,a.ShiftCode,a.HalfDayShiftCode from dbo.mst_employee a,mst_shift s1,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and a.[Active]=1     and s1.ShiftCode='" + dayShift.Replace("'", "''") + "' and a.Empid =" + eEmpId + "";
                                                // When it returns rows, this replaces dtblEmployee itself. From here on,
                                                // off-day fields are read from the new shift's
                                                // record. The reload only filters on the shift code
                                                // and employee, so it returns one row per matching
                                                // Mst_Shift row.
                                                DataTable dtShiftRow = Database.ExecuteTextDataTable(con, query);
                                                if (dtShiftRow.Rows.Count > 0)
                                                    dtblEmployee = dtShiftRow;
                                                mLDayshift = "";
                                            }
                                        }
                                    }
                                }
                            }
                            // Remembers the last non-OFF code, half-day codes included, for the
                            // next day's comparison.
                            if (dayShift != "OFF")
                            {
                                mLDayshift = dayShift;
                            }
                            if (dayShift == "OFF")
                            {

                                // Off days get status WO with WO_Value 1 and AbsentValue 1;
                                // working days get status A with AbsentValue 1.
                                dayCode = "WO";
                                absentValue = 1;
                                woValue = 0;
                                woValue = 1;
                            }
                            else
                            {
                                dayCode = "A";
                                absentValue = 1;
                                woValue = 0;
                            }
                       
                            if (dayShift.Contains(","))
                            {
                                string mTem;
                                mTem = dayShift;
                                mTem = mTem.Remove(mTem.Length - 1);
                                dt = Database.ExecuteTextDataTable(con, "Select * from  Mst_Shift  Where ShiftCode  like '%" + mTem.Trim().Replace("'", "''") + "'");
                                if (dt.Rows.Count > 0)
                                {
                                    dayShift = dt.Rows[0]["ShiftCode"].ToString();
                                }
                            }
                            // Dates that already have a row are skipped, so rerunning over a
                            // partly filled month only adds the missing days.
                            query = "Select * from Tran_Attendance Where Empid=" + dtblEmployee.Rows[0]["EmpId"].ToString() + "  And  convert(char(10),DateOffice,112)='" + nNext.ToString("yyyyMMdd") + "'";
                            dtblAttendance = Database.ExecuteTextDataTable(con, query);
                            if (dtblAttendance.Rows.Count <= 0)
                            {
                                query = "Insert Into Tran_Attendance(EmpId,DateOffice,Shift,ShiftAttended,Status,WO_Value,AbsentValue) Values(" + dtblEmployee.Rows[i]["EmpId"].ToString() + ",'" + nNext.ToString("MMM dd yyyy") + "','" + dayShift.Trim().Replace("'", "''") + "','" + dayShift.Trim().Replace("'", "''") + " ','" + dayCode + "'," + woValue + "," + absentValue + ")";
                                Database.ExecuteText(con, query);
                            }

                            nconfirm = 0;
                            nShiftID -= 1;
                            // nNeednextPunch records that a block ran to its end, and only then
                            // does the slot advance. Unlike the yearly methods, a first block
                            // skipped because ShiftRemaindays is 0 or less does not move nStart.
                            if (nShiftID == 0)
                                nNeednextPunch = 1;
                            nNext = nNext.AddDays(1);
                        }
                        // Later blocks use cdays days, falling back to 7 when it is 0 or less.
                        nShiftID = int.Parse(dtblEmployee.Rows[i]["cdays"].ToString());
                        if (nNeednextPunch == 1)
                        {
                            nStart = nStart + 4;
                            nNeednextPunch = 0;
                        }

                        if (nShiftID <= 0)
                            nShiftID = 7;
                        if (nStart > nShifts.Length)
                            nStart = 1;
                        // Same wrap as the yearly methods; a trimmed pattern too short for the
                        // slice throws, and the outer catch wraps it.
                        if (nShifts.Trim().Substring(nStart - 1, 3) == "   ")
                        {
                            nStart = 1;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Failures here are wrapped in DatabaseException, not in the DalrevoDatabaseException
            // used by the yearly methods.
            throw new DatabaseException("Error in Generate", ex);
        }


    }
}
