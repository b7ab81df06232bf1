/*
 * Shows a branch-filtered list of employees in Grid1, with a name search taken from the query
 * string, a radio-button filter on ReginDate length, bulk delete, CSV export and navigation
 * buttons. On the first request, Page_Load creates a folder for the current database and moves
 * stored profile pictures out of mst_employee into image files. It then applies layout classes and
 * language labels, checks the login, binds the grid and checks menu permission. Binddata is the
 * one method that queries and binds Grid1, and paging, the radio buttons and deletion all call it
 * again. The connection string and the branch list are both read from session state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using System.Xml;
public partial class EmployeeList : System.Web.UI.Page
{

    #region  Decryption Technique 

    /// <summary>
    /// Returns the Base64 text of the password's UTF-8 bytes. For example, "500" becomes the bytes
    /// 0x35 0x30 0x30, which give "NTAw".
    /// </summary>
    private string Encryptdata(string password)
    {
        string strmsg = string.Empty;

        byte[] encode = new byte[password.Length];
        encode = System.Text.Encoding.UTF8.GetBytes(password);
        strmsg = Convert.ToBase64String(encode);
        return strmsg;
    }
    /// <summary>
    /// Reverses Encryptdata by turning Base64 text back into bytes and decoding them as UTF-8.
    /// Convert.FromBase64String throws FormatException when the input is not valid Base64.
    /// </summary>
    private string Decryptdata(string encryptpwd)
    {
        string decryptpwd = string.Empty;
        System.Text.UTF8Encoding encodepwd = new System.Text.UTF8Encoding();
        System.Text.Decoder Decode = encodepwd.GetDecoder();
        byte[] todecode_byte = Convert.FromBase64String(encryptpwd);
        // The character count is worked out first so that the char array fits the decoded text
        // exactly.
        int charCount = Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
        char[] decoded_char = new char[charCount];
        Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
        decryptpwd = new String(decoded_char);
        return decryptpwd;
    }

    /// <summary>
    /// Reads a licence limit and a start date from the newest config row. It stores the limit in
    /// Session["users"] and redirects once the start date is more than 365 days old, or redirects
    /// to Licence.aspx when config has no rows. Any exception from these steps is caught and
    /// ignored.
    /// </summary>
    private void checklic()
    {
        try
        {
            try
            {

                // If adding the column throws, for example because it already exists, the update
                // below is skipped as well, so any stored value is kept.
                Database.ExecuteText(Session["con"].ToString(), "Alter table  config Add    Totalemployee varchar(200)");

                

                // The update has no WHERE clause, so every config row receives the encoded "500".
                Database.ExecuteText(Session["con"].ToString(), "update dbo.Config  set  Totalemployee='" + Encryptdata("500") + "'");
            }
            catch (Exception ex)
            { }

            DataTable dt = new DataTable();
            // The subquery picks the row with the largest Id, so only the newest config row
            // counts.
            dt = Database.ExecuteTextDataTable(Session["con"].ToString(), "select  * from  config  where ID=(select MAX(Id) from config)");

            if (dt.Rows.Count > 0)
            {

              

                Session["users"] = Decryptdata(dt.Rows[0]["Totalemployee"].ToString()).Trim();

               

                // FDate is stored encoded the same way as the limit, so it is decoded before
                // DateTime.Parse. A value that cannot be decoded or parsed ends in the outer
                // catch, and then no redirect happens.
                System.DateTime date1 = System.DateTime.Parse(Decryptdata(dt.Rows[0]["FDate"].ToString()));
                System.DateTime date2 = System.DateTime.Now;
                TimeSpan ts = date2.Subtract(date1);
                // TimeSpan.Days counts whole days only. An FDate 400 days back gives 400, which is
                // more than 365, so the user is redirected, while exactly 365 days does not
                // redirect.
                int days = ts.Days;

               if(days>365)
               {
                   Response.Redirect("welcome.aspx");
               }
           
            }
            else
            {
                Response.Redirect("Licence.aspx");
            }

        }
        catch (Exception ex)
        {

        }
    }
    #endregion Decryption end code

    protected void Page_Load(object sender, EventArgs e)
    {

        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // All setup runs only on the first request. On postbacks the event handlers rebind the
        // grid themselves.
        if(!IsPostBack)
        {
            #region  Profile photos moved from database to files

            try
            {
                try
                {
                    // InitialCatalog is the database name from the session connection string, so
                    // each database gets its own folder under ~/GPSPUNCH.
                    SqlConnectionStringBuilder cons = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());
                    string box = cons.InitialCatalog;


                    string path = Server.MapPath("~/GPSPUNCH/" + box);

                    if(!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);   
                    }
                }
                catch (Exception ex)
                {
                        
                }

               
                // Only rows that still hold a picture are selected. Rows cleared further down are
                // not read again on later loads.
                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString()," select empcode,ProfilePic from mst_employee  where ProfilePic is not null  ");

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        try
                        {
                            // If the value cannot be cast to a byte array or the file cannot be
                            // written, the catch moves on to the next row, and that employee's
                            // picture stays in the database.
                            Byte[] bytes = (Byte[])dt.Rows[i]["ProfilePic"];

                            SqlConnectionStringBuilder cons = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());
                            string box = cons.InitialCatalog;
                         
                            // The file is named after the trimmed empcode with ".Jpg" and placed
                            // under ~/UserPhoto/<database>/. WriteAllBytes replaces any file that
                            // already exists.
                            string image = Server.MapPath("~/UserPhoto/" + box + "/" + dt.Rows[i]["empcode"].ToString().Trim() + ".Jpg");
                           
                         

                            System.IO.File.WriteAllBytes(image, bytes);


                        }
                        catch (Exception ex)
                        {
                         
                            continue;
                        }
                      // This point is reached only after the file write succeeds, so the database
                      // copy is cleared only once the file is on disk.
                      using (SqlConnection sqlcon = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
                      using (SqlCommand cmd = new SqlCommand("update mst_employee  set  ProfilePic=null  where  empcode = @empcode", sqlcon))
                      {
                          cmd.Parameters.AddWithValue("@empcode", dt.Rows[i]["empcode"].ToString().Trim());
                          sqlcon.Open();
                          cmd.ExecuteNonQuery();
                      }

            


                    }
                }
            }
            catch (Exception ex)
            {

            }

            #endregion
















            #region Page Asthetic

            // menutype "H" selects the full-width container class. Both branches give the card
            // header the same classes.
            if (Database.menutype == "H")
            {
                Employee1234.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                Employee1234.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }

            #endregion

            #region language
            if (Session["language"] != null)
            {
                string lang = Session["language"].ToString().Trim();

                // The label file is App_Data/<language>.xml, where the name comes straight from
                // Session["language"].
                XmlTextReader xmldata = new XmlTextReader(Server.MapPath("~/App_Data/" + lang + ".xml"));

                DataSet dsLanguage = new DataSet();
                dsLanguage.ReadXml(xmldata);
                xmldata.Close();

                if (dsLanguage.Tables.Count != 0)
                {

                    // Every label and header text comes from the first row of the EmployeeList
                    // table in that XML file.
                    lblListofAllEmployee.Text = dsLanguage.Tables["EmployeeList"].Rows[0]["lblListofAllEmployee"].ToString();
                    CheckBox1.Text =dsLanguage.Tables["EmployeeList"].Rows[0]["SelectAllUn-SelectALL"].ToString();
                    BtnAdd.Text=dsLanguage.Tables["EmployeeList"].Rows[0]["cmdadd"].ToString();
                    BtnDel.Text=dsLanguage.Tables["EmployeeList"].Rows[0]["cmddelete"].ToString();
                    BtnImportFromExcel.Text=dsLanguage.Tables["EmployeeList"].Rows[0]["ImportfromExcel"].ToString();
                    Button1.Text=dsLanguage.Tables["EmployeeList"].Rows[0]["cmdclose"].ToString();
                    Button2.Text=dsLanguage.Tables["EmployeeList"].Rows[0]["cmdexportexcel"].ToString();

                    Grid1.Columns[0].HeaderText = dsLanguage.Tables["EmployeeList"].Rows[0]["Grid1.Columns0"].ToString();
                 
                    Grid1.Columns[1].HeaderText = dsLanguage.Tables["EmployeeList"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = dsLanguage.Tables["EmployeeList"].Rows[0]["Grid1.Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = dsLanguage.Tables["EmployeeList"].Rows[0]["Grid1.Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = dsLanguage.Tables["EmployeeList"].Rows[0]["Grid1.Columns4"].ToString();
                    Grid1.Columns[5].HeaderText = dsLanguage.Tables["EmployeeList"].Rows[0]["Grid1.Columns5"].ToString();
                    Grid1.Columns[6].HeaderText = dsLanguage.Tables["EmployeeList"].Rows[0]["Grid1.Columns6"].ToString();
              
                }
            }
            #endregion
            Title = "Realtime-Employee List";
            // The login check runs after the photo migration and language setup. Without a uid the
            // page redirects to Default.aspx and stops.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            try
            {
                // Adds the ProfilePic column when it is missing. When the column already exists
                // the ALTER throws and the error is ignored.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter TAble Mst_employee Add ProfilePic Image ");

            }
            catch (Exception ex)
            {
                
            }

            // The grid is bound before CheckRights, which may still redirect a user without
            // permission.
            Binddata();
            CheckRights();
        }

    }

    /// <summary>
    /// Loads the current user's row and scans its "per" text one character at a time, building
    /// numbers that are separated by commas. Access is granted when any number equals 8. For
    /// example, "3,8,12," checks 3, 8 and 12 and grants access.
    /// </summary>
    private void CheckRights()
    {

        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());

        if (dt.Rows.Count > 0)
        {
            string token = "";

            int MenuId = 8;
            bool isAuth = false;



            foreach (char ch in dt.Rows[0]["per"].ToString())
            {
                if (ch.ToString() == ",")
                {
                    // A number is checked only when a comma follows it. So in "3,8" only 3 is
                    // checked, and access is refused.
                    if (MenuId == Convert.ToInt32(token))
                        isAuth = true;

                    token = "";


                }
                else
                {

                    // Trim drops whitespace characters, so " 8," is still read as 8.
                    token += ch.ToString().Trim();
                }

            }

            // If no user row is found, nothing is checked and no redirect happens.
            if (!isAuth)
            {
                Response.Redirect("welcome.aspx");
            }
        }

    }
    protected void Grid1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        // The grid keeps no data between requests, so it must be bound again after its page index
        // changes.
        Grid1.PageIndex = e.NewPageIndex;

        Binddata();

    }

    /// <summary>
    /// Builds the employee query from the branch permission list and either the search text or the
    /// radio-button choice, then binds the result to Grid1.
    /// </summary>
    public void Binddata()
    {

        string empowner = "";


        // Branch_per is put into the IN list as it is, and an empty string becomes "0". When the
        // session key is missing, empowner stays empty for this call and later calls read "0".
        if (Session["Branch_per"] != null)
        {
            empowner = Session["Branch_per"].ToString();
            if (empowner.Length == 0)
            {
                empowner = "0";

            }
        }
        else
        {
            Session["Branch_per"] = "0";
        }

        string strname = "";
        // A searchemp value in the query string takes priority, and the radio buttons are ignored
        // while it is present.
        if (Request.QueryString["searchemp"] != null)
        {
            strname = Request.QueryString["searchemp"].ToString();



            // The pwd column is shown under the name DateofJoin. The name is matched as a
            // substring through LIKE with a parameter, so "an" matches "Anand" and "Ravan" under a
            // case-insensitive collation.
            string CmdStr = "SELECT [EmpId],[EmpName] as EmpName ,[Cardno],[EmpCode],[Dept_Name],[Desig_Name],pwd  as [DateofJoin],d.Branch_Name as Branch  FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId and a.branchId in(" + empowner + ")  and empname like '%' + @searchemp + '%'  Order by Branch_NAme,Empcode";

            DataTable employees = new DataTable();
            using (SqlConnection sqlcon = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
            using (SqlCommand cmd = new SqlCommand(CmdStr, sqlcon))
            {
                cmd.Parameters.AddWithValue("@searchemp", strname);
                new SqlDataAdapter(cmd).Fill(employees);
            }
            if (employees.Rows.Count > 0)
            {
                Grid1.DataSource = employees;
                Grid1.DataBind();
            }
            else
            {
                // Binding a null source makes the grid render its empty-data state instead of
                // rows.
                employees = null;
                Grid1.DataSource = employees;
                Grid1.DataBind();
                Grid1.EmptyDataText = "There is no record";
            }

        }
        else
        {
            string SqlStr = "";

            // The buttons are checked in the order 3, 1, 2. If more than one is checked, the last
            // assignment wins, and if none is checked SqlStr stays empty.
            if (RadioButton3.Checked)
            {


                SqlStr = "SELECT [EmpId],[EmpName]  as EmpName,[Cardno],[EmpCode],[Dept_Name],[Desig_Name],pwd  as [DateofJoin],d.Branch_Name as Branch  FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId and a.branchId in(" + empowner + ")  Order by Branch_NAme,Empcode";
            }
            if (RadioButton1.Checked)
            {

                // RadioButton1 keeps employees whose ReginDate is shorter than 6 characters and
                // RadioButton2 keeps those longer than 6, so a length of exactly 6 matches neither
                // filter.
                SqlStr = "SELECT [EmpId],[EmpName] as  EmpName,[Cardno],[EmpCode],[Dept_Name],[Desig_Name],pwd  as [DateofJoin],d.Branch_Name as Branch  FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId and a.branchId in(" + empowner + ")  and len(ReginDate)<6 Order by Branch_NAme,Empcode";
            }
            if (RadioButton2.Checked)
            {
                SqlStr = "SELECT [EmpId],[EmpName] as EmpName,[Cardno],[EmpCode],[Dept_Name],[Desig_Name],pwd  as [DateofJoin],d.Branch_Name as Branch  FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId and a.branchId in(" + empowner + ") and  len(ReginDate)>6  Order by Branch_NAme,Empcode";

            }

            DataTable employees = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), SqlStr);
            if (employees.Rows.Count > 0)
            {
                Grid1.DataSource = employees;
                Grid1.DataBind();
            }
            else
            {

                employees = null;
                Grid1.DataSource = employees;
                Grid1.DataBind();
                Grid1.EmptyDataText = "There is no record";

            }







        }
    }

    /// <summary>
    /// Deletes every employee whose row checkbox is ticked, using the grid's data key for that row.
    /// It then rebinds so the deleted rows disappear.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row1 in Grid1.Rows)
        {
            CheckBox chk = (CheckBox)(row1.FindControl("cbRows"));

            if (chk.Checked == true)
            {
                int idd = Convert.ToInt32(Grid1.DataKeys[row1.RowIndex].Value);

                // Attendance rows for that id are deleted only when Deletemst_employee returns 0.
                int id = TelreVo.BusinessObject.Deletemst_employee(idd);
                if (id == 0)
                {






                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Delete from tran_Attendance Where empid=" + idd);

                }

            }

        }

        Binddata();

    }

    protected void BtnAdd_Click(object sender, EventArgs e)
    {

        Response.Redirect("Employee.aspx?RowId=0");

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        Response.Redirect("Welcome.aspx");
    }

    protected void BtnImportFromExcel_Click(object sender, EventArgs e)
    {
        Response.Redirect("UploadTemplate.aspx");
    }
    /// <summary>
    /// Inserts a second header row under the normal one, with one cell per grid column. Column 0
    /// gets a select-all checkbox and a label. Columns 2 and 3 get 90-pixel text boxes, columns 1,
    /// 4, 5 and 7 get 140-pixel text boxes, and columns 6 and 8 get 30-pixel labels.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {

            GridViewRow headerRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            for (int i = 0; i < Grid1.Columns.Count; i++)
            {

                TableHeaderCell headerCell = new TableHeaderCell();
                TextBox txtsearch = new TextBox();
                CheckBox cb = new CheckBox();
                Label lbl_temp = new Label();
                if (i == 0)
                {

                    cb.ID = "chkallop";
                    headerCell.Controls.Add(cb);
                    headerRow.Controls.Add(headerCell);
                }
                if (i == 0 || i == 6 || i == 8)
                {

                    lbl_temp.Attributes["placeholder"] = "";
                    lbl_temp.Width = 30;



                    lbl_temp.CssClass = "search_textbox";
                    headerCell.Controls.Add(lbl_temp);
                    headerRow.Controls.Add(headerCell);
                }
                else
               if (i == 2 || i == 3)
                {

                    txtsearch.Attributes["placeholder"] = "";
                    txtsearch.Width = 90;
                    txtsearch.Height = 24;
                    txtsearch.CssClass = "search_textbox";
                    
                    headerCell.Controls.Add(txtsearch);
                    headerRow.Controls.Add(headerCell);
                }
                else
               if (i == 1 || i == 4 || i == 5 || i == 7)
                {

                    txtsearch.Attributes["placeholder"] = "";
                    txtsearch.Width = 140;
                    txtsearch.Height = 24;
                    txtsearch.CssClass = "search_textbox";
                    headerCell.Controls.Add(txtsearch);
                    headerRow.Controls.Add(headerCell);
                }
               }
           
            // Position 1 puts the new row right after the existing header. When the grid has no
            // header row, HeaderRow is null, and the exception is caught and ignored.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, headerRow);

        
        }

        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// Sets each data row's cbRows checkbox to match CheckBox1.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            foreach (GridViewRow row1 in Grid1.Rows)
            {
                if (row1.RowType == DataControlRowType.DataRow)
                {

                    CheckBox chk = (CheckBox)(row1.FindControl("cbRows"));

                    if (CheckBox1.Checked == true)
                    {
                        chk.Checked = true;
                    }
                    else
                    {
                        chk.Checked = false;
                    }

                }
            }
        }
        catch
        { }
    }
    /// <summary>
    /// Writes every employee in the permitted branches to TotalEmployee.csv, whatever the current
    /// search or radio filter. It uses the same branch fallback as Binddata.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {

        string attachment = string.Empty;


        string SqlStr = "";
        string empowner = "";


        if (Session["Branch_per"] != null)
        {
            empowner = Session["Branch_per"].ToString();
            if (empowner.Length == 0)
            {
                empowner = "0";

            }
        }
        else
        {
            Session["Branch_per"] = "0";
        }



        SqlStr = "SELECT [EmpName],[Cardno],[EmpCode],[Dept_Name],[Desig_Name],d.Branch_Name as Branch  FROM dbo.mst_employee a,dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId and a.branchId in(" + empowner + ")  Order by Branch_NAme,Empcode";



        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), SqlStr);

        // The trailing comma makes Split return 7 entries, the last one empty, so the header line
        // ends with two commas. Each data row ends with one comma after its 6 fields.
        string headerLine = "Employee Name,Card No.,Employee Code,Department Name,Designation Name,Branch,";

        string[] headers = headerLine.Split(',');




        foreach (string header in headers)
        {
            attachment += header + ',';
        }
        attachment += "\r\n";



        foreach (DataRow row in dt.Rows)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                // Commas inside a value become semicolons so that a value cannot split into extra
                // CSV fields.
                attachment += row[dc.ColumnName].ToString().Replace(",", ";") + ',';
            }
            attachment += "\r\n";
        }
        Response.Clear();
        Response.Buffer = true;

        Response.AddHeader("content-disposition", "attachment;filename=TotalEmployee.csv");
        Response.Charset = "";
        Response.ContentType = "application/text";
        Response.Output.Write(attachment);
        Response.Flush();
        // Response.End stops the page after the file is sent, so no page markup is added to the
        // download.
        Response.End();



    }


    /// <summary>
    /// Each radio button handler rebinds the grid with the filter that is now selected.
    /// </summary>
    protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
    {
        Binddata();
    }
    protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
    {
        Binddata();
    }
    protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
    {
        Binddata();
    }
}
