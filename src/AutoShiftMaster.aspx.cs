/*
 * Lets a user pick employees through cascading company, branch, department and designation
 * checkbox lists, then saves an auto-shift flag and a comma-separated list of chosen shifts on
 * each picked employee's Mst_Employee row. Page_Load localizes the labels on first load, checks
 * access and the session, and binds every list. Selection events rebuild the lists below them in
 * the order company, branch, department, employee. The list-building methods write WHERE fragments
 * into the shared qry1–qry4 fields and then query mst_employee with them. cmdShowReport_Click
 * collects the employee IDs, passes them to TelreVo.BusinessObject.InsertEmpId, reads
 * dbo.temp_empid back and updates each row it finds there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using Aspose.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data;
using System.Data.SqlClient;


public partial class AutoShiftMaster : System.Web.UI.Page
{
    /// <summary>
    /// Both timers are reset to zero on the first load, and nothing else in this class reads or
    /// changes them.
    /// </summary>
    public TimeSpan totaltime = TimeSpan.Parse("00:00:00");
    public TimeSpan totaltime1 = TimeSpan.Parse("00:00:00");
    /// <summary>
    /// qry1–qry4 are page-wide scratch strings that hold SQL filter fragments. Each builder method
    /// overwrites whichever of them it uses, so their values last only until the next builder or
    /// event handler runs.
    /// </summary>
    public string qry1;
    public string qry2;
    public string qry4 = "";
    public string qry3;
    /// <summary>
    /// Runs on every request and turns off response caching. All binding work happens only on the
    /// first request, because on postbacks the lists and their selections come back from view
    /// state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {

          
            // Sets every label and button caption for the session language. If the language
            // matches none of these branches, the captions keep their markup defaults.
            if (Session["language"] == "English")
            {
                lblAutoShift.Text = "Auto Shift";
              
                lblisautoshift.Text = "Is Auto Shift";
                lblSelectShiftforAutoShift.Text = "Select Shift for Auto Shift";


             
                lblcompanySelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblbranchSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lbldeptSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblDesignationSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
                lblemployeeSelectAllDeSelectAll.Text = "SelectAll/De-Select All";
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


                cmdShowReport.Text = "Save";
                btnClose.Text = "Close";
            }
            else if (Session["language"] == "vietnamese")
            {
                lblAutoShift.Text = "Auto Shift";
                lblisautoshift.Text = "Là ca tự động";

                lblSelectShiftforAutoShift.Text = "Chọn ca làm việc cho ca tự động";

             
                lblcompanySelectAllDeSelectAll.Text = "Chọn tất cả / Xóa chọn tất cả";
                lblbranchSelectAllDeSelectAll.Text = "Chọn tất cả / Xóa chọn tất cả";
                lbldeptSelectAllDeSelectAll.Text = "Chọn tất cả / Xóa chọn tất cả";
                lblDesignationSelectAllDeSelectAll.Text = "Chọn tất cả / Xóa chọn tất cả";
                lblemployeeSelectAllDeSelectAll.Text = "Chọn tất cả / Xóa chọn tất cả";
                lblAllCompany.Text = "Tất cả Công ty";
                lblFewCompany.Text = "Một vài công ty";
                lblAllBranch.Text = "tất cả chi nhánh";
                lblFewBranch.Text = "Một vài chi nhánh";
               
                lblAllDepartment.Text = "tất cả phòng ban";
              
                lblFewDepartment.Text = "Vài phòng ban";
                lblAllDesignation.Text = "Tất cả chức vụ";

                lblFewDesignation.Text = "vài chức vụ";
                lblAllemployee.Text = "tất cả nhân viên";
                lblFewEmployee.Text = "vài nhân viên";


                cmdShowReport.Text = "Save";
                btnClose.Text = "Close";
            }
            else if (Session["language"] == "Thai")
            {
                lblAutoShift.Text = "Auto Shift";

                lblisautoshift.Text = "กำหนดกะอัตโนมัติ";

                lblSelectShiftforAutoShift.Text = "Select Shift for Auto Shift";

      
                lblcompanySelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblbranchSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lbldeptSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblDesignationSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
                lblemployeeSelectAllDeSelectAll.Text = "เลือกทั้งหมด/ยกเลิกการเลือกทั้งหมด";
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


                cmdShowReport.Text = "บันทึก";
                btnClose.Text = "ปิด";
            }

            else if (Session["language"] == "Persian")
            {
                lblAutoShift.Text = "تغییر خودکار";

                lblisautoshift.Text = "آیا تغییر خودکار است";

                lblSelectShiftforAutoShift.Text = "انتخاب/عدم انتخاب همه";


            
                lblcompanySelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblbranchSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lbldeptSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblDesignationSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                lblemployeeSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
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


                cmdShowReport.Text = "ذخیره";
                btnClose.Text = "بستن";
            }
            else if (Session["language"] == "Arabic")
            {
                lblAutoShift.Text = "أوتو شيفت";
            
                lblisautoshift.Text = "هو أوتو شيفت";

                lblSelectShiftforAutoShift.Text = "حدد شيفت للتحويل التلقائي";

             
                lblcompanySelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lblbranchSelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lbldeptSelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
                lblDesignationSelectAllDeSelectAll.Text = " اختيار الكل - عدم اختيار الكل ";
                lblemployeeSelectAllDeSelectAll.Text = "اختيار الكل - عدم اختيار الكل ";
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


                cmdShowReport.Text = "حفظ";
                btnClose.Text = "قريب";
            }
            else if (Session["language"] == "Turkish")
            {
                lblAutoShift.Text = "Otomatik vardiya";


                lblisautoshift.Text = "Otomatik vardiya mi";

                lblSelectShiftforAutoShift.Text = "Otomatik vardiya icin vardiya secin";

              
                lblcompanySelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblbranchSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lbldeptSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblDesignationSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
                lblemployeeSelectAllDeSelectAll.Text = "Tümünü Seç / Tümünü Seç Kaldır";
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


                cmdShowReport.Text = "Kayıt etmek";
                btnClose.Text = "Kapat";
            }
            else if (Session["language"] == "Chiness")
            {
                lblAutoShift.Text = "Auto Shift";
                lblisautoshift.Text = "入職日期";

                lblSelectShiftforAutoShift.Text = "選擇班次作自動配對";

              
                lblcompanySelectAllDeSelectAll.Text = "全選 / 取消全選";
                lblbranchSelectAllDeSelectAll.Text = "全選 / 取消全選";
                lbldeptSelectAllDeSelectAll.Text = "全選 / 取消全選";
                lblDesignationSelectAllDeSelectAll.Text = "全選 / 取消全選";
                lblemployeeSelectAllDeSelectAll.Text = "全選 / 取消全選";
                lblAllCompany.Text = "所有公司";
                lblFewCompany.Text = "部份公司";
                lblAllBranch.Text = "所有分店";
                lblFewBranch.Text = "部份分店";
              
                lblAllDepartment.Text = "所有部門";
            
                lblFewDepartment.Text = "部份部門";
                lblAllDesignation.Text = "所有職級";

                lblFewDesignation.Text = "部份職級";
                lblAllemployee.Text = "所有員工";
                lblFewEmployee.Text = "部份員工";


                cmdShowReport.Text = "儲存";
                btnClose.Text = "取消";
            }

            totaltime = TimeSpan.Parse("00:00:00");
            totaltime1 = TimeSpan.Parse("00:00:00");



            // An Aspose.Excel license object is created and given a null stream before the rest of
            // the setup runs.
            Aspose.Excel.License license = new Aspose.Excel.License();


            license.SetLicense((Stream)null);
            // CheckRights runs before the uid check. With no uid, the lookup inside it throws, the
            // exception is caught, and no redirect happens because uid is null, so control reaches
            // the check below, which sends the user to Default.aspx.
            this.CheckRights();
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            string strcompany = "";
     
  
            // Company_per is used directly as an IN list. If it is empty, the company list is
            // simply not bound. If it is missing, ToString on null throws here.
            if (Session["Company_per"].ToString().Length > 0)
            {
                strcompany = Session["Company_per"].ToString();
                DataTable dS = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + strcompany + ")  order By CompanyId ");

                this.chkcompanylist.DataSource = dS;
                this.chkcompanylist.DataTextField = dS.Columns[1].ToString();
                this.chkcompanylist.DataValueField = dS.Columns[0].ToString();
                this.chkcompanylist.DataBind();
             

            }

         

            // A missing or empty Branch_per becomes "0", so the IN lists built from it stay valid
            // SQL. A missing value is also written back to the session as "0".
            string strbranch = "";
            if (Session["Branch_per"] != null)
            {
                strbranch = Session["Branch_per"].ToString();
                if (strbranch.Length > 0)
                {
                }
                else
                {
                    strbranch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";

                strbranch = "0";
            }

            // Chkshiftlist is filled with branches, not shifts: column 1 (Branch_name) is shown
            // and column 0 (BranchId) is the value. The other list-filling methods read branch
            // selections from it.
            string strbranchshift = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + strbranch + ") Order By  Branch_Name ";
            DataTable dS1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), strbranchshift);
            this.Chkshiftlist.DataSource = dS1;
            this.Chkshiftlist.DataTextField = dS1.Columns[1].ToString();
            this.Chkshiftlist.DataValueField = dS1.Columns[0].ToString();
            this.Chkshiftlist.DataBind();
           

            // Only departments that have at least one employee in the permitted branches are
            // listed. The query takes column 1 as the shown text and column 0 as the value, so it
            // depends on the table's column order.
            DataTable dS2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + strbranch + ")) order by Dept_Name");
            this.chkdepartmentlist.DataSource = dS2;
            this.chkdepartmentlist.DataTextField = dS2.Columns[1].ToString();
            this.chkdepartmentlist.DataValueField = dS2.Columns[0].ToString();
            this.chkdepartmentlist.DataBind();

     

            // Designations are not filtered by branch or company; every row of mst_designation is
            // listed.
            DataTable dS3 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
            this.ChkDesignationList.DataSource = dS3;
            this.ChkDesignationList.DataTextField = dS3.Columns[1].ToString();
            this.ChkDesignationList.DataValueField = dS3.Columns[0].ToString();
            this.ChkDesignationList.DataBind();

            // The shift choices come from the business layer. Column 0 becomes the value that is
            // later written into Auto_Shifts.
            DataTable dS4 = TelreVo.BusinessObject.SelectMst_ShiftList();

            this.ChkAutoshift1.DataSource = dS4;
            this.ChkAutoshift1.DataTextField = dS4.Columns[1].ToString();
            this.ChkAutoshift1.DataValueField = dS4.Columns[0].ToString();
            this.ChkAutoshift1.DataBind();

       


            qry1 = "";
            qry2 = "";
            qry3 = "";
        
            // These checks set the enabled state of the employee list from the radio buttons'
            // initial state in the markup. "All employee" disables manual picking.
            if (this.optFewEmployee.Checked)
            {
                this.chkemployeelist.Enabled = true;

            }
            if (this.optAllemployee.Checked)
            {
                this.chkemployeelist.Enabled = false;

            }

            // Each fragment is built as prefix + selected values joined by commas + ")". For
            // example, companies 3 and 7 selected give "companyid in(3,7)". With nothing selected,
            // "NULL" is appended, giving "companyid in(NULL)", which matches no row.
            if (this.FewCompany.Checked)
            {

           

                qry1 = "companyid in(";
                foreach (ListItem li4 in this.chkcompanylist.Items)
                {
                    if (li4.Selected)
                    {
                        qry1 = qry1 + li4.Value + ",";

                    }
                }
                // The trailing comma is removed only when at least one value was added. Otherwise
                // "NULL" fills the parentheses so the SQL stays well formed.
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
            }
            else
            {
                qry1 = "";
              
            }

            // qry2 and qry3 start with "and", while qry1 does not, because the employee query
            // below joins the fragments directly after its own "and".
            if (this.Allshift1.Checked)
            {
                qry2 = "and BranchID in(";
                foreach (ListItem li4 in this.Chkshiftlist.Items)
                {
                    if (li4.Selected)
                    {
                        qry2 = qry2 + li4.Value + ",";

                    }
                }
                qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                qry2 = qry2 + ")";
            }
            else
            {
                qry2 = "";
            }

            if (this.optfewDesignation.Checked)
            {
                qry3 = "and deptid in(";
                foreach (ListItem li4 in this.chkdepartmentlist.Items)
                {
                    if (li4.Selected)
                    {
                        qry3 = qry3 + li4.Value + ",";

                    }
                }
                qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                qry3 = qry3 + ")";
            }
            else
            {
                qry3 = "";
 

            }

            qry4 = "";
       
            // When no fragment was built, "empid=empid" fills the slot after the query's trailing
            // "and" with a condition that is always true. This keeps the WHERE clause complete.
            if ((qry1.Length == 0) && (qry2.Length == 0) && (qry3.Length == 0))
            {
                qry4 = "empid=empid ";

            }

         

            // Any error from the employee query is swallowed, and chkemployeelist then stays
            // unbound.
            try
            {
                if (Session["Branch_per"] != null)
                {
                    strbranch = Session["Branch_per"].ToString();
                    if (strbranch.Length > 0)
                    {
                    }
                    else
                    {
                        strbranch = "0";
                    }
                }
                else
                {
                    Session["Branch_per"] = "0";
                }
                DataTable dS5;
                // Only active employees whose ReginDate is shorter than 6 characters are listed.
                // The shown text is the lower-cased name followed by the code in brackets, for
                // example "jane doe(E001)", and the value is empid.
                dS5 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6   and branchid in(" + strbranch + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname");
                this.chkemployeelist.DataSource = dS5;

                this.chkemployeelist.DataTextField = dS5.Columns[1].ToString();
                this.chkemployeelist.DataValueField = dS5.Columns[0].ToString();

                this.chkemployeelist.DataBind();
            }
            catch (Exception ex)
            {

            }
         
        }

    }

    /// <summary>
    /// For each "select all" option that is checked, marks every item of the matching list as
    /// selected. It does not rebind any list.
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
    /// Reads the user's comma-separated permission string and redirects to welcome.aspx unless it
    /// contains ID 31. Users whose uid is "emp" use a fixed list instead of Mst_user.
    /// </summary>
    private void CheckRights()
    {
        DataTable dtRights;
        string strRights = "";
        bool HasRights = false;
        try
        {
            if (Session["uid"].ToString() != "emp")
            {
                dtRights = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                // Reads the "per" column of the first matching row. If there is no matching user,
                // Rows[0] throws, and the catch below treats that as having no rights.
                strRights = dtRights.Rows[0]["per"].ToString();
            }
            else
            {
                strRights = "21,42,43,52,27";
            }
            string TempPageID = "";
            int RequestedPageID = 31;
            // The ID is collected character by character, and whitespace characters are trimmed
            // away. An ID is compared only when a comma follows it: for "5,31," the 31 matches,
            // but for "5,31" the final 31 is never tested.
            foreach (char c in strRights)
            {
                if (c.ToString() == ",")
                {
                    int PageID;
                    if (int.TryParse(TempPageID, out PageID) && RequestedPageID == PageID)
                    {
                        HasRights = true;
                    }
                    TempPageID = "";
                }
                else
                {
                    TempPageID += c.ToString().Trim();
                }
            }
        }
        catch (Exception ex)
        {
            HasRights = false;
        }
        // The uid check keeps this method from redirecting when the session has no user. Page_Load
        // handles that case next.
        if (!HasRights && Session["uid"] != null)
        {
            Response.Redirect("welcome.aspx");
        }
    }

    /// <summary>
    /// When "Few Company" is on, rebinds the branch list (Chkshiftlist) with the branches of the
    /// selected companies. Otherwise it rebinds the department list from the business layer and
    /// leaves the branch list unchanged.
    /// </summary>
    private void fillBranch()
    {
        if (this.FewCompany.Checked)
        {
            qry1 = "CompanyID in(";
            foreach (ListItem li in this.chkcompanylist.Items)
            {
                if (li.Selected)
                {
                    qry1 = qry1 + li.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

            try
            {
                // The query selects *, so the branch list takes column 0 as its value and column 1
                // as its text in Mst_Branch's column order. With no company selected, the filter
                // becomes "CompanyID in(NULL)" and the list ends up empty.
                DataTable dS = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                this.Chkshiftlist.DataSource = dS;
                this.Chkshiftlist.DataTextField = dS.Columns[1].ToString();
                this.Chkshiftlist.DataValueField = dS.Columns[0].ToString();
                this.Chkshiftlist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        else
        {
            // The "else" branch rebuilds departments, not branches, so unticking "Few Company"
            // refreshes a different list from the one the "if" branch refreshes.
            DataTable dS1 = TelreVo.BusinessObject.SelectMst_DepartmentList();
            this.chkdepartmentlist.DataSource = dS1;
            this.chkdepartmentlist.DataTextField = dS1.Columns[1].ToString();
            this.chkdepartmentlist.DataValueField = dS1.Columns[0].ToString();
            this.chkdepartmentlist.DataBind();
        }

    }

    /// <summary>
    /// Same as fillemployee, but it also filters by designation through qry4. Department and
    /// designation list changes call this method. Each of the four filters uses the selected items
    /// when its "few" option is on, and every item in the list otherwise.
    /// </summary>
    private void fillemployeeDesig()
    {
        string strBranch;
        qry1 = "";
        qry2 = "";
        qry3 = "";
        qry4 = "";

        // Here every fragment starts with "And"/"and", because the query below ends with its own
        // complete condition rather than a dangling "and".
        if (this.FewCompany.Checked)
        {

            qry1 = " And companyid in(";
            foreach (ListItem li4 in this.chkcompanylist.Items)
            {
                if (li4.Selected)
                {
                    qry1 = qry1 + li4.Value + ",";
            
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

        }
        else
        {

            qry1 = " And companyid in(";
            foreach (ListItem li4 in this.chkcompanylist.Items)
            {
                qry1 = qry1 + li4.Value + ",";

            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

        }

        if (this.Allshift1.Checked)
        {

            qry2 = "and BranchID in(";
            foreach (ListItem li4 in this.Chkshiftlist.Items)
            {
                if (li4.Selected)
                {
                    qry2 = qry2 + li4.Value + ",";
             
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {

            qry2 = "and BranchID in(";
            foreach (ListItem li4 in this.Chkshiftlist.Items)
            {
                qry2 = qry2 + li4.Value + ",";

            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }

        if (this.optfewDesignation.Checked)
        {

          

            qry3 = "and deptid in(";
            foreach (ListItem li4 in this.chkdepartmentlist.Items)
            {
                if (li4.Selected)
                {
                    qry3 = qry3 + li4.Value + ",";
             
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
            
         }
        else
        {
            
            qry3 = "and deptid in(";
            foreach (ListItem li4 in this.chkdepartmentlist.Items)
            {
                    qry3 = qry3 + li4.Value + ",";
               
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        // optFewEmployee0 controls the designation filter. With it off, every designation in
        // ChkDesignationList is included.
        if (this.optFewEmployee0.Checked)
        {

          

           
            qry4 = "and DesigID in(";
            foreach (ListItem li4 in this.ChkDesignationList.Items)
            {
                if (li4.Selected)
                {
                    qry4 = qry4 + li4.Value + ",";
                    
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }
        else
        {
            
            qry4 = "and DesigID in(";
            foreach (ListItem li4 in this.ChkDesignationList.Items)
            {
                qry4 = qry4 + li4.Value + ",";
               
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";
        }


        try
        {




            strBranch = "";
            // Only a missing Branch_per is written back to the session. An empty one becomes "0"
            // only locally.
            if (Session["Branch_per"] != null)
            {
                strBranch = Session["Branch_per"].ToString();
                if (strBranch.Length > 0)
                {
                }
                else
                {
                    strBranch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";


            }

            DataTable dS;

            // The branch limit is passed as the @per parameter and matched against the items
            // dbo.SplitString returns for it. The company, branch, department and designation
            // fragments are appended as text, and all of them must hold.
            dS = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6    and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", strBranch));
            if (dS.Rows.Count > 0)
            {
                this.chkemployeelist.DataSource = dS;
                this.chkemployeelist.DataTextField = dS.Columns[1].ToString();
                this.chkemployeelist.DataValueField = dS.Columns[0].ToString();
                this.chkemployeelist.DataBind();
            }
            else
            {
                // When nothing matches, the list is cleared explicitly, so earlier employees do
                // not stay on screen.
                this.chkemployeelist.Items.Clear();
                this.chkemployeelist.DataBind();
            }
        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// Rebuilds chkemployeelist from the company, branch and department filters. qry4 is emptied so
    /// any designation filter left from fillemployeeDesig does not carry over. cmdShowReport_Click
    /// relies on this method to list "all" employees before saving.
    /// </summary>
    private void fillemployee()
    {
        string strBranch;
        qry1 = "";
        qry2 = "";
        qry3 = "";

        if (this.FewCompany.Checked)
        {

            qry1 = "And companyid in(";
            foreach (ListItem li4 in this.chkcompanylist.Items)
            {
                if (li4.Selected)
                {
                    qry1 = qry1 + li4.Value + ",";

                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";


        }
        else
        {

            qry1 = "And companyid in(";
            foreach (ListItem li4 in this.chkcompanylist.Items)
            {
                qry1 = qry1 + li4.Value + ",";

            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";
        }

        if (this.Allshift1.Checked)
        {

            qry2 = "and BranchID in(";
            foreach (ListItem li4 in this.Chkshiftlist.Items)
            {
                if (li4.Selected)
                {
                    qry2 = qry2 + li4.Value + ",";

                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }
        else
        {

            qry2 = "and BranchID in(";
            foreach (ListItem li4 in this.Chkshiftlist.Items)
            {
                qry2 = qry2 + li4.Value + ",";

            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";
        }

        if (this.optfewDesignation.Checked)
        {



            qry3 = "and deptid in(";
            foreach (ListItem li4 in this.chkdepartmentlist.Items)
            {
                if (li4.Selected)
                {
                    qry3 = qry3 + li4.Value + ",";

                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";

        }
        else
        {

            qry3 = "and deptid in(";
            foreach (ListItem li4 in this.chkdepartmentlist.Items)
            {
                qry3 = qry3 + li4.Value + ",";

            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";
        }
        // Clearing qry4 here also matters because it is appended to the query below.
        qry4 = "";

        try
        {




            strBranch = "";
            if (Session["Branch_per"] != null)
            {
                strBranch = Session["Branch_per"].ToString();
                if (strBranch.Length > 0)
                {
                }
                else
                {
                    strBranch = "0";
                }
            }
            else
            {
                Session["Branch_per"] = "0";


            }

            DataTable dS;

            dS = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<6    and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) " + qry1 + qry2 + qry3 + qry4 + " Order By Empname", new SqlParameter("@per", strBranch));
            if (dS.Rows.Count > 0)
            {
                this.chkemployeelist.DataSource = dS;
                this.chkemployeelist.DataTextField = dS.Columns[1].ToString();
                this.chkemployeelist.DataValueField = dS.Columns[0].ToString();
                this.chkemployeelist.DataBind();
            }
            else
            {
                this.chkemployeelist.Items.Clear();
                this.chkemployeelist.DataBind();
            }
        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// When Allshift1 is on, lists only the departments that have employees in the selected
    /// branches. Otherwise it lists every department from the business layer.
    /// </summary>
    private void Filldepartment()
    {
        string strqry1 = "";
        if (this.Allshift1.Checked)
        {
            qry1 = "BranchID in(";
            foreach (ListItem li in Chkshiftlist.Items)
            {
                if (li.Selected)
                {
                    // strqry1 gathers only the values. The qry1 prefix assigned just above is not
                    // part of the query below.
                    strqry1 = strqry1 + li.Value + ",";
                }
            }
            // With one branch 5 selected, strqry1 goes from "5," to "5)". In the query this gives
            // "BranchId in (5)) order by", and the second ")" closes the outer "DeptId in(". With
            // no branch selected, "NULL)" gives an empty list.
            if (strqry1.Length > 1)
            {
                strqry1 = strqry1.Remove(strqry1.Length - 1);
                strqry1 = strqry1 + ")";
            }
            else
            {
                strqry1 = "NULL)";
            }


            try
            {
                DataTable dS = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + strqry1 + ") order by dept_name");
                this.chkdepartmentlist.DataSource = dS;
                this.chkdepartmentlist.DataTextField = dS.Columns[1].ToString();
                this.chkdepartmentlist.DataValueField = dS.Columns[0].ToString();
                this.chkdepartmentlist.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        else
        {
            DataTable dS1 = TelreVo.BusinessObject.SelectMst_DepartmentList();
            this.chkdepartmentlist.DataSource = dS1;
            this.chkdepartmentlist.DataTextField = dS1.Columns[1].ToString();
            this.chkdepartmentlist.DataValueField = dS1.Columns[0].ToString();
            this.chkdepartmentlist.DataBind();
        }
    }

   
    /// <summary>
    /// Selects every company, then rebinds the branch list with all permitted branches ordered by
    /// CompanyID. The rebound branch items start unselected.
    /// </summary>
    protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e)
    {
        if (this.SelectAllCommany.Checked)
        {
            foreach (ListItem li in this.chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }

        if (this.SelectAllCommany.Checked)
        {
            // Branch_per is passed as a parameter. Convert.ToString turns a missing session value
            // into an empty string instead of throwing.
            DataTable dS = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
            this.Chkshiftlist.DataSource = dS;
            this.Chkshiftlist.DataTextField = dS.Columns[1].ToString();
            this.Chkshiftlist.DataValueField = dS.Columns[0].ToString();
            this.Chkshiftlist.DataBind();
        }
    }
    /// <summary>
    /// The order matters: branches are rebuilt first, and then departments and employees are built
    /// from the branch list fillBranch just produced.
    /// </summary>
    protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.fillBranch();
        this.Filldepartment();
        this.fillemployee();
    }
    /// <summary>
    /// Selects all branches before rebuilding departments and employees, so those two methods see
    /// every branch as selected.
    /// </summary>
    protected void Allshift_CheckedChanged(object sender, EventArgs e)
    {
        if (this.Allshift.Checked)
        {
            foreach (ListItem li in this.Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }


        this.Filldepartment();
        this.fillemployee();
	
    }
    /// <summary>
    /// Only the employee list is refreshed. The department list keeps its current contents.
    /// </summary>
    protected void Allshift1_CheckedChanged(object sender, EventArgs e)
    {
        this.fillemployee();
    }
    protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e)
    {

        this.Filldepartment();
        this.fillemployee();
    }
    protected void AllDesignation_CheckedChanged(object sender, EventArgs e)
    {

       


    }
    protected void optfewdept_CheckedChanged(object sender, EventArgs e)
    {

    }


    /// <summary>
    /// Department changes use the designation-aware rebuild, so the designation filter stays
    /// applied.
    /// </summary>
    protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e)
    {


     
        this.fillemployeeDesig();
    }
    /// <summary>
    /// Only marks the designation items as selected; no list is rebuilt.
    /// </summary>
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {

        if (this.RadioButton1.Checked)
        {



            foreach (ListItem li in this.ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }

       

    }
    /// <summary>
    /// Selects the current employees and disables the list, or enables it for "few". Then
    /// fillemployee rebinds the list, so the new items replace the ones just selected.
    /// </summary>
    protected void optAllemployee_CheckedChanged(object sender, EventArgs e)
    {
        if (this.optAllemployee.Checked)
        {
            foreach (ListItem li in this.chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
     

        if (this.optFewEmployee.Checked)
        {
            this.chkemployeelist.Enabled = true;

        }
        if (this.optAllemployee.Checked)
        {
            this.chkemployeelist.Enabled = false;

        }


        this.fillemployee();

    }
    protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e)
    {

       
        this.fillemployeeDesig();
    }
    /// <summary>
    /// Only enables the list. Disabling is left to optAllemployee_CheckedChanged.
    /// </summary>
    protected void optFewEmployee_CheckedChanged(object sender, EventArgs e)
    {
        if (this.optFewEmployee.Checked)
        {
            this.chkemployeelist.Enabled = true;
        }
    }
    protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void OptLeaveBalance_CheckedChanged(object sender, EventArgs e)
    {


    }
    /// <summary>
    /// CheckBox1 to CheckBox5 select or clear every item of the company, branch, department,
    /// designation and employee lists respectively. They never rebuild the lists below.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        if (this.CheckBox1.Checked)
        {
            foreach (ListItem li in this.chkcompanylist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in this.chkcompanylist.Items)
            {
                li.Selected = false;

            }
        }
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        if (this.CheckBox2.Checked)
        {
            foreach (ListItem li in this.Chkshiftlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in this.Chkshiftlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void CheckBox3_CheckedChanged(object sender, EventArgs e)
    {
        if (this.CheckBox3.Checked)
        {
            foreach (ListItem li in this.chkdepartmentlist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in this.chkdepartmentlist.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void CheckBox4_CheckedChanged(object sender, EventArgs e)
    {
        if (this.CheckBox4.Checked)
        {
            foreach (ListItem li in this.ChkDesignationList.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in this.ChkDesignationList.Items)
            {
                li.Selected = false;
            }
        }

    }
    protected void CheckBox5_CheckedChanged(object sender, EventArgs e)
    {
        if (this.CheckBox5.Checked)
        {
            foreach (ListItem li in this.chkemployeelist.Items)
            {
                li.Selected = true;
            }
        }
        else
        {
            foreach (ListItem li in this.chkemployeelist.Items)
            {
                li.Selected = false;
            }
        }
    }
    protected void FewCompany_CheckedChanged(object sender, EventArgs e)
    {
    }


    /// <summary>
    /// Saves the auto-shift settings. It collects employee IDs as a pipe-delimited string, for
    /// example "12|15|", hands them to InsertEmpId, and then updates every employee listed in
    /// dbo.temp_empid. Any exception in the outer block is swallowed without a message.
    /// </summary>
    protected void cmdShowReport_Click(object sender, EventArgs e)
    {

        try
        {


             qry4 = "";

                
                // These checks only register an alert when nothing is selected; execution
                // continues either way. qry1 is reused for the department check and overwritten by
                // it.
                if (this.FewCompany.Checked)
                {
                    qry1 = "";
                    foreach (ListItem li4 in this.chkcompanylist.Items)
                    {
                        if (li4.Selected)
                        {
                            qry1 = qry1 + li4.Value + "|";

                        }
                    }

                    if (qry1.Trim().Equals(""))
                    {
                        string message = "<script> alert('Message: Please select company name')</script>";
                        this.Page.RegisterStartupScript("vv", message);
                    }
                }

                if (this.optfewDesignation.Checked)
                {
                    qry1 = "";
                    foreach (ListItem li4 in this.chkdepartmentlist.Items)
                    {
                        if (li4.Selected)
                        {
                            qry1 = qry1 + li4.Value + "|";

                        }
                    }
                    if (qry1.Trim().Equals(""))
                    {
                        string message = "<script> alert('Message: Please select department name')</script>";
                        this.Page.RegisterStartupScript("vv", message);
                    }
                }

                // In "few" mode only the ticked employees are taken. Otherwise the list is rebuilt
                // from the current filters and every item in it is taken.
                if (this.optFewEmployee.Checked)
                {
                    qry4 = "";

                    foreach (ListItem li in this.chkemployeelist.Items)
                    {
                        if (li.Selected)
                        {
                            qry4 = qry4 + li.Value + "|";
                        }
                    }

                    if (qry4.Trim().Equals(""))
                    {
                        string message = "<script> alert('Message: Please select employee name')</script>";
                        this.Page.RegisterStartupScript("vv", message);
                    }

                }
                else
                {
                    this.fillemployee();
                    qry4 = "";
                    foreach (ListItem li in this.chkemployeelist.Items)
                    {
                        qry4 = qry4 + li.Value + "|";

                    }


                }



            // Employee-type users always save only their own empid, whatever is selected on the
            // page.
            if (Session["utype"].ToString() == "emp")
            {

                qry4 = Session["empid"].ToString() + "|";
                TelreVo.BusinessObject.InsertEmpId(qry4);
            }
            else
            {


                TelreVo.BusinessObject.InsertEmpId(qry4);


                // The trailing pipe is removed only after InsertEmpId has received the full
                // string.
                if (qry4.Length > 1)
                {
                    qry4 = qry4.Remove(qry4.Length - 1);

                }
            }
	
            DataTable dsSelect;

   
            
                string ss = "";
                // ss becomes the selected shift values joined by commas, for example "2,5". When
                // auto shift is off, ss stays empty and Auto_Shifts is cleared. If auto shift is
                // on but no shift is selected, Remove on the empty string throws, the outer catch
                // absorbs it, and nothing is updated.
                if (this.ChkAutoshift.Checked == true)
                {
                    for(int i=0; i<this.ChkAutoshift1.Items.Count; i++)
                    {
                        if(this.ChkAutoshift1.Items[i].Selected == true)
                        {
                            ss = ss + this.ChkAutoshift1.Items[i].Value + ',';
                        }
                    }
                    ss = ss.Remove(ss.Length - 1, 1);
                }

                // The rows read back from dbo.temp_empid decide which employees are updated, not
                // the page's own ID string.
                dsSelect = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from dbo.temp_empid");
                if (dsSelect.Rows.Count > 0)
                {
                    for (int i = 0; i <= dsSelect.Rows.Count - 1; i++)
                    {
                        double empid = double.Parse(dsSelect.Rows[i]["Empid"].ToString());

                        // Each update has its own catch, so one failing row does not stop the
                        // rest. IsAutoShift is stored as the text of the boolean, "True" or
                        // "False".
                        try
                        {
                            Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Update Dbo.Mst_Employee  Set IsAutoShift='" + this.ChkAutoshift.Checked + "',Auto_Shifts='" + ss + "' WHere Empid=" + empid);
                             

                        }
                        catch (Exception ex)
                        {
                        }

                    }
                    // The completion alert appears only when dbo.temp_empid returned rows, even if
                    // some of the updates failed.
                    string message = "<script> alert('Message: Shift Process Done !!!! :')</script>";
                    this.Page.RegisterStartupScript("vv", message);
                }
            


        }
        catch (Exception ex)
        {
        }


      
    }
    protected void btnClose_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Turning auto shift on enables the shift list and selects every shift; turning it off
    /// disables and clears it. This decides what ss holds at save time.
    /// </summary>
    protected void ChkAutoshift_CheckedChanged(object sender, EventArgs e)
    {
        if (this.ChkAutoshift.Checked)
        {
            this.ChkAutoshift1.Enabled = true;

            foreach (ListItem li in this.ChkAutoshift1.Items)
            {
                li.Selected = true;
            }

        }
        else
        {
            this.ChkAutoshift1.Enabled = false;


            foreach (ListItem li in this.ChkAutoshift1.Items)
            {
                li.Selected = false;
            }
        }

    }
}
