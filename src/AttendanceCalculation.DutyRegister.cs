/*
 * Builds a default attendance roster for one employee, with one Tran_Attendance row per day from
 * the roster start to the end of that year. Nothing is done if the employee already has any
 * attendance row in mNDate's year. The employee's shift settings become a comma-separated pattern
 * of three-character slots. The pattern is walked slot by slot, each slot lasting a cycle of days,
 * and weekly offs are marked OFF and lengthen the cycle. A day is inserted only when its date has
 * no row, and any failure is rethrown as a DatabaseException.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Collections.Generic;

public static partial class AttendanceCalculation
{
    public static void GenerateDutyRegister(double eEmpId, DateTime mNDate, DateTime MxDate, String con)
    {
        DataTable dtExisting;
        // Any attendance row in mNDate's year for this employee ends the method here, so repeated
        // calls for the same year insert nothing.
        dtExisting = Database.ExecuteTextDataTable(con, "select empid from Tran_Attendance where year(dateoffice) =" + mNDate.Year + " and empid='" + eEmpId + "'");
        if (dtExisting.Rows.Count > 0)
        {
            return;
        }
        string mStatus = "";
        int absentValue = 0;
        int mWOvalue = 0;
        int mSeconddayCount = 0;

        DateTime sDate = DateTime.Today;
        DateTime mStartDate = DateTime.Today;
        DateTime mEnddate = DateTime.Today;

        int mShiftCycle = 7;

        string shiftCode = "";
        string shiftPattern = "";
        int patternPos = 0;

        string wDay = "";
        string dayShift = "";

        string IsAutoShift = "N";


        TimeSpan dateSpan = MxDate - mNDate;
        int days = dateSpan.Days;

        sDate = mNDate;
        // DateSerial gives January 1 of mNDate's year, which is the earliest possible start; a
        // later ShiftStartDate below moves it forward.
        var rosterStart = Microsoft.VisualBasic.DateAndTime.DateSerial(mNDate.Year, 1, 1);
        // Only an active employee with matching shift and office-time rows comes back; with no row
        // the method inserts nothing.
        query = "select a.empid,a.ShiftId,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,a.EmpCode,a.CardNo,a.CompanyId,a.DeptId, a.DesigId,a.BranchId,a.OTimePoliceId,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,s1.DuplidatePunchMin,s1.MaxEarlyComming,s1.MaxLateGoing,s1.MinPresentForWO,AWAasAAA,a.ShiftCode,a.HalfDayShiftCode from dbo.mst_employee a,mst_shift s1,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and a.[Active]=1 and a.shiftid=s1.shiftid and a.Empid =" + eEmpId;
        try
        {
            DataTable dt = Database.ExecuteTextDataTable(con, query);
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // rosterStart only moves later and is not reset between rows. A ShiftStartDate
                    // in a later year moves the whole roster into that year, even though the check
                    // above used mNDate's year. An empty ShiftStartDate fails to parse and ends in
                    // the DatabaseException below.
                    if (rosterStart < DateTime.Parse(dt.Rows[i]["ShiftStartDate"].ToString()))
                    {
                        rosterStart = DateTime.Parse(dt.Rows[i]["ShiftStartDate"].ToString());
                    }
                    mShiftCycle = 7;
                    shiftCode = dt.Rows[i]["ShiftCode"].ToString();
                    // Fixed shifts repeat one code in three slots, so every slot yields the same
                    // shift; for example, GEN gives GEN,GEN,GEN.
                    if (dt.Rows[i]["ShiftType"].ToString() == "Fixed")
                    {
                        mShiftCycle = 7;
                        shiftPattern = shiftCode + "," + shiftCode + "," + shiftCode;
                    }
                    else if (dt.Rows[i]["ShiftType"].ToString() == "Rotational")
                    {
                        // For rotational shifts the first slot lasts ShiftRemaindays days, and
                        // each later slot lasts CDays, which is set after the inner loop.
                        mShiftCycle = int.Parse(dt.Rows[i]["ShiftRemaindays"].ToString());
                        shiftPattern = dt.Rows[i]["ShiftPatternId"].ToString();
                    }
                    else
                    {
                        shiftPattern = "IGN,IGN,IGN";
                        shiftCode = "IGN";
                    }

                    // InStr is 1-based and case-insensitive here and returns 0 when the code is
                    // absent, so the walk starts at the employee's shift or at slot 1. For the
                    // pattern DAY,NGT,EVE and the code NGT, patternPos is 5.
                    patternPos = Microsoft.VisualBasic.Strings.InStr(shiftPattern, shiftCode, Microsoft.VisualBasic.CompareMethod.Text);
                    if (patternPos <= 0)
                    {
                        patternPos = 1;
                    }


                    sDate = rosterStart;
                    mStatus = "";
                    absentValue = 0;
                    mWOvalue = 0;
                    mSeconddayCount = 0;

                    // The roster covers only the rest of the year of rosterStart; both loops stop at
                    // the first date of the next year.
                    while (sDate.Year == rosterStart.Year)
                    {
                        while (mShiftCycle > 0 && sDate.Year == rosterStart.Year)
                        {
                            // mSeconddayCount counts how often SecondOffDay has fallen in the
                            // current month, so it restarts on each month's first day.
                            if (sDate.Day == 1)
                            {
                                mSeconddayCount = 0;
                            }
                            wDay = sDate.ToString("dddd");
                            // Day names come from the current culture, so FirstOffDay and
                            // SecondOffDay match only when stored in that culture's spelling.
                            if (wDay == dt.Rows[i]["FirstOffDay"].ToString().Trim())
                            {
                                dayShift = "OFF";
                                if (IsAutoShift != "Y")
                                {
                                    // IsAutoShift stays N in this method, so each weekly off adds
                                    // a day to the cycle; a 6-day slot that contains one off day
                                    // spans 7 calendar days.
                                    mShiftCycle = mShiftCycle + 1;
                                }
                            }
                            else if (wDay == dt.Rows[i]["SecondOffDay"].ToString().Trim())
                            {
                                mSeconddayCount = mSeconddayCount + 1;

                                // The count is matched as a substring of SecondWeekOffDays, so the
                                // value 2,4 makes the second and fourth SecondOffDay of the month
                                // off, while the others follow the pattern.
                                if (Microsoft.VisualBasic.Strings.InStr(dt.Rows[i]["SecondWeekOffDays"].ToString().Trim(), mSeconddayCount.ToString(), Microsoft.VisualBasic.CompareMethod.Text) > 0)
                                {
                                    // A Half second off uses HalfDayShiftCode instead of OFF but
                                    // still lengthens the cycle.
                                    if (dt.Rows[i]["SecondOffDayType"].ToString().Trim() == "Half")
                                    {
                                        dayShift = dt.Rows[i]["HalfDayShiftCode"].ToString().Trim();
                                    }
                                    else
                                    {
                                        dayShift = "OFF";
                                    }
                                    if (IsAutoShift != "Y")
                                    {
                                        mShiftCycle = mShiftCycle + 1;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // This reads the same slot as the normal-day read; when
                                        // that runs past the end, dayShift keeps the previous
                                        // day's value.
                                        dayShift = shiftPattern.Substring(patternPos - 1, 3);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // patternPos is 1-based while Substring is 0-based, hence the minus
                                // one; this takes the three-letter code for the current slot.
                                dayShift = shiftPattern.Substring(patternPos - 1, 3);
                            }

                            // Every inserted row is marked absent; week offs also get status WO
                            // and WO_Value 1, and other days get status A.
                            if (dayShift == "OFF")
                            {
                                mStatus = "WO";
                                absentValue = 1;
                                mWOvalue = 0;
                                mWOvalue = 1;
                            }
                            else
                            {
                                mStatus = "A";
                                absentValue = 1;
                                mWOvalue = 0;
                            }

                            // A comma appears when the slot code is shorter than three characters.
                            // For GS,NS at slot 1 the read gives "GS,", which trims to GS and is
                            // replaced by the first Mst_Shift code ending in GS.
                            if (dayShift.Contains(","))
                            {
                                String trimmedCode = dayShift; trimmedCode = trimmedCode.Remove(trimmedCode.Length - 1);
                                DataTable dt1;
                                dt1 = Database.ExecuteTextDataTable(con, "Select * from  Mst_Shift  Where ShiftCode  like '%" + trimmedCode.Trim().Replace("'", "''") + "'");
                                if (dt1.Rows.Count > 0)
                                {
                                    dayShift = dt1.Rows[0]["ShiftCode"].ToString();
                                }
                            }
                            DataTable dt2;
                            // Comparing style 112 against yyyyMMdd matches on the date alone, and
                            // dates that already have a row are left as they are.
                            dt2 = Database.ExecuteTextDataTable(con, "Select * from Tran_Attendance Where Empid=" + dt.Rows[i]["EmpId"].ToString() + "  And  convert(char(10),DateOffice,112)='" + sDate.ToString("yyyyMMdd") + "'");
                            if (dt2.Rows.Count <= 0)
                            {
                                // DateOffice is sent as MMM dd yyyy text, so the month
                                // abbreviation follows the current culture. Shift and
                                // ShiftAttended both take the resolved day code.
                                query = "Insert Into Tran_Attendance(EmpId,DateOffice,Shift,ShiftAttended,Status,WO_Value,AbsentValue) Values(" + dt.Rows[i]["EmpId"].ToString() + ",'" + sDate.ToString("MMM dd yyyy") + "','" + dayShift.Trim().Replace("'", "''") + "','" + dayShift.Trim().Replace("'", "''") + " ','" + mStatus + "'," + mWOvalue + "," + absentValue + ")";
                                Database.ExecuteText(con, query);
                            }
                            // Every day uses one unit of the cycle; off days added one first, so
                            // they do not shorten the slot.
                            mShiftCycle = mShiftCycle - 1;
                            sDate = sDate.AddDays(1);
                        }

                        // The next slot's length comes from CDays, and 7 is used when CDays is
                        // zero or negative.
                        mShiftCycle = int.Parse(dt.Rows[i]["cdays"].ToString());
                        if (mShiftCycle <= 0)
                        {
                            mShiftCycle = 7;
                        }
                        // Each slot is three characters plus a comma, so adding 4 reaches the next
                        // code. For DAY,NGT,EVE, which has length 11, the positions run 1, 5, 9,
                        // and then 13 wraps to 1.
                        patternPos = patternPos + 4;
                        if (patternPos > shiftPattern.Length)
                        {
                            patternPos = 1;
                        }
                        // A blank slot in the trimmed pattern also wraps to slot 1; if the trimmed
                        // pattern is too short for this read, Substring throws and the catch below
                        // handles it.
                        if (shiftPattern.Trim().Substring(patternPos - 1, 3) == "   ")
                        {
                            patternPos = 1;
                        }
                    }
                }
            }
        }
        catch (Exception exp)
        {
            // Failures from parsing, Substring or the database all leave the method as a
            // DatabaseException carrying the caught exception.
            throw new DatabaseException("Error in Generate", exp);
        }
    }
}
