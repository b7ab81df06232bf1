/*
 * Code-behind for a page where a leave application, picked by the RowId query value, is reviewed
 * and approved or unapproved. Page_Load runs only on the first request. It localizes the labels,
 * loads the application joined with employee, company, department and designation data, and stores
 * the employee id and company name in ViewState. cmdsave_Click reads those ViewState values back
 * to email the applicant and update the application row. When the status is approved, it also
 * writes leave into attendance rows. txtpaycode_TextChanged refreshes the employee fields and the
 * ViewState id if the pay code changes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using System.Xml;

public partial class LeaveApproval : System.Web.UI.Page
{
    /// <summary>
    /// Set from the loaded row or the pay code lookup; cmdsave_Click reads the ViewState copy
    /// instead of this field.
    /// </summary>
    public static double empid;
    /// <summary>
    /// Filled from the application's employee email on first load; the email step reads TxtEmail
    /// rather than this field.
    /// </summary>
    public static string emailaddress;
    /// <summary>
    /// Company name of the loaded application, also kept in ViewState["CompanyName"] for the
    /// signature of the status email.
    /// </summary>
    public static string cname;

    /// <summary>
    /// Doubles every single quote so a value can sit inside a single-quoted SQL literal, e.g.
    /// O'Neil becomes O''Neil; null gives an empty string.
    /// </summary>
    private static string SqlQuote(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching so a back navigation reloads the page rather than showing an earlier
        // approval state.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Everything below runs only on the first GET; on postbacks the controls keep their values
        // through view state.
        if (!IsPostBack)
        {
           

            // The employee fields are display-only here because they come from the stored
            // application, not from the reviewer.
            txtpaycode.Attributes.Add("readonly", "readonly");
            txtName.Attributes.Add("readonly", "readonly");
            txtdesignation.Attributes.Add("readonly", "readonly");
            txtcompnay.Attributes.Add("readonly", "readonly");
            txtcardno.Attributes.Add("readonly", "readonly");
            txtdepartment.Attributes.Add("readonly", "readonly");
            TxtEmail.Attributes.Add("readonly", "readonly");

            // The menu type decides the container class, fluid width for "H" and fixed width
            // otherwise.
            if (Database.menutype == "H")
            {
                LeaveApproval12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                this.LeaveApproval12.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {
                // The language name picks the file ~/App_Data/<language>.xml, whose LeaveApproval
                // and LeaveApplication tables supply the label and button text from row 0.
                string CultureName = Session["language"].ToString().Trim();
                XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + CultureName + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();
                if (ds.Tables.Count != 0)
                {
                    this.lblAddEditLeaveApplication.Text = ds.Tables["LeaveApproval"].Rows[0]["lblAddEditLeaveApplication"].ToString();
                    this.lblEmployeeDetails.Text = ds.Tables["LeaveApproval"].Rows[0]["lblEmployeeDetails"].ToString();
                    this.Label22.Text = ds.Tables["LeaveApproval"].Rows[0]["label22"].ToString();
                    this.Label21.Text = ds.Tables["LeaveApproval"].Rows[0]["label21"].ToString();
                    this.Label24.Text = ds.Tables["LeaveApproval"].Rows[0]["label24"].ToString();
                    this.Label4.Text = ds.Tables["LeaveApproval"].Rows[0]["label24"].ToString();
                    this.Label12.Text = ds.Tables["LeaveApproval"].Rows[0]["label12"].ToString();
                    this.Label13.Text = ds.Tables["LeaveApproval"].Rows[0]["label13"].ToString();
                    this.Label5.Text = ds.Tables["LeaveApproval"].Rows[0]["label5"].ToString();
                    this.Label6.Text = ds.Tables["LeaveApproval"].Rows[0]["label6"].ToString();
                    this.Label7.Text = ds.Tables["LeaveApproval"].Rows[0]["label7"].ToString();
                    this.Label8.Text = ds.Tables["LeaveApproval"].Rows[0]["label8"].ToString();
                    this.Label25.Text = ds.Tables["LeaveApproval"].Rows[0]["label25"].ToString();
                    this.lblLeaveDetails.Text = ds.Tables["LeaveApproval"].Rows[0]["lblLeaveDetails"].ToString();
                    this.Label1.Text = ds.Tables["LeaveApproval"].Rows[0]["label1"].ToString();
                    this.Label2.Text = ds.Tables["LeaveApproval"].Rows[0]["label2"].ToString();
                    this.Label3.Text = ds.Tables["LeaveApproval"].Rows[0]["label3"].ToString();
                    this.lblLeaveDuration.Text = ds.Tables["LeaveApproval"].Rows[0]["lblLeaveDuration"].ToString();
                    this.lblQuarter.Text = ds.Tables["LeaveApproval"].Rows[0]["lblQuarter"].ToString();
                    this.lblHalfDay.Text = ds.Tables["LeaveApproval"].Rows[0]["lblHalfDay"].ToString();
                    this.lblhreeFourth.Text = ds.Tables["LeaveApproval"].Rows[0]["lblhreeFourth"].ToString();
                    this.lblFullDay.Text = ds.Tables["LeaveApproval"].Rows[0]["lblFullDay"].ToString();
                    // The two button captions come from the LeaveApplication table of the same
                    // file, not from LeaveApproval.
                    this.cmdsave.Text = ds.Tables["LeaveApplication"].Rows[0]["cmdsave"].ToString();
                    this.cmdcancel.Text = ds.Tables["LeaveApplication"].Rows[0]["cmdcancel"].ToString();

                }

            }
            
            // The Persian branch hides the plain date boxes and shows the panels that hold the
            // alternate-calendar date boxes txtfromdate1 and txtdateto1.
            if (Session["language"] == "Persian")
            {
                txtfromdate.Visible = false;
                Panel6.Visible = true;
                txtdateto.Visible = false;
                Panel1.Visible = true;
            }

            // The session check sits after the localization step, so a request without "uid" still
            // reads the language file before it is redirected.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Binds leave types with the first column as the value and the second as the text, so
            // SelectedValue later matches the application's Leaveid.
            DataTable dt = TelreVo.BusinessObject.SelectMst_LeaveTypeList();

            this.cboleavename.DataSource = dt;
            this.cboleavename.DataValueField = dt.Columns[0].ToString();
            this.cboleavename.DataTextField = dt.Columns[1].ToString();
            this.cboleavename.DataBind();
            // RowId must be present and numeric; otherwise Convert.ToInt32 throws and the page
            // fails to load.
            int id = Convert.ToInt32(Request.QueryString["RowId"].ToString());
            // Style 103 in CONVERT formats FromDate and ToDate as dd/mm/yyyy, which is the layout
            // that the Substring calls in this page and in cmdsave_Click expect.
            DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "SELECT Leave.RwId,emp.EmailAddress,CONVERT(varchar(10), FromDate,103) as fromDate, Reason,Remark, CONVERT(varchar(10), ToDate,103) as ToDate,Leave.Leaveid,Dur1,Dur2,Dur3,Dur4,ApprovedStatus,emp.empid,emp.empcode,Emp.Empname,emp.FatherName,com.CompanyName,desig.Desig_Name,emp.companyid,emp.CardNo,Dept.Dept_name ,leavetype.LTypeName,Leave.ApplicationDate FROM mst_LeaveApplication Leave,mst_Employee emp,Mst_LeaveType leavetype,mst_department Dept,Mst_Company com ,Mst_Designation desig  WHERE Leave.empid=emp.empid and emp.deptid=dept.deptid and Leave.leaveid=leavetype.leaveTypeid and com.Companyid=emp.companyid and desig.desigId=emp.desigId and rwid =" + id + "");
            if (dt1.Rows.Count > 0)
            {
                // Stored in ViewState as a double, because cmdsave_Click unboxes
                // ViewState["EmpId"] with a (double) cast.
                double rowEmpId = Convert.ToInt32(dt1.Rows[0]["Empid"].ToString());
                empid = rowEmpId;
                ViewState["EmpId"] = rowEmpId;
                this.txtcardno.Text = dt1.Rows[0]["CardNo"].ToString();

                // A duration column counts as set when its text is longer than two characters, so
                // an empty or very short value leaves that checkbox unchecked.
                if (dt1.Rows[0]["dur1"].ToString().Length > 2)
                {
                    this.cboquarter.Checked = true;
                }
                if (dt1.Rows[0]["dur2"].ToString().Length > 2)
                {
                    if (this.cbohalfday.Text.Contains("Half Day"))
                    {
                        this.cbohalfday.Checked = true;
                    }
                    this.cbohalfday.Checked = true;
                }
                if (dt1.Rows[0]["dur3"].ToString().Length > 2)
                {
                    this.cbothreefourth.Checked = true;
                }
                if (dt1.Rows[0]["dur4"].ToString().Length > 2)
                {
                    this.cbofullday.Checked = true;
                }

                this.txtpaycode.Text = dt1.Rows[0]["empcode"].ToString();
                this.txtName.Text = dt1.Rows[0]["empname"].ToString();
                this.cboleavename.SelectedValue = dt1.Rows[0]["LeaveId"].ToString();
                this.txtName.Text = dt1.Rows[0]["empname"].ToString();
                this.txtfarther.Text = dt1.Rows[0]["Fathername"].ToString();
                this.TxtEmail.Text = dt1.Rows[0]["EmailAddress"].ToString();
                this.txtdesignation.Text = dt1.Rows[0]["Desig_Name"].ToString();
                this.txtcompnay.Text = dt1.Rows[0]["companyname"].ToString();
                this.txtdepartment.Text = dt1.Rows[0]["Dept_Name"].ToString();
                // The text stays in dd/mm/yyyy form, e.g. characters 0-1 are the day, 3-4 the
                // month and 6-9 the year.
                this.txtfromdate.Text = dt1.Rows[0]["FromDate"].ToString();
                if (Session["language"] == "Persian")
                {
                    try
                    {
                        DateTime dt2;
                        // Rebuilds the dd/mm/yyyy text in month/day/year order before it is parsed
                        // and converted to the Persian calendar.
                        dt2 = DateTime.Parse(txtfromdate.Text.Substring(3, 2) + "/" + txtfromdate.Text.Substring(0, 2) + "/" + txtfromdate.Text.Substring(6, 4));
                        
                        // If the date text is too short or won't parse, the empty catch leaves
                        // txtfromdate1 unchanged and loading continues.
                        txtfromdate1.Text = Database.getPersianDate(dt2);
                    }
                    catch (Exception p)
                    {
                    }
                }

                this.txtdateto.Text = dt1.Rows[0]["ToDate"].ToString();
                if (Session["language"] == "Persian")
                {
                    try
                    {
                        DateTime dt3;
                        // Same month/day/year rebuild as for the from date; a failure here also
                        // leaves txtdateto1 unchanged.
                        dt3 = DateTime.Parse(txtdateto.Text.Substring(3, 2) + "/" + txtdateto.Text.Substring(0, 2) + "/" + txtdateto.Text.Substring(6, 4));

                      
                       txtdateto1.Text = Database.getPersianDate(dt3);
                    }
                    catch (Exception p)
                    {
                    }
                }
                this.txtreason.Text = dt1.Rows[0]["Reason"].ToString();
                this.Txtremark.Text = dt1.Rows[0]["Remark"].ToString();
                emailaddress = dt1.Rows[0]["EmailAddress"].ToString();
                // Setting Text on the status list selects the item whose value equals the stored
                // ApprovedStatus.
                this.cboStatus.Text = dt1.Rows[0]["ApprovedStatus"].ToString();
                string rowCompanyName = dt1.Rows[0]["Companyname"].ToString();
                cname = rowCompanyName;
                ViewState["CompanyName"] = rowCompanyName;
                
            }
        }
    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Falls back to 0 and an empty company name when the load or pay-code lookup never stored
        // them.
        double pageEmpId = ViewState["EmpId"] != null ? (double)ViewState["EmpId"] : 0;
        string pageCompanyName = ViewState["CompanyName"] as string ?? "";
        #region Email Function
        // The email step runs before the database update, and its catch absorbs any failure so
        // that a mail problem never stops the approval.
        if (TxtEmail.Text.Length > 0)
        {
            try
            {
                string toaddress;
                toaddress = TxtEmail.Text.Trim();
                string messageBody;
                // The template text must contain the placeholders "The Realtime Biometric
                // Co.Limited" and "Codehere", which the code below replaces.
                messageBody = File.ReadAllText(MapPath("~/App_Data/Leaveapplication.txt"));
                string Qry;
                // Looks up the employee by the pay code in the form to get the company name for
                // the template.
                Qry = "SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],e.[CompanyId],e.[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],c.companyName ,[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] FROM [Mst_Employee] e ,Mst_Department,Mst_Company c  WHERE c.companyId=e.companyId and Mst_Department.Deptid=e.DEPTID and   e.[Empcode] ='" + SqlQuote(txtpaycode.Text) + "' ORDER BY [EmpId] ";
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), Qry);
                if (dt.Rows.Count > 0)
                {
                    // When the employee is found, the company phrase in the template becomes the
                    // employee's company name.
                    messageBody = messageBody.Replace("The Realtime Biometric Co.Limited", dt.Rows[0]["CompanyName"].ToString());
                }
                string messageBody1;
                messageBody1 = "<b>Leave Application Status:</b><br><br><b>Leave Application from </b>" + this.txtfromdate.Text + " to " + this.txtdateto.Text
                    + "<br><br><b>Employee Code:</b> </br> " + this.txtpaycode.Text + "<br><br><b>Employee Name: </b>" + this.txtName.Text + "<br><br><b>Department:</b> " + this.txtdepartment.Text
                    + "<br><br><b>Leave Name:</b> " + this.cboleavename.SelectedItem.Text + "<br>Status :" + this.cboStatus.Text + " <br><br><b>Remark:</b> " + this.Txtremark.Text
                    + "<br><br><br><br><br><b>Thanks,</b><br><br><br>" + pageCompanyName;
                // Clears any company phrase left over when the lookup returned no row.
                messageBody = messageBody.Replace("The Realtime Biometric Co.Limited", "");
                // Puts the HTML status block in place of "Codehere"; the block is signed with the
                // company name from ViewState.
                messageBody = messageBody.Replace("Codehere", messageBody1);


                SendEmail s = new SendEmail();
                s.sendmail(toaddress, messageBody, "Leave Application Status of " + this.txtName.Text);
                s.Dispose();

            }

            catch (Exception o)
            {
            }
        }

        #endregion
        string applStatus = "";

        int id = Convert.ToInt32(Request.QueryString["RowId"].ToString());
        // Any selection other than "Approved" is written as "UnApproved".
        string appstatus = cboStatus.SelectedValue;
        if (appstatus == "Approved")
        {
            applStatus = "Approved";
        }
        else
        {
            applStatus = "UnApproved";
        }

        // An id of zero or below skips the update and the redirect, so the page simply reloads.
        if (id > 0)
        {
            try
            {
                string FromDate;
                string ToDate;
                FromDate = "";
                ToDate = "";
                //----------------FromDate
                if (Session["language"] == "Persian")
                {
                    // Persian input must be laid out with a four-digit year at 0-3, a month at 5-6
                    // and a day at 8-9, e.g. yyyy/mm/dd, or Substring throws into the catch below.
                    FromDate = Database.getEnglishDate(this.txtfromdate1.Text.Substring(0,4), this.txtfromdate1.Text.Substring(5, 2), this.txtfromdate1.Text.Substring(8, 2), "MM/dd/yyyy");
                }
                else
                {
                    // Reorders dd/mm/yyyy into yyyy/mm/dd for the SQL text, e.g. characters 6-9,
                    // 3-4 and 0-1.
                    FromDate = this.txtfromdate.Text.Substring(6, 4) + "/" + this.txtfromdate.Text.Substring(3, 2) + "/" + this.txtfromdate.Text.Substring(0, 2);
                }
                
                //----------------ToDate
                if (Session["language"] == "Persian")
                {
                    ToDate = Database.getEnglishDate(this.txtdateto1.Text.Substring(0, 4), this.txtdateto1.Text.Substring(5, 2), this.txtdateto1.Text.Substring(8, 2), "MM/dd/yyyy");
                }
                else
                {

                    ToDate = this.txtdateto.Text.Substring(6, 4) + "/" + this.txtdateto.Text.Substring(3, 2) + "/" + this.txtdateto.Text.Substring(0, 2);
                }

                // Writes the possibly edited dates, the status, the current server time as
                // ApprovedDate and the remark to the application row.
                Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "update  Mst_LeaveApplication set  [Fromdate]='" + SqlQuote(FromDate) + "',[Todate]='" + SqlQuote(ToDate) + "', [ApprovedStatus]='" + applStatus + "', [ApprovedDate]=GetDate(),[Remark]='" + SqlQuote(this.Txtremark.Text) + "'  where [RwId] =" + id + "");

                // Attendance is touched only on approval; unapproving leaves any earlier
                // attendance rows as they are.
                if (applStatus == "Approved")
                {
                    // A checked half-day box records 0.5 leave per day in the range; otherwise
                    // each day counts as 1. Both statements write the leave name followed by a
                    // space as LeaveCode and LEAVETYPE.
                    if (this.cbohalfday.Checked)
                    {
                        // Rows are matched by the ViewState employee id and by DateOffice falling
                        // between the two dates, inclusive at both ends.
                        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update Tran_Attendance Set  LeaveCode='" + SqlQuote(this.cboleavename.SelectedItem.Text) + " ',LEAVEAMOUNT=.5,LeaveValue=.5,LEAVETYPE='" + SqlQuote(this.cboleavename.SelectedItem.Text) + " '  Where EmpId=" + pageEmpId + " And DateOffice between '" + SqlQuote(FromDate) + "' and '" + SqlQuote(ToDate) + "'  ");
                    }
                    else
                    {
                        Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update Tran_Attendance Set   LeaveCode='" + SqlQuote(this.cboleavename.SelectedItem.Text) + " ',LEAVEAMOUNT=1,LeaveValue=1,LEAVETYPE='" + SqlQuote(this.cboleavename.SelectedItem.Text) + " ' Where EmpId=" + pageEmpId + " And DateOffice between '" + SqlQuote(FromDate) + "' and '" + SqlQuote(ToDate) + "'  ");
                    }
                }

                

                // After both updates the reviewer returns to the application list.
                Response.Redirect("LeaveApplicationList.aspx");
            }
            catch (Exception ex)
            {
                // Any exception in the date parsing or the updates shows this generic alert and
                // keeps the reviewer on the page.
                string Errorsscript1 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", Errorsscript1);
            }
        }
    }

    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving; nothing is written and no email is sent.
        Response.Redirect("Welcome.aspx");
    }

    protected void txtpaycode_TextChanged(object sender, EventArgs e)
    {
        // Finds the employee whose code equals the trimmed pay code, joined to the department for
        // its name.
        DataTable dt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],[CompanyId],dbo.[Mst_Employee].[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] FROM dbo.[Mst_Employee] ,dbo.Mst_Department  WHERE Mst_Department.Deptid=dbo.[Mst_Employee].DEPTID and   [Empcode] = '" + SqlQuote(this.txtpaycode.Text.Trim()) + "' ORDER BY [EmpId]  ");
        if (dt2.Rows.Count > 0)
        {

            this.txtcardno.Text = dt2.Rows[0]["CardNo"].ToString();
            // Stored as a double so that the (double) cast in cmdsave_Click succeeds.
            double rowEmpId = Convert.ToDouble(dt2.Rows[0]["Empid"].ToString());
            empid = rowEmpId;
            ViewState["EmpId"] = rowEmpId;
            this.txtName.Text = dt2.Rows[0]["empname"].ToString();
            this.txtfarther.Text = dt2.Rows[0]["Fathername"].ToString();
            this.txtdepartment.Text = dt2.Rows[0]["Dept_Name"].ToString();
        }
        else
        {
            // With no match the name fields are cleared and the id is reset to 0, so a later
            // approval would update attendance rows for EmpId 0.
            this.txtcardno.Text = "";
            this.txtName.Text = "";
            this.txtfarther.Text = "";
            empid = 0;
            // The 0d literal keeps the boxed type a double, which the unboxing cast in
            // cmdsave_Click requires.
            ViewState["EmpId"] = 0d;
        }
    }
    protected void SearchEmployee_Click(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
    }
}
