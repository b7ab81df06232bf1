/*
 * Lets a signed-in user pick an access-control device, check whether it has a live WebSocket
 * session, and send it open-door, lock or clear-admin commands. On the first request Page_Load
 * sets the layout class, fills the device list and then runs CheckRights, which can redirect away.
 * Every command handler uses the selected list value, the machine IP, as the key for
 * WebSocketLoader. Choosing a device decides whether the gate list is shown and how many gates it
 * offers, and Button3_Click reads that visibility to choose its gate argument.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DoNetTool.Common;
using System.Threading;
public class Connect52_AccessOpen_CloseDoor : System.Web.UI.Page
{
    protected Label Label1;
    protected DropDownList Device_List;
    protected Label Label2;
    protected Label LDev_ID;
    protected Label Label3;
    protected Label LDev_Name;
    protected Label Label4;
    protected DropDownList cbogate;
    protected Label Label11;
    protected System.Web.UI.WebControls.Image StatusImg;
    protected Label Label9;
    protected Label StatusTxt;
    protected Button Button1;
    protected Button Button3;
    protected Button btnuploadcard;
    protected Button btnremoveAdmin;
    protected Button Button2;
    protected HtmlGenericControl closedoor12;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Database.menutype == "H")
            {

                closedoor12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                closedoor12.Attributes.Add("class", "container");           }

            // The first row is a placeholder whose value is 'Select Device' and whose text is 0.
            // Real rows show "MachineNo / Branch_Name" and carry MachineIp as their value.
            DataTable dtdnt = Database.ExecuteTextDataTable(Session["con"].ToString().Trim(), "select CAST(0 AS VARCHAR(10))as Machineno, 'Select Device' as MachineIp  union all  select CAST(m.MachineNo AS VARCHAR(10)) + ' / ' + b.Branch_Name, MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId  and  Machinetype  in('Fingerprint Attendance','S04 Controler','S02 Controler') order by MachineNo ");
            Device_List.DataSource = dtdnt;
            Device_List.DataValueField = "MachineIp";
            Device_List.DataTextField = "Machineno";
            Device_List.DataBind();
            // Runs after binding, so the redirect it can issue happens only on the first load and
            // not on postbacks.
            CheckRights();
        }
    }
    /// <summary>
    /// Grants access only when 103 appears in the user's comma-separated "per" column. When no user
    /// row matches, the method returns without redirecting.
    /// </summary>
    void CheckRights()
    {
        DataTable pg = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
        if (pg.Rows.Count > 0)
        {
            String str = "";
            int rightId = 103;
            bool hasRight = false;
            String pgg = pg.Rows[0]["per"].ToString();
            // A number is tested only when a comma ends it. For "101,103," both 101 and 103 are
            // tested and access is granted. For "101,103" the final 103 is never tested, so the
            // user is redirected.
            for (int n = 0; n < pgg.Length; n++)
            {
                object ch = pgg[n];
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(str))
                        hasRight = true;
                    str = "";
                }
                else
                {
                    // Trim drops spaces, so "101, 103," builds the tokens 101 and 103.
                    str += ch.ToString().Trim();
                }
            }
            if (hasRight == true)
            { }
            else
                Response.Redirect("welcome.aspx");
        }
    }
    /// <summary>
    /// Updates the status, labels and image from whether a session exists for the selected IP. The
    /// three command buttons are shown only when it does.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {

        SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        if (session == null)
        {

            StatusTxt.Text = "Device Not Connected ";
            LDev_ID.Text = "";
            LDev_Name.Text = "";
            Button3.Visible = false;
            btnuploadcard.Visible = false;
            btnremoveAdmin.Visible = false;
            StatusImg.ImageUrl = "~/images/redon.png";
            // Returning here skips the success alert and leaves the command buttons hidden.
            return;
        }
        StatusTxt.Text = "Device Connected : " + Device_List.SelectedValue;
        LDev_ID.Text = Device_List.Text;
        LDev_Name.Text = Device_List.SelectedValue;
        StatusImg.ImageUrl = "~/images/greenon.png";
        Button3.Visible = true;
        btnuploadcard.Visible = true;
        btnremoveAdmin.Visible = true;      
         String script2 = "<script> alert('Message:  Device Connected Successfully')</script>";
         this.Page.RegisterStartupScript("vv", script2);
        

    }
    /// <summary>
    /// On the not-connected path this handler clears only the text fields. The image and button
    /// visibility stay as they were.
    /// </summary>
    protected void btnrefreash_Click(object sender, EventArgs e)
    {
        SuperWebSocket.WebSocketSession session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        if (session == null)
        {

            StatusTxt.Text = "Device Not Connected ";
            LDev_ID.Text = "";
            LDev_Name.Text = "";
            return;
        }
        StatusTxt.Text = "Device Connected : " + Device_List.SelectedValue;
        LDev_ID.Text = Device_List.Text;
        LDev_Name.Text = Device_List.SelectedValue;
        StatusImg.ImageUrl = "~/images/greenon.png";
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("DailyAccessActivity.aspx");
    }
    /// <summary>
    /// A hidden gate list means the device has no gate choice, so an empty gate string is sent.
    /// Otherwise the selected gate number, 1 to 4, is sent.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string ip = Device_List.SelectedValue;
        if (cbogate.Visible == false)
        {
            WebSocketLoader.opendoor(ip, "");
        }
        else
        {
            WebSocketLoader.opendoor(ip, cbogate.SelectedValue.Trim());
        }
        // The request waits six seconds before the status text is set, so the page returns only
        // after that pause.
        System.Threading.Thread.Sleep(6000);
        StatusTxt.Text = "Door open";
    }
    protected void btnuploadcard_Click(object sender, EventArgs e)
    {
        string ip = Device_List.SelectedValue;

        // The status afterwards reads "Door Close", matching the button that calls this.
        WebSocketLoader.setdevlock(ip);
        System.Threading.Thread.Sleep(6000);      
        StatusTxt.Text = "Door Close";
       
    }
    protected void btnremoveAdmin_Click(object sender, EventArgs e)
    {
        string ip = Device_List.SelectedValue;
       
        WebSocketLoader.cleanadmin(ip);
        System.Threading.Thread.Sleep(6000);
        StatusTxt.Text = "Admin Remove Done";
    }
    /// <summary>
    /// Looks up the selected IP's machine type and shows a gate list sized for it: two gates for
    /// S02, four for S04, none for other types.
    /// </summary>
    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {
        string machineType = "";
        // Single quotes in the IP are doubled so the value stays inside the SQL string literal.
        DataTable dtnew = Database.ExecuteTextDataTable(Session["con"].ToString(), "select * from  dbo.mst_machineType1 where   MachineIp='" + Device_List.SelectedValue.Trim().Replace("'", "''") + "'");
        // With no matching row, such as the placeholder entry, the gate list and its label keep
        // their earlier state.
        if (dtnew.Rows.Count > 0)
        {
            machineType = dtnew.Rows[0]["MachineType"].ToString();
            if (machineType.Trim() == "S02 Controler")
            {
                // Clearing first stops repeated selections from piling up duplicate gate numbers.
                cbogate.Items.Clear();
                cbogate.Items.Add("1");
                cbogate.Items.Add("2");
                cbogate.Visible = true;
                Label4.Visible = true;
            }
            else if (machineType.Trim() == "S04 Controler")
            {
                cbogate.Items.Clear();
                cbogate.Items.Add("1");
                cbogate.Items.Add("2");
                cbogate.Items.Add("3");
                cbogate.Items.Add("4");
                cbogate.Visible = true;
                Label4.Visible = true;
            }
            else
            {
                cbogate.Visible = false;
                Label4.Visible = false;
            }
        }
    }
}
