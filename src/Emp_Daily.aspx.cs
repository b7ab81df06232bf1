/*
 * Gives a report-filter page for daily attendance reports: the user picks a date, narrows
 * companies, branches, departments, designations and employees, chooses a report type, and is sent
 * to a report viewer for the session's language. On the first request, Page_Load sets captions and
 * the default date, runs CheckRights, and binds the check lists from the comma-separated ids in
 * Session["Branch_per"] and Session["Company_per"]. Later postbacks cascade changes through
 * fillBranch, Filldepartment, fillemployee and fillemployeeDesig. cmdShowReport_Click then fills
 * temp_empid, or calls InsertEmpId, and passes the report name and dates on through Session. The
 * qry1–qry4 fields hold SQL filter text that each of those methods rebuilds before use.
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
using System.Globalization;
using TelreVo;

public partial class Emp_Daily : System.Web.UI.Page
{
    /// <summary>
    /// SQL filter fragments shared by the fill methods and cmdShowReport_Click. Each method
    /// reassigns them before reading them, and as plain page fields they start fresh on every
    /// request.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;
    /// <summary>
    /// Only qry4 has an initializer. The others stay null until a method assigns them, and every
    /// method that reads them assigns them first.
    /// </summary>
    public string qry4 = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching of the response, so the filter page is produced again on each request
        // instead of being shown from a cache.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // A menutype of "H" gives the wrapper the full-width container class. Any other value
            // gives the fixed-width container class.
            if (Database.menutype == "H")
            {
                empdaily.Attributes.Add("class", "container-fluid");
            }
            else
                empdaily.Attributes.Add("class", "container");

            // Picks the captions by the session language. If no branch matches, every label keeps
            // the caption from the markup, and cmdShowReport_Click will also find no viewer page
            // to redirect to.
            if (Session["language"] == "English")
            {
                lblDailyReport.Text = "Daily Report";
                lblReportDate.Text = "Report Date";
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
                lblPerformence.Text = "Performence";
                lblAttendence.Text = "Attendence";
                lblAbsent.Text = "Absent";
                lblPresent.Text = "Present";
                lblMissingPunch.Text = "Missing Punch";
                lblDailyPunchingReport.Text = "Daily All In-Out Report";
                lblManualPunch.Text = "Manual Punch";
                lblDepartmentSummary.Text = "Department Summary";
                lblOutDutyReport.Text = "Out Duty Report";
                lblLateArrival.Text = "Late Arrival";
                lblEarlyDeparture.Text = "Early Departure";
                lblAllInOutReport.Text = "All Raw Punch Report";
                lblPerformanceWithLeave.Text = "Performance With Leave";
                lblNytShiftReportWithDate.Text = "Nyt Shift Report With Date";
                lblEmpWiseSummary.Text = "Emp-Wise Summary";
                cmdShowReport.Text = "ShowReport";
                btnClose.Text = "Close";
            }
            else if (Session["language"] == "Thai")
            {
                // The same set of captions for the session value "Thai". The same controls are
                // assigned in every language branch, so a new label must be added to each of them.
                lblDailyReport.Text = "รายงานประจำวัน";
                lblReportDate.Text = "วันที่รายงาน";
                lblSelectionBy.Text = "เลือกตาม";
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
                lblPerformence.Text = "ประสิทธิภาพ";
                lblAttendence.Text = "การดูแลรักษา";
                lblAbsent.Text = "ขาด";
                lblPresent.Text = "นำเสนอ";
                lblMissingPunch.Text = "หายไป หมัด";
                lblDailyPunchingReport.Text = "รายงานทั้งหมดเข้าออกทุกวัน";
                lblManualPunch.Text = "คู่มือ หมัด";
                lblDepartmentSummary.Text = "แผนก สรุป";
                lblOutDutyReport.Text = "ออกหน้าที่ รายงาน";
                lblLateArrival.Text = "มาถึงช้า";
                lblEarlyDeparture.Text = "ออกเดินทางก่อน";
                lblAllInOutReport.Text = "รายงาน หมัด ดิบทั้งหมด";
                lblPerformanceWithLeave.Text = "การแสดงด้วยการลา";
                lblNytShiftReportWithDate.Text = "รายงานการกะกลางคืนด้วยวันที่";
                lblEmpWiseSummary.Text = "สรุปความฉลาดของพนักงาน";
                cmdShowReport.Text = "แสดงรายงาน";
                btnClose.Text = "ปิด";
            }

            else if (Session["language"] == "Persian")
            {
                // Captions for the session value "Persian", in the same order as the other
                // language branches.
                lblDailyReport.Text = "گزارش روزانه";
                lblReportDate.Text = "تاریخ گزارش";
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
                lblPerformence.Text = "کارکرد";
                lblAttendence.Text = "حضور";
                lblAbsent.Text = "غایب";
                lblPresent.Text = "حاضر";
                lblMissingPunch.Text = "گمشده پانچ";
                lblDailyPunchingReport.Text = "گزارش کامل ورود خروج روزانه";
                lblManualPunch.Text = "پانچ دستی";
                lblDepartmentSummary.Text = "خلاصه دپارتمان";
                lblOutDutyReport.Text = "گزارش ترک خدمت";
                lblLateArrival.Text = "ورود با تاخیر";
                lblEarlyDeparture.Text = "خروج زود هنگام";
                lblAllInOutReport.Text = "همه گزارش پانچ خام";
                lblPerformanceWithLeave.Text = "عملکرد با ترک";
                lblNytShiftReportWithDate.Text = "گزارش شیفت Nyt با تاریخ";
                lblEmpWiseSummary.Text = "خلاصه کارمند عاقل";
                cmdShowReport.Text = "نمایش گزارش";
                btnClose.Text = "نزدیک";
            }

            else if (Session["language"] == "Arabic")
            {
                // Captions for the session value "Arabic". Several strings end with a trailing
                // space, which is kept as is in the label text.
                lblDailyReport.Text = "تقرير يومى  ";
                lblReportDate.Text = "تاريخ التقرير ";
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
                lblPerformence.Text = "الاداء ";
                lblAttendence.Text = "الحضور ";
                lblAbsent.Text = "غائب ";
                lblPresent.Text = "حاضر ";
                lblMissingPunch.Text = "حزمة المفقودين ";
                lblDailyPunchingReport.Text = "تقرير الحزمة اليومي ";
                lblManualPunch.Text = "إدخال بصمة يدويا";
                lblDepartmentSummary.Text = "ملخص القسم ";
                lblOutDutyReport.Text = "تقرير الواجب الخارجي ";
                lblLateArrival.Text = "الوصول المتأخر ";
                lblEarlyDeparture.Text = "الانصراف المبكر ";
                lblAllInOutReport.Text = "تقرير الدخول وخروج للكل ";
                lblPerformanceWithLeave.Text = "الاداء مع المغادرة ";
                lblNytShiftReportWithDate.Text = "تقرير الواردية الليلية مع التاريخ ";
                lblEmpWiseSummary.Text = "كشف حساب الموظف";
                cmdShowReport.Text = "إظهار التقرير";
                btnClose.Text = "قريب";
            }
            else if (Session["language"] == "Turkish")
            {
                // Captions for the session value "Turkish", the last language branch handled.
                lblDailyReport.Text = "Gunluk Rapor";
                lblReportDate.Text = "Rapor tarihi";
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
                lblPerformence.Text = "performans";
                lblAttendence.Text = "Devam kontrol";
                lblAbsent.Text = "bulunmayan";
                lblPresent.Text = "mevcut";
                lblMissingPunch.Text = "eksik yumruk";
                lblDailyPunchingReport.Text = "Günlük Tümü Dışarıya Rapor";
                lblManualPunch.Text = "Manuel giris";
                lblDepartmentSummary.Text = "Departman  ozeti";
                lblOutDutyReport.Text = "Dış Görev Rapor";
                lblLateArrival.Text = "Geç varış";
                lblEarlyDeparture.Text = "erken ayrilis";
                lblAllInOutReport.Text = "Tüm Raw Punch Rapor";
                lblPerformanceWithLeave.Text = "performans ile Ayrılmak";
                lblNytShiftReportWithDate.Text = "Tarihli Nyt Vadeli Rapor";
                lblEmpWiseSummary.Text = "Çalışan Bilgeli Özet";
                cmdShowReport.Text = "Raporu göster";
                btnClose.Text = "Kapat";
            }

            // The default date must stay in dd/MM/yyyy form. cmdShowReport_Click cuts the day,
            // month and year out of this text by character position, and FillDataInAllIn_OutTable
            // compares it with SQL style 103 dates.
            txtdate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            // With no user id in session the request goes back to Default.aspx. The return keeps
            // the rest of the setup from running if execution ever reaches past the redirect.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Runs before any list is filled, so a user without right 42 is redirected before any
            // company, branch or employee data is queried.
            CheckRights();
            


            string pr = "";
            DataTable dt1;
            // Companies are bound only when Session["Company_per"] holds a non-empty
            // comma-separated id list. That list goes straight inside IN(...), so it must be bare
            // numbers and commas.
            if (Session["Company_per"].ToString().Length > 0)
            {

                pr = Session["Company_per"].ToString();
                //Get Company in Check List Box
                dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + pr + ")  order By CompanyId ");
                chkcompanylist.DataSource = dt1;
                // Every list on this page binds column 1 as the shown text and column 0 as the
                // value. The queries must keep the id first and the name second.
                chkcompanylist.DataTextField = dt1.Columns[1].ToString();
                chkcompanylist.DataValueField = dt1.Columns[0].ToString();
                chkcompanylist.DataBind();
            }

            //Get Branch in Check List Box
            string tr = "";
            // A missing or empty branch permission becomes "0", so the IN list stays valid SQL and
            // matches only a branch whose id is 0. A missing entry is also written back to session
            // as "0" so later handlers find a value.
            if (Session["Branch_per"] != null)
            {
                tr = Session["Branch_per"].ToString(); if (tr.Length == 0) { tr = "0"; }
            }
            else
            { Session["Branch_per"] = "0"; tr = "0"; }
            // Chkshiftlist holds branches, not shifts. Only branches named in the permission list
            // are loaded, sorted by name.
            string sq1 = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + tr + ") Order By  Branch_Name ";
            DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sq1);
            Chkshiftlist.DataSource = dt;
            Chkshiftlist.DataTextField = dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = dt.Columns[0].ToString();
            Chkshiftlist.DataBind();
            //Get department in Check List Box
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + tr + "))  order by dept_name");
            chkdepartmentlist.DataSource = dt;
            chkdepartmentlist.DataTextField = dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
            //Get Designation in Check List Box
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  where desigid<0 Order by  Desig_name");
            ChkDesignationList.DataSource = dt;
            ChkDesignationList.DataTextField = dt.Columns[1].ToString();
            ChkDesignationList.DataValueField = dt.Columns[0].ToString();
            ChkDesignationList.DataBind();
            qry1 = "";
            qry2 = "";
            qry3 = "";
            //empname
            if (optFewEmployee.Checked)
            {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked)
            {
                chkemployeelist.Enabled = false;
            }

            // Builds a company filter from the selected items. Every fragment on this page is
            // built the same way: append "value," for each item, then cut the last comma, or
            // append NULL when nothing was added. For example, selections 3 and 7 give "companyid
            // in(3,7)", and no selection gives "companyid in(NULL)", which matches no row.
            if (FewCompany.Checked)
            {
                qry1 = "companyid in(";
                foreach (ListItem li in chkcompanylist.Items)
                {
                    if (li.Selected)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
            }
            // Allshift1 is the option that filters by chosen branches. When it is off, qry2 stays
            // empty and branch plays no part in the filter.
            if (Allshift1.Checked)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li in Chkshiftlist.Items)
                {
                    if (li.Selected)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL"; qry2 = qry2 + ")";
            }
            else
            {
                qry2 = "";
            }
            // optfewDesignation controls the department fragment. qry3 is built from
            // chkdepartmentlist despite the option's name.
            if (optfewDesignation.Checked)
            {
                qry3 = "and deptid in(";
                foreach (ListItem li in chkdepartmentlist.Items)
                {
                    if (li.Selected)
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL"; qry3 = qry3 + ")";
            }
            else
            {
                qry3 = "";
            }
            qry4 = "";
            // When no fragment was built, qry4 becomes the always-true "empid=empid", so a WHERE
            // clause made from these parts would not be empty.
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = " empid=empid ";
            }
            try
            {
                // Reads the branch permission again with the same "0" defaulting. tr is not used
                // by the query that follows.
                if (Session["Branch_per"] != null)
                {
                    tr = Session["Branch_per"].ToString(); if (tr.Length == 0) { tr = "0"; }
                }
                else { Session["Branch_per"] = "0"; }
                // On the first load the employee list holds only the logged-in employee
                // (Session["empid"]), who must be active and whose ReginDate has length below 1.
                // Each entry is shown as "cardno : empname" with empid as the value. Any error is
                // swallowed and leaves the list empty.
                DataTable Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select empid,cardno+' : '+empname  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and empid=" + Session["empid"] + " Order By Empname");
                chkemployeelist.DataSource = Dt;
                chkemployeelist.DataTextField = Dt.Columns[1].ToString();
                chkemployeelist.DataValueField = Dt.Columns[0].ToString();
                chkemployeelist.DataBind();

            }
            catch (Exception)
            {
            }

            // Applies the "all" options from the markup to the lists just bound, so on first
            // display those lists start fully selected.
            checkall();
        }
    }

    /// <summary>
    /// Rebuilds All_In_Out_Table from raw machine punches for every card in Temp_EmpId on the date
    /// in txtdate. The fdate and tdate arguments are not read. The table is cleared first, so it
    /// holds only this run's rows.
    /// </summary>
    private void FillDataInAllIn_OutTable(string fdate, string tdate)
    {
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate Table  All_In_Out_Table");
        DataTable dt, dt1;
        // Maps the employee ids held in Temp_EmpId to card numbers, because raw punches are keyed
        // by CardNo, not by empid.
        dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  CardNo from  dbo.mst_employee     where Empid in(select Empid from dbo.Temp_EmpId)");
        for (int j = 0; j <= dt.Rows.Count - 1; j++)
        {
            // Converts each punch to dd/mm/yyyy text with SQL style 103 and matches it exactly
            // against txtdate, with quotes doubled. Ordering by PunchDateTime puts the rows in
            // time order so consecutive rows can be paired as in and out.
            dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select *  from   dbo.Tran_MachineRawPunch Where  CardNo='" + dt.Rows[j]["CardNo"] + "' And   convert(char(10),PunchDateTime,103)='" + txtdate.Text.Replace("'", "''") + "' Order By PunchDateTime ");
            // Any error for one card is swallowed, and the loop moves on to the next card. Rows
            // already inserted for that card stay in the table.
            try
            {
                if (dt1.Rows.Count > 0)
                {



                    // c is the srno within one card's rows. It starts at 1 and grows by one for
                    // each row inserted in the pairing loop.
                    int c = 1;
                    int total = dt1.Rows.Count;
                    // With exactly two punches, the first is stored as both the office date and
                    // the in time, and the second as the out time.
                    if (total == 2)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + c + ",'" + dt.Rows[j]["CardNo"].ToString() + "','" + dt1.Rows[0]["PunchDateTime"] + "','" + dt1.Rows[0]["PunchDateTime"] + "','" + dt1.Rows[1]["PunchDateTime"] + "')");
                    }
                    // For an odd count the total is reduced by one, so the loop covers an even
                    // number of punches. The leftover punch then gets its own row with an in time
                    // and no out time.
                    int len = total % 2;
                    if (len == 1)
                        total -= 1;
                    int i = 0;
                    for (i = 1; i <= total / 2; i++)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + c + ",'" + dt.Rows[j]["CardNo"].ToString() + "','" + dt1.Rows[i]["PunchDateTime"] + "','" + dt1.Rows[i + 1]["PunchDateTime"] + "','" + dt1.Rows[i + 2]["PunchDateTime"] + "')");
                        c += 1;
                    }
                    if (len == 1)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime) Values(" + c + ",'" + dt.Rows[j]["CardNo"].ToString() + "','" + dt1.Rows[i+1]["PunchDateTime"] + "','" + dt1.Rows[i + 2]["PunchDateTime"] + "')");

                    }
                }
            }
            catch (Exception)
            {
            }
            // The stored procedure runs after each card's rows are inserted, once for every card,
            // not once at the end.
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Exec  Update_All_In_Out_Table");
        }
    }

    /// <summary>
    /// Each "all" option selects every item of its list and never clears any. SelectAllCommany
    /// drives companies, Allshift drives branches, AllDesignation drives departments, RadioButton1
    /// drives designations, and optAllemployee drives employees.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem li1 in chkcompanylist.Items)
            {
                li1.Selected = true;
            }
        }
        if (Allshift.Checked)
        {
            foreach (ListItem li1 in Chkshiftlist.Items)
            {
                li1.Selected = true;
            }
        }
        if (AllDesignation.Checked)
        {
            foreach (ListItem li1 in chkdepartmentlist.Items)
            {
                li1.Selected = true;
            }
        }
        if (RadioButton1.Checked)
        {
            foreach (ListItem li1 in ChkDesignationList.Items)
            {
                li1.Selected = true;
            }
        }
        if (optAllemployee.Checked)
        {
            foreach (ListItem li1 in chkemployeelist.Items)
            {
                li1.Selected = true;
            }
        }
    }

    /// <summary>
    /// Allows the page only to users holding right 42. The rights come from Mst_user.per for a
    /// normal user, or from a fixed list when uid is "emp". Any failure sends the user to
    /// welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt;
        string per = "";
        try
        {
            if (Session["uid"].ToString() != "emp")
            {
                // The user row must exist. With no row, Rows[0] throws, and the general catch
                // below redirects the user.
                dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                per = dt.Rows[0]["per"].ToString();
            }
            else
            {
                per = "21,42,43,52,27";

            }
            string token = "";
            int rightId = 42;
            Boolean hasRight = false;


            // Scans the rights string one character at a time. A token is compared only when a
            // comma follows it, so in "21,42,43,52,27" the ids 21, 42, 43 and 52 are checked and
            // the final 27 is never compared. Spaces are trimmed from the token.
            foreach (char ch in per)
            {

                if (ch.ToString() == ",")
                {
                    // An empty token, from a leading or doubled comma, or a non-numeric token
                    // makes Convert.ToInt32 throw. That lands in the general catch, which
                    // redirects.
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    token = token + ch.ToString().Trim();
                }
            }
            if (hasRight == false)
            {
                Response.Redirect("welcome.aspx");
            }

        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception)
        {
            Response.Redirect("welcome.aspx");
        }

    }

    /// <summary>
    /// Rebinds the employee list from all four filters: company, branch, department and
    /// designation. A "few" option uses only the selected items. Otherwise every item currently in
    /// that list is included, so an empty list yields "in(NULL)" and no employees.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        
        if (FewCompany.Checked)
        {

            // Fragments here start with " And " because they are added after the fixed WHERE
            // conditions of the employee query.
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
        }
        else
        {
            // Without the FewCompany option every company shown in the list is used, selected or
            // not. This keeps results inside the companies the user was offered.
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }

            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
        }
        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL"; qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL"; qry2 = qry2 + ")";
        }
        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL"; qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL"; qry3 = qry3 + ")";
        }
        // optFewEmployee0 is the option that limits by chosen designations. Here it feeds qry4
        // from ChkDesignationList.
        if (optFewEmployee0.Checked)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                if (li.Selected)
                {
                    qry4 = qry4 + li.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL"; qry4 = qry4 + ")";
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                qry4 = qry4 + li.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL"; qry4 = qry4 + ")";
        }
        try
        {
            string tr = "";
            if (Session["Branch_per"] != null)
            {
                tr = Session["Branch_per"].ToString(); if (tr.Length == 0) { tr = "0"; }
            }
            else { Session["Branch_per"] = "0"; }
            // The branch permission string is passed as @per and split by dbo.SplitString. The
            // company, branch, department and designation fragments are appended as text, then the
            // result is sorted by the shown "cardno : empname".
            DataTable Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", tr));
            if (Dt.Rows.Count > 0)
            {
                chkemployeelist.DataSource = Dt;
                chkemployeelist.DataTextField = Dt.Columns[1].ToString();
                chkemployeelist.DataValueField = Dt.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                // With no matching employees the list is emptied, so entries from an earlier
                // filter do not stay checked.
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }

        catch (Exception)
        {
        }

    }
    /// <summary>
    /// Works like fillemployeeDesig but applies no designation filter. qry4 is cleared, so
    /// designation choices do not narrow the list here.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";

        if (FewCompany.Checked)
        {
            // "And companyid in(" goes straight after the fixed conditions, matching the
            // leading-And form used in fillemployeeDesig.
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
        }
        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL"; qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL"; qry2 = qry2 + ")";
        }
        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL"; qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL"; qry3 = qry3 + ")";
        }

        // Clearing qry4 drops any designation fragment left by an earlier method in this request.
        qry4 = "";
        try
        {
            string tr = "";
            if (Session["Branch_per"] != null)
            {
                tr = Session["Branch_per"].ToString(); if (tr.Length == 0) { tr = "0"; }
            }
            else { Session["Branch_per"] = "0"; }
            DataTable Filldt;
            { Filldt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", tr)); }
            if (Filldt.Rows.Count > 0)
            {
                chkemployeelist.DataSource = Filldt;
                chkemployeelist.DataTextField = Filldt.Columns[1].ToString();
                chkemployeelist.DataValueField = Filldt.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            else
            {
                chkemployeelist.Items.Clear();
                chkemployeelist.DataBind();
            }
        }

        catch (Exception)
        {
        }
    }

    /// <summary>
    /// With FewCompany on, rebinds the branch list to the branches of the selected companies. No
    /// selection gives "CompanyID in(NULL)" and an empty list. With it off, the branch list is left
    /// alone and the department list is rebound from BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked)
        {

            qry1 = "CompanyID in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
            try
            {
                // qry1 sits inside brackets after WHERE and has no leading "And", unlike the
                // employee fragments.
                DataTable Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") order by Branch_Name");
                Chkshiftlist.DataSource = Dt;
                Chkshiftlist.DataTextField = Dt.Columns[1].ToString();
                Chkshiftlist.DataValueField = Dt.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            catch (Exception)
            {
            }
        }
        else
        {
            DataTable Dt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = Dt;
            chkdepartmentlist.DataTextField = Dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = Dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }

    /// <summary>
    /// Rebinds departments to those with employees in the selected branches. The list of ids is
    /// built in the local qry, and the qry1 assignment below is not used by this query.
    /// </summary>
    private void Filldepartment()
    {
        string qry = "";
        if (Allshift1.Checked)
        {
            qry1 = "BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {
                    qry = qry + li.Value + ",";
                }
            }
            // Cuts the trailing comma and closes the IN list. For branches 3 and 7, qry becomes
            // "3,7)", and the query reads "BranchId in (3,7)) order BY", where the second bracket
            // closes the subquery.
            if (qry.Length > 1)
            { qry = qry.Remove(qry.Length - 1); qry = qry + ")"; }
            try
            {
                DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + qry + ") order BY Dept_name");
                chkdepartmentlist.DataSource = dt1;
                chkdepartmentlist.DataTextField = dt1.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dt1.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception)
            {
            }
        }
        else
        {
            // Without the branch option, all departments from the business layer are shown,
            // whatever branches are chosen.
            DataTable Dt = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = Dt;
            chkdepartmentlist.DataTextField = Dt.Columns[1].ToString();
            chkdepartmentlist.DataValueField = Dt.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }


    /// <summary>
    /// Turns the chosen employees into temp_empid rows, or into an InsertEmpId call. It then stores
    /// the report name and dates in Session and redirects to the viewer page for the session
    /// language. Every error, including a badly formatted date, is swallowed, and the user stays on
    /// this page.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        try
        {
            Session["pagename"] = "Emp_Daily.aspx";
            string qry = "";
            string rptfdate = ""; string rpttdate = "";
            // date1 is computed from the day digits and not used further.
            int date1 = Convert.ToInt32(txtdate.Text.Substring(0, 2));
            date1 = date1 + 1;
            // Slices the dd/MM/yyyy text by position into yyyy/MM/dd: characters 6–9 give the
            // year, 3–4 the month and 0–1 the day. Text shorter than 10 characters makes Substring
            // throw, which ends the handler silently.
            rptfdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
            // The next calendar day, parsed with the invariant culture so month and year roll over
            // correctly. Its format "yyyy/MM/d" leaves out the leading zero on single-digit days.
            rpttdate = DateTime.ParseExact(txtdate.Text.Substring(0, 10), "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1).ToString("yyyy/MM/d", CultureInfo.InvariantCulture);
            if (optFewEmployee.Checked)
            {

                qry = "";
                // Joins the selected employee ids with a trailing pipe after each, so ids 12 and
                // 40 give "12|40|". That string is handed to InsertEmpId.
                foreach (ListItem li in chkemployeelist.Items)
                {
                    if (li.Selected)
                    {
                        qry = qry + li.Value + '|';
                    }
                }
                // With no employee ticked, a script alert is registered and the handler returns
                // before any session value is set or any redirect happens.
                if (qry.Trim().ToString().Equals(""))
                {
                    string MsgStr = "<script> alert('Message: Please select employee name')</script>";
                    this.Page.RegisterStartupScript("vv", MsgStr);
                    return;
                }
                else
                {
                    BusinessObject.InsertEmpId(qry);
                }

            }
            else
            {

                qry = "";
                qry1 = "";
                qry2 = "";
                qry3 = "";
                qry4 = "";
               
                // Builds the same company, branch and department fragments as fillemployee, using
                // either the selected items or every item in each list.
                if (FewCompany.Checked)
                {

                    qry1 = " And companyid in(";
                    foreach (ListItem li in chkcompanylist.Items)
                    {
                        if (li.Selected)
                        {
                            qry1 = qry1 + li.Value + ",";
                        }
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
                }
                else
                {
                    qry1 = " And companyid in(";
                    foreach (ListItem li in chkcompanylist.Items)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL"; qry1 = qry1 + ")";
                }
                if (Allshift1.Checked)
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem li in Chkshiftlist.Items)
                    {
                        if (li.Selected)
                        {
                            qry2 = qry2 + li.Value + ",";
                        }
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL"; qry2 = qry2 + ")";
                }
                else
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem li in Chkshiftlist.Items)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL"; qry2 = qry2 + ")";
                }
                if (optfewDesignation.Checked)
                {
                    qry3 = "and deptid in(";
                    foreach (ListItem li in chkdepartmentlist.Items)
                    {
                        if (li.Selected)
                        {
                            qry3 = qry3 + li.Value + ",";
                        }
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL"; qry3 = qry3 + ")";
                }
                else
                {
                    qry3 = "and deptid in(";
                    foreach (ListItem li in chkdepartmentlist.Items)
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL"; qry3 = qry3 + ")";
                }

                if (optFewEmployee0.Checked)
                {
                    qry4 = "and DesigID in(";
                    foreach (ListItem li in ChkDesignationList.Items)
                    {
                        if (li.Selected)
                        {
                            qry4 = qry4 + li.Value + ",";
                        }
                    }
                    // Designation is handled differently from the other filters: an empty
                    // designation list or no selection makes qry4 empty instead of "in(NULL)". The
                    // check below then replaces it with an always-true condition.
                    if (qry4.EndsWith(",")) qry4 = qry4.Remove(qry4.Length - 1) + ")"; else qry4 = "";
                }
                else
                {
                    qry4 = "and DesigID in(";
                    foreach (ListItem li in ChkDesignationList.Items)
                    {
                        qry4 = qry4 + li.Value + ",";
                    }
                    if (qry4.EndsWith(",")) qry4 = qry4.Remove(qry4.Length - 1) + ")"; else qry4 = "";
                }
                // temp_empid is cleared before the insert, so it holds only the employees matching
                // the current filters.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");
                if (qry4.Trim() == "")
                {
                    qry4 = " and Empid=Empid";
                }
                try
                {
                    // Fills temp_empid with every active employee that matches all the fragments.
                    // The statement is run through ExecuteTextDataTable, and its returned table is
                    // not used. An insert error is swallowed, and the table is left empty.
                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " INSERT INTO temp_empid (empid) Select  Distinct empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4);
                }

                catch (Exception)
                {
                }
            }
            // For an "emp" user type, the user's own empid is also passed to InsertEmpId, in the
            // same pipe-terminated form, after any employee selection above.
            if (Session["utype"].ToString() == "emp")
            {
                qry = Session["empid"].ToString()+"|";

                BusinessObject.InsertEmpId(qry);
            }
            // Each checked report option overwrites ReportName and the dates, so if more than one
            // were checked, the last one in this sequence would decide. Most reports take the
            // yyyy/MM/dd start date only.
            if (optperfomence.Checked)
            {
                Session["ReportName"] = "Dailyperfomence";
                Session["rptfrdt"] = rptfdate;


            }
            if (optattendence.Checked)
            {
                Session["ReportName"] = "DailyAttendence";
                Session["rptfrdt"] = rptfdate;


            }
            if (optpresent.Checked)
            {
                Session["ReportName"] = "DailyPresent";
                Session["rptfrdt"] = rptfdate;
            }
            if (optabsent.Checked)
            {
                Session["ReportName"] = "dailyAbsent";
                Session["rptfrdt"] = rptfdate;
            }
            if (optdeptsummry.Checked)
            {
                Session["ReportName"] = "DailyDepartmentwisesummary";
                Session["rptfrdt"] = rptfdate;
            }
            if (optlatearrival.Checked)
            {
                Session["ReportName"] = "DailyLateArrival";
                Session["rptfrdt"] = rptfdate;
            }
            if (optearlydeparture.Checked)
            {
                Session["ReportName"] = "DailyEarlyDeparture";
                Session["rptfrdt"] = rptfdate;
            }
            if (optmanualpunch.Checked)
            {
                Session["ReportName"] = "Dailymanualpunch";
                Session["rptfrdt"] = rptfdate;
            }
            if (DailyPunhingreport.Checked)
            {
                Session["ReportName"] = "DailyPunhingreport";
                Session["rptfrdt"] = rptfdate;
            }

            if (NytShiftReportWithDate.Checked)
            {
                Session["ReportName"] = "NytShiftReportWithDate";
                // This report gets the raw dd/MM/yyyy text instead of the reordered date.
                Session["rptfrdt"] = txtdate.Text.Trim();
            }
            if (optmispunch.Checked)
            {
                Session["ReportName"] = "DailyMissPunch";
                Session["rptfrdt"] = rptfdate;
            }
            if (Leave_Detail.Checked)
            {
                Session["ReportName"] = "Select_LeaveDetail";
                Session["rptfrdt"] = rptfdate;
                // The leave-detail report uses the same date for both ends of its range.
                Session["rpttodt"] = rptfdate;
            }
            if (TeaBreak.Checked)
            {
                Session["ReportName"] = "TearReport";
                Session["rptfrdt"] = rptfdate;
                // The break and out-duty reports run from the chosen date to the next day
                // (rpttdate).
                Session["rpttodt"] = rpttdate;
            }
            if (LunchBreak.Checked)
            {
                Session["ReportName"] = "LunchReport";
                Session["rptfrdt"] = rptfdate;
                Session["rpttodt"] = rpttdate;
            }
            if (OutDutyReport.Checked)
            {
                Session["ReportName"] = "OutDutyReport";
                Session["rptfrdt"] = rptfdate;
                Session["rpttodt"] = rpttdate;
            }
            if (AllIn_OutReport.Checked)
            {
                Session["ReportName"] = "MonthlyMachinePunch";
                Session["rptfrdt"] = txtdate.Text.Trim();
                Session["rpttodt"] = txtdate.Text.Trim();
                // Sets the raw date text for both ends, then returns before the language redirect
                // block, so this choice does not navigate to a viewer.
                return;
            }
            if (RdPerformancewithLeave.Checked)
            {
                Session["ReportName"] = "DailyRdPerformancewithLeave";
                Session["rptfrdt"] = rptfdate;
                Session["rpttodt"] = rptfdate;
            }
            if (BreakwisePerformance.Checked)
            {
                Session["ReportName"] = "BreakwisePerformance";
                Session["rptfrdt"] = rptfdate;
            }
            if (OptEmpwiseinExcel.Checked)
            {
                // Rebuilds rptfdate in the same way as above, giving the same yyyy/MM/dd value for
                // both range ends.
                rptfdate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
                Session["ReportName"] = "OptEmpwiseinExcel";
                Session["rptfrdt"] = rptfdate;
                Session["rpttodt"] = rptfdate;
            }
            // The viewer page is chosen by session language. A language not listed here causes no
            // redirect, and the page simply re-renders.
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
        catch (Exception)
        {
        }
    }

    protected void btnClose_Click(object sender, EventArgs e)
    {
        // Leaves the report page for the employee profile page without saving any choices.
        Response.Redirect("EmployeeProfile.aspx");
    }

    /// <summary>
    /// Selects every company, then rebinds the branch list to all permitted branches, ordered by
    /// company. A missing Branch_per becomes an empty string through Convert.ToString.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }

        }
        if (SelectAllCommany.Checked)
        {
            // Rebinding replaces the branch items, so any branch selections made before this event
            // are cleared.
            DataTable Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = Dt;
            Chkshiftlist.DataTextField = Dt.Columns[1].ToString();
            Chkshiftlist.DataValueField = Dt.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }

    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Cascades a company change down the hierarchy. The order matters: branches are refreshed
    /// first, departments are read from the branch selection, and employees from all the lists.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }

    /// <summary>
    /// Selects every branch, then refreshes the departments and employees that depend on the branch
    /// selection.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }

        }
        Filldepartment();
        fillemployee();
    }
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// A branch selection change refreshes departments and then employees, keeping both lists in
    /// step with the chosen branches.
    /// </summary>
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }


    /// <summary>
    /// AllDesignation selects every department item. No list is refreshed afterwards, so the
    /// employee list is not rebuilt here.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }

        }
    }

    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// A department change rebuilds only the employee list. Designation is not applied on this
    /// path.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }

    /// <summary>
    /// RadioButton1 selects every designation item. No other list is refreshed.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
    }

    /// <summary>
    /// Selects every employee and enables the list only for the "few" option. It then rebuilds the
    /// list from the current filters, which replaces the items just selected.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
        if (optFewEmployee.Checked)
        {
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked)
        {
            chkemployeelist.Enabled = false;
        }
        fillemployee();
    }

    /// <summary>
    /// The only selection event that applies the designation filter to the employee list.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }

    /// <summary>
    /// This handler and the empty report-type and date handlers below do nothing. Report type and
    /// date are read only when cmdShowReport_Click runs.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {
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
    protected void TeaBreak_CheckedChanged(object sender, EventArgs e)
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

    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
    }

    protected void txttodate_TextChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// CheckBox1 through CheckBox5 each select or clear every item of one list: companies,
    /// branches, departments, designations and employees, in that order. None of them refreshes a
    /// dependent list.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = false;
            }
        }

    }
    /// <summary>
    /// Toggles all branch items. Unlike Allshift_CheckedChanged, it does not refresh departments or
    /// employees afterwards.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked)
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in Chkshiftlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Toggles all department items. The employee list is not rebuilt.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked)
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Toggles all designation items. fillemployeeDesig is not called.
    /// </summary>
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = false;
            }
        }
    }
    /// <summary>
    /// Toggles all employee items, whatever the enabled state set by the all/few employee options.
    /// </summary>
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = false;
            }
        }
    }
}
