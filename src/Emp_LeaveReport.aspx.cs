/*
 * Builds a leave-report selection page. On first load it checks the user's rights, sets the date
 * range to the first of the current month through today, and fills the company, branch,
 * department, designation and employee check lists from the database, limited by id lists held in
 * session. Postback handlers cascade selection changes down those lists, rebuilding SQL filter
 * fragments from the current selections and rebinding the next list. Show Report records the
 * chosen employees, either through InsertEmpId or by refilling the temp_empid table from the
 * filters. It then stores the report name and dates in session and redirects to the viewer page
 * for the session language.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Emp_LeaveReport : System.Web.UI.Page
{
    /// <summary>
    /// Static, so one value is shared by every request and user in the application, not per page.
    /// Page_Load resets it to zero on each first load, which also resets it for any other session.
    /// </summary>
    public static TimeSpan totaltime;
    /// <summary>
    /// Shares the same application-wide rule as totaltime and is reset to zero alongside it.
    /// </summary>
    public static TimeSpan totaltime1;
    /// <summary>
    /// SQL filter fragments built from the check lists: qry1 for companies, qry2 branches, qry3
    /// departments, qry4 designations or a catch-all condition. As page instance fields they do not
    /// survive between requests, so the methods that run queries rebuild the ones they use first.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;
    public string qry4 = "";

    /// <summary>
    /// Strips every character except digits, commas and hyphens before an id list is pasted into
    /// SQL text, so "12, 7;x" becomes "12,7". Null is treated as an empty string.
    /// </summary>
    private static string SafeIdList(string ids)
    {
        return Regex.Replace(ids ?? "", "[^0-9,\\-]", "");
    }

    /// <summary>
    /// Does all its work on the first request only; postbacks skip it and rely on the change
    /// handlers and Show Report below.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends no-cache headers on every request, postbacks included, so the browser asks for the
        // page again instead of showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Database.menutype picks the outer container class: "H" gives "container-fluid", any
            // other value gives "container".
            if (Database.menutype == "H")
            {
                empleavereport.Attributes.Add("class", "container-fluid");
            }
            else
            {
                empleavereport.Attributes.Add("class", "container");
            }

            // Sets captions for the session language. When the language matches none of the five
            // branches, the labels keep their markup texts.
            if (Session["language"] == "English")
            {
                lblMonthlyReport.Text = "Monthly Report";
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
                lblLeaveTransaction.Text = "Leave Transaction";
                lblYearlyLeaveBalanceReport.Text = "Yearly Leave Balance Report";
                cmdShowReport.Text = "ShowReport";
                btnClose.Text = "Close";
            }
            else if (Session["language"] == "Thai")
            {
                lblMonthlyReport.Text = "รายงานประจำเดือน";
                lblReportDate.Text = "วันที่รายงาน";
                lblToDate.Text = "ถึงวันที่";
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
                lblLeaveTransaction.Text = "ออกจากธุรกรรม";
                lblYearlyLeaveBalanceReport.Text = "รายงานยอดคงเหลือประจำปี";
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
                lblAllCompany.Text = "کل شرکت";
                lblFewCompany.Text = "محدود";
                lblAllBranch.Text = "کلیه شعب";
                lblFewBranch.Text = "چند شعبه";
                lblAllDepartment.Text = "تمام واحدها";
                lblFewDepartment.Text = "چند واحد";
                lblAllDesignation.Text = "تمام مشاغل";
                lblFewDesignation.Text = "چند شغل";
                lblAllemployee.Text = "تمام کارکنان";
                lblFewEmployee.Text = "چند کارمند";
                lblSelectReport.Text = "گزارش را انتخاب کنید";
                lblLeaveTransaction.Text = "ترک تراکنش";
                lblYearlyLeaveBalanceReport.Text = "سالانه گزارش تعادل";
                cmdShowReport.Text = "نمایش گزارش";
                btnClose.Text = "نزدیک";
            }
            else if (Session["language"] == "Arabic")
            {
                lblMonthlyReport.Text = "تقرير شهري ";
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
                lblLeaveTransaction.Text = "مغادرة العملية التجارية ";
                lblYearlyLeaveBalanceReport.Text = "تقرير موازنة الخروج السنوي ";
                cmdShowReport.Text = "إظهار التقرير";
                btnClose.Text = "قريب";
            }
            else if (Session["language"] == "Turkish")
            {
                lblMonthlyReport.Text = "aylık Raporu";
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
                lblLeaveTransaction.Text = "Ayrılmak Islem";
                lblYearlyLeaveBalanceReport.Text = "Yıllık Ayrılmak Denge Rapor";
                cmdShowReport.Text = "Raporu göster";
                btnClose.Text = "Kapat";
            }

            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");
            Aspose.Excel.License license = new Aspose.Excel.License();
            license.SetLicense((System.IO.Stream)null);
            // Sets both boxes to today in dd/MM/yyyy. The next line then overwrites the from box:
            // in a custom date format the characters "01" are copied literally, so the range
            // starts on the first day of the current month.
            txttodate.Text = txtdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            txtdate.Text = txtdate.Text = DateTime.Now.ToString("01/MM/yyyy");

            // The uid check comes after labels and dates are set. Without a uid the browser goes
            // to Default.aspx, and return skips every query that reads Session["con"].
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Redirects to welcome.aspx unless the user holds right 43, before any list is filled.
            CheckRights();

            string companyPer = "";
            // The company list is bound only when Company_per holds text. Otherwise chkcompanylist
            // is not bound here.
            if (Convert.ToString(Session["Company_per"]).Length > 0)
            {
                // The permitted company ids are filtered before being pasted into the in() list.
                // Distinct and the order by CompanyId set the order of the check list items.
                companyPer = SafeIdList(Session["Company_per"].ToString());
                DataTable dtCompany = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + companyPer + ")  order By CompanyId ");
                chkcompanylist.DataSource = dtCompany;
                // Binding uses the second column as visible text and the first as value, so the
                // select column order CompanyId, Companyname must stay as written.
                chkcompanylist.DataTextField = dtCompany.Columns[1].ToString();
                chkcompanylist.DataValueField = dtCompany.Columns[0].ToString();
                chkcompanylist.DataBind();
            }

            string branchPer = "";
            // A missing Branch_per is stored back in session as "0", and an empty one is read as
            // "0". The branch in() list therefore has an entry before filtering.
            if (Session["Branch_per"] != null)
            {
                branchPer = Session["Branch_per"].ToString();
                if (branchPer.Length == 0)
                {
                    branchPer = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                branchPer = "0";
            }
            // Filtering runs after the default, so a Branch_per made only of other characters ends
            // up empty here.
            branchPer = SafeIdList(branchPer);

            // Branches are limited to the permitted ids and sorted by name; BranchId becomes the
            // value and Branch_name the text.
            string branchQuery = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + branchPer + ") Order By  Branch_Name ";
            DataTable dtBranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), branchQuery);
            Chkshiftlist.DataSource = dtBranch;
            Chkshiftlist.DataTextField = dtBranch.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtBranch.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Only departments with at least one employee in the permitted branches are listed.
            // With Select *, the first two table columns become value and text.
            DataTable dtDepartment = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + branchPer + ")) order by Dept_Name");
            chkdepartmentlist.DataSource = dtDepartment;
            chkdepartmentlist.DataTextField = dtDepartment.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtDepartment.Columns[0].ToString();
            chkdepartmentlist.DataBind();

            // Lists only designations whose id is below zero.
            DataTable dtDesignation = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  where desigid<0  order by Desig_name");
            ChkDesignationList.DataSource = dtDesignation;
            ChkDesignationList.DataTextField = dtDesignation.Columns[1].ToString();
            ChkDesignationList.DataValueField = dtDesignation.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = "";
            qry2 = "";
            qry3 = "";
            // Enables the employee list for the "few" option and disables it for "all". With
            // neither checked, the markup's Enabled setting stays.
            if (optFewEmployee.Checked)
            {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked)
            {
                chkemployeelist.Enabled = false;
            }

            // Builds fragments from lists that were just bound. Newly bound items carry no
            // selection, so a checked "few" option yields an "in(NULL)" list here.
            if (FewCompany.Checked)
            {
                qry1 = "companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected)
                    {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                // Drops the trailing comma when a value was added, otherwise appends NULL.
                // Selected 3 and 5 give "companyid in(3,5)"; none gives "companyid in(NULL)",
                // which SQL matches to no row.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
            }

            // The branch fragment is built only when Allshift1 is checked. It starts with "and" so
            // it can follow another condition.
            if (Allshift1.Checked)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected)
                    {
                        qry2 = qry2 + item.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }
            else
            {
                qry2 = "";
            }

            // The department fragment is keyed to optfewDesignation but reads chkdepartmentlist.
            if (optfewDesignation.Checked)
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected)
                    {
                        qry3 = qry3 + item.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }
            else
            {
                qry3 = "";
            }

            // qry4 becomes "empid=empid " only when none of the other three fragments was built.
            qry4 = "";
            if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = "empid=empid ";
            }

            // Any failure in the employee query is swallowed. chkemployeelist is then left unbound
            // while the page still renders.
            try
            {
                // Repeats the Branch_per default so the session key exists for later postbacks.
                if (Session["Branch_per"] != null)
                {
                    branchPer = Session["Branch_per"].ToString();
                    if (branchPer.Length == 0)
                    {
                        branchPer = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                // Filters on Session["empid"] alone, so the list holds only active rows with that
                // id and an empty ReginDate. A missing empid leaves "empid= Order By", and the
                // resulting SQL error is swallowed below.
                DataTable dtEmployee = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select empid,cardno+' : '+empname  as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and empid=" + SafeIdList(Convert.ToString(Session["empid"])) + " Order By Empname");
                chkemployeelist.DataSource = dtEmployee;
                chkemployeelist.DataTextField = dtEmployee.Columns[1].ToString();
                chkemployeelist.DataValueField = dtEmployee.Columns[0].ToString();
                chkemployeelist.DataBind();
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Selects every item of each list whose "all" option is checked. The pairs are
    /// SelectAllCommany with companies, Allshift with branches, AllDesignation with departments,
    /// RadioButton1 with designations and optAllemployee with employees.
    /// </summary>
    private void checkall()
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = true;
            }
        }
        if (Allshift.Checked)
        {
            foreach (ListItem item in Chkshiftlist.Items)
            {
                item.Selected = true;
            }
        }
        if (AllDesignation.Checked)
        {
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                item.Selected = true;
            }
        }
        if (RadioButton1.Checked)
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = true;
            }
        }
        if (optAllemployee.Checked)
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Decides access from a comma-separated right list: the "per" column of the user row, or a
    /// fixed list when uid is "emp". Right 43 is required; lacking it, or any failure during the
    /// check, ends in a redirect to welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        DataTable dtUser;
        string permissions = "";
        try
        {
            if (Session["uid"].ToString() != "emp")
            {
                // An empty result makes Rows[0] throw. The general catch turns that into the same
                // redirect.
                dtUser = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + SafeIdList(Session["uid"].ToString().Trim()));
                permissions = dtUser.Rows[0]["per"].ToString();
            }
            else
            {
                // Fixed right list for the "emp" login; it contains 43.
                permissions = "21,42,43,52,27";
            }

            string token = "";
            int rightId = 43;
            bool hasRight = false;
            // Collects characters into token and compares it with rightId when a comma arrives.
            // For "21,42,43,52,27" the third comparison matches 43. Only tokens closed by a comma
            // are compared. An empty token, as from ",,", makes Convert.ToInt32 throw, which leads
            // to the redirect.
            foreach (char ch in permissions)
            {
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token = "";
                }
                else
                {
                    // Trim turns a space into an empty string, so spaces between entries drop out:
                    // "21, 43," still yields the token "43".
                    token += ch.ToString().Trim();
                }
            }
            if (!hasRight)
            {
                // Response.Redirect ends the request by throwing ThreadAbortException, which the
                // first catch lets through.
                Response.Redirect("welcome.aspx");
            }
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Rethrowing stops a redirect raised inside the try from reaching the general handler,
            // which would redirect a second time.
            throw;
        }
        catch (Exception)
        {
            // Any other failure denies access in the same way, whether from a missing session
            // value, a bad token or a database error.
            Response.Redirect("welcome.aspx");
        }
    }

    /// <summary>
    /// With FewCompany checked, reloads branches limited to the selected companies. Otherwise it
    /// leaves branches alone and reloads departments from
    /// TelreVo.BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            // Follows the trailing-comma rule used elsewhere: no selected company gives "CompanyID
            // in(NULL)", so the rebound branch list comes back empty.
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
            try
            {
                DataTable dtBranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                // DataBind replaces the items, so earlier branch selections are lost and later
                // steps see no branch selected. Errors are swallowed and leave the list as it was.
                Chkshiftlist.DataSource = dtBranch;
                Chkshiftlist.DataTextField = dtBranch.Columns[1].ToString();
                Chkshiftlist.DataValueField = dtBranch.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            catch (Exception)
            {
            }
        }
        else
        {
            DataTable dtDepartment = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtDepartment;
            chkdepartmentlist.DataTextField = dtDepartment.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtDepartment.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }

    /// <summary>
    /// Rebuilds all four fragments and reloads employees matching company, branch, department and
    /// designation. It runs when the department selection changes.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";

        // In each list, the "few" option uses only selected items, while the other case takes
        // every item shown. That other case still restricts results to the listed ids; an empty
        // list gives "in(NULL)".
        if (FewCompany.Checked)
        {
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }

        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }

        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected)
                {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }

        // The designation fragment uses optFewEmployee0 as its "few" option.
        if (optFewEmployee0.Checked)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                if (item.Selected)
                {
                    qry4 = qry4 + item.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items)
            {
                qry4 = qry4 + item.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }

        try
        {
            // Branch_per goes in as the @per parameter text, and dbo.SplitString splits it on
            // commas inside the query. When the key is missing, the local variable keeps its
            // initial value.
            string branchPer = "";
            if (Session["Branch_per"] != null)
            {
                branchPer = Session["Branch_per"].ToString();
                if (branchPer.Length == 0)
                {
                    branchPer = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            // Fragments follow the parameterised branch condition in the order company, branch,
            // department, designation. An example result is " And companyid in(1)and BranchID
            // in(3,5)and deptid in(2)and DesigID in(4)".
            DataTable dtEmployee = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", branchPer));
            // An empty result clears the employee items explicitly.
            if (dtEmployee.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dtEmployee;
                chkemployeelist.DataTextField = dtEmployee.Columns[1].ToString();
                chkemployeelist.DataValueField = dtEmployee.Columns[0].ToString();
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
    /// Works like fillemployeeDesig without the designation filter. qry4 is emptied, so employees
    /// are filtered only by company, branch and department.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";

        if (FewCompany.Checked)
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                if (item.Selected)
                {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items)
            {
                qry1 = qry1 + item.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }

        if (Allshift1.Checked)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                qry2 = qry2 + item.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }

        if (optfewDesignation.Checked)
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                if (item.Selected)
                {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items)
            {
                qry3 = qry3 + item.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }

        qry4 = "";

        try
        {
            string branchPer = "";
            if (Session["Branch_per"] != null)
            {
                branchPer = Session["Branch_per"].ToString();
                if (branchPer.Length == 0)
                {
                    branchPer = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            DataTable dtEmployee = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", branchPer));
            if (dtEmployee.Rows.Count > 0)
            {
                chkemployeelist.DataSource = dtEmployee;
                chkemployeelist.DataTextField = dtEmployee.Columns[1].ToString();
                chkemployeelist.DataValueField = dtEmployee.Columns[0].ToString();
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
    /// With Allshift1 checked, reloads departments that have employees in the selected branches.
    /// Otherwise it uses TelreVo.BusinessObject.SelectMst_DepartmentList.
    /// </summary>
    private void Filldepartment()
    {
        string branchIds = "";
        if (Allshift1.Checked)
        {
            qry1 = "BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items)
            {
                if (item.Selected)
                {
                    branchIds = branchIds + item.Value + ",";
                }
            }
            // The last comma is replaced by ")" only when something was collected. Selected 3 and
            // 5 give "3,5)", which closes the inner in( while the ")" before order by closes the
            // subquery. With nothing selected the text reads "in ()", and the catch leaves the
            // list unchanged.
            if (branchIds.Length > 1)
            {
                branchIds = branchIds.Remove(branchIds.Length - 1);
                branchIds = branchIds + ")";
            }
            try
            {
                DataTable dtDepartment = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + branchIds + ") order by dept_name");
                chkdepartmentlist.DataSource = dtDepartment;
                chkdepartmentlist.DataTextField = dtDepartment.Columns[1].ToString();
                chkdepartmentlist.DataValueField = dtDepartment.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception)
            {
            }
        }
        else
        {
            DataTable dtDepartment = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = dtDepartment;
            chkdepartmentlist.DataTextField = dtDepartment.Columns[1].ToString();
            chkdepartmentlist.DataValueField = dtDepartment.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }

    /// <summary>
    /// Runs the report. It converts both date boxes, records which employees to report on, stores
    /// report name and dates in session, then redirects to the viewer for the session language.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
        Session["pagename"] = "emp_Leavereport.aspx";
        string empIds = "";
        string fromDate = "";
        string toDate = "";

        // Reads fixed positions: year from 6, month from 3, day from 0, so "dd/MM/yyyy" becomes
        // "yyyy/MM/dd". Text shorter than ten characters makes Substring throw, and nothing here
        // catches it.
        fromDate = txtdate.Text.Substring(6, 4) + "/" + txtdate.Text.Substring(3, 2) + "/" + txtdate.Text.Substring(0, 2);
        toDate = txttodate.Text.Substring(6, 4) + "/" + txttodate.Text.Substring(3, 2) + "/" + txttodate.Text.Substring(0, 2);

        // Selected employee ids are joined with "|", so 12 and 15 give "12|15|", and passed to
        // InsertEmpId. With none selected, an alert is registered and the method stops before any
        // session key changes.
        if (optFewEmployee.Checked)
        {
            empIds = "";
            foreach (ListItem item in chkemployeelist.Items)
            {
                if (item.Selected)
                {
                    empIds = empIds + item.Value + "|";
                }
            }
            if (empIds.Trim().Equals(""))
            {
                string script = "<script> alert('Message: Please select employee name')</script>";
                this.Page.RegisterStartupScript("vv", script);
                return;
            }
            TelreVo.BusinessObject.InsertEmpId(empIds);
        }
        else
        {
            // For the other option, rebuilds all four fragments and fills temp_empid from them.
            empIds = "";

            if (FewCompany.Checked)
            {
                qry1 = " And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    if (item.Selected)
                    {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = " And companyid in(";
                foreach (ListItem item in chkcompanylist.Items)
                {
                    qry1 = qry1 + item.Value + ",";
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }

            if (Allshift1.Checked)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    if (item.Selected)
                    {
                        qry2 = qry2 + item.Value + ",";
                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }
            else
            {
                qry2 = "and BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items)
                {
                    qry2 = qry2 + item.Value + ",";
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }

            if (optfewDesignation.Checked)
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    if (item.Selected)
                    {
                        qry3 = qry3 + item.Value + ",";
                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }
            else
            {
                qry3 = "and deptid in(";
                foreach (ListItem item in chkdepartmentlist.Items)
                {
                    qry3 = qry3 + item.Value + ",";
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }

            // Unlike the other fragments, an empty designation collection sets qry4 to "". No
            // designation then means no designation filter.
            if (optFewEmployee0.Checked)
            {
                qry4 = "and DesigID in(";
                foreach (ListItem item in ChkDesignationList.Items)
                {
                    if (item.Selected)
                    {
                        qry4 = qry4 + item.Value + ",";
                    }
                }
                if (qry4.EndsWith(","))
                    qry4 = qry4.Remove(qry4.Length - 1) + ")";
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
                    qry4 = qry4.Remove(qry4.Length - 1) + ")";
                else
                    qry4 = "";
            }

            // temp_empid is emptied first so only this run's ids remain. The truncate runs even
            // when the insert below fails.
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");
            // An empty designation fragment becomes " and Empid=Empid", which holds for every row
            // whose Empid is not null.
            if (qry4.Trim() == "")
            {
                qry4 = " and Empid=Empid";
            }
            try
            {
                string connection = HttpContext.Current.Session["con"].ToString();
                // The insert goes through ExecuteTextDataTable, and its returned table is
                // discarded.
                Database.ExecuteTextDataTable(connection, " INSERT INTO temp_empid (empid) Select Distinct  empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   " + qry1 + qry2 + qry3 + qry4 + " ");
            }
            catch (Exception)
            {
                // A failed insert shows an alert and stops the method for users whose utype is not
                // "emp". For "emp" users the failure is ignored and the method carries on.
                if (Session["utype"].ToString() != "emp")
                {
                    string script = "<script> alert('Message: Please select valid filter options')</script>";
                    this.Page.RegisterStartupScript("vv", script);
                    return;
                }
            }
        }

        // For utype "emp", the user's own id is passed to InsertEmpId whichever path ran above;
        // empid 7 gives "7|".
        if (Session["utype"].ToString() == "emp")
        {
            empIds = Session["empid"].ToString() + "|";
            TelreVo.BusinessObject.InsertEmpId(empIds);
        }

        // If neither report option is checked, ReportName and both dates keep whatever values the
        // session already held.
        if (OptLeaveTran.Checked)
        {
            Session["ReportName"] = "OptLeaveTran";
            Session["rptfrdt"] = fromDate;
            Session["rpttodt"] = toDate;
        }
        if (OptLeaveBalance.Checked)
        {
            // Only the to date is stored in converted form for this report.
            Session["ReportName"] = "YearlyLeaveBalance";
            Session["rptfrdt"] = txtdate.Text; // dd/MM/yyyy: Emp_ReportViewer reads the year at 6
            Session["rpttodt"] = toDate;
        }

        // Chooses the viewer by language. With no match, no redirect happens and the page
        // re-renders with the session already updated.
        if (Session["language"] == "English")
        {
            Response.Redirect("Emp_ReportViewer.aspx");
            return;
        }
        if (Session["language"] == "Thai")
        {
            Response.Redirect("Thai_Emp_ReportViewer.aspx");
            return;
        }
        if (Session["language"] == "Persian")
        {
            Response.Redirect("Persian_Emp_ReportViewer.aspx");
            return;
        }
        if (Session["language"] == "Arabic")
        {
            Response.Redirect("Arabic_Emp_ReportViewer.aspx");
            return;
        }
        if (Session["language"] == "Turkish")
        {
            Response.Redirect("Turkish_Emp_ReportViewer.aspx");
        }
    }

    /// <summary>
    /// Leaves the page for EmployeeProfile.aspx without touching session.
    /// </summary>
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeeProfile.aspx");
    }

    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {
    }

    protected void txttodate_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Selects every company, then rebinds the branch list to all branches in Branch_per ordered by
    /// CompanyID. Convert.ToString makes a missing Branch_per an empty parameter value.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (SelectAllCommany.Checked)
        {
            foreach (ListItem item in chkcompanylist.Items)
            {
                item.Selected = true;
            }
        }
        if (SelectAllCommany.Checked)
        {
            DataTable dtBranch = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = dtBranch;
            Chkshiftlist.DataTextField = dtBranch.Columns[1].ToString();
            Chkshiftlist.DataValueField = dtBranch.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }

    /// <summary>
    /// Order matters: fillBranch rebinds branches, Filldepartment then reads branch selections, and
    /// fillemployee reads every list. A list rebound earlier in the chain starts with no item
    /// selected.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillBranch();
        Filldepartment();
        fillemployee();
    }

    /// <summary>
    /// Marks every branch selected, then refreshes departments and employees from that selection.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked)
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
    /// Switching the branch mode refreshes only employees; departments are not reloaded.
    /// </summary>
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
        fillemployee();
    }

    /// <summary>
    /// A branch change refreshes departments first, so fillemployee reads the rebound department
    /// list.
    /// </summary>
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }

    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Department changes use the designation-aware reload, so the employee list also honours
    /// designation selections.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }

    /// <summary>
    /// Selects every designation without reloading employees.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked)
        {
            foreach (ListItem item in ChkDesignationList.Items)
            {
                item.Selected = true;
            }
        }
    }

    /// <summary>
    /// Selects every employee and sets the list's Enabled flag from the two options. fillemployee
    /// then rebinds the list, replacing the items just selected.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked)
        {
            foreach (ListItem item in chkemployeelist.Items)
            {
                item.Selected = true;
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
    /// Designation changes reload employees through fillemployee, which leaves out the designation
    /// filter.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }

    /// <summary>
    /// Only enables the list; disabling happens in optAllemployee's handler.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked)
        {
            chkemployeelist.Enabled = true;
        }
    }

    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    protected void OptLeaveBalance_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Selects or clears every company to match CheckBox1. It changes selection only and triggers
    /// no reload.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked)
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
    /// Selects or clears every branch to match CheckBox2, with no reload of departments or
    /// employees.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked)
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
    /// Selects or clears every department to match CheckBox3. The employee list is not refreshed.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked)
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
    /// Selects or clears every designation to match CheckBox4, without reloading employees.
    /// </summary>
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked)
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
    /// Selects or clears every employee to match CheckBox5. Show Report reads these selections when
    /// the "few" option is checked.
    /// </summary>
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked)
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

    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
    }
}
