/*
 * Shows and saves one shift record's settings in a web form: times, two optional breaks, week-off
 * days, overtime and working-hour rules, and punch handling. On the first request Page_Load checks
 * the session, applies captions from a per-language XML file, fills the dropdown lists, then loads
 * the row whose id comes from the RowId query value into the controls. Text-changed handlers on
 * the end-time boxes recompute the shift and break durations as hh:mm text, which the save
 * handlers later turn into decimals. cmdsave_Click and Button1_Click run the same validation and
 * write steps: a RowId of 0 inserts a new shift, any other id updates that row, and each then sets
 * further columns with direct SQL updates. Only Button1_Click also copies the week-off settings to
 * employee rows on that shift.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
public partial class SiftDetails : System.Web.UI.Page
{
    /// <summary>
    /// All loading happens on the first request only; on postbacks the controls keep their
    /// view-state values, so the save handlers read what the user edited rather than values
    /// reloaded from the database.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        Title = "File->:Shift Master";
        // Marks the response as not cacheable, so each visit to the form is served by the server
        // instead of from a cached copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            try
            {
                // A missing fullaccess entry makes ToString throw on null, and the catch turns
                // that into a redirect to Default.aspx. Only the value 1, after trimming, shows
                // Panel1.
                if (Session["fullaccess"].ToString().Trim() == "1")
                {
                    Panel1.Visible = true;
                }
                else
                {
                    Panel1.Visible = false;
                }
            }
            catch (Exception) { Response.Redirect("Default.aspx"); }
            // Database.menutype picks the layout width: H gives a full-width fluid container, and
            // any other value gives a fixed container. The card header class is the same in both
            // branches.
            if (Database.menutype == "H")
            {

                siftdetail.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                siftdetail.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            string language2;
            // Captions are read only when a language is in the session. The file name is the
            // session value itself, looked up under App_Data, so the value must match an XML file
            // there for the read to succeed.
            if (Session["language"] != null)
            {
                language2 = Session["language"].ToString().Trim();
                System.Xml.XmlTextReader xmlreader2 = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + language2 + ".xml"));
                DataSet ds2 = new DataSet();
                ds2.ReadXml(xmlreader2);
                xmlreader2.Close();

                // Every caption comes from the first row of the SiftDetails table, one column per
                // control. The update button's caption is stored under the cmdupdate column rather
                // than under its own control ID.
                if (ds2.Tables.Count != 0)
                {
                    lblShiftDetails.Text = ds2.Tables["SiftDetails"].Rows[0]["lblShiftDetails"].ToString();
                    lblShiftName.Text = ds2.Tables["SiftDetails"].Rows[0]["lblShiftName"].ToString();
                    lblShiftCode.Text = ds2.Tables["SiftDetails"].Rows[0]["lblShiftCode"].ToString();
                    lblThreecharacteronly.Text = ds2.Tables["SiftDetails"].Rows[0]["lblThreecharacteronly"].ToString();
                    lblStartTime.Text = ds2.Tables["SiftDetails"].Rows[0]["lblStartTime"].ToString();
                    lblEndTime.Text = ds2.Tables["SiftDetails"].Rows[0]["lblEndTime"].ToString();
                    lblShiftDuration.Text = ds2.Tables["SiftDetails"].Rows[0]["lblShiftDuration"].ToString();
                    lblShiftBreakDetail.Text = ds2.Tables["SiftDetails"].Rows[0]["lblShiftBreakDetail"].ToString();
                    lblBreak1.Text = ds2.Tables["SiftDetails"].Rows[0]["lblBreak1"].ToString();
                    lblBreak2.Text = ds2.Tables["SiftDetails"].Rows[0]["lblBreak2"].ToString();
                    lblBeginTime.Text = ds2.Tables["SiftDetails"].Rows[0]["lblBeginTime"].ToString();
                    lblEndTimes.Text = ds2.Tables["SiftDetails"].Rows[0]["lblEndTimes"].ToString();
                    lblBreak1Duration.Text = ds2.Tables["SiftDetails"].Rows[0]["lblBreak1Duration"].ToString();
                    lblBeginTimes.Text = ds2.Tables["SiftDetails"].Rows[0]["lblBeginTimes"].ToString();
                    lblEndTimess.Text = ds2.Tables["SiftDetails"].Rows[0]["lblEndTimess"].ToString();
                    lblBreak2Duration.Text = ds2.Tables["SiftDetails"].Rows[0]["lblBreak2Duration"].ToString();
                    lblSecondWeeklyOffDays.Text = ds2.Tables["SiftDetails"].Rows[0]["lblSecondWeeklyOffDays"].ToString();
                    lblFirstWeeklyOff.Text = ds2.Tables["SiftDetails"].Rows[0]["lblFirstWeeklyOff"].ToString();
                    lblSecondWeeklyOff.Text = ds2.Tables["SiftDetails"].Rows[0]["lblSecondWeeklyOff"].ToString();
                    lblSecondWOType.Text = ds2.Tables["SiftDetails"].Rows[0]["lblSecondWOType"].ToString();
                    lblHalfDayShift.Text = ds2.Tables["SiftDetails"].Rows[0]["lblHalfDayShift"].ToString();
                    lblRemoveDuplicatePunch.Text = ds2.Tables["SiftDetails"].Rows[0]["lblRemoveDuplicatePunch"].ToString();
                    lblMaxEarlyHourAllow.Text = ds2.Tables["SiftDetails"].Rows[0]["lblMaxEarlyHourAllow"].ToString();
                    lblMaxOTAllow.Text = ds2.Tables["SiftDetails"].Rows[0]["lblMaxOTAllow"].ToString();
                    Rdnone.Text = ds2.Tables["SiftDetails"].Rows[0]["Rdnone"].ToString();
                    rdlimitedshift.Text = ds2.Tables["SiftDetails"].Rows[0]["rdlimitedshift"].ToString();
                    lblNoofPresentforWeeklyOff.Text = ds2.Tables["SiftDetails"].Rows[0]["lblNoofPresentforWeeklyOff"].ToString();
                    lblMarkasAbsentasweeklyOffas.Text = ds2.Tables["SiftDetails"].Rows[0]["lblMarkasAbsentasweeklyOffas"].ToString();
                    lblMarkasAbsentasweeklyOffass.Text = ds2.Tables["SiftDetails"].Rows[0]["lblMarkasAbsentasweeklyOffass"].ToString();
                    chkaaa.Text = ds2.Tables["SiftDetails"].Rows[0]["chkaaa"].ToString();
                    chllal.Text = ds2.Tables["SiftDetails"].Rows[0]["chllal"].ToString();
                    lblAbsentOnSinglePunch.Text = ds2.Tables["SiftDetails"].Rows[0]["lblAbsentOnSinglePunch"].ToString();
                    lblOTOption.Text = ds2.Tables["SiftDetails"].Rows[0]["lblOTOption"].ToString();
                    lblOTOutTimeShiftEndtime.Text = ds2.Tables["SiftDetails"].Rows[0]["lblOTOutTimeShiftEndtime"].ToString();
                    lblOTWorkinghrsShifthrs.Text = ds2.Tables["SiftDetails"].Rows[0]["lblOTWorkinghrsShifthrs"].ToString();
                    lblOTEarlyComingLateDeparture.Text = ds2.Tables["SiftDetails"].Rows[0]["lblOTEarlyComingLateDeparture"].ToString();
                    lblWorkingOption.Text = ds2.Tables["SiftDetails"].Rows[0]["lblWorkingOption"].ToString();
                    lblCalculateAllInOut.Text = ds2.Tables["SiftDetails"].Rows[0]["lblCalculateAllInOut"].ToString();
                    lblCalcualteFirstInLastOut.Text = ds2.Tables["SiftDetails"].Rows[0]["lblCalcualteFirstInLastOut"].ToString();
                    lblCalcualteFirstInLastOutWithLunch.Text = ds2.Tables["SiftDetails"].Rows[0]["lblCalcualteFirstInLastOutWithLunch"].ToString();
                    cmdsave.Text = ds2.Tables["SiftDetails"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = ds2.Tables["SiftDetails"].Rows[0]["cmdcancel"].ToString();
                    Button1.Text = ds2.Tables["SiftDetails"].Rows[0]["cmdupdate"].ToString();

                }

            }

            // The uid check runs after the captions are set. Response.Redirect ends the response,
            // and the return keeps the data loading below from running in any case.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }


            DataTable dtl;
            DataTable DtWOType;
            DataTable DtSWOType;




            // Builds the half-day shift list. A synthetic row with id 0 labelled None comes first,
            // followed by every shift ordered by id, so a stored HalfDayShiftID of 0 selects None.
            dtl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "  select 0 as ShiftId, 'None' as ShiftCode  union all   "
                              + " SELECT  [ShiftId],[ShiftCode]  FROM [Mst_Shift]  Order by ShiftId   ");


            cbohalfdayshift.DataSource = dtl;
            cbohalfdayshift.DataValueField = dtl.Columns[0].ToString();
            cbohalfdayshift.DataTextField = dtl.Columns[1].ToString();
            cbohalfdayshift.DataBind();

            // The second week-off type list comes from the business layer. The load code further
            // down maps the stored texts None, Half and Full to this list's values 1, 2 and 3.
            DtWOType = TelreVo.BusinessObject.Select_IIWOtypeList();

            cboSWOtype.DataSource = DtWOType;
            cboSWOtype.DataValueField = DtWOType.Columns[0].ToString();
            cboSWOtype.DataTextField = DtWOType.Columns[1].ToString();
            cboSWOtype.DataBind();

            // Builds the day list for the first weekly off: ids 1 to 7 are Sunday to Saturday and
            // 8 is None. The None row comes from a top 1 select over Mst_user, so it appears only
            // when that table has at least one row.
            DtSWOType = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select 1 as DayId, 'Sunday' as DayName union all "
                                                                                                                        + "select 2 as DayId, 'Monday' as DayName union all "
                                                                                                                        + "select 3 as DayId, 'Tuesday' as DayName union all "
                                                                                                                        + "select 4 as DayId, 'Wednesday' as DayName union all "
                                                                                                                        + "select 5 as DayId, 'Thursday' as DayName union all "
                                                                                                                        + "select 6 as DayId, 'Friday' as DayName union all "
                                                                                                                        + "select 7 as DayId, 'Saturday' as DayName union all "
                                                                                                                        + "select top 1  8 as DayId, 'None' as DayName from Mst_user ");

            cboFWOff.DataSource = DtSWOType;
            cboFWOff.DataValueField = DtSWOType.Columns[0].ToString();
            cboFWOff.DataTextField = DtSWOType.Columns[1].ToString();
            cboFWOff.DataBind();

            // Builds the same day list again for the second weekly-off dropdown, so each control
            // is bound to its own DataTable.
            DataTable DtFWOType = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select 1 as DayId, 'Sunday' as DayName union all "
                                                                                                                        + "select 2 as DayId, 'Monday' as DayName union all "
                                                                                                                        + "select 3 as DayId, 'Tuesday' as DayName union all "
                                                                                                                        + "select 4 as DayId, 'Wednesday' as DayName union all "
                                                                                                                        + "select 5 as DayId, 'Thursday' as DayName union all "
                                                                                                                        + "select 6 as DayId, 'Friday' as DayName union all "
                                                                                                                        + "select 7 as DayId, 'Saturday' as DayName union all "
                                                                                                                        + "select  top 1 8 as DayId, 'None' as DayName from Mst_user ");

            cboSWOff.DataSource = DtFWOType;
            cboSWOff.DataValueField = DtFWOType.Columns[0].ToString();
            cboSWOff.DataTextField = DtFWOType.Columns[1].ToString();
            cboSWOff.DataBind();

            DataTable Dt;
            // Reads the rule columns for the shift in RowId. The three punch-time columns pass
            // through dbo.FmtTime, and SalCalMode is read as 0 when it is null. RowId goes through
            // Convert.ToInt32 before it is placed in the SQL text, so a non-numeric value throws
            // before the query runs.
            Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT twoshiftinaday,"
                                                + " Awaaslal,"
                                                + "dbo.FmtTime([DuplidatePunchMin]) AS [DuplidatePunchMin],"
                                                + "dbo.FmtTime([MaxEarlyComming]) AS [MaxEarlyComming],"
                                                + "dbo.FmtTime([MaxLateGoing]) AS [MaxLateGoing],"
                                                + "[MinPresentForWO],[AWAasAAA],[OTFormula],[WorkHrCalc],[ShowPayroll],isnull(SalCalMode,0)as SalCalMode,AbsentonSinglePunch,shifttype "
                                                +" FROM dbo.mst_shift  where  shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + " ");
            if (Dt.Rows.Count > 0)
            {
                // A twoshiftinaday value of 1 ticks CheckBox1 and selects 1 in DropDownList1. Any
                // other value selects 0 and leaves CheckBox1 as the markup set it. The save
                // handlers write DropDownList1, not CheckBox1, back to this column.
                if (Dt.Rows[0]["twoshiftinaday"].ToString().Trim() == "1")
                {
                    CheckBox1.Checked = true;
                    DropDownList1.SelectedValue = "1";
                }
                else { DropDownList1.SelectedValue = "0"; }
                // A shifttype of 1, 2 or 0 selects rdnashift, rdlimitedshift or Rdnone. The save
                // handlers map the radios back to the same numbers. Any other value leaves all
                // three radios untouched.
                if (Dt.Rows[0]["shifttype"].ToString().Trim() == "1")
                {
                    rdnashift.Checked = true;
                    Rdnone.Checked = false;
                    rdlimitedshift.Checked = false;
                }
                else if (Dt.Rows[0]["shifttype"].ToString().Trim() == "2")
                {
                    rdnashift.Checked = false;
                    rdlimitedshift.Checked = true;
                    Rdnone.Checked = false;

                }
                else if (Dt.Rows[0]["shifttype"].ToString().Trim() == "0")
                {
                    Rdnone.Checked = true;
                    rdnashift.Checked = false;
                    rdlimitedshift.Checked = false;
                }



                // Only the exact text False clears Chkfix; True, or the 0 supplied by the isnull
                // default, checks it. Neither save handler writes Chkfix.
                if (Dt.Rows[0]["SalCalMode"].ToString() == "False") { Chkfix.Checked = false; }
                else { Chkfix.Checked = true; }

                // Each of the three punch-time values gets a leading zero when it comes back four
                // characters long, so 5:30 becomes 05:30 and the box shows two-digit hours. At
                // save, the colon is replaced by a point before the value is parsed as a number.
                txtchekmin.Text = Dt.Rows[0]["DuplidatePunchMin"].ToString();
                if (txtchekmin.Text.Length == 4)
                {
                    txtchekmin.Text = "0" + txtchekmin.Text;
                }

                txtmaxearly.Text = Dt.Rows[0]["MaxEarlyComming"].ToString();
                if (txtmaxearly.Text.Length == 4)
                {
                    txtmaxearly.Text = "0" + txtmaxearly.Text;
                }

                txtmaxrate.Text = Dt.Rows[0]["MaxLateGoing"].ToString();
                if (txtmaxrate.Text.Length == 4)
                {
                    txtmaxrate.Text = "0" + txtmaxrate.Text;
                }

                txtnoofweek.Text = Dt.Rows[0]["MinPresentForWO"].ToString();

                // bool.Parse accepts only True or False text, so AWAasAAA and ShowPayroll must
                // come back in that form. Awaaslal is compared with 1 instead, and any exception
                // there leaves chllal unchecked.
                chkaaa.Checked = bool.Parse(Dt.Rows[0]["AWAasAAA"].ToString());
                try { if (Dt.Rows[0]["Awaaslal"].ToString().Trim() == "1") { chllal.Checked = true; } else { chllal.Checked = false; } } catch (Exception) { chllal.Checked = false; }
                chkpayroll.Checked = bool.Parse(Dt.Rows[0]["ShowPayroll"].ToString());



                // An OTFormula of 1 selects optout, 2 selects optworking and 3 selects optearly.
                // The save handlers encode the same radios with the same numbers. A value outside
                // 1 to 3 leaves all three radios as they were.
                if (int.Parse(Dt.Rows[0]["OTFormula"].ToString()) == 1)
                {
                    optout.Checked = true;
                    optearly.Checked = false;
                    optworking.Checked = false;
                }
                else if (int.Parse(Dt.Rows[0]["OTFormula"].ToString()) == 2)
                {
                    optworking.Checked = true;
                    optout.Checked = false;
                    optearly.Checked = false;
                }
                else if (int.Parse(Dt.Rows[0]["OTFormula"].ToString()) == 3)
                {
                    optearly.Checked = true;
                    optworking.Checked = false;
                    optout.Checked = false;
                }


                // A WorkHrCalc of 1, 2 or 3 selects all in-out, first in last out, or first in
                // last out with lunch. These match the alltime values built at save.
                if (int.Parse(Dt.Rows[0]["WorkHrCalc"].ToString()) == 1)
                {
                    RdCalFirstinLastOut.Checked = false;
                    RdCalFirstInLastOutWithLunch.Checked = false;
                    rdcalallinout.Checked = true;
                }
                else if (int.Parse(Dt.Rows[0]["WorkHrCalc"].ToString()) == 2)
                {
                    RdCalFirstinLastOut.Checked = true;
                    RdCalFirstInLastOutWithLunch.Checked = false;
                    rdcalallinout.Checked = false;
                }
                else if (int.Parse(Dt.Rows[0]["WorkHrCalc"].ToString()) == 3)
                {
                    RdCalFirstInLastOutWithLunch.Checked = true; RdCalFirstinLastOut.Checked = false;
                    rdcalallinout.Checked = false;
                }



                // The AbsentonSinglePunch text must equal one of chk2's item values, because a
                // list control rejects a SelectedValue it does not contain.
                chk2.SelectedValue = Dt.Rows[0]["AbsentonSinglePunch"].ToString();
            }


            DataTable dt;
            // The basic shift fields come from the business layer, while the week-off columns are
            // read by a direct query below. Both queries key on the same RowId.
            dt = TelreVo.BusinessObject.SelectMst_Shift(Convert.ToInt32(Request.QueryString["RowId"].ToString()));
            DataTable ddd;
            if (dt.Rows.Count > 0)
            {
                ddd = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select FirstOffDay,SecondOffDaytype,SecondOffDay,HalfDayShiftID,SecondWeekOffDays from Mst_shift "
                                                                                                 + " where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + " ");

                if (ddd.Rows.Count > 0)
                {

                    // FirstOffDay is stored as a day name, so it is matched by item text. A name
                    // not in the list makes IndexOf return -1, and setting SelectedIndex to -1
                    // clears the selection.
                    cboFWOff.SelectedIndex = cboFWOff.Items.IndexOf(cboFWOff.Items.FindByText(ddd.Rows[0]["FirstOffDay"].ToString().Trim()));

                    // SecondOffDayType is stored as the type's text. These checks turn None, Half
                    // and Full back into cboSWOtype values 1, 2 and 3. Any other text leaves the
                    // list's own default selection.
                    if (ddd.Rows[0]["SecondOffDayType"].ToString().Trim() == "None")
                    {
                        cboSWOtype.SelectedValue = "1";
                    }
                    if (ddd.Rows[0]["SecondOffDayType"].ToString().Trim() == "Half")
                    {
                        cboSWOtype.SelectedValue = "2";
                    }
                    if (ddd.Rows[0]["SecondOffDayType"].ToString().Trim() == "Full")
                    {
                        cboSWOtype.SelectedValue = "3";
                    }

                    cboSWOff.SelectedValue = ddd.Rows[0]["SecondOffDay"].ToString();
                    // HalfDayShiftId is stored as a shift id value, so it is selected directly; 0
                    // picks the None row added to the list above.
                    cbohalfdayshift.SelectedValue = ddd.Rows[0]["HalfDayShiftId"].ToString();
                    // SecondOffDay holds a day name, and each name is turned into its day id from
                    // the list above; for example, Wednesday selects 4. Thursday is matched under
                    // both spellings. Saturday is set by position instead: index 6 is the seventh
                    // row, whose id is 7.
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Sunday")
                    {
                        cboSWOff.SelectedValue = "1";
                    }
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Monday")
                    {
                        cboSWOff.SelectedValue = "2";
                    }
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Tuesday")
                    {
                        cboSWOff.SelectedValue = "3";
                    }
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Wednesday")
                    {
                        cboSWOff.SelectedValue = "4";
                    }
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Thursday" || ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Thrusday")
                    {
                        cboSWOff.SelectedValue = "5";
                    }
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Friday")
                    {
                        cboSWOff.SelectedValue = "6";
                    }
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "Saturday")
                    {
                        cboSWOff.SelectedIndex = 6;
                    }
                    if (ddd.Rows[0]["SecondOffDay"].ToString().Trim() == "None")
                    {
                        cboSWOff.SelectedValue = "8";
                    }
                }

                // SecondWeekOffDays is the comma list built at save, with one slot per week of the
                // month holding either the week number or 0. For 1,0,3,0,0, boxes one and three
                // are ticked, and 0 matches no case. When the list ends with a comma, Split yields
                // a final empty piece that int.Parse rejects, and the empty catch ends the loop
                // after all earlier pieces have been applied.
                String[] SWeekOff = null;
                if (!ddd.Rows[0]["SecondWeekOffDays"].ToString().Trim().Equals(""))
                {
                    try
                    {
                        String SWOff = ddd.Rows[0]["SecondWeekOffDays"].ToString().Trim();
                        int index;
                        SWOff = SWOff.Trim();
                        SWeekOff = SWOff.Split(',');
                        for (index = 0; index <= SWeekOff.Length - 1; index++)
                        {
                            int day = int.Parse(SWeekOff[index].ToString());
                            switch (day)
                            {
                                case 1: chksw1.Checked = true; break;
                                case 2: chksw2.Checked = true; break;
                                case 3: chksw3.Checked = true; break;
                                case 4: chksw4.Checked = true; break;
                                case 5: chksw5.Checked = true; break;
                            }
                        }
                    }
                    catch (Exception) { }
                }


                // The business-layer row fills the time and name boxes with its values as
                // returned. The code box is then disabled, so the shift code cannot be changed on
                // this form when editing.
                txtSftCode.Text = dt.Rows[0]["ShiftCode"].ToString();
                txtsftname.Text = dt.Rows[0]["ShiftName"].ToString();
                txtsftstarttime.Text = dt.Rows[0]["StartTime"].ToString();
                txtsiftendtime.Text = dt.Rows[0]["EndTime"].ToString();
                txtsiftduration.Text = dt.Rows[0]["ShiftDuration"].ToString();
                txtbegen1time.Text = dt.Rows[0]["Break1Begun"].ToString();
                txtend1time.Text = dt.Rows[0]["Break1End"].ToString();
                txtbreak1duration.Text = dt.Rows[0]["Break1Duration"].ToString();

                txtbegen2time.Text = dt.Rows[0]["Break2Begun"].ToString();
                txtend2time.Text = dt.Rows[0]["Break2End"].ToString();
                txtbreak2duration.Text = dt.Rows[0]["Break2Duration"].ToString();
                txtSftCode.Enabled = false;
                // A break duration that reads 0.00 counts as no break, so that break's checkbox is
                // cleared. When the box is cleared, the save handlers store zeros for that break's
                // begin, end and duration.
                if (txtbreak1duration.Text == "0.00")
                {
                    Chkbreak1.Checked = false;
                    Chkbreak2_CheckedChanged(null, null);
                }
                else
                {
                    Chkbreak1.Checked = true;
                    Chkbreak2_CheckedChanged(null, null);
                }
                if (txtbreak2duration.Text == "0.00")
                {
                    Chkbreak2.Checked = false;
                    Chkbreak1_CheckedChanged(null, null);
                }
                else
                {
                    Chkbreak2.Checked = true;
                    Chkbreak1_CheckedChanged(null, null);
                }
            }


        }
    }
    /// <summary>
    /// Turns a checkbox state into 1 or 0 for the SQL text. It is used for the AWAasAAA and
    /// Awaaslal columns.
    /// </summary>
    int checkbooldata(CheckBox chk)
    {
        int chkvalue = 0;
        if (chk.Checked == true)
        {
            chkvalue = 1;
        }
        else
        {
            chkvalue = 0;
        }
        return chkvalue;
    }
    /// <summary>
    /// Turns text into a number literal for the SQL text. Parsing and output both use the invariant
    /// culture, so the result always uses a dot as the decimal point; for example, 00.15 becomes
    /// 0.15. Empty or non-numeric text returns the word NULL, which writes a database null into
    /// that column.
    /// </summary>
    string sqlnumber(string value)
    {
        decimal number;
        if (decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        return "NULL";
    }
    /// <summary>
    /// Saves the form as a new shift when RowId is 0, or over the shift named by RowId otherwise.
    /// The steps run in a fixed order: validate, encode radio and checkbox choices, turn times into
    /// decimals, write the core row through the business layer, then set the remaining columns with
    /// direct updates.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // The duration text reads 00:00 when, for example, start and end times are equal, since
        // the end-time handler then produces 00:00:00 trimmed to 00:00. Saving stops here with an
        // alert and focus on the start time.
        if (txtsiftduration.Text.Trim() == "00:00")
        {
            string script2;
            script2 = "<script> alert('Message: Please Fill  Shift StartTime & Shift EndTime First ! ')</script>";
            // Every alert on this page registers under the key vv, and within one request a later
            // registration with a key already used is ignored.
            this.Page.RegisterStartupScript("vv", script2);
            txtsftstarttime.Focus();
            return;
        }

        // The code must be exactly three characters as typed, before trimming, although the insert
        // and update calls receive the trimmed text.
        if (txtSftCode.Text.Length != 3)
        {
            string script2;
            script2 = "<script> alert('Message: Shift code length must be 3 characters ! ')</script>";
            this.Page.RegisterStartupScript("vv", script2);
            txtSftCode.Focus();
            return;
        }
        decimal tshftstarttime;
        decimal tshiftendtime;
        decimal tshiftduration;

        decimal tbreak1time;
        decimal tbreak1endtime;
        decimal tbreak1duration;

        decimal tbreak2time;
        decimal tbreak2endtime;
        decimal tbreak2duration;

        int OTFullogic = 0;
        int res = 0;

        // OTFullogic stays 0 when no overtime radio is checked. The checks run as an else-if
        // chain, so the first checked radio wins.
        if (optout.Checked)
        {
            OTFullogic = 1;
        }
        else if (optworking.Checked)
        {
            OTFullogic = 2;
        }
        else if (optearly.Checked)
        {
            OTFullogic = 3;
        }
        // Each check here overwrites the previous one, so the last checked option wins. If none is
        // checked, alltime stays empty and the Convert.ToInt32 call in the updates throws.
        String alltime = "";
        if (rdcalallinout.Checked == true)
        {
            alltime = "1";
        }
        if (RdCalFirstinLastOut.Checked == true)
        {
            alltime = "2";
        }
        if (RdCalFirstInLastOutWithLunch.Checked == true)
        {
            alltime = "3";
        }
        // Colons become points and the result is written back into the boxes, so 00:15 becomes
        // 00.15 both for sqlnumber and in the text the control shows on any later render.
        string checkm = txtchekmin.Text;
        checkm = checkm.Replace(':', '.');
        txtchekmin.Text = checkm;

        checkm = txtmaxearly.Text;
        checkm = checkm.Replace(':', '.');
        txtmaxearly.Text = checkm;

        checkm = txtmaxrate.Text;
        checkm = checkm.Replace(':', '.');
        txtmaxrate.Text = checkm;

        checkm = txtnoofweek.Text;
        checkm = checkm.Replace(':', '.');
        txtnoofweek.Text = checkm;

        // Builds SecondWeekOffDays with one slot per week checkbox: the week number when ticked
        // and 0 when not, each followed by a comma. With weeks 2 and 4 ticked the result is
        // 0,2,0,4,0, ending in a comma. When week 5 is ticked, its trailing comma is removed,
        // giving for example 1,0,0,0,5.
        String getval = "";
        if (chksw1.Checked)
        {
            getval = "1,";
        }
        else
        {
            getval = "0,";
        }
        if (chksw2.Checked)
        {
            getval = getval + "2,";
        }
        else
        {
            getval = getval + "0,";
        }
        if (chksw3.Checked)
        {
            getval = getval + "3,";
        }
        else
        {
            getval = getval + "0,";
        }
        if (chksw4.Checked)
        {
            getval = getval + "4,";
        }
        else
        {
            getval = getval + "0,";
        }
        if (chksw5.Checked)
        {
            getval = getval + "5,";
            getval = getval.Remove(getval.Length - 1, 1);
        }
        else
        {
            getval = getval + "0,";
        }

        //////////////// Time
        tshftstarttime = Convert.ToDecimal(txtsftstarttime.Text.ToString().Replace(':', '.'));
        // Times are stored as decimals made from the hh:mm text by swapping the colon for a point.
        // So 09:30 becomes 9.30 and a duration of 08:45 becomes 8.45, meaning the digits after the
        // point are minutes, not a fraction of an hour. Convert.ToDecimal with a string argument
        // parses using the server's current culture.
        tshiftendtime = Convert.ToDecimal(txtsiftendtime.Text.ToString().Replace(':', '.'));
        tshiftduration = Convert.ToDecimal(txtsiftduration.Text.ToString().Replace(':', '.'));

        // An unticked break is saved as all zeros whatever its text boxes hold. A ticked break
        // needs parsable text in all three of its boxes.
        if (Chkbreak1.Checked == true)
        {
            tbreak1time = Convert.ToDecimal(txtbegen1time.Text.ToString().Replace(':', '.'));
            tbreak1endtime = Convert.ToDecimal(txtend1time.Text.ToString().Replace(':', '.'));
            tbreak1duration = Convert.ToDecimal(txtbreak1duration.Text.ToString().Replace(':', '.'));
        }
        else
        {
            tbreak1time = 0.0m;
            tbreak1endtime = 0.0m;
            tbreak1duration = 0.0m;
        }
        if (Chkbreak2.Checked == true)
        {
            tbreak2time = Convert.ToDecimal(txtbegen2time.Text.ToString().Replace(':', '.'));
            tbreak2endtime = Convert.ToDecimal(txtend2time.Text.ToString().Replace(':', '.'));
            tbreak2duration = Convert.ToDecimal(txtbreak2duration.Text.ToString().Replace(':', '.'));
        }
        else
        {
            tbreak2time = 0.0m;
            tbreak2endtime = 0.0m;
            tbreak2duration = 0.0m;
        }

        
        // A RowId of 0 means a new shift; any other value is the id of the shift being edited.
        int rowid= Convert.ToInt32(Request.QueryString["RowId"].ToString());
        if (rowid == 0)
        {
            // The business-layer insert takes the core times and the session user id. Its result
            // decides what follows: 0 lets the follow-up updates run, while 1 and 9 lead to the
            // duplicate and query-error alerts after the branch.
            res = TelreVo.BusinessObject.InsertMst_Shift(txtSftCode.Text.ToString().Trim(), txtsftname.Text.ToString().Trim(), tshftstarttime, tshiftendtime, tshiftduration,
                                                                      tbreak1time, tbreak1endtime, tbreak1duration, tbreak2time, tbreak2endtime, tbreak2duration,
                                                                      Convert.ToInt32(Session["uid"].ToString()));
            // The new row's id is taken to be the largest ShiftId, so the follow-up updates target
            // whichever shift has the highest id at that moment.
            var dr = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Max(ShiftId) as ShiftId  from mst_shift");
            if (dr.Rows.Count > 0 && res == 0)
            {
                // Maps the radios back to shifttype 1, 2 and 0, as on load; with no radio checked
                // the value stays 0.
                int shifttype = 0;
                if (rdnashift.Checked == true)
                {
                    shifttype = 1;
                }
                else if (rdlimitedshift.Checked == true)
                {
                    shifttype = 2;
                }
                else if (Rdnone.Checked == true)
                {
                    shifttype = 0;
                }
                // The first and second off days and the second off type are stored as the visible
                // item text, not the item value, which is why Page_Load matches them by text.
                // HalfDayShiftID uses the selected value.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set shifttype=" + shifttype + ", FirstOffDay='" + cboFWOff.SelectedItem.Text.Trim()
                                                + "',SecondOffDaytype='" + cboSWOtype.SelectedItem.Text.Trim() + "',SecondOffDay='" + cboSWOff.SelectedItem.Text.Trim() + "',HalfDayShiftID='" + cbohalfdayshift.SelectedValue
                                                + "',SecondWeekOffDays='" + getval + "'  where shiftid=" + dr.Rows[0]["shiftid"].ToString() + "");

                // The four text values pass through sqlnumber and the two checkboxes through
                // checkbooldata. ShowPayroll is written as 1 regardless of chkpayroll.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set DuplidatePunchMin=" + sqlnumber(txtchekmin.Text.Trim())
                                                                                   + ",MaxEarlyComming=" + sqlnumber(txtmaxearly.Text.Trim()) + ",MaxLateGoing=" + sqlnumber(txtmaxrate.Text.Trim())
                                                                                   + ",MinPresentForWO=" + sqlnumber(txtnoofweek.Text.Trim()) + ", AWAasAAA=" + checkbooldata(chkaaa) +", OTFormula= "+ OTFullogic  + ",WorkHrCalc=" + Convert.ToInt32(alltime)
                                                                    + ",ShowPayroll=1,absentonsinglePunch=" + chk2.SelectedValue.ToString() + " ,Awaaslal=" + checkbooldata(chllal) + " where shiftid=" + dr.Rows[0]["shiftid"].ToString() + "");

                string da1;
                da1 = "0";
                // twoshiftinaday takes DropDownList1's selected value and is written in a separate
                // update of its own.
                da1=  DropDownList1.SelectedValue.ToString();
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set twoshiftinaday=" + da1 + " where shiftid=" + dr.Rows[0]["shiftid"].ToString() + "");
            }
        }
        else
        {
            // Any exception in the edit path, from the business-layer update or from any of the
            // direct updates, is caught here and shows an input alert.
            try
            {

                // The update keys on RowId and passes the same fields as the insert. The code box
                // is disabled on edit, so the code sent is the one loaded with the page.
                res = TelreVo.BusinessObject.UpdateMst_Shift(txtSftCode.Text.ToString().Trim(), txtsftname.Text.ToString().Trim(), tshftstarttime, tshiftendtime, tshiftduration,
                                                                      tbreak1time, tbreak1endtime, tbreak1duration, tbreak2time, tbreak2endtime, tbreak2duration,
                                                                      Convert.ToInt32(Session["uid"].ToString()), Convert.ToInt32(Request.QueryString["RowId"].ToString()));

                int shifttype = 0;
                if (rdnashift.Checked == true)
                {
                    shifttype = 1;
                }
                else if (rdlimitedshift.Checked == true)
                {
                    shifttype = 2;
                }
                else if (Rdnone.Checked == true)
                {
                    shifttype = 0;
                }
                // Runs the same week-off, rule and two-shift updates as the insert branch, but
                // keyed on RowId instead of the highest id.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set shifttype=" + shifttype + ", FirstOffDay='" + cboFWOff.SelectedItem.Text.Trim()
                                                  + "',SecondOffDaytype='" + cboSWOtype.SelectedItem.Text.Trim() + "',SecondOffDay='" + cboSWOff.SelectedItem.Text.Trim() + "',HalfDayShiftID='" + cbohalfdayshift.SelectedValue
                                                  + "',SecondWeekOffDays='" + getval + "'  where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");

                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update  mst_shift  set DuplidatePunchMin=" + sqlnumber(txtchekmin.Text.Trim())
                                                                                   + ",MaxEarlyComming=" + sqlnumber(txtmaxearly.Text.Trim()) + ",MaxLateGoing=" + sqlnumber(txtmaxrate.Text.Trim())
                                                                                   + ",MinPresentForWO=" + sqlnumber(txtnoofweek.Text.Trim()) + ", AWAasAAA=" + checkbooldata(chkaaa) + ", OTFormula= " + OTFullogic +
                                                                                   ",WorkHrCalc=" + Convert.ToInt32(alltime) + ",ShowPayroll=1,absentonsinglePunch=" + chk2.SelectedValue.ToString() + ",Awaaslal=" + checkbooldata(chllal) + "  where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");
                string da;
                da = "0";
                da = DropDownList1.SelectedValue.ToString();
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set twoshiftinaday=" + da + " where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");
            }
            catch (Exception)
            {
                string script12;
                script12 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", script12);
            }
        }

        // A result of 1 shows the duplicate alert and 9 the query-error alert, and both keep the
        // user on the page. Any other value is treated as saved, and the browser is sent to
        // SiftDetailsList.aspx.
        if (res == 1)
        {
            string script1;
            script1 = "<script> alert('Message: This Record Alaready Exist')</script>";
            this.Page.RegisterStartupScript("vv", script1);
            txtSftCode.Focus();
            return;
        }
        else if (res == 9)
        {
            string script2;
            script2 = "<script> alert('Message: Error In Executing Query')</script>";
            this.Page.RegisterStartupScript("vv", script2);
            txtSftCode.Focus();
            return;
        }
        string script3;
        script3 = "<script> alert('Message: Your Record Successfully Saved')</script>";
        this.Page.RegisterStartupScript("vv", script3);
        Response.Redirect("SiftDetailsList.aspx");
    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Returns to the shift list without writing anything from the form.
        Response.Redirect("SiftDetailsList.aspx");
    }
    protected void Chkbreak1_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void Chkbreak2_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void txtsftstarttime_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Recomputes the shift duration as hh:mm text whenever the end time changes, and writes it
    /// into txtsiftduration for the save handlers to use.
    /// </summary>
    protected void txtsiftendtime_TextChanged(object sender, EventArgs e)
    {
        // Any parse failure, such as an empty start or end box, is swallowed and the duration box
        // keeps its previous text.
        try
        {


            TimeSpan time1 = TimeSpan.Parse("23:58:59");
            TimeSpan starttime = TimeSpan.Parse(txtsftstarttime.Text);
            TimeSpan endtime = TimeSpan.Parse(txtsiftendtime.Text);
            TimeSpan duration;

            // When the end is before the start, the shift crosses midnight: 23:58:59 minus start,
            // plus end, plus 00:01:01, which totals 24 hours minus start plus end. For start 22:00
            // and end 06:00 this is 01:58:59 + 06:00 + 00:01:01 = 08:00:00, shown as 08:00.
            if (endtime < starttime)
            {
                time1 = time1.Subtract(starttime);
                duration = time1.Add(endtime);
                duration = duration.Add(TimeSpan.Parse("00:01:01"));

                txtsiftduration.Text = duration.ToString();
                string dd;
                dd = txtsiftduration.Text;
                // TimeSpan text ends in :ss, so removing the last three characters leaves hh:mm;
                // 08:00:00 becomes 08:00.
                dd = dd.Remove(dd.Length - 1);
                dd = dd.Remove(dd.Length - 1);
                dd = dd.Remove(dd.Length - 1);
                txtsiftduration.Text = dd;
            }
            else
            {
                // For a same-day shift, 09:00 to 17:30 gives 08:30:00, shown as 08:30.
                duration = endtime.Subtract(starttime);
                txtsiftduration.Text = duration.ToString();
                string dd;
                dd = txtsiftduration.Text;
                dd = dd.Remove(dd.Length - 1);
                dd = dd.Remove(dd.Length - 1);
                dd = dd.Remove(dd.Length - 1);
                txtsiftduration.Text = dd;
            }
        }
        catch (Exception)
        { }

    }
    /// <summary>
    /// Recomputes the break 1 duration when its end time changes, trimmed to hh:mm the same way as
    /// the shift duration. This handler has no exception handling, so text that TimeSpan.Parse
    /// rejects raises an exception from the request.
    /// </summary>
    protected void txtend1time_TextChanged(object sender, EventArgs e)
    {
        TimeSpan time1 = TimeSpan.Parse("23:59:59");
        TimeSpan starttime = TimeSpan.Parse(txtbegen1time.Text);
        TimeSpan endtime = TimeSpan.Parse(txtend1time.Text);
        TimeSpan duration;

        // When the end is earlier than the begin, the break is taken to cross midnight, and the
        // duration is 23:59:59 minus begin plus end.
        if (endtime < starttime)
        {
            time1 = time1.Subtract(starttime);
            duration = time1.Add(endtime);
            txtbreak1duration.Text = duration.ToString();
            string dd;
            dd = txtbreak1duration.Text;
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            txtbreak1duration.Text = dd;
        }
        else
        {
            // For a same-day break, 13:00 to 13:30 gives 00:30:00, shown as 00:30.
            duration = endtime.Subtract(starttime);
            txtbreak1duration.Text = duration.ToString();
            string dd;
            dd = txtbreak1duration.Text;
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            txtbreak1duration.Text = dd;
        }

    }
    /// <summary>
    /// Does for break 2 what txtend1time_TextChanged does for break 1, using the second break's
    /// begin, end and duration boxes and the same midnight rule.
    /// </summary>
    protected void txtend2time_TextChanged(object sender, EventArgs e)
    {
        TimeSpan time1 = TimeSpan.Parse("23:59:59");
        TimeSpan starttime = TimeSpan.Parse(txtbegen2time.Text);
        TimeSpan endtime = TimeSpan.Parse(txtend2time.Text);
        TimeSpan duration;

        if (endtime < starttime)
        {
            time1 = time1.Subtract(starttime);
            duration = time1.Add(endtime);
            txtbreak2duration.Text = duration.ToString();
            string dd;
            dd = txtbreak2duration.Text;
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            txtbreak2duration.Text = dd;
        }
        else
        {
            duration = endtime.Subtract(starttime);
            txtbreak2duration.Text = duration.ToString();
            string dd;
            dd = txtbreak2duration.Text;
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            dd = dd.Remove(dd.Length - 1);
            txtbreak2duration.Text = dd;
        }

    }
    protected void txtbegen2time_TextChanged(object sender, EventArgs e)
    {

    }
    protected void cboFWOff_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void cboSWOff_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }
    protected void cboSWOtype_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }
    protected void cbohalfdayshift_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Runs the same validation, encoding and insert-or-update steps as cmdsave_Click and reads the
    /// same controls. The difference is in the edit branch, which also writes the week-off settings
    /// to Mst_employee.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (txtsiftduration.Text.Trim() == "00:00")
        {
            string script2;
            script2 = "<script> alert('Message: Please Fill  Shift StartTime & Shift EndTime First ! ')</script>";
            this.Page.RegisterStartupScript("vv", script2);
            txtsftstarttime.Focus();
            return;
        }

        // As in cmdsave_Click, the length is checked on the untrimmed text, so leading or trailing
        // spaces count toward the three characters.
        if (txtSftCode.Text.Length != 3)
        {
            string script2;
            script2 = "<script> alert('Message: Shift code length must be 3 characters ! ')</script>";
            this.Page.RegisterStartupScript("vv", script2);
            txtSftCode.Focus();
            return;
        }
        decimal tshftstarttime;
        decimal tshiftendtime;
        decimal tshiftduration;

        decimal tbreak1time;
        decimal tbreak1endtime;
        decimal tbreak1duration;

        decimal tbreak2time;
        decimal tbreak2endtime;
        decimal tbreak2duration;

        int OTFullogic = 0;
        int res = 0;

        if (optout.Checked)
        {
            OTFullogic = 1;
        }
        else if (optworking.Checked)
        {
            OTFullogic = 2;
        }
        else if (optearly.Checked)
        {
            OTFullogic = 3;
        }

        String alltime = "";
        if (rdcalallinout.Checked == true)
        {
            alltime = "1";
        }
        if (RdCalFirstinLastOut.Checked == true)
        {
            alltime = "2";
        }
        if (RdCalFirstInLastOutWithLunch.Checked == true)
        {
            alltime = "3";
        }
        string checkm = txtchekmin.Text;
        checkm = checkm.Replace(':', '.');
        txtchekmin.Text = checkm;

        checkm = txtmaxearly.Text;
        checkm = checkm.Replace(':', '.');
        txtmaxearly.Text = checkm;

        checkm = txtmaxrate.Text;
        checkm = checkm.Replace(':', '.');
        txtmaxrate.Text = checkm;

        checkm = txtnoofweek.Text;
        checkm = checkm.Replace(':', '.');
        txtnoofweek.Text = checkm;

        String getval = "";
        if (chksw1.Checked)
        {
            getval = "1,";
        }
        else
        {
            getval = "0,";
        }
        if (chksw2.Checked)
        {
            getval = getval + "2,";
        }
        else
        {
            getval = getval + "0,";
        }
        if (chksw3.Checked)
        {
            getval = getval + "3,";
        }
        else
        {
            getval = getval + "0,";
        }
        if (chksw4.Checked)
        {
            getval = getval + "4,";
        }
        else
        {
            getval = getval + "0,";
        }
        if (chksw5.Checked)
        {
            // Week 5 is the last slot, so its trailing comma is dropped when it is ticked; an
            // unticked week 5 leaves the list ending in 0 and a comma.
            getval = getval + "5,";
            getval = getval.Remove(getval.Length - 1, 1);
        }
        else
        {
            getval = getval + "0,";
        }

        //////////////// Time
        tshftstarttime = Convert.ToDecimal(txtsftstarttime.Text.ToString().Replace(':', '.'));
        tshiftendtime = Convert.ToDecimal(txtsiftendtime.Text.ToString().Replace(':', '.'));
        tshiftduration = Convert.ToDecimal(txtsiftduration.Text.ToString().Replace(':', '.'));

        if (Chkbreak1.Checked == true)
        {
            tbreak1time = Convert.ToDecimal(txtbegen1time.Text.ToString().Replace(':', '.'));
            tbreak1endtime = Convert.ToDecimal(txtend1time.Text.ToString().Replace(':', '.'));
            tbreak1duration = Convert.ToDecimal(txtbreak1duration.Text.ToString().Replace(':', '.'));
        }
        else
        {
            tbreak1time = 0.0m;
            tbreak1endtime = 0.0m;
            tbreak1duration = 0.0m;
        }
        if (Chkbreak2.Checked == true)
        {
            tbreak2time = Convert.ToDecimal(txtbegen2time.Text.ToString().Replace(':', '.'));
            tbreak2endtime = Convert.ToDecimal(txtend2time.Text.ToString().Replace(':', '.'));
            tbreak2duration = Convert.ToDecimal(txtbreak2duration.Text.ToString().Replace(':', '.'));
        }
        else
        {
            tbreak2time = 0.0m;
            tbreak2endtime = 0.0m;
            tbreak2duration = 0.0m;
        }

        // A RowId of 0 inserts a new shift; the edit branch below is the only place where employee
        // rows are changed.
        int rowid = Convert.ToInt32(Request.QueryString["RowId"].ToString());
        if (rowid == 0)
        {
            res = TelreVo.BusinessObject.InsertMst_Shift(txtSftCode.Text.ToString().Trim(), txtsftname.Text.ToString().Trim(), tshftstarttime, tshiftendtime, tshiftduration,
                                                                      tbreak1time, tbreak1endtime, tbreak1duration, tbreak2time, tbreak2endtime, tbreak2duration,
                                                                      Convert.ToInt32(Session["uid"].ToString()));
            // As in cmdsave_Click, the follow-up updates target the highest ShiftId and run only
            // when the insert result is 0.
            var dr = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Max(ShiftId) as ShiftId  from mst_shift");
            if (dr.Rows.Count > 0 && res == 0)
            {
                int shifttype = 0;
                if (rdnashift.Checked == true)
                {
                    shifttype = 1;
                }
                else if (rdlimitedshift.Checked == true)
                {
                    shifttype = 2;
                }
                else if (Rdnone.Checked == true)
                {
                    shifttype = 0;
                }
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set shifttype=" + shifttype + ", FirstOffDay='" + cboFWOff.SelectedItem.Text.Trim()
                                                + "',SecondOffDaytype='" + cboSWOtype.SelectedItem.Text.Trim() + "',SecondOffDay='" + cboSWOff.SelectedItem.Text.Trim() + "',HalfDayShiftID='" + cbohalfdayshift.SelectedValue
                                                + "',SecondWeekOffDays='" + getval + "'  where shiftid=" + dr.Rows[0]["shiftid"].ToString() + "");

                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set DuplidatePunchMin=" + sqlnumber(txtchekmin.Text.Trim())
                                                                                   + ",MaxEarlyComming=" + sqlnumber(txtmaxearly.Text.Trim()) + ",MaxLateGoing=" + sqlnumber(txtmaxrate.Text.Trim())
                                                                                   + ",MinPresentForWO=" + sqlnumber(txtnoofweek.Text.Trim()) + ", AWAasAAA=" + checkbooldata(chkaaa) + ", OTFormula= " + OTFullogic + ",WorkHrCalc=" + Convert.ToInt32(alltime)
                                                                    + ",ShowPayroll=1,absentonsinglePunch=" + chk2.SelectedValue.ToString() + " ,Awaaslal=" + checkbooldata(chllal) + " where shiftid=" + dr.Rows[0]["shiftid"].ToString() + "");
                string da1;
                da1 = "0";
                da1 = DropDownList1.SelectedValue.ToString();
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set twoshiftinaday=" + da1 + " where shiftid=" + dr.Rows[0]["shiftid"].ToString() + "");
            }
        }
        else
        {
            try
            {
                //shift
                res = TelreVo.BusinessObject.UpdateMst_Shift(txtSftCode.Text.ToString().Trim(), txtsftname.Text.ToString().Trim(), tshftstarttime, tshiftendtime, tshiftduration,
                                                                      tbreak1time, tbreak1endtime, tbreak1duration, tbreak2time, tbreak2endtime, tbreak2duration,
                                                                      Convert.ToInt32(Session["uid"].ToString()), Convert.ToInt32(Request.QueryString["RowId"].ToString()));
                //shift


                int shifttype = 0;
                if (rdnashift.Checked == true)
                {
                    shifttype = 1;
                }
                else if (rdlimitedshift.Checked == true)
                {
                    shifttype = 2;
                }
                else if (Rdnone.Checked == true)
                {
                    shifttype = 0;
                }
                // On edit, the week-off values are written first to this shift and then, in the
                // next statement, to every Mst_employee row whose shiftid is this shift. Those
                // employees take the shift's first and second off days, second off type, half-day
                // shift and week list, while the rule columns below stay on the shift row only.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set shifttype=" + shifttype + ", FirstOffDay='" + cboFWOff.SelectedItem.Text.Trim()
                                                  + "',SecondOffDaytype='" + cboSWOtype.SelectedItem.Text.Trim() + "',SecondOffDay='" + cboSWOff.SelectedItem.Text.Trim() + "',HalfDayShiftID='" + cbohalfdayshift.SelectedValue
                                                  + "',SecondWeekOffDays='" + getval + "'  where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");

                //Employee
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  Mst_employee   set FirstOffDay='" + cboFWOff.SelectedItem.Text.Trim()
                                                  + "',SecondOffDaytype='" + cboSWOtype.SelectedItem.Text.Trim() + "',SecondOffDay='" + cboSWOff.SelectedItem.Text.Trim() + "',HalfDayShiftID='" + cbohalfdayshift.SelectedValue
                                                  + "',SecondWeekOffDays='" + getval + "'  where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");

                // The rule columns are written after the employee update. An exception here leaves
                // the week-off changes already stored on both the shift and its employees.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update  mst_shift  set DuplidatePunchMin=" + sqlnumber(txtchekmin.Text.Trim())
                                                                                   + ",MaxEarlyComming=" + sqlnumber(txtmaxearly.Text.Trim()) + ",MaxLateGoing=" + sqlnumber(txtmaxrate.Text.Trim())
                                                                                   + ",MinPresentForWO=" + sqlnumber(txtnoofweek.Text.Trim()) + ", AWAasAAA=" + checkbooldata(chkaaa) + ", OTFormula= " + OTFullogic +
                                                                                   ",WorkHrCalc=" + Convert.ToInt32(alltime) + ",ShowPayroll=1,absentonsinglePunch=" + chk2.SelectedValue.ToString() + ",Awaaslal=" + checkbooldata(chllal) + "  where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");
                string da;
                da = "0";
                da = DropDownList1.SelectedValue.ToString();
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update  mst_shift  set twoshiftinaday=" + da + " where shiftid=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");
            }
            catch (Exception)
            {
                string script12;
                script12 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", script12);


            }
        }

        // Handles the result codes as cmdsave_Click does: 1 and 9 show an alert and stay on the
        // page, and any other value goes on to the success alert and the redirect to the list
        // page.
        if (res == 1)
        {
            string script1;
            script1 = "<script> alert('Message: This Record Alaready Exist')</script>";
            this.Page.RegisterStartupScript("vv", script1);
            txtSftCode.Focus();
            return;
        }
        else if (res == 9)
        {
            string script2;
            script2 = "<script> alert('Message: Error In Executing Query')</script>";
            this.Page.RegisterStartupScript("vv", script2);
            txtSftCode.Focus();
            return;
        }

        string script3;
        script3 = "<script> alert('Message: Your Record Successfully Saved')</script>";
        this.Page.RegisterStartupScript("vv", script3);
        Response.Redirect("SiftDetailsList.aspx");
    }
}
