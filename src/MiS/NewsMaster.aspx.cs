/*
 * Runs a page where a user picks employees through linked company, branch, department and
 * designation check lists, then saves one news text for each picked employee. The first request
 * checks the user's right, sets labels for the session language, and binds each list from tables
 * limited by the company and branch id lists held in session. Later selection changes post back
 * and rebuild the lists in the order branch, department, employee, with each step reading the
 * ticks of the list before it. The qry1 to qry4 fields carry SQL filter fragments from the code
 * that builds them to the query that uses them. Saving sends the chosen ids to a temp table and
 * replaces each employee's news row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiS {

    public partial class NewsMaster : System.Web.UI.Page {

        public TimeSpan totaltime;
        public TimeSpan totaltime1;
        /// <summary>
        /// SQL filter fragments such as "and BranchID in(4,9)", or empty when that filter does not
        /// apply. They are plain fields of the page object, so they start over on each request and
        /// are not kept in view state.
        /// </summary>
        public string qry1;
        public string qry2;
        public string qry3;
        /// <summary>
        /// qry4 changes role by method: an always-true condition in Page_Load, the designation
        /// filter in fillemployeeDesig, and a pipe-separated id list in cmdShowReport_Click.
        /// </summary>
        public string qry4 = "";

        /// <summary>
        /// Reads the user's comma-separated right list and redirects to welcome.aspx unless right
        /// 53 is in it. The user id "emp" uses a fixed list instead of a Mst_user row. With no uid
        /// in session it returns without redirecting, which leaves Page_Load to send the user to
        /// Default.aspx. Any exception counts as not allowed.
        /// </summary>
        private void CheckRights() {
            DataTable userTable;
            string permissions = "";
            bool allowed = false;
            if (Session["uid"] == null) {
                return;
            }
            try {
                if (Session["uid"].ToString() != "emp") {
                    userTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
                    // Rows[0] throws when no user row matches, and the catch below turns that into
                    // a denied result.
                    permissions = userTable.Rows[0]["per"].ToString();
                } else {
                    permissions = "21,42,43,52,27";
                }
                string token = "";
                int rightId = 53;
                // Splits the list by hand: characters build up in token, and a token is tested
                // only when a comma follows it. For "27,53,9," the tokens 27, 53 and 9 are tested
                // and 53 matches. For "27,53" only 27 is tested, because no comma closes 53.
                foreach (char ch in permissions) {
                    if (ch.ToString() == ",") {
                        int id;
                        if (int.TryParse(token, out id) && rightId == id) {
                            allowed = true;
                        }
                        token = "";
                    } else {
                        // Trimming each character drops spaces, so " 53 ," still yields the token
                        // 53.
                        token += ch.ToString().Trim();
                    }
                }
            } catch (Exception) {
                allowed = false;
            }
            // Response.Redirect with one argument ends the request, so the rest of Page_Load does
            // not run for a denied user.
            if (!allowed) {
                Response.Redirect("welcome.aspx");
            }
        }

        /// <summary>
        /// For each checked "all" radio, ticks every item of the list that radio governs. The
        /// pairing follows the code, not the names: Allshift governs the branch list Chkshiftlist,
        /// AllDesignation the department list, and RadioButton1 the designation list.
        /// </summary>
        private void checkall() {
            if (SelectAllCommany.Checked) {
                foreach (ListItem item in chkcompanylist.Items) {
                    item.Selected = true;
                }
            }
            if (Allshift.Checked) {
                foreach (ListItem item in Chkshiftlist.Items) {
                    item.Selected = true;
                }
            }
            if (AllDesignation.Checked) {
                foreach (ListItem item in chkdepartmentlist.Items) {
                    item.Selected = true;
                }
            }
            if (RadioButton1.Checked) {
                foreach (ListItem item in ChkDesignationList.Items) {
                    item.Selected = true;
                }
            }
            if (optAllemployee.Checked) {
                foreach (ListItem item in chkemployeelist.Items) {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Setup runs on the first request only: layout class, labels, rights check, then the
        /// company, branch, department, designation and employee lists in that order. On postbacks
        /// the lists come from view state and the handlers below rebind them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Title = "Admin->News Master";
            if (!IsPostBack) {
                // A menutype of "H" selects the container-fluid class for the wrapper; any other
                // value selects container.
                if (Database.menutype == "H") {
                    newsmaster12.Attributes.Add("class", "container-fluid");
                } else {
                    newsmaster12.Attributes.Add("class", "container");
                }

                // Label texts are chosen by the session language. A value outside these five
                // leaves the texts set in the markup.
                if (Session["language"] == "English") {
                    lblSendNewstoEmployee.Text = "Send News to Employee";
                    lblNews.Text = "News";
                    Label1.Text = "Selection By";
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
                } else if (Session["language"] == "Thai") {
                    lblSendNewstoEmployee.Text = "ส่งข่าวสารให้กับพนักงาน";
                    lblNews.Text = "ข่าว";
                    Label1.Text = "เลือกตาม";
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
                } else if (Session["language"] == "Persian") {
                    lblSendNewstoEmployee.Text = "ارسال خبر به کارمند";
                    lblNews.Text = "اخبار";
                    Label1.Text = "انتخاب توسط";
                    lblcompanySelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                    lblbranchSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                    lbldeptSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                    lblDesignationSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                    lblemployeeSelectAllDeSelectAll.Text = "انتخاب/عدم انتخاب همه";
                    lblAllCompany.Text = "کل شرکت ";
                    lblAllemployee.Text = "کل کارکنان";
                    lblFewCompany.Text = "محدود";
                    lblAllBranch.Text = "کلیه شعب";
                    lblFewBranch.Text = "چند شعبه";
                    lblAllDepartment.Text = "تمام واحدها";
                    lblFewDepartment.Text = "چند واحد";
                    lblAllDesignation.Text = "تمام مشاغل";
                    lblFewDesignation.Text = "چند شغل";
                    lblFewEmployee.Text = "چند کارمند";
                    cmdShowReport.Text = "صرفه جویی";
                    btnClose.Text = "نزدیک";
                } else if (Session["language"] == "Arabic") {
                    lblSendNewstoEmployee.Text = "ارسال الاخبار لجميع الموظفين";
                    lblNews.Text = "أخبار";
                    Label1.Text = "الاختيار وفقا ل";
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
                    btnClose.Text = "اغلق/اغلاق";
                } else if (Session["language"] == "Turkish") {
                    lblSendNewstoEmployee.Text = "haber gönder çalışana";
                    lblNews.Text = "Haber";
                    Label1.Text = "seçim Tarafından";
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

                totaltime = TimeSpan.Parse("00:00:00");
                totaltime1 = TimeSpan.Parse("00:00:00");
                Aspose.Excel.License license = new Aspose.Excel.License();
                license.SetLicense((System.IO.Stream)null);
                // CheckRights runs before the null uid test because it returns quietly when uid is
                // missing. The test below then redirects to Default.aspx.
                CheckRights();
                if (Session["uid"] == null) {
                    Response.Redirect("Default.aspx");
                    return;
                }

                string companyPer = "";
                // Company_per is a comma-separated id list placed inside IN( ). When it is empty,
                // the company list stays unbound. If the session entry is missing, ToString
                // throws.
                if (Session["Company_per"].ToString().Length > 0) {
                    companyPer = Session["Company_per"].ToString();
                    DataTable companyTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + companyPer + ")  order By CompanyId ");
                    chkcompanylist.DataSource = companyTable;
                    // Column 1 gives the shown text and column 0 the item value, so the select
                    // must keep the id first and the name second. The other lists below follow the
                    // same rule.
                    chkcompanylist.DataTextField = companyTable.Columns[1].ToString();
                    chkcompanylist.DataValueField = companyTable.Columns[0].ToString();
                    chkcompanylist.DataBind();
                }

                string branchPer = "";
                // An absent or empty branch permission becomes "0". That gives "in(0)", so the
                // query stays valid and matches only a branch whose id is 0.
                if (Session["Branch_per"] != null) {
                    branchPer = Session["Branch_per"].ToString();
                    if (branchPer.Length == 0) {
                        branchPer = "0";
                    }
                } else {
                    Session["Branch_per"] = "0";
                    branchPer = "0";
                }

                string branchQuery = "Select  BranchId,Branch_name from   dbo.Mst_Branch where BranchId in(" + branchPer + ") Order By  Branch_Name ";
                DataTable branchTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), branchQuery);
                Chkshiftlist.DataSource = branchTable;
                Chkshiftlist.DataTextField = branchTable.Columns[1].ToString();
                Chkshiftlist.DataValueField = branchTable.Columns[0].ToString();
                Chkshiftlist.DataBind();

                // Lists only departments that have at least one employee in a permitted branch.
                DataTable departmentTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in(" + branchPer + ")) order by Dept_Name");
                chkdepartmentlist.DataSource = departmentTable;
                chkdepartmentlist.DataTextField = departmentTable.Columns[1].ToString();
                chkdepartmentlist.DataValueField = departmentTable.Columns[0].ToString();
                chkdepartmentlist.DataBind();

                // Designations are not limited by permissions; every row of mst_designation is
                // listed.
                DataTable designationTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct * from dbo.mst_designation  order by Desig_name");
                ChkDesignationList.DataSource = designationTable;
                ChkDesignationList.DataTextField = designationTable.Columns[1].ToString();
                ChkDesignationList.DataValueField = designationTable.Columns[0].ToString();
                ChkDesignationList.DataBind();

                qry1 = "";
                qry2 = "";
                qry3 = "";
                if (optFewEmployee.Checked) {
                    chkemployeelist.Enabled = true;
                }
                if (optAllemployee.Checked) {
                    chkemployeelist.Enabled = false;
                }

                // Builds "companyid in(...)" from the ticked companies. With 3 and 7 ticked it
                // becomes "companyid in(3,7)". With none ticked there is no trailing comma to
                // remove, so NULL is appended, giving "companyid in(NULL)", which SQL matches to
                // no row.
                if (FewCompany.Checked) {
                    qry1 = "companyid in(";
                    foreach (ListItem item in chkcompanylist.Items) {
                        if (item.Selected) {
                            qry1 = qry1 + item.Value + ",";
                        }
                    }
                    qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                    qry1 = qry1 + ")";
                } else {
                    qry1 = "";
                }

                // Allshift1 acts as the "few branches" radio: the branch filter is built only when
                // it is checked.
                if (Allshift1.Checked) {
                    qry2 = "and BranchID in(";
                    foreach (ListItem item in Chkshiftlist.Items) {
                        if (item.Selected) {
                            qry2 = qry2 + item.Value + ",";
                        }
                    }
                    qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
                    qry2 = qry2 + ")";
                } else {
                    qry2 = "";
                }

                // optfewDesignation controls the department filter, not a designation filter.
                if (optfewDesignation.Checked) {
                    qry3 = "and deptid in(";
                    foreach (ListItem item in chkdepartmentlist.Items) {
                        if (item.Selected) {
                            qry3 = qry3 + item.Value + ",";
                        }
                    }
                    qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
                    qry3 = qry3 + ")";
                } else {
                    qry3 = "";
                }

                qry4 = "";
                // When no filter applies, qry4 supplies an always-true condition. The "and " left
                // at the end of the fixed where clause then still has a right-hand side.
                if (qry1.Length == 0 && qry2.Length == 0 && qry3.Length == 0) {
                    qry4 = "empid=empid ";
                }

                try {
                    if (Session["Branch_per"] != null) {
                        branchPer = Session["Branch_per"].ToString();
                        if (branchPer.Length == 0) {
                            branchPer = "0";
                        }
                    } else {
                        Session["Branch_per"] = "0";
                    }
                    // Only active employees in the permitted branches are listed. The ordering
                    // uses the lowercased name followed by the code in brackets. Any failure is
                    // swallowed and leaves the employee list unbound.
                    string employeeQuery = "Select empid,LOWER(empname) +'('+Empcode +')'   as Empname  from dbo.mst_employee where active=1  and len(ReginDate)<1 and branchid in("
                        + branchPer + ") and " + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
                    DataTable employeeTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), employeeQuery);
                    chkemployeelist.DataSource = employeeTable;
                    chkemployeelist.DataTextField = employeeTable.Columns[1].ToString();
                    chkemployeelist.DataValueField = employeeTable.Columns[0].ToString();
                    chkemployeelist.DataBind();
                } catch (Exception) {
                }
            }
        }

        protected void txtdate_TextChanged(object sender, EventArgs e) {
        }

        protected void txttodate_TextChanged(object sender, EventArgs e) {
        }

        protected void btnClose_Click(object sender, EventArgs e) {
            Response.Redirect("welcome.aspx");
        }

        protected void TeaBreak_CheckedChanged(object sender, EventArgs e) {
        }

        protected void chkcompany_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Refills the employee list from the current company, branch and department ticks.
        /// </summary>
        protected void Allshift0_CheckedChanged(object sender, EventArgs e) {
            fillemployee();
        }

        protected void optFewEmployee_CheckedChanged(object sender, EventArgs e) {
            if (optFewEmployee.Checked) {
                chkemployeelist.Enabled = true;
            }
        }

        /// <summary>
        /// Ticks every employee, then sets whether the list is enabled from the two radios before
        /// refilling it. optFewEmployee enables the list and optAllemployee disables it.
        /// </summary>
        protected void optAllemployee_CheckedChanged(object sender, EventArgs e) {
            if (optAllemployee.Checked) {
                foreach (ListItem item in chkemployeelist.Items) {
                    item.Selected = true;
                }
            }
            if (optFewEmployee.Checked) {
                chkemployeelist.Enabled = true;
            }
            if (optAllemployee.Checked) {
                chkemployeelist.Enabled = false;
            }
            fillemployee();
        }

        private void fillemployeeDesig() {
            qry1 = "";
            qry2 = "";
            qry3 = "";
            qry4 = "";

            qry1 = " And companyid in(";
            foreach (ListItem item in chkcompanylist.Items) {
                if (!FewCompany.Checked || item.Selected) {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items) {
                if (!Allshift1.Checked || item.Selected) {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";

            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items) {
                if (!optfewDesignation.Checked || item.Selected) {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";

            qry4 = "and DesigID in(";
            foreach (ListItem item in ChkDesignationList.Items) {
                // Designation filtering follows optFewEmployee0. When it is checked and no
                // designation is ticked, the clause becomes "DesigID in(NULL)" and no employee
                // matches.
                if (!optFewEmployee0.Checked || item.Selected) {
                    qry4 = qry4 + item.Value + ",";
                }
            }
            qry4 = qry4.EndsWith(",") ? qry4.Remove(qry4.Length - 1) : qry4 + "NULL";
            qry4 = qry4 + ")";

            try {
                string branchPer = "";
                if (Session["Branch_per"] != null) {
                    branchPer = Session["Branch_per"].ToString();
                    if (branchPer.Length == 0) {
                        branchPer = "0";
                    }
                } else {
                    Session["Branch_per"] = "0";
                }
                string query = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) "
                    + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
                DataTable employeeTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query, new System.Data.SqlClient.SqlParameter("@per", branchPer));
                // An empty result clears the list rather than binding to it, so employees from an
                // earlier selection are not left on screen.
                if (employeeTable.Rows.Count > 0) {
                    chkemployeelist.DataSource = employeeTable;
                    chkemployeelist.DataTextField = employeeTable.Columns[1].ToString();
                    chkemployeelist.DataValueField = employeeTable.Columns[0].ToString();
                    chkemployeelist.DataBind();
                } else {
                    chkemployeelist.Items.Clear();
                    chkemployeelist.DataBind();
                }
            } catch (Exception) {
                chkemployeelist.Items.Clear();
            }
        }

        /// <summary>
        /// Same steps as fillemployeeDesig but without a designation filter. qry4 is emptied, so
        /// only the company, branch and department lists narrow the employees.
        /// </summary>
        private void fillemployee() {
            qry1 = "";
            qry2 = "";
            qry3 = "";

            qry1 = "And companyid in(";
            foreach (ListItem item in chkcompanylist.Items) {
                if (!FewCompany.Checked || item.Selected) {
                    qry1 = qry1 + item.Value + ",";
                }
            }
            qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
            qry1 = qry1 + ")";

            qry2 = "and BranchID in(";
            foreach (ListItem item in Chkshiftlist.Items) {
                if (!Allshift1.Checked || item.Selected) {
                    qry2 = qry2 + item.Value + ",";
                }
            }
            qry2 = qry2.EndsWith(",") ? qry2.Remove(qry2.Length - 1) : qry2 + "NULL";
            qry2 = qry2 + ")";

            qry3 = "and deptid in(";
            foreach (ListItem item in chkdepartmentlist.Items) {
                if (!optfewDesignation.Checked || item.Selected) {
                    qry3 = qry3 + item.Value + ",";
                }
            }
            qry3 = qry3.EndsWith(",") ? qry3.Remove(qry3.Length - 1) : qry3 + "NULL";
            qry3 = qry3 + ")";

            qry4 = "";

            try {
                string branchPer = "";
                if (Session["Branch_per"] != null) {
                    branchPer = Session["Branch_per"].ToString();
                    if (branchPer.Length == 0) {
                        branchPer = "0";
                    }
                } else {
                    Session["Branch_per"] = "0";
                }
                string query = "Select Distinct empid,LOWER(empname) +'('+Empcode +')'   as Empname   from dbo.mst_employee where active=1  and len(ReginDate)<8 and Active=1   and branchid in (select Item from dbo.SplitString(@per, ',')) "
                    + qry1 + qry2 + qry3 + qry4 + " Order By Empname";
                DataTable employeeTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query, new System.Data.SqlClient.SqlParameter("@per", branchPer));
                if (employeeTable.Rows.Count > 0) {
                    chkemployeelist.DataSource = employeeTable;
                    chkemployeelist.DataTextField = employeeTable.Columns[1].ToString();
                    chkemployeelist.DataValueField = employeeTable.Columns[0].ToString();
                    chkemployeelist.DataBind();
                } else {
                    chkemployeelist.Items.Clear();
                    chkemployeelist.DataBind();
                }
            } catch (Exception) {
                chkemployeelist.Items.Clear();
            }
        }

        protected void chkdepartmentlist_SelectedIndexChanged(object sender, EventArgs e) {
            fillemployee();
        }

        /// <summary>
        /// With FewCompany checked, rebinds the branch list to the branches of the ticked
        /// companies, using a filter such as "(CompanyID in(3,7))". A failure leaves the branch
        /// list as it was. Otherwise branches are left alone and the department list is reloaded
        /// from TelreVo.BusinessObject.SelectMst_DepartmentList.
        /// </summary>
        private void fillBranch() {
            if (FewCompany.Checked) {
                qry1 = "CompanyID in(";
                foreach (ListItem item in chkcompanylist.Items) {
                    if (item.Selected) {
                        qry1 = qry1 + item.Value + ",";
                    }
                }
                qry1 = qry1.EndsWith(",") ? qry1.Remove(qry1.Length - 1) : qry1 + "NULL";
                qry1 = qry1 + ")";
                try {
                    // Select * relies on Mst_Branch having its id as column 0 and its name as
                    // column 1.
                    DataTable branchTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch Where  (" + qry1 + ") Order by  Branch_Name");
                    Chkshiftlist.DataSource = branchTable;
                    Chkshiftlist.DataTextField = branchTable.Columns[1].ToString();
                    Chkshiftlist.DataValueField = branchTable.Columns[0].ToString();
                    Chkshiftlist.DataBind();
                } catch (Exception) {
                }
            } else {
                DataTable departmentTable = TelreVo.BusinessObject.SelectMst_DepartmentList();
                chkdepartmentlist.DataSource = departmentTable;
                chkdepartmentlist.DataTextField = departmentTable.Columns[1].ToString();
                chkdepartmentlist.DataValueField = departmentTable.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
        }

        /// <summary>
        /// Order matters. Branches are rebuilt first, then departments are taken from the ticked
        /// branches, and employees are taken from all three lists. Each step therefore sees the
        /// list the previous one produced.
        /// </summary>
        protected void chkcompanylist_SelectedIndexChanged(object sender, EventArgs e) {
            fillBranch();
            Filldepartment();
            fillemployee();
        }

        /// <summary>
        /// With Allshift1 checked, rebinds departments to those that have an employee in the ticked
        /// branches. Otherwise it loads the full department list from the business object.
        /// </summary>
        private void Filldepartment() {
            string branchIds = "";
            if (Allshift1.Checked) {
                qry1 = "BranchID in(";
                foreach (ListItem item in Chkshiftlist.Items) {
                    if (item.Selected) {
                        branchIds = branchIds + item.Value + ",";
                    }
                }
                // The closing parenthesis is added to branchIds itself. Together with the one in
                // the query text, it closes both the inner IN and the sub-select: ticked branches
                // 4 and 9 give "BranchId in (4,9)) order by dept_name". With nothing ticked,
                // branchIds stays empty, the SQL does not parse, and the catch leaves the
                // department list unchanged.
                if (branchIds.Length > 1) {
                    branchIds = branchIds.Remove(branchIds.Length - 1);
                    branchIds = branchIds + ")";
                }
                try {
                    DataTable departmentTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Department Where DeptId in(Select DeptId  from Mst_Employee  WHere BranchId in (" + branchIds + ") order by dept_name");
                    chkdepartmentlist.DataSource = departmentTable;
                    chkdepartmentlist.DataTextField = departmentTable.Columns[1].ToString();
                    chkdepartmentlist.DataValueField = departmentTable.Columns[0].ToString();
                    chkdepartmentlist.DataBind();
                } catch (Exception) {
                }
            } else {
                DataTable departmentTable = TelreVo.BusinessObject.SelectMst_DepartmentList();
                chkdepartmentlist.DataSource = departmentTable;
                chkdepartmentlist.DataTextField = departmentTable.Columns[1].ToString();
                chkdepartmentlist.DataValueField = departmentTable.Columns[0].ToString();
                chkdepartmentlist.DataBind();
            }
        }

        protected void optfewdept_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// A branch change rebuilds departments from the new branch ticks, then refills employees.
        /// </summary>
        protected void Chkshiftlist_SelectedIndexChanged(object sender, EventArgs e) {
            Filldepartment();
            fillemployee();
        }

        /// <summary>
        /// A designation change uses the fill that also applies the designation filter.
        /// </summary>
        protected void ChkDesignationList_SelectedIndexChanged(object sender, EventArgs e) {
            fillemployeeDesig();
        }

        protected void SelectAllCommany_CheckedChanged(object sender, EventArgs e) {
            if (SelectAllCommany.Checked) {
                foreach (ListItem item in chkcompanylist.Items) {
                    item.Selected = true;
                }
            }
            if (SelectAllCommany.Checked) {
                DataTable branchTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from Mst_Branch where BranchId in(select Item from dbo.SplitString(@per, ',')) order by CompanyID", new System.Data.SqlClient.SqlParameter("@per", Convert.ToString(Session["Branch_per"])));
                Chkshiftlist.DataSource = branchTable;
                Chkshiftlist.DataTextField = branchTable.Columns[1].ToString();
                Chkshiftlist.DataValueField = branchTable.Columns[0].ToString();
                Chkshiftlist.DataBind();
            }
            fillBranch();
            Filldepartment();
            fillemployee();
        }

        protected void chkemployeelist_SelectedIndexChanged(object sender, EventArgs e) {
        }

        protected void Allshift_CheckedChanged(object sender, EventArgs e) {
            if (Allshift.Checked) {
                foreach (ListItem item in Chkshiftlist.Items) {
                    item.Selected = true;
                }
            }
            Filldepartment();
            fillemployee();
        }

        protected void RadioButton1_CheckedChanged(object sender, EventArgs e) {
            if (RadioButton1.Checked) {
                foreach (ListItem item in ChkDesignationList.Items) {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// CheckBox1 to CheckBox5 each tick or untick every item of one list to match their own
        /// state. They cover the company, branch, department, designation and employee lists in
        /// that order. None of them refills the lists that depend on it.
        /// </summary>
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e) {
            foreach (ListItem item in chkcompanylist.Items) {
                item.Selected = CheckBox1.Checked;
            }
        }

        protected void CheckBox2_CheckedChanged(object sender, EventArgs e) {
            foreach (ListItem item in Chkshiftlist.Items) {
                item.Selected = CheckBox2.Checked;
            }
        }

        protected void CheckBox3_CheckedChanged(object sender, EventArgs e) {
            foreach (ListItem item in chkdepartmentlist.Items) {
                item.Selected = CheckBox3.Checked;
            }
        }

        protected void CheckBox4_CheckedChanged(object sender, EventArgs e) {
            foreach (ListItem item in ChkDesignationList.Items) {
                item.Selected = CheckBox4.Checked;
            }
        }

        protected void CheckBox5_CheckedChanged(object sender, EventArgs e) {
            foreach (ListItem item in chkemployeelist.Items) {
                item.Selected = CheckBox5.Checked;
            }
        }

        protected void txtdate_TextChanged1(object sender, EventArgs e) {
        }

        /// <summary>
        /// Switching between all and few companies reruns the branch, department and employee
        /// chain.
        /// </summary>
        protected void FewCompany_CheckedChanged(object sender, EventArgs e) {
            fillBranch();
            Filldepartment();
            fillemployee();
        }

        protected void Allshift1_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Ticks every department, as checkall does for the same radio.
        /// </summary>
        protected void AllDesignation_CheckedChanged(object sender, EventArgs e) {
            if (AllDesignation.Checked) {
                foreach (ListItem item in chkdepartmentlist.Items) {
                    item.Selected = true;
                }
            }
        }

        protected void optperfomence_CheckedChanged(object sender, EventArgs e) {
        }

        protected void optattendence_CheckedChanged(object sender, EventArgs e) {
        }

        protected void optabsent_CheckedChanged(object sender, EventArgs e) {
        }

        protected void optpresent_CheckedChanged(object sender, EventArgs e) {
        }

        protected void optmispunch_CheckedChanged(object sender, EventArgs e) {
        }

        protected void DailyPunhingreport_CheckedChanged(object sender, EventArgs e) {
        }

        protected void optmanualpunch_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Collects the ids that will receive the news: every listed employee unless optFewEmployee
        /// is checked, in which case only ticked ones. Ids are joined with a trailing pipe, for
        /// example "12|15|", and handed to TelreVo.BusinessObject.InsertEmpId. The ids are then
        /// read back from Temp_EmpId.
        /// </summary>
        protected void cmdShowReport_Click(object sender, EventArgs e) {
            qry4 = "";
            foreach (ListItem item in chkemployeelist.Items) {
                if (!optFewEmployee.Checked || item.Selected) {
                    qry4 = qry4 + item.Value + "|";
                }
            }
            TelreVo.BusinessObject.InsertEmpId(qry4);

            DataTable empTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " select empid from Temp_EmpId ");
            // Doubling single quotes lets the text sit inside a quoted SQL literal: "it's" becomes
            // "it''s".
            string newsText = txtnews.Text.Trim().Replace("'", "''");
            for (int i = 0; i < empTable.Rows.Count; i++) {
                string empId = empTable.Rows[i]["empid"].ToString().Trim();
                // For each id, Mst_News rows whose BranchId column equals that employee id are
                // deleted before one new row is inserted. Repeated saves therefore leave one row
                // per employee written here, holding the latest text.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Delete from Mst_News where  BranchId='" + empId + "'");
                string insertQuery = "INSERT INTO Mst_News (BranchId,NewsText) VALUES ('" + empId + "','" + newsText + "')";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), insertQuery);
            }
            // The alert is registered under the key "vv" and runs in the browser when the
            // posted-back page loads.
            string script = "<script> alert('Message: News Save Successfully')</script>";
            this.Page.RegisterStartupScript("vv", script);
        }
    }
}
