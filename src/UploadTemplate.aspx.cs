/*
 * Imports employee data from an uploaded delimited text file in two steps and turns it into
 * employee master records in SQL Server. UploadExl_Click empties and widens dbo.Temp_template,
 * saves the file under a timestamped name, and passes it to LoadDataIntoGridView. That method
 * splits the lines into a DataTable, binds it to GridView1 and calls FillDataInTemp, which inserts
 * each grid row into Temp_template. cmdsave_Click later reads whatever Temp_template holds,
 * resolves department, designation, branch, company, office-time and shift ids, and updates or
 * inserts mst_employee rows plus tblEnroll entries. Both steps take their connection string from
 * Session["con"] and report problems through msg.Text and startup alerts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class UploadTemplate : System.Web.UI.Page
{
    /// <summary>
    /// On the first request only, chooses the CSS class of the uploadtemplate element from
    /// Database.menutype: "H" gives the full-width container-fluid, any other value the fixed-width
    /// container. Postbacks do not run this branch.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Database.menutype == "H")
            {
                uploadtemplate.Attributes.Add("class", "container-fluid");
            }
            else
            {
                uploadtemplate.Attributes.Add("class", "container");
            }
        }

    }

    /// <summary>
    /// Inserts one dbo.Temp_template row per GridView1 row, each through its own connection, so
    /// GridView1 must already be bound. Cells are read by position, so the column order of the
    /// uploaded file decides which staging column each value lands in. The "&amp;nbsp;" that
    /// GridView renders for empty cells is removed from each value. A row that throws appends a
    /// message to msg.Text and the loop goes on, so rows inserted before it stay.
    /// </summary>
    private void FillDataInTemp()
    {
        for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
        {
            if (GridView1.Rows[i].Cells[0].ToString().Length > 0)
            {
                try
                {
                    // Cell 16 is the seventeenth column. In a file with fewer columns Cells[16]
                    // throws here, and the value becomes an empty string instead of the whole row
                    // failing. This value is what the insert below binds to @CompanyName.
                    string DOB = "";
                    try
                    { DOB = GridView1.Rows[i].Cells[16].Text.ToString(); }
                    catch (Exception)
                    { DOB = ""; }
                    // Rows whose first cell is one character or less after removing "&nbsp;" and
                    // trimming are skipped without a message; for example "A" is skipped and "Al"
                    // is inserted.
                    if (GridView1.Rows[i].Cells[0].Text.Replace("&nbsp;", "").Trim().Length > 1)
                    {
                        using (SqlConnection con = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
                        using (SqlCommand cmd = new SqlCommand("Insert into dbo.Temp_template(EmployeeName,FatherName,Paycode,CardNo,EmailAddress,phoneno,Department,Designation,BranchName,OfficeTimePolicy,ShiftStartDate,ShiftCode,WeeklyOff,CompanyName,DateofBirth,Dateofjoin,cardno1)" +
                      " Values(@EmployeeName,@FatherName,@Paycode,@CardNo,@EmailAddress,@phoneno,@Department,@Designation,@BranchName,@OfficeTimePolicy,@ShiftStartDate,@ShiftCode,@WeeklyOff,@CompanyName,@DateofBirth,@Dateofjoin,@cardno1)", con))
                        {
                            cmd.Parameters.AddWithValue("@EmployeeName", GridView1.Rows[i].Cells[0].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@FatherName", GridView1.Rows[i].Cells[1].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@Paycode", GridView1.Rows[i].Cells[2].Text.Replace("&nbsp;", ""));
                            // Padding runs before "&nbsp;" is removed. "123" becomes "00000123".
                            // An empty cell, rendered as "&nbsp;" (6 characters), gets 2 zeros and
                            // ends as "00".
                            cmd.Parameters.AddWithValue("@CardNo", sReplicate(GridView1.Rows[i].Cells[3].Text, 8).Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@EmailAddress", GridView1.Rows[i].Cells[5].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@phoneno", GridView1.Rows[i].Cells[6].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@Department", GridView1.Rows[i].Cells[7].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@Designation", GridView1.Rows[i].Cells[8].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@BranchName", GridView1.Rows[i].Cells[9].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@OfficeTimePolicy", GridView1.Rows[i].Cells[10].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@ShiftStartDate", GridView1.Rows[i].Cells[13].Text.Replace("&nbsp;", ""));
                            // Shift codes are padded to 3 characters, so "1" becomes "001". An
                            // empty cell's "&nbsp;" is already longer than 3, gets no zeros and
                            // ends as an empty string.
                            cmd.Parameters.AddWithValue("@ShiftCode", sReplicate(GridView1.Rows[i].Cells[14].Text, 3).Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@WeeklyOff", GridView1.Rows[i].Cells[15].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@CompanyName", DOB);
                            cmd.Parameters.AddWithValue("@DateofBirth", GridView1.Rows[i].Cells[11].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@Dateofjoin", GridView1.Rows[i].Cells[12].Text.Replace("&nbsp;", ""));
                            cmd.Parameters.AddWithValue("@cardno1", GridView1.Rows[i].Cells[4].Text.Replace("&nbsp;", ""));
                            con.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception EXxcept)
                {
                    // i is zero-based, so the first grid row is reported as Row 1. The exception
                    // text is HTML-encoded because it is appended to the label's markup.
                    msg.Text += " Row " + (i + 1) + " not saved: " + HttpUtility.HtmlEncode(EXxcept.Message);
                }

            }
        }
    }

    /// <summary>
    /// Reads one sheet of an Excel workbook into a DataSet through OLE DB, choosing the provider by
    /// extension. The extension check is case-sensitive, so a name ending in ".XLSX" or ".csv"
    /// returns null without opening anything.
    /// </summary>
    public DataSet ImportFromExcel(string file)
    {
        int i = 0;
        DataSet ds = new DataSet();
        Dictionary<string, string> props = new Dictionary<string, string>();

        // XLSX - Excel 2007, 2010, 2012, 2013
        if (file.EndsWith(".xlsx"))
        {
            props["Provider"] = "Microsoft.ACE.OLEDB.12.0;";
            props["Extended Properties"] = "Excel 12.0 XML";
        }
        // XLS - Excel 2003 and Older
        else if (file.EndsWith(".xls"))
        {
            props["Provider"] = "Microsoft.Jet.OLEDB.4.0";
            props["Extended Properties"] = "Excel 8.0";
        }
        else
            return null;

        props["Data Source"] = file;

        // Each dictionary entry becomes "Key=Value;" in the connection string; for example, the
        // .xls provider entry becomes "Provider=Microsoft.Jet.OLEDB.4.0;".
        StringBuilder sb = new StringBuilder();

        foreach (KeyValuePair<string, string> prop in props)
        {
            sb.Append(prop.Key);
            sb.Append('=');
            sb.Append(prop.Value);
            sb.Append(';');
        }
        using (OleDbConnection Connection = new OleDbConnection(sb.ToString()))
        {
            Connection.Open();

            OleDbCommand Command = new OleDbCommand();

            Command.Connection = Connection;

            // The Tables schema lists worksheets, and named ranges, by TABLE_NAME, with worksheet
            // names carrying a trailing "$" such as "Sheet1$".
            DataTable sheets = Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            foreach (DataRow dataRow in sheets.Rows)
            {
                string SheetName = string.Empty;
                DataTable dt;
                // i starts at 0 and is incremented after the first load, so only the first entry
                // of the schema table is queried; the remaining entries are looped over without
                // effect.
                if (i == 0)
                {
                    SheetName = dataRow["TABLE_NAME"].ToString();
                    Command.CommandText = "SELECT * FROM [" + SheetName + "]";

                    dt = new DataTable();
                    // The DataTable is named without the "$", so "Sheet1$" is added as table
                    // "Sheet1".
                    dt.TableName = SheetName.Replace("$", string.Empty);

                    OleDbDataAdapter Adapter = new OleDbDataAdapter(Command);
                    Adapter.Fill(dt);
                    ds.Tables.Add(dt);
                    i++;
                }
            }
            Command = null;
            Connection.Close();
            return ds;
        }
    }

    /// <summary>
    /// Left-pads a value with zeros up to maxlength characters. The zero count comes from the
    /// untrimmed length, but the trimmed value is appended: "45" with 8 gives "00000045", while "
    /// 45" gives 5 zeros and "0000045". When the value is already maxlength or longer, the count is
    /// zero or negative, the loop does not run, and only the trimmed value is returned. A null
    /// value throws.
    /// </summary>
    private string sReplicate(string sVal, int maxlength)
    {
        int intTotZeros = 0;
        string temp = "";
        string sreturnval = "";
        intTotZeros = maxlength - sVal.ToString().Length;
        for (int i = 0; i < intTotZeros; i++)
        {
            temp = temp + "0";
        }
        sreturnval = temp + sVal.ToString().Trim();
        return sreturnval;
    }

    /// <summary>
    /// Parses the saved upload into a DataTable, binds it to GridView1 and then stages it through
    /// FillDataInTemp. The first line supplies the column names, and each later line is one record
    /// split on the delimiter chosen in DropDownList1. Only the file-name part of filename is used,
    /// under ~/Databasebackup, the folder UploadExl_Click saves to.
    /// </summary>
    private void LoadDataIntoGridView(string filename)
    {
        int j = 0;
        string FilePath = Server.MapPath("~/Databasebackup").ToString() + "/" + Path.GetFileName(filename.Trim());
        StreamReader SR = new StreamReader(FilePath);
        string headerLine = SR.ReadLine();
        string[] headers;
        string delimiter = DropDownList1.SelectedValue.ToString();
        // "Tab" is turned into a space. That is neither "," nor ";", so it reaches the else
        // branches below that split on '\t', as does any other selection.
        if (delimiter == "Tab")
            delimiter = " ";
        if (delimiter == ",")
            headers = headerLine.Split(',');
        else if (delimiter == ";")
            headers = headerLine.Split(';');
        else
            headers = headerLine.Split('\t');
        DataTable dt = new DataTable();
        // One string column is added per header field. Two identical header names make Columns.Add
        // throw a DuplicateNameException, which is not caught here.
        foreach (string c in headers)
        {
            dt.Columns.Add(new DataColumn(c));
        }
        string updatestring = "";
        while (!SR.EndOfStream)
        {
            j = j + 1;
            string[] rows;
            if (delimiter == ",")
                rows = SR.ReadLine().Split(',');
            else if (delimiter == ";")
                rows = SR.ReadLine().Split(';');
            else
                rows = SR.ReadLine().Split('\t');
            // A first field that starts with a double quote and has more than 2 characters is kept
            // without its leading quote, so "abc preceded by a quote becomes abc. Only the first
            // character is dropped. updatestring is cleared only where it is used, so if this line
            // fails the field-count test, the value stays set and replaces the first field of the
            // next line that passes.
            if (rows[0].ToString().StartsWith("\"") && rows[0].ToString().Length > 2)
            {
                updatestring = rows[0].ToString().Substring(1, rows[0].ToString().Length - 1);
            }
            // A line is kept only when it has exactly as many fields as the header. A quoted value
            // containing the delimiter splits into extra fields and fails this test.
            if (rows.Length == dt.Columns.Count)
            {
                if (updatestring.Length > 1)
                {
                    rows[0] = updatestring;
                    updatestring = "";
                }
                // Lines whose first field has one character or less are dropped without a message.
                if (rows[0].ToString().Length > 1)
                {
                    DataRow dr = dt.NewRow();
                    dr.ItemArray = rows;
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                msg.Text += " Line " + (j + 1) + " skipped: field count differs from header.";
                // Stopping at end of stream keeps the ReadLine below from returning null and
                // throwing on Split.
                if (SR.EndOfStream)
                    break;
                j = j + 1;
                // After a rejected line, the next line is read at once, outside the normal path.
                // When it has more than two fields, its first field is replaced by its third, so
                // "x,y,z" becomes "z,y,z". It is kept only if its field count matches the header,
                // and the quote handling above is not applied to it.
                if (delimiter == ",")
                {
                    rows = SR.ReadLine().Split(',');
                    if (rows.Length > 2)
                        rows[0] = rows[2].ToString();
                }
                else if (delimiter == ";")
                {
                    rows = SR.ReadLine().Split(';');
                    if (rows.Length > 2)
                        rows[0] = rows[2].ToString();
                }
                else
                {
                    rows = SR.ReadLine().Split('\t');
                    if (rows.Length > 2)
                        rows[0] = rows[2].ToString();
                }
                if (rows.Length == dt.Columns.Count)
                {
                    if (rows[0].ToString().Length > 1)
                    {
                        DataRow dr = dt.NewRow();
                        dr.ItemArray = rows;
                        dt.Rows.Add(dr);
                    }
                }
                else
                {
                    msg.Text += " Line " + (j + 1) + " skipped: field count differs from header.";
                }
            }
        }
        int Records = dt.Rows.Count;
        // Binding must come before FillDataInTemp, which reads GridView1.Rows rather than dt, so
        // the staged rows are the bound ones.
        GridView1.DataSource = dt;
        GridView1.DataBind();
        j = j;
        FillDataInTemp();
    }

    /// <summary>
    /// Empties dbo.Temp_template first, so even a rejected upload leaves no staged rows for
    /// cmdsave_Click. Each ALTER adds a column the staging or employee table may lack; any
    /// exception they raise, such as for a column that already exists, is ignored by the empty
    /// catches.
    /// </summary>
    protected void UploadExl_Click(object sender, EventArgs e)
    {

        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Truncate  Table  Dbo.Temp_template");
        try
        {
            // These two ALTERs share one try, so if the first throws, the mst_employee ALTER is
            // not attempted.
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter   table Temp_template  Add DateofBirth Datetime ,ShiftStartDate Datetime");
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter   table mst_employee   Add DateofBirth Datetime");

        }
        catch (Exception)
        {
        }
        try
        {
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter   table Temp_template    Add cardno1 varchar(10)");
        }
        catch (Exception)
        {
        }
        try
        {
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter   table Temp_template  Add EmailAddress varchar(5000)");
        }
        catch (Exception)
        {
        }
        try
        {
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter  table  Dbo.Temp_template add Phoneno varchar(50)");
        }
        catch (Exception)
        { }
        // Only .csv and .txt names pass, compared in lower case, so "DATA.CSV" is accepted. A
        // missing file or any other extension goes to the alert branch.
        if (FileUpload1.HasFile && (Path.GetExtension(FileUpload1.PostedFile.FileName).ToLower() == ".csv" || Path.GetExtension(FileUpload1.PostedFile.FileName).ToLower() == ".txt"))
        {


            // The 19-character "yyyy_MM_dd_HH_mm_ss" prefix keeps repeated uploads of the same
            // file apart down to the second; staff.csv is saved as that prefix followed by
            // staff.csv.
            string Dt = System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
            string Folder = "Databasebackup";
            string file = Dt + FileUpload1.PostedFile.FileName;

            var root = Path.Combine(Request.PhysicalApplicationPath, Folder);

            // Path.GetFileName drops any directory part a browser sends in the posted name.
            // LoadDataIntoGridView receives the unstripped name and strips it the same way, so
            // both refer to the same file.
            var savepath = Path.Combine(root, Path.GetFileName(file));

            FileUpload1.PostedFile.SaveAs(savepath);

            msg.Text = "file successfully uploaded....";
            LoadDataIntoGridView(file);


        }
        else
        {
            msg.Text = "Select Excel File First...";
            string str = "<script> alert('Message: Please Select Excel File First')</script>";
            // Every alert on this page is registered under key "vv". Once a script is registered
            // under a key, later registrations with the same key in that request are ignored, so
            // only the first alert of a request is shown.
            Page.RegisterStartupScript("vv", str);
        }


    }



    /// <summary>
    /// Turns each staged Temp_template row into an mst_employee update or insert. Rows are read
    /// with dr while further readers and commands run on the same con; SqlClient allows that only
    /// when the connection string in Session["con"] enables multiple active result sets. Dates come
    /// back as mm/dd/yyyy text through CONVERT style 101. The id variables below are declared
    /// outside the loop but are set for each processed row before use.
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        SqlConnection con = new SqlConnection(HttpContext.Current.Session["con"].ToString());
        con.Open();
        SqlCommand cmd = new SqlCommand("Select \t[EmployeeName]  ,[FatherName]  ,[Paycode]  ,[CardNo]  ,[Email]  ,[Department] ,[Designation]  ,[BranchName]  ,[OfficeTimePolicy]  ,CONVERT(char(10),[DateofJoin],101) as DateofJoin  ,[ShiftCode] ,[WeeklyOff] ,[CompanyName] ,[Phoneno] ,[cardno1] ,CONVERT(char(10),[DateofBirth],101) as [DateofBirth]  ,CONVERT(char(10),[ShiftStartDate],101) as [ShiftStartDate] ,[EmailAddress] from Temp_template", con);
        SqlDataReader dr = cmd.ExecuteReader();
        int deptid = 0;
        int desigid = 0;
        int branchid = 0;
        int compid = 0;
        int OTimePolice = 0;
        int failedCount = 0;
        // Holds the padded card numbers inserted during this click. If a later row names an
        // unknown shift, these rows are deleted again.
        List<string> insertedCards = new List<string>();
        cmd = null;
        if (dr.HasRows)
        {
            if (con.State == ConnectionState.Closed)
            {
                con.Open();
            }
            while (dr.Read())
            {

                // Staged card numbers were padded to 8 characters, so even an empty card cell
                // arrives as "00" and passes this test. Only values of one character or less are
                // skipped.
                if (dr["cardno"].ToString().Replace("&nbsp;", "").Length > 1)
                {

                    // Department is matched by exact name. An unknown name is inserted, and its id
                    // is taken as the highest deptid, read with Database.ExecuteTextDataTable,
                    // which is given the connection string rather than con.
                    cmd = new SqlCommand("Select * from dbo.Mst_Department where Dept_Name=@Dept_Name", con);
                    cmd.Parameters.AddWithValue("@Dept_Name", dr["Department"].ToString().Replace("&nbsp;", ""));

                    SqlDataReader dr1 = null;
                    dr1 = cmd.ExecuteReader();
                    if (dr1.Read())
                    {
                        deptid = Convert.ToInt32(dr1["Deptid"].ToString());

                    }

                    else
                    {
                        cmd = new SqlCommand("insert into dbo.Mst_Department(Dept_Name) values(@Dept_Name)", con);
                        cmd.Parameters.AddWithValue("@Dept_Name", dr["Department"].ToString().Replace("&nbsp;", ""));
                        cmd.ExecuteReader();
                        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select max(deptid) as deptid from dbo.Mst_Department");
                        if (dt.Rows.Count > 0)
                        { deptid = Convert.ToInt32(dt.Rows[0]["deptid"].ToString()); }
                        else { deptid = 1; }
                    }
                    // Designation follows the same find-or-create steps as department, with the
                    // name trimmed.
                    cmd = new SqlCommand("Select * from dbo.Mst_Designation where Desig_name=@Desig_name", con);
                    cmd.Parameters.AddWithValue("@Desig_name", dr["Designation"].ToString().Replace("&nbsp;", "").Trim());
                    SqlDataReader dr2 = null;
                    dr2 = cmd.ExecuteReader();
                    if (dr2.Read())
                    {
                        desigid = Convert.ToInt32(dr2["Desigid"].ToString());

                    }

                    else
                    {
                        cmd = new SqlCommand("insert into dbo.Mst_Designation(Desig_name) values(@Desig_name)", con);
                        cmd.Parameters.AddWithValue("@Desig_name", dr["Designation"].ToString().Replace("&nbsp;;", "").Trim());
                        cmd.ExecuteReader();

                        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select max(Desigid) as Desigid from dbo.mst_Designation");
                        if (dt.Rows.Count > 0)
                        { desigid = Convert.ToInt32(dt.Rows[0]["Desigid"].ToString()); }
                        else
                        { desigid = 1; }
                    }
                    // A branch is not created here. An unknown branch name alerts and ends the
                    // whole save: rows already written stay, and the remaining staged rows and the
                    // summary alert are skipped. Unlike the shift case, insertedCards is not
                    // rolled back.
                    cmd = new SqlCommand("select * from dbo.mst_Branch where Branch_name=@Branch_name", con);
                    cmd.Parameters.AddWithValue("@Branch_name", dr["Branchname"].ToString().Replace("&nbsp;", "").Trim());
                    SqlDataReader dr3 = null;
                    dr3 = cmd.ExecuteReader();
                    if (dr3.Read())
                    {
                        branchid = Convert.ToInt32(dr3["Branchid"].ToString());

                    }
                    else
                    {
                        string strt = "<script> alert('Message: Branch Not Found" + HttpUtility.JavaScriptStringEncode(dr["Branchname"].ToString()) + "')</script>";
                        Page.RegisterStartupScript("vv", strt);
                        return;

                    }
                    // An unknown company alerts but does not stop the row; CompanyID 1 is used
                    // instead.
                    cmd = new SqlCommand("select * from dbo.mst_company where Companyname=@Companyname", con);
                    cmd.Parameters.AddWithValue("@Companyname", dr["Companyname"].ToString().Replace("&nbsp;", ""));
                    SqlDataReader dr4 = null;
                    dr4 = cmd.ExecuteReader();
                    if (dr4.Read())
                    {
                        compid = Convert.ToInt32(dr4["CompanyID"].ToString());

                    }
                    else
                    {
                        compid = 1;
                        string st = "<script> alert('Message: Company Not Found')</script>";
                        Page.RegisterStartupScript("vv", st);

                    }
                    // An unknown office time policy falls back to id 1 without any message.
                    cmd = new SqlCommand("select * from dbo.Mst_EmpOfficeTime where OfficeTimePolicyName=@OfficeTimePolicyName", con);
                    cmd.Parameters.AddWithValue("@OfficeTimePolicyName", dr["OfficeTimePolicy"].ToString().Replace("&nbsp;", ""));
                    SqlDataReader dr5 = null;
                    dr5 = cmd.ExecuteReader();
                    if (dr5.Read())
                    {
                        OTimePolice = Convert.ToInt32(dr5["OTimePoliceId"].ToString());

                    }
                    else
                    {
                        OTimePolice = 1;

                    }

                    string Shiftid = "0";



                    // Exceptions from the shift lookup, the employee lookup or the paths below
                    // that are not caught deeper land in the empty catch at the end. The row is
                    // then skipped with no message and is not counted in failedCount.
                    try
                    {
                        DataTable dt = new DataTable();
                        // The adapter opens its own connection from the connection string,
                        // separate from con.
                        using (SqlDataAdapter da = new SqlDataAdapter("select * from dbo.mst_shift Where ShiftCode=@ShiftCode", HttpContext.Current.Session["con"].ToString()))
                        {
                            da.SelectCommand.Parameters.AddWithValue("@ShiftCode", dr["ShiftCode"].ToString().Replace("&nbsp;", ""));
                            da.Fill(dt);
                        }

                        if (dt.Rows.Count > 0)
                        {
                            Shiftid = dt.Rows[0]["ShiftId"].ToString();
                        }
                        else
                        {
                            // An unknown shift code alerts, deletes each employee inserted earlier
                            // in this click by its card number, and ends the save. Updated
                            // employees and tblEnroll entries are left as they are.
                            string sts = "<script> alert('Message: Please check Shift')</script>";
                            Page.RegisterStartupScript("vv", sts);
                            foreach (string insertedCard in insertedCards)
                            {
                                using (SqlCommand delCmd = new SqlCommand("Delete From dbo.mst_employee where Cardno=@Cardno", con))
                                {
                                    delCmd.Parameters.AddWithValue("@Cardno", insertedCard);
                                    delCmd.ExecuteNonQuery();
                                }
                            }
                            return;

                        }
                        DataTable dt1 = null;

                        try
                        {

                            dt1 = new DataTable();
                            // CAST(empcode AS INT) compares numerically, so PayCode "0042" matches
                            // empcode "42". If the CAST fails for a stored empcode, the query
                            // throws and the catch repeats the lookup with a string match, where
                            // "0042" and "42" differ.
                            using (SqlDataAdapter da = new SqlDataAdapter("select * from dbo.mst_employee where Cardno=@Cardno and CAST(empcode AS INT)=@empcode", HttpContext.Current.Session["con"].ToString()))
                            {
                                da.SelectCommand.Parameters.AddWithValue("@Cardno", sReplicate(dr["CardNo"].ToString().Trim(), 8));
                                da.SelectCommand.Parameters.AddWithValue("@empcode", dr["PayCode"].ToString());
                                da.Fill(dt1);
                            }

                        }
                        catch (Exception)
                        {
                            dt1 = new DataTable();
                            using (SqlDataAdapter da = new SqlDataAdapter("select * from dbo.mst_employee where Cardno=@Cardno and empcode=@empcode", HttpContext.Current.Session["con"].ToString()))
                            {
                                da.SelectCommand.Parameters.AddWithValue("@Cardno", sReplicate(dr["CardNo"].ToString().Trim(), 8));
                                da.SelectCommand.Parameters.AddWithValue("@empcode", dr["PayCode"].ToString());
                                da.Fill(dt1);
                            }

                        }
                        // A match on card number and pay code updates the existing employee. Name,
                        // pay code, company, branch, office time policy and shift are left
                        // unchanged.
                        if (dt1.Rows.Count > 0)
                        {
                            try
                            {
                                cmd = new SqlCommand("Update  dbo.mst_employee set cardno1=@cardno1,  Fathername=@Fathername,deptid=" + deptid + ",desigid=" + desigid + ",ShiftStartDate=@ShiftStartDate,DateOfJoin=@DateOfJoin,PhoneNo=@PhoneNo,DateofBirth=@DateofBirth,  EmailAddress=@EmailAddress where cardno=@cardno", con);
                                cmd.Parameters.AddWithValue("@cardno1", dr["cardno1"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@Fathername", dr["FatherName"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@ShiftStartDate", dr["ShiftStartDate"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@DateOfJoin", dr["DateOfJoin"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@PhoneNo", dr["Phoneno"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@DateofBirth", dr["DateofBirth"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@EmailAddress", dr["EmailAddress"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@cardno", dr["CardNo"].ToString().Replace("&nbsp;", ""));
                                cmd.ExecuteReader();

                                // Replaces the card entry in tblEnroll, in the database named by
                                // Database._WF_APPLICATION: the row for this enroll number with
                                // FingerNumber 11 is deleted, and a new one stores cardno1 as pwd.
                                // int.Parse turns "00000123" into 123. A non-numeric card number
                                // throws, and the empty catch skips only the enroll step.
                                try
                                {

                                    int intcardno = int.Parse(sReplicate(dr["CardNo"].ToString(), 8).Replace("&nbsp;", "").Trim());
                                    Database.ExecuteText(Database._WF_APPLICATION, "Delete From tblEnroll Where  EnrollNumber=" + intcardno + "  and  FingerNumber=11");
                                    using (SqlConnection enrollCon = new SqlConnection(Database._WF_APPLICATION))
                                    using (SqlCommand enrollCmd = new SqlCommand("Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd) Values(" + intcardno + ",11,@pwd)", enrollCon))
                                    {
                                        enrollCmd.Parameters.AddWithValue("@pwd", dr["cardno1"].ToString().Replace("&nbsp;", ""));
                                        enrollCon.Open();
                                        enrollCmd.ExecuteNonQuery();
                                    }

                                }
                                catch (Exception Excep)
                                {

                                }




                                // Both paths continue with the next staged row; a failed update is
                                // neither reported nor counted in failedCount.
                                continue;
                            }
                            catch (Exception EXXcep)
                            {
                                continue;
                            }

                        }
                        else
                        {
                            try
                            {
                                // Numeric ids are concatenated into the statement, while text
                                // values are parameters. ReginDate is set to an empty string, pwd
                                // to the pay code and isautoshift to 0.
                                cmd = new SqlCommand("Insert into dbo.mst_employee(empname,Fathername,empcode,cardno,Companyid,deptid,desigid,Branchid,OTimePoliceId,Shiftid,shiftcode,ShiftStartDate,DateOfJoin,ReginDate,pwd,firstoffday,isautoshift,PhoneNo,DateofBirth,EmailAddress,cardno1)" +
                                         " values" +
                                         "(@empname,@Fathername,@empcode,@cardno," + compid + "," + deptid + "," + desigid + "," + branchid + "," + OTimePolice + "," + Shiftid.Replace("&nbsp;", "") +
                                         ",@shiftcode,@ShiftStartDate,@DateOfJoin,'',@pwd,@firstoffday,0,@PhoneNo,@DateofBirth,@EmailAddress,@cardno1)", con);
                                cmd.Parameters.AddWithValue("@empname", dr["EmployeeName"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@Fathername", dr["FatherName"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@empcode", dr["PayCode"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@cardno", sReplicate(dr["CardNo"].ToString(), 8).Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@shiftcode", dr["ShiftCode"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@ShiftStartDate", dr["ShiftStartDate"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@DateOfJoin", dr["DateOfJoin"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@pwd", dr["PayCode"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@firstoffday", dr["WeeklyOFF"].ToString().Trim().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@PhoneNo", dr["Phoneno"].ToString());
                                cmd.Parameters.AddWithValue("@DateofBirth", dr["DateofBirth"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@EmailAddress", dr["EmailAddress"].ToString().Replace("&nbsp;", ""));
                                cmd.Parameters.AddWithValue("@cardno1", dr["cardno1"].ToString().Replace("&nbsp;", ""));

                                cmd.ExecuteReader();
                                // The card is recorded only after the insert succeeds, so the
                                // shift rollback deletes just the rows this click created.
                                insertedCards.Add(sReplicate(dr["CardNo"].ToString(), 8).Replace("&nbsp;", ""));

                                try
                                {
                                    // The half-day shift code is the ShiftCode of the first row
                                    // dbo.Mst_Shift returns, or "001" when the table is empty.
                                    string halfdayshiftcode = "";
                                    DataTable dm1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select * from  dbo.Mst_Shift");
                                    if (dm1.Rows.Count > 0)
                                    {
                                        halfdayshiftcode = dm1.Rows[0]["ShiftCode"].ToString().Trim();
                                    }
                                    else
                                    {
                                        halfdayshiftcode = "001";
                                    }

                                    // A tblEnroll entry is written only when cardno1 has more than
                                    // 3 characters after trimming and both it and the card number
                                    // parse as numbers; otherwise the empty catch skips it.
                                    if (dr["cardno1"].ToString().Replace("&nbsp;", "").Trim().Length > 3)
                                    {
                                        try
                                        {
                                            int intcardno = int.Parse(sReplicate(dr["CardNo"].ToString(), 8).Replace("&nbsp;", "").Trim());
                                            long cardpwd = long.Parse(dr["cardno1"].ToString().Replace("&nbsp;", ""));
                                            Database.ExecuteText(Database._WF_APPLICATION, "Delete From tblEnroll Where  EnrollNumber=" + intcardno + "  and  FingerNumber=11");
                                            Database.ExecuteText(Database._WF_APPLICATION, "Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd) Values(" + intcardno + ",11," + cardpwd + ")");


                                        }
                                        catch (Exception Ecd)
                                        {

                                        }
                                    }

                                    // Applies fixed defaults to each mst_employee row with this
                                    // empcode, on its own connection. A failure here is swallowed
                                    // after the employee row already exists, so it is not counted
                                    // as a failed insert.
                                    using (SqlConnection updCon = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
                                    using (SqlCommand updCmd = new SqlCommand("update dbo.mst_employee set superiourname=1,  shifttype='Fixed',shiftpatternid='',isautoshift=0,auto_shifts='',secondoffdaytype='None' ,secondoffday='None',  halfdayshiftid=1,secondweekoffdays='',shiftremaindays=0,cdays=7,halfdayshiftcode=@halfdayshiftcode    ,imagepath='',  by_user =1,bsalary=0,active=1 where empcode=@empcode", updCon))
                                    {
                                        updCmd.Parameters.AddWithValue("@halfdayshiftcode", halfdayshiftcode);
                                        updCmd.Parameters.AddWithValue("@empcode", dr["PayCode"].ToString().Replace("&nbsp;", ""));
                                        updCon.Open();
                                        updCmd.ExecuteNonQuery();
                                    }

                                }
                                catch (Exception Excep)
                                {

                                }

                            }
                            catch (Exception Excp)
                            {
                                // Only failed inserts are counted. The pay code and exception text
                                // are HTML-encoded because they are appended to the label.
                                failedCount++;
                                msg.Text += " Employee " + HttpUtility.HtmlEncode(dr["PayCode"].ToString()) + " not created: " + HttpUtility.HtmlEncode(Excp.Message);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }

                }
            }
            con.Close();
            // failedCount picks the summary text; for example, 2 failed inserts give "2
            // employee(s) not created". Because of the shared "vv" key, it is shown only if no
            // earlier alert, such as an unknown company, was registered in this request.
            string str = failedCount > 0 ? "<script> alert('Message: " + failedCount + " employee(s) not created')</script>" : "<script> alert('Message: Master Created')</script>";
            Page.RegisterStartupScript("vv", str);
        }
    }

    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Leaves the page for welcome.aspx without saving; staged rows in Temp_template are not
        // cleared.
        Response.Redirect("welcome.aspx");
    }
}
