/*
 * Builds the signed-in employee's dashboard: profile details and photo, leave balances for the
 * year, today's attendance, this month's present, late and absent totals, and a chart of this
 * month's late arrivals. Page_Load sets the layout class and label language, sends the user to
 * Default.aspx when Session["empid"] is missing, and then calls setProfile, FIllCount and
 * bindchart in that order. Every query takes the connection string from Session["con"] and filters
 * on Session["empid"]. Profile pictures are moved out of the database into files under
 * ~/UserPhoto, keyed by database name and employee code.
 */
using System;
using Heidarpour.WebControlUI;
using System.Data;
using System.Data.SqlClient;

public partial class EmployeeProfile : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // "H" selects the full-width container-fluid layout, and any other menutype selects
            // the fixed container.
            if (Database.menutype == "H")
            {

                abc.Attributes.Add("class", "container-fluid");
            }
            else
            {
                abc.Attributes.Add("class", "container");
            }

            //  Translation Code
            if (Session["language"] == "English")
            {
                lblProfileDetails.Text = "Profile Details";
                lblEmployeeName.Text = "Employee Name";
                lblEmployeeID.Text = "Employee ID";
                lblEmailIDPhone.Text = "Phone";
                lblDesignation.Text = "Designation";
                lblAttendanceActivities.Text = "Attendance-Activities";
                lblLeaveBalance.Text = "Leave Balance";
                lblNewsss.Text = "News";
                lblPresentofMonth.Text = "Present of Month";
                lblLateinmonth.Text = "Late in Month";
                lblAbsentofMonth.Text = "Absent of  Month";
              

            }
            else if (Session["language"] == "Thai")
            {
                lblProfileDetails.Text = "รายละเอียดโปรไฟล์";
                lblEmployeeName.Text = "ชื่อพนักงาน";
                lblEmployeeID.Text = "รหัสพนักงาน";
                lblEmailIDPhone.Text = " โทรศัพท์";
                lblDesignation.Text = "การแต่งตั้ง";
                lblAttendanceActivities.Text = "ผู้เข้าร่วมกิจกรรมการ";
                lblLeaveBalance.Text = "ออกจากยอดคงเหลือ";
                lblNewsss.Text = "ข่าว";
                lblPresentofMonth.Text = "ปัจจุบันของเดือน";
                lblLateinmonth.Text = "ปลายเดือน";
                lblAbsentofMonth.Text = "ขาดเดือน";


            }
            else if (Session["language"] == "Persian")
            {
                lblProfileDetails.Text = "جزئیات مشخصات";
                lblEmployeeName.Text = "نام کارمند";
                lblEmployeeID.Text = "شناسه کارمند";
                lblEmailIDPhone.Text = "شناسه ایمیل";
                lblDesignation.Text = "تعیین";
                lblAttendanceActivities.Text = "شرکت کنندگان";
                lblLeaveBalance.Text = "برهم زدن تعادل";
                lblNewsss.Text = "اخبار";
                lblPresentofMonth.Text = "حضور ماه";
                lblLateinmonth.Text = "ماه بعد";
                lblAbsentofMonth.Text = "بدون ماه";
            }
            else if (Session["language"] == "Arabic")
            {
                lblProfileDetails.Text = "جزئیات مشخصات";
                lblEmployeeName.Text = "اسم الموظف";
                lblEmployeeID.Text = "شناسه کارمند";
                lblEmailIDPhone.Text = "رقم الموبايل";
                lblDesignation.Text = "تكليف";
                lblAttendanceActivities.Text = "اجرائية الحضور ";
                lblLeaveBalance.Text = "رصيد الاجازات";
                lblNewsss.Text = "أخبار";
                lblPresentofMonth.Text = "عرض الشهر";
                lblLateinmonth.Text = "أواخر الشهر";
                lblAbsentofMonth.Text = "غياب الشهر";
            }
            else if (Session["language"] == "Turkish")
            {
                lblProfileDetails.Text = "profil detayları";
                lblEmployeeName.Text = "Calisan ismi";
                lblEmployeeID.Text = "Çalışan kimliği";
                lblEmailIDPhone.Text = " Telefonu";
                lblDesignation.Text = "Atama";
                lblAttendanceActivities.Text = "Seyirci-Etkinlikler";
                lblLeaveBalance.Text = "Ayrılmak Denge";
                lblNewsss.Text = "Haber";
                lblPresentofMonth.Text = "mevcut of Ay ";
                lblLateinmonth.Text = "geç in Ay ";
                lblAbsentofMonth.Text = "bulunmayan of Ay ";
            }


            // This check sits after the label setup but before any query, because every later
            // method reads Session["empid"]. The return stops those calls from running.
            if (Session["empid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            setProfile();
            FIllCount();

            bindchart();
        }
    }
    /// <summary>
    /// Function To Return DataTable For Chart Binding
    /// </summary>
    /// <param name="query">Required SQl Query  To Get Fatch Data From Database</param>
    /// <returns>returns DataTable</returns>
    private static DataTable GetData(string query)
    {
        DataTable t = new DataTable();
        SqlCommand cmd = new SqlCommand(query);
        string constr = System.Web.HttpContext.Current.Session["con"].ToString();
        SqlConnection con = new SqlConnection(constr);
        SqlDataAdapter sda = new SqlDataAdapter();
        cmd.CommandType = CommandType.Text;
        cmd.Connection = con;
        sda.SelectCommand = cmd;
        sda.Fill(t);
        return t;

    }

    /// <summary>
    /// Binding Bar Chart
    /// </summary>
    private void bindchart()
    {
        string queryt = "select     convert(char(10),dateoffice,6) as dates, dbo.convertTime(LateArrival) as late from   tran_attendance  where  LateArrival>0   and month(dateoffice)='" + DateTime.Now.Month + "' " +
                      " and year(dateoffice)='" + DateTime.Now.Year + "' and  empid=" + Session["empid"].ToString() + "  Order by     dateoffice";
        DataTable dtt = GetData(queryt);

        // The chart markup must define a series named "Categories", or this indexer throws.
        chtCategoriesProductCountBarChart.Series["Categories"].XValueMember = "dates";
        chtCategoriesProductCountBarChart.Series["Categories"].YValueMembers = "late";
        chtCategoriesProductCountBarChart.DataSource = dtt;
        chtCategoriesProductCountBarChart.DataBind();
    }

    /// <summary>
    /// Fills the profile labels, resolves the profile photo and binds the leave balance grid for
    /// the current year.
    /// </summary>
    private void setProfile()
    {
        string code = Session["empcode"].ToString();
        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select empname,Desig_name,EmailAddress,phoneno,convert(char(10),Dateofjoin,103) as Doj,EMpcode,ProfilePic,phoneno from mst_employee  e,mst_designation d  Where  e.desigid=d.desigid and empid=" + Session["empid"].ToString() + " ");
        if (dt.Rows.Count > 0)
        {
            Lblempname.Text = dt.Rows[0]["empname"].ToString();
            LblEmcode.Text = dt.Rows[0]["EMpcode"].ToString();
            lbldesig.Text = dt.Rows[0]["Desig_name"].ToString();
            Lblemail.Text = dt.Rows[0]["EmailAddress"].ToString();
            LblMob.Text = dt.Rows[0]["phoneno"].ToString();

            // A DataRow indexer returns DBNull rather than null for an empty column. In that case
            // the byte[] cast below throws, the catch swallows the error, and the code goes on to
            // the file lookup.
            if (dt.Rows[0]["ProfilePic"] != null)
            {
                try
                {
                    try
                    {
                        byte[] photo = (byte[])dt.Rows[0]["ProfilePic"];
                        System.Data.SqlClient.SqlConnectionStringBuilder cons = new System.Data.SqlClient.SqlConnectionStringBuilder(Session["con"].ToString());
                        string db1 = cons.InitialCatalog;

                        // The photo file is named after the database's Initial Catalog and the
                        // employee code. With catalog "Att" and code "E01", the path is
                        // ~/UserPhoto/Att/E01.Jpg. The folder must already exist, or WriteAllBytes
                        // throws and the column is left as it was.
                        string path = Server.MapPath("~/UserPhoto/" + "" + db1 + "" + "/" + LblEmcode.Text.Trim() + ".Jpg");

                        System.IO.File.WriteAllBytes(path, photo);    //creating image and copying from variable to physical path


                        try
                        {
                            // Once the file is written, the database copy is cleared, so the
                            // picture moves from the row to disk once and later loads read the
                            // file instead.
                            Database.ExecuteText(Session["con"].ToString(), "update mst_employee  set  ProfilePic=null where  EmpId = " + Session["empid"].ToString() + "");
                        }
                        catch(Exception ex)
                        {}
                    }
                    catch(Exception ex)
                    {}
                }
                catch(Exception ex)
                {}
                System.Data.SqlClient.SqlConnectionStringBuilder cons1 = new System.Data.SqlClient.SqlConnectionStringBuilder(Session["con"].ToString());
                string db2 = cons1.InitialCatalog;
                Img1.Src = "~/UserPhoto/" + "" + db2 + "" + "/" + LblEmcode.Text.Trim() + ".Jpg";
                string path1 = Server.MapPath("~/UserPhoto/"+""+db2+""+"/"+LblEmcode.Text.Trim()+".Jpg");
                // When no file exists for this employee, the generic profile icon is shown
                // instead.
                if (System.IO.File.Exists(path1) == false)
                {
                    Img1.Src = "~/images/profile-icon.png";
                }
                
            }
        }


       
        DateTime myDateTime = DateTime.Now;
        int qyr = myDateTime.Year;
        string qur = qyr.ToString();
        // For each leave type opened for the employee this year, Consume sums LeaveAmount and
        // Balance is Opening minus the sum of LeaveValue. For example, an opening of 12 and a
        // LeaveValue total of 3 gives a balance of 9.
        DataTable dtProfile = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select m.Opening,(select isnull(sum(LeaveAmount),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + Session["empid"].ToString() + " and year(DateOffice)=" + qur + ") as Consume,m.Opening-(select isnull(sum(LeaveValue),0) as TotalConsume  from TRan_Attendance Where  LeaveCode=m.LTypeCode and Empid=" + Session["empid"].ToString() + " and year(DateOffice)=" + qur + ") as Balance, m.LTypeCode as Leave from  Mst_LeaveOpening m  where Empid=" + Session["empid"].ToString() + " and YearNo=" + qur + "");
        GridView1.EmptyDataText = "No Data Found";
        GridView1.DataSource = dtProfile;
        GridView1.DataBind();
    }

    /// <summary>
    /// Fills today's attendance and the monthly present, late and absent counts
    /// </summary>
    private void FIllCount()
    {
        try
        {
            string attend = "";

            // Only today's attendance row is selected, by matching dateoffice in mm/dd/yyyy form
            // (style 101). In and out times are cut to short hh:mi-style strings by the varchar
            // lengths.
            attend = "SELECT     me.EmpCode, me.EmpName AS [EmployeeName],  Right(CONVERT(VARCHAR(5),Ta.IN1,108),7) AS [InTime],Right(CONVERT(VARCHAR(7),Ta.OUT2,108),7)   AS [OutTime],  Ta.STATUS AS Status  " +
                           "FROM dbo.Tran_Attendance AS Ta ,dbo.Mst_Employee AS me, dbo.Mst_Department where    me.DeptId = dbo.Mst_Department.DeptId and Ta.EmpId = me.EmpId  and me.empid=" + Session["empid"].ToString() + " and convert(varchar(10),ta.dateoffice,101)='" + DateTime.Now.ToString("MM/dd/yyyy") + "'" +
                           " order by dateoffice";


            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), attend);
            GridView2.EmptyDataText = "No Data Found";
            GridView2.DataSource = dt;
            GridView2.DataBind();

            // The news rows are filtered with BranchId equal to the employee id.
            string gtrpt = "Select NewsText  FROM Mst_News  wHERE BranchId=" + Session["empid"].ToString() + "";
            DataTable dtrpt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), gtrpt);
            int cntgrpt = dtrpt.Rows.Count;
            try
            {
                // Present days sum presentvalue for this month's rows where IN1 is longer than 10
                // characters and the employee is active. A month with no rows gives a NULL sum,
                // which shows as an empty label.
                DataTable dtPresent = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select  sum(presentvalue) as TotalPresent    FROM Tran_Attendance t,Mst_Employee e  wHERE LEN(IN1)>10 aND  presentvalue>0  and   year(DateOffice)=" +
                    ""+DateTime.Now.Year+" And  month(DateOffice)=" + DateTime.Now.Month + " and   e.empid=" + Session["empid"].ToString() + " and  e.EmpId=t.EmpId and  e.active=1");
                if (dtPresent.Rows.Count > 0)
                {
                    lblPrentofmonth.Text = dtPresent.Rows[0]["TotalPresent"].ToString();
                }
            }
            catch (Exception ex)
            { }

            //**** //late on this month**
            try
            {
                // Late days count this month's rows with lateArrival above 0. Only the Latetotal
                // column is shown.
                DataTable dtlate = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select  (Select COUNT(*) from Mst_Employee Where active=1) as TotalEMployee , Count(*) as Latetotal    FROM Tran_Attendance t,Mst_Employee e  wHERE    year(DateOffice)=" +
                    "" + DateTime.Now.Year + " And  month(DateOffice)=" + DateTime.Now.Month + "  And  e.empid=" + Session["empid"].ToString() + "  and  e.EmpId=t.EmpId  And lateArrival>0 and e.active=1 ");
                if (dtlate.Rows.Count > 0)
                {
                    lbllate.Text = dtlate.Rows[0]["Latetotal"].ToString();
                }
            }
            catch (Exception ex)
            { }
            // **** absent for this month
            try
            {

                // Absent days sum absentvalue for this month under the alias Empid. The label is
                // set only when the sum is not NULL, so a month with no rows keeps the markup
                // text.
                DataTable dtAbsent = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select sum(t.absentvalue) as Empid from Mst_Employee e,tran_Attendance t Where active=1 and  e.empid=t.empid And year(DateOffice)=" +
                    "" + DateTime.Now.Year + " And  month(DateOffice)=" + DateTime.Now.Month + "  and    e.empid=" + Session["empid"].ToString() + "");
                if (dtAbsent.Rows.Count > 0 && dtAbsent.Rows[0]["Empid"] != DBNull.Value)
                {
                    lblabsent.Text = dtAbsent.Rows[0]["Empid"].ToString();
                }
            }
            catch (Exception ex)
            { }




        }
        catch (Exception ex)
        {}
    }

}
