/*
 * Code-behind for a page that lists online devices in a GridView fed by an ObjectDataSource and
 * lets the user open one in the user-manager page. The first request sets the layout class, sets
 * captions from the session language, binds the grid and then checks that the user holds page
 * permission 103. Binding calls RowDataBound for each row, which hides devices that have no
 * machine record tied to a branch. The refresh buttons and the timer rebind the grid. The "Open"
 * row command redirects with the row's identifiers. Session "con" supplies the connection string
 * and Session "uid" the user id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class HardwareSetup_501F : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Database.menutype "H" gives the full-width container-fluid class; any other value
            // gives the fixed-width container class.
            if (Database.menutype == "H")
            {
                hardwaresetup501.Attributes.Add("class", "container-fluid");

            }
            else
            {
                hardwaresetup501.Attributes.Add("class", "container");
            }



            // If the session language is null or none of these five values, the captions keep
            // their markup text.
            if ((Session["language"] as string) == "English")
            {
                lblConnectDevice.Text = "Connect Device";
                btnrefreash.Text = "Refresh";
                Button1.Text = "Close";
            }
            else if ((Session["language"] as string) == "Thai")
            {
                lblConnectDevice.Text = "เชื่อมต่ออุปกรณ์";
                btnrefreash.Text = "รีเฟรช";
                Button1.Text = "ปิด";

            }
            else if ((Session["language"] as string) == "Persian")
            {
                lblConnectDevice.Text = "اتصال دستگاه";
                btnrefreash.Text = "تازه کردن";
                Button1.Text = "بستن";
            }
            else if ((Session["language"] as string) == "Arabic")
            {
                lblConnectDevice.Text = "اتصال بالجهاز ";
                btnrefreash.Text = "تحديث";
                Button1.Text = "قريب";
            }
            else if ((Session["language"] as string) == "Turkish")
            {
                lblConnectDevice.Text = "Aygıtı Bağla";
                btnrefreash.Text = "Yenile";
                Button1.Text = "Kapat";

            }


            // Binding here runs RowDataBound and its queries before CheckRights gets a chance to
            // redirect the user.
            online_devices.DataBind();
            CheckRights();
        }
    }
    protected void online_devices_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "Open")
        {
            int rowIndex = Convert.ToInt32(e.CommandArgument);
            GridViewRow row = online_devices.Rows[rowIndex];
            // Cell 0 is passed as it is, including any "DeviceSN " prefix that RowDataBound strips
            // only for its own lookup.
            this.Context.Response.Redirect("UserManager_52.aspx?session_id=" + row.Cells[1].Text + "&device_uid=" + row.Cells[0].Text);
        }
    }

    /// <summary>
    /// Loads the user's row by Session "uid" and reads its "per" column as a comma-separated list
    /// of page numbers; the user stays on the page only if 103 is in it, and a missing user row
    /// also redirects.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt;
        dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));

        if (dt.Rows.Count > 0)
        {
            string per = "";
            int page_no = 103;
            bool allow = false;
            string p1 = dt.Rows[0]["per"].ToString();
            // Characters are trimmed one by one, so spaces vanish and a comma closes a token; "12,
            // 103," yields "12" and "103" and allows access. A token is compared only when a comma
            // follows it, so "12,103" does not allow access, and an empty token from ",," makes
            // Convert.ToInt32 throw.
            for (int i = 0; i < p1.Length; i++)
            {
                char p1c = p1[i];
                if (p1c.ToString() == ",")
                {
                    if (page_no == Convert.ToInt32(per))
                    {
                        allow = true;
                    }
                    per = "";
                }
                else
                {
                    per += p1c.ToString().Trim();
                }

            }

            if (allow == true)
            {
                return;
            }
            else
            {
                // Response.Redirect ends the response here, so no further page processing runs.
                Response.Redirect("welcome.aspx");
            }
        }
        else
        {
            Response.Redirect("welcome.aspx");
        }
    }
    protected void Refresh_Click(object sender, EventArgs e)
    {
        // Rebinding runs the data source select and the RowDataBound filtering again.
        online_devices.DataBind();

    }



    protected void online_devices_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string machineno = e.Row.Cells[0].Text;
        // "DeviceSN ABC" becomes "ABC"; single quotes are doubled before the value goes into the
        // SQL literal.
        machineno = machineno.Replace("DeviceSN ", "");
        DataTable dt;
        dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), "Select MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId  And   MachineIp='" + machineno.Replace("'", "''") + "' order BY Branch_Name");
        if (dt.Rows.Count > 0)
        {
        }
        else
        {
            // A hidden row stays in Rows, so the row indexes that RowCommand receives still match.
            e.Row.Visible = false;
        }
    }
    protected void online_devices_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void Button1_Click1(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    protected void btnrefreash_Click(object sender, EventArgs e)
    {
        online_devices.DataBind();
    }
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        // Rebinds on every timer tick, so the list refreshes without a button press.
        online_devices.DataBind();
    }
    protected void online_devices_datasource_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
    {

    }
}
