/*
 * Code-behind for a page that creates or edits one employee office-time policy row in
 * Mst_EmpOfficeTime, chosen by the integer RowId query value, where 0 means a new policy. On first
 * load, Page_Load checks the session, sets layout classes, loads label text from a per-language
 * XML file, tries to add optional columns to the table, and then fills every control from the
 * stored row. cmdsave_Click reads the controls back, turns colon times into decimals, and builds
 * one INSERT or UPDATE string, escaping text through SqlText and flags through SqlBit. The two
 * change handlers fill dependent fields on the form.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
public partial class EmployeePolicy : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sets no-cache so the browser re-requests the page instead of showing a stored copy of
        // policy values.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);



        // All setup runs only on the first request; on postbacks the controls keep their
        // view-state values, so reloading here would overwrite the user's edits before
        // cmdsave_Click reads them.
        if (!IsPostBack)
        {
            try
            {
                // When the "fullaccess" session entry is missing, ToString throws, and the catch
                // sends the user to Default.aspx. Panel1 is shown only for the exact trimmed value
                // "1".
                if (Session["fullaccess"].ToString().Trim() == "1")
                {
                    Panel1.Visible = true;
                }
                else
                {
                    Panel1.Visible = false;
                }
            }
            catch (Exception Ex)
            {
                Response.Redirect("Default.aspx");
            }


            // The "H" menu type uses a full-width container and any other value uses a fixed-width
            // one. The card header gets the same classes in both branches.
            if (Database.menutype == "H")
            {
                Employeepolicy.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                Employeepolicy.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }



            // to read language 
            String filename;
            System.Xml.XmlTextReader xmlreader;
            System.Data.DataSet ds = new DataSet();

            // Session["language"] names an XML file under App_Data, for example a value of "en"
            // reads ~/App_Data/en.xml. Without that entry, the labels keep the text from the
            // markup.
            if (Session["language"] != null)
            {

                filename = Session["language"].ToString().Trim();
                xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + (filename + ".xml")));
                // With a null XmlResolver, the reader does not fetch external entities or DTDs
                // that the file refers to.
                xmlreader.XmlResolver = null;

                ds.ReadXml(xmlreader);
                xmlreader.Close();

                // Each column of the first row of the "EmployeePolicy" table holds the text for
                // the control with the same name. If the file has other tables but no
                // "EmployeePolicy" table, or that table lacks a column, these lines throw.
                if (ds.Tables.Count != 0)
                {
                    lblEmployeesPolicyDetails.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblEmployeesPolicyDetails"].ToString();
                    lblPolicyName.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblPolicyName"].ToString();
                    lblAdvancedEmployeePolicyDetails.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblAdvancedEmployeePolicyDetails"].ToString();
                    lblPermittedLateArrival.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblPermittedLateArrival"].ToString();
                    lblPermitedEarlyDeparture.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblPermitedEarlyDeparture"].ToString();
                    lblMarkasHalfDayifworkinghourLessThan.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblMarkasHalfDayifworkinghourLessThan"].ToString();
                    lblMarkasAbsentifworkinghourLessThan.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblMarkasAbsentifworkinghourLessThan"].ToString();
                    lblLateArrival.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblLateArrival"].ToString();
                    lblEarlyDeparture.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblEarlyDeparture"].ToString();
                    lblOtherEmployeePolicyDetails.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblOtherEmployeePolicyDetails"].ToString();
                    lblRequiredPunchesInDay.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblRequiredPunchesInDay"].ToString();
                    lblSinglePunchOnly.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblSinglePunchOnly"].ToString();
                    lblEnableLateCommingSetting.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblEnableLateCommingSetting"].ToString();
                    RdCutLeave.Text = ds.Tables["EmployeePolicy"].Rows[0]["RdCutLeave"].ToString();
                    lblNoOfLateInaMonth.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblNoOfLateInaMonth"].ToString();
                    lblCutDays.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblCutDays"].ToString();
                    lblOvertimeAllowIgnoreOvertime.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblOvertimeAllowIgnoreOvertime"].ToString();
                    // The lunch-as-overtime checkbox label is cleared here, not taken from the
                    // language file.
                    ChkShowLunchAsOt.Text = "";
                    chkotcal.Text = ds.Tables["EmployeePolicy"].Rows[0]["chkotcal"].ToString();
                    chkmaxot.Text = ds.Tables["EmployeePolicy"].Rows[0]["chkmaxot"].ToString();
                    lblIgnoreOvertime.Text = ds.Tables["EmployeePolicy"].Rows[0]["lblIgnoreOvertime"].ToString();
                    cmdsave.Text = ds.Tables["EmployeePolicy"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = ds.Tables["EmployeePolicy"].Rows[0]["cmdcancel"].ToString();

                }

            }


            Title = "File-> Employee Policy";
            txtShowLunchAsOt.Text = "00:00";
            // This login check runs after the language labels are set. The return only stops this
            // method, because Response.Redirect with one argument already ends the response.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            // Tries to add the late and early slab columns on every first load. When the columns
            // already exist, SQL Server raises an error, and the empty catch ignores it, so the
            // page still works against both old and new schemas.
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter TAble  Mst_EmpOfficeTime Add "
                                + "  txtEalry1 Nvarchar(25), txtEalry2 Nvarchar(25), txtEalry3 Nvarchar(25), txtEalry4 Nvarchar(25),"
                                + "cboEarlyded1 Nvarchar(5), cboEarlyded2 Nvarchar(5), cboEarlyded3 Nvarchar(5), cboEarlyded4 Nvarchar(5),"
                                + "txtLate1 Nvarchar(25), txtLate2 Nvarchar(25), txtLate3 Nvarchar(25), txtLate4 Nvarchar(25),"
                                + "cboLateded1 Nvarchar(5), cboLateded2 Nvarchar(5), cboLateded3 Nvarchar(5), cboLateded4 Nvarchar(5) ");
            }
            catch (Exception Ex)
            {

            }
            // Adds the two integer activation flags in the same try-and-ignore way. The SELECT
            // below needs these columns and the slab columns to exist.
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter TAble  Mst_EmpOfficeTime Add "
                    + "  chkActiveEralygoing  int ,chkativelate int  ");
            }
            catch (Exception Ex)
            { }
            // RowId must be present and parse as an integer: a missing key makes ToString throw,
            // and non-numeric text makes Convert.ToInt32 throw. Time columns are passed through
            // dbo.FmtTime before display. For RowId 0, no row matches, so the else branch shows an
            // empty form.
            DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                                                                                       "   SELECT txtLate1,txtLate2,txtLate3,txtLate4,cboLateded1,cboLateded2,cboLateded3,cboLateded4,txtEalry1,"
                                                                                       + "txtEalry2,txtEalry3,txtEalry4,cboEarlyded1,cboEarlyded2,cboEarlyded3,cboEarlyded4, "
                                                                                       + " IgnoreOTSetting ,chkhrsinday,hrsforday,hrsinday ,Maxotintmonth ,maxotsetting,"
                                                                                       + "[OTimePoliceId],[OfficeTimePolicyName],dbo.FmtTime([LateHour]) as  [LateHour],"
                                                                                       + "dbo.FmtTime([EarlyHour]) as  [EarlyHour],  dbo.FmtTime([DayMaxworkHour]) as [DayMaxworkHour],"
                                                                                       + "dbo.FmtTime([PresentDuration]) as [PresentDuration],   dbo.FmtTime([HalfDayWorkHour]) as [HalfDayWorkHour],"
                                                                                       + "dbo.FmtTime([HalfDayAbsentHour]) as [HalfDayAbsentHour],[RoundClock],  [TimeLoss],"
                                                                                       + "[HalfDay],[ShortLeave],[OverStay],[OverTime],[OTRate],[RequiredPunch],[SinglePunchValue]   ,LateTime"
                                                                                       + ",LateArrival,Showforlate,EarlyDept,Showforealry "
                                                                                       + "FROM [Mst_EmpOfficeTime]  WHERE   [OTimePoliceId] = " + Convert.ToInt32(Request.QueryString["RowId"].ToString()) +
                                                                                       " ORDER BY [OTimePoliceId]  ");
            if (dt1.Rows.Count > 0)
            {
                txtlate1.Text = dt1.Rows[0]["txtLate1"].ToString();
                txtlate2.Text = dt1.Rows[0]["txtlate2"].ToString();
                txtlate3.Text = dt1.Rows[0]["txtlate3"].ToString();
                txtlate4.Text = dt1.Rows[0]["txtlate4"].ToString();
                txtEalry1.Text = dt1.Rows[0]["txtEalry1"].ToString();
                txtEalry2.Text = dt1.Rows[0]["txtEalry2"].ToString();
                txtEalry3.Text = dt1.Rows[0]["txtEalry3"].ToString();
                txtEalry4.Text = dt1.Rows[0]["txtEalry4"].ToString();
                // Empty slab times are shown as "00:00" so the time boxes never start blank.
                if (txtlate1.Text.Trim() == "") { txtlate1.Text = "00:00"; }
                if (txtlate2.Text.Trim() == "") { txtlate2.Text = "00:00"; }
                if (txtlate3.Text.Trim() == "") { txtlate3.Text = "00:00"; }
                if (txtlate4.Text.Trim() == "") { txtlate4.Text = "00:00"; }
                if (txtEalry1.Text.Trim() == "") { txtEalry1.Text = "00:00"; }
                if (txtEalry2.Text.Trim() == "") { txtEalry2.Text = "00:00"; }
                if (txtEalry3.Text.Trim() == "") { txtEalry3.Text = "00:00"; }
                if (txtEalry4.Text.Trim() == "") { txtEalry4.Text = "00:00"; }
                cbolateded1.Text = dt1.Rows[0]["cbolateded1"].ToString();
                cbolateded2.Text = dt1.Rows[0]["cbolateded2"].ToString();
                cbolateded3.Text = dt1.Rows[0]["cbolateded3"].ToString();
                cbolateded4.Text = dt1.Rows[0]["cbolateded4"].ToString();
                cboEarlyded1.Text = dt1.Rows[0]["cboEarlyded1"].ToString();
                cboEarlyded2.Text = dt1.Rows[0]["cboEarlyded2"].ToString();
                cboEarlyded3.Text = dt1.Rows[0]["cboEarlyded3"].ToString();
                cboEarlyded4.Text = dt1.Rows[0]["cboEarlyded4"].ToString();
                IgnoreOTSetting.Text = dt1.Rows[0]["IgnoreOTSetting"].ToString();
                txtpolicyname.Text = dt1.Rows[0]["OfficeTimePolicyName"].ToString();
                txtlatearrival.Text = dt1.Rows[0]["LateHour"].ToString();
                txtearlydeparture.Text = dt1.Rows[0]["EarlyHour"].ToString();
                txtlatearrival.Text = dt1.Rows[0]["LateHour"].ToString();
                txtmaxworkinghour.Text = dt1.Rows[0]["DayMaxworkHour"].ToString();
                txtdurationformakingpresent.Text = dt1.Rows[0]["PresentDuration"].ToString();
                txtmaxworkinghourhalf.Text = dt1.Rows[0]["HalfDayWorkHour"].ToString();
                txtmaxabsentsortday.Text = dt1.Rows[0]["HalfDayAbsentHour"].ToString();
                // The bit columns come back as "True" or "False", which bool.Parse accepts. A NULL
                // value gives an empty string, and bool.Parse throws on it.
                chkhalfdaymaking.Checked = bool.Parse(dt1.Rows[0]["HalfDay"].ToString());
                chkoverstayallow.Checked = bool.Parse(dt1.Rows[0]["OverStay"].ToString());
                chkovertimeallow.Checked = bool.Parse(dt1.Rows[0]["OverTime"].ToString());
                chkroundclock.Checked = bool.Parse(dt1.Rows[0]["RoundClock"].ToString());
                chkshortleavemaking.Checked = bool.Parse(dt1.Rows[0]["ShortLeave"].ToString());
                chkconsidertimeless.Checked = bool.Parse(dt1.Rows[0]["TimeLoss"].ToString());
                txtovertimerate.Text = dt1.Rows[0]["OTRate"].ToString();
                cboRequiredpunchinday.SelectedValue = dt1.Rows[0]["RequiredPunch"].ToString();
                cbosinglepunchonly.SelectedValue = dt1.Rows[0]["SinglePunchValue"].ToString();
                // LateTime holds the name of the selected radio button, "CutDays" or "CutLeave".
                // Any other value leaves both buttons unchecked.
                RdCutDays.Checked = (dt1.Rows[0]["LateTime"].ToString().Trim() == "CutDays" ? true : false);
                RdCutLeave.Checked = (dt1.Rows[0]["LateTime"].ToString().Trim() == "CutLeave" ? true : false);
                // chkhrsinday and maxotsetting are compared with "1", so any stored value other
                // than "1", including NULL, leaves the box unchecked.
                chkotcal.Checked = (dt1.Rows[0]["chkhrsinday"].ToString().Trim() == "1" ? true : false);
                chkmaxot.Checked = (dt1.Rows[0]["maxotsetting"].ToString().Trim() == "1" ? true : false);
                txtmoofhrs.Text = dt1.Rows[0]["hrsforday"].ToString().Trim();
                txtequaltoday.Text = dt1.Rows[0]["hrsinday"].ToString().Trim();
                txtotinmonth.Text = dt1.Rows[0]["Maxotintmonth"].ToString().Trim();







                // Reads the same row again with all columns to fill the late-count, mark-if-late
                // and lunch-overtime fields, which the first query does not select.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select * from  dbo.Mst_EmpOfficeTime Where OTimePoliceId= " + Convert.ToInt32(Request.QueryString["RowId"].ToString()));

                if (dt.Rows.Count > 0)
                {



                    Cbonooflate.Text = dt.Rows[0]["NoOfLateInAMonth"].ToString();
                    // LateSettingEnable is a bit column, so it is compared with "True". The two
                    // flags below are integer columns added above, so they are compared with "1".
                    if (dt.Rows[0]["LateSettingEnable"].ToString() == "True")
                    {
                        chkLateactive.Checked = true;
                    }
                    else
                    {
                        chkLateactive.Checked = false;
                    }

                    if (dt.Rows[0]["chkActiveEralygoing"].ToString() == "1")
                    {
                        chkActiveEralygoing.Checked = true;
                    }
                    else
                    {
                        chkActiveEralygoing.Checked = false;
                    }
                    if (dt.Rows[0]["chkativelate"].ToString() == "1")
                    {
                        chkativelate.Checked = true;
                    }
                    else
                    {
                        chkativelate.Checked = false;
                    }


                    DropDownList1.Text = dt.Rows[0]["MarkifLate"].ToString().Trim();
                    // txtlatetime shows the same LateTime text that picked the radio button above.
                    txtlatetime.Text = dt.Rows[0]["LateTime"].ToString().Trim();

                    // Replaces the "00:00" default set earlier, even with an empty stored value.
                    // In that case, ChkShowLunchAsOt_CheckedChanged or the insert branch puts
                    // "00:00" back later.
                    txtShowLunchAsOt.Text = dt.Rows[0]["ShowLunchAsOtTime"].ToString().Trim();
                    if (dt.Rows[0]["EnableShowLunchAsOt"].ToString().Trim() == "True")
                    {
                        ChkShowLunchAsOt.Checked = true;
                    }
                    else { ChkShowLunchAsOt.Checked = false; }
                }

            }
            else
            {
                txtShowLunchAsOt.Text = "00:00";
            }





        }
    }
    /// <summary>
    /// Turns a checkbox state into the literal 1 or 0 that the SQL strings use for bit columns.
    /// </summary>
    private string SqlBit(bool a)
    {
        if (a == true)
            return "1";
        else
            return "0";
    }
    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example a'b
    /// becomes a''b. A null argument throws.
    /// </summary>
    private string SqlText(string a)
    {
        return a.Replace("'", "''");
    }
    /// <summary>
    /// Saves the form. RowId 0 inserts a new policy after a check for a duplicate name, and any
    /// other RowId updates that row. isexist picks the final message: 9 means the SQL step threw,
    /// and 0 means success, which redirects to the list.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {

        int isexist = 0;

        string MarkLate = DropDownList1.Text.Trim();
        decimal latearrival;
        decimal earrydeparture;
        decimal maxworkinghour;
        decimal durationofpresent;
        decimal maxworkinhoursforhalf;
        decimal maxabsentsfordayabse;
        decimal ovrtimerate;
        // Colon times become decimals by replacing the colon with a dot, so "08:30" becomes 8.30,
        // a value that keeps the hour and minute digits rather than 8.5 hours. These conversions
        // sit outside the try blocks, so unparsable text throws from the handler before any alert
        // is set.
        latearrival = Convert.ToDecimal(txtlatearrival.Text.Replace(':', '.'));
        earrydeparture = Convert.ToDecimal(txtearlydeparture.Text.Replace(':', '.'));
        maxworkinghour = Convert.ToDecimal(txtmaxworkinghour.Text.Replace(':', '.'));
        durationofpresent = Convert.ToDecimal(txtdurationformakingpresent.Text.Replace(':', '.').Trim());
        maxworkinhoursforhalf = Convert.ToDecimal(txtmaxworkinghourhalf.Text.Replace(':', '.'));
        maxabsentsfordayabse = Convert.ToDecimal(txtmaxabsentsortday.Text.Replace(':', '.'));
        // An empty rate is saved as 0. Any other text must parse as a decimal.
        if (txtovertimerate.Text.Trim().Length == 0) { ovrtimerate = 0; }
        else
        {
            ovrtimerate = decimal.Parse(txtovertimerate.Text);
        }



        // The same RowId key as in Page_Load decides between insert and update.
        int rowid = Convert.ToInt32(Request.QueryString["RowId"].ToString());
        if (rowid == 0)
        {

            try
            {

                String ShowLunchAsOtaccepted = "";
                // Lunch overtime text shorter than three characters, such as "" or "5", is saved
                // as "00:00". Longer text is saved trimmed.
                if (txtShowLunchAsOt.Text.Length < 3) { ShowLunchAsOtaccepted = "00:00"; }
                else
                {
                    ShowLunchAsOtaccepted = txtShowLunchAsOt.Text.Trim();
                }

                // A policy name that already exists stops the insert with its own alert and focus
                // on the name box. The name is compared after trimming and quote-escaping.
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select * from  dbo.Mst_EmpOfficeTime where OfficeTimePolicyName='" + SqlText(txtpolicyname.Text.Trim()) + "'");
                if (dt1.Rows.Count > 0)
                {
                    string message = "<script> alert('Message: This Employee Office Time Policy Already Exist')</script>";
                    Page.RegisterStartupScript("vv", message);
                    txtpolicyname.Focus();
                    return;
                }
                // LateTime stores the name of the checked radio button. With neither button
                // checked, an empty string is stored.
                String lateTime = "";
                if (RdCutDays.Checked)
                {
                    lateTime = "CutDays";
                }
                else if (RdCutLeave.Checked)
                {
                    lateTime = "CutLeave";
                }
                int chkactiveeralygoing = 0;
                int chkativelateval = 0;
                if (chkativelate.Checked == true)
                {
                    chkativelateval = 1;
                }
                if (chkActiveEralygoing.Checked == true)
                {
                    chkactiveeralygoing = 1;
                }

                // The order of the VALUES list must match this column list exactly. Numbers and
                // SqlBit flags go in unquoted, and text goes in quoted after SqlText. The two
                // activation flags go in as quoted digits.
                String sql = "Insert into dbo.Mst_EmpOfficeTime("
                    + "OfficeTimePolicyName,LateHour,EarlyHour,DayMaxworkHour,PresentDuration,HalfDayWorkHour,"
                    + "HalfDayAbsentHour,RoundClock,TimeLoss,HalfDay,ShortLeave,OverStay,OverTime,OTRate,RequiredPunch"
                    + ",SinglePunchValue,By_User,LateSettingEnable,NoOfLateInAMonth,MarkifLate,LateTime,EnableShowLunchAsOt"
                    + ",ShowLunchAsOtTime,chkhrsinday,hrsforday,hrsinday ,Maxotintmonth ,maxotsetting,IgnoreOTSetting,"
                    + "txtLate1,txtLate2,txtLate3,txtLate4,cboLateded1,cboLateded2,cboLateded3,cboLateded4,"
                    + "txtEalry1,txtEalry2,txtEalry3,txtEalry4,cboEarlyded1,cboEarlyded2,cboEarlyded3,cboEarlyded4,chkativelate,chkActiveEralygoing ) "
             + " Values(N'" + SqlText(txtpolicyname.Text.Trim()) + "',"
             + latearrival + ","
                + earrydeparture + ","
                + maxworkinghour + ","
                + durationofpresent + ","
                + maxworkinhoursforhalf + ","
                + maxabsentsfordayabse + ","

                + SqlBit(chkroundclock.Checked) + ","
                + SqlBit(chkconsidertimeless.Checked) + ","
                + SqlBit(chkhalfdaymaking.Checked) + ","
                + SqlBit(chkshortleavemaking.Checked) + ","
                + SqlBit(chkoverstayallow.Checked) + ","
                + SqlBit(chkovertimeallow.Checked) + ","
                + ovrtimerate + ","
                + int.Parse(cboRequiredpunchinday.SelectedValue) + ","
                + decimal.Parse(cbosinglepunchonly.SelectedValue) + ","
                + Convert.ToInt32(Session["uid"].ToString()) + ","
                + SqlBit(chkLateactive.Checked) + ","
                + int.Parse(Cbonooflate.Text.Trim()) + ",'"
                + SqlText(MarkLate) + "','"
                + lateTime.Trim() + "', "
                + SqlBit(ChkShowLunchAsOt.Checked) + ",'"
                + SqlText(ShowLunchAsOtaccepted) + "',"
                + SqlBit(chkotcal.Checked) + ",'"
                + SqlText(txtmoofhrs.Text.Trim()) + "','"
                + SqlText(txtequaltoday.Text.Trim()) + "','"
                + SqlText(txtotinmonth.Text.Trim()) + "',"
                + SqlBit(chkmaxot.Checked) + ",'"
                + SqlText(IgnoreOTSetting.Text.Trim()) + "','"

                + SqlText(txtlate1.Text.Trim()) + "','"
                + SqlText(txtlate2.Text.Trim()) + "','"
                + SqlText(txtlate3.Text.Trim()) + "','"
                + SqlText(txtlate4.Text.Trim()) + "','"

                + SqlText(cbolateded1.Text.Trim()) + "','"
                + SqlText(cbolateded2.Text.Trim()) + "','"
                + SqlText(cbolateded3.Text.Trim()) + "','"
                + SqlText(cbolateded4.Text.Trim()) + "','"

                + SqlText(txtEalry1.Text.Trim()) + "' ,'"
                + SqlText(txtEalry2.Text.Trim()) + "','"
                + SqlText(txtEalry3.Text.Trim()) + "','"
                + SqlText(txtEalry4.Text.Trim()) + "','"



                + SqlText(cboEarlyded1.Text.Trim()) + "','"
                + SqlText(cboEarlyded2.Text.Trim()) + "','"
                + SqlText(cboEarlyded3.Text.Trim()) + "','"
                + SqlText(cboEarlyded4.Text.Trim()) + "','"
                + chkativelateval + "','"
                + chkactiveeralygoing + "')";

                // Any exception from building or running the insert, including int.Parse on an
                // empty late count, goes to the catch below and sets isexist to 9.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), sql);


            }
            catch (Exception Ex)
            {
                isexist = 9;
                string message = "<script> alert('Message: Please check your input')</script>";
                Page.RegisterStartupScript("vv", message);
            }


        }
        else
        {

            try
            {

                // The lunch-as-overtime flag is worked out into an int here. The insert branch
                // uses SqlBit for the same value.
                int chkSowLunchAsOt = 0;

                if (ChkShowLunchAsOt.Checked == true)
                {
                    chkSowLunchAsOt = 1;
                }
                else
                {
                    chkSowLunchAsOt = 0;
                }
                String lateTime = "";
                if (RdCutDays.Checked)
                {
                    lateTime = "CutDays";
                }
                else if (RdCutLeave.Checked)
                {
                    lateTime = "CutLeave";
                }

                int chkactiveeralygoing = 0;
                int chkativelateval = 0;
                if (chkativelate.Checked == true)
                {
                    chkativelateval = 1;
                }
                if (chkActiveEralygoing.Checked == true)
                {
                    chkactiveeralygoing = 1;
                }

                // Updates every editable column of the row whose OTimePoliceId equals rowid.
                // Unlike the insert, there is no duplicate-name check and no "00:00" substitution
                // for short lunch text.
                String str = "Update dbo.Mst_EmpOfficeTime Set OfficeTimePolicyName=N'" + SqlText(txtpolicyname.Text.Trim()) + "',LateHour=" + latearrival + ",EarlyHour=" + earrydeparture + ",DayMaxworkHour=" + maxworkinghour + ",PresentDuration=" + durationofpresent + "," + "HalfDayWorkHour=" + maxworkinhoursforhalf + ",HalfDayAbsentHour=" + maxabsentsfordayabse + ""
                     + ",RoundClock=" + SqlBit(chkroundclock.Checked) + ",TimeLoss=" + SqlBit(chkconsidertimeless.Checked) + ",HalfDay=" + SqlBit(chkhalfdaymaking.Checked) + ",ShortLeave=" + SqlBit(chkshortleavemaking.Checked) + ""
                     + ",OverStay=" + SqlBit(chkoverstayallow.Checked) + ",OverTime=" + SqlBit(chkovertimeallow.Checked) + ",OTRate=" + ovrtimerate + "," + "RequiredPunch=" + int.Parse(cboRequiredpunchinday.SelectedValue) + "" + ",SinglePunchValue=" + decimal.Parse(cbosinglepunchonly.SelectedValue) + "" + ",By_User=" + Convert.ToInt32(Session["uid"].ToString()) + ",LateSettingEnable=" + SqlBit(chkLateactive.Checked) + ",NoOfLateInAMonth=" + int.Parse(Cbonooflate.Text.Trim()) + ",MarkifLate='"
                     + SqlText(MarkLate) + "',LateTime='"
                     + lateTime.Trim() + "',ShowLunchAsOtTime='"
                     + SqlText(txtShowLunchAsOt.Text.Trim()) + "',EnableShowLunchAsOt=" + ((chkSowLunchAsOt == 0 ? 0 : 1))
                     + "  ,chkhrsinday=" + SqlBit(chkotcal.Checked) + ",hrsforday='" + SqlText(txtmoofhrs.Text.Trim())
                     + "',hrsinday='" + SqlText(txtequaltoday.Text.Trim()) + "' ,Maxotintmonth='"
                     + SqlText(txtotinmonth.Text.Trim()) + "' ,maxotsetting=" + SqlBit(chkmaxot.Checked) + ", "
                     + "IgnoreOTSetting='" + SqlText(IgnoreOTSetting.Text.Trim()) + "' "
                     + ",txtLate1='" + SqlText(txtlate1.Text.Trim())
                     + "', txtLate2='" + SqlText(txtlate2.Text.Trim())
                     + "' ,txtLate3='" + SqlText(txtlate3.Text.Trim())
                     + "',txtLate4='" + SqlText(txtlate4.Text.Trim())
                     + "',cboLateded1='" + SqlText(cbolateded1.Text.Trim())
                     + "', cboLateded2='" + SqlText(cbolateded2.Text.Trim())
                     + "',cboLateded3='" + SqlText(cbolateded3.Text.Trim())
                     + "',cboLateded4='" + SqlText(cbolateded4.Text.Trim())

                     + "',txtEalry1='" + SqlText(txtEalry1.Text.Trim())
                     + "', txtEalry2='" + SqlText(txtEalry2.Text.Trim())
                     + "', txtEalry3='" + SqlText(txtEalry3.Text.Trim())
                     + "', txtEalry4='" + SqlText(txtEalry4.Text.Trim())
                     + "', cboEarlyded1='" + SqlText(cboEarlyded1.Text.Trim())
                     + "', cboEarlyded2='" + SqlText(cboEarlyded2.Text.Trim())
                     + "', cboEarlyded3='" + SqlText(cboEarlyded3.Text.Trim())
                     + "', cboEarlyded4='" + SqlText(cboEarlyded4.Text.Trim())



                     + "',chkativelate=" + chkativelateval + ", chkActiveEralygoing=" + chkactiveeralygoing



                     + "  where OTimePoliceId=" + rowid + " ";
                // If RowId matches no row, the update affects nothing and no error is raised, so
                // the success path still runs.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), str);



            }
            catch (Exception Ex)
            {
                isexist = 9;
                string message = "<script> alert('Message: Please check your input')</script>";
                Page.RegisterStartupScript("vv", message);

            }





        }

        // Each outcome registers its alert under the same key "vv". For errors, the user stays on
        // the page with focus on the name box.
        if (isexist == 1)
        {
            string message = "<script> alert('Message: This Record Alaready Exist')</script>";
            Page.RegisterStartupScript("vv", message);
            txtpolicyname.Focus();
            return;
        }
        else if (isexist == 9)
        {
            string message = "<script> alert('Message: Error In Executing Query')</script>";
            Page.RegisterStartupScript("vv", message);
            txtpolicyname.Focus();
            return;
        }
        else
        {
            string message = "<script> alert('Message: Your Record Successfully Saved')</script>";
            Page.RegisterStartupScript("vv", message);
            // Response.Redirect ends the response here, so the list page loads next.
            Response.Redirect("EmployeepolicyList.aspx");
        }

    }
    /// <summary>
    /// Leaves without saving. Nothing on the form is written.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeepolicyList.aspx");

    }
    protected void chkLateactive_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdCutDays_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void RdCutLeave_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Fills an empty lunch-overtime time with "00:00" when the checkbox is toggled, so the save
    /// never sees an empty value there.
    /// </summary>
    protected void ChkShowLunchAsOt_CheckedChanged(object sender, EventArgs e)
    {
        if (txtShowLunchAsOt.Text.Length < 1) { txtShowLunchAsOt.Text = "00:00"; }
    }
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Derives the half-day hour field from the present-duration field as one minute less. For
    /// example, "09:30" gives "9:29" and "09:00" gives "8:59", while "0:45" gives "0:45" because
    /// hours are 0. Minutes are not zero-padded, so "09:06" gives "9:5".
    /// </summary>
    protected void txtdurationformakingpresent_changed(object sender, EventArgs e)
    {
        int min = 0;
        int hrs = 0;
        string time = txtdurationformakingpresent.Text;
        string[] hoursAndMinutes = time.Split(':');
        try
        {
            // Unparsable hours leave hrs at 0, which turns off both adjustments below.
            hrs = int.Parse(hoursAndMinutes[0]);
        }
        catch (Exception Ex)
        {

        }
        try
        {
            // Input without a colon throws on index 1, so min becomes 0. Input such as "9" then
            // becomes "8:59". Minutes of 60 or more show an alert and leave the half-day field
            // unchanged.
            min = int.Parse(hoursAndMinutes[1]);
            if (min >= 60)
            {
                string message = "<script> alert('Message:  Please Provide Valid Minutes')</script>";
                Page.RegisterStartupScript("vv", message);
                return;
            }

        }
        catch (Exception Ex)
        {
            min = 0;
        }
        // The two ifs run in order. After the first subtracts a minute, min can become 0, as with
        // "09:01" giving 9 and 0. The second if then also runs, which gives "8:59".
        if (hrs > 0 && min > 0)
        {
            min = min - 1;
        }
        if (hrs > 0 && min == 0)
        {
            hrs = hrs - 1;
            min = 59;
        }
        String times = hrs.ToString() + ":" + min.ToString();
        txtmaxworkinghourhalf.Text = times;

    }
    /// <summary>
    /// Despite its name, this handler reads the required-punches list. A value of "5" sets
    /// single-punch to "2", and "1" sets it to "1". Any other value leaves single-punch as the user
    /// chose.
    /// </summary>
    protected void DropDownList1_change(object sender, EventArgs e)
    {
        String requiredPunches = cboRequiredpunchinday.SelectedValue;
        if (requiredPunches == "5")
        {
            cbosinglepunchonly.SelectedValue = "2";
        }
        else if (requiredPunches == "1")
        {
            cbosinglepunchonly.SelectedValue = "1";
        }
    }
}
