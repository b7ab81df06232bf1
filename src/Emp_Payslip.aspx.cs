/*
 * Drives a salary-report selection page. On first load it sets the label language, checks the
 * user's menu rights, and fills checkbox lists of companies, branches, departments, designations
 * and employees, scoped by permission lists held in Session. Postback handlers then cascade: a
 * company change calls the branch, department and employee fills in that order, and branch,
 * department and designation changes refill the lists below them. The qry1–qry4 fields carry SQL
 * filter fragments that each method rebuilds from the current checkbox selections before adding
 * them to its query. Show Report turns the selection into a set of employee ids, stores the chosen
 * report with its month and year in Session, and redirects to Emp_ReportViewer.aspx.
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
using System.Xml.Linq;
using TelreVo;
using AjaxControlToolkit;

public partial class Emp_Payslip : System.Web.UI.Page
{
    /// <summary>
    /// qry1 to qry4 hold WHERE-clause fragments for company, branch, department and designation,
    /// built from the checkbox lists. A new page object serves each request, so these fields carry
    /// nothing between postbacks, and every method that reads them sets them first.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry3;
    public string qry4 = "";

    /// <summary>
    /// The setup below runs only on the first request. On postbacks the list contents and
    /// selections come back through view state, and the event handlers further down change them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so each visit reaches the server again and the
        // login and rights checks below run every time.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!this.IsPostBack)
        {
            // A Database.menutype of "H" gives the emppayslip container the full-width layout
            // class. Any other value gives it the fixed-width class.
            if (Database.menutype == "H")
            {
                emppayslip.Attributes.Add("class", "container-fluid");
            }
            else
            {
                emppayslip.Attributes.Add("class", "container");
            }
           // The label text follows the session language. If the language is missing or is not one
           // of the five handled here, "as string" gives null or an unmatched value, and the
           // markup's own label text stays in place.
           if ((Session["language"] as string) == "English") //show text in English
           {


               lblSalaryReport.Text = "Salary Report";
               lblForMonth.Text = "Report Date";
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
               lblAllDepartment.Text = "All Department";
               lblFewDepartment.Text = "Few Department";
               lblAllDesignation.Text = "All Designation";
               lblFewDesignation.Text = "Few Designation";
               lblAllemployee.Text = "All  Employee";
               lblFewEmployee.Text = "Few Employee";
               lblSelectReport.Text = "Select Report";
               lblMonthlyStatement.Text = "Monthly Statement";
               lblPaySlip.Text = "Pay-Slip";
               lblPFStatement.Text = "PF Statement";
               lblESIStatement.Text = "ESI Statement";
               lblOverTime.Text = "Over Time";
               lblPaySlipvertical.Text = "Pay-Slip Vertical";
               cmdShowReport.Text = "ShowReport";
               btnClose.Text = "Close";

           }
           else if ((Session["language"] as string) == "Thai")
           {
               lblSalaryReport.Text = "รายงานเงินเดือน";
               lblForMonth.Text = "สำหรับเดือน";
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
               lblMonthlyStatement.Text = "รายเดือน";
               lblPaySlip.Text = "จ่ายสลิป";
               lblPFStatement.Text = "PF คำแถลง";
               lblESIStatement.Text = "ESI คำแถลง";
               lblOverTime.Text = "ล่วงเวลา";
               lblPaySlipvertical.Text = "จ่ายสลิป แนวตั้ง";
               cmdShowReport.Text = "แสดงรายงาน";
               btnClose.Text = "ปิด";
           }
           else if ((Session["language"] as string) == "Persian")
           {
               lblSalaryReport.Text = "گزارش حقوق و دستمزد";
               lblForMonth.Text = "ماه";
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
               lblSelectReport.Text = "انتخاب گزارش";
               lblMonthlyStatement.Text = "فیش ماهانه";
               lblPaySlip.Text = "فیش پرداخت";
               lblPFStatement.Text = "بیانیه PF";
               lblESIStatement.Text = "بیانیه ESI";
               lblOverTime.Text = "اضافه کار";
               lblPaySlipvertical.Text = "فیش پرداختی عمودی";
               cmdShowReport.Text = "نمایش گزارش";
               btnClose.Text = "انصراف";

           }
           else if ((Session["language"] as string) == "Arabic")
           {
               lblSalaryReport.Text = "تقرير عن الراتب ";
               lblForMonth.Text = "تاريخ التقرير";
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
               lblMonthlyStatement.Text = "التعليمات الشهرية ";
               lblPaySlip.Text = "فاتورة صرف";
               lblPFStatement.Text = "تعلميات صندوق الادخار ";
               lblESIStatement.Text = "تعليمات تأمين الموظفين";
               lblOverTime.Text = "دوام اضافي ";
               lblPaySlipvertical.Text = "تفصيل الراتب ";
               cmdShowReport.Text = "إظهار التقرير";
               btnClose.Text = "قريب";

           }
           else if ((Session["language"] as string) == "Turkish")
           {
               lblSalaryReport.Text = "Maas raporu";
               lblForMonth.Text = "Rapor tarihi";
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
               lblMonthlyStatement.Text = "Aylik yapi";
               lblPaySlip.Text = "odeme  slip";
               lblPFStatement.Text = "PF yapisi";
               lblESIStatement.Text = "ESI yapisi";
               lblOverTime.Text = "Fazla Mesai";
               lblPaySlipvertical.Text = "dikey Maas raporu";
               cmdShowReport.Text = "Kayıt etmek";
               btnClose.Text = "Kapat";
           }
            // The default report period is the current month as MM/yyyy. cmdShowReport_Click later
            // reads the month from characters 0–1 and the year from characters 3–6, so this text
            // must keep that shape.
            txtdate.Text = txtdate.Text = System.DateTime.Now.ToString("MM/yyyy");


           //Validations
           if (Session["uid"] == null)
           {
               // The login check comes after the labels are set. A session without uid is sent to
               // Default.aspx before any list is bound.
               Response.Redirect("Default.aspx");
               return;
           }
           // CheckRights redirects to welcome.aspx unless right 42 is in the user's permission
           // list. The redirect ends the request, so the data binding below runs only for
           // permitted users.
           CheckRights();

            string pp="";
            DataTable ds;
           // Company_per is a comma-separated list of company ids that goes into the IN clause as
           // text. If it is empty, the binding is skipped and chkcompanylist stays empty, so
           // company filters built later become in(NULL).
           if (Session["Company_per"].ToString().Length > 0)
            {
                pp = Session["Company_per"].ToString();
                ds = TelreVo.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                    "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" +
                           pp + ")  order By CompanyId ");
                chkcompanylist.DataSource = ds;
                // Column 0 becomes the item value (the id) and column 1 the item text (the name).
                // Every list binding on this page relies on that column order, including the
                // Select * queries.
                chkcompanylist.DataTextField = ds.Columns[1].ToString();
                chkcompanylist.DataValueField = ds.Columns[0].ToString();
                chkcompanylist.DataBind();
            }
           string report="";  
            // An empty or missing Branch_per becomes "0", so the IN clause stays well formed as
            // in(0). A missing value is also written back to Session for the handlers on later
            // requests.
            if (Session["Branch_per"] != null)
            {
                report = Session["Branch_per"].ToString();
                if (report.Length == 0)
                {
                    report = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
                report = "0";
            }
            string sql = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + report +
                         ") Order By  Branch_Name ";
            DataTable dsShift = TelreVo.Database.ExecuteTextDataTable(
                HttpContext.Current.Session["con"].ToString(), sql);
            Chkshiftlist.DataSource = dsShift;
            Chkshiftlist.DataTextField = dsShift.Columns[1].ToString();
            Chkshiftlist.DataValueField = dsShift.Columns[0].ToString();
            Chkshiftlist.DataBind();

            // Only departments that have at least one employee in the permitted branches are
            // listed.
            DataTable ds1 = TelreVo.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" +
                       report + ")) order by dept_name");
            chkdepartmentlist.DataSource = ds1;
            chkdepartmentlist.DataTextField = ds1.Columns[1].ToString();
            chkdepartmentlist.DataValueField = ds1.Columns[0].ToString();
            chkdepartmentlist.DataBind();
            DataTable ds2 = TelreVo.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                "Select Distinct * from dbo.mst_designation  where Desigid<0 Order by  Desig_name");
            ChkDesignationList.DataSource = ds2;
            ChkDesignationList.DataTextField = ds2.Columns[1].ToString();
            ChkDesignationList.DataValueField = ds2.Columns[0].ToString();
            ChkDesignationList.DataBind();

            qry1 = "";
            qry2 = "";
            qry3 = "";
            
           // The employee option decides whether the employee list can be edited. In All mode the
           // list is disabled, and checkall selects every entry instead.
           if (optFewEmployee.Checked == true)
            {
                chkemployeelist.Enabled = true;
            }
           if (optAllemployee.Checked == true)
            {
                chkemployeelist.Enabled = false;
            }
           // Each "few" option turns the selected values into an IN clause. For example, selecting
           // values 3 and 7 gives "companyid in(3,7)". With nothing selected, the trailing-comma
           // test fails and "NULL" is appended, giving in(NULL), which matches no row.
           if (FewCompany.Checked == true)
           {
               qry1 = "companyid in(";
               foreach (ListItem li in chkcompanylist.Items)
               {
                   if (li.Selected == true)
                   {
                       qry1 = qry1 + li.Value + ",";
                   }
               }
               qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
               qry1 = qry1 + ')';
           }
           else
           {
               qry1 = "";
           }
           // The branch fragment starts with "and" because it follows the company fragment.
           // Selecting branches 5 and 9 gives "and BranchID in(5,9)".
           if (Allshift1.Checked == true)
           {
               qry2 = "and BranchID in(";
               foreach (ListItem li in Chkshiftlist.Items)
               {
                   if (li.Selected == true)
                   {
                       qry2 = qry2 + li.Value + ",";
                   }
               }
               qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
               qry2 = qry2 + ')';
           }
           else
           {
               qry2 = "";
           }
           if (optfewDesignation.Checked == true)
           {
               qry3 = "and deptid in(";
               foreach (ListItem li in chkdepartmentlist.Items)
               {
                   if (li.Selected == true)
                   {
                       qry3 = qry3 + li.Value + ",";
                   }
               }
               qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
               qry3 = qry3 + ')';
           }
           else
           {
               qry3 = "";
           }
            qry4 = "";
            // When no fragment was produced, qry4 becomes a condition that is true for every row
            // with a non-null empid. It can then stand alone as a WHERE clause.
            if (qry1.Length ==0 && qry2.Length == 0 && qry3.Length == 0)
            {
                qry4 = " empid=empid ";
            }

           try
           {
               // Reads Branch_per with the same empty-to-"0" rule as above. A missing value is
               // stored back to Session as "0".
               string bnr="";
               if (Session["Branch_per"] != null)
               {
                   bnr = Session["Branch_per"].ToString();
                   if (bnr.Length == 0)
                   {
                       bnr = "0";
                   }
               }
               else
               {
                   Session["Branch_per"] = "0";
               }
               // On first load the employee list holds only the logged-in employee,
               // Session["empid"]. That employee is listed only if the row is active, its
               // ReginDate has length zero, and a matching Mst_SalaryDetail row exists. The text
               // column is "cardno : empname".
               DataTable ddld = TelreVo.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                   "Select e.empid,cardno+' : '+empname  as Empname  from dbo.mst_employee e,  Mst_SalaryDetail s where active=1  and len(ReginDate)<1 and e.empid=" +
                          Session["empid"] + "  and e.empid=s.empid Order By Empname");
               chkemployeelist.DataSource = ddld;
               chkemployeelist.DataTextField = ddld.Columns[1].ToString();
               chkemployeelist.DataValueField = ddld.Columns[0].ToString();
               chkemployeelist.DataBind();
           }
           catch (Exception ex)
           {
           }

            // checkall runs last because it can only select items that are already bound.
            checkall();
        }
    }

    private void FillDataInAllIn_OutTable(string fdate, string tdate)
    {
        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate Table  All_In_Out_Table");
        DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
            "Select  CardNo from  dbo.mst_employee     where Empid in(select Empid from dbo.Temp_EmpId)");
        for (int i = 0; i <= ds.Rows.Count - 1; i++)
        {
            DataTable ds1 =
                Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                    "Select *  from   dbo.Tran_MachineRawPunch Where  CardNo='" + ds.Rows[i]["CardNo"].ToString().Replace("'", "''") + "' And   convert(char(10),PunchDateTime,103)='" + this.txtdate.Text.Replace("'", "''") + "' Order By PunchDateTime ");
            try
            {
                if (ds1.Rows.Count > 0)
                {

                    int SrNo = 1;
                    int FullRow = ds1.Rows.Count;
                    if (FullRow == 2)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + SrNo + ",'" + ds.Rows[i]["CardNo"].ToString() + "','" + ds1.Rows[0]["PunchDateTime"].ToString() + "','" + ds1.Rows[0]["PunchDateTime"].ToString() + "','" +
                                           ds1.Rows[1]["PunchDateTime"].ToString() + "')");
                    }
                    int ChkEvenRow = FullRow % 2;
                    if (ChkEvenRow == 1)
                    {
                        FullRow = FullRow - 1;
                    }
                    int j = 0;
                    for (j = 1; j <= FullRow / 2; j++)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime,OutTime) Values(" + SrNo + ",'" + ds.Rows[i]["CardNo"].ToString() + "','" + ds1.Rows[j]["PunchDateTime"].ToString() + "','" +
                                           ds1.Rows[(j + 1)]["PunchDateTime"].ToString() + "','" + ds1.Rows[j + 2]["PunchDateTime"].ToString() + "')");
                        SrNo = SrNo + 1;
                    }
                    if (ChkEvenRow == 1)
                    {
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.All_In_Out_Table(srno,Cardno,OfficeDate,intime) Values(" + SrNo + ",'" + ds.Rows[i]["CardNo"].ToString() + "','" + ds1.Rows[j + 1]["PunchDateTime"].ToString() + "','" + ds1.Rows[j + 2]["PunchDateTime"].ToString() + "')");
                    }
                }
            }
            catch (Exception)
            {
            }
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Exec  Update_All_In_Out_Table");
        }
    }

    /// <summary>
    /// For each "all" option that is checked, marks every item of the matching list as selected.
    /// SelectAllCommany covers companies, Allshift branches, AllDesignation chkdepartmentlist,
    /// RadioButton1 ChkDesignationList and optAllemployee employees. It never deselects, so lists
    /// whose option is off keep their current selection.
    /// </summary>
    private void checkall()
    {
        if (this.SelectAllCommany.Checked)
        {
            foreach (ListItem li in this.chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        if (this.Allshift.Checked)
        {
            foreach (ListItem li in this.Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        if (this.AllDesignation.Checked)
        {
            foreach (ListItem li in this.chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        if (this.RadioButton1.Checked)
        {
            foreach (ListItem li in this.ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        if (this.optAllemployee.Checked)
        {
            foreach (ListItem li in this.chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
    }
    /// <summary>
    /// Gets the user's permission string and looks for right 42 in it. Users other than "emp" are
    /// looked up by User_Id in Mst_user. The "emp" uid uses a fixed list. If the right is absent,
    /// or any step fails, the user is sent to welcome.aspx.
    /// </summary>
    private void CheckRights()
    {
        string right;
        string per="";
        try
        {
            if (Session["uid"].ToString() != "emp")
            {
               // If no Mst_user row matches, Rows[0] throws. The general catch below answers that
               // with the same redirect as a missing right.
               DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
               per = ds.Rows[0]["per"].ToString();
            }
            else
            {
                per = "21,42,43,52,27";
            }
           
            string token="";
            // rightId is the menu right this page needs. hasRight starts false and only a matching
            // token sets it.
            int rightId=42;
            bool hasRight=false;
                //all data separate in coma(,) Accroding to MenuId in per column..
            foreach (var ch in per)
            {
                // Characters build up in token until a comma. At each comma the token is
                // converted, compared with rightId and then reset. Only tokens followed by a comma
                // are compared. For "21,42,43,52,27", the tokens 21, 42, 43 and 52 are checked and
                // 42 sets hasRight, while 27 is never checked.
                if (ch.ToString() == ",")
                {
                    // An empty token, as from two adjacent commas or a leading comma, makes
                    // Convert.ToInt32 throw FormatException. The general catch then redirects to
                    // welcome.aspx.
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }
                    token="";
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
            // Response.Redirect ends the request by throwing ThreadAbortException. Rethrowing it
            // here stops the general catch below from treating a completed redirect as a failure.
            throw;
        }
        catch (Exception ex)
        {
            Response.Redirect("welcome.aspx");
        }
    }
    /// <summary>
    /// Rebinds the employee list using company, branch, department and designation filters
    /// together. It is called when the designation selection changes. For each list, the "few"
    /// option uses only the selected items and the other option uses every listed item, so the
    /// query always limits results to what the lists show.
    /// </summary>
    private void fillemployeeDesig()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";
        if (FewCompany.Checked == true)
        {
            // The fragments start with "And"/"and" because they are added after the fixed
            // conditions in the query's WHERE clause.
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            // When the company option is not "few", every listed company goes into the clause.
            // Companies 1, 2 and 4 in the list give " And companyid in(1,2,4)". An empty list
            // still gives in(NULL).
            qry1 = " And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        if (Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
       if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected == true)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        else
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }

       // optFewEmployee0 limits the designation filter to the checked designations. Otherwise
       // every listed designation is included.
       if (optFewEmployee0.Checked == true)
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                if (li.Selected == true)
                {
                    qry4 = qry4 + li.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }
        else
        {
            qry4 = "and DesigID in(";
            foreach (ListItem li in ChkDesignationList.Items)
            {
                qry4 = qry4 + li.Value + ",";
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ')';
        }
        try
        {
            string man="";
            // Branch_per sets the @per parameter, with an empty string replaced by "0". When the
            // session value is missing, Session is set to "0" but man stays empty for this query.
            if (Session["Branch_per"] != null)
            {
                man = Session["Branch_per"].ToString();
                if (man.Length == 0)
                {
                    man = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            // The permitted branches arrive as the @per parameter, which dbo.SplitString splits on
            // commas. The selection fragments are added as text. A row must therefore be in a
            // permitted branch and also pass every selection filter.
            DataTable ds = TelreVo.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) "
                +  qry1  +  qry2  +  qry3  +  qry4  +  " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", man));
            // When no rows match, the items are cleared instead of bound, so employees from an
            // earlier filter do not stay in the list.
            if (ds.Rows.Count > 0)
            {
                chkemployeelist.DataSource = ds;
                chkemployeelist.DataTextField = ds.Columns[1].ToString();
                chkemployeelist.DataValueField = ds.Columns[0].ToString();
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
    /// Rebinds the employee list by company, branch and department only. qry4 is left empty, so
    /// designation does not restrict the result. It is called after company, branch and department
    /// changes and when the employee option changes.
    /// </summary>
    private void fillemployee()
    {
        qry1 = "";
        qry2 = "";
        qry3 = "";
       // This builds the same fragments as fillemployeeDesig. Selecting companies 2 and 6 in few
       // mode gives "And companyid in(2,6)". In all mode every listed company is included.
       if (this.FewCompany.Checked == true)
        {
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        else
        {
            qry1 = "And companyid in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                qry1 = qry1 + li.Value + ",";
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';
        }
        if (this.Allshift1.Checked == true)
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in this.Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    qry2 = qry2 + li.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        else
        {
            qry2 = "and BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                qry2 = qry2 + li.Value + ",";
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ')';
        }
        if (optfewDesignation.Checked == true)
        {
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                if (li.Selected == true)
                {
                    qry3 = qry3 + li.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        else
        {
            // When the department option is not "few", every bound department is used. An empty
            // department list gives in(NULL), so no employee is returned and the list is cleared.
            qry3 = "and deptid in(";
            foreach (ListItem li in chkdepartmentlist.Items)
            {
                qry3 = qry3 + li.Value + ",";
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ')';
        }
        qry4 = "";
        try
        {
            string man="";
            if (Session["Branch_per"] != null)
            {
                man = Session["Branch_per"].ToString();
                if (man.Length == 0)
                {
                    man = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";
            }
            DataTable ds = TelreVo.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,cardno+' : ' +empname as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1
                     + qry2 + qry3 + qry4 + " Order By Empname", new System.Data.SqlClient.SqlParameter("@per", man));
            if (ds.Rows.Count > 0)
            {
                this.chkemployeelist.DataSource = ds;
                this.chkemployeelist.DataTextField = ds.Columns[1].ToString();
                this.chkemployeelist.DataValueField = ds.Columns[0].ToString();
                this.chkemployeelist.DataBind();
            }
            else
            {
                this.chkemployeelist.Items.Clear();
                this.chkemployeelist.DataBind();
            }
        }
        catch (Exception)
        {
        }
        finally
        {
        }
    }
    /// <summary>
    /// With FewCompany checked, rebinds the branch list to the branches of the checked companies.
    /// The fragment is wrapped in parentheses and used as the whole WHERE clause, so it has no
    /// leading "And".
    /// </summary>
    private void fillBranch()
    {
        if (FewCompany.Checked == true)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem li in chkcompanylist.Items)
            {
                if (li.Selected == true)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            // With no company checked, the clause becomes "CompanyID in(NULL)" and the branch list
            // binds empty.
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ')';

            try
            {
                // This uses Select *, so it relies on Mst_Branch listing its id first and its name
                // second. If the query fails, the empty catch leaves the branch list as it was.
                DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") order by Branch_Name");
                Chkshiftlist.DataSource = ds;
                Chkshiftlist.DataTextField = ds.Columns[1].ToString();
                Chkshiftlist.DataValueField = ds.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }
        else
        {
            DataTable ds = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = ds;
            chkdepartmentlist.DataTextField = ds.Columns[1].ToString();
            chkdepartmentlist.DataValueField = ds.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// With Allshift1 checked, rebinds departments to those that have employees in the checked
    /// branches. Otherwise it binds the list that BusinessObject.SelectMst_DepartmentList returns.
    /// </summary>
    private void Filldepartment()
    {
        string val="";
        if (Allshift1.Checked == true)
        {
            qry1 = "BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected == true)
                {
                    val = val + li.Value + ",";
                }
            }
            // Checking branches 5 and 9 gives "5,9,". The comma is dropped and ")" appended,
            // giving "5,9)". In the query that ")" closes the IN list, and the statement's own ")"
            // closes the subquery. With nothing checked, val stays empty, the statement cannot
            // parse, and the empty catch keeps the earlier department list.
            if (val.Length > 1)
            {
                val = val.Remove(val.Length - 1);
                val = val + ')';
            }

            try
            {
                DataTable ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + val + ") order BY Dept_name");
                chkdepartmentlist.DataSource = ds;
                chkdepartmentlist.DataTextField = ds.Columns[1].ToString();
                chkdepartmentlist.DataValueField = ds.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }
        else
        {
            DataTable ds = TelreVo.BusinessObject.SelectMst_DepartmentList();
            chkdepartmentlist.DataSource = ds;
            chkdepartmentlist.DataTextField = ds.Columns[1].ToString();
            chkdepartmentlist.DataValueField = ds.Columns[0].ToString();
            chkdepartmentlist.DataBind();
        }
    }
    /// <summary>
    /// Turns the current selections into the set of employee ids for the report. It then records
    /// the chosen report with its month and year in Session and redirects to the viewer page.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {
       // For MM/yyyy text, frdt gets the two month digits and todt the four year digits. Both
       // Substring calls run before the try, so text shorter than seven characters throws out of
       // this handler.
       string frdt = txtdate.Text.Substring(0, 2);
        
        string todt = txtdate.Text.Substring(3, 4);
        try
        {
            
           // In few-employee mode, the checked ids are joined as "id|" pairs, such as "12|15|",
           // and passed to InsertEmpId. With none checked, an alert script is registered and the
           // handler returns before any report is chosen.
           if (optFewEmployee.Checked == true)
            {
                string val="";
                foreach (ListItem li in chkemployeelist.Items)
                {
                    if (li.Selected == true)
                    {
                        val = val + li.Value + '|';
                    }
                }
                if (val.Trim().ToString().Equals(""))
                {
                    string script1 = "<script> alert('Message: Please select employee name')</script>";
                    Page.RegisterStartupScript("vv", script1);
                    return;
                }
               TelreVo.BusinessObject.InsertEmpId(val);


                
            }
            else
            {
                
                // In all-employee mode, the company, branch, department and designation fragments
                // are built as in fillemployeeDesig. temp_empid is then refilled with the ids of
                // matching active employees.
                string val="";
                qry1 = "";
                qry2 = "";
                qry3 = "";
                qry4 = "";
               if (FewCompany.Checked == true)
                {
                    qry1 = " And companyid in(";
                    foreach (ListItem li in chkcompanylist.Items)
                    {
                        if (li.Selected == true)
                        {
                            qry1 = qry1 + li.Value + ",";
                        }
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                    qry1 = qry1 + ')';
                }
                else
                {
                    qry1 = " And companyid in(";
                    foreach (ListItem li in chkcompanylist.Items)
                    {
                        qry1 = qry1 + li.Value + ",";
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                    qry1 = qry1 + ')';
                }
                if (this.Allshift1.Checked == true)
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem li in Chkshiftlist.Items)
                    {
                        if (li.Selected == true)
                        {
                            qry2 = qry2 + li.Value + ",";
                        }
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                    qry2 = qry2 + ')';
                }
                else
                {
                    qry2 = "and BranchID in(";
                    foreach (ListItem li in Chkshiftlist.Items)
                    {
                        qry2 = qry2 + li.Value + ",";
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                    qry2 = qry2 + ')';
                }
                if (optfewDesignation.Checked == true)
                {
                    qry3 = "and deptid in(";
                    foreach (ListItem li in chkdepartmentlist.Items)
                    {
                        if (li.Selected == true)
                        {
                            qry3 = qry3 + li.Value + ",";
                        }
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                    qry3 = qry3 + ')';
                }
                else
                {
                    qry3 = "and deptid in(";
                    foreach (ListItem li in chkdepartmentlist.Items)
                    {
                        qry3 = qry3 + li.Value + ",";
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                    qry3 = qry3 + ')';
                }
                if (optFewEmployee0.Checked == true)
                {
                    qry4 = "and DesigID in(";
                    foreach (ListItem li in ChkDesignationList.Items)
                    {
                        if (li.Selected == true)
                        {
                            qry4 = qry4 + li.Value + ",";
                        }
                    }
                    // Unlike the other fragments, a designation clause with no ids is dropped
                    // instead of becoming in(NULL). The check after the truncate then puts the
                    // always-true "Empid=Empid" in its place, so an empty designation list
                    // excludes nobody.
                    if (qry4.EndsWith(","))
                        qry4 = qry4.Remove(qry4.Length - 1) + ')';
                    else
                        qry4 = "";
                }
                else
                {
                    qry4 = "and DesigID in(";
                    foreach (ListItem li in ChkDesignationList.Items)
                    {
                        qry4 = qry4 + li.Value + ",";
                    }
                    if (qry4.EndsWith(","))
                        qry4 = qry4.Remove(qry4.Length - 1) + ')';
                    else
                        qry4 = "";
                }
                // temp_empid is emptied first, so it holds only this request's selection. If the
                // insert below throws, the exception is caught and ignored and the table stays
                // empty.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "truncate table temp_empid");
               if (qry4.Trim() == "")
               {
                   qry4 = " and Empid=Empid";
               }
               try
               {    
                   // The fixed conditions come first and each fragment adds its own leading
                   // "And"/"and", so they can simply be joined in order.
                   string c2 = " INSERT INTO temp_empid (empid) Select  Distinct empid from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   "
                               + qry1 + qry2 + qry3 + qry4;
                   TelreVo.Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                       c2);
                   
               }
               catch (Exception)
               {
               }
            }
            // When utype is "emp", the user's own empid is also passed to InsertEmpId in the same
            // "id|" form, after whichever selection path ran.
            if(Session["utype"].ToString()=="emp")
            {
                string val=Session["empid"].ToString()+'|';
                TelreVo.BusinessObject.InsertEmpId(val);
               
            }

            // Each report option stores its name, the month (rptfrdt) and the year (rpttodt) in
            // Session, then redirects. The redirect ends the request, so only the first checked
            // option in this order is used. The outer catch does not stop it, because
            // ThreadAbortException is raised again at the end of a catch block. With no option
            // checked, the page simply renders again.
            if (RdMonthlyStatement.Checked == true)
            {
                
                Session["ReportName"] = "RdMonthlyStatement";
                Session["rptfrdt"] = frdt;
                Session["rpttodt"] = todt;
                Response.Redirect("Emp_ReportViewer.aspx");
            }
          if(Rdpayslip.Checked==true)
          {
                
                Session["ReportName"] = "Rdpayslip";
                Session["rptfrdt"] = frdt;
                Session["rpttodt"] = todt;
                Response.Redirect("Emp_ReportViewer.aspx");
            }
          if(RdArrearReport.Checked==true)
          {
                Session["ReportName"] = "RdArrearReport";
                Session["rptfrdt"] = frdt;
                Session["rpttodt"] = todt;
                Response.Redirect("Emp_ReportViewer.aspx");
            }
          if(RdPfStatement.Checked==true)
          {
                Session["ReportName"] = "RdPfStatement";
                Session["rptfrdt"] = frdt;
                Session["rpttodt"] = todt;
                Response.Redirect("Emp_ReportViewer.aspx");
            }
          if(RdEsi.Checked==true)
          {
                Session["ReportName"] = "RdEsi";
                Session["rptfrdt"] = frdt;
                Session["rpttodt"] = todt;
                Response.Redirect("Emp_ReportViewer.aspx");
            }
          if(Overtime.Checked==true)
          {
                Session["ReportName"] = "Overtime";
                Session["rptfrdt"] = frdt;
                Session["rpttodt"] = todt;
                Response.Redirect("Emp_ReportViewer.aspx");
            }
          if(RdpayslipV.Checked==true)
          {
                Session["ReportName"] = "RdpayslipV";
                Session["rptfrdt"] = frdt;
                Session["rpttodt"] = todt;
                Response.Redirect("Emp_ReportViewer.aspx");
            }
        }
        catch (Exception ex)
        {
        }
    }
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("EmployeeProfile.aspx");
    }
    /// <summary>
    /// Selects every company, then rebinds the branch list to all permitted branches, sorted by
    /// CompanyID. Rebinding replaces the branch items, so earlier branch selections are cleared.
    /// Convert.ToString turns a missing Branch_per into an empty string instead of throwing.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (this.SelectAllCommany.Checked == true)
        {
            foreach (ListItem li in chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        DataTable ds;
        if (this.SelectAllCommany.Checked == true)
        {
            ds = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in (select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            Chkshiftlist.DataSource = ds;
            Chkshiftlist.DataTextField = ds.Columns[1].ToString();
            Chkshiftlist.DataValueField = ds.Columns[0].ToString();
            Chkshiftlist.DataBind();
        }
    }
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// The fills run in this order because each one reads the list the previous one rebinds.
    /// Branches come from companies, departments from the checked branches, and employees from all
    /// three.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {

        fillBranch();
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Selects every branch, then refreshes departments and employees. Filldepartment uses the
    /// checked branches only when Allshift1 is checked.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (Allshift.Checked == true)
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
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        Filldepartment();
        fillemployee();
    }
    /// <summary>
    /// Selects every item in chkdepartmentlist. The employee list is not refilled here.
    /// </summary>
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {
        if (AllDesignation.Checked == true)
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
    /// A department change refills employees without the designation filter.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployee();
    }
    /// <summary>
    /// Selects every item in ChkDesignationList. Employees are refilled only when the designation
    /// selection itself changes.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioButton1.Checked == true)
        {
            foreach (ListItem li in ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
    }
    /// <summary>
    /// Sets whether the employee list can be edited from the two employee options, then refills the
    /// list through fillemployee.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optAllemployee.Checked == true)
        {
            foreach (ListItem li in chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
        if (optAllemployee.Checked == true) 
        {
             
            chkemployeelist.Enabled = false;
        }
        fillemployee();
    }
    /// <summary>
    /// This is the only handler that refills employees with the designation filter applied.
    /// </summary>
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {
        fillemployeeDesig();
    }
    /// <summary>
    /// This only enables the list. Disabling it again on a switch back to All happens in
    /// optAllemployee_CheckedChanged.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (optFewEmployee.Checked == true)
        {
            chkemployeelist.Enabled = true;
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    protected void RdMonthlyStatement_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void Rdpayslip_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void RdPfStatement_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void RdEsi_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void Overtime_CheckedChanged(object sender, EventArgs e)
    {
    }
    protected void RdpayslipV_CheckedChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// CheckBox1 selects or clears every company. Like the other checkboxes below, it changes only
    /// selections and does not refill the lists that depend on it.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox1.Checked == true)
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
    /// CheckBox2 selects or clears every branch in Chkshiftlist. The department and employee lists
    /// are left as they are.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox2.Checked == true)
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
    /// CheckBox3 selects or clears every item in chkdepartmentlist without refilling employees.
    /// </summary>
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox3.Checked == true)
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
    /// CheckBox4 selects or clears every item in ChkDesignationList without refilling employees.
    /// </summary>
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox4.Checked == true)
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
    /// CheckBox5 selects or clears every item in the employee list. In few-employee mode these are
    /// the ids that cmdShowReport_Click collects.
    /// </summary>
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (CheckBox5.Checked == true)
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
