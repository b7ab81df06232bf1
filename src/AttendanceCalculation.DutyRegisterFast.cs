/*
 * Builds one calendar month of attendance rows for a single employee from that employee's shift
 * setup, then writes them all in one batch. It does nothing if the employee already has any
 * Tran_Attendance row in that month. The employee's active record, joined with its shift and
 * office-time rows, supplies the shift type, the shift pattern and the weekly-off rules. Days are
 * walked in blocks: mdays counts the days left in the current block, and patternPos points at the
 * current code in the comma-separated pattern bShift, moving on one entry per block. Every day is
 * stored as either absent (A) or weekly off (WO).
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;

public static partial class AttendanceCalculation
{
    #region GenerateDutyRegsiter
    /// <summary>
    /// Generate Attendance Register for Employees
    /// </summary>
    /// <param name="eEmpId">EmpId</param>
    /// <param name="mNDate">From Date</param>
    /// <param name="MxDate">To Date</param>
    /// <param name="con">Connection String</param>
    public static void GenerateDutyRegisterforMonthFast(double eEmpId, DateTime mNDate, DateTime MxDate, string con)
    {
        // Any existing row for this employee in mNDate's month stops generation, so a partly
        // filled month is never completed or duplicated; this check is outside the try, so its
        // errors are not wrapped in DatabaseException.
        DataTable EmpTable = Database.ExecuteTextDataTable(con, "select empid from Tran_Attendance " +
            "where year(dateoffice) =" + mNDate.Year.ToString() + " and empid=" + eEmpId + ""
            + " and month(dateoffice) =" + mNDate.Month.ToString() + "");
        if (EmpTable.Rows.Count > 0)
        {
            //Atendance already generated
            return;
        }
        int woValue;
        string bSts;	//Status of reocord [ WO / H / A / P / LV / OD ]
        int abVal;
        int secondoffday;
        string weekDay;
        string shiftcode;
        string bShift;
        string batchQuery;
        // Columns are added to this table below, but the rows produced are collected as SQL text
        // in batchQuery.
        DataTable workingtable = new DataTable();

        DateTime cDate = DateTime.Today;
        DateTime lDate = DateTime.Today;
        int mdays = 7;

        string dayShift = "";
        int patternPos = 0;
        string IsAutoShift = "N";

        woValue = 0;
        bSts = "";
        abVal = 0;
        secondoffday = 0;
        weekDay = "";
        shiftcode = "";
        bShift = "";
        batchQuery = "";

        cDate = mNDate;
        // Generation starts at the first of mNDate's month unless the shift start date is later.
        lDate = DateAndTime.DateSerial(mNDate.Year,mNDate.Month,1);
        //Get Employee Work Info
        query = "select a.empid,a.ShiftId,a.active,a.DateofJoin,null as DateofConfirm,null as DateofLeaving,"
+ "a.EmpCode,a.CardNo,a.CompanyId,a.DeptId, a.DesigId,a.BranchId,a.OTimePoliceId,a.ShiftId,a.ShiftType,a.ShiftPatternId,a.IsAutoShift,"
+ "a.Auto_Shifts,a.FirstOffDay,a.SecondOffDayType,a.SecondOffDay,a.HalfDayShiftId,a.SecondWeekOffDays,a.ShiftRemaindays,a.CDays,"
+ "ShiftStartDate,b.LateHour,EarlyHour,b.DayMaxworkHour,b.PresentDuration,b.HalfDayWorkHour,b.HalfDayAbsentHour,b.RoundClock,b.TimeLoss,"
+ "b.HalfDay,b.ShortLeave,b.OverStay,b.OverTime,b.OTRate,b.RequiredPunch,b.SinglePunchValue,s1.DuplidatePunchMin,s1.MaxEarlyComming,"
+ "s1.MaxLateGoing,s1.MinPresentForWO,AWAasAAA,a.ShiftCode,a.HalfDayShiftCode "
+ "from dbo.mst_employee a,mst_shift s1,Mst_EmpOfficeTime b where a.OTimePoliceId =b.OTimePoliceId and a.[Active]=1 and a.shiftid=s1.shiftid and a.Empid =" + eEmpId + "";

        try
        {
            // The filter on Active=1 and the joins on shift and office-time policy mean an
            // inactive employee, or one missing either link, returns no rows and nothing is
            // generated.
            DataTable dt = Database.ExecuteTextDataTable(con, query);
            if (dt.Rows.Count > 0)
            {
                workingtable.Columns.Add(new DataColumn("EmpId", typeof(int)));
                workingtable.Columns.Add(new DataColumn("DateOffice", typeof(string)));
                workingtable.Columns.Add(new DataColumn("Shift", typeof(string)));
                workingtable.Columns.Add(new DataColumn("ShiftAttended", typeof(string)));
                workingtable.Columns.Add(new DataColumn("Status", typeof(string)));
                workingtable.Columns.Add(new DataColumn("WO_Value", typeof(int)));
                workingtable.Columns.Add(new DataColumn("AbsentValue", typeof(int)));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A null ShiftStartDate becomes an empty string, which DateTime.Parse rejects;
                    // the outer catch then rewraps that error. A start date in a later month
                    // leaves the day loop with nothing to do.
                    if (lDate < DateTime.Parse(dt.Rows[i]["ShiftStartDate"].ToString()))
                    {
                        lDate = DateTime.Parse(dt.Rows[i]["ShiftStartDate"].ToString());
                    }
                    mdays = 7;
                    shiftcode = dt.Rows[i]["ShiftCode"].ToString();
                    // For a Fixed or unknown type, the code is repeated three times so that
                    // patternPos can step through it like a rotation. For example, "GEN" gives
                    // "GEN,GEN,GEN".
                    if (dt.Rows[i]["ShiftType"].ToString() == "Fixed")
                    {
                        mdays = 7;
                        bShift = (shiftcode + "," + shiftcode + "," + shiftcode);
                    }
                    else if (dt.Rows[i]["ShiftType"].ToString() == "Rotational")
                    {
                        // For a Rotational type, the first block runs only the remaining days of
                        // the current shift, and later blocks use cdays.
                        mdays = int.Parse(dt.Rows[i]["ShiftRemaindays"].ToString());
                        bShift = dt.Rows[i]["ShiftPatternId"].ToString();
                    }
                    else
                    {
                        mdays = 7;
                        bShift = (shiftcode + "," + shiftcode + "," + shiftcode);
                    }
                    // InStr is 1-based and returns 0 when the code is absent, so a pattern that
                    // lacks the employee's current code starts at its first entry. For example,
                    // code "EVE" in "MOR,EVE,NGT" gives 5.
                    patternPos = Strings.InStr(bShift, shiftcode, CompareMethod.Text);
                    if (patternPos <= 0)
                    {
                        patternPos = 1;
                    }
                    cDate = lDate;
                    bSts = "";
                    abVal = 0;
                    woValue = 0;
                    secondoffday = 0;
                    //Generate Attandace as per One month and 7 days Off and 3 time Duty 
                    while (cDate.Month == mNDate.Month && cDate.Year == mNDate.Year)
                    {
                        // The inner loop fills one block. It ends early at month end, so a block
                        // can be cut short.
                        while (mdays > 0 && cDate.Month == mNDate.Month && cDate.Year == mNDate.Year)
                        {
                            if (cDate.Day == 1)
                            {
                                //Reset second Off Counter 
                                secondoffday = 0;
                            }
                            // The "dddd" name depends on the current culture, so it matches
                            // FirstOffDay and SecondOffDay only when they are stored in that
                            // culture's day names.
                            weekDay = cDate.ToString("dddd");
                            if (weekDay == dt.Rows[i]["FirstOffDay"].ToString().Trim())
                            {
                                dayShift = "OFF";
                                if (IsAutoShift != "Y")
                                {
                                    // An off day adds one to the block counter, so off days do not
                                    // shorten the duty block; IsAutoShift is always "N" here, so this
                                    // always runs.
                                    mdays = mdays + 1;
                                }
                            }
                            else if (weekDay == dt.Rows[i]["SecondOffDay"].ToString().Trim())
                            {
                                // The counter numbers each occurrence of the second off weekday
                                // within the month. For example, the third Saturday gives 3.
                                secondoffday = secondoffday + 1;
                                // This is a substring test, so a SecondWeekOffDays value of "2,4"
                                // matches the 2nd and 4th occurrences.
                                if (Strings.InStr(dt.Rows[i]["SecondWeekOffDays"].ToString().Trim(), secondoffday.ToString(), CompareMethod.Text) > 0)
                                {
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
                                        mdays = mdays + 1;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // The inner InStr repeats the test that just failed in the
                                        // enclosing branch, so this path takes the pattern code.
                                        if (dt.Rows[i]["SecondOffDayType"].ToString().Trim() == "Half")
                                        {
                                            if (Strings.InStr(dt.Rows[i]["SecondWeekOffDays"].ToString().Trim(), secondoffday.ToString(), CompareMethod.Text) > 0)
                                            {
                                                dayShift = dt.Rows[i]["HalfDayShiftCode"].ToString().Trim();
                                            }
                                            else
                                            {
                                                dayShift = bShift.Substring(patternPos - 1, 3);
                                            }
                                        }
                                        else
                                        {
                                            // This reads from patternPos - 1, the same start as the
                                            // ordinary-day read; any exception is swallowed and
                                            // dayShift keeps its previous day's value.
                                            dayShift = bShift.Substring(patternPos - 1, 3);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // patternPos is 1-based, so patternPos - 1 is the 0-based start of the current
                                // three-character shift code in bShift.
                                dayShift = bShift.Substring(patternPos - 1, 3);
                            }
                            // Both off days and duty days get AbsentValue 1. Only WO_Value tells
                            // them apart.
                            if (dayShift == "OFF")
                            {
                                bSts = "WO";
                                abVal = 1;
                                woValue = 0;
                                woValue = 1;
                            }
                            else
                            {
                                bSts = "A";
                                abVal = 1;
                                woValue = 0;

                            }
                            // A three-character slice holds a comma when the shift code is shorter
                            // than three characters. For example, "GS,GS,GS" yields "GS,". The
                            // trailing character is dropped, and the first Mst_Shift code ending
                            // in "GS" is used instead.
                            if (dayShift.Contains(","))
                            {
                                string trimmedCode = dayShift;
                                trimmedCode = trimmedCode.Remove(trimmedCode.Length - 1);

                                DataTable dt1 = Database.ExecuteTextDataTable(con, "Select ShiftCode from  Mst_Shift  Where ShiftCode  like '%" + trimmedCode.Trim().Replace("'", "''") + "'");
                                if (dt1.Rows.Count > 0)
                                {
                                    dayShift = dt1.Rows[0]["ShiftCode"].ToString();
                                }
                            }
                            string safeShift = dayShift.Replace("'", "''");
                            // The date is written as text in "MMM dd yyyy" form. ShiftAttended
                            // gets the shift code followed by one space.
                            query = "Insert Into Tran_Attendance (EmpId,DateOffice,Shift,ShiftAttended,Status,WO_Value,AbsentValue) Values(" + dt.Rows[i]["EmpId"].ToString() + ",'" + cDate.ToString("MMM dd yyyy") + "','" + safeShift + "'," +
                                "'" + safeShift + " ','" + bSts + "'," + woValue + "," + abVal + ")";
                            batchQuery = batchQuery + query;
                            // Each generated day uses one unit of the block, while the off-day
                            // branches above add one back.
                            mdays = mdays - 1;

                            cDate = cDate.AddDays(1);
                        }
                        // Later blocks take their length from cdays, with 7 as the fallback for
                        // zero or negative values. A non-numeric value throws and is rewrapped.
                        mdays = Convert.ToInt32(dt.Rows[i]["cdays"].ToString());
                        //Reset the Counter
                        if (mdays <= 0)
                        {
                            mdays = 7;
                        }
                        // The step of 4 moves past one three-character code and its comma.
                        // Continuing the "GEN,GEN,GEN" example (length 11), the positions run 1,
                        // 5, 9, then 13, which wraps back to 1.
                        patternPos = patternPos + 4;
                        if (patternPos > bShift.Length)
                        {
                            patternPos = 1;
                        }
                        // The slice is taken from the trimmed pattern, so an entry that would run
                        // past its end throws, and the outer catch handles it.
                        if (bShift.Trim().Substring(patternPos - 1, 3) == "   ")
                        {
                            patternPos = 1;
                        }
                    }
                }

                // All inserts are sent in one call after every day is built, so an exception
                // earlier in the method leaves no rows written for the month.
                if (batchQuery.Length > 20)
                {
                    Database.ExecuteText(con, batchQuery);
                    batchQuery = "";
                }
            }
        }
        catch (Exception e)
        {
            // Every failure inside the try, including the final batch insert, surfaces as a
            // DatabaseException carrying the original exception.
            throw new DatabaseException("Error in Generate", e);
        }
    }
    #endregion
}
