/*
 * Serves a web form that adds or edits one row of dbo.mst_machineType1, the table of devices
 * assigned to branches. On the first request, Page_Load fills the time zone, model and
 * permitted-branch lists and applies localized label texts. It then either loads the row named by
 * the RowId query string or proposes the next machine number. Changing the model calls setimage to
 * show a picture and sets the default port from a connection-strings entry chosen by the model's
 * group. cmdsave_Click inserts when RowId is 0 or updates the permitted row when it is positive,
 * then returns to MachineList.aspx. All handlers depend on the session values con, uid and
 * Branch_per.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;
public class MachineManagement : System.Web.UI.Page
{
    /// <summary>
    /// Holds the MachineIp value as loaded in edit mode, trimmed; cmdsave_Click clears it after an
    /// update.
    /// </summary>
    protected Label lbloldsrno;
    protected Label lblAddEditMachine;
    /// <summary>
    /// Shows the "serverip" connection string on first load.
    /// </summary>
    protected Label Label1;
    protected Label Label39;
    protected TextBox txtmachineno;
    /// <summary>
    /// Bound to the IsDyndns column; it is made visible and relabelled as the device name when the
    /// stored model is "Face".
    /// </summary>
    protected TextBox txtDeviceId;
    protected Label lblMachineType;
    /// <summary>
    /// Items are added as ListItem(text), so each item's value equals its text, and Text reads and
    /// writes that value.
    /// </summary>
    protected DropDownList cbomachinetype;
    protected Label Label38;
    protected TextBox txtmachineip;
    protected Label lblPortNo;
    protected TextBox txtportno;
    protected Label lblMachineName;
    protected TextBox txtpwd;
    protected Label lblBranchName;
    protected DropDownList CboBranch;
    protected Label lblSelectCountrieTimeZone;
    /// <summary>
    /// Time zone list whose item values are TimeZoneInfo.Id strings; the selected Id is stored in
    /// the TimeZone1 column.
    /// </summary>
    protected DropDownList DropDownList2;
    protected Label lblInOutOnlyforAccessControl;
    /// <summary>
    /// In/out setting stored in the In_out column; it is shown only to sessions with fullaccess
    /// "1", but its value is still saved for every user.
    /// </summary>
    protected DropDownList DropDownList1;
    /// <summary>
    /// Product picture driven by setimage; hidden unless the current model has a matching picture.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlImage productimg;
    protected Button cmdsave;
    protected Button cmdcancel;
    /// <summary>
    /// Page container whose CSS class follows Database.menutype.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl MachineManagement12;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching of the response, so the browser requests a fresh form instead of
        // showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // All setup below runs only on the first request; postbacks keep list items and entered
        // values through view state.
        if (!IsPostBack)
        {
            // Only the exact trimmed string "1" grants full access; a missing or other value hides
            // the in/out controls.
            if (Session["fullaccess"] != null && Session["fullaccess"].ToString().Trim() == "1")
            {
                lblInOutOnlyforAccessControl.Visible = true;
                DropDownList1.Visible=true;
            }
            else
            {
                lblInOutOnlyforAccessControl.Visible = false;
                DropDownList1.Visible = false;
            }

            Label1.Text = System.Configuration.ConfigurationManager.ConnectionStrings["serverip"].ConnectionString;
            // A menutype of "H" gives the page a full-width container; any other value uses the
            // fixed-width one.
            if (Database.menutype == "H")
            {
                MachineManagement12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                MachineManagement12.Attributes.Add("class", "container");
            }
            // Default port for a new record, later replaced by the stored port in edit mode or by
            // the model-specific port on selection change.
            txtportno.Text = System.Configuration.ConfigurationManager.ConnectionStrings["FingerDevicePort"].ConnectionString;

            ////returns the ReadOnlyCollection
            System.Collections.ObjectModel.ReadOnlyCollection<TimeZoneInfo> timeZoneInfoColl = TimeZoneInfo.GetSystemTimeZones();
            //loop through the collection & fill items
            foreach (TimeZoneInfo timeZoneInfo in timeZoneInfoColl)
            {
                DropDownList2.Items.Add(new ListItem(timeZoneInfo.DisplayName, timeZoneInfo.Id));
            }





            ////////////////  Machine Model
            int b = 1;
            if (b == 1)
            {
                // The model names here must match the strings tested in setimage and
                // cbomachinetype_SelectedIndexChanged exactly, including spaces and case, or no
                // picture or port is chosen.
                cbomachinetype.Items.Add(new ListItem("T52"));
                cbomachinetype.Items.Add(new ListItem("T16"));
                cbomachinetype.Items.Add(new ListItem("T28-Old"));
                cbomachinetype.Items.Add(new ListItem("T62"));
                cbomachinetype.Items.Add(new ListItem("T61"));
                cbomachinetype.Items.Add(new ListItem("RS20 Old"));
                cbomachinetype.Items.Add(new ListItem("RS70 Old"));
                cbomachinetype.Items.Add(new ListItem("RS10 Old"));
                cbomachinetype.Items.Add(new ListItem("T61N"));
                cbomachinetype.Items.Add(new ListItem("C121"));
                cbomachinetype.Items.Add(new ListItem("C101W"));
                cbomachinetype.Items.Add(new ListItem("T60"));
                cbomachinetype.Items.Add(new ListItem("S02 Controler(T)"));
                cbomachinetype.Items.Add(new ListItem("S04 Controler(T)"));

                cbomachinetype.Items.Add(new ListItem("T302"));
                cbomachinetype.Items.Add(new ListItem("T304"));
                cbomachinetype.Items.Add(new ListItem("RS850"));
                cbomachinetype.Items.Add(new ListItem("T401 Old"));
                cbomachinetype.Items.Add(new ListItem("T501F"));
                cbomachinetype.Items.Add(new ListItem("RS850F+"));
                
                cbomachinetype.Items.Add(new ListItem("T52F (Old)"));

                cbomachinetype.Items.Add(new ListItem("PRO 1400"));
                cbomachinetype.Items.Add(new ListItem("PRO 1400T"));
                cbomachinetype.Items.Add(new ListItem("T52 F(Wifi)"));
                cbomachinetype.Items.Add(new ListItem("T52F +(Wifi)"));
                cbomachinetype.Items.Add(new ListItem("RS 9"));
                cbomachinetype.Items.Add(new ListItem("RS 20 New(Wifi)"));
                cbomachinetype.Items.Add(new ListItem("T401F+ (Wifi)"));
                cbomachinetype.Items.Add(new ListItem("PRO 1100"));
                cbomachinetype.Items.Add(new ListItem("PRO 1700"));
                cbomachinetype.Items.Add(new ListItem("PRO 1800"));
                cbomachinetype.Items.Add(new ListItem("T401F +"));
                cbomachinetype.Items.Add(new ListItem("T401F (New)"));
                cbomachinetype.Items.Add(new ListItem("RS20+"));
                cbomachinetype.Items.Add(new ListItem("C101(NRT) WIFI"));
                cbomachinetype.Items.Add(new ListItem("T61 F"));
                cbomachinetype.Items.Add(new ListItem("T71F"));
                cbomachinetype.Items.Add(new ListItem("Pro1100+"));

                cbomachinetype.Items.Add(new ListItem("PRO 2 K"));
                cbomachinetype.Items.Add(new ListItem("PRO 1500"));
                cbomachinetype.Items.Add(new ListItem("T28 New"));
                cbomachinetype.Items.Add(new ListItem("RS70 New"));
                cbomachinetype.Items.Add(new ListItem("PRO 1001"));
                cbomachinetype.Items.Add(new ListItem("Pro 1900"));
                cbomachinetype.Items.Add(new ListItem("Pro 1900T"));

            
            }

            // The language code selects App_Data/<code>.xml; with no language in session the
            // labels keep their markup texts.
            String code = "";
            if (Session["language"] != null)
            {
                code = Session["language"].ToString().Trim();
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + code + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();
                // The MachineManagement table and its named columns must exist in that file
                // whenever it has any table; row 0 supplies every label.
                if (ds.Tables.Count != 0)
                {
                    lblAddEditMachine.Text = ds.Tables["MachineManagement"].Rows[0]["lblAddEditMachine"].ToString();
                    Label39.Text = ds.Tables["MachineManagement"].Rows[0]["Label39"].ToString();
                    lblMachineType.Text = ds.Tables["MachineManagement"].Rows[0]["lblMachineType"].ToString();
                    Label38.Text = ds.Tables["MachineManagement"].Rows[0]["Label38"].ToString();
                    lblPortNo.Text = ds.Tables["MachineManagement"].Rows[0]["lblPortNo"].ToString();
                    lblMachineName.Text = ds.Tables["MachineManagement"].Rows[0]["lblMachineName"].ToString();
                    lblBranchName.Text = ds.Tables["MachineManagement"].Rows[0]["lblBranchName"].ToString();
                   
                    cmdsave.Text = ds.Tables["MachineManagement"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = ds.Tables["MachineManagement"].Rows[0]["cmdcancel"].ToString();
                    lblInOutOnlyforAccessControl.Text = ds.Tables["MachineManagement"].Rows[0]["lblInOutOnlyforAccessControl"].ToString();
                    lblSelectCountrieTimeZone.Text = ds.Tables["MachineManagement"].Rows[0]["lblSelectCountrieTimeZone"].ToString();
                  
                   
                }
            }


            
            // The login check runs after the lists and labels are built; without uid the user is
            // sent to Default.aspx and nothing is read from the database.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Each schema change sits in its own try with an empty catch, so one failing
            // statement, such as adding In_out after the column already exists, neither stops the
            // later ones nor the page.
            try
            {
                Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Alter Table mst_machineType1 Add In_out varchar(20) ");                
            }
            catch (Exception) { }

            try
            {
                Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE dbo.mst_machineType1 ALTER COLUMN MachineType  varchar(300) ");                
            }
            catch (Exception) { }
            try
            {
                Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE dbo.mst_machineType1 ALTER COLUMN machineno  varchar(100) ");
            }
            catch (Exception) { }
            // Branch_per is a comma-separated list of branch ids placed directly inside IN(...),
            // so only branches the user may see are listed; column 0 becomes the value and column
            // 1 the text.
            DataTable Dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct Branchid,Branch_Name from dbo.Mst_Branch where BranchId in(" + Session["Branch_per"].ToString() + ") order By Branchid ");
            CboBranch.DataSource = Dt;
            CboBranch.DataValueField = Dt.Columns[0].ToString();
            CboBranch.DataTextField = Dt.Columns[1].ToString();
            CboBranch.DataBind();


            // RowId must be present and numeric, or the conversion throws; a value above 0 means
            // edit mode, and 0 means a new record.
            if (Convert.ToInt32(Request.QueryString["RowId"].ToString()) > 0)
            {
                int RowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());
                // The row is read only if its BranchId is in the user's Branch_per list, passed as
                // @per and split by dbo.SplitString; if no row matches, the form keeps its
                // new-record defaults.
                DataTable Dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.mst_machineType1 Where MachineId=" + RowId + " and BranchId in (select Item from dbo.SplitString(@per, ','))", new System.Data.SqlClient.SqlParameter("@per", Session["Branch_per"].ToString()));
                if (Dt1.Rows.Count > 0)
                {
                    txtmachineip.Text = Dt1.Rows[0]["MachineIp"].ToString();
                    txtmachineno.Text = Dt1.Rows[0]["MachineNo"].ToString();
                    lbloldsrno.Text = Dt1.Rows[0]["MachineIp"].ToString().Trim();
                    txtportno.Text = Dt1.Rows[0]["Port"].ToString();
                    txtpwd.Text = Dt1.Rows[0]["Pwd"].ToString();
                    // Setting SelectedValue or Text on these lists selects the item with that
                    // value, so the stored BranchId, In_out, TimeZone1 and MachineType must each
                    // match an existing item value.
                    CboBranch.SelectedValue=Dt1.Rows[0]["BranchId"].ToString();
                    DropDownList1.Text = Dt1.Rows[0]["In_out"].ToString();
                    DropDownList2.Text = Dt1.Rows[0]["TimeZone1"].ToString();
                    
                    cbomachinetype.Text = Dt1.Rows[0]["MachineType"].ToString();
                    txtDeviceId.Text = Dt1.Rows[0]["IsDyndns"].ToString();
                    // A stored model of "Face" forces port 85, hides the machine number box, shows
                    // the device id box and renames its label.
                    if (cbomachinetype.Text.Trim() == "Face")
                    {
                        txtportno.Text = "85";
                        txtmachineno.Visible = false;
                        txtDeviceId.Visible = true;
                        Label39.Text = "Device Name";
                    }
                }
            }
            else {
                try
                {
                    // Takes the highest MachineNo, or 1 when the table is empty, and proposes the
                    // next number: a maximum of "7" gives "8", and an empty table gives "2".
                    DataTable Dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select  isnull(Max(Machineno),1) as DeviceId  from mst_machineType1");
                        if (Dt2.Rows.Count > 0)
                        {
                            // A maximum that does not parse as an integer throws, and the empty
                            // catch below leaves the box empty.
                            txtmachineno.Text = (int.Parse(Dt2.Rows[0]["DeviceId"].ToString().Trim()) + 1).ToString();
                        }
                }
                catch (Exception)
                { }
            }
        }
    }

    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving; no validation or database call happens.
        Response.Redirect("MachineList.aspx");
    }

    private static string SqlText(string value)
    {
        // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Brien
        // becomes O''Brien, and null becomes an empty string.
        return value == null ? "" : value.Replace("'", "''");
    }

    protected void cmdsave_Click(object sender, EventArgs e)
    {
        string message, message1, message2, message3;
        try
        {
            // Commas and apostrophes are removed from the password before anything is saved, and
            // the cleaned text is written back into the box.
            txtpwd.Text = txtpwd.Text.Replace(",", "");
            txtpwd.Text = txtpwd.Text.Replace("'", "");
            // Checks run in order: machine number, then serial, then branch, and the first failure
            // stops the save. All alerts use the key "vv", so at most one alert script is
            // registered per request.
            if (txtmachineno.Text.Length <= 0)
            {
                message = "<script> alert('Message:Required Machine No!')</script>";
                this.Page.RegisterStartupScript("vv", message);
                txtmachineno.Focus(); return;
            }


            if (txtmachineip.Text.Length <= 0)
            {
                message1 = "<script> alert('Message:Required Machine Serial No!')</script>";
                this.Page.RegisterStartupScript("vv", message1);
                txtmachineip.Focus(); return;
            }

            // An empty branch value means the user has no permitted branch to pick, so nothing can
            // be saved until a company and branch exist.
            if (CboBranch.SelectedValue.Trim() == "")
            {
                message2 = "<script> alert('Message: Please create Company & Branch First!')</script>";
                this.Page.RegisterStartupScript("vv", message2);
                txtmachineip.Focus(); return;
            }
            
            // RowId 0 inserts a new row owned by the session's uid; a negative RowId matches
            // neither branch and leaves the form unchanged.
            if (Convert.ToInt32(Request.QueryString["RowId"].ToString()) == 0)
            {
                // Every text value goes through SqlText before being placed in quotes, while uid
                // is converted to an integer first; DropDownList1's value is saved even when the
                // control is hidden.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into dbo.mst_machineType1(MachineNo,MachineType,MachineIp,Port,pwd,BranchId,UserId,IsDyndns,In_out,TimeZone1) Values('" + SqlText(txtmachineno.Text.Trim()) + "','" + SqlText(cbomachinetype.Text) + "','" + SqlText(txtmachineip.Text) + "','" + SqlText(txtportno.Text) + "','" + SqlText(txtpwd.Text) + "','" + SqlText(CboBranch.SelectedValue) + "'," + Convert.ToInt32(Session["uid"].ToString()) + ",'" + SqlText(txtDeviceId.Text.Trim()) + "','"+SqlText(DropDownList1.Text)+"','"+SqlText(DropDownList2.Text.Trim())+"')");
                message3 = "<script> alert('Message:Record Successfully Save!)</script>";
                this.Page.RegisterStartupScript("vv", message3);
                // Redirect ends the request right after the insert, so the user lands on
                // MachineList.aspx.
                Response.Redirect("MachineList.aspx");
            }
            else if (Convert.ToInt32(Request.QueryString["RowId"].ToString()) > 0)
            {
                
                
                int RowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());
                // Repeats the branch permission check from Page_Load, so a row outside Branch_per
                // is not updated; in that case the success alert and redirect below still follow.
                if (Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select MachineId from dbo.mst_machineType1 Where MachineId=" + RowId + " and BranchId in (select Item from dbo.SplitString(@per, ','))", new System.Data.SqlClient.SqlParameter("@per", Session["Branch_per"].ToString())).Rows.Count > 0)
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update dbo.mst_machineType1 Set In_out='" + SqlText(DropDownList1.Text) + "' ,MachineNo='" + SqlText(txtmachineno.Text) + "',MachineType='" + SqlText(cbomachinetype.Text) + "',MachineIp='" + SqlText(txtmachineip.Text) + "',Port='" + SqlText(txtportno.Text) + "',pwd='" + SqlText(txtpwd.Text) + "',BranchId='" + SqlText(CboBranch.SelectedValue) + "',IsDyndns='" + SqlText(txtDeviceId.Text.Trim()) + "' ,TimeZone1='" + SqlText(DropDownList2.Text.Trim()) + "' Where MachineId=" + RowId + "");
                lbloldsrno.Text = "";
                message3 = "<script> alert('Message:Record Successfully UpDated!')</script>";
                this.Page.RegisterStartupScript("vv", message3);
                Response.Redirect("MachineList.aspx");
            }

        }
        catch (Exception ex)
        {
            String message4 = "<script> alert('Message:Record could not be saved!')</script>";
            this.Page.RegisterStartupScript("vv", message4);
        }
    }

    private void setimage(String modelname)
    {
        // Starts hidden with a default source; each matching test below sets a new source and
        // shows the picture, and a later match overwrites an earlier one. For "PRO 1100", both
        // tests match and Pro1100.jpg is kept.
        productimg.Visible = false;

        // Paths are relative to the page; a model with no matching test, such as "T52F (Old)",
        // leaves the picture hidden.
        productimg.Src = "DeviceModel/Pafis/Pro%201800.jpg";
        if (cbomachinetype.Text == "S04 Controler(T)")
        {
            productimg.Src = "DeviceModel/Timmy/2DT.png";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "S02 Controler(T)")
        {
            productimg.Src = "DeviceModel/Timmy/2DT.png";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T60")
        {
            productimg.Src = "DeviceModel/Timmy/T60.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "C101W")
        {
            productimg.Src = "DeviceModel/Timmy/C101W.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "C121")
        {
            productimg.Src = "DeviceModel/Timmy/C121.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T61N")
        {
            productimg.Src = "DeviceModel/Timmy/T61N.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS10 Old")
        {
            productimg.Src = "DeviceModel/Timmy/Rs10.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS70 Old")
        {
            productimg.Src = "DeviceModel/Timmy/RS70.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS70 Old")
        {
            productimg.Src = "DeviceModel/Timmy/RS70.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T52")
        {
            productimg.Src = "DeviceModel/Timmy/T52.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T16")
        {
            productimg.Src = "DeviceModel/Timmy/T16.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T28-Old")
        {
            productimg.Src = "DeviceModel/Timmy/T28.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T62")
        {
            productimg.Src = "DeviceModel/Timmy/T62.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T61")
        {
            productimg.Src = "DeviceModel/Timmy/T61.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS20 Old")
        {
            productimg.Src = "DeviceModel/Timmy/RS20.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1400")
        {
            productimg.Src = "DeviceModel/Pafis/PRO1400.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1400T")
        {
            productimg.Src = "DeviceModel/Pafis/Pro1400T.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T52 F(Wifi)")
        {
            productimg.Src = "DeviceModel/Pafis/T401F_Wifi.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T52F +(Wifi)")
        {
            productimg.Src = "DeviceModel/Pafis/T401F_Wifi.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS 9")
        {
            productimg.Src = "DeviceModel/Pafis/RS9.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS 20 New(Wifi)")
        {
            productimg.Src = "DeviceModel/Pafis/RS20_.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS 20 New(Wifi)")
        {
            productimg.Src = "DeviceModel/Pafis/RS20_.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T401F+ (Wifi)")
        {
            productimg.Src = "DeviceModel/Pafis/T401F_Wifi.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1100")
        {
            productimg.Src = "DeviceModel/Pafis/T401F_Wifi.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1100")
        {
            productimg.Src = "DeviceModel/Pafis/Pro1100.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1700")
        {
            productimg.Src = "DeviceModel/Pafis/Pro1700.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1800")
        {
            productimg.Src = "DeviceModel/Pafis/Pro1800.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T401F +")
        {
            productimg.Src = "DeviceModel/Pafis/T401F_.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T401F (New)")
        {
            productimg.Src = "DeviceModel/Pafis/T401F_.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS20+")
        {
            productimg.Src = "DeviceModel/Pafis/RS20_.jpg";
            productimg.Visible = true;
        }
        // This model gets a source but stays hidden.
        if (cbomachinetype.Text == "C101(NRT) WIFI")
        {
            productimg.Src = "DeviceModel/Pafis/RS20_.jpg";
            productimg.Visible = false;
        }
        if (cbomachinetype.Text == "T61 F")
        {
            productimg.Src = "DeviceModel/Pafis/T61F.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T71F")
        {
            productimg.Src = "DeviceModel/Pafis/T71f.jpg";
            productimg.Visible = true;

        }
        if (cbomachinetype.Text == "Pro1100+")
        {
            productimg.Src = "DeviceModel/Pafis/Pro1100_.jpg";
            productimg.Visible = true;
        }        
        


        if (cbomachinetype.Text == "Pro 1900T")
        {
            productimg.Src = "DeviceModel/Promodel/Pro1900T.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "Pro 1900")
        {
            productimg.Src = "DeviceModel/Promodel/Pro1900.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1001")
        {
            productimg.Src = "DeviceModel/Promodel/Pro1001.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS70 New")
        {
            productimg.Src = "DeviceModel/Promodel/RS70.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T28 New")
        {
            productimg.Src = "DeviceModel/Promodel/T28.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 1500")
        {
            productimg.Src = "DeviceModel/Promodel/Pro1500.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "PRO 2 K")
        {
            productimg.Src = "DeviceModel/Promodel/Pro2K.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T302")
        {
            productimg.Src = "DeviceModel/Smack/T302.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T304")
        {
            productimg.Src = "DeviceModel/Smack/T304.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS850")
        {
            productimg.Src = "DeviceModel/Smack/RS850.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T401 Old")
        {
            productimg.Src = "DeviceModel/Smack/T401.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "T501F")
        {
            productimg.Src = "DeviceModel/Smack/T501F.jpg";
            productimg.Visible = true;
        }
        if (cbomachinetype.Text == "RS850F+")
        {
            productimg.Src = "DeviceModel/Smack/RS850.jpg";
            productimg.Visible = true;
        }
        
    
    }

    protected void cbomachinetype_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Shows the picture for the newly selected model before choosing its default port.
        setimage(cbomachinetype.Text.Trim());
        // Models in this list and the next one take their port from the FaceDevicePort entry;
        // "T302" and "T52F (Old)" appear only in the second list.
        if (cbomachinetype.Text == "T304" || cbomachinetype.Text == "RS850" || cbomachinetype.Text == "T401 Old" || cbomachinetype.Text == "T501F" || cbomachinetype.Text == "RS850F+")
        {
            txtportno.Text = System.Configuration.ConfigurationManager.ConnectionStrings["FaceDevicePort"].ConnectionString;
        }
        if (cbomachinetype.Text.Trim() == "T52F (Old)" || cbomachinetype.Text.Trim() == ("RS850F+") || cbomachinetype.Text.Trim() == ("T501F") || cbomachinetype.Text.Trim() == ("T401 Old") || cbomachinetype.Text.Trim() == ("RS850") || cbomachinetype.Text.Trim() == ("T304") || cbomachinetype.Text.Trim() == ("T302"))

        {
            txtportno.Text = System.Configuration.ConfigurationManager.ConnectionStrings["FaceDevicePort"].ConnectionString;
        }

        // Models in each of these lists pick a port entry from the connection-strings section,
        // read as a plain string; a model in none of them keeps the current port text, as does a
        // value entered by hand.
        if (cbomachinetype.Text == "S04 Controler(T)" || cbomachinetype.Text == "S02 Controler(T)" || cbomachinetype.Text == "T60" || cbomachinetype.Text == "C101W" || cbomachinetype.Text == "C121" || cbomachinetype.Text == "T61N" || cbomachinetype.Text == "RS10 Old" || cbomachinetype.Text == "RS70 Old" || cbomachinetype.Text == "T52" || cbomachinetype.Text == "T16" || cbomachinetype.Text == "T28-Old" || cbomachinetype.Text == "T62" || cbomachinetype.Text == "T61" || cbomachinetype.Text == "RS20 Old")
        {
            txtportno.Text = System.Configuration.ConfigurationManager.ConnectionStrings["FingerDevicePort"].ConnectionString;
        }
        // These models take the PafisPort entry.
        if (cbomachinetype.Text == "PRO 1400" || cbomachinetype.Text == "PRO 1400T" || cbomachinetype.Text == "T52 F(Wifi)" || cbomachinetype.Text == "T52F +(Wifi)" || cbomachinetype.Text == "RS 9" || cbomachinetype.Text == "RS 20 New(Wifi)" || cbomachinetype.Text == "T401F+ (Wifi)" || cbomachinetype.Text == "PRO 1100" || cbomachinetype.Text == "PRO 1700" || cbomachinetype.Text == "PRO 1800" || cbomachinetype.Text == "T401F +" || cbomachinetype.Text == "T401F (New)" || cbomachinetype.Text == "RS20+" || cbomachinetype.Text == "C101(NRT) WIFI" || cbomachinetype.Text == "T61 F" || cbomachinetype.Text == "T71F" || cbomachinetype.Text == "Pro1100+")
        {
            txtportno.Text = System.Configuration.ConfigurationManager.ConnectionStrings["PafisPort"].ConnectionString;
        }
        // These models take the Pro2kport entry; since the lists do not overlap, only one port
        // assignment applies for any model.
        if (cbomachinetype.Text == "Pro 1900T" || cbomachinetype.Text == "Pro 1900" || cbomachinetype.Text == "PRO 1001" || cbomachinetype.Text == "RS70 New" || cbomachinetype.Text == "T28 New" || cbomachinetype.Text == "PRO 1500" || cbomachinetype.Text == "PRO 2 K")
        {
            txtportno.Text = System.Configuration.ConfigurationManager.ConnectionStrings["Pro2kport"].ConnectionString;
        }



        
    }
}
