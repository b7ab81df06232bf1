/*
 * Code-behind for a page where the user picks a fingerprint or controller device and checks
 * whether it has a live WebSocket session. The first request sets the layout class, loads captions
 * from a per-language XML file, fills the device drop-down from the machine table and then checks
 * page permission 103. The check and refresh buttons look up the selected value through
 * WebSocketLoader.GetSessionByID and show the connected or not-connected status. Button3 then
 * opens the user-manager page for that device.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SuperWebSocket;

public partial class HardwareSetup_52 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Database.menutype == "H")
            {
                hardwaresetup52.Attributes.Add("class", "container-fluid");

            }
            else
            {
                hardwaresetup52.Attributes.Add("class", "container");
            }

            // The captions come from App_Data/<language>.xml; a null language skips this step and
            // leaves the markup text. Setting XmlResolver to null stops the reader from fetching
            // external resources that the file refers to.
            if (Session["language"] != null)
            {
                string route_folder = (Session["language"].ToString().Trim());
                string path = Server.MapPath("~/App_Data/" + route_folder + ".xml");
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(path);
                reader.XmlResolver = null;

                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                reader.Close();
                // Only checks that some table was read; a file without a HardwareSetup_52 table
                // makes Tables[...] return null and the next line throw. Only row 0 is used.
                if (ds.Tables.Count != 0)
                {
                    lblHardwareSetupforT.Text = ds.Tables["HardwareSetup_52"].Rows[0]["lblHardwareSetupforT"].ToString();
                    lblConnectDevice.Text = ds.Tables["HardwareSetup_52"].Rows[0]["lblConnectDevice"].ToString();
                    Label1.Text = ds.Tables["HardwareSetup_52"].Rows[0]["Label1"].ToString();
                    lblDeviceInfo.Text = ds.Tables["HardwareSetup_52"].Rows[0]["lblDeviceInfo"].ToString();
                    Label2.Text = ds.Tables["HardwareSetup_52"].Rows[0]["Label2"].ToString();
                    Label3.Text = ds.Tables["HardwareSetup_52"].Rows[0]["Label3"].ToString();
                    Label11.Text = ds.Tables["HardwareSetup_52"].Rows[0]["Label11"].ToString();
                    Label9.Text = ds.Tables["HardwareSetup_52"].Rows[0]["Label9"].ToString();
                    Button1.Text = ds.Tables["HardwareSetup_52"].Rows[0]["Button1"].ToString();
                    Button2.Text = ds.Tables["HardwareSetup_52"].Rows[0]["Button2"].ToString();
                }
            }

            DataTable dt;
            // A placeholder row is unioned in first. Device rows are limited to three machine
            // types and to machines that have a matching branch, and each device row returns
            // MachineIp in both columns.
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString().Trim(), " select '0' as Machineno, 'Select Device' as MachineIp  union all  Select MachineIp  as  Machineno , MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId  and  Machinetype  in('Fingerprint Attendance','S04 Controler','S02 Controler')  order by MachineNo");

            Device_List.DataSource = dt;
            Device_List.DataValueField = "MachineIp";
            Device_List.DataTextField = "Machineno";
            Device_List.DataBind();


            // Runs after the list is bound and uses the same permission parse as the other setup
            // page.
            CheckRights();
        }
    }

    /// <summary>
    /// Redirects to welcome.aspx unless the user's comma-separated "per" list contains 103 followed
    /// by a comma; spaces inside the list are ignored.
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
            for (int i = 0; i < p1.Length; i++)
            {
                char p1c = p1[i];
                if (p1c.ToString() == ",")
                {
                    // An empty token between two commas makes Convert.ToInt32 throw instead of
                    // being skipped.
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
                Response.Redirect("welcome.aspx");
            }
        }
        else
        {
            Response.Redirect("welcome.aspx");
        }
    }

    protected void Button1_Click1(object sender, EventArgs e)
    {
        // Sessions are looked up by the selected value (the MachineIp); null means the device has
        // no live connection.
        WebSocketSession session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);



        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        if (session == null)
        {
            StatusTxt.Text = "Device Not Connected ";
            LDev_ID.Text = "";
            LDev_Name.Text = "";
            // Button3 is shown only after a session is found, so the user-manager link is offered
            // only for a connected device.
            Button3.Visible = false;
            StatusImg.ImageUrl = "~/images/redon.png";
        }
        else
        {
            StatusTxt.Text = "Device Connected : " + Device_List.SelectedValue;
            // DropDownList.Text returns the selected value, so LDev_ID and LDev_Name both show the
            // MachineIp.
            LDev_ID.Text = Device_List.Text;
            LDev_Name.Text = Device_List.SelectedValue;
            StatusImg.ImageUrl = "~/images/greenon.png";
            Button3.Visible = true;
        }



    }

    protected void btnrefreash_Click(object sender, EventArgs e)
    {


        // Does the same lookup as Button1_Click1 but never changes Button3, and leaves StatusImg
        // as it was when the device is not connected.
        WebSocketSession session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);



        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        if (session == null)
        {
            StatusTxt.Text = "Device Not Connected ";
            LDev_ID.Text = "";
            LDev_Name.Text = "";
        }
        else
        {
            StatusTxt.Text = "Device Connected : " + Device_List.SelectedValue;
            LDev_ID.Text = Device_List.Text;
            LDev_Name.Text = Device_List.SelectedValue;
            StatusImg.ImageUrl = "~/images/greenon.png";
        }


    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // The selected MachineIp is passed to the user-manager page as srno.
        Response.Redirect("UserManager_52.aspx?srno="+Device_List.SelectedValue);
    }
    protected void Device_List_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
