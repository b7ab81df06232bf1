/*
 * Records visitor entries and exits in a Visitorinfo table, reached through the connection string
 * held in Session["con"]. On the first GET it adjusts the schema, fills the department,
 * designation and person-to-meet drop-downs for the branches in Session["Branch_per"], and binds
 * the grid to recent entries. A save with Rwid at zero inserts a visitor, stores an optional
 * webcam image under the new row id and fills the printable pass labels. With Rwid set, a save
 * only changes that row's status and out time. Grid row commands either load a row into the form
 * and set Rwid, or toggle its status at once, and typing a contact number pre-fills details from
 * an earlier visit.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using TelreVo;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Drawing.Printing;

public partial class Vtms : System.Web.UI.Page
{
    /// <summary>
    /// Id of the visitor row loaded for editing, kept in ViewState so it survives postbacks; 0
    /// means no row is loaded, which makes BtnSave_Click insert instead of update.
    /// </summary>
    public int Rwid
    {
        get { return ViewState["Rwid"] == null ? 0 : (int)ViewState["Rwid"]; }
        set { ViewState["Rwid"] = value; }
    }

    public DataTable DataTable
    {
        get;
        private set;
    }
  
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, and writes the configured connection strings
        // and device ports into static members of Database before any query runs.
        Database._WF_APPLICATION1 = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

        Database.FingerDevicePort = System.Configuration.ConfigurationManager.ConnectionStrings["FingerDevicePort"].ConnectionString;

        Database.FaceDevicePort = System.Configuration.ConfigurationManager.ConnectionStrings["FaceDevicePort"].ConnectionString;
        // Schema changes and drop-down binding happen only on the first request; on postbacks the
        // controls keep their bound items through view state.
        if (!IsPostBack)
        {
            // If visitor_per already exists, the ALTER throws and the catch skips the reset to 0
            // in the same block, so existing values are cleared only when the column is first
            // added.
            try
            {
                Database.ExecuteText(Session["con"].ToString(), "Alter Table    mst_user  Add  visitor_per int ");
                Database.ExecuteText(Session["con"].ToString(), "update    mst_user  set   visitor_per=0 ");

            }
            catch (Exception ex)
            {

            }

            // Throws once the table exists and the error is ignored, so in practice this creates
            // Visitorinfo once per database.
            try
            {
                Database.ExecuteText(Session["con"].ToString(), @"CREATE TABLE [dbo].[Visitorinfo](
	[id] [int] IDENTITY(1, 1) NOT NULL,
	[NumberofPersons] [nvarchar](10) NULL,
	[VisitorName] [nvarchar](255) NULL,
	[Deptid] [int] NULL,
	[Desigid] [int] NULL,
	[Emailaddress] [nvarchar](255) NULL,
	[ContactNumber] [nvarchar](255) NULL,
	[Address] [nvarchar](255) NULL,
	[ToMeet] [nvarchar](255) NULL,
	[Dateandtime] [datetime] NULL,
	[FloorNo] [nvarchar](50) NULL,
	[PreparedBy] [nvarchar](150) NULL,
	[VisitorCompany] [nvarchar](255) NULL,
	[Accessories] [nvarchar](255) NULL,
	[Status] [nvarchar](255) NULL,
	[SecurityLevel] [nvarchar](255) NULL,
	[IdProofCategory] [nvarchar](255) NULL,
	[IdProof] [nvarchar](255) NULL,
	[InTime] [datetime] NULL,
	[Outtime] [datetime] NULL,
	[NumberofIssueCard] [nvarchar](20) NULL,
	[carddvalidity] [nvarchar](20) NULL,
	[imagepath] [nvarchar](500) NULL,
	[ToMeetid] [int] NULL,
	[visitper] [nvarchar](500) NULL,
	[Remark] [nvarchar](255) NULL,
	[Dept_Names] [nvarchar](255) NULL,
	[Desig_Names] [nvarchar](255) NULL
) ON [PRIMARY]
    ");
            }
            catch (Exception ex)
            {
              
            }

            try
            {
                // Runs on each first load and gives visitor permission to every user whose
                // parent_user_id is 1.
                Database.ExecuteText(Session["con"].ToString(), "update    mst_user  set   visitor_per=1 where  parent_user_id=1  ");

            }
            catch (Exception ex)
            {

            }

            string str;
            // Adds the name columns to tables created without them; when they already exist the
            // ALTER throws and is ignored.
            try
            {
                str = "alter table Visitorinfo add  Dept_Names  nvarchar(255),Desig_Names  nvarchar(255)"; ;
                Database.ExecuteText(Session["con"].ToString(), str);

            }
            catch (Exception ex)
            {
                
            }
            try
            {
                // Copies the current department and designation names into each visitor row
                // through joins on the master tables; rows with no matching id keep their old
                // value.
                Database.ExecuteText(Session["con"].ToString(), "Update   Visitorinfo  set       Dept_Names = dept.Dept_Name  from Visitorinfo emp  INNER JOIN  Mst_department dept on emp.deptid=dept.deptid ");

                Database.ExecuteText(Session["con"].ToString(), " Update   Visitorinfo  set       desig_names = dept.desig_name  from Visitorinfo emp  INNER JOIN  Mst_designation dept on emp.desigid=dept.desigid  ");

            }
            catch (Exception ex)
            {
            }
            // branchPer is a comma list of branch ids pasted into the IN(...) clauses below; an
            // empty session value becomes "0". When the session key is missing, the session is set
            // to "0" but branchPer stays empty for this request.
            string branchPer = "";
            if (Session["Branch_per"] != null)
            {
                branchPer = Session["Branch_per"].ToString();
                int branchPerLength = branchPer.Length;

                if (branchPerLength == 0)
                { branchPer = "0"; }
               
            }
            else
            { Session["Branch_per"] = "0"; }

            // Lists only departments that have at least one employee in a permitted branch; column
            // 0 gives the value (id) and column 1 the text (name), so this depends on
            // mst_Department's column order.
            DataTable dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select Distinct * from dbo.mst_Department  where Deptid in(Select Distinct DeptID  from dbo.mst_employee Where  BranchId in("+branchPer+")) order by dept_name");
            cboDeptid.DataSource = dt;
            cboDeptid.DataTextField = dt.Columns[1].ToString();
            cboDeptid.DataValueField = dt.Columns[0].ToString();
            cboDeptid.DataBind();




            // Designations are not filtered by branch; as with departments, column 0 is the value
            // and column 1 the text.
            DataTable dtDesignation = BusinessObject.SelectMst_DesignationList();
            cboDesigid.DataSource = dtDesignation;
            cboDesigid.DataValueField = dtDesignation.Columns[0].ToString();
            cboDesigid.DataTextField = dtDesignation.Columns[1].ToString();
            cboDesigid.DataBind();

            // Text is name and code joined by a slash, e.g. name A with code E01 shows "A/E01";
            // the value is empid, stored later as ToMeetid.
            DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "Select  empid,empname+'/'+empcode as empname from  mst_employee   where   BranchId in(" + branchPer + ") order by Empname ");
            cboToMeet.DataSource = dt1;
            cboToMeet.DataTextField = dt1.Columns[1].ToString();
            cboToMeet.DataValueField = dt1.Columns[0].ToString();
            cboToMeet.DataBind();


            binddata();

            // Expects Session["Company_per"] to be set, as ToString is called on it directly; the
            // first permitted company by CompanyId becomes the pass header.
            if (Session["Company_per"].ToString().Length > 0)
            {
                string companyPer = Session["Company_per"].ToString();
                DataTable dtc = Database.ExecuteTextDataTable(Session["con"].ToString(), " SELECT companyname  FROM dbo.Mst_Company  where companyId in(" + companyPer + ") Order by [CompanyId] ");
                if (dtc.Rows.Count > 0)
                {
                    lblcompvisitpass.Text = dtc.Rows[0]["CompanyNAme"].ToString();
                }
            }
        }
    }
    /// <summary>
    /// Binds the grid to rows whose InTime date falls between three days ago and today. Dates are
    /// compared as yyyyMMdd strings (style 112), so a whole day counts: day D shows rows from D-3
    /// through D, four calendar days. Style 103 gives dd/mm/yyyy, and style 108 cut to five
    /// characters gives hh:mm. Newest id first.
    /// </summary>
    private void binddata()
    {
        DateTime toda = System.DateTime.Now;
        DateTime fromda = toda.AddDays(-3);

        DataTable dt;
        dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "select id, VisitorNAme,contactNumber,EMailAddress,Visitorcompany  ,convert(char(10),InTime,103) as EntryDate,convert(char(5),InTime,108) as InTime,convert(char(5),OutTime,108) as OutTime,Status  from Visitorinfo where convert(char(10),InTime,112) between '" + fromda.ToString("yyyyMMdd") + "' and '" + System.DateTime.Now.ToString("yyyyMMdd") + "'  order by  id desc  ");
        Grid1.DataSource = dt;
        Grid1.DataBind();
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.EmptyDataText = "No More Data Found";
    }
   
    /// <summary>
    /// menutype is a static member of Database, so the choice is not kept per session.
    /// </summary>
    protected void btnVertical_Click(object sender, EventArgs e)
    {
        Database.menutype = "V";
        Response.Redirect("welcome.aspx");
    }
    protected void btnHorzental_Click(object sender, EventArgs e)
    {
        Database.menutype = "H";
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Copies form values and the pass number into the printable pass labels; it must run before
    /// the form is cleared. The time uses "hh", a 12-hour clock without AM/PM. Each drop-down needs
    /// a selected item, or SelectedItem.Text fails.
    /// </summary>
    private void clearandset(string gatepass)
    {
        lbldate.Text = DateTime.Now.ToString("dd-MM-yyyy");
        lbltime.Text = DateTime.Now.ToString("hh:mm");
        lblgatepassno.Text = gatepass;
        lblvisitorname.Text = txtVisitorName.Text;
        lblcompany.Text = txtVisitorCompany.Text;
        lblcontactno.Text = txtContactNumber.Text;
        lbltomeet.Text = cboToMeet.SelectedItem.Text;
        lbldepartment.Text = cboDeptid.SelectedItem.Text;
        lbldesignation.Text = cboDesigid.SelectedItem.Text;
        lblaccessories.Text = txtAccessories.Text;
        lblfloorno.Text = txtFloorNo.Text;
        lblperpose.Text = visitper.Text.Trim(); 
        lblvalidtime.Text = cbocarddvalidity.Text;
    }

    /// <summary>
    /// Checks run in order (name, contact number, id proof, purpose). Each failure registers an
    /// alert under the same key "vv" and returns, so only the first missing field is reported.
    /// </summary>
    protected void BtnSave_Click(object sender, EventArgs e)
    {
        string confirmValue;
        if (txtVisitorName.Text.Trim() == "") {
            confirmValue = "<script> alert('Message: Required Visitor Name')</script>";
            this.Page.RegisterStartupScript("vv", confirmValue);
            return;
        }
        if (txtContactNumber.Text.Trim() == "")
        {
            confirmValue = "<script> alert('Message: Required Visitor Contact Number')</script>";
            this.Page.RegisterStartupScript("vv", confirmValue);
            return;
        }
        if (txtIdProof.Text.Trim() == "")
        {
            confirmValue = "<script> alert('Message: Required id Proof')</script>";
            this.Page.RegisterStartupScript("vv", confirmValue);
            return;
        }
        if (visitper.Text.Trim() == "")
        {
            confirmValue = "<script> alert('Message: Required Visitor Purpose')</script>";
            this.Page.RegisterStartupScript("vv", confirmValue);
            return;
        }
        // Insert path: InTime comes from the server's getdate(), and Outtime stays null until a
        // status update.
        if (Rwid == 0)
        {
            using (SqlConnection conn = new SqlConnection(Session["con"].ToString()))
            using (SqlCommand cmd = new SqlCommand("insert into Visitorinfo(VisitorName,VisitorCompany,Address,ContactNumber," +
                "Emailaddress,IdProofCategory,IdProof,Accessories,NumberofIssueCard,Status,Deptid," +
                "Desigid,ToMeetid,ToMeet,FloorNo,visitper,Remark,InTime,carddvalidity) Values(" +
                "@VisitorName,@VisitorCompany,@Address,@ContactNumber,@Emailaddress,@IdProofCategory,@IdProof," +
                "@Accessories,@NumberofIssueCard,@Status,@Deptid,@Desigid,@ToMeetid,@ToMeet,@FloorNo," +
                "@visitper,@Remark,getdate(),@carddvalidity)", conn))
            {
                cmd.Parameters.AddWithValue("@VisitorName", txtVisitorName.Text.Trim());
                cmd.Parameters.AddWithValue("@VisitorCompany", txtVisitorCompany.Text.Trim());
                cmd.Parameters.AddWithValue("@Address", txtAddress.Text.Trim());
                cmd.Parameters.AddWithValue("@ContactNumber", txtContactNumber.Text.Trim());
                cmd.Parameters.AddWithValue("@Emailaddress", txtEmailaddress.Text.Trim());
                cmd.Parameters.AddWithValue("@IdProofCategory", cboIdProofCategory.SelectedValue);
                cmd.Parameters.AddWithValue("@IdProof", txtIdProof.Text.Trim());
                cmd.Parameters.AddWithValue("@Accessories", txtAccessories.Text.Trim());
                cmd.Parameters.AddWithValue("@NumberofIssueCard", txtNumberofIssueCard.Text.Trim());
                cmd.Parameters.AddWithValue("@Status", cboStatus.SelectedValue);
                cmd.Parameters.AddWithValue("@Deptid", cboDeptid.SelectedValue);
                cmd.Parameters.AddWithValue("@Desigid", cboDesigid.SelectedValue);
                cmd.Parameters.AddWithValue("@ToMeetid", cboToMeet.SelectedValue);
                cmd.Parameters.AddWithValue("@ToMeet", cboToMeet.SelectedItem.Text);
                cmd.Parameters.AddWithValue("@FloorNo", txtFloorNo.Text.Trim());
                cmd.Parameters.AddWithValue("@visitper", visitper.Text.Trim());
                cmd.Parameters.AddWithValue("@Remark", txtRemark.Text.Trim());
                cmd.Parameters.AddWithValue("@carddvalidity", cbocarddvalidity.Text.Trim());
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            // Re-runs the name back-fill so the new row gets its department and designation names.
            try
            {
                Database.ExecuteText(Session["con"].ToString(), "Update   Visitorinfo  set       Dept_Names = dept.Dept_Name  from Visitorinfo emp  INNER JOIN  Mst_department dept on emp.deptid=dept.deptid ");

                Database.ExecuteText(Session["con"].ToString(), " Update   Visitorinfo  set       desig_names = dept.desig_name  from Visitorinfo emp  INNER JOIN  Mst_designation dept on emp.desigid=dept.desigid  ");

            }
            catch (Exception ex)
            {
            }

            // Takes the highest id, which is used as the pass number and the image file name;
            // isnull turns an empty table into 0. The aggregate returns one row, so this branch is
            // entered.
            DataTable dt1 = Database.ExecuteTextDataTable(Session["con"].ToString(), "select isnull(max(id),0) as  dts from Visitorinfo");
            string gatepass = "NA";
            if (dt1.Rows.Count > 0)
            {
                gatepass = dt1.Rows[0]["dts"].ToString();

                try
                {
                    // HiddenField1 carries the photo as a PNG data URL from the browser. The
                    // prefix is stripped, and values of 10 characters or fewer count as no photo.
                    string IMG = HiddenField1.Value;
                    IMG = IMG.Replace("data:image/png;base64,", "");
                    if (IMG.Length > 10)
                    {
                        using (System.IO.MemoryStream MyMemoryStream = new System.IO.MemoryStream(Convert.FromBase64String(IMG.Trim())))
                        using (System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(MyMemoryStream))
                        {
                            // Images go in a folder named after the database in the connection
                            // string, so each database keeps its own VisitorImage subfolder;
                            // CreateDirectory does nothing if the folder exists.
                            SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder(Session["con"].ToString());
                            string dbname = connBuilder.InitialCatalog;
                            string uploadsDir = Server.MapPath("~/VisitorImage/" + dbname);
                            Directory.CreateDirectory(uploadsDir);
                            myBitmap.Save(uploadsDir + "/" + gatepass + ".Jpg");
                            // Clearing the field stops the same image from being posted again with
                            // the next request.
                            HiddenField1.Value = "";
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }           
            clearandset( gatepass);
            // After the page renders, the browser opens the pass modal and loads the visitor
            // image.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "Pop", "openModal();", true);
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "text", "loadvisitimg()", true);

            binddata();
        }
        else
        {
            // Update path: only status and Outtime change, and other edited form fields are not
            // saved. Outtime is set to now whatever status is chosen.
            using (SqlConnection conn = new SqlConnection(Session["con"].ToString()))
            using (SqlCommand cmd = new SqlCommand("update Visitorinfo set status=@Status,Outtime=getdate() where id=@id", conn))
            {
                cmd.Parameters.AddWithValue("@Status", cboStatus.SelectedValue);
                cmd.Parameters.AddWithValue("@id", Rwid);
                conn.Open();
                cmd.ExecuteNonQuery();
            }

            // Reset so the next save inserts a new visitor.
            Rwid = 0;

            binddata();
        }

    }

    /// <summary>
    /// Shows a fixed invalid-login alert under key "vv" and reads no input.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string confirmValue;
        confirmValue = "<script> alert('Message: Invalid Username Or Password')</script>";
        this.Page.RegisterStartupScript("vv", confirmValue);
    }
    /// <summary>
    /// Handles only the SendMail command, whose CommandArgument must be the row id. The new status
    /// is the opposite of the button's text: "Sign In" gives "Sign Out", and any other text gives
    /// "Sign In".
    /// </summary>
    protected void Grid1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        string status = "Sign In";
        if (e.CommandName == "SendMail")
        {
            Button btnSendMail = e.CommandSource as Button;
            string buttonText = btnSendMail.Text;

            if (buttonText == "Sign In") { status = "Sign Out"; }
            else { status = "Sign In"; }

            Int32 intRowId = Convert.ToInt32(e.CommandArgument);
            // With CheckBox1 checked, the row is loaded into the form and Rwid is set, so the next
            // save updates that row's status; otherwise the toggled status is written at once.
            if (CheckBox1.Checked)
            {

                Rwid = intRowId;

                DataTable dtCustomer = Database.ExecuteTextDataTable(Session["con"].ToString(), "select * from  Visitorinfo where id=" + Rwid + " ");
                if (dtCustomer.Rows.Count > 0)
                {
                    txtVisitorName.Text = dtCustomer.Rows[0]["VisitorName"].ToString();
                    txtVisitorCompany.Text = dtCustomer.Rows[0]["VisitorCompany"].ToString();
                    txtAddress.Text = dtCustomer.Rows[0]["Address"].ToString();
                    txtContactNumber.Text = dtCustomer.Rows[0]["ContactNumber"].ToString();
                    txtEmailaddress.Text = dtCustomer.Rows[0]["Emailaddress"].ToString();
                    // The stored values must match items bound in Page_Load; for ToMeetid and
                    // Deptid this means the employee or department must fall in a permitted
                    // branch.
                    cboIdProofCategory.SelectedValue = dtCustomer.Rows[0]["IdProofCategory"].ToString();
                    txtIdProof.Text = dtCustomer.Rows[0]["IdProof"].ToString();
                    txtAccessories.Text = dtCustomer.Rows[0]["Accessories"].ToString();
                    txtNumberofIssueCard.Text = dtCustomer.Rows[0]["NumberofIssueCard"].ToString();
                    cboStatus.SelectedValue = dtCustomer.Rows[0]["Status"].ToString();
                    cboDeptid.SelectedValue = dtCustomer.Rows[0]["Deptid"].ToString();
                    cboDesigid.SelectedValue = dtCustomer.Rows[0]["Desigid"].ToString();
                    cboToMeet.SelectedValue = dtCustomer.Rows[0]["ToMeetid"].ToString();
                    txtFloorNo.Text = dtCustomer.Rows[0]["FloorNo"].ToString();
                    visitper.Text = dtCustomer.Rows[0]["visitper"].ToString();
                    txtRemark.Text = dtCustomer.Rows[0]["Remark"].ToString();
                }
            }
            else
            {
                if (intRowId > 0)
                {
                    // Outtime is set to now on every toggle, including a switch back to "Sign In".
                    Database.ExecuteText(Session["con"].ToString(), "update Visitorinfo set status='" + status + "',Outtime=getdate() where id=" + intRowId + "");

                    intRowId = 0;

                    binddata();
                }
            }
        }
    }

    /// <summary>
    /// Looks up an earlier visit only after more than 8 characters: 9 digits trigger it, 8 do not.
    /// Without ORDER BY, which earlier row comes first is not defined. Only identity fields are
    /// filled; department, person to meet and purpose are left as they are.
    /// </summary>
    protected void txtContactNumber_TextChanged(object sender, EventArgs e)
    {
        if (txtContactNumber.Text.Length > 8)
        {
            DataTable dtCustomer = new DataTable();
            using (SqlDataAdapter da = new SqlDataAdapter("select * from  Visitorinfo where ContactNumber=@ContactNumber ", Session["con"].ToString()))
            {
                da.SelectCommand.Parameters.AddWithValue("@ContactNumber", txtContactNumber.Text.Trim());
                da.Fill(dtCustomer);
            }
            if (dtCustomer.Rows.Count > 0)
            {
                txtVisitorName.Text = dtCustomer.Rows[0]["VisitorName"].ToString();
                txtVisitorCompany.Text = dtCustomer.Rows[0]["VisitorCompany"].ToString();
                txtAddress.Text = dtCustomer.Rows[0]["Address"].ToString();
                txtContactNumber.Text = dtCustomer.Rows[0]["ContactNumber"].ToString();
                txtEmailaddress.Text = dtCustomer.Rows[0]["Emailaddress"].ToString();
                cboIdProofCategory.SelectedValue = dtCustomer.Rows[0]["IdProofCategory"].ToString();
                txtIdProof.Text = dtCustomer.Rows[0]["IdProof"].ToString();
            }
        }
    }
}
