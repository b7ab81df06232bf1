/*
 * Sends one text message, typed on the page, to every mobile number in an uploaded list.
 * UploadExl_Click checks the message, saves the file under Databasebackup and parses it as
 * comma-separated text into GridView1. When Button1 is clicked, SendToListedNumbers reads the
 * grid's first column and makes one HTTP GET per number to the gateway URL kept in the
 * connectionStrings section. ImportFromExcel can read the first sheet of an .xls or .xlsx workbook
 * into a DataSet through OLE DB.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Text;
using System.Net;
using System.Security.Cryptography;


public class SendSmsPage : System.Web.UI.Page
{
    protected HtmlTextArea TextBox1;
    protected HyperLink HyperLink2;
    protected Label msg;
    protected FileUpload FileUpload1;
    protected Button UploadExl;
    protected Button Button1;
    protected GridView GridView1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }


    /// <summary>
    /// Walks the grid rows in order and sends one request per number. The first failure sets
    /// failed, after which later successes no longer overwrite msg, so the label ends with the last
    /// failure's text.
    /// </summary>
    private void SendToListedNumbers()
    {
        bool failed = false;

        for (int i = 0; i <= this.GridView1.Rows.Count - 1; i++)
        {
            if (this.GridView1.Rows[i].Cells[0].ToString().Length > 0)
            {

                try
                {
                    string mobile = this.GridView1.Rows[i].Cells[0].Text;

                    // Numbers shorter than 10 characters are skipped silently: "9876543210" is
                    // sent, "12345" is not.
                    if (mobile.Length > 9)
                    { 

                        // The message text is URI-escaped, so spaces or an ampersand in it do not
                        // split the query string.
                        string SendUrl = System.Configuration.ConfigurationManager.ConnectionStrings["SmsGatewayUrl"].ConnectionString + "?username=YOUR_SMS_USERNAME&password=YOUR_SMS_PASSWORD&type=0&dlr=1&destination=" + mobile + "&source=SENDER"
                               + "&message=" + Uri.EscapeDataString(TextBox1.Value.Trim());
                        System.Net.WebRequest req = System.Net.WebRequest.Create(SendUrl);
                        // The response body is not read. An error status makes GetResponse throw,
                        // which is reported for this row, and the loop goes on with the next
                        // number.
                        System.Net.WebResponse resp = req.GetResponse();
                        resp.Close();
                        if (!failed)
                            msg.Text = "Sms Send";
                    }
                }
                catch (Exception ex)
                {
                    failed = true;
                    msg.Text = "Sms Send Failed for " + this.GridView1.Rows[i].Cells[0].Text + ": " + ex.Message;
                }
            }

        }



    }

    /// <summary>
    /// Chooses the OLE DB provider and Excel version by a case-sensitive extension test and returns
    /// null for anything else. It then joins the pairs as Key=Value; to form the connection string.
    /// </summary>
    public DataSet ImportFromExcel(string @file)
    {
        int i = 0;
        DataSet ds = new DataSet();
        var connectionStringBuilder = new Dictionary<string, string>();
        if (@file.EndsWith(".xlsx"))
        {
            connectionStringBuilder["Provider"] = "Microsoft.ACE.OLEDB.12.0;";
            connectionStringBuilder["Extended Properties"] = "Excel 12.0 XML";
        }
        else if (@file.EndsWith(".xls"))
        {
            connectionStringBuilder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
            connectionStringBuilder["Extended Properties"] = "Excel 8.0";
        }
        else
        {
            return null;   // we don't know what type of file it is, don't even try.
        }
        connectionStringBuilder["Data Source"] = @file;
        var connectionStringConcat = new System.Text.StringBuilder();
        foreach (var entry in connectionStringBuilder)
        {
            connectionStringConcat.Append(entry.Key);
            connectionStringConcat.Append('=');
            connectionStringConcat.Append(entry.Value);
            connectionStringConcat.Append(';');
        }
        using (var cnn = new System.Data.OleDb.OleDbConnection(connectionStringConcat.ToString()))
        {
            cnn.Open();
            var cmd = new System.Data.OleDb.OleDbCommand();
            cmd.Connection = cnn;
            // Get all Sheets in Excel File
            DataTable dtSheet = cnn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null);
            // Loop through all Sheets to get data
            foreach (DataRow dr in dtSheet.Rows)
            {
                // The counter lets only the first sheet in the schema table be loaded; its table
                // name drops the $ that sheet names carry.
                if (i == 0)
                {
                    string sheetName = dr["TABLE_NAME"].ToString();
                    cmd.CommandText = "SELECT * FROM [" + sheetName + "]";
                    DataTable dt = new DataTable();
                    dt.TableName = sheetName.Replace("$", string.Empty);
                    System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter(cmd);
                    da.Fill(dt);

                    ds.Tables.Add(dt);
                    i++;
                }
            }
            cmd = null;
            cnn.Close();
        }
        return ds;
    }


    /// <summary>
    /// Parses the saved file as plain comma-separated text. The first line gives the column names,
    /// and each later line becomes a row only when it has exactly that many fields, so under a
    /// header "Mobile,Name" the line "9876543210" is dropped.
    /// </summary>
    private void LoadDataIntoGridView(string filename)
    {
        string path1 = Server.MapPath("~/Databasebackup") + "/" + filename.Trim();
        using (StreamReader sr = new StreamReader(path1))
        {
        string line = sr.ReadLine();
        string[] value = line.Split(',');
        DataTable dt = new DataTable();
        foreach (string dc in value)
        {
            dt.Columns.Add(new DataColumn(dc));
        }
        while (!sr.EndOfStream)
        {
            value = sr.ReadLine().Split(',');
            if (value.Length == dt.Columns.Count)
            {
                DataRow dr = dt.NewRow();
                dr.ItemArray = value;
                dt.Rows.Add(dr);
            }
        }
        GridView1.DataSource = dt;
        GridView1.DataBind();
        }
    }


   
    protected void UploadExl_Click(object sender, EventArgs e)
    {


        // The message is checked before any file is saved, so empty text stops the upload; 160
        // characters pass, 161 are refused.
        if (TextBox1.Value.Trim() == "")
        {
            msg.Text = "Please Enter Message";
            return;
        }
        if (TextBox1.Value.Trim().Length > 160)
        {
            msg.Text = " sms messages are limited only 160 char Allow  Only";
            return;
        }
        string path = "";
        string path1 = "";
        if (FileUpload1.HasFile)
        {
            string fileName = Path.GetFileName(FileUpload1.PostedFile.FileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            // The extension test ignores case because the extension is lowered first.
            if (ext != ".xls" && ext != ".xlsx" && ext != ".csv" && ext != ".txt")
            {
                msg.Text = "Only Excel or CSV files are allowed";
                return;
            }
            string subPath = "Databasebackup";
            path1 = Path.Combine(Request.PhysicalApplicationPath, subPath);
            // The client's file name is kept, so a later upload with the same name replaces the
            // earlier file.
            path = Path.Combine(path1, Path.GetFileName(FileUpload1.PostedFile.FileName));
            FileUpload1.PostedFile.SaveAs(path);
            msg.Text = "file successfully uploaded....";
            // Reads back from the same Databasebackup folder through Server.MapPath, so both paths
            // must resolve under the application root.
            LoadDataIntoGridView(fileName);
        }
        else
        {
            msg.Text = "Select Excel File First...";
            string str = "<script> alert('Message: Please Select Excel File First')</script>";

            this.Page.RegisterStartupScript("vv", str);
        }

    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        SendToListedNumbers();
    }
}
