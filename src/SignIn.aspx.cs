/*
 * The submitted company login name is looked up in the master database's user_info. For an active
 * company, its Sqlcon value is swapped in as the catalog of the master connection string, and the
 * credentials are then tried in that database, first as an administrator and then as an employee.
 * A match fills Session and redirects. Expired takes the latest end date among the free trial and
 * the paid periods, and an expired company is sent away before "con" is stored.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// The sign-in page (Default.aspx), which the first commit lacks: company login name (user_info.domain),
/// user name and password. The company is found in the master database; its own database is reached as
/// Android.Login reaches it. An admin (Mst_user) goes to Welcome.aspx, an employee (login_For_Employee)
/// to EmployeeProfile.aspx, a company whose trial or paid period has run out to AccountExpire.aspx.
/// </summary>
public partial class SignIn : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The sign-up mail links Default.aspx?Id=<login name>.
        if (!IsPostBack && Request.QueryString["Id"] != null)
        {
            // This runs only on the first GET, so a login name the user typed and posted back is
            // not replaced by the query-string value.
            txtloginname.Text = Request.QueryString["Id"];
        }
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string master = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        // The name is trimmed and passed as a parameter. If several user_info rows share the
        // domain, only the first is used.
        DataTable company = Database.ExecuteTextDataTable(master, "select * from user_info where domain=@domain", new SqlParameter("@domain", txtloginname.Text.Trim()));
        if (company.Rows.Count == 0)
        {
            // This is the same text as a failed user lookup, so the message does not show which of
            // the three inputs was wrong.
            lblmsg.Text = "Wrong company login name, user name or password.";
            return;
        }
        DataRow info = company.Rows[0];
        // A null active value converts to an empty string and so counts as inactive.
        if (Convert.ToString(info["active"]).Trim() != "1")
        {
            lblmsg.Text = "This company's account is not active.";
            return;
        }

        string dbName = Convert.ToString(info["Sqlcon"]).Trim();
        // Keeps the master server and credentials and replaces only the catalog: for Sqlcon "Db1"
        // the result is the master string with Initial Catalog=Db1.
        string con = new SqlConnectionStringBuilder(master) { InitialCatalog = dbName }.ConnectionString;
        string username = txtusername.Text.Trim();
        string password = txtpassword.Text.Trim();

        // The admin table is tried first, and the employee lookup runs only when no admin row
        // matches, so an admin match wins.
        DataTable user = Database.ExecuteTextDataTable(con, "select * from Mst_user where User_Login_Id=@login and User_Password=@password",
            new SqlParameter("@login", username), new SqlParameter("@password", password));
        DataTable employee = null;
        if (user.Rows.Count == 0)
        {
            employee = TelreVo.BusinessObject.login_For_EmployeeAndroid(username, password, con);
            if (employee.Rows.Count == 0)
            {
                lblmsg.Text = "Wrong company login name, user name or password.";
                return;
            }
        }

        // Clearing first drops every key of any earlier sign-in before the new ones are written.
        Session.Clear();
        Session["DbName"] = dbName;
        Session["AccountType"] = Convert.ToString(info["Account_type"]);
        Session["Companyname"] = Convert.ToString(info["CompanyName"]);
        if (Expired(master, info))
        {
            // AccountExpire.aspx needs uid and DbName; without "con" no other page opens.
            Session["uid"] = user.Rows.Count > 0 ? user.Rows[0]["User_Id"].ToString() : "emp";
            Response.Redirect("AccountExpire.aspx");
            return;
        }

        Session["con"] = con;
        Session["language"] = "English";
        if (user.Rows.Count > 0)
        {
            DataRow row = user.Rows[0];
            Session["uid"] = row["User_Id"].ToString();
            Session["uname"] = row["User_Login_Id"].ToString();
            Session["DisplayName"] = row["User_Name"].ToString();
            // Column supplies the fallback when a column is missing or null, so optional columns
            // do not throw here.
            Session["per"] = Column(row, "per", "");
            Session["utype"] = "admin";
            Session["Branch_per"] = Column(row, "Branch_per", "");
            Session["Company_per"] = Column(row, "Company_per", "");
            Session["Parent_UserId"] = Column(row, "Parent_User_Id", "");
            Session["fullaccess"] = Column(row, "dept_per", "0");
            Session["AllowAccess"] = Column(row, "AllowAccess", "0");
            Session["leaveaccess"] = Column(row, "leaveaccess", "0");
            Response.Redirect("Welcome.aspx");
        }
        else
        {
            // An employee: the pages test uid/utype "emp" and read empid, empcode and cardno.
            DataRow row = employee.Rows[0];
            Session["uid"] = "emp";
            Session["utype"] = "emp";
            Session["empid"] = row["EmpId"].ToString();
            Session["empcode"] = row["EmpCode"].ToString();
            Session["cardno"] = Column(row, "CardNo", "");
            Session["uname"] = row["EmpCode"].ToString();
            Session["DisplayName"] = row["EmpName"].ToString();
            Session["per"] = "21,42,43,52,27";
            Session["Branch_per"] = Column(row, "BranchId", "0");
            Session["Company_per"] = Column(row, "CompanyId", "0");
            Session["DeptID"] = Column(row, "DeptId", "0");
            Session["fullaccess"] = "0";
            Session["AllowAccess"] = "0";
            Session["leaveaccess"] = "0";
            Response.Redirect("EmployeeProfile.aspx");
        }
    }

    /// <summary>
    /// True when the free trial (on_date + freesub_month months) and every paid period
    /// (Payment_TRan: Paymentdate + noofmonth months) have run out.
    /// </summary>
    private static bool Expired(string master, DataRow info)
    {
        int months;
        // A blank or non-numeric freesub_month leaves months at 0, so the trial ends on on_date
        // itself. A null on_date makes Convert.ToDateTime throw.
        int.TryParse(Convert.ToString(info["freesub_month"]).Trim(), out months);
        DateTime until = Convert.ToDateTime(info["on_date"]).AddMonths(months);
        DataTable paid = Database.ExecuteTextDataTable(master, "select Paymentdate, noofmonth from Payment_TRan where Domain=@domain", new SqlParameter("@domain", info["domain"].ToString()));
        foreach (DataRow row in paid.Rows)
        {
            int paidMonths;
            // Rows with a null date or a non-numeric noofmonth are skipped; otherwise until keeps
            // the latest end. Example: a trial ending at month 3 and a payment at month 2 for 12
            // months move until to month 14.
            if (row["Paymentdate"] != DBNull.Value && int.TryParse(Convert.ToString(row["noofmonth"]).Trim(), out paidMonths)
                && Convert.ToDateTime(row["Paymentdate"]).AddMonths(paidMonths) > until)
            {
                until = Convert.ToDateTime(row["Paymentdate"]).AddMonths(paidMonths);
            }
        }
        // Compares against local time; at exactly until, the account is not yet expired.
        return DateTime.Now > until;
    }

    private static string Column(DataRow row, string name, string fallback)
    {
        // The column must exist and hold a non-null value; otherwise the fallback is returned as
        // given, without trimming.
        if (!row.Table.Columns.Contains(name) || row[name] == DBNull.Value)
        {
            return fallback;
        }
        return row[name].ToString().Trim();
    }
}
