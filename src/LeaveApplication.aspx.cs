/*
 * Serves a page where an employee's leave request is entered, checked against the yearly leave
 * balance, mailed to department and branch addresses and stored as an unapproved row. On first
 * load, Page_Load sets captions from a per-language XML file, runs the login and rights checks,
 * fills the leave-type list, shows this year's balances in a grid and copies the employee record
 * named by the Empid query value into read-only boxes. empid and Superiorid live in ViewState, so
 * they survive postbacks, and cmdsave_Click reads them along with the form's dates, duration
 * checkboxes and reason. txtpaycode_TextChanged can replace both values by looking up an employee
 * code.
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
using System.Xml;
using System.IO;
using TelreVo;

public partial class LeaveApplication : System.Web.UI.Page
{
    /// <summary>
    /// Kept in ViewState so the value survives postbacks, and it reads as 0 until set. Page_Load
    /// stores the integer query value here, and the balance query in cmdsave_Click embeds it.
    /// </summary>
    public double empid { get { return (double)(ViewState["empid"] ?? 0d); } set { ViewState["empid"] = value; } }
    /// <summary>
    /// Also kept in ViewState, defaulting to 0, and later written to the ApprovedBy column of the
    /// inserted application.
    /// </summary>
    public Int32 Superiorid { get { return (Int32)(ViewState["Superiorid"] ?? 0); } set { ViewState["Superiorid"] = value; } }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so each request for the form is served by the
        // server.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // The readonly attribute only stops typing in the browser, and the employee lookup
            // below fills these boxes.
            txtpaycode.Attributes.Add("readonly", "readonly");
            txtName.Attributes.Add("readonly", "readonly");
            txtcardno.Attributes.Add("readonly", "readonly");
            // A menu type of H gives the outer container the full-width layout class, and any
            // other value gives the fixed-width one.
            if (Database.menutype == "H")
            {
                Leaveapplication.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Leaveapplication.Attributes.Add("class", "container");
            }
            #region Language
            if (Session["language"] != null)
            {
                string filename = Session["language"].ToString().Trim();
                // The file name is the session's language value, so App_Data must hold a matching
                // XML file. Its LeaveApplication table's first row supplies each caption by column
                // name.
                XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + filename + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();
                // When the file yields no tables, the captions from the markup stay.
                if (ds.Tables.Count != 0)
                {
                    lblLeaveApplication.Text = ds.Tables["LeaveApplication"].Rows[0]["lblLeaveApplication"].ToString();
                    Label22.Text = ds.Tables["LeaveApplication"].Rows[0]["label22"].ToString();
                    Label21.Text = ds.Tables["LeaveApplication"].Rows[0]["label21"].ToString();
                    Label4.Text = ds.Tables["LeaveApplication"].Rows[0]["label4"].ToString();
                    Label12.Text = ds.Tables["LeaveApplication"].Rows[0]["label12"].ToString();
                    Label13.Text = ds.Tables["LeaveApplication"].Rows[0]["label13"].ToString();
                    Label5.Text = ds.Tables["LeaveApplication"].Rows[0]["label15"].ToString();
                    Label8.Text = ds.Tables["LeaveApplication"].Rows[0]["label8"].ToString();
                    lblLeaveDetails.Text = ds.Tables["LeaveApplication"].Rows[0]["lblLeaveDetails"].ToString();
                    Label1.Text = ds.Tables["LeaveApplication"].Rows[0]["label1"].ToString();
                    Label2.Text = ds.Tables["LeaveApplication"].Rows[0]["label2"].ToString();
                    lblLeaveDuration.Text = ds.Tables["LeaveApplication"].Rows[0]["lblLeaveDuration"].ToString();
                    lblQuarter.Text = ds.Tables["LeaveApplication"].Rows[0]["lblQuarter"].ToString();
                    lblHalfDay.Text = ds.Tables["LeaveApplication"].Rows[0]["lblHalfDay"].ToString();
                    lblThreeFourth.Text = ds.Tables["LeaveApplication"].Rows[0]["lblThreeFourth"].ToString();
                    lblFullDay.Text = ds.Tables["LeaveApplication"].Rows[0]["lblFullDay"].ToString();
                    lblLeaveBalance.Text = ds.Tables["LeaveApplication"].Rows[0]["lblLeaveBalance"].ToString();
                    cmdsave.Text = ds.Tables["LeaveApplication"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = ds.Tables["LeaveApplication"].Rows[0]["cmdcancel"].ToString();
                }
            }
            // In the Persian branch the plain date boxes are hidden and Panel2 and Panel6 are
            // shown. cmdsave_Click reads txtfromdate1 and txtdateto1 in this branch.
            if (Session["language"] == "Persian")
            {
                txtdateto.Visible = false;
                Panel2.Visible = true;
                txtfromdate.Visible = false;
                Panel6.Visible = true;
            }
            #endregion
            Title = "Vantora-Employee List For Leave";
            // Response.Redirect with one argument ends the request, so nothing below runs for a
            // session without a uid.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            // Runs before any data is loaded, so a user without the right is redirected before the
            // queries.
            CheckRights();
            // Both date boxes start at today in dd/MM/yyyy, the layout that the Substring calls
            // here and in cmdsave_Click rely on.
            txtfromdate.Text = DateTime.Today.ToString("dd/MM/yyyy");
            DataTable dt = TelreVo.BusinessObject.SelectMst_LeaveTypeList();
            cboleavename.DataSource = dt;
            // The list value is the table's first column and the shown text is its second.
            // cmdsave_Click stores the value as Leaveid and matches the text against the balance
            // rows.
            cboleavename.DataValueField = dt.Columns[0].ToString();
            cboleavename.DataTextField = dt.Columns[1].ToString();
            cboleavename.DataBind();
            txtdateto.Text = DateTime.Today.ToString("dd/MM/yyyy");
            // The Empid query value must be present, because ToString on a missing value throws.
            empid = Convert.ToInt32(Request.QueryString["Empid"].ToString());
            // Characters 6 to 9 of dd/MM/yyyy are the year, so the grid shows the current year's
            // balances.
            string sl = txtfromdate.Text.Substring(6, 4);
            // Returns one row per leave type opened for the employee that year. Opening comes from
            // Mst_LeaveOpening, Consume is the summed LeaveAmount of that year's attendance rows
            // with the same leave code, and Balance is Opening minus the summed LeaveValue. isnull
            // turns an absence of attendance rows into 0.
            DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + empid + " and year(DateOffice)=" + sl + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + empid + " and year(DateOffice)=" + sl + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + empid + " and YearNo=" + sl + "");

            GridView1.EmptyDataText = "No Data Found";
            GridView1.DataSource = dt1;
            GridView1.DataBind();
            DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],[CompanyId],[Mst_Employee].[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] FROM [Mst_Employee] ,Mst_Department  WHERE Mst_Department.Deptid=[Mst_Employee].DEPTID and   [EMpid] = " + empid + " ");
            #region Employee Info

            if (dt2.Rows.Count > 0)
            {
                txtcardno.Text = dt2.Rows[0]["CardNo"].ToString();
                txtpaycode.Text = dt2.Rows[0]["Empcode"].ToString();
                txtName.Text = dt2.Rows[0]["empname"].ToString();
                txtfarther.Text = dt2.Rows[0]["Fathername"].ToString();
                // SuperiourName is parsed as a numeric id, and an empty value falls back to a
                // superior id of 1.
                if (dt2.Rows[0]["SuperiourName"].ToString() != "")
                {
                    Superiorid = int.Parse(dt2.Rows[0]["SuperiourName"].ToString());
                }
                else
                {
                    Superiorid = 1;
                }
                txtdepartment.Text = dt2.Rows[0]["Dept_Name"].ToString();
            }           
            #endregion


        }
    }
    /// <summary>
    /// Reads the logged-in user's row and walks its comma-separated per field, building a token and
    /// comparing it with 28 at each comma. For "5,28,31," the tokens 5, 28 and 31 are compared and
    /// the check passes; in "5,28" the final 28 has no comma after it and is never compared.
    /// Without a match the user goes to welcome.aspx, and with no user row nothing happens.
    /// </summary>
    private void CheckRights()
    {
        //'<-- CHECK USER RIGHTS START HERE  --->
        DataTable dtUser = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
        if (dtUser.Rows.Count > 0)
        {

            string token = "";
            int rightId = 28;
            bool hasRight = false;
            foreach (char ch in dtUser.Rows[0]["per"].ToString())
            {
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                        hasRight = true;
                    token = "";
                }
                else
                {
                    // Trim turns a whitespace character into an empty string, so spaces inside the
                    // list add nothing to the token.
                    token = token + ch.ToString().Trim();
                }
            }
            if (!(hasRight))
            {
                Response.Redirect("welcome.aspx");
            }
        }

    }


    protected void BtnAdd_Click(object sender, EventArgs e)
    {
    }


    protected void BtnDel_Click(object sender, EventArgs e)
    {
    }
    //==========================================
    protected void Button1_Click(object sender, EventArgs e)
    {
    }



    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
    }



    /// <summary>
    /// Works in this order: normalise the dates, check the balance (which may shorten the end
    /// date), send mail to the department and branch addresses, then insert the application.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        string d1 = "";
        string d2 = "";
        try
        {
            // The Persian inputs are read with the four-digit year at index 0, the month at 5 and
            // the day at 8. Any failure here is swallowed, and the existing dd/MM/yyyy boxes are
            // used as they stand.
            if (Session["language"] == "Persian")
            {
                txtfromdate.Text = Database.getEnglishDate(txtfromdate1.Text.Substring(0, 4), txtfromdate1.Text.Substring(5, 2), txtfromdate1.Text.Substring(8, 2), "dd/MM/yyyy");
                txtdateto.Text = Database.getEnglishDate(txtdateto1.Text.Substring(0, 4), txtdateto1.Text.Substring(5, 2), txtdateto1.Text.Substring(8, 2), "dd/MM/yyyy");

            }
        }
        catch (Exception ex)
        {

        } int excessDays = 0;
        // Reorders dd/MM/yyyy into yyyy/MM/dd for the insert. The balance check below may replace
        // d2.
        d1 = txtfromdate.Text.Substring(6, 4) + "/" + txtfromdate.Text.Substring(3, 2) + "/" + txtfromdate.Text.Substring(0, 2); //format correction
        d2 = txtdateto.Text.Substring(6, 4) + "/" + txtdateto.Text.Substring(3, 2) + "/" + txtdateto.Text.Substring(0, 2);
        DateTime from = DateTime.Parse(txtfromdate.Text.Substring(6, 4) + "/" + txtfromdate.Text.Substring(3, 2) + "/" + txtfromdate.Text.Substring(0, 2));
        DateTime to = DateTime.Parse(txtdateto.Text.Substring(6, 4) + "/" + txtdateto.Text.Substring(3, 2) + "/" + txtdateto.Text.Substring(0, 2));
        // Both ends count, so a request from the 10th to the 14th gives TotalDays 4 and leaveDays
        // 5.
        TimeSpan t = to - from;
        int leaveDays = Convert.ToInt32(t.TotalDays) + 1;
        string year = from.Year.ToString();
        // Returns the same per-type balances as on load, but for the start date's year and with
        // Consume summed from LeaveValue. A union adds one row labelled cof, whose Opening sums
        // FLAG, whose consumption sums ReasonCode and whose Balance is their difference, each cast
        // to decimal.
        DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"Select m.Opening,(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + empid + " and year(DateOffice)=" + year + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + empid + " and year(DateOffice)=" + year + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + empid + " and YearNo=" + year + " union all select isnull((select sum(cast(ISNULL(FLAG,0) as decimal(18,1))) from Tran_Attendance where  Empid=" + empid + " and  year(DateOffice)= " + year + "),0) as Opening,Isnull((select sum(cast(ISNULL(ReasonCode,0) as decimal(18,1))) from Tran_Attendance where  Empid=" + empid + " and   year(DateOffice)= " + year + "),0) as TotalConsume,ISNULL((select sum(cast(ISNULL(FLAG,0) as decimal(18,1))) from Tran_Attendance where  Empid=" + empid + " and  year(DateOffice)= " + year + "),0)-Isnull((select sum(cast(ISNULL(ReasonCode,0) as decimal(18,1))) from Tran_Attendance where  Empid=" + empid + " and   year(DateOffice)= " + year + "),0)as Balance,'cof' as Leave");
        for (int x = 0; x < dt2.Rows.Count; x++)
        {
            // A row matches when its leave code equals the selected item's text. Convert.ToInt32
            // rounds a decimal balance to even on halves, so 2.5 becomes 2.
            if ((dt2.Rows[x]["Leave"].ToString() == cboleavename.SelectedItem.Text) && (leaveDays > Convert.ToInt32(dt2.Rows[x]["Balance"])))
            {
                // With leaveDays 5 and Balance 3, excessDays is 2 and the end becomes from plus 2
                // days, which is 3 days inclusive. Only d2 changes, so the mail still shows the
                // typed dates.
                excessDays = leaveDays - Convert.ToInt32(dt2.Rows[x]["Balance"]);
                string strScript1 = "<script> alert('Message: you can not apply leave more than balance. ')</script>";
                // The key vv is used again for the success alert below. A later registration under
                // the same key is ignored, so only this warning shows.
                Page.RegisterStartupScript("vv", strScript1);
                DateTime date = from.AddDays(leaveDays - excessDays - 1); // the leave is cut to the balance
                d2 = date.ToString("yyyy/MM/dd");
                break;
            }


        }

        {
            // The Dept_description of the employee's department, found by card number, is used as
            // the recipient address.
            DataTable dtsend = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Dept_description as Email from  Mst_Department  Where DeptId=(Select Distinct DeptId from  Mst_employee  Where   cardno='" + txtcardno.Text.Trim().Replace("'", "''") + "')");
            // The branch mail below is sent only when this department lookup returns a row.
            if (dtsend.Rows.Count > 0)
            {
                string mailBody = "<b>Dear Sir please Approve this Application:</b><br><br><br>" +
                                "<b>Leave Application from:</b> " + txtfromdate.Text + " to " + txtdateto.Text + "</b>" +
                                "<br><br><br><b>Employee Code:</b> </br> " + txtpaycode.Text +
                                "<br><br><b>Employee Name: </b>" + txtName.Text +
                                 "<br><br><b>Department:</b>" + txtdepartment.Text +
                                  "<br>Leave Name " + cboleavename.SelectedItem.Text +
                                  " <br>Reason " + txtreason.Text +
                              "<br><br><br>Thanks.<br><br>Regard <br>" + txtName.Text + "";

                // The template is read from disk on each save. Its placeholder token is replaced
                // with the body, and its fixed company name with the employee's company when the
                // lookup finds a row.
                string mailText = File.ReadAllText(MapPath("~/App_Data/Leaveapplication.txt"));
                string qry = "SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],e.[CompanyId],e.[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],c.companyName ,[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] FROM dbo.mst_employee e ,Mst_Department,Mst_Company c  WHERE c.companyId=e.companyId and Mst_Department.Deptid=e.DEPTID and   e.[Empcode] ='" + txtpaycode.Text.Replace("'", "''") + "' ORDER BY [EmpId]  ";

                DataTable dt25 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), qry);
                if (dt25.Rows.Count > 0)
                {
                    mailText = mailText.Replace("The Realtime Biometric Co.Limited", dt25.Rows[0]["CompanyName"].ToString());

                }
                mailText = mailText.Replace("Codehere", mailBody);
                SendEmail sendemail = new SendEmail();
                // A mail failure is swallowed, so the insert still runs.
                try
                {
                    sendemail.sendmail(dtsend.Rows[0]["Email"].ToString(), mailText, "Leave Application Request of " + txtName.Text + "");

                }
                catch (Exception EX)
                { }
                // The second recipient is the EmailId of the employee's branch, found by card
                // number, and it receives the same text and subject.
                DataTable dtsend1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select EmailId as Email from  mst_branch  Where BranchID=(Select Distinct  BranchID from  Mst_employee  Where   cardno='" + txtcardno.Text.Trim().Replace("'", "''") + "')");
                if (dtsend1.Rows.Count > 0)
                {

                    try
                    {
                        sendemail.sendmail(dtsend1.Rows[0]["Email"].ToString(), mailText, "Leave Application Request of " + txtName.Text + "");
                    }
                    catch (Exception EX1)
                    { }
                }

            }
            #region  CHECKED BOX 1

            string quarter = "";
            string halfday = "";
            string threefourth = "";
            string fullday = "";

            // Each checked box puts a fixed label into its own Dur column, and an unchecked box
            // puts an empty string. Several boxes may be set at once.
            if (cboquarter.Checked == true)
            {

                quarter = "Quarter";

            }
            else
            {
                quarter = "";

            }

            if (cbohalfday.Checked == true)
            {

                halfday = "Half Day";

            }
            else
            {
                halfday = "";

            }

            if (cbothreefourth.Checked == true)
            {

                threefourth = "Three Fourth";

            }
            else
            {
                threefourth = "";

            }

            if (cbofullday.Checked == true)
            {

                fullday = "Full Day";

            }
            else
            {
                fullday = "";

            }








            #endregion
            try
            {
                // The employee id for the insert is read again from the query string, not from the
                // ViewState empid that txtpaycode_TextChanged may have changed.
                int empid = Convert.ToInt32(Request.QueryString["Empid"].ToString());
                string strsql = " INSERT INTO Mst_LeaveApplication (EmpId,Fromdate,Todate,Reason,Leaveid,Dur1, Dur2, Dur3, Dur4, ApprovedStatus, ApprovedBy, ApplicationDate)  ";
                // d1 and d2 are already yyyy/MM/dd. The row starts as UnApproved, with ApprovedBy
                // set to Superiorid and ApplicationDate taken from the database clock.
                string insrt1 = " VALUES  (" + empid + ",'" + d1.Replace("'", "''") + "','" + d2.Replace("'", "''") + "','" + txtreason.Text.Replace("'", "''") + "'," + int.Parse(cboleavename.SelectedValue) + ",'" + quarter + "', '" + halfday + "', '" + threefourth + "', '" + fullday + "','UnApproved', " + Superiorid + ", getdate())";
                string insrt = strsql + insrt1;
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), insrt);
                // Only after a successful insert are the dates and reason cleared and the alert
                // registered. If an exception is swallowed below, the boxes keep their values and
                // no message is shown.
                txtfromdate.Text = "";
                txtdateto.Text = "";
                txtreason.Text = "";
                string strScript = "<script> alert('Message: Leave Application Send Successfully')</script>";
                Page.RegisterStartupScript("vv", strScript);

            }
            catch (Exception ex)
            {
            }
        }


    }



    /// <summary>
    /// Fills the employee boxes from the record for the typed code and replaces empid and
    /// Superiorid in ViewState. With no match they are cleared to empty or 0 and an alert is
    /// registered.
    /// </summary>
    protected void txtpaycode_TextChanged(object sender, EventArgs e)
    {
        //==========emp detail
        DataTable dt2 = TelreVo.BusinessObject.Select_mst_employee_manualPunch(txtpaycode.Text);

        if (dt2.Rows.Count > 0)
        {
            txtcardno.Text = dt2.Rows[0]["CardNo"].ToString();
            empid = Convert.ToDouble(dt2.Rows[0]["Empid"].ToString());
            txtName.Text = dt2.Rows[0]["empname"].ToString();
            txtfarther.Text = dt2.Rows[0]["Fathername"].ToString();
            Superiorid = int.Parse(dt2.Rows[0]["SuperiourName"].ToString());
            txtdepartment.Text = dt2.Rows[0]["Dept_Name"].ToString();
        }
        else
        {
            txtcardno.Text = "";

            txtName.Text = "";
            txtfarther.Text = "";
            empid = 0;
            Superiorid = 0;
            txtdepartment.Text = "";
            string strScript = "<script> alert('Message: No Employee Found')</script>";
            Page.RegisterStartupScript("vv", strScript);

        }

    }
    protected void SearchEmployee_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Leaves the form without saving anything.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// The checkbox handlers take no action, and the boxes are read only when cmdsave_Click runs.
    /// </summary>
    protected void cboquarter_CheckedChanged(object sender, EventArgs e)
    {


    }
    protected void cbohalfday_CheckedChanged(object sender, EventArgs e)
    {


    }


    protected void cbofullday_CheckedChanged(object sender, EventArgs e)
    {


    }
    protected void Search_Click(object sender, EventArgs e)
    {


    }
    protected void txtName_TextChanged(object sender, EventArgs e)
    {

    }
    protected void txtfromdate_TextChanged(object sender, EventArgs e)
    {

    }
    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void GridView2_SelectedIndexChanged(object sender, EventArgs e)
    {

    }



}
