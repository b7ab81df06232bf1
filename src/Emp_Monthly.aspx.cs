/*
 * Lets a signed-in user pick a date range, narrow companies, branches, departments, designations
 * and employees through checkbox lists, and choose a monthly report. Page_Load on the first
 * request sets label text for the session language, checks the user's rights, and binds the
 * selection lists from the database. Selection handlers rebuild the dependent lists in the order
 * company, branch, department, employee, assembling IN(...) filters in the qry1 to qry4 fields.
 * cmdShowReport_Click stages the chosen employee ids, stores the report name and dates in session,
 * and redirects to a language-specific viewer. The Excel summary option streams a workbook
 * instead, and the export helpers fill spreadsheet templates.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;

public partial class Emp_Monthly : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one value is shared by every request in the application rather than held per page
    /// or per user. Page_Load resets it to zero on a first load. ExportExcelTeaBreak adds each
    /// second-break duration to it and sets it back to zero after writing a per-employee total.
    /// </summary>
    public static TimeSpan totaltime = TimeSpan.Parse("00:00:00");
    /// <summary>
    /// Also static and shared across requests. ExportExcelTeaBreak adds first-break durations here
    /// and resets it after writing a total. ExportExcelLunchBreak adds lunch durations but neither
    /// writes nor resets it, so it keeps growing until Page_Load or the tea-break export zeroes it.
    /// </summary>
    public static TimeSpan totaltime1 = TimeSpan.Parse("00:00:00");

    /// <summary>
    /// Company filter fragment. Each method that uses qry1 to qry4 rebuilds them before use,
    /// because a new page instance is created for every request and these instance fields start
    /// empty on each postback.
    /// </summary>
    public string qry1;
    /// <summary>
    /// Branch filter fragment, built from the items of Chkshiftlist, which holds branches rather
    /// than shifts.
    /// </summary>
    public string qry2;
    /// <summary>
    /// Department filter fragment, built from chkdepartmentlist.
    /// </summary>
    public string qry3;
    /// <summary>
    /// Designation filter fragment, or a placeholder condition. When it is empty,
    /// cmdShowReport_Click replaces it with a condition that is always true before running its
    /// insert.
    /// </summary>
    public string qry4 = "";

    /// <summary>
    /// Redirects to welcome.aspx unless the user's permission list contains the id 43. Users whose
    /// uid is "emp" get a fixed list; everyone else gets the "per" column of their Mst_user row.
    /// Any failure along the way, such as a missing row or a non-numeric entry, also ends in the
    /// redirect.
    /// </summary>
    private void CheckRights()
    {
        DataTable dtuser;
        string pids = "";
        try
        {
            // A null Session["uid"] throws NullReferenceException here, which the general catch
            // turns into the welcome redirect. Page_Load checks for null before calling this
            // method, so that path is not normally reached from there.
            if (Session["uid"].ToString() != "emp")
            {
                // The user id is pasted into the SQL text, so it must be numeric for the statement
                // to parse. If no row comes back, Rows[0] throws and the catch redirects.
                dtuser = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                pids = dtuser.Rows[0]["per"].ToString();
            }
            else
            {
                pids = "21,42,43,52,27";
            }
            // The loop below splits the list by hand. Characters collect into pid until a comma,
            // and only then is pid compared with i. An entry with no comma after it, such as the
            // final "27" in the fixed list, is never compared, so 43 counts only when it is
            // followed by a comma. Tracing the fixed list: "21" and "42" fail, "43" sets valR,
            // "52" fails, and "27" is never checked.
            string pid = "";
            int i = 43;
            bool valR = false;
            foreach (var item in pids)
            {
                if (item.ToString() == ",")
                {
                    // Two commas in a row leave pid empty. Convert.ToInt32("") then throws
                    // FormatException, and the user is redirected even if 43 appears earlier in
                    // the list.
                    if (i == Convert.ToInt32(pid))
                    {
                        valR = true;
                    }
                    pid = "";
                }
                else
                {
                    pid = pid + item.ToString().Trim();
                }
            }
            // Response.Redirect(string) ends the response by throwing ThreadAbortException, so
            // code after this call does not run for a user without the right.
            if (valR == false)
            {
                Response.Redirect("welcome.aspx");
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception ex)
        {
            Response.Redirect("welcome.aspx");
        }
    }

    /// <summary>
    /// Marks every item in a list whose "all" option is checked. The pairing follows the control
    /// names as they are wired: Allshift selects the branch list, AllDesignation selects the
    /// department list, and RadioButton1 selects the designation list. Items are only ever selected
    /// here, never cleared.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem item in chkcompanylist.Items)
                item.Selected = true;
        }
        if (Allshift.Checked == true)
        {
            foreach (ListItem item in Chkshiftlist.Items)
                item.Selected = true;
        }
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem item in chkdepartmentlist.Items)
                item.Selected = true;
        }
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem item in ChkDesignationList.Items)
                item.Selected = true;
        }
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem item in chkemployeelist.Items)
                item.Selected = true;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching so the browser re-requests the page instead of showing a stale form
        // with old selections.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Labels and list contents are set only on the first request. Postbacks rely on view state
        // to keep them, and the selection handlers change the lists after that.
        if (!IsPostBack)
        {
            // The layout width follows Database.menutype. "H" gives a full-width container; any
            // other value gives the fixed-width one.
            if (Database.menutype == "H")
            {
                empmonthly.Attributes.Add("class", "container-fluid");
            }
            else
            {
                empmonthly.Attributes.Add("class", "container");
            }

            // Session returns object, so == here compares references, not text. A branch runs only
            // when the stored value is the same string instance as the literal, which holds when
            // the session was given an interned literal. If no branch matches, every label keeps
            // its markup text.
            if (Session["language"] == "English")
            {
                lblMonthlyReport.Text = " Monthly Report";
                lblReportDate.Text = "Report Date";
                lblToDate.Text = "To Date";
                lblSelectionBy.Text = "Selection By";
                lblCompanySelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblBranchSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblDepartmentSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblDesignationSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblEmployeeSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblAllCompany.Text = "All Company";
                lblFewCompany.Text = "Few Company";
                lblAllBranch.Text = "All  Branch";
                lblFewBranch.Text = "Few Branch";
                lblAllDepartment.Text = "AllDepartment";
                lblFewDepartment.Text = "Few Department";
                lblAllDesignation.Text = "All Designation";
                lblFewDesignation.Text = "Few Designation";
                lblAllemployee.Text = "All  employee";
                lblFewEmployee.Text = "Few Employee";
                lblSelectReport.Text = "Select Report";
                lblPerformance.Text = "Performance";
                lblAttendence.Text = "Attendance";
                lblPresent.Text = "Present";
                lblAbsent.Text = "Absent";
                lblEarlyDeparture.Text = "Early Departure";
                lblMissingPunch.Text = "Missing Punch";
                lblManualPunch.Text = "Manual Punch";
                lblOTSummary.Text = "OT Summary";
                lblLeaveDetails.Text = "Leave Details";
                lblMachinepunch.Text = "Machine punch";
                lblMonthlySummaryInExcel.Text = "Monthly Summary In Excel";
                lblOutDutyReport.Text = "Out Duty Report";
                lblMonthlyInOutReport.Text = "Monthly In-Out Report";
                lblBreakWiseReport.Text = "Break-Wise Report";
                lblLateArrival.Text = "Late Arrival";
                Label1.Text = "Nyt Shift Report With Date";
                cmdShowReport.Text = "ShowReport";
                btnClose.Text = "Close";
            }
            else if (Session["language"] == "Thai")
            {
                lblMonthlyReport.Text = "รายงานประจำเดือน";
                lblReportDate.Text = "วันที่รายงาน";
                lblToDate.Text = "ถึงวันที่";
                lblSelectionBy.Text = "เลือกโดย";
                lblCompanySelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblBranchSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblDepartmentSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblDesignationSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblEmployeeSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblAllCompany.Text = "ทุกบริษัท";
                lblFewCompany.Text = "เลือกบริษัท";
                lblAllBranch.Text = "ทุกสาขา";
                lblFewBranch.Text = "เลือกสาขา";
                lblAllDepartment.Text = "ทุกแผนก";
                lblFewDepartment.Text = "เลือกแผนก";
                lblAllDesignation.Text = "ทุกตำแหน่ง";
                lblFewDesignation.Text = "เลือกตำแหน่ง";
                lblAllemployee.Text = "พนักงานทุกคน";
                lblFewEmployee.Text = "เลือกพนักงาน";
                lblSelectReport.Text = "เลือกรายงาน";
                lblPerformance.Text = "ประสิทธิภาพ";
                lblAttendence.Text = "การดูแลรักษา";
                lblPresent.Text = "นำเสนอ";
                lblAbsent.Text = "ขาด";
                lblEarlyDeparture.Text = "ออกเดินทางก่อน";
                lblMissingPunch.Text = "หายไป หมัด";
                lblManualPunch.Text = "คู่มือ หมัด";
                lblOTSummary.Text = "บทสรุปย่อ";
                lblLeaveDetails.Text = "ออกจากรายละเอียด";
                lblMachinepunch.Text = "หมัดเครื่อง";
                lblMonthlySummaryInExcel.Text = "สรุปรายเดือนใน Excel";
                lblOutDutyReport.Text = "ออกหน้าที่ รายงาน";
                lblMonthlyInOutReport.Text = "รายงานการเข้าออกรายเดือน";
                lblBreakWiseReport.Text = "รายงานปรีชาญาณ";
                lblLateArrival.Text = "มาถึงช้า";
                Label1.Text = "รายงานการกะกลางคืนด้วยวันที่";
                cmdShowReport.Text = "แสดงรายงาน";
                btnClose.Text = "ปิด";
            }
            else if (Session["language"] == "Persian")
            {
                lblMonthlyReport.Text = "گزارش ماهانه";
                lblReportDate.Text = "تاریخ گزارش";
                lblToDate.Text = "به روز";
                lblSelectionBy.Text = "انتخاب توسط";
                lblCompanySelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblBranchSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblDepartmentSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblDesignationSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblEmployeeSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblAllCompany.Text = "کل شرکت ";
                lblFewCompany.Text = "محدود";
                lblAllBranch.Text = "کلیه شعب";
                lblFewBranch.Text = "چند شعبه";
                lblAllDepartment.Text = "تمام واحدها";
                lblFewDepartment.Text = "چند واحد";
                lblAllDesignation.Text = "تمام مشاغل";
                lblFewDesignation.Text = "چند شغل";
                lblAllemployee.Text = "کل کارکنان";
                lblFewEmployee.Text = "چند کارمند";
                lblSelectReport.Text = "گزارش را انتخاب کنید";
                lblPerformance.Text = "کارایی";
                lblAttendence.Text = "حضور";
                lblPresent.Text = "حاضر";
                lblAbsent.Text = "غایب";
                lblEarlyDeparture.Text = "خروج زود هنگام";
                lblMissingPunch.Text = "گمشده پانچ";
                lblManualPunch.Text = "پانچ دستی";
                lblOTSummary.Text = "خلاصه OT";
                lblLeaveDetails.Text = "ترک جزئیات";
                lblMachinepunch.Text = "پانچ ماشین";
                lblMonthlySummaryInExcel.Text = "خلاصه ماهانه در اکسل";
                lblOutDutyReport.Text = "گزارش از وظیفه";
                lblMonthlyInOutReport.Text = "گزارش ماهانه خروجی";
                lblBreakWiseReport.Text = "گزارش بی نظیر";
                lblLateArrival.Text = "ورود با تاخیر";
                Label1.Text = "گزارش تغییر Nyt با تاریخ";
                cmdShowReport.Text = "نمایش گزارش";
                btnClose.Text = "نزدیک";
            }
            else if (Session["language"] == "Arabic")
            {
                lblMonthlyReport.Text = "تقرير شهرى  ";
                lblReportDate.Text = "من  ";
                lblToDate.Text = "الى ";
                lblSelectionBy.Text = "الاختيار بـ";
                lblCompanySelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lblBranchSelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lblDepartmentSelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lblDesignationSelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lblEmployeeSelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lblAllCompany.Text = "كل الشركة ";
                lblFewCompany.Text = "تصغير الشركة ";
                lblAllBranch.Text = "كل الفرع ";
                lblFewBranch.Text = "تصغير الفرع ";
                lblAllDepartment.Text = "كل القسم";
                lblFewDepartment.Text = "تصغير القسم";
                lblAllDesignation.Text = "كل التكليف";
                lblFewDesignation.Text = "تصغير الموظف";
                lblAllemployee.Text = "كل الموظف";
                lblFewEmployee.Text = "تصغير الموظف";
                lblSelectReport.Text = "تحديد تقرير ";
                lblPerformance.Text = "الاداء ";
                lblAttendence.Text = "الحضور ";
                lblPresent.Text = "حاضر ";
                lblAbsent.Text = "غائب ";
                lblEarlyDeparture.Text = "الانصراف المبكر ";
                lblMissingPunch.Text = "حزمة المفقودين ";
                lblManualPunch.Text = "إدخال بصمة يدويا";
                lblOTSummary.Text = "ملخص الدوام الاضافي ";
                lblLeaveDetails.Text = "تفاصيل المغادرة ";
                lblMachinepunch.Text = "حزمة الألة ";
                lblMonthlySummaryInExcel.Text = "ملخص شهري بملف اكسل ";
                lblOutDutyReport.Text = "تقرير الواجب الخارجي ";
                lblMonthlyInOutReport.Text = "تقرير الدخول و الخروج الشهري ";
                lblBreakWiseReport.Text = "تقرير حسب الاستراحة ";
                lblLateArrival.Text = "الوصول المتأخر ";
                Label1.Text = "تقرير نيت التحول مع التاريخ";
                cmdShowReport.Text = "إظهار التقرير";
                btnClose.Text = "قريب";
            }
            else if (Session["language"] == "Turkish")
            {
                lblMonthlyReport.Text = " Aylık Rapor";
                lblReportDate.Text = "Rapor tarihi";
                lblToDate.Text = "Tarihe";
                lblSelectionBy.Text = "seçim Tarafından";
                lblCompanySelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblBranchSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblDepartmentSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblDesignationSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblEmployeeSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblAllCompany.Text = "Tum firma";
                lblFewCompany.Text = "Sinirli sayida firma";
                lblAllBranch.Text = "Tum dallar";
                lblFewBranch.Text = "Sinirli sayida dallar";
                lblAllDepartment.Text = "Tum departmanlar";
                lblFewDepartment.Text = "Sinirli sayida departmanlar";
                lblAllDesignation.Text = "Tum atamalar";
                lblFewDesignation.Text = "Sinirli sayida atamalar";
                lblAllemployee.Text = "Tum calisanlar";
                lblFewEmployee.Text = "Sinirli sayidacalisanlar";
                lblSelectReport.Text = "Raporu Seç";
                lblPerformance.Text = "performans";
                lblAttendence.Text = "Devam kontrol";
                lblPresent.Text = "mevcut";
                lblAbsent.Text = "bulunmayan";
                lblEarlyDeparture.Text = "erken ayrilis";
                lblMissingPunch.Text = "eksik yumruk";
                lblManualPunch.Text = "Manuel giris";
                lblOTSummary.Text = "OT özet";
                lblLeaveDetails.Text = "Ayrılmak ayrıntılar";
                lblMachinepunch.Text = "makine yumruk";
                lblMonthlySummaryInExcel.Text = "Aylık özet In Excel";
                lblOutDutyReport.Text = "Dış Görev Rapor";
                lblMonthlyInOutReport.Text = "Aylık Out-Out Raporu";
                lblBreakWiseReport.Text = "mola-bilge Rapor";
                lblLateArrival.Text = "Geç varış";
                cmdShowReport.Text = "Raporu göster";
                btnClose.Text = "Kapat";
            }

            // Clears the shared break totals at the start of a visit. Because they are static,
            // this also clears totals that another request may be building.
            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((Stream)null);

            // Sets the end date to today as dd/MM/yyyy. In a .NET format string, "/" is the
            // culture's date separator. The later Substring slicing reads fixed positions (day
            // 0-1, month 3-4, year 6-9), so any one-character separator works there.
            txttodate.Text = txtdate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            // In a custom date format, the digits "0" and "1" are copied unchanged, so this yields
            // the first day of the current month. The from date therefore defaults to day 01 while
            // the to date is today.
            txtdate.Text = txtdate.Text = System.DateTime.Now.ToString("01/MM/yyyy");

            // Runs after the label setup. A missing uid sends the user to the start page before
            // any rights check or database query.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            CheckRights();

            String cmpqry;

            // Company_per holds a comma-separated list of company ids pasted into IN(...). If it
            // is empty, the company list stays unbound. If the session value is null, ToString
            // throws here without being caught.
            if (Session["Company_per"].ToString().Length > 0)
            {
                cmpqry = Session["Company_per"].ToString();
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + cmpqry + ")  order By CompanyId ");
                chkcompanylist.DataSource = dt;
                // Column 1 is the display text and column 0 is the value, following the order of
                // the select list.
                chkcompanylist.DataTextField = dt.Columns[1].ToString();
                chkcompanylist.DataValueField = dt.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
            String brqry;

            // A missing or empty branch permission becomes "0" so that IN(...) below always has at
            // least one value and stays valid SQL. The session is also given "0" so later handlers
            // find a value.
            if (Session["Branch_per"] != null)
            {
                brqry = Session["Branch_per"].ToString();
                if (brqry.Length == 0) { brqry = "0"; }
            }
            else
            {
                Session["Branch_per"] = "0";
                brqry = "0";
            }

            string query = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + brqry + ") Order By  Branch_Name ";
            DataTable dtt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), query);
            // The branch rows are bound to Chkshiftlist. Every later branch filter reads its ids
            // from this list.
            Chkshiftlist.DataSource = dtt1;
            Chkshiftlist.DataTextField = dtt1.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtt1.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Only departments that have at least one employee in the permitted branches are
            // listed. Text and value are taken by column position from SELECT *, so they depend on
            // the column order of mst_Department.
            DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + brqry + ")) order by Dept_Name");
            chkdepartmentlist.DataSource = dtt;
            chkdepartmentlist.DataTextField = dtt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtt.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // Only designations with a negative id are listed. Text and value come from columns 1
            // and 0 of the table.
            DataTable dtt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  where desigid<0  order by Desig_name");
            ChkDesignationList.DataSource = dtt2;
            ChkDesignationList.DataTextField = dtt2.Columns[1].ToString();
            ChkDesignationList.DataValueField = dtt2.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = "";
            qry2 = "";
            qry3 = "";

            // Enables the employee list only when the "few employees" option is chosen, so users
            // cannot tick individual names under "all employees".
            if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
                foreach (ListItem item in chkemployeelist.Items)
                {
                }
            }
            // Builds the company filter from the selected items. For example, selected values 3
            // and 7 give "companyid in(3,7)". The trailing comma is removed. With nothing
            // selected, the text becomes "companyid in(NULL)", and because x IN (NULL) is never
            // true in SQL, that filter matches no rows.
            if (FewCompany.Checked == true)
            {
                qry1 = "companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected == true)
                        qry1 = qry1 + item.Value + ",";
                }

                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            else
            {
                qry1 = "";
            }

            // Same pattern for branches, with a leading "and" so the fragment can follow another
            // condition.
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected == true)
                        qry2 = qry2 + item.Value + ",";
                }

                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            else
            {
                qry2 = "";
            }

            // Same pattern for departments, driven by the optfewDesignation option.
            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected == true)
                        qry3 = qry3 + item.Value + ",";
                }

                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';
            }
            else
            {
                qry3 = "";
            }
            qry4 = "";
            // With no company, branch or department filter, qry4 becomes a condition that is true
            // for every row with a non-null empid.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = "empid=empid ";
            }

            {
                try
                {
                    // Repeats the branch-permission normalisation and also stores "0" when the
                    // session value is missing.
                    if (Session["Branch_per"] != null)
                    {
                        brqry = Session["Branch_per"].ToString();
                        if (brqry.Length == 0) { brqry = "0"; }
                    }
                    else
                    {
                        Session["Branch_per"] = "0";
                    }

                    // On first load, the employee list holds only the signed-in employee's own
                    // row: active, with an empty ReginDate, and empid equal to Session["empid"].
                    // If the session value is null, the SQL ends with "empid=" and fails. The
                    // catch then leaves the list empty.
                    DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select empid,cardno+' : '+empname  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and empid=" + Session["empid"] + " Order By Empname");
                    chkemployeelist.DataSource = dt;
                    chkemployeelist.DataTextField = dt.Columns[1].ToString();
                    chkemployeelist.DataValueField = dt.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                catch (Exception ex)
                {

                }
            }
        }
    }


    /// <summary>
    /// Turns the form into report parameters. It stages the employee ids, stores ReportName,
    /// rptfrdt and rpttodt in session, then redirects to a viewer page chosen by language. The
    /// Excel summary option writes a file and ends the response before the redirect. Substring
    /// throws if either date box holds fewer than 10 characters, and that exception is not caught.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        // Records this page in Session["pagename"] before the redirect to the viewer.
        Session["pagename"] = "emp_monthly.aspx";
        String date;
        String fromdt = "", todt = "";
        String empid = "";

        // Reorders dd/MM/yyyy text into yyyy/MM/dd by fixed positions: year from 6-9, month from
        // 3-4, day from 0-1. The text is not checked as a real date.
        date = txtdate.Text.Substring(6, 4) + '/' + txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2);
        fromdt = date;

        date = txttodate.Text.Substring(6, 4) + '/' + txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2);
        todt = date;

        // With individual employees chosen, the selected values are joined with "|", each followed
        // by one. For example, items 12 and 40 give "12|40|". The string goes to InsertEmpId
        // instead of the temp_empid insert used on the other path.
        if (optFewEmployee.Checked == true)
        {
            empid = "";
            foreach (ListItem cblst in chkemployeelist.Items)
            {
                if (cblst.Selected == true)
                {
                    empid = empid + cblst.Value + '|';
                }
            }
            // An empty selection shows an alert through a startup script and stops, so no report
            // name is stored and no redirect happens.
            if (empid.Trim().Equals(""))
            {
                string script = "<script> alert('Message: Please select employee name')</script>";
                this.Page.RegisterStartupScript("vv", script);
                return;
            }
            TelreVo.BusinessObject.InsertEmpId(empid);
        }
        else
        {
            // Without individual employees, the employee set comes from the filters below. When a
            // "few" option is off, every item in that list is included rather than the filter
            // being dropped. For example, a company list holding 1 and 2 gives " And companyid
            // in(1,2)", and an empty list gives "in(NULL)", which matches no employee.
            empid = "";
            if (FewCompany.Checked == true)
            {
                qry1 = " And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected == true)
                        qry1 = qry1 + item.Value + ",";
                }

                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            else
            {
                qry1 = " And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    qry1 = qry1 + item.Value + ",";
                }

                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ')';
            }
            if (Allshift1.Checked == true)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected == true)
                        qry2 = qry2 + item.Value + ",";
                }

                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            else
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    qry2 = qry2 + item.Value + ",";
                }

                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ')';
            }
            if (optfewDesignation.Checked == true)
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected == true)
                        qry3 = qry3 + item.Value + ",";
                }

                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';
            }
            else
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    qry3 = qry3 + item.Value + ",";
                }

                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ')';
            }

            // Designation handling differs from the other three filters. With nothing to list,
            // qry4 becomes empty rather than "in(NULL)", and the block at the truncate below then
            // replaces it with a condition that keeps every row.
            if (optFewEmployee0.Checked == true)
            {
                qry4 = "and DesigID in(";
                foreach (ListItem item in ChkDesignationList.Items)
                {
                    if (item.Selected == true)
                        qry4 = qry4 + item.Value + ",";
                }

                if (qry4.EndsWith(","))
                    qry4 = qry4.Remove(qry4.Length - 1) + ')';
                else
                    qry4 = "";
            }
            else
            {
                qry4 = "and DesigID in(";
                foreach (ListItem item in ChkDesignationList.Items)
                {
                    qry4 = qry4 + item.Value + ",";
                }

                if (qry4.EndsWith(","))
                    qry4 = qry4.Remove(qry4.Length - 1) + ')';
                else
                    qry4 = "";
            }

            // Empties temp_empid before the insert below refills it, so only the current selection
            // remains in the table. This runs even if the insert then fails.
            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");
            if (qry4.Trim() == string.Empty)
            {
                // The leading " and" matches the other fragments, so the concatenated WHERE clause
                // stays valid.
                qry4 = " and Empid=Empid";
            }
            try
            {
                // Each fragment begins with "And" or "and", so they chain after "Active=1". Note
                // that this path accepts a ReginDate length below 8, while the first-load employee
                // query requires an empty one.
                Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), " INSERT INTO temp_empid (empid) Select Distinct  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " ");  
            }
            catch (Exception ex)
            {
                // If the insert fails, non-employee users get an alert and the method stops. Users
                // whose utype is "emp" continue, because their own id is staged next. A null utype
                // throws here.
                if (Session["utype"].ToString() != "emp")
                {
                    this.Page.RegisterStartupScript("vv", "<script> alert('Message: Unable to select employees for the report')</script>");
                    return;
                }
            }

        }
        // For an "emp" user type, the session's own employee id, with a trailing "|", is passed to
        // InsertEmpId whatever was picked in the lists.
        if (Session["utype"].ToString() == "emp")
        {
            empid = Session["empid"].ToString() + '|';
            TelreVo.BusinessObject.InsertEmpId(empid);

        }
        // The report checks are separate ifs, not an else-if chain. If more than one option were
        // checked, the last matching block would set ReportName. These blocks store dates as
        // yyyy/MM/dd.
        if (optmonthlyperformence.Checked == true)
        {
            Session["ReportName"] = "Monthlymainperformence";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }

        if (optmonthlyattendence.Checked == true)
        {
            Session["ReportName"] = "Monthlymainattendence";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }

        if (optmonthlypresent.Checked == true)
        {
            Session["ReportName"] = "monthlymainpresentreport";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (RdMonthlyBreakwisePerformance.Checked == true)
        {
            Session["ReportName"] = "MonthlyBreakwisePerformance";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;
        }
        if (optmonthlyearlydeparture.Checked == true)
        {
            Session["ReportName"] = "Monthlymainearlydeparture";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;
        }
        if (optmonthlylatearrival.Checked == true)
        {
            Session["ReportName"] = "monthlymainlatearrival";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (optmonthlyabsent.Checked == true)
        {
            Session["ReportName"] = "monthlymainabsentreport";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (optmonthlyOvertimesumay.Checked == true)
        {
            Session["ReportName"] = "Monthlymainovertimesummary";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (optmonthlymachinerowpunch.Checked == true)
        {
            Session["ReportName"] = "MonthlyMachinePunch";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;
        }
        if (optmonthlymanualpunch.Checked == true)
        {
            Session["ReportName"] = "MonthlyManualPunch";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (optmispunch.Checked == true)
        {
            Session["ReportName"] = "MonthlyMissPunch";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;
            // Besides storing the report parameters, this option registers a script that opens
            // ReportViewer.aspx in a new window. The language redirect at the end of the method
            // still runs.
            this.Page.RegisterStartupScript("vv", "<script>window.open('ReportViewer.aspx')</script>");


        }
        if (RdMonthlyLeaveDetails.Checked == true)
        {
            Session["ReportName"] = "RdMonthlyLeaveDetails";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (WorkingDurationreport.Checked == true)
        {
            Session["ReportName"] = "E-StatffWorkingDurationreport";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (TeaMonthlyBreak.Checked == true)
        {
            Session["ReportName"] = "MonthlyTeaReport";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (LunchmonthlyBreak.Checked == true)
        {
            Session["ReportName"] = "MonthlyLunchReport";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (OutDutymonthlyReport.Checked == true)
        {
            Session["ReportName"] = "MonthlyOutDutyReport";
            Session["rptfrdt"] = fromdt;
            Session["rpttodt"] = todt;

        }
        if (MonthlyPunhingreport.Checked == true)
        {
            Session["ReportName"] = "MonthlyPunhingreport";
            // Unlike most options, these dates are stored as MM/dd/yyyy and trimmed first. For
            // example, a from-date box holding day 05 of month 11 gives "11/05/" followed by the
            // year.
            Session["rptfrdt"] = txtdate.Text.Trim().Substring(3, 2) + '/' + txtdate.Text.Trim().Substring(0, 2) + "/" + txtdate.Text.Trim().Substring(6, 4);
            Session["rpttodt"] = txttodate.Text.Trim().Substring(3, 2) + '/' + txttodate.Text.Trim().Substring(0, 2) + "/" + txttodate.Text.Trim().Substring(6, 4);
        }
        // Builds the summary workbook from the MonthlySummaryDetails.xls template instead of using
        // a viewer page. It recomputes the same yyyy/MM/dd strings computed at the top of the
        // method.
        if (MonthlySummaryDetails.Checked == true)
        {
            date = txtdate.Text.Substring(6, 4) + '/' + txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2);
            fromdt = date;

            date = txttodate.Text.Substring(6, 4) + '/' + txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2);
            todt = date;

            DataTable dt = TelreVo.BusinessObject.Select_MonthlySummaryReport(fromdt, todt);

            Aspose.Excel.Excel excel = new Aspose.Excel.Excel();
            string sourceDir = Server.MapPath(@"~/Template/");
            string sourcePath = sourceDir + "MonthlySummaryDetails.xls";

            excel.Open(sourcePath);

            Aspose.Excel.Worksheet worksheet = excel.Worksheets[0];

            // torow is the last sheet row that holds data. For example, 5 data rows give totalrows
            // 4 and torow 6, so data fills rows 2 to 6.
            int totalrows = dt.Rows.Count - 1;
            int columns = dt.Columns.Count;
            int offset = 2;
            int torow = totalrows + offset;

            // Copies the table without a header row (false), starting at row 2, column 0. Rows 0
            // and 1 stay free for the title and the template's headings.
            worksheet.Cells.ImportDataTable(dt, false, offset, 0);
            worksheet.Cells[0, 0].PutValue("Monthly Summary Report for the perid : " + txtdate.Text + " To " + txttodate.Text);

            // Removes leftover template rows below the data. With 5 rows, 8 rows are deleted from
            // row 7. With no rows, torow is 1 and 9 rows are deleted from row 2.
            if (dt.Rows.Count == 0)
            {
                worksheet.Cells.DeleteRows(torow + 1, 10 - (offset - 1));
            }
            else
            {
                worksheet.Cells.DeleteRows(torow + 1, 10 - offset);
            }

            // The workbook goes into memory, then to the response as an Excel 2000 attachment
            // named ExecutiveSummary.xls.
            MemoryStream memory = new MemoryStream();
            excel.Save(memory, Aspose.Excel.FileFormatType.Excel2000);
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("content-disposition", "attachment; filename=ExecutiveSummary.xls");
            Response.BinaryWrite(memory.ToArray());
            memory.Dispose();
            // Response.End throws ThreadAbortException. Nothing below it runs for this option,
            // including the night-shift block and the redirect.
            Response.End();
        }
        // Uses the MM/dd/yyyy form with trimmed text, like the punching report option.
        if (NytShiftReportWithDate.Checked == true)
        {
            Session["ReportName"] = "MNytShiftReportWithDate";
            Session["rptfrdt"] = txtdate.Text.Trim().Substring(3, 2) + '/' + txtdate.Text.Trim().Substring(0, 2) + "/" + txtdate.Text.Trim().Substring(6, 4);
            Session["rpttodt"] = txttodate.Text.Trim().Substring(3, 2) + '/' + txttodate.Text.Trim().Substring(0, 2) + "/" + txttodate.Text.Trim().Substring(6, 4);
        }
        // Chooses the viewer by language with the same reference comparison as Page_Load. If no
        // branch matches, no redirect happens and the page simply posts back with the parameters
        // already stored in session.
        if (Session["language"] == "English")
        {
            Response.Redirect("Emp_ReportViewer.aspx");
        }
        else if (Session["language"] == "Thai")
        {
            Response.Redirect("Thai_Emp_ReportViewer.aspx");
        }
        else if (Session["language"] == "Persian")
        {
            Response.Redirect("Persian_Emp_ReportViewer.aspx");
        }
        else if (Session["language"] == "Arabic")
        {
            Response.Redirect("Arabic_Emp_ReportViewer.aspx");
        }
        else if (Session["language"] == "Turkish")
        {
            Response.Redirect("Turkish_Emp_ReportViewer.aspx");
        }
    }

    /// <summary>
    /// Writes an out-duty sheet from Select_BreakSummaryReport with type 3. Rows come in pairs, an
    /// out time then an in time, grouped per employee. The TotalEMp column sets the group sizes.
    /// Each pair becomes one date column with its times and the gap between them.
    /// </summary>
    private void ExportExcelOutDuty(string inputFile, string outputFile)
    {
        String date;
        String fromdt = "", todt = "";
        date = txtdate.Text.Substring(6, 4) + '/' + txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2);
        fromdt = date;

        date = txttodate.Text.Substring(6, 4) + '/' + txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2);
        todt = date;

        DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(fromdt, todt, 3);

        Aspose.Excel.Excel excel = new Aspose.Excel.Excel();
        string sourceDir = Server.MapPath(@"~/Template/");
        string sourcePath = sourceDir + "OutDutyReport.xls";
        excel.Open(sourcePath);
        int row = 2;

        Aspose.Excel.Worksheet worksheet = excel.Worksheets[0];

        int i = dt.Rows.Count;
        int columns = dt.Columns.Count;
        int loop;
        int k = 0;

        // Rebuilt as MM/dd/yyyy for DateTime.Parse, which uses the current culture. The parse
        // gives the intended day only where month comes first.
        fromdt = txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        todt = txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

        DateTime sfrom = DateTime.Parse(fromdt);
        DateTime sto = DateTime.Parse(todt);
        // tlperiod is the number of whole days between the two dates. For example, from day 1 to
        // day 30 of a month gives 29.
        TimeSpan lvperiod = sto - sfrom;
        int tlperiod = lvperiod.Days;

        worksheet.Cells[0, 0].PutValue("Out Duty  report for the perid :" + txtdate.Text + " To" + txttodate.Text);

        loop = dt.Rows.Count;
        k = 0;

        // cnt is the index of the first row of an employee group. The inner loop runs TotalEMp/2
        // times, taken from row cnt+1, and each pass consumes two rows through k. For example,
        // TotalEMp 6 gives three passes and moves k by 6. Rows[cnt+1] is read outside the try, so
        // a group that starts on the last row throws.
        for (int cnt = 0; cnt <= i - 1; )
        {
            int j = 0;
            for (int p = 1; p <= Convert.ToInt32(dt.Rows[cnt + 1]["TotalEMp"].ToString()) / 2; p++)
            {

                try
                {
                    if (p == 1)
                    {
                        // The employee code and name are written once per group, on the first
                        // pass, into columns 0 and 1.
                        worksheet.Cells[row, 0].PutValue(dt.Rows[k]["Empcode"].ToString());
                        worksheet.Cells[row, 1].PutValue(dt.Rows[k]["Empname"].ToString());
                    }
                    // Pass p fills column p+1. The date goes on the group's first row, the out
                    // time on the next row and the in time below it. Empty or malformed data in
                    // this block is swallowed by the catch, which can leave a partly written pair.
                    worksheet.Cells[row, p + 1].PutValue(dt.Rows[k]["OfficeDate"].ToString());
                    worksheet.Cells[row + 1, 1].PutValue("InTime");
                    worksheet.Cells[row + 1, p + 1].PutValue(dt.Rows[k]["T1"].ToString());
                    worksheet.Cells[row + 2, p + 1].PutValue(dt.Rows[k + 1]["T1"].ToString());
                    TimeSpan a = TimeSpan.Parse(dt.Rows[k]["T1"].ToString());
                    TimeSpan b = TimeSpan.Parse(dt.Rows[k + 1]["T1"].ToString());
                    // The duration is the second time minus the first. For example, 09:15 and
                    // 11:45 give 02:30:00. A second time earlier than the first gives a negative
                    // TimeSpan.
                    TimeSpan d = b.Subtract(a);
                    worksheet.Cells[row + 2, 1].PutValue("OutTime");
                    worksheet.Cells[row + 3, 1].PutValue(" Duration");
                    worksheet.Cells[row + 3, p + 1].PutValue(d.ToString());

                }
                catch (Exception ex)
                { }
                // k moves on even when the block above failed, so later pairs stay aligned with
                // their rows.
                k = k + 2;
                j++;
            }
            // The sheet advances by TotalEMp taken from row cnt, while cnt itself advances by
            // TotalEMp taken from row cnt+1. Both reads assume the column holds whole numbers. A
            // value of 0 in row cnt+1 leaves cnt unchanged, and the loop never ends.
            row = row + Convert.ToInt32(dt.Rows[cnt]["TotalEMp"].ToString());
            cnt = cnt + Convert.ToInt32(dt.Rows[cnt + 1]["TotalEMp"].ToString());
        }
        // Sends the workbook as an attachment named PatientDetails.xls. This method does not call
        // Response.End afterwards.
        MemoryStream memory = new MemoryStream();
        excel.Save(memory, Aspose.Excel.FileFormatType.Excel2000);
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(memory.ToArray());
        memory.Dispose();
        Random random = new Random(DateTime.Now.Millisecond);
        string realfilename = "Worker_WorkingDuration.xls";
        string realfolder = Server.MapPath("ExcelReport");
        string realpath = realfolder + "\\" + realfilename;
        // OpenOrCreate with write access creates the file if it is missing. Nothing is written, so
        // an existing file keeps its old bytes.
        FileStream stream = new FileStream(realpath, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(stream);
        sw.Close();
        stream.Close();
        // The download script carries the file name and its server path, with backslashes turned
        // into forward slashes, as query values for download.aspx.
        string FDialogScript = "<script>location.href='download.aspx?fn=" + realfilename + "&fp=" + realpath.Replace(@"\", @"/") + "';</script>";

        // The key "FD" is registered only once per response, so repeated calls do not add
        // duplicate scripts.
        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", FDialogScript);
        }

    }

    /// <summary>
    /// Writes a lunch-break sheet from Select_BreakSummaryReport with type 2 into the
    /// TeaBreakReport.xls template. Each group contributes one pair of rows, an out time then an in
    /// time, shown as a single column with the gap between them in an 8-row block.
    /// </summary>
    private void ExportExcelLunchBreak(string inputFile, string outputFile)
    {
        String date;
        String fromdt = "", todt = "";
        date = txtdate.Text.Substring(6, 4) + '/' + txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2);
        fromdt = date;

        date = txttodate.Text.Substring(6, 4) + '/' + txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2);
        todt = date;

        DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(fromdt, todt, 2);

        Aspose.Excel.Excel excel = new Aspose.Excel.Excel();
        string sourceDir = Server.MapPath(@"~/Template/");
        string sourcePath = sourceDir + "TeaBreakReport.xls";
        excel.Open(sourcePath);
        int row = 2;

        Aspose.Excel.Worksheet worksheet = excel.Worksheets[0];

        int totalrows = dt.Rows.Count;
        int columns = dt.Columns.Count;
        int i = 0;

        fromdt = txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        todt = txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

        DateTime sfrom = DateTime.Parse(fromdt);
        DateTime sto = DateTime.Parse(todt);
        TimeSpan lvperiod = sto - sfrom;
        int tlperiod = lvperiod.Days;

        worksheet.Cells[0, 0].PutValue("Lunch Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        // loop is the last row index, and the outer condition stops one row earlier. A group
        // therefore never starts on the final row, and an empty table skips the loop.
        int loop = dt.Rows.Count - 1;
        i = 0;

        for (int cnt = 0; cnt <= loop - 1; )
        {
            // The inner loop runs exactly once, so each block holds a single date column, column
            // 2.
            for (int p = 1; p <= 1; p++)
            {

                try
                {
                    if (p == 1)
                    {
                        worksheet.Cells[row, 0].PutValue(dt.Rows[i]["Empcode"].ToString());
                        worksheet.Cells[row, 1].PutValue(dt.Rows[i]["Empname"].ToString());
                    }
                    worksheet.Cells[row, p + 1].PutValue(dt.Rows[i]["OfficeDate"].ToString());
                    worksheet.Cells[row + 1, 1].PutValue("OutTime1");
                    worksheet.Cells[row + 1, p + 1].PutValue(dt.Rows[i]["T1"].ToString());
                    worksheet.Cells[row + 2, p + 1].PutValue(dt.Rows[i + 1]["T1"].ToString());
                    TimeSpan a = TimeSpan.Parse(dt.Rows[i]["T1"].ToString());
                    TimeSpan b = TimeSpan.Parse(dt.Rows[i + 1]["T1"].ToString());
                    TimeSpan d = b.Subtract(a);
                    // Adds the lunch gap to the shared totaltime1. This method never writes or
                    // resets that total.
                    totaltime1 = totaltime1 + d;
                    worksheet.Cells[row + 2, 1].PutValue("InTime1");
                    worksheet.Cells[row + 3, 1].PutValue("Lunch Duration");
                    worksheet.Cells[row + 3, p + 1].PutValue(d.ToString());
                }
                catch (Exception ex)
                { }
                // i moves by 2 per group, but cnt moves by TotalEMp of row cnt. The two stay in
                // step only when every group has a TotalEMp of 2. A TotalEMp of 0 leaves cnt
                // unchanged, and the loop never ends.
                i = i + 2;
            }
            row = row + 8;
            cnt = cnt + Convert.ToInt32(dt.Rows[cnt]["TotalEMp"].ToString());
        }
        MemoryStream memory = new MemoryStream();
        excel.Save(memory, Aspose.Excel.FileFormatType.Excel2000);
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(memory.ToArray());
        memory.Dispose();
        Random random = new Random(DateTime.Now.Millisecond);
        string realfilename = "Worker_WorkingDuration.xls";
        string realfolder = Server.MapPath("ExcelReport");
        string realpath = realfolder + "\\" + realfilename;
        FileStream stream = new FileStream(realpath, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(stream);
        sw.Close();
        stream.Close();
        string FDialogScript = "<script>location.href='download.aspx?fn=" + realfilename + "&fp=" + realpath.Replace(@"\", @"/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", FDialogScript);
        }

    }

    /// <summary>
    /// Writes a tea-break sheet from Select_BreakSummaryReport with type 1. Each pass reads four
    /// rows: two out/in pairs for the first and second break. It writes them into an 8-row block
    /// with the date in column p+1, then adds per-employee totals when the group's last pass is
    /// reached.
    /// </summary>
    private void ExportExcelTeaBreak(string inputFile, string outputFile)
    {
        String date;
        String fromdt = "", todt = "";
        date = txtdate.Text.Substring(6, 4) + '/' + txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2);
        fromdt = date;

        date = txttodate.Text.Substring(6, 4) + '/' + txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2);
        todt = date;

        DataTable dt = TelreVo.BusinessObject.Select_BreakSummaryReport(fromdt, todt, 1);

        Aspose.Excel.Excel excel = new Aspose.Excel.Excel();
        string sourceDir = Server.MapPath(@"~/Template/");
        string sourcePath = sourceDir + "TeaBreakReport.xls";
        excel.Open(sourcePath);
        int row = 2;

        Aspose.Excel.Worksheet worksheet = excel.Worksheets[0];

        int totalrows = dt.Rows.Count;
        int columns = dt.Columns.Count;
        int i = 0;

        fromdt = txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2) + "/" + txtdate.Text.Substring(6, 4);
        todt = txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2) + "/" + txttodate.Text.Substring(6, 4);

        DateTime sfrom = DateTime.Parse(fromdt);
        DateTime sto = DateTime.Parse(todt);
        TimeSpan lvperiod = sto - sfrom;
        int tlperiod = lvperiod.Days;

        worksheet.Cells[0, 0].PutValue("Tea Break  report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int loop;
        i = 0;

        loop = dt.Rows.Count;

        // Each outer step runs two passes. Every pass consumes four rows through i and moves the
        // sheet down 8 rows, so the two passes land in separate blocks.
        for (int cnt = 0; cnt <= loop - 1; )
        {
            for (int p = 1; p <= 2; p++)
            {

                try
                {
                    if (p == 1)
                    {
                        worksheet.Cells[row, 0].PutValue(dt.Rows[i]["Empcode"].ToString());
                        worksheet.Cells[row, 1].PutValue(dt.Rows[i]["Empname"].ToString());
                    }
                    worksheet.Cells[row, p + 1].PutValue(dt.Rows[i]["OfficeDate"].ToString());
                    worksheet.Cells[row + 1, 1].PutValue("OutTime1");
                    worksheet.Cells[row + 1, p + 1].PutValue(dt.Rows[i]["T1"].ToString());
                    worksheet.Cells[row + 2, p + 1].PutValue(dt.Rows[i + 1]["T1"].ToString());
                    // The first break gap goes into totaltime1 and the second into totaltime. Both
                    // are the shared static totals.
                    TimeSpan a = TimeSpan.Parse(dt.Rows[i]["T1"].ToString());
                    TimeSpan b = TimeSpan.Parse(dt.Rows[i + 1]["T1"].ToString());
                    TimeSpan d = b.Subtract(a);
                    totaltime1 = totaltime1 + d;
                    worksheet.Cells[row + 2, 1].PutValue("InTime1");
                    worksheet.Cells[row + 3, 1].PutValue("Tea Dur1");
                    worksheet.Cells[row + 3, p + 1].PutValue(d.ToString());

                    worksheet.Cells[row + 4, p + 1].PutValue(dt.Rows[i + 2]["T1"].ToString());
                    worksheet.Cells[row + 4, 1].PutValue("OutTime2");
                    worksheet.Cells[row + 5, p + 1].PutValue(dt.Rows[i + 3]["T1"].ToString());
                    worksheet.Cells[row + 5, 1].PutValue("InTime2");

                    worksheet.Cells[row + 6, 1].PutValue("Tea Dur2");
                    a = TimeSpan.Parse(dt.Rows[i + 2]["T1"].ToString());
                    b = TimeSpan.Parse(dt.Rows[i + 3]["T1"].ToString());
                    d = b.Subtract(a);
                    totaltime = totaltime + d;
                    worksheet.Cells[row + 6, p + 1].PutValue(d.ToString());


                    // Totals are written when p equals TotalEMp from row cnt+1 divided by 4. For
                    // example, 8 gives 2 and totals appear on the second pass, while 4 gives 1.
                    // Any other quotient never triggers the write, and the totals carry into the
                    // next group.
                    if (p == Convert.ToInt32(dt.Rows[cnt + 1]["TotalEMp"].ToString()) / 4)
                    {

                        // The total column sits at tlperiod+4. For example, a 29-day span puts the
                        // totals in column 33, with the heading on row 1.
                        worksheet.Cells[1, tlperiod + 4].PutValue("Total Duration");
                        worksheet.Cells[row + 3, tlperiod + 4].PutValue(totaltime1.ToString());
                        totaltime1 = TimeSpan.Parse("00:00:00");

                        worksheet.Cells[row + 6, tlperiod + 4].PutValue(totaltime.ToString());
                        totaltime = TimeSpan.Parse("00:00:00");
                    }

                }
                catch (Exception ex)
                { }
                // i and row move on even if the block threw, so a bad entry costs one block
                // without shifting the rows that follow.
                i = i + 4;
                row = row + 8;
            }
            // cnt advances by TotalEMp of row cnt, independently of i's steady four rows per pass.
            // A TotalEMp of 0 leaves cnt unchanged, and the loop never ends.
            cnt = cnt + Convert.ToInt32(dt.Rows[cnt]["TotalEMp"].ToString());
        }
        MemoryStream memory = new MemoryStream();
        excel.Save(memory, Aspose.Excel.FileFormatType.Excel2000);
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(memory.ToArray());
        memory.Dispose();
        Random random = new Random(DateTime.Now.Millisecond);
        string realfilename = "Worker_WorkingDuration.xls";
        string realfolder = Server.MapPath("ExcelReport");
        string realpath = realfolder + "\\" + realfilename;
        FileStream stream = new FileStream(realpath, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(stream);
        sw.Close();
        stream.Close();
        string FDialogScript = "<script>location.href='download.aspx?fn=" + realfilename + "&fp=" + realpath.Replace(@"\", @"/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", FDialogScript);
        }

    }

    /// <summary>
    /// Fills the WorkingDuration1.xls template with a day-per-column grid from
    /// Select_monthlysubAttendenceReportPrint. Each employee block holds in time, out time, hours
    /// worked and OT hours. The day count is read from the Days column of the last row. An empty
    /// table makes Rows[-1] throw before any cell is written.
    /// </summary>
    private void ExportExcel1(string inputFile, string outputFile)
    {
        String date;
        String fromdt = "", todt = "";
        date = txtdate.Text.Substring(6, 4) + '/' + txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2);
        fromdt = date;

        date = txttodate.Text.Substring(6, 4) + '/' + txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2);
        todt = date;

        DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(fromdt, todt);

        Aspose.Excel.Excel excel = new Aspose.Excel.Excel();
        string sourceDir = Server.MapPath(@"~/Template/");
        string sourcePath = sourceDir + "WorkingDuration1.xls";
        excel.Open(sourcePath);
        int row = 2;

        Aspose.Excel.Worksheet worksheet = excel.Worksheets[0];

        int totalrows = dt.Rows.Count;
        int columns = dt.Columns.Count;

        int i = 0;
        worksheet.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int loop = dt.Rows.Count - 1;
        int d;

        // Writes the day numbers 1 to Days into header row 1. For example, Days 30 fills columns 2
        // to 31.
        for (d = 1; d <= Convert.ToInt32(dt.Rows[loop]["Days"].ToString()); d++)
        {
            worksheet.Cells[1, 1 + d].PutValue(d.ToString());
        }
        // Each block starts at row cnt. Pass 1 writes the code, name and labels from row cnt. Pass
        // p, from 2 up, reads row cnt+p-2 into column p, so each block reads Days rows.
        for (int cnt = 0; cnt <= loop; )

        {
            i = cnt;



            for (int p = 1; p <= Convert.ToInt32(dt.Rows[loop]["Days"].ToString()) + 1; p++)
            {

                try
                {
                   
                    if (p == 1)
                    {
                        worksheet.Cells[row, 0].PutValue(dt.Rows[i]["Paycode"].ToString());
                        worksheet.Cells[row, 1].PutValue(dt.Rows[i]["Empname"].ToString());
                        worksheet.Cells[row + 1, 1].PutValue("InTime");
                        worksheet.Cells[row + 2, 1].PutValue("OutTime");
                        worksheet.Cells[row + 3, 1].PutValue("No of hrs worked");
                        worksheet.Cells[row + 4, 1].PutValue("OT hrs");
                    }
                    else
                    {
                        // i has already moved past the row for this day, so i-1 is the matching
                        // row. For p 2, that is row cnt itself.
                        worksheet.Cells[row + 1, p].PutValue(dt.Rows[i - 1]["InTime1"].ToString());
                        worksheet.Cells[row + 2, p].PutValue(dt.Rows[i - 1]["OutTime1"].ToString());
                        worksheet.Cells[row + 3, p].PutValue(dt.Rows[i - 1]["HoursWorks"].ToString());
                        worksheet.Cells[row + 4, p].PutValue(dt.Rows[i - 1]["OtDuration1"].ToString());
                       
                    }
                }
                catch (Exception ex)
                { }
                i++;
            }
            // Each employee block is 6 sheet rows: a name row, four value rows and a spacer row.
            row = row + 6;
            // cnt moves Days-1 rows while a block reads Days rows, so a block's last row is the
            // next block's first. With Days 30, blocks start at rows 0, 29, 58 and so on. A Days
            // of 1 or less stops cnt from advancing, and the loop never ends.
            cnt = cnt + Convert.ToInt32(dt.Rows[loop]["Days"].ToString()) - 1;
        }
        MemoryStream memory = new MemoryStream();
        excel.Save(memory, Aspose.Excel.FileFormatType.Excel2000);
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(memory.ToArray());
        memory.Dispose();
        Random random = new Random(DateTime.Now.Millisecond);
        string realfilename = "Worker_WorkingDuration.xls";
        string realfolder = Server.MapPath("ExcelReport");
        string realpath = realfolder + "\\" + realfilename;
        FileStream stream = new FileStream(realpath, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(stream);
        sw.Close();
        stream.Close();
        string FDialogScript = "<script>location.href='download.aspx?fn=" + realfilename + "&fp=" + realpath.Replace(@"\", @"/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", FDialogScript);
        }
    }
    /// <summary>
    /// Same grid as ExportExcel1, but with three value rows (in, out, duration) per 4-row block.
    /// The code and name are read from the row after the block start.
    /// </summary>
    private void ExportExcel(string inputFile, string outputFile)
    {
        String date;
        String fromdt = "", todt = "";
        date = txtdate.Text.Substring(6, 4) + '/' + txtdate.Text.Substring(3, 2) + '/' + txtdate.Text.Substring(0, 2);
        fromdt = date;

        date = txttodate.Text.Substring(6, 4) + '/' + txttodate.Text.Substring(3, 2) + '/' + txttodate.Text.Substring(0, 2);
        todt = date;

        DataTable dt = TelreVo.BusinessObject.Select_monthlysubAttendenceReportPrint(fromdt, todt);

        Aspose.Excel.Excel excel = new Aspose.Excel.Excel();
        string sourceDir = Server.MapPath(@"~/Template/");
        string sourcePath = sourceDir + "WorkingDuration1.xls";
        excel.Open(sourcePath);
        int row = 2;

        Aspose.Excel.Worksheet worksheet = excel.Worksheets[0];

        int totalrows = dt.Rows.Count;
        int columns = dt.Columns.Count;

        int i = 0;
        worksheet.Cells[0, 0].PutValue("Executive Staff Working Duration report for the perid :" + txtdate.Text + " To" + txttodate.Text);
        int loop = dt.Rows.Count - 1;
        int d;

        for (d = 1; d <= Convert.ToInt32(dt.Rows[loop]["Days"].ToString()); d++)
        {
            worksheet.Cells[1, 1 + d].PutValue(d.ToString());
        }
        for (int cnt = 0; cnt <= loop; )

        {
            i = cnt;



            for (int p = 1; p <= Convert.ToInt32(dt.Rows[loop]["Days"].ToString()) + 1; p++)
            {

                try
                {
                   
                    if (p == 1)
                    {
                        // The code and name come from row cnt+1 here, while the day values below
                        // still start from row cnt. The name shown and the first day's values come
                        // from different rows.
                        worksheet.Cells[row, 0].PutValue(dt.Rows[i+1]["Paycode"].ToString());
                        worksheet.Cells[row, 1].PutValue(dt.Rows[i+1]["Empname"].ToString());
                        worksheet.Cells[row + 1, 1].PutValue("InTime");
                        worksheet.Cells[row + 2, 1].PutValue("OutTime");
                        worksheet.Cells[row + 3, 1].PutValue("Dur.");
                    }
                    else
                    {
                        worksheet.Cells[row + 1, p].PutValue(dt.Rows[i - 1]["InTime1"].ToString());
                        worksheet.Cells[row + 2, p].PutValue(dt.Rows[i - 1]["OutTime1"].ToString());
                        worksheet.Cells[row + 3, p].PutValue(dt.Rows[i - 1]["HoursWorks"].ToString());
                    }
                }
                catch (Exception ex)
                { }
                i++;
            }
            // Blocks are 4 rows high: a name row, three value rows and no spacer. cnt advances by
            // Days-1 as in ExportExcel1, with the same overlap and the same rule that Days must be
            // at least 2.
            row = row + 4;
            cnt = cnt + Convert.ToInt32(dt.Rows[loop]["Days"].ToString()) - 1;
        }
        MemoryStream memory = new MemoryStream();
        excel.Save(memory, Aspose.Excel.FileFormatType.Excel2000);
        Response.ContentType = "application/vnd.ms-excel";
        Response.AddHeader("content-disposition", "attachment; filename=PatientDetails.xls");
        Response.BinaryWrite(memory.ToArray());
        memory.Dispose();
        Random random = new Random(DateTime.Now.Millisecond);
        string realfilename = "Worker_WorkingDuration.xls";
        string realfolder = Server.MapPath("ExcelReport");
        string realpath = realfolder + "\\" + realfilename;
        FileStream stream = new FileStream(realpath, FileMode.OpenOrCreate, FileAccess.Write);
        StreamWriter sw = new StreamWriter(stream);
        sw.Close();
        stream.Close();
        string FDialogScript = "<script>location.href='download.aspx?fn=" + realfilename + "&fp=" + realpath.Replace(@"\", @"/") + "';</script>";

        if (!IsStartupScriptRegistered("FD"))
        {
            RegisterStartupScript("FD", FDialogScript);
        }

    }
    protected void txtdate_TextChanged(object sender, EventArgs e)
    { }
    protected void txttodate_TextChanged(object sender, EventArgs e)
    { }

    /// <summary>
    /// Leaves the report form for EmployeeProfile.aspx.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeeProfile.aspx");
    }

    protected void TeaBreak_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void chkcompany_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Rebuilds the employee list whenever this option changes.
    /// </summary>
    protected void Allshift0_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
    }

    /// <summary>
    /// Only enables the list when the option is on. Disabling it is left to the "all employees"
    /// handler.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
    }
    /// <summary>
    /// Marks every employee and disables the list, then calls fillemployee. That call rebinds the
    /// list from the database, so the items just marked are replaced; an empty result clears the
    /// list, and a failed query leaves it as it was.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = true;
            }
        }
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked == true)
        {
            chkemployeelist.Enabled = false;
            foreach (ListItem item in chkemployeelist.Items)
            {
            }
        }
        fillemployee();
    }
    /// <summary>
    /// Rebuilds the employee list with all four filters, including designation. Used when the
    /// designation selection changes. With a "few" option on and nothing selected, the filter
    /// becomes "in(NULL)", and the list then comes back empty. Unlike cmdShowReport_Click, an empty
    /// designation filter is not dropped here.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";

        if (FewCompany.Checked == true)
        {
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected == true)
                    qry1 = qry1 + item.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }


        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected == true)
                    qry2 = qry2 + item.Value + ",";
            }

            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }

            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }

        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected == true)
                    qry3 = qry3 + item.Value + ",";
            }

            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }

            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }

        if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                if (item.Selected == true)
                    qry4 = qry4 + item.Value + ",";
            }

            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                qry4 = qry4 + item.Value + ",";
            }

            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }

        {
            try
            {
                // The branch permission is passed as a parameter and split inside SQL by
                // dbo.SplitString on commas. A missing session value leaves brqry as "" while the
                // session is set to "0".
                string brqry = "";
                if (Session["Branch_per"] != null)
                {
                    brqry = Session["Branch_per"].ToString();
                    if (brqry.Length == 0) { brqry = "0"; }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }

                // The parameterised branch limit comes first, then the pasted company, branch,
                // department and designation fragments, each of which starts with "and".
                DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", brqry));
                // An empty result clears the list instead of binding a table with no rows. A
                // failed query is swallowed, and the previous items remain.
                if (dtt.Rows.Count > 0)
                {
                    chkemployeelist.DataSource = dtt;
                    chkemployeelist.DataTextField = dtt.Columns[1].ToString();
                    chkemployeelist.DataValueField = dtt.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                else
                {
                    chkemployeelist.Items.Clear();
                    chkemployeelist.DataBind();
                }
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// Rebuilds the employee list from the company, branch and department selections, with no
    /// designation filter. When a "few" option is off, every item of that list is used. When it is
    /// on with nothing selected, "in(NULL)" yields no employees.
    /// </summary>
    private void fillemployee()
    {

        qry1 = "";
        qry2 = "";
        qry3 = "";

        if (FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected == true)
                    qry1 = qry1 + item.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected == true)
                    qry2 = qry2 + item.Value + ",";
            }

            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }

            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }

        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected == true)
                    qry3 = qry3 + item.Value + ",";
            }

            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }

            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        // Cleared so that no designation filter is appended in the query below.
        qry4 = "";

        {
            try
            {
                string brqry = "";
                if (Session["Branch_per"] != null)
                {
                    brqry = Session["Branch_per"].ToString();
                    if (brqry.Length == 0) { brqry = "0"; }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }

                DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", brqry));
                if (dtt.Rows.Count > 0)
                {
                    chkemployeelist.DataSource = dtt;
                    chkemployeelist.DataTextField = dtt.Columns[1].ToString();  
                    chkemployeelist.DataValueField = dtt.Columns[0].ToString();
                    chkemployeelist.DataBind();
                }
                else
                {
                    chkemployeelist.Items.Clear();
                    chkemployeelist.DataBind();
                }
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// A change in department selection refreshes the employee list only.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }

    /// <summary>
    /// With "few companies" on, reloads the branch list with the branches of the selected
    /// companies; none selected gives "CompanyID in(NULL)" and an empty list. This query filters by
    /// company only, not by Session["Branch_per"]. With the option off, it reloads the department
    /// list instead and leaves the branch list as it is.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked == true)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected == true)
                    qry1 = qry1 + item.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
            try
            {
                DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                Chkshiftlist.DataSource = dtt;
                Chkshiftlist.DataTextField = dtt.Columns[1].ToString();
                Chkshiftlist.DataValueField = dtt.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }

            catch (Exception ex)
            {
            }
        }
        else
        {
            DataTable dtt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtt;
            chkdepartmentlist.DataTextField = dtt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// Order matters. Branches are rebound first, then departments are built from the branch list's
    /// selection, then employees. A rebind replaces the branch items, so Filldepartment sees
    /// whatever is selected in the new items.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// With Allshift1 on, reloads departments that have employees in the selected branches;
    /// otherwise loads the full department list from SelectMst_DepartmentList. The closing
    /// parenthesis added to comRefIds closes the inner IN, and the literal one closes the subquery.
    /// For example, ids 5 and 9 give "BranchId in (5,9)) order by dept_name".
    /// </summary>
    private void Filldepartment()
    {
        string comRefIds = "";

        if (Allshift1.Checked == true)
        {
            qry1 = "BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected == true)
                    comRefIds = comRefIds + item.Value + ",";
            }
            // Any selected id leaves at least "x," here, so the trim runs whenever something is
            // selected. With nothing selected, the SQL ends "in ()", which SQL Server rejects. The
            // catch then leaves the department list unchanged.
            if (comRefIds.Length > 1)
            {

                comRefIds = comRefIds.Remove(comRefIds.Length - 1);
                comRefIds = comRefIds + ')';
            }
            try
            {
                DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + comRefIds + ") order by dept_name");
                chkdepartmentlist.DataSource = dtt;
                chkdepartmentlist.DataTextField = dtt.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dtt.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }

            catch (Exception ex)
            {
            }
        }
        else
        {
            DataTable dtt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtt;
            chkdepartmentlist.DataTextField = dtt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }


    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {


    }
    /// <summary>
    /// A branch change refreshes departments first, then employees, which also read the department
    /// list.
    /// </summary>
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Designation changes use the variant that adds the designation filter.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }

    /// <summary>
    /// Selects every company and rebinds the branch list to all permitted branches, ordered by
    /// company id. Unchecking the option changes nothing, and the department and employee lists are
    /// not refreshed here.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked == true)
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = true;
            }
        }
        if (SelectAllCommany.Checked == true)
        {
            // Branch_per is passed as a parameter, and Convert.ToString turns a null session value
            // into an empty string.
            DataTable dtt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dtt;
            Chkshiftlist.DataTextField = dtt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtt.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }

    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }


    /// <summary>
    /// Marks every branch before the refresh, so Filldepartment, when Allshift1 is on, uses all
    /// branches. Departments and employees are then reloaded in that order.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked == true)
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = true;
            }
        }
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Marks every designation. Unchecking leaves the selection as it is, and the employee list is
    /// not refreshed.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = true;
            }
        }
    }



    /// <summary>
    /// Toggles every company item on or off. The branch, department and employee lists are left
    /// unchanged until another handler refreshes them.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = false;
            }
        }
    }
    /// <summary>
    /// Toggles every branch item on or off without refreshing departments or employees.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = false;
            }
        }
    }
    /// <summary>
    /// Toggles every department item on or off without refreshing the employee list.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
        {
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                item.Selected = false;
            }
        }
    }
    /// <summary>
    /// Toggles every designation item on or off without refreshing the employee list.
    /// </summary>
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {

        if (CheckBox4.Checked == true)
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = false;
            }
        }
    }
    /// <summary>
    /// Toggles every employee item on or off. The selection is what cmdShowReport_Click reads when
    /// individual employees are chosen.
    /// </summary>
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked == true)
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = true;
            }
        }
        else
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = false;
            }
        }
    }
    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {

    }
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Marks every department item. Unchecking leaves the selection as it is.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked == true)
        {
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                item.Selected = true;
            }
        }
    }
    protected void optperfomence_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optattendence_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optabsent_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optpresent_CheckedChanged(object sender, EventArgs e)
    {

    }
    
    protected void optmispunch_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void DailyPunhingreport_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optmanualpunch_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void LunchBreak_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optdeptsummry_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void OutDutyReport_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optlatearrival_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void optearlydeparture_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void AllIn_OutReport_CheckedChanged(object sender, EventArgs e)
    {

    }

    protected void BreakwisePerformance_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void RdPerformancewithLeave_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void NytShiftReportWithDate_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void OptEmpwiseinExcel_CheckedChanged(object sender, EventArgs e)
    {

    }
    protected void Leave_Detail_CheckedChanged(object sender, EventArgs e)
    {

    }
}
