/*
 * Shows one leave application for approval and saves the decision. First load fills the leave type
 * list and then reads the application whose RwId equals the query string's RowId into the form.
 * That read is joined with employee, leave type, department, company and designation data. Saving
 * first emails the status to the address in the email box, using an HTML template from App_Data.
 * It then writes the dates, status, approval time and remark back to that application and goes to
 * the application list. A pay code change looks the employee up again and refills the card number
 * and name fields.
 */
#region NameSpaces...
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
#endregion 

public partial class empLeaveApproval : System.Web.UI.Page
{
    /// <summary>
    /// These are plain instance fields set while loading; a new page object serves each request, so
    /// their values are not carried into later postbacks.
    /// </summary>
    public double empid;
    public string emailaddress, cname;
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        { 
            if (Session["uid"] == null) { Response.Redirect("Default.aspx"); return; }

            // The first column of the leave type table becomes each option's value and the second
            // its text, so the application's LeaveId below can select the matching option.
            DataTable dtCategoryName = TelreVo.BusinessObject.SelectMst_LeaveTypeList();
                cboleavename.DataSource = dtCategoryName;
                cboleavename.DataValueField = dtCategoryName.Columns[0].ToString();
                cboleavename.DataTextField = dtCategoryName.Columns[1].ToString();
                cboleavename.DataBind();

            int iRows;
            // RowId must be numeric and is the RwId of the application; a value with no match
            // leaves the form empty.
            iRows = Convert.ToInt32(Request.QueryString["RowId"].ToString());

            DataTable rsHouse120;
            string strSQL = "";
            // Style 103 formats FromDate and ToDate as dd/mm/yyyy, the layout that the save
            // handler later cuts apart by character position.
            strSQL = "SELECT Leave.RwId,emp.EmailAddress,CONVERT(varchar(10), FromDate,103) as fromDate, Reason,Remark, CONVERT(varchar(10), ToDate,103) as ToDate,Leave.Leaveid,Dur1,Dur2,Dur3,Dur4,ApprovedStatus," +
                     "emp.empid,emp.empcode,Emp.Empname,emp.FatherName,com.CompanyName,desig.Desig_Name,emp.companyid,emp.CardNo,Dept.Dept_name ,leavetype.LTypeName,Leave.ApplicationDate " +
                     "FROM mst_LeaveApplication Leave,mst_Employee emp,Mst_LeaveType leavetype,mst_department Dept,Mst_Company com ,Mst_Designation desig  WHERE " +
                     "Leave.empid=emp.empid and emp.deptid=dept.deptid and Leave.leaveid=leavetype.leaveTypeid and com.Companyid=emp.companyid and desig.desigId=emp.desigId and rwid =" + iRows + "";

            rsHouse120 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strSQL);

            if (rsHouse120.Rows.Count > 0)
            {
                empid = Convert.ToInt32(rsHouse120.Rows[0]["Empid"].ToString());
                txtcardno.Text = rsHouse120.Rows[0]["CardNo"].ToString();

                // Each of the four duration columns ticks its checkbox when its text is longer
                // than two characters, so empty or short values leave the box unticked, and
                // several boxes can be ticked at once.
                if (rsHouse120.Rows[0]["dur1"].ToString().Length > 2)
                {
                    cboquarter.Checked = true;
                }
                if (rsHouse120.Rows[0]["dur2"].ToString().Length > 2)
                {
                    cbohalfday.Checked = true;
                }
                if (rsHouse120.Rows[0]["dur3"].ToString().Length > 2)
                {
                    cbothreefourth.Checked = true;
                }
                if (rsHouse120.Rows[0]["dur4"].ToString().Length > 2)
                {
                    cbofullday.Checked = true;
                }


                txtpaycode.Text = rsHouse120.Rows[0]["empcode"].ToString();
                txtName.Text = rsHouse120.Rows[0]["empname"].ToString();
                // The LeaveId must be one of the bound options, since ASP.NET rejects a
                // SelectedValue that is not in the list with an exception.
                cboleavename.SelectedValue = rsHouse120.Rows[0]["LeaveId"].ToString();
                txtName.Text = rsHouse120.Rows[0]["empname"].ToString();
                txtfarther.Text = rsHouse120.Rows[0]["Fathername"].ToString();
                TxtEmail.Text = rsHouse120.Rows[0]["EmailAddress"].ToString();
                txtdesignation.Text = rsHouse120.Rows[0]["Desig_Name"].ToString();
                txtcompnay.Text = rsHouse120.Rows[0]["companyname"].ToString();
                txtdepartment.Text = rsHouse120.Rows[0]["Dept_Name"].ToString();
                txtfromdate.Text = rsHouse120.Rows[0]["FromDate"].ToString();
                txtdateto.Text = rsHouse120.Rows[0]["ToDate"].ToString();
                txtreason.Text = rsHouse120.Rows[0]["Reason"].ToString();
                Txtremark.Text = rsHouse120.Rows[0]["Remark"].ToString();

                emailaddress = rsHouse120.Rows[0]["EmailAddress"].ToString();
                
                // The stored status is placed in the status list, whose selected value later
                // decides between Approved and UnApproved on save.
                cboStatus.Text = rsHouse120.Rows[0]["ApprovedStatus"].ToString();
                cname= rsHouse120.Rows[0]["Companyname"].ToString();
            }

        }
    }

    protected void cmdsave_Click(object sender, EventArgs e)
    { 
        // The email is sent only when the email box has text, and it goes out before the database
        // update. Any failure while reading the template, looking up the employee or sending is
        // swallowed, so the status is still saved.
        if (TxtEmail.Text.Length > 0)
        {
            try
            {
                string to, link, strsql;
                to = TxtEmail.Text.Trim();
                // The template's fixed company name is replaced by the employee's company when the
                // pay code matches an employee, and removed otherwise. The marker Codehere
                // receives the body built below.
                link = System.IO.File.ReadAllText(MapPath("~/App_Data/Leaveapplication.txt"));

                strsql = "SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],e.[CompanyId],e.[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],c.companyName "
                + ",[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],"
                + "[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] "
                + " ,[ShiftCode],[HalfDayShiftCode] FROM [Mst_Employee] e ,Mst_Department,Mst_Company c  WHERE c.companyId=e.companyId and Mst_Department.Deptid=e.DEPTID and   e.[Empcode] ='" + txtpaycode.Text.Replace("'", "''") + "' ORDER BY [EmpId] ";
                DataTable rsHouse33 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strsql);
                if (rsHouse33.Rows.Count > 0)
                {
                    link = link.Replace("The Realtime Biometric Co.Limited", rsHouse33.Rows[0]["CompanyName"].ToString());

                }
                // The body repeats the form's dates, pay code, name, department, chosen leave type
                // text, status and remark, and ends with the text of the company box.
                string result = "<b>Leave Application Status:</b>" + "<br>"+"<br>"+ "<b>Leave Application from </b>" + txtfromdate.Text + " to " + txtdateto.Text + "<br><br>"
                    + "<b>Employee Code:</b> </br> " + txtpaycode.Text + "<br><br>"
                    + "<b>Employee Name: </b>" + txtName.Text + "<br>"+ "<br>"
                    + "<b>Department:</b> " + txtdepartment.Text + "<br><br>"
                    + "<b>Leave Name:</b> " + cboleavename.SelectedItem.Text + "<br>"
                    + "Status :" + cboStatus.Text + " <br><br>"
                    + "<b>Remark:</b> " + Txtremark.Text + "<br><br>"
                    + "<br><br><br><b>Thanks,</b><br><br><br>"+txtcompnay.Text ;
                link = link.Replace("The Realtime Biometric Co.Limited", "");
                link = link.Replace("Codehere", result);
                // A SendEmail object is created for this one message and disposed after the send.
                SendEmail sendmail = new SendEmail();
                sendmail.sendmail(to, link, "Leave Application Status of " + txtName.Text);
                sendmail.Dispose();
            }
            catch (Exception Ex)
            {
            }
        }

        string strStatus;
        strStatus = "";
        int iRows;
        iRows = Convert.ToInt32(Request.QueryString["RowId"].ToString());
        string To;
        // Only the exact value Approved is stored as Approved; every other choice is stored as
        // UnApproved.
        To = cboStatus.SelectedValue;

        if (To == "Approved")
        {
            strStatus = "Approved";
        }
        else
        {
            strStatus = "UnApproved";
        }




        // A RowId of 0 or less skips the update, so at most the email has gone out.
        if (iRows > 0)
        {
            try
            {
                // The date format is "YYYY/MM/DD".


                string fromDate;
                // Characters 6 to 9, 3 to 4 and 0 to 1 of a dd/mm/yyyy text are year, month and
                // day, so each box becomes yyyy/mm/dd. Text shorter than ten characters makes
                // Substring throw, and the catch below reports that as an input error.
                fromDate = txtfromdate.Text.Substring(6, 4) + "/" + (txtfromdate.Text.Substring(3, 2)) + "/" +
                    (txtfromdate.Text.Substring(0, 2));

                string ToDate;
                ToDate = (txtdateto.Text).Substring(6, 4) + "/" + ((txtdateto.Text).Substring(3, 2)) + "/" +
                    ((txtdateto.Text).Substring(0, 2));

                // The update also stamps ApprovedDate with the server time through GetDate and
                // replaces the stored remark; single quotes in the text values are doubled before
                // they are placed in the SQL.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " update  Mst_LeaveApplication set  [Fromdate]='" + fromDate.Replace("'", "''") + "',[Todate]='" +
                ToDate.Replace("'", "''") + "', [ApprovedStatus]='" + strStatus + "', [ApprovedDate]=GetDate(),[Remark]='" + Txtremark.Text.Replace("'", "''") + "'  where [RwId] =" + iRows + "");

                Response.Redirect("empLeaveApplicationList.aspx");
            }
            catch (Exception Ex)
            {
                string strMessagebox1 = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", strMessagebox1);
            }
        }

    }

    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Cancel goes to the employee profile page, not to the application list.
        Response.Redirect("EmployeeProfile.aspx");
    }
    protected void txtpaycode_TextChanged(object sender, EventArgs e)
    {
        string payCode = txtpaycode.Text.Trim();
        // A pay code made only of digits goes into the query as a bare number. Anything else
        // becomes NULL, and because an equality test with NULL matches no row, the fields are then
        // cleared below.
        if (!payCode.All(char.IsDigit)) payCode = "NULL";

        DataTable rsEmployee = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],[CompanyId],dbo.[Mst_Employee].[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],"
                       + "[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] "
                       + " ,[ShiftCode],[HalfDayShiftCode] FROM dbo.[Mst_Employee] ,dbo.Mst_Department  WHERE Mst_Department.Deptid=dbo.[Mst_Employee].DEPTID and   [Empcode] = " + payCode + " ORDER BY [EmpId]  ");

        if (rsEmployee.Rows.Count > 0)
        {
            {
                txtcardno.Text = rsEmployee.Rows[0]["CardNo"].ToString();
                empid = Convert.ToDouble(rsEmployee.Rows[0]["Empid"].ToString());
                txtName.Text = rsEmployee.Rows[0]["empname"].ToString();
                txtfarther.Text = rsEmployee.Rows[0]["Fathername"].ToString();

                txtdepartment.Text = rsEmployee.Rows[0]["Dept_Name"].ToString();
            }
        }
        else
        {
            // With no match, the card number, name and father's name are cleared and empid is
            // reset, while the department box keeps its previous text.
            txtcardno.Text = "";
            txtName.Text = "";
            txtfarther.Text = "";

            empid = 0;
        }
    }


    protected void SearchEmployee_Click(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
    }
}
