/*
 * Adds or edits one application user and that user's access rights. On the first request,
 * Page_Load does three things: it localizes the captions from an XML file chosen by the session
 * language, fills the branch and company check lists from the session's permitted ids, and then
 * either pre-checks the defaults for a new user (RowId 0) or loads the stored row and ticks the
 * matching boxes. Permissions travel as comma lists. Each permission checkbox's TabIndex is its
 * code, and the per, Branch_per and Company_per columns hold those codes and ids. cmdsave_Click
 * rebuilds the lists from the form, inserts or updates the row through TelreVo.BusinessObject, and
 * then sets the flag columns with direct SQL updates, while the link buttons switch the MultiView
 * tabs that hold the checkboxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;


public partial class User : System.Web.UI.Page
{
    /// <summary>
    /// Only the title and the cache header are set on every request. Everything else runs on the
    /// first GET, so on a postback the checkbox states restored from ViewState are left alone for
    /// cmdsave_Click to read.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // Holds the permission codes parsed from the per column. Each code is stored at the index
        // of the comma that ends it, and position, which counts every character, bounds the later
        // scan over this array.
        int[] rights = new int[200];
        int position = 0;
        Title = "Admin-> Add/Edit User";
        // NoCache keeps the browser from showing a stored copy of the form, so it reflects the row
        // as loaded now.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Database.menutype chooses the page width. The value "H" gives the full-width
            // container-fluid wrapper, and any other value gives the fixed-width container.
            if (Database.menutype == "H")
            {
                user12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                user12.Attributes.Add("class", "container");
            }

            // Captions are localized only when a language is set in session; otherwise the texts
            // from the markup stay.
            if (Session["language"] != null)
            {
                 string  k = Session["language"].ToString().Trim();
                // Making the folder path end in a separator keeps the StartsWith check below
                // exact, so a sibling folder whose name merely begins with App_Data does not pass.
                string langFolder = Path.GetFullPath(Server.MapPath("~/App_Data/"));
                if (!langFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    langFolder = langFolder + Path.DirectorySeparatorChar;
                }
                // GetFullPath resolves any .. segments in the session value before the containment
                // check. A language of en gives App_Data\en.xml, while a value that climbs out of
                // the folder resolves elsewhere and is not read.
                string langFile = Path.GetFullPath(Path.Combine(langFolder, k + ".xml"));
                DataSet ds1 = new DataSet();
                // When the resolved file lies outside App_Data nothing is read, ds1 keeps no
                // tables, and the caption block below is skipped.
                if (langFile.StartsWith(langFolder, StringComparison.OrdinalIgnoreCase))
                {
                    System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(langFile);
                    // ReadXml turns the file's elements into tables. The code below expects a
                    // table named User whose first row has one column per control caption.
                    ds1.ReadXml(xmlreader);
                    xmlreader.Close();
                }
                // Every caption comes from row 0 of the User table, in a column usually named
                // after the control. Some columns differ from their control's name, for example
                // CheckBox3 reads checkbox13manualpunch and CheckBox4 reads chkaddmachine.
                if (ds1.Tables.Count != 0)


            {


                lblChecktoAllowPermissionasAdmin.Text = ds1.Tables["User"].Rows[0]["lblChecktoAllowPermissionasAdmin"].ToString();
                txtAddEditUserManager.Text = ds1.Tables["User"].Rows[0]["txtAddEditUserManager"].ToString();
                txtUserDetails.Text = ds1.Tables["User"].Rows[0]["txtUserDetails"].ToString();
                lblUserName.Text = ds1.Tables["User"].Rows[0]["lblUserName"].ToString();
                lblDisplayName.Text = ds1.Tables["User"].Rows[0]["lblDisplayName"].ToString();
                lblEMail.Text = ds1.Tables["User"].Rows[0]["lblEMail"].ToString();
                lblMobile.Text = ds1.Tables["User"].Rows[0]["lblMobile"].ToString();
                lblPassword.Text = ds1.Tables["User"].Rows[0]["lblPassword"].ToString();
                txtAccesspermissions.Text = ds1.Tables["User"].Rows[0]["txtAccesspermissions"].ToString();
                LinkButton1.Text = ds1.Tables["User"].Rows[0]["LinkButton1file"].ToString();
                LinkButton2.Text = ds1.Tables["User"].Rows[0]["linkbutton2transcation"].ToString();
                LinkButton4.Text = ds1.Tables["User"].Rows[0]["linkbutton4transcation"].ToString();
                LinkButton5.Text = ds1.Tables["User"].Rows[0]["linkbutton5transcation"].ToString();
                LinkButton6.Text = ds1.Tables["User"].Rows[0]["linkbutton6transcation"].ToString();
                lblFile.Text = ds1.Tables["User"].Rows[0]["lblFile"].ToString();
                chkcompany.Text = ds1.Tables["User"].Rows[0]["chkcompany"].ToString();
                chkemppolicy.Text = ds1.Tables["User"].Rows[0]["chkemppolicy"].ToString();
                chkLeaveApplication.Text = ds1.Tables["User"].Rows[0]["chkLeaveApplication"].ToString();
                chkCopratepolicy0.Text = ds1.Tables["User"].Rows[0]["chkCopratepolicy0"].ToString();
                chkholiday.Text = ds1.Tables["User"].Rows[0]["chkholiday"].ToString();
                chkDept.Text = ds1.Tables["User"].Rows[0]["chkDept"].ToString();
                chkDesgi.Text = ds1.Tables["User"].Rows[0]["chkDesgi"].ToString();
                chkEmployee.Text = ds1.Tables["User"].Rows[0]["chkEmployee"].ToString();
                lblTransaction.Text = ds1.Tables["User"].Rows[0]["lblTransaction"].ToString();
                CheckBox2.Text = ds1.Tables["User"].Rows[0]["CheckBox2"].ToString();
                chkchangeshift.Text = ds1.Tables["User"].Rows[0]["chkchangeshift"].ToString();
                chkcustomshiftcahnge.Text = ds1.Tables["User"].Rows[0]["chkcustomshiftcahnge"].ToString();
                CheckBox1.Text = ds1.Tables["User"].Rows[0]["checkbox1shiftchange"].ToString();
                CheckBox14.Text = ds1.Tables["User"].Rows[0]["checkbox14rostershift"].ToString();
                CheckBox3.Text = ds1.Tables["User"].Rows[0]["checkbox13manualpunch"].ToString();
                CheckBox6.Text = ds1.Tables["User"].Rows[0]["checkbox6downloaddata"].ToString();
                CheckBox10.Text = ds1.Tables["User"].Rows[0]["checkbox10attendanceprocess"].ToString();
                CheckBox20.Text = ds1.Tables["User"].Rows[0]["checkbox20gpspunchapproval"].ToString();
                lblMachineManagement.Text = ds1.Tables["User"].Rows[0]["lblMachineManagement"].ToString();
                CheckBox4.Text = ds1.Tables["User"].Rows[0]["chkaddmachine"].ToString();
                CheckBox18.Text = ds1.Tables["User"].Rows[0]["chkuploadagl"].ToString();
                CheckBox19.Text = ds1.Tables["User"].Rows[0]["chkmachinehardware"].ToString();
                lblReport.Text = ds1.Tables["User"].Rows[0]["lblReport"].ToString();
                chkmaster.Text = ds1.Tables["User"].Rows[0]["chkmaster"].ToString();
                chkdaily.Text = ds1.Tables["User"].Rows[0]["chkdailyrapport"].ToString();
                chkmonthly.Text = ds1.Tables["User"].Rows[0]["chkmonthlyrapport"].ToString();
                CheckBox5.Text = ds1.Tables["User"].Rows[0]["chkforladrapport"].ToString();
                CheckBox7.Text = ds1.Tables["User"].Rows[0]["paysetup"].ToString();
                CheckBox8.Text = ds1.Tables["User"].Rows[0]["chkMonthlyPayProcess"].ToString();
                CheckBox9.Text = ds1.Tables["User"].Rows[0]["chksalaryreport"].ToString();
                CheckBox21.Text = ds1.Tables["User"].Rows[0]["chkloanmaster"].ToString();
                lblAdministration.Text = ds1.Tables["User"].Rows[0]["lblAdministration"].ToString();
                chkUserManeger.Text = ds1.Tables["User"].Rows[0]["chkUserManeger"].ToString();
                chkchangepwd.Text = ds1.Tables["User"].Rows[0]["chkchangepwd"].ToString();
                chkMail.Text = ds1.Tables["User"].Rows[0]["chkMail"].ToString();
                chkMail0.Text = ds1.Tables["User"].Rows[0]["chkMail0"].ToString();
                lblCompany.Text = ds1.Tables["User"].Rows[0]["lblCompany"].ToString();
                chkAccessControl.Text = ds1.Tables["User"].Rows[0]["chkAccessControl"].ToString();
                lblAccessPermission.Text = ds1.Tables["User"].Rows[0]["lblAccessPermission"].ToString();
                lblBranch.Text = ds1.Tables["User"].Rows[0]["lblBranch"].ToString();
                lblAccessPermissions.Text = ds1.Tables["User"].Rows[0]["lblAccessPermissions"].ToString();
                cmdsave.Text = ds1.Tables["User"].Rows[0]["cmdsave"].ToString();
                cmdcancel.Text = ds1.Tables["User"].Rows[0]["cmdcancel"].ToString();
                chkShiftDetails.Text = ds1.Tables["User"].Rows[0]["chkShiftDetails"].ToString();

            }
            }
            // The first view is shown on a fresh load; the link button handlers below switch to
            // the others.
            MultiView1.ActiveViewIndex = 0;
            // Without a signed-in user id the request goes to Default.aspx, and the return keeps
            // the rest of the setup from running.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }


            // Session Branch_per becomes the IN list, so it must hold comma-separated numeric ids
            // such as 1,4. An empty value yields in(), which the database rejects, and the catch
            // then shows the branch alert.
            try
            {
                // Each entry's text joins branch and company, e.g. North(Head Office), and only
                // branches whose company row exists are listed.
                DataTable dtya2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct b.Branchid,b.Branch_Name+ '('+c.companyName+ ')' as Branch_Name from dbo.Mst_Branch  b ,dbo.mst_company c  where b.companyId=c.CompanyId and  BranchId in(" + Session["Branch_per"].ToString() + ") order By BranchId ");

                CheckBoxList1.DataSource = dtya2;
                // Columns[...].ToString() returns the column name, so each item shows the combined
                // name and carries the branch id as its value. That value is what Branch_per
                // stores and what the parsing loop below compares against.
                CheckBoxList1.DataTextField = dtya2.Columns["Branch_Name"].ToString();
                CheckBoxList1.DataValueField = dtya2.Columns["BranchId"].ToString();
                CheckBoxList1.DataBind();
            }
            catch (Exception ex)
            {
                // Both failure alerts register under key vv. RegisterStartupScript keeps only the
                // first script for a key, so when both lookups fail the user sees just this branch
                // message.
                string url = "<script> alert('Message: Create Branch First  !')</script>";
                this.Page.RegisterStartupScript("vv", url);
            }
            string query2 = "";
            // query2 stays empty when the session holds no company ids, which again gives in() and
            // leads to the company alert.
            if (Session["Company_per"].ToString().Length > 0)
            {
                query2 = Session["Company_per"].ToString();
            }
            try
            {
                // Company ids become the CheckBoxList2 values, and they are what Company_per
                // stores.
                DataTable dtya1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct CompanyId,Companyname from dbo.Mst_Company where   CompanyId in(" + query2 + ")  order By CompanyId ");
                CheckBoxList2.DataSource = dtya1;
                CheckBoxList2.DataTextField = dtya1.Columns["Companyname"].ToString();
                CheckBoxList2.DataValueField = dtya1.Columns["CompanyId"].ToString();
                CheckBoxList2.DataBind();
            }
            catch (Exception ex)
            {
                string url = "<script> alert('Message: Create Company First  !')</script>";
                this.Page.RegisterStartupScript("vv", url);
            }

            // RowId 0 marks a new user. The listed permission boxes are pre-checked and every
            // company and branch is selected, while the flag boxes chkleave, CheckBox11,
            // CheckBox12, Chknotification and chkasAdmin keep their markup state.
            if (Request.QueryString["RowId"].ToString() == "0")
            {

                chkcompany.Checked = true;
                chkemppolicy.Checked = true;
                chkLeaveApplication.Checked = true;
                chkCopratepolicy0.Checked = true;
                chkholiday.Checked = true;
                chkDept.Checked = true;
                chkShiftDetails.Checked = true;
                chkDesgi.Checked = true;
                chkEmployee.Checked = true;
                CheckBox2.Checked = true;
                chkchangeshift.Checked = true;
                chkcustomshiftcahnge.Checked = true;
                CheckBox1.Checked = true;
                CheckBox14.Checked = true;
                CheckBox3.Checked = true;
                CheckBox10.Checked = true;
                CheckBox20.Checked = true;
                CheckBox4.Checked = true;
                CheckBox6.Checked = true;
                CheckBox18.Checked = true;
                CheckBox19.Checked = true;
                chkmaster.Checked = true;
                chkdaily.Checked = true;
                chkmonthly.Checked = true;
                CheckBox5.Checked = true;
                CheckBox7.Checked = true;
                CheckBox8.Checked = true;
                CheckBox9.Checked = true;
                CheckBox21.Checked = true;
                chkUserManeger.Checked = true;
                chkchangepwd.Checked = true;
                chkMail.Checked = true;
                chkMail0.Checked = true;
               
                   foreach (ListItem items1 in CheckBoxList2.Items)
                   {
                       items1.Selected = true;
                   }
                   foreach (ListItem items in CheckBoxList1.Items)
                   {
                       items.Selected = true;
                   }

            }
            else
            {
                // For an existing user both lists are cleared first, so that only the ids stored
                // on the row end up selected.
                foreach (ListItem items1 in CheckBoxList2.Items)
                {
                    items1.Selected = false;
                }
                foreach (ListItem items in CheckBoxList1.Items)
                {
                    items.Selected = false;
                }
        }

            {
                // This lookup runs for every RowId, including 0. When no row matches, the defaults
                // set above stay. Convert.ToInt32 throws on a non-numeric RowId before any query
                // is sent.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  dbo.mst_user where User_Id=" + Convert.ToInt32(Request.QueryString["RowId"].ToString()) + "");
                if (dt.Rows.Count > 0)
                {
                    try
                    {
                        // Flag columns are compared as trimmed text against "1". Any other value,
                        // including a NULL read as an empty string, unchecks the box, and if the
                        // column is missing the empty catch leaves the box as it was.
                        if (dt.Rows[0]["leaveaccess"].ToString().Trim() == "1")
                        {
                            chkleave.Checked = true;
                        }
                        else
                        {
                            chkleave.Checked = false;
                        }
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Unlike the leave flag above, a failure reading AllowAccess forces
                        // CheckBox12 off.
                        if (dt.Rows[0]["AllowAccess"].ToString().Trim() == "1")
                        {
                            CheckBox12.Checked = true;
                        }
                        else
                        {
                            CheckBox12.Checked = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        CheckBox12.Checked = false;
                    }
                    try
                    {
                        // dept_per drives CheckBox11, with the same "1" test and the same fallback
                        // to unchecked.
                        if (dt.Rows[0]["dept_per"].ToString().Trim() == "1")
                        {
                            CheckBox11.Checked = true;
                        }
                        else
                        {
                            CheckBox11.Checked = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        CheckBox11.Checked = false;
                    }
                    try
                    {
                        // adminnotification drives Chknotification; a failure here leaves the box
                        // in its markup state.
                        if (dt.Rows[0]["adminnotification"].ToString().Trim() == "1")
                        {
                            Chknotification.Checked = true;
                        }
                        else
                        {
                            Chknotification.Checked = false;
                        }
                    }
                    catch { }

                    // User 1 always gets every company and branch, and both lists are disabled so
                    // they cannot be narrowed. Any other user keeps editable lists.
                    if (dt.Rows[0]["User_Id"].ToString() == "1")
                    {
                        CheckBoxList1.Enabled = false;
                        CheckBoxList2.Enabled = false;
                        foreach (ListItem items1 in CheckBoxList1.Items)
                        {
                            items1.Selected = true;
                        }
                        foreach (ListItem items in CheckBoxList2.Items)
                        {
                            items.Selected = true;
                        }
                    }
                    else
                    {
                        CheckBoxList1.Enabled = true;
                        CheckBoxList2.Enabled = true;
                        // An empty Branch_per is replaced by "0" so the query below reads in(0)
                        // rather than the invalid in(). The change is written back to the session
                        // and persists for later requests.
                        if (Session["Branch_per"].ToString().Length == 0)
                        {
                            Session["Branch_per"] = "0";
                        }
                        // Rebinding replaces the items and drops the selection made earlier. The
                        // stored Branch_per must therefore be applied after this, which the loop
                        // below does.
                        DataTable dtya = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select Distinct b.Branchid,b.Branch_Name+ '('+c.companyName+ ')' as Branch_Name from dbo.Mst_Branch  b ,dbo.mst_company c  where b.companyId=c.CompanyId and  BranchId in(" + Session["Branch_per"].ToString() + ") order By Branchid ");

                        CheckBoxList1.DataSource = dtya;
                        CheckBoxList1.DataTextField = dtya.Columns["Branch_Name"].ToString();
                        CheckBoxList1.DataValueField = dtya.Columns["BranchId"].ToString();
                        CheckBoxList1.DataBind();
                    }

                    txtuserid.Text = dt.Rows[0]["User_Login_Id"].ToString();
                    txtusername.Text = dt.Rows[0]["User_Name"].ToString();

                    try
                    {
                        // A Parent_User_Id of 1 marks the user as an admin and checks chkasAdmin.
                        if (dt.Rows[0]["Parent_User_Id"].ToString().Trim() == "1")
                        {
                            chkasAdmin.Checked = true;
                        }
                        else
                        {
                            chkasAdmin.Checked = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        chkasAdmin.Checked = false;
                    }
                    txtemail.Text = dt.Rows[0]["email"].ToString();
                    txtmobile.Text = dt.Rows[0]["Mobile"].ToString();
                    // The password box is always emptied, and cmdsave_Click refuses to save until
                    // a password is typed again, including on an edit.
                    txtNew2.Value = "";

                    // per holds the permission codes as a comma list such as 3,7,12, or the single
                    // value 0, which the check below treats as all permissions.
                    string permissions = dt.Rows[0]["per"].ToString();

                    // The trailing comma ensures the last id is handled, because the loops below
                    // act on a token only when they reach a comma. For example, 2,5 becomes 2,5,
                    // and selects items 2 and 5. Only the in-memory DataTable is changed; nothing
                    // is written back.
                    dt.Rows[0]["Company_per"] = dt.Rows[0]["Company_per"] + ",";
                    dt.Rows[0]["Branch_per"] = dt.Rows[0]["Branch_per"] + ",";


                    position = 0;
                    string rightToken = "";
                    string companyToken = "";
                    string branchToken = "";

                    // Character scan: digits collect in branchToken, and at each comma the token
                    // is compared with every CheckBoxList1 value, selecting exact text matches,
                    // before being reset. Stored ids that are not in the list are ignored.
                    for (int i = 0; i <= dt.Rows[0]["Branch_per"].ToString().Length - 1; i++)
                    {
                        char c = Convert.ToChar(dt.Rows[0]["Branch_per"].ToString().Substring(i, 1));


                        if (c == ',')
                        {

                            foreach (ListItem items in CheckBoxList1.Items)
                            {
                                if (branchToken == items.Value)
                                {
                                    items.Selected = true;
                                }
                            }
                            branchToken = "";
                        }
                        else
                        {
                            branchToken = branchToken + c;
                        }
                    }

                    // The same scan for companies against the CheckBoxList2 values; with
                    // Company_per 1,3 plus its added comma, companies 1 and 3 are selected.
                    for (int k = 0; k <= dt.Rows[0]["Company_per"].ToString().Length - 1; k++)
                    {
                        char d = Convert.ToChar(dt.Rows[0]["Company_per"].ToString().Substring(k, 1));

                        if (d == ',')
                        {

                            foreach (ListItem items in CheckBoxList2.Items)
                            {
                                if (companyToken == items.Value)
                                {
                                    items.Selected = true;
                                }
                            }
                            companyToken = "";
                        }
                        else
                        {
                            companyToken = companyToken + d;
                        }
                    }

                    // per is expected to end with a comma, as cmdsave_Click writes it, because a
                    // final code without one is not stored. position rises on every character, so
                    // 3,5, stores 3 at rights[1] and 5 at rights[3], leaves rights[0] and
                    // rights[2] at 0, and ends with position 4.
                    foreach (char c in permissions)
                    {


                        if (c.ToString() == ",")
                        {
                            // Convert.ToInt32 needs a numeric token here; an empty token, from two
                            // commas in a row, throws.
                            rights[position] = Convert.ToInt32(rightToken);
                            rightToken = "";
                        }
                        else
                        {
                            rightToken = rightToken + c.ToString();
                        }
                        position++;
                    }




                    // The single value 0 grants everything, so every CheckBox directly inside the
                    // five views is ticked.
                    if (permissions == "0")
                    {
                        // Only direct children of each view are visited. A checkbox nested inside
                        // another container within a view is neither loaded here nor collected on
                        // save.
                        foreach (Control c2 in View1.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                CheckBox ch = c2 as CheckBox;
                                ch.Checked = true;
                            }
                        }
                        foreach (Control c2 in View2.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                CheckBox ch = c2 as CheckBox;
                                ch.Checked = true;
                            }
                        }
                        foreach (Control c2 in View3.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                CheckBox ch = c2 as CheckBox;
                                ch.Checked = true;
                            }
                        }
                        foreach (Control c2 in View4.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                CheckBox ch = c2 as CheckBox;
                                ch.Checked = true;
                            }
                        }
                        foreach (Control c2 in View5.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                CheckBox ch = c2 as CheckBox;
                                ch.Checked = true;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise a box is ticked when its TabIndex equals any entry from
                        // rights[0] to rights[position-1]. The codes in per must therefore match
                        // the TabIndex values set in markup, and boxes are only ever checked here,
                        // never cleared.
                        foreach (Control c2 in View1.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                for (int i = 0; i <= position - 1; i++)
                                {
                                    CheckBox ch = c2 as CheckBox;
                                    if (ch.TabIndex.ToString() == rights[i].ToString())
                                    {
                                        ch.Checked = true;
                                    }
                                }
                            }
                        }
                        foreach (Control c2 in View2.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                for (int i = 0; i <= position - 1; i++)
                                {
                                    CheckBox ch = c2 as CheckBox;
                                    if (ch.TabIndex.ToString() == rights[i].ToString())
                                    {
                                        ch.Checked = true;
                                    }
                                }
                            }
                        }
                        foreach (Control c2 in View3.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                for (int i = 0; i <= position - 1; i++)
                                {
                                    CheckBox ch = c2 as CheckBox;
                                    if (ch.TabIndex.ToString() == rights[i].ToString())
                                    {
                                        ch.Checked = true;
                                    }
                                }
                            }
                        }
                        foreach (Control c2 in View4.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                for (int i = 0; i <= position - 1; i++)
                                {
                                    CheckBox ch = c2 as CheckBox;
                                    if (ch.TabIndex.ToString() == rights[i].ToString())
                                    {
                                        ch.Checked = true;
                                    }
                                }
                            }
                        }
                        foreach (Control c2 in View5.Controls)
                        {
                            if (c2 is CheckBox)
                            {
                                for (int i = 0; i <= position - 1; i++)
                                {
                                    CheckBox ch = c2 as CheckBox;
                                    if (ch.TabIndex.ToString() == rights[i].ToString())
                                    {
                                        ch.Checked = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
    }
    /// <summary>
    /// Opens the second tab (index 1). LinkButton3 and LinkButton4 both open index 2, LinkButton5
    /// opens index 3, LinkButton6 opens index 4, and LinkButton1 returns to index 0.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        MultiView1.ActiveViewIndex = 1;
    }
    protected void LinkButton3_Click(object sender, EventArgs e)
    {
        MultiView1.ActiveViewIndex = 2;
    }
    protected void LinkButton4_Click(object sender, EventArgs e)
    {
        MultiView1.ActiveViewIndex = 2;
    }
    protected void LinkButton5_Click(object sender, EventArgs e)
    {
        MultiView1.ActiveViewIndex = 3;
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        MultiView1.ActiveViewIndex = 0;
    }
    /// <summary>
    /// Saves the form. It requires a password, collects the checked permission codes and the
    /// selected company and branch ids into comma lists, then inserts (RowId 0) or updates the
    /// mst_user row and writes its flag columns.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Page_Load empties the password field on each first load, so every save, including an
        // edit, needs a password typed in; an empty one stops with an alert.
        if (txtNew2.Value.Trim() =="")
        {
            string url = "<script> alert('Message: Required Password')</script>";
            this.Page.RegisterStartupScript("vv", url);
            return;
        }

        // cpy collects the TabIndex of every checked box directly inside View1 to View5, each
        // followed by a comma. Boxes 3, 7 and 12 give 3,7,12, and that trailing comma is what
        // Page_Load's parser needs to store the last code.
        string cpy = "";
        foreach (Control c2 in View1.Controls)
        {
            if (c2 is CheckBox)
            {
                CheckBox ch = c2 as CheckBox;
                if (ch.Checked)
                    cpy = cpy + ch.TabIndex + ",";
            }
        }
        foreach (Control c2 in View2.Controls)
        {
            if (c2 is CheckBox)
            {
                CheckBox ch = c2 as CheckBox;
                if (ch.Checked)
                    cpy = cpy + ch.TabIndex + ",";
            }
        }
        foreach (Control c2 in View3.Controls)
        {
            if (c2 is CheckBox)
            {
                CheckBox ch = c2 as CheckBox;
                if (ch.Checked)
                    cpy = cpy + ch.TabIndex + ",";
            }
        }

        foreach (Control c2 in View4.Controls)
        {
            if (c2 is CheckBox)
            {
                CheckBox ch = c2 as CheckBox;
                if (ch.Checked)
                    cpy = cpy + ch.TabIndex + ",";
            }
        }
        
        foreach (Control c2 in View5.Controls)
        {
            if (c2 is CheckBox)
            {
                CheckBox ch = c2 as CheckBox;
                if (ch.Checked)
                    cpy = cpy + ch.TabIndex + ",";
            }
        }

        {
            // Branch and Cpy, distinct from the lowercase cpy, hold the selected ids with the
            // final comma trimmed, e.g. 2,5.
            string Branch = "";
            string Cpy = "";
            
            try
            {
                foreach (ListItem items in CheckBoxList1.Items)
                {
                    if (items.Selected)
                    {
                        Branch = Branch + items.Value + ",";
                    }
                }
                // With no branch selected, Branch is empty and Remove(-1) throws. The empty catch
                // then skips the company loop, so Cpy stays empty too, and the save ends at the
                // Create Company and Branch First alert.
                Branch = Branch.Remove(Branch.Length - 1);

                foreach (ListItem items in CheckBoxList2.Items)
                {
                    if (items.Selected)
                    {
                        Cpy = Cpy + items.Value + ",";
                    }
                }
                // In the same way, selecting branches but no company leaves Cpy empty and stops
                // the save at that alert.
                Cpy = Cpy.Remove(Cpy.Length - 1);

            }
            catch (Exception ex) { }



            // Session SetPer carries cpy into the insert and update calls. Response.Write also
            // adds it to the response output.
            Session["SetPer"] = cpy;
            Response.Write(cpy);
            int n = 0;
            // new1 starts as the edited user's id, or 0 for a new user. The insert path replaces
            // it with the newest id so that the notification update at the end addresses the
            // inserted row.
            int new1 = Convert.ToInt32(Request.QueryString["RowId"].ToString());



            if (new1 == 0)
            {



                try
                {
                    try
                    {
                        // Nothing is written unless at least one branch and one company are
                        // selected.
                        if ((Branch != "") && (Cpy != ""))
                        {
                            // Inserts with admin flag 0, the literal true, and the lists cpy,
                            // Branch and Cpy. At the end a return of 1 is shown as an existing
                            // record, 9 as a query error, and anything else as success.
                            n = TelreVo.BusinessObject.InsertMst_User(txtuserid.Text, txtusername.Text, txtNew2.Value, 0, true, txtemail.Text, txtmobile.Text,Session["SetPer"].ToString(),Branch,Cpy);
                        
                            Cpy = "";
                            Branch = "";
                            // Follow-up updates run only when the insert did not return 1 or 9.
                            // Each sits in its own try, so one failing does not stop the others.
                            if (n != 1 && n != 9)
                            {

                            try
                            {
                                if (chkasAdmin.Checked == true)
                                {

                                    // The new row is located as the one with the largest User_Id;
                                    // isnull turns an empty table's NULL into 0.
                                    DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select isnull(Max(User_Id),0)as useridd from dbo.mst_user");
                                    // For an admin, user 1's per, Branch_per and Company_per are
                                    // read and written onto the new row together with
                                    // Parent_User_Id 1. This replaces the lists the insert stored
                                    // with user 1's lists.
                                    string query1 = "select  * from dbo.mst_user where user_id=1";
                                    DataTable dt2 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query1);
                                    if (dt2.Rows.Count > 0)
                                    {

                                        new1 = Convert.ToInt32(dt1.Rows[0]["useridd"].ToString());
                                        // Single quotes are doubled so that the copied values stay
                                        // inside their SQL string literals.
                                        string per = dt2.Rows[0]["Per"].ToString().Replace("'", "''");

                                        string branch_per = dt2.Rows[0]["Branch_per"].ToString().Replace("'", "''");

                                        string com_per = dt2.Rows[0]["Company_per"].ToString().Replace("'", "''");

                                        string query2 = "Update dbo.mst_user set Per='" + per + "',Parent_User_Id=1,Branch_per='" + branch_per + "',Company_per='" + com_per + "'  where user_id='" + dt1.Rows[0]["useridd"].ToString() + "'";
                                        Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query2);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                            try
                            {
                                // dept_per follows CheckBox11. Both branches also set new1 to the
                                // newest id, which the final adminnotification update uses.
                                // Session fullaccess is written in the current session, which
                                // belongs to the signed-in editor, not the saved user.
                                if (CheckBox11.Checked == true)
                                {
                                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select isnull(Max(User_Id),0)as useridd from dbo.mst_user");
                                    new1 = Convert.ToInt32(dt.Rows[0]["useridd"].ToString());
                                    string query = "Update dbo.mst_user set dept_per='1'  where user_id='" + dt.Rows[0]["useridd"].ToString() + "'";
                                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                    Session["fullaccess"] = "1";
                                }
                                else
                                {
                                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select isnull(Max(User_Id),0)as useridd from dbo.mst_user");
                                    new1 = Convert.ToInt32(dt.Rows[0]["useridd"].ToString()); ;
                                    string query = "Update dbo.mst_user set dept_per='0'  where user_id='" + dt.Rows[0]["useridd"].ToString() + "'";
                                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                    Session["fullaccess"] = "0";
                                }

                            }
                            catch (Exception ex) { }





                            try
                            {
                                // AllowAccess follows CheckBox12, again addressing the row with
                                // the largest User_Id. The matching session value is likewise set
                                // in the editor's session.
                                if (CheckBox12.Checked == true)
                                {
                                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select isnull(Max(User_Id),0)as useridd from dbo.mst_user");
                                    string query = "Update dbo.mst_user set AllowAccess='1'  where user_id='" + dt.Rows[0]["useridd"].ToString() + "'";
                                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                    Session["AllowAccess"] = "1";
                                }
                                else
                                {
                                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select isnull(Max(User_Id),0)as useridd from dbo.mst_user");
                                    string query = "Update dbo.mst_user set AllowAccess='0'  where user_id='" + dt.Rows[0]["useridd"].ToString() + "'";
                                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                    Session["AllowAccess"] = "0";
                                }

                            }
                            catch (Exception ex) { }


                            try
                            {
                                // leaveaccess follows chkleave, using the same newest-row lookup
                                // and the same session write.
                                if (chkleave.Checked == true)
                                {
                                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select isnull(Max(User_Id),0)as useridd from dbo.mst_user");
                                    string query = "Update dbo.mst_user set leaveaccess='1'  where user_id='" + dt.Rows[0]["useridd"].ToString() + "'";
                                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                    Session["leaveaccess"] = "1";
                                }
                                else
                                {
                                    DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select isnull(Max(User_Id),0)as useridd from dbo.mst_user");
                                    string query = "Update dbo.mst_user set leaveaccess='0'  where user_id='" + dt.Rows[0]["useridd"].ToString() + "'";
                                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                    Session["leaveaccess"] = "0";
                                }

                            }
                            catch (Exception ex) { }
                            }
                        }
                        else
                        {
                            // Reached when no branch or no company is selected. The return skips
                            // the notification update and the result messages.
                            string url = "<script> alert('Message: Create Comapany and Branch First')</script>";
                            this.Page.RegisterStartupScript("vv", url);
                            return;
                        }
                    }
                    catch (Exception ex) { }
                }

                catch (Exception ex)
                {
                    // Shown only if something throws outside the inner try; the inner empty catch
                    // takes most failures first.
                    string url = "<script> alert('Message: Please check your input')</script>";
                    this.Page.RegisterStartupScript("vv", url);
                }
               

            }
            else
            {

                   

                try
                {
                    try
                    {
                        // The edit path also requires at least one branch and one company before
                        // writing anything.
                        if ((Branch != "") && (Cpy != ""))
                        {
                            try
                            {
                                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select * from Mst_User where User_Id='" + new1 + "'");
                                // The admin flag is passed as 1 or 0 from chkasAdmin. Unlike the
                                // insert path, an edit does not copy user 1's lists but saves what
                                // the form selected. The date argument is today's date as a short
                                // string in the server culture.
                                if (chkasAdmin.Checked == true)
                                {
                                    n = TelreVo.BusinessObject.UpdateMst_User(txtuserid.Text, txtusername.Text, txtNew2.Value, 1, true, txtemail.Text, txtmobile.Text, System.DateTime.Now.ToShortDateString(), new1, Session["SetPer"].ToString(), Branch, Cpy);
                                }
                                else
                                {
                                    n = TelreVo.BusinessObject.UpdateMst_User(txtuserid.Text, txtusername.Text, txtNew2.Value, 0, true, txtemail.Text, txtmobile.Text, System.DateTime.Now.ToShortDateString(), new1, Session["SetPer"].ToString(), Branch, Cpy);
                                }
                                try
                                {
                                    // On an edit, the flag updates address new1 directly, and they
                                    // run whatever UpdateMst_User returned.
                                    if (CheckBox11.Checked == true)
                                    {
                                        string query = "Update dbo.mst_user set dept_per='1'  where USER_ID=" + new1 + "";
                                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                        Session["fullaccess"] = "1";
                                    }
                                    else
                                    {
                                        string query = "Update dbo.mst_user set dept_per='0'  where USER_ID=" + new1 + "";
                                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                        Session["fullaccess"] = "0";
                                    }

                                }
                                catch (Exception ex) { }


                                try
                                {
                                    // AllowAccess on the edited row follows CheckBox12, mirroring
                                    // the insert path.
                                    if (CheckBox12.Checked == true)
                                    {
                                        string query = "Update dbo.mst_user set AllowAccess='1'  where USER_ID=" + new1 + "";
                                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                        Session["AllowAccess"] = "1";
                                    }
                                    else
                                    {
                                        string query = "Update dbo.mst_user set AllowAccess='0'  where USER_ID=" + new1 + "";
                                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                        Session["AllowAccess"] = "0";
                                    }

                                }
                                catch (Exception ex) { }


                                try
                                {
                                    // leaveaccess on the edited row follows chkleave.
                                    if (chkleave.Checked == true)
                                    {
                                        string query = "Update dbo.mst_user set leaveaccess='1'  where USER_ID=" + new1 + "";
                                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                        Session["leaveaccess"] = "1";
                                    }
                                    else
                                    {
                                        string query = "Update dbo.mst_user set leaveaccess='0'  where USER_ID=" + new1 + "";
                                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
                                        Session["leaveaccess"] = "0";
                                    }
                                    
                                }
                                catch (Exception ex) { }
                            }
                            catch (Exception ex) { }

                            Branch = "";

                        }
                        else
                        {
                            // With no branch or no company selected the edit stops here, as the
                            // insert does.
                            string url = "<script> alert('Message: Create Comapany and Branch First')</script>";
                            this.Page.RegisterStartupScript("vv", url);
                            return;
                        }
                    }
                    catch (Exception ex) { }
                }
                catch (Exception ex)
                {
                    string url = "<script> alert('Message: Please check your input')</script>";
                    this.Page.RegisterStartupScript("vv", url);
                }

             
            }



            // adminnotification is written for both paths using new1, which holds the edited id
            // or, after a successful insert, the newest id found above.
            if (Chknotification.Checked == true)
            {
                string query = "Update dbo.mst_user set adminnotification=1  where USER_ID=" + new1 + "";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
            }
            else
            {
                string query = "Update dbo.mst_user set adminnotification=0  where USER_ID=" + new1 + "";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), query);
            }
            // Codes 1 and 9 keep the user on the form with focus on the login id field. Any other
            // value counts as saved and leads to usersList.aspx.
            if (n == 1)
            {
                string url = "<script> alert('Message: This Record Alaready Exist')</script>";
                this.Page.RegisterStartupScript("vv", url);
                txtuserid.Focus();
            }
            else
                if (n == 9)
                {
                    string url = "<script> alert('Message: Error In Executing Query')</script>";
                    this.Page.RegisterStartupScript("vv", url);
                    txtuserid.Focus();
                }
                else
                {
                    string url = "<script> alert('Message: Your Record Successfully Saved')</script>";
                    this.Page.RegisterStartupScript("vv", url);
                    // Response.Redirect ends the request, so the line after this block runs only
                    // on the existing-record and query-error outcomes.
                    Response.Redirect("usersList.aspx");
                }
            // Clears the session pwd value; it is reached only when no redirect happened above.
            Session["pwd"] = "";


          
        }
    }
    /// <summary>
    /// Leaves for the user list without saving, discarding any changes on the form.
    /// </summary>
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("usersList.aspx");
    }
    protected void LinkButton6_Click(object sender, EventArgs e)
    {
        MultiView1.ActiveViewIndex = 4;
    }
    protected void chkLeaveApplication_CheckedChanged(object sender, EventArgs e)
    {

    }
}
