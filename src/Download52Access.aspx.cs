/*
 * Lets an operator upload or remove door-access rights for selected employees on a connected
 * access-control device. On first load, Page_Load applies the layout class and translated labels,
 * fills the device list, binds the employee grid and checks page rights through CheckRights.
 * Button1_Click1 looks up the live WebSocket session for the chosen device IP and shows the upload
 * and delete buttons only when one exists. Button3_Click and btnDeleteUserAccess_Click then walk
 * the grid's checked rows, read each employee's card, validity dates and week time zones, and send
 * them to that same device IP through WebSocketLoader.
 */
using Heidarpour.WebControlUI;
using System;
using System.Data;

public partial class Download52Access : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {

            // Database.menutype picks the layout: "H" gives the full-width container-fluid class,
            // and any other value gives the fixed-width container.
            if (Database.menutype == "H")
            {
                Uploadusertimezone12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Uploadusertimezone12.Attributes.Add("class", "container");
            }

            // ****translation***
            if (Session["language"] != null)
            {
                string SelectedItem = Session["language"].ToString().Trim();
                // The data directory is made absolute and given a trailing separator, so the
                // StartsWith test below only passes for files inside App_Data itself. Without the
                // separator, a sibling folder such as App_Data2 would also match the prefix.
                string dataDir = System.IO.Path.GetFullPath(Server.MapPath("~/App_Data/"));
                if (!dataDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    dataDir += System.IO.Path.DirectorySeparatorChar;
                }
                // The session language becomes a file name, so "English" resolves to
                // App_Data/English.xml. GetFullPath collapses any ".." segments before the prefix
                // check.
                string langFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(dataDir, SelectedItem + ".xml"));
                DataSet ds = new DataSet();
                // A path that resolves outside App_Data is not read, so ds stays empty and the
                // labels keep their markup text.
                if (langFile.StartsWith(dataDir, StringComparison.OrdinalIgnoreCase))
                {
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(langFile);
                    // With XmlResolver set to null, the reader does not fetch external DTDs or
                    // entities that the XML file refers to.
                    reader.XmlResolver = null;
                    ds.ReadXml(reader);
                    reader.Close();
                }
                // This test only shows that some table was read. The file must also contain the
                // UploadUserTimeZone_52 table with every column named below, or the lookups throw.
                if (ds.Tables.Count != 0)
                {
                    this.lblconnectdevice.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["lblconnectdevice"].ToString();
                    this.Label1.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["label1"].ToString();
                    this.lblDeviceInfo.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["lblDeviceInfo"].ToString();
                    this.Label2.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["label2"].ToString();
                    this.Label3.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["label3"].ToString();
                    this.Label11.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["label11"].ToString();
                    this.Button1.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["button1"].ToString();
                    this.Button3.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["button3"].ToString();
                    this.Button2.Text = ds.Tables["UploadUserTimeZone_52"].Rows[0]["button2"].ToString();
                    
                }
            }

            // ***Till Here****

            Title = "Access Control-> Upload User";
            DataTable dt1 = new DataTable();

            // The union puts a placeholder row first, with text "0" and value 'Select Device'.
            // Each device row shows "MachineNo / Branch_Name" as its text and uses MachineIp as
            // its value. Only the three listed machine types are offered.
            dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString().Trim(), "select CAST(0 AS VARCHAR(10))as Machineno, 'Select Device' as MachineIp  union all  select CAST(m.MachineNo AS VARCHAR(10)) + ' / ' + b.Branch_Name, MachineIp from dbo.mst_machineType1 m , dbo.mst_branch b where m.branchid=b.branchId  and  Machinetype  in('Fingerprint Attendance','S04 Controler','S02 Controler') order by MachineNo ");

            Device_List.DataSource = dt1;                                                                 // Using Device_Ip we will get branchid , mc no  so don't have to Bind Branch
            Device_List.DataValueField = "MachineIp";
            Device_List.DataTextField = "Machineno";
            Device_List.DataBind();
            Binddata();
            CheckRights();
        }

    }
    /// <summary>
    /// Fills Grid1 with the employees of the branches allowed for this user, together with their
    /// validity dates in dd/mm/yyyy form (style 103) and their four week time zones.
    /// </summary>
    public void Binddata()
    {
        string Filter = "";
        // Session["Branch_per"] is placed straight inside IN(...) as a comma-separated branch id
        // list. A missing or empty value becomes "0", and a missing key is also written back to
        // the session so later calls find it.
        if (Session["Branch_per"] != null)                       // branch filter for the grid
        {
            Filter = Session["Branch_per"].ToString();
            if (Filter.Length == 0)
            {
                Filter = "0";
            }
        }
        else
        { 
            Session["Branch_per"]="0"; 
            Filter = "0";
        }


        string sql = "SELECT [EmpId],CONVERT(char(10),Validitystart,103) as Validitystart, CONVERT(char(10),Validityend,103) as Validityend,WeekTimeZone,WeekTimeZone2,WeekTimeZone3,WeekTimeZone4, [EmpName],[Cardno],[EmpCode],[Dept_Name],[Desig_Name],pwd  as [DateofJoin],d.Branch_Name as Branch  "+
              " FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId "+
            " and a.branchId in(" + Filter + ")  Order by Branch_NAme,Empcode";

        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), sql);
        // When no rows come back, the grid is bound to null so earlier rows are cleared and it
        // falls back to its empty-data text.
        if (dt.Rows.Count > 0)
        {
            Grid1.DataSource = dt;
            Grid1.DataBind();
        }
        else
        {
            dt = null;
            Grid1.DataSource = dt;
            Grid1.DataBind();

            Grid1.EmptyDataText = "There is no record";
        }
    }
    /// <summary>
    /// Reads the user's "per" column, a comma-separated list of page numbers, and redirects to
    /// welcome.aspx unless 333 is in it.
    /// </summary>
    private void CheckRights()
    {
        DataTable dtrole = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
        if (dtrole.Rows.Count > 0)
        {
            string per = "";
            int page = 333;       //  page no
            bool rt = false;
            string val = dtrole.Rows[0]["per"].ToString();
            // Characters build up in per until a comma ends the entry, which is then compared with
            // page. For "12,333," the loop compares 12 and then 333 and sets rt. Only entries
            // followed by a comma are compared, and an empty entry such as the one between ",,"
            // makes Convert.ToInt32 throw.
            for (int i = 0; i < val.Length; i++)
            {
                object _Char1 = val[i];
                if (_Char1.ToString() == ",")
                {
                    if (page == Convert.ToInt32(per))
                    {
                        rt = true;
                    }
                    per = "";
                }
                else
                {
                    per = per + _Char1.ToString().Trim();
                }
            }

            if (rt == false)
            {
                Response.Redirect("welcome.aspx");
            }

        }
    }   
    /// <summary>
    /// Connect button. It checks whether the selected device IP has an open WebSocket session and
    /// uses the result to show or hide the upload and delete actions.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {
        SuperWebSocket.WebSocketSession session = null;
        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        // With no session the device counts as offline: the labels are cleared, the red status
        // image is shown, and both write buttons are hidden so no commands can be sent.
        if (session == null)
        {
            LDev_ID.Text = "";
            LDev_Name.Text = "";
            Button3.Visible = false;
            btnDeleteUserAccess.Visible = false;
            StatusImg.ImageUrl = "~/images/redon.png";

        }
        else
        {
            // ListControl.Text returns the selected value, so both labels receive the MachineIp.
            LDev_ID.Text = Device_List.Text;
            LDev_Name.Text = Device_List.SelectedValue;
            StatusImg.ImageUrl = "~/images/greenon.png";
            Button3.Visible = true;
            btnDeleteUserAccess.Visible = true;
        
            string m1 = "<script> alert('Message:  Device Connected Successfully')</script>";
            this.Page.RegisterStartupScript("vv", m1);
        }
    }

    /// <summary>
    /// Refresh only updates the labels and shows the green image when a session exists. It leaves
    /// the buttons and image unchanged when none is found.
    /// </summary>
    protected void btnrefreash_Click(object sender, EventArgs e)
    {
        SuperWebSocket.WebSocketSession session = null;

        session = WebSocketLoader.GetSessionByID(Device_List.SelectedValue);
        if (session == null)
        {
            LDev_ID.Text = "";
            LDev_Name.Text = "";
        }
        else
        {
            LDev_ID.Text = Device_List.Text;
            LDev_Name.Text = Device_List.SelectedValue;
            StatusImg.ImageUrl = "~/images/greenon.png";
                                  
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }


    /// <summary>
    /// Upload button. For each checked grid row it sends the employee's card, validity range and
    /// week time zones to the selected device, choosing the command by the device's MachineType.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        string DeviceType = "";
        // Single quotes in the IP are doubled before they go into the query. When no machine row
        // matches, DeviceType stays "" and the generic setuserlock branch is used.
        DataTable dtloc = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from  dbo.mst_machineType1 where   MachineIp='" + Device_List.SelectedValue.Trim().Replace("'", "''") + "'");
        if (dtloc.Rows.Count > 0)
        {
            DeviceType = dtloc.Rows[0]["MachineType"].ToString();
        }
        foreach (System.Web.UI.WebControls.GridViewRow gvrow in Grid1.Rows)
        {
            System.Web.UI.WebControls.CheckBox chk = (System.Web.UI.WebControls.CheckBox)gvrow.FindControl("cbRows");
            if (chk.Checked)
            {
                // The grid's data key for the row is read as the employee id and must convert to
                // an int.
                int EmpId = Convert.ToInt32(Grid1.DataKeys[gvrow.RowIndex].Value);

                // The one-second pause before and the two-second pause after each checked row
                // space the device commands apart. For example, ten checked rows hold the request
                // for about 30 seconds.
                System.Threading.Thread.Sleep(1000);

                // Validity dates are returned as yyyy-mm-dd (style 126), the form passed to the
                // device. Employees whose start or end date is 7 characters or shorter are
                // skipped.
                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select cardno,WeekTimeZone2,WeekTimeZone3,WeekTimeZone4, CONVERT(char(10),Validitystart,126) as Validitystart, CONVERT(char(10),Validityend,126) as Validityend,WeekTimeZone from  mst_employee  WHere len(Validitystart)>7 and len(Validityend)>7 and empid= " + EmpId + "");
                if (dt.Rows.Count > 0)
                {
                    // "S02 Controler" takes two week time zones and "S04 Controler" takes four.
                    // Any other type gets only WeekTimeZone. int.Parse throws on an empty or
                    // non-numeric zone, which ends the loop for the remaining rows.
                    if (DeviceType.Trim() == "S02 Controler")
                    {
                        int wktimezone2 = int.Parse(dt.Rows[0]["WeekTimeZone2"].ToString());
                        WebSocketLoader.setuserlock2D(Device_List.SelectedValue, dt.Rows[0]["Validitystart"].ToString(), dt.Rows[0]["Validityend"].ToString(), dt.Rows[0]["cardno"].ToString(), int.Parse(dt.Rows[0]["WeekTimeZone"].ToString()), wktimezone2);
                    }
                    else if (DeviceType.Trim() == "S04 Controler")
                    {
                        int wktimezone2 = int.Parse(dt.Rows[0]["WeekTimeZone2"].ToString());
                        int wktimezone3 = int.Parse(dt.Rows[0]["WeekTimeZone3"].ToString());
                        int wktimezone4 = int.Parse(dt.Rows[0]["WeekTimeZone4"].ToString());

                        WebSocketLoader.setuserlock4D(Device_List.SelectedValue, dt.Rows[0]["Validitystart"].ToString(), dt.Rows[0]["Validityend"].ToString(), dt.Rows[0]["cardno"].ToString(), int.Parse(dt.Rows[0]["WeekTimeZone"].ToString()), wktimezone2, wktimezone3, wktimezone4);
                    }
                    else
                    {
                      WebSocketLoader.setuserlock(Device_List.SelectedValue, dt.Rows[0]["Validitystart"].ToString(), dt.Rows[0]["Validityend"].ToString(), dt.Rows[0]["cardno"].ToString(), int.Parse(dt.Rows[0]["WeekTimeZone"].ToString()));
                    }

                }

                System.Threading.Thread.Sleep(2000);
            }
        }
        // The alert is registered after the loop, whatever number of rows were actually sent.
        string m1 = "<script> alert('Message:User Write Upload Successfully')</script>";
        this.Page.RegisterStartupScript("vv", m1);
    }

    /// <summary>
    /// Delete button. It removes each checked employee's card from the selected device, spacing the
    /// commands with the same pauses as the upload.
    /// </summary>
    protected void btnDeleteUserAccess_Click(object sender, EventArgs e)
    {

        foreach (System.Web.UI.WebControls.GridViewRow gvrow in Grid1.Rows)
        {
            System.Web.UI.WebControls.CheckBox chk = (System.Web.UI.WebControls.CheckBox)gvrow.FindControl("cbRows");
            if (chk.Checked)
            {
                int EmpId = Convert.ToInt32(Grid1.DataKeys[gvrow.RowIndex].Value);

                System.Threading.Thread.Sleep(1000);

                DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select cardno,WeekTimeZone2,WeekTimeZone3,WeekTimeZone4, CONVERT(char(10),Validitystart,126) as Validitystart, CONVERT(char(10),Validityend,126) as Validityend,WeekTimeZone from  mst_employee  WHere len(Validitystart)>7 and len(Validityend)>7 and empid= " + EmpId + "");
                // The same validity-date filter applies here, so an employee without both dates is
                // not sent a delete. The card number must parse as an int.
                if (dt.Rows.Count > 0)
                {
                    WebSocketLoader.deleteuserlock(Device_List.SelectedValue, int.Parse(dt.Rows[0]["cardno"].ToString()));
                }

                System.Threading.Thread.Sleep(2000);
            }
        }
        string m1 = "<script> alert('Message:User Write Deleted Successfully')</script>";
        this.Page.RegisterStartupScript("vv", m1);

    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
