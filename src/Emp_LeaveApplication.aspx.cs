/*
 * Lets a logged-in employee file a leave request. On first load it does these steps: it sets the
 * layout class and the label texts from session settings, sends users with no "uid" session value
 * to Default.aspx, fills the leave type list, and shows the employee's details along with the
 * current year's opening, consumed and balance figures for each leave type. The employee id and
 * the superior id are kept in view state, so the save handler uses whatever Page_Load or the
 * pay-code lookup stored last. Saving rebuilds the dd/MM/yyyy dates as yyyy/MM/dd and mails a
 * request built from an App_Data template to department and branch addresses. It then stores the
 * application as "UnApproved" through the business object.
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
using System.Data.SqlClient;
using System.IO;
using TelreVo;

public partial class Emp_LeaveApplication : System.Web.UI.Page
{
    /// <summary>
    /// Kept in view state so it survives postbacks; it reads as 0 until a value has been stored.
    /// </summary>
    public double empid { get { return ViewState["empid"] == null ? 0 : (double)ViewState["empid"]; } set { ViewState["empid"] = value; } }
    /// <summary>
    /// Superior id that is saved with the application; it reads as 0 until Page_Load or the
    /// pay-code lookup sets it.
    /// </summary>
    public int Superiorid { get { return ViewState["Superiorid"] == null ? 0 : (int)ViewState["Superiorid"]; } set { ViewState["Superiorid"] = value; } }
    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
       
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!Page.IsPostBack)
        {
            // A Database.menutype of "H" gives the full-width container class, and any other value
            // gives the fixed-width one.
            if (Database.menutype == "H")
            {
                empleaveapplication.Attributes.Add("class", "container-fluid");
            }
            else
            {
                empleaveapplication.Attributes.Add("class", "container");
            }
            // The label texts come from the "language" session value. When none of the five
            // branches matches, the labels keep the text from the markup.
            if (Session["language"] == (object)"English")
            {
                lblLeaveApplication.Text = "Leave Application";
                Label22.Text = "Employee Code";
                Label21.Text = "Date\u00A0From";
                Label4.Text = "To\u00A0Date";
                Label12.Text = "Employee Name";
                Label13.Text = "Father/Husband Name";
                Label5.Text = "Cardno";
                Label8.Text = "Department";
                lblLeaveDetails.Text = "Leave Details";
                Label1.Text = "Leave Name";
                Label2.Text = "Reason";
                lblLeaveDuration.Text = "Leave Duration";
                lblQuarter.Text = "Quarter";
                lblHalfDay.Text = "Half Day";
                lblThreeFourth.Text = "Three Fourth";
                lblFullDay.Text = "Full Day";
                cmdsave.Text = "Save";
                cmdcancel.Text = "Cancel";
            }
            else if (Session["language"] == (object)"Thai")
            {
                lblLeaveApplication.Text = "แบบฟอร์มการลางาน";
                Label22.Text = "รหัสพนักงาน";
                Label21.Text = "เริ่มจากวันที่";
                Label4.Text = "ถึงวันที่";
                Label12.Text = "ชื่อ";
                Label13.Text = "นามสกุล";
                Label5.Text = "หมายเลขบัตร";
                Label8.Text = "แผนก";
                lblLeaveDetails.Text = "รายละเอียดการลางาน";
                Label1.Text = "ประเภทการลา";
                Label2.Text = "เหตุผลที่ขอลา";
                lblLeaveDuration.Text = "จำนวนชั่วโมงที่ขอลางาน";
                lblQuarter.Text = "ย่าน";
                lblHalfDay.Text = "ครึ่งวัน";
                lblThreeFourth.Text = "สามสี่";
                lblFullDay.Text = "เต็มวัน";
                cmdsave.Text = "บันทึก";
                cmdcancel.Text = "ยกเลิก";
            }
            else if (Session["language"] == (object)"Persian")
            {
                lblLeaveApplication.Text = "لیست خروج";
                Label22.Text = "کد کارمندی";
                Label21.Text = "از تاریخ";
                Label4.Text = "تا تاریخ";
                Label12.Text = "نام کارمند";
                Label13.Text = "نام پدر";
                Label5.Text = "شماره کارت";
                Label8.Text = "گروه";
                lblLeaveDetails.Text = "جزئیات خروج";
                Label1.Text = "عنوان خروج";
                Label2.Text = "دلیل";
                lblLeaveDuration.Text = "مدت زمان خروج";
                lblQuarter.Text = "یک چهارم";
                lblHalfDay.Text = "نیم روز";
                lblThreeFourth.Text = "سه چهارم";
                lblFullDay.Text = "روز کامل";
                cmdsave.Text = "ذخیره";
                cmdcancel.Text = "انصراف";
            }
            else if (Session["language"] == (object)"Arabic")
            {
                lblLeaveApplication.Text = "تطبيق المغادرة  ";
                Label22.Text = "الرمز(الكود) الخاص بالموظف";
                Label21.Text = "من تاريخ";
                Label4.Text = "إلى تاريخ";
                Label12.Text = "اسم الموظف";
                Label13.Text = "اسم الأب-الزوجة";
                Label5.Text = "رقم البطاقة ";
                Label8.Text = "قسم ";
                lblLeaveDetails.Text = "تفاصيل المغادرة ";
                Label1.Text = "ترك اسم";
                Label2.Text = "السبب";
                lblLeaveDuration.Text = "ترك المدة";
                lblQuarter.Text = "ربع";
                lblHalfDay.Text = "نصف يوم ";
                lblThreeFourth.Text = "ثلاثة ارباع";
                lblFullDay.Text = "يوم كامل";
                cmdsave.Text = "حفظ";
                cmdcancel.Text = "إلغاء";
            }
            else if (Session["language"] == (object)"Turkish")
            {
                lblLeaveApplication.Text = "Ayrilma basvuru";
                Label22.Text = "Calisan kodu";
                Label21.Text = "Tarihten";
                Label4.Text = "Tarihe";
                Label12.Text = "Çalışan Adı";
                Label13.Text = "Baba / Kocası Adı";
                Label5.Text = "Kart No";
                Label8.Text = "Departman";
                lblLeaveDetails.Text = "Detay bırak";
                Label1.Text = "Ayrilma ismi";
                Label2.Text = "sebep";
                lblLeaveDuration.Text = "Ayrilma süre";
                lblQuarter.Text = "çeyrek";
                lblHalfDay.Text = "Yarım gün";
                lblThreeFourth.Text = "Üç Dördüncü";
                lblFullDay.Text = "Tam gün";
                cmdsave.Text = "Kayıt etmek";
                cmdcancel.Text = "İptal etmek";
            }
                
                Title = "Realtime-Employee List For Leave";
                // The labels are set before this check, but Redirect ends the request before any
                // data is loaded.
                if (Session["uid"] == null)
                {
                    Response.Redirect("Default.aspx");
                    return;
                }
                // Both date boxes start at today in dd/MM/yyyy form, which cmdsave_Click later
                // cuts apart by character position.
                txtfromdate.Text = System.DateTime.Today.ToString("dd/MM/yyyy");

                DataTable dtMst_LeaveTypeOpening = TelreVo.BusinessObject.SelectMst_LeaveTypeList();
                cboleavename.DataSource = dtMst_LeaveTypeOpening;
                // The first column of the leave type table becomes each item's value, which the
                // save parses as an int. The second column is the text shown.
                cboleavename.DataValueField = dtMst_LeaveTypeOpening.Columns[0].ToString();
                cboleavename.DataTextField = dtMst_LeaveTypeOpening.Columns[1].ToString();
                cboleavename.DataBind();


                txtdateto.Text = System.DateTime.Today.ToString("dd/MM/yyyy");

                // The "empid" session value must be present and numeric, or this line throws.
                empid = Convert.ToInt32(Session["empid"].ToString());
                // In dd/MM/yyyy text, characters 6 to 9 hold the four-digit year, which scopes
                // both the openings and the attendance sums.
                string year = txtfromdate.Text.Substring(6, 4);

                // Returns one row for each leave type opened for this employee in that year. Each
                // row holds the opening, the LeaveAmount total as Consume, and the opening minus
                // the LeaveValue total as Balance. isnull turns a sum over no attendance rows into
                // 0.
                DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), @"Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid="+ empid + " and year(DateOffice)="+ year + ") as Consume,"
                       + @"m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + empid + " and year(DateOffice)=" + year + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + empid + " and YearNo=" + year + "");

                GridView1.EmptyDataText = "No Data Found";
                GridView1.DataSource = dt1;
                GridView1.DataBind();
                // Joins the employee to the department so the department name can be shown; only
                // the first returned row is used.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), @"SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],[CompanyId],[Mst_Employee].[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] FROM [Mst_Employee] ,Mst_Department  WHERE Mst_Department.Deptid=[Mst_Employee].DEPTID and   [EMpid] = " + empid + " ");
                if (dt.Rows.Count > 0)
                {
                    txtcardno.Text = dt.Rows[0]["CardNo"].ToString();
                    txtpaycode.Text = dt.Rows[0]["Empcode"].ToString();
                    txtName.Text = dt.Rows[0]["empname"].ToString();
                    txtfarther.Text = dt.Rows[0]["Fathername"].ToString();
                    Superiorid = dt.Rows[0]["SuperiourName"].ToString() != "" ? int.Parse(dt.Rows[0]["SuperiourName"].ToString()) : 1; // no superior: the admin (1), as LeaveApplication does
                    txtdepartment.Text = dt.Rows[0]["Dept_Name"].ToString();
                }

            }
        }
        
    #endregion

    /// <summary>
    /// Reads the signed-in user's comma-separated "per" list and returns when one of its entries
    /// equals 8; otherwise it redirects to welcome.aspx. A number counts only when a comma follows
    /// it, so "3,8," passes and "3,8" redirects. When no user row exists, it returns without
    /// redirecting.
    /// </summary>
    private void CheckRights()
    {
        System.Data.DataTable dtable;
        dtable = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
            "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if ((dtable.Rows.Count > 0))
        {
            string strNumber = "";
            int number = 8;
            bool flg = false;
            foreach (char strChar in (dtable.Rows[0]["per"].ToString()))
            {
                if (strChar.ToString() == ",")
                {
                    if (number == Convert.ToInt32(strNumber))
                    {
                        flg = true;
                    }
                    strNumber = "";
                }
                else
                {
                    strNumber = strNumber + strChar.ToString().Trim();
                }
            }
            if (flg == true)
            {
                return;
            }
            Response.Redirect("welcome.aspx");
        }
    }

    protected void BtnAdd_Click(object sender, EventArgs e)
    {

    }

    protected void BtnDel_Click(object sender, EventArgs e)
    {

    }

    protected void Button1_Click(object sender, EventArgs e)
    {

    }

    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    protected void Grid1_DataBound(object sender, EventArgs e)
    {

    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {

        #region File Request Date formate
        string strFromDatetoSave;
        string strToDatetoSave;
        // Both dates must have at least the ten characters of dd/MM/yyyy before they are cut by
        // fixed offsets.
        if (txtfromdate.Text.Length < 10 || txtdateto.Text.Length < 10)
        {
            this.Page.RegisterStartupScript("vv", "<script> alert('Message: Please check your input')</script>");
            return;
        }
        // Takes the day from characters 0-1, the month from 3-4 and the year from 6-9, and joins
        // them as yyyy/MM/dd for saving.
        strFromDatetoSave = txtfromdate.Text.Substring(6, 4) + @"/" + txtfromdate.Text.Substring(3, 2) + @"/" + txtfromdate.Text.Substring(0, 2);
        strToDatetoSave = txtdateto.Text.Substring(6, 4) + @"/" + txtdateto.Text.Substring(3, 2) + @"/" + txtdateto.Text.Substring(0, 2);


        System.DateTime dtime = System.DateTime.Now;
        string dtim = dtime.ToShortDateString();

        // The rebuilt from date is parsed outside any try block, so text that is not a valid date
        // throws from the click handler.
        DateTime datetimefrom = DateTime.Parse(strFromDatetoSave);
        DateTime datetimeto = DateTime.Now;
        string date2 = datetimeto.ToShortDateString();



        #endregion


        #region Email

        // Looks up the branch mail address of the employee with this card number. dtDept below
        // uses the department's Dept_description column as its mail address.
        DataTable dttoemail = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
           "Select   emailid as Email from  Mst_Branch   Where BranchId=(Select BranchId  from  Mst_employee  Where   cardno='" + txtcardno.Text.Trim().Replace("'", "''") + "')");
        DataTable dtDept = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(),
                    "Select Dept_description as Email from  Mst_Department  Where DeptId=(Select DeptId from  Mst_employee  Where   cardno='" + txtcardno.Text.Trim().Replace("'", "''") + "')");
        // Mail is sent only when the department lookup returns a row. Any exception while building
        // or sending it is swallowed, so the application is still saved below.
        if (dtDept.Rows.Count > 0)
        {
            try
            {
                // Every user-entered value is HTML-encoded before it goes into the mail body.
                string body = "<b>Dear Sir please Approve this Application:</b><br><br><br>" +
                              "<b>Leave Application from:</b> " + HttpUtility.HtmlEncode(txtfromdate.Text) + " to " + HttpUtility.HtmlEncode(txtdateto.Text) + "</b><br><br>" +
                               "<br>" +
                              "<b>Employee Code:</b> </br> " + HttpUtility.HtmlEncode(txtpaycode.Text) + "" +
                              "<br><br>" +
                              "<b>Employee Name: </b>" + HttpUtility.HtmlEncode(txtName.Text) + "<br><br>" +

                             "<b>Department:</b>" + HttpUtility.HtmlEncode(txtdepartment.Text) +

                              "<br>" +
                              "Leave Name " + HttpUtility.HtmlEncode(cboleavename.SelectedItem.Text) + " " +
                              "<br>" +
                              "Reason " + HttpUtility.HtmlEncode(txtreason.Text) + "" + "<br>" +

                             "<br>" +
                              "<br>" +
                              "Thanks." + "<br><br>Regard <br>" + HttpUtility.HtmlEncode(txtName.Text);
                string messagebody;

                // The template is read on each save. Its "Codehere" marker receives the body, and
                // its fixed company text is replaced with the employee's company name when the
                // lookup finds one.
                messagebody = System.IO.File.ReadAllText(MapPath(@"~/App_Data/Leaveapplication.txt"));
                string strQuery = @"SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],e.[CompanyId],e.[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as  [DateofJoin],[ShiftId],c.companyName ,[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as [ShiftStartDate] ,[ShiftCode],[HalfDayShiftCode] FROM dbo.mst_employee e ,Mst_Department,Mst_Company c  WHERE c.companyId=e.companyId and Mst_Department.Deptid=e.DEPTID and   e.[Empcode] ='" + txtpaycode.Text.Replace("'", "''") + "' ORDER BY [EmpId]  ";
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), strQuery);
                if (dt.Rows.Count > 0)
                {
                    messagebody = messagebody.Replace("The Realtime Biometric Co.Limited", HttpUtility.HtmlEncode(dt.Rows[0]["CompanyName"].ToString()));
                }
                messagebody = messagebody.Replace("Codehere", body);
                SendEmail sendmail = new SendEmail();
                // The department address is mailed first, then the branch. If the branch lookup
                // returned no row, indexing it throws after the first mail and the catch absorbs
                // it.
                sendmail.sendmail(dtDept.Rows[0]["Email"].ToString(), messagebody, "Leave Application Request of " + txtName.Text + "");
                sendmail.sendmail(dttoemail.Rows[0]["Email"].ToString(), messagebody, "Leave Application Request of " + txtName.Text + "");
            }
            catch (Exception)
            {
            }
        }
        #endregion








        // Each duration checkbox passes its own Text when checked and an empty string otherwise;
        // more than one can be checked at the same time.
        string _cboquarter;
        if (cboquarter.Checked == true)
        {
            _cboquarter = cboquarter.Text;
        }
        else
        {
            _cboquarter = "";
        }

        string _halfDay;
        if (cbohalfday.Checked == true)
        {
            _halfDay = cbohalfday.Text;
        }
        else
        {
            _halfDay = "";
        }

        string _ThreeFourth;
        if (cbothreefourth.Checked == true)
        {
            _ThreeFourth = cbothreefourth.Text;
        }
        else
        {
            _ThreeFourth = "";
        }

        string _FullDay;
        if (cbofullday.Checked == true)
        {
            _FullDay = cbofullday.Text;
        }
        else
        {
            _FullDay = "";
        }

        try
        {
            // Saves the employee, both dates, the leave type parsed as an int, the reason, the
            // four duration values, status "UnApproved", the superior id and today's short date.
            // On success the dates and reason are cleared, so saving again without retyping the
            // dates fails the length check.
            TelreVo.BusinessObject.Insert_Mst_LeaveApplication(empid.ToString(), strFromDatetoSave, strToDatetoSave, int.Parse(cboleavename.SelectedValue), txtreason.Text, _cboquarter, _halfDay, _ThreeFourth, _FullDay, "UnApproved", Superiorid.ToString(),System.DateTime.Now.ToShortDateString());
            string strMessage1 = "<script> alert('Message: Leave Application Send Successfully')</script>";
            this.Page.RegisterStartupScript("vv", strMessage1);
            txtfromdate.Text = "";
            txtdateto.Text = "";
            txtreason.Text = "";
            

        }
        catch (Exception)
        {

            // Any exception from the parse or the insert shows this alert and keeps the entered
            // values.
            string strMessage = "<script> alert('Message: Please check your input')</script>";
            this.Page.RegisterStartupScript("vv", strMessage);
        }

    }

    /// <summary>
    /// Loads the employee whose pay code was typed, replacing the view-state ids and the shown
    /// details. When no row comes back, it resets both ids to 0, clears the details and alerts.
    /// </summary>
    protected void txtpaycode_TextChanged(object sender, EventArgs e)
    {
        DataTable dt = TelreVo.BusinessObject.Select_mst_employee_manualPunch(txtpaycode.Text);
        if (dt.Rows.Count > 0)
        {
            txtcardno.Text = dt.Rows[0]["CardNo"].ToString();
            empid = Convert.ToDouble(dt.Rows[0]["Empid"].ToString());
            txtName.Text = dt.Rows[0]["empname"].ToString();
            txtfarther.Text = dt.Rows[0]["Fathername"].ToString();
            Superiorid = int.Parse(dt.Rows[0]["SuperiourName"].ToString());
            txtdepartment.Text = dt.Rows[0]["Dept_Name"].ToString();
            

        }
        else
        {
            txtcardno.Text = "";
            txtName.Text = "";
            txtfarther.Text = "";
            empid = 0;
            Superiorid = 0;
            txtdepartment.Text = "";
            string markup = "<script> alert('Message: No Employee Found')</script>";
            this.Page.RegisterStartupScript("vv", markup);
        }
    }
    protected void SearchEmployee_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Cancel goes to EmployeeProfile.aspx without saving.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeeProfile.aspx");
    }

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
}
