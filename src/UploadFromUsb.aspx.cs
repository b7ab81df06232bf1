/*
 * Imports attendance punch logs that a time clock exported, uploaded through the browser, into the
 * attendance database. Page_Load runs only on the first request: it sets the layout class, loads
 * label texts from a per-language XML file and runs the rights check. Button1_Click1 does the
 * upload. It turns Persian dates into dd/MM/yyyy when needed, checks the machine number and date
 * range, and saves the file under a random name. It stores that path in lblfolderpath and then
 * picks a parser from the model chosen in DropDownList1. The parsers share lblfolderpath, the date
 * boxes, txtmachineno, ListBox1 and msg, and most write into Tran_MachineRawPunch only after a
 * date-range filter and a duplicate check. DownloadfromT58 and faceId72_73 instead insert into
 * Tran_Daily_Attendance_Temp with neither check.
 */
using System; using System.IO; using DoNetTool.Common; using System.Web; using System.Drawing; using System.Net; using System.Web.Security; using System.Web.UI.HtmlControls; using System.Xml; using System.Web.UI; using System.Web.UI.WebControls; using System.Data;
using System.Configuration; using System.Collections; using System.Data.SqlTypes; using System.Data.OleDb; using Aspose.Excel; using AjaxControlToolkit; using Microsoft.Reporting.WebForms; using Heidarpour.WebControlUI;



public partial class UploadFromUsb : System.Web.UI.Page
{
    private const string Cardno = "CardNo";
    private const string Date_Time = "DateTime";

    /// <summary>
    /// Built in Page_Load only on the first request, with three string columns. No code shown here
    /// fills it: the parsers write straight to the database and ListBox1. ASP.NET creates a new
    /// page object for every request, so on postbacks such as the upload click this field stays
    /// null.
    /// </summary>
    public DataTable dt;

    protected void Page_Load(object sender, EventArgs e)
    {


        // Localization, layout and the rights check run only on the first GET, so the upload and
        // cancel clicks don't repeat them.
        if (!IsPostBack)
        {
            // When Database.menutype is "H" the wrapper gets the full-width container-fluid class.
            // Any other value gives the fixed-width container class.
            if (Database.menutype == "H")
            {
                uploadfromusb.Attributes.Add("class", "container-fluid");
            }
            else
            {
                uploadfromusb.Attributes.Add("class", "container");
            }




            // Labels are localized only when the session holds a language. The value names the XML
            // file to read: a session value X loads ~/App_Data/X.xml. Without it the texts from
            // the markup stay.
            if (Session["language"] != null)
            {
                string lang = "Persian";
                lang = Session["language"].ToString().Trim();


                // The reader opens the mapped path directly. A missing file for that language
                // throws here, and Page_Load has no catch around it.
                XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + lang + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(reader); reader.Close();

                // The guard only checks that at least one table was read. Each line below also
                // needs a table named Uploadfromusb whose first row has that column, or the
                // indexing throws.
                if (ds.Tables.Count != 0)
                {
                    lblUploadFromUSB.Text = ds.Tables["Uploadfromusb"].Rows[0]["lblUploadFromUSB"].ToString();
                    lblSelectModel.Text = ds.Tables["Uploadfromusb"].Rows[0]["lblSelectModel"].ToString();
                    lblSelectFile.Text = ds.Tables["Uploadfromusb"].Rows[0]["lblSelectFile"].ToString();
                    lblMachineNo.Text = ds.Tables["Uploadfromusb"].Rows[0]["lblMachineNo"].ToString();
                    Button1.Text = ds.Tables["Uploadfromusb"].Rows[0]["cmdupload"].ToString();
                    cmdcancel0.Text = ds.Tables["Uploadfromusb"].Rows[0]["cmdcancel0"].ToString();
                    cmdcancel.Text = ds.Tables["Uploadfromusb"].Rows[0]["cmdcancel"].ToString();
                    lblFromDate.Text = ds.Tables["Uploadfromusb"].Rows[0]["lblFromDate"].ToString();
                    lblToDate.Text = ds.Tables["Uploadfromusb"].Rows[0]["lblToDate"].ToString();


                }
            }




            // The three columns (Cardno, PunchDate, MachineNo) are all typed as strings.
            dt = new DataTable();
            dt.TableName = "dt";
            dt.Columns.Add(new DataColumn("Cardno", Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("PunchDate", Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("MachineNo", Type.GetType("System.String")));



            #region CheckRights
            // The rights check comes after the labels are set, and it may end the request with a
            // redirect.
            CheckRights();
            #endregion

        }
    }
    /// <summary>
    /// Loads the current user's Mst_user row, using the connection string in session "con" and the
    /// id in session "uid". It then scans the per column, which holds a comma-separated list of
    /// numeric block ids. The page needs id 102 in that list, or the user is sent to welcome.aspx.
    /// When no row matches the uid, no redirect happens and the page stays open.
    /// </summary>
    private void CheckRights()
    {
        DataTable dtBlockRights = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dtBlockRights.Rows.Count > 0)
        {
            string srights = ""; int blockId = 102; bool hasRight = false;
            string s = dtBlockRights.Rows[0]["per"].ToString();

            // Tokenizes one character at a time. Characters collect in srights, each trimmed of
            // whitespace, and each comma closes a token that is converted to int and compared with
            // blockId. Only tokens followed by a comma are compared: "5,102," grants access, while
            // "5,102" checks only 5 and redirects. An empty token, as between two adjacent commas,
            // makes Convert.ToInt32 throw.
            for (int i = 0; i < s.Length; i++)
            {
                object aChar = s[i];
                if (aChar.ToString() == ",")
                {
                    if (blockId == Convert.ToInt32(srights))
                        hasRight = true;
                    srights = "";
                }
                else
                    srights = srights + aChar.ToString().Trim();

            }


            // Response.Redirect with only a URL ends the current response, so nothing after this
            // point runs for a user without the right.
            if (!hasRight)
            {
                Response.Redirect("welcome.aspx");
            }

        }

    }
    /// <summary>
    /// Left-pads a value with zeros up to maxlength. The pad count uses the untrimmed length, but
    /// the trimmed value is what gets appended. So ("123", 8) adds 5 zeros and gives "00000123",
    /// while (" 12", 8) also adds 5 zeros and gives the 7-character "0000012". Values already
    /// maxlength long or longer come back trimmed with no zeros, because the loop runs zero times.
    /// Card numbers are padded to 8 so the duplicate lookups and inserts see one fixed format.
    /// </summary>
    private string sReplicate(string sVal, int maxlength)
    {
        int LengthToPAD = 0;
        string PaddedChar = "";
        string Val = "";
        LengthToPAD = maxlength - sVal.ToString().Length;
        for (int i = 0; i < LengthToPAD; i++)
        {
            PaddedChar = PaddedChar + "0";
        }
        Val = PaddedChar + sVal.ToString().Trim();
        return Val;
    }
    protected void Gridview1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    #region Functions
    /// <summary>
    /// Returns field number no (counting from zero) of a tab-separated line by walking it one
    /// character at a time. cn counts the tabs seen so far, and non-tab characters are appended
    /// only while cn equals no. The method returns as soon as cn passes no. For "A\tBC\tD" with no
    /// = 1 the result is "BC". A line with fewer fields returns "", and tabs are never copied.
    /// </summary>
    private string fsplit(string ln, int no)
    {
        int ll;
        string retstr;
        int cn;
        ll = ln.Length;
        retstr = "";
        cn = 0;
        for (int i = 0; i < ll; i++)
        {
            if (ln.Substring(i, 1) != "\t")
            {
                if (cn == no)
                {
                    retstr = retstr + ln.Substring(i, 1);
                }
            }
            if (ln.Substring(i, 1) == "\t")
            {
                cn = cn + 1;
            }
            if (cn > no)
            {
                return retstr;
            }
        }
        return retstr;
    }
    /// <summary>
    /// Reads the saved upload at lblfolderpath line by line, skipping the first line, and splits
    /// each line on tabs: column 2 is the card and column 6 the punch time. Rows inside the entered
    /// range with a nonzero card are listed in ListBox1. Each is inserted into Tran_MachineRawPunch
    /// with ISManual 'N', unless a row with the same card and time already exists. Any exception (a
    /// short line, a bad number or a bad date) ends the loop and shows "Invalid File Type". Rows
    /// inserted before it stay in the table.
    /// </summary>
    private void DownloadfromT52()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            // The page renders only once, after the loop, so the browser sees only the last value
            // written to msg. That is the completion or error text, not this one.
            msg.Text = "Please Wait.....";
            DateTime sPD;
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                // i counts the lines read so far, so i > 1 skips the first (header) line.
                if (i > 1)
                {
                    string[] strTemp;
                    char[] delimiter1 = new char[] { '\t' };
                    strTemp = sLine.Split(delimiter1);
                    string sPD1 = strTemp[6];

                    // One leading '0' is removed from the date text before the length test. A
                    // field that was just "0" becomes empty, and the Length > 1 test then skips
                    // the row.
                    if (sPD1.StartsWith("0"))
                    {
                        sPD1 = sPD1.Remove(0, 1);
                    }
                    if (sPD1.Length > 1)
                    {
                        // Parsing the card as int drops leading zeros and surrounding whitespace
                        // before it is padded back to 8 digits, so " 0042" becomes 42 and then
                        // "00000042". A non-numeric card throws and ends the import.
                        int ecard = int.Parse(strTemp[2]);
                        sCardNo = sReplicate(ecard.ToString(), 8);
                        // Slashes become dashes before parsing. DateTime.Parse reads the text in
                        // the server's current culture.
                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        // The range boxes hold dd/MM/yyyy. Characters 3-4 (month), 0-1 (day) and
                        // 6-9 (year) are put back together as MM/dd/yyyy and parsed in the current
                        // culture. Text shorter than ten characters throws. These bounds are
                        // rebuilt for every line even though they don't change.
                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3, 2) + "/" + txtfromData.Text.Substring(0, 2) + "/" + txtfromData.Text.Substring(6, 4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        // Adding one day makes the chosen end day inclusive: the bound becomes
                        // midnight after it. Because the test uses <=, a punch at exactly that
                        // midnight also passes.
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);
                        // d2 is parsed from the same text as sPD. The card test leaves out
                        // 00000000, so card zero is never imported.
                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd1 = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            // The lookup matches on card and on sPD converted to text in the
                            // current culture format, and the insert happens only when it finds
                            // nothing. A line repeated within the same file is therefore stored
                            // once, because the first insert is visible to the next lookup.
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                // The machine number comes from the text box, not the file, with
                                // single quotes doubled, so every row of this upload gets the same
                                // value.
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD + "','" + txtmachineno.Text.Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Card comes from the third tab field through fsplit, and the punch time from a fixed
    /// 20-character window near the end of the line. There is no date-range filter and no duplicate
    /// lookup. Each row is inserted into Tran_Daily_Attendance_Temp with machine number 1. On
    /// success msg is left at "Please Wait.....", since no completion text is set.
    /// </summary>
    private void DownloadfromT58()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            msg.Text = "Please Wait.....";
            DateTime sPD;
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                if (i > 1)
                {
                    // The card field is not parsed as int here, so leading zeros or spaces stay in
                    // it and count toward the 8-character padding.
                    sCardNo = sReplicate(fsplit(sLine, 2), 8);
                    // slength is the last index, so Substring(slength - 22, 20) starts 23
                    // characters before the end and stops 3 characters short of it. For a
                    // 50-character line, slength is 49, the start is 27, and characters 27 through
                    // 46 are taken. Lines shorter than 23 characters throw.
                    int slength = sLine.Length - 1;
                    string sPD1 = sLine.Substring(slength - 22, 20);
                    if (sPD1.StartsWith("0"))
                    {
                        sPD1 = sPD1.Remove(0, 1);
                    }
                    if (sPD1.Length > 1)
                    {
                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        string asd = sCardNo + "\t" + sPD1 + "\r\n";

                        ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());


                        // MachineNo is written as the unquoted number 1 for every row.
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_Daily_Attendance_Temp(CardNo,PunchDateTime,MachineNo) values('" + sCardNo.Replace("'", "''") + "','" + sPD + "'," + 1 + ")");
                    }
                }
            }
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Same header skip, tab split and range or duplicate logic as DownloadfromT52. The machine
    /// number comes from column 1 of each line, and the date text gets no leading-zero strip.
    /// </summary>
    private void DownloadfromT71F_36N()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            DateTime sPD;
            string mechineno = "1";
            msg.Text = "Please Wait.....";
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                if (i > 1)
                {
                    string[] strTemp;
                    char[] delimiter1 = new char[] { '\t' };
                    strTemp = sLine.Split(delimiter1);
                    // Pad, parse, pad: the first pad, then int.Parse, removes leading zeros and
                    // spaces, and the second pad restores 8 digits. "042" becomes "00000042", then
                    // "42", then "00000042". A non-numeric card throws.
                    sCardNo = sReplicate(strTemp[2].ToString(),8);
                    sCardNo = int.Parse(sCardNo).ToString();
                    sCardNo = sReplicate(sCardNo, 8);
                    string sPD1 = strTemp[6];
                    mechineno = strTemp[1];
                    if (sPD1.Length > 1)
                    {
                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3,2) + "/" + txtfromData.Text.Substring(0,2) + "/" + txtfromData.Text.Substring(6,4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);

                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            // A machine field longer than six characters is replaced by the text
                            // box value. Shorter ones are stored as read.
                            if (mechineno.Length > 6)
                            {
                                mechineno = txtmachineno.Text;
                            }
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD + "','" + mechineno.Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Handles comma-separated files and acts only when DropDownList1 still holds the same model
    /// string that dispatched here. It reads the file twice: once to count the lines into i, then
    /// again to process them. Only rows whose column 9 is "Success" are listed and inserted into
    /// Tran_Daily_Attendance_Temp with machine number 1. There is no range filter and no duplicate
    /// lookup.
    /// </summary>
    private void faceId72_73()
    {
        try
        {
            ListBox1.Items.Clear();
            if (DropDownList1.Text == "FaceId(72-73)")
            {

                int i = 0, cnt = 0;
                string sLine;
                string sCardNo = "", macno1 = "";
                StreamReader objstream1 = new StreamReader(lblfolderpath.Text.Trim());
                while ((sLine = objstream1.ReadLine()) != null)
                {
                    i++;
                }

                sLine = "";
                objstream1.Close();
                StreamReader objstream = new StreamReader(lblfolderpath.Text.Trim());
                while ((sLine = objstream.ReadLine()) != null)
                {
                    string[] strTemp = new string[50000];
                    // cnt is the zero-based index of the current line, so index 0 (first) and
                    // index i - 1 (last) are skipped. A five-line file processes indices 1 to 3.
                    if (cnt != 0 && cnt != (i - 1))
                    {
                        string sPD = "", sLine1 = "";
                        sLine1 = sLine;
                        char[] delimiter = new char[] { ',' };
                        strTemp = sLine1.Split(delimiter);
                        // This needs at least 25 characters on the line. A shorter line throws,
                        // shows "Invalid File Type" and ends the import.
                        sPD = sLine.Substring(6, 19);
                        // The card comes from column 2, or from column 3 when column 2 is empty.
                        // It is padded to 8 characters without an int parse.
                        if (strTemp[2] == "")
                        {
                            macno1 = strTemp[3];
                        }
                        else
                        {
                            macno1 = strTemp[2];
                        }

                        string Tempnump = macno1;
                        macno1 = sReplicate(Tempnump, 8);
                        if (strTemp[9] == "Success")
                        {

                            sPD = strTemp[5].Trim() + " " + strTemp[6];
                            // Column 5 (trimmed) and column 6 form text expected as dd/MM/yyyy
                            // HH:mm.... Month (3-4), day (0-1), year (6-9) and hours:minutes
                            // (11-15) are taken from it to build MM/dd/yyyy HH:mm, dropping any
                            // seconds. The text goes into SQL without being parsed as a DateTime.
                            string sPD1 = sPD.Substring(3, 2) + "/" + sPD.Substring(0, 2) + "/" + sPD.Substring(6, 4) + " " + sPD.Substring(11, 5);

                            ListBox1.Items.Add(macno1 + "<----------------------->" + sPD1);
                            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_Daily_Attendance_Temp(CardNo,PunchDateTime,MachineNo) values('" + macno1.Replace("'", "''") + "','" + sPD1.Replace("'", "''") + "'," + 1 + ")");
                        }
                    }
                    cnt++;
                }
                objstream.Close();
            }
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Skips the first five lines (i &gt; 5) and splits the rest on tabs: column 2 is the card,
    /// column 9 the punch time and column 1 the stored machine number. Date-range and duplicate
    /// handling are the same as in DownloadfromT52.
    /// </summary>
    private void Downloadfrom11N()
    {
        try
        {
            ListBox1.Items.Clear();

            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            msg.Text = "Please Wait.....";
            DateTime sPD;
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                if (i > 5)
                {
                    int lenn = sLine.Length;
                    string sPD1 = sLine;


                    string[] strTemp;
                    char[] delimiter1 = new char[] { '\t' };
                    strTemp = sLine.Split(delimiter1);
                    // sPD1 still holds the whole line at this point, so any line longer than one
                    // character is processed and empty lines are skipped.
                    if (sPD1.Length > 1)
                    {
                        int ecard = int.Parse(strTemp[2]);
                        sCardNo = sReplicate(ecard.ToString(), 8);
                        string macno = strTemp[1];
                        sPD1 = strTemp[9];

                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        string asd = sCardNo + "\t" + sPD1 + "\r\n";

                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3, 2) + "/" + txtfromData.Text.Substring(0, 2) + "/" + txtfromData.Text.Substring(6, 4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);
                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd1 = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD + "','" + strTemp[1].Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "Agl File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Same columns as Downloadfrom11N (card in column 2, time in column 9), but only one header
    /// line is skipped, and the machine number comes from txtmachineno for every row.
    /// </summary>
    private void DownloadfromF501()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            msg.Text = "Please Wait.....";
            DateTime sPD;
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                if (i > 1)
                {
                    // Whenever the 20-character window can be taken it passes the Length > 1 test.
                    // A line shorter than 23 characters throws and ends the import. The punch time
                    // used below is re-read from column 9.
                    int slength = sLine.Length - 1;
                    string sPD1 = sLine.Substring(slength - 22, 20);
                    if (sPD1.Length > 1)
                    {
                        string[] strTemp;
                        char[] delimiter1 = new char[] { '\t' };
                        strTemp = sLine.Split(delimiter1);
                        int ecard = int.Parse(strTemp[2]);
                        sCardNo = sReplicate(ecard.ToString(), 8);
                        sPD1 = strTemp[9];
                        string macno = strTemp[1];

                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        string asd = sCardNo + "\t" + sPD1 + "\r\n";

                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3, 2) + "/" + txtfromData.Text.Substring(0, 2) + "/" + txtfromData.Text.Substring(6, 4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);
                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd1 = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD + "','" + txtmachineno.Text.Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Same line layout and window test as DownloadfromF501. The stored machine number is column 1
    /// of each line, trimmed, instead of the text box value.
    /// </summary>
    private void DownloadfromT6()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            DateTime sPD;
            string mechineno = "1";
            msg.Text = "Please Wait.....";
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                if (i > 1)
                {
                    int slength = sLine.Length - 1;
                    string sPD1 = sLine.Substring(slength - 22, 20);
                    if (sPD1.Length > 1)
                    {
                        string[] strTemp;
                        char[] delimiter1 = new char[] { '\t' };
                        strTemp = sLine.Split(delimiter1);
                        int ecard = int.Parse(strTemp[2]);
                        sCardNo = sReplicate(ecard.ToString(), 8);
                        sPD1 = strTemp[9];
                        mechineno = strTemp[1];
                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        string asd = sCardNo + "\t" + sPD1 + "\r\n";

                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3, 2) + "/" + txtfromData.Text.Substring(0, 2) + "/" + txtfromData.Text.Substring(6, 4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);
                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd1 = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD + "','" + mechineno.Trim().Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }

    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Skips the header and splits on tabs: column 7 is the punch time, column 2 the card and
    /// column 1 the machine number. The range filter is as in DownloadfromT52. The duplicate lookup
    /// and the insert use the cleaned date text from the file, with quotes doubled, instead of
    /// sPD's culture formatting.
    /// </summary>
    private void Pro1400T()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            msg.Text = "Please Wait.....";
            DateTime sPD;
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {

                i = i + 1;
                if (i > 1)
                {
                    string[] strTemp;
                    char[] delimiter1 = new char[] { '\t' };
                    strTemp = sLine.Split(delimiter1);
                    string sPD1 = strTemp[7];
                    string sLine1 = strTemp[6];

                    // One leading '0' is removed from the date text, so a field that was just "0"
                    // fails the length test below.
                    if (sPD1.StartsWith("0"))
                    {
                        sPD1 = sPD1.Remove(0, 1);
                    }
                    if (sLine1 == "0")
                    {
                        sLine1 = "";
                    }
                    if (sLine1.Length > 2)
                    {
                        sLine1 = sLine1 + " " + "C";
                    }


                    if (sPD1.Length > 1)
                    {
                        int ecard = int.Parse(strTemp[2]);
                        sCardNo = sReplicate(ecard.ToString(), 8);
                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        string asd = sCardNo + "\t" + sPD1 + "\r\n";
                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3, 2) + "/" + txtfromData.Text.Substring(0, 2) + "/" + txtfromData.Text.Substring(6, 4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);
                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd1 = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            // The lookup compares PunchDateTime with the file's dash-converted
                            // text. The insert below stores that same text, so lookup and insert
                            // always use one format.
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD1.Replace("'", "''") + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD1.Replace("'", "''") + "','" + strTemp[1].Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Same as Pro1400T except that the punch time comes from column 6, and msg is not set to the
    /// waiting text. The dispatcher sends three separate model lists here.
    /// </summary>
    private void Pro_2k()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            DateTime sPD;
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                if (i > 1)
                {
                    string[] strTemp;
                    char[] delimiter1 = new char[] { '\t' };
                    strTemp = sLine.Split(delimiter1);
                    string sPD1 = strTemp[6];

                    if (sPD1.StartsWith("0"))
                    {
                        sPD1 = sPD1.Remove(0, 1);
                    }

                    if (sPD1.Length > 1)
                    {
                        int ecard = int.Parse(strTemp[2]);
                        sCardNo = sReplicate(ecard.ToString(), 8);

                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");
                        sPD = DateTime.Parse(sPD1);

                        string asd = sCardNo + "\t" + sPD1 + "\r\n";

                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3, 2) + "/" + txtfromData.Text.Substring(0, 2) + "/" + txtfromData.Text.Substring(6, 4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);
                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd1 = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD1.Replace("'", "''") + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD1.Replace("'", "''") + "','" + strTemp[1].Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    /// <summary>
    /// Works like Pro_2k, but picks the punch column line by line: column 6 when it parses as a
    /// date, otherwise column 7.
    /// </summary>
    private void newface401()
    {
        try
        {
            ListBox1.Items.Clear();
            string aPath = lblfolderpath.Text.Trim();
            int i = 0;
            string sLine = "";
            string sCardNo = "";
            msg.Text = "Please Wait.....";
            DateTime sPD;
            StreamReader objstream = File.OpenText(lblfolderpath.Text);

            while ((sLine = objstream.ReadLine()) != null)
            {
                i = i + 1;
                if (i > 1)
                {
                    string[] strTemp;
                    char[] delimiter1 = new char[] { '\t' };
                    strTemp = sLine.Split(delimiter1);

                    string sPD1 = "";

                    // The probe parses column 6 as read, slashes included. If the parse fails, or
                    // the line has fewer than seven fields, the inner catch switches to column 7.
                    // A missing column 7 then throws to the outer catch and ends the import.
                    try
                    {
                        sPD1 = strTemp[6];
                        string xxx = sPD1;
                        xxx = xxx.Replace("/", "-");
                        xxx = xxx.Replace("\t", "");
                        DateTime sPD2 = DateTime.Parse(sPD1);
                    }
                    catch (Exception)
                    {
                        sPD1 = strTemp[7];
                    }

                    if (sPD1.StartsWith("0"))
                    {
                        sPD1 = sPD1.Remove(0, 1);
                    }
                    if (sPD1.Length > 1)
                    {
                        int ecard = int.Parse(strTemp[2]);
                        sCardNo = sReplicate(ecard.ToString(), 8);
                        sPD1 = sPD1.Replace("/", "-");
                        sPD1 = sPD1.Replace("\t", "");

                        sPD = DateTime.Parse(sPD1);

                        string asd = sCardNo + "\t" + sPD1 + "\r\n";
                        DateTime dtmFrom = DateTime.Parse(txtfromData.Text.Substring(3, 2) + "/" + txtfromData.Text.Substring(0, 2) + "/" + txtfromData.Text.Substring(6, 4));
                        DateTime dtmTO = DateTime.Parse(txttoDate.Text.Substring(3, 2) + "/" + txttoDate.Text.Substring(0, 2) + "/" + txttoDate.Text.Substring(6, 4));
                        dtmTO = dtmTO.AddDays(1);
                        DateTime d2 = DateTime.Parse(sPD1);
                        if (d2 >= dtmFrom && d2 <= dtmTO && (int.Parse(sCardNo) > 0))
                        {
                            string asd1 = sCardNo + "\t" + sPD1 + "\r\n";

                            msg.Text = sCardNo + "<----------------------->" + sPD.ToString();
                            ListBox1.Items.Add(sCardNo + "<----------------------->" + sPD.ToString());
                            DataTable dss = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from dbo.Tran_MachineRawPunch where CardNo='" + sCardNo + "' and  PunchDateTime='" + sPD1.Replace("'", "''") + "'");
                            if (dss.Rows.Count <= 0)
                            {
                                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "insert into dbo.Tran_MachineRawPunch(CardNo,PunchDateTime,MachineNo,ISManual) values('" + sCardNo + "','" + sPD1.Replace("'", "''") + "','" + strTemp[1].Replace("'", "''") + "','" + "N" + "')");
                            }
                        }
                    }
                }
            }
            msg.Text = "File Upload Complete";
        }
        catch (Exception)
        {
            msg.Text = "Invalid File Type";
        }
    }
    #endregion 

    #region Button Events
    /// <summary>
    /// Handles the upload button in this order: convert Persian dates, clear the list, check the
    /// machine number, then the dates, save the file and call one parser.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {

        try
        {
            // For a Persian session, txtfromData1 and txttoDate1 are read as year (0-3), month
            // (5-6) and day (8-9). These pieces go to Database.getEnglishDate with the format
            // "dd/MM/yyyy". The results overwrite txtfromData and txttoDate, which the parsers
            // read. In other languages those boxes are used as typed.
            if (Convert.ToString(Session["language"]) == "Persian")
            {

                txtfromData.Text = Database.getEnglishDate(txtfromData1.Text.Substring(0, 4), txtfromData1.Text.Substring(5, 2), txtfromData1.Text.Substring(8, 2), "dd/MM/yyyy");
                txttoDate.Text = Database.getEnglishDate(txttoDate1.Text.Substring(0, 4), txttoDate1.Text.Substring(5, 2), txttoDate1.Text.Substring(8, 2), "dd/MM/yyyy");

            }

        }
        catch (Exception)
        {
            // Any failure in the conversion, such as short text making Substring throw, shows this
            // alert and returns before the file is touched.
            string scriptd = "<script> alert('Message: Please select fromdate to Todate')</script>";
            this.Page.RegisterStartupScript("vv", scriptd);
            return;


        }

        ListBox1.Items.Clear();
        try
        {
            // The machine number is required for every model, even for parsers that take the
            // machine number from the file.
            if (txtmachineno.Text.Trim() == "")
            {
                string macnn = "<script> alert('Message: Enter Machine No!')</script>";
                this.Page.RegisterStartupScript("vv", macnn);
                return;
            }
            if (txtfromData.Text == "" || txttoDate.Text == "")
            {
                string ssv = "<script> alert('Message: Please enter fromDate And  TODate!')</script>";
                this.Page.RegisterStartupScript("vv", ssv);
                return;
            }


            string path1 = "";
            string downpath = "";
            // Without a posted file, only the "Select File First.." message is shown.
            if (FileUpload1.HasFile)
            {
                string filename = Path.GetFileName(FileUpload1.PostedFile.FileName);

                String relativefolder = "Databasebackup"; //specify your relative folder name here

                // The upload is saved in the Databasebackup folder under the application's
                // physical path, named by a random non-negative int with no extension. The
                // browser's file name plays no part in the saved name.
                Random random = new Random();
                int randomNumber = random.Next();

                downpath = Path.Combine(Request.PhysicalApplicationPath, relativefolder);


                path1 = Path.Combine(downpath, randomNumber.ToString());
                FileUpload1.PostedFile.SaveAs(path1);

                // Every parser opens the saved file from this label's text.
                lblfolderpath.Text = path1;


                // The model name picks the parser. Some lists compare trimmed text, others the raw
                // value. The first five blocks are independent ifs. Then comes an if/else-if chain
                // that starts with the T list, then a chain that starts with the AMF list, whose
                // else branches run whenever that list doesn't match. A name in none of the lists
                // runs no parser: the click ends with the list cleared and msg unchanged.
                if (DropDownList1.Text.Trim() == "PRO 2 K" || DropDownList1.Text.Trim() == "PRO 1500" || DropDownList1.Text.Trim() == "T28 New" || DropDownList1.Text.Trim() == "RS70 New" || DropDownList1.Text.Trim() == "PRO 1001" || DropDownList1.Text.Trim() == "Pro 1900")
                {
                    Pro_2k();

                }
                if (DropDownList1.Text == "AMF 28" || DropDownList1.Text == "AMF 2K" || DropDownList1.Text == "AMF 1900T" || DropDownList1.Text == "AMF 1500" || DropDownList1.Text == "AMF 1900")
                {
                    Pro_2k();

                }
                if (DropDownList1.Text.Trim() == "HF PRO 2 K" || DropDownList1.Text.Trim() == "HF PRO 1500" || DropDownList1.Text.Trim() == "HF28 New" || DropDownList1.Text.Trim() == "HF70 New" || DropDownList1.Text.Trim() == "HF PRO 1001" || DropDownList1.Text.Trim() == "HF Pro 1900")
                {
                    Pro_2k();

                }
                if (DropDownList1.Text == "AMF 20" || DropDownList1.Text == "AMF 70")
                {
                    DownloadfromT52();

                }
                if (DropDownList1.Text.Trim() == "S02 Controler(HF)" || DropDownList1.Text.Trim() == "S04 Controler(HF)" || DropDownList1.Text.Trim() == "HF52" || DropDownList1.Text.Trim() == "HF16" || DropDownList1.Text.Trim() == "HF28-Old" || DropDownList1.Text.Trim() == "HF62" || DropDownList1.Text.Trim() == "HF61" || DropDownList1.Text.Trim() == "HF20 Old" || DropDownList1.Text.Trim() == "HF70 Old" || DropDownList1.Text.Trim() == "HF10 Old" || DropDownList1.Text.Trim() == "HF61N" || DropDownList1.Text.Trim() == "HF121" || DropDownList1.Text.Trim() == "HF101W" || DropDownList1.Text.Trim() == "HF60" || DropDownList1.Text.Trim() == "HF60")
                {
                    DownloadfromT52();
                }

                if (DropDownList1.Text.Trim() == "S02 Controler(T)" || DropDownList1.Text.Trim() == "S04 Controler(T)" || DropDownList1.Text.Trim() == "T52" || DropDownList1.Text.Trim() == "T16" || DropDownList1.Text.Trim() == "T28-Old" || DropDownList1.Text.Trim() == "T62" || DropDownList1.Text.Trim() == "T61" || DropDownList1.Text.Trim() == "RS20 Old" || DropDownList1.Text.Trim() == "RS70 Old" || DropDownList1.Text.Trim() == "RS10 Old" || DropDownList1.Text.Trim() == "T61N" || DropDownList1.Text.Trim() == "C121" || DropDownList1.Text.Trim() == "C101W" || DropDownList1.Text.Trim() == "T60" || DropDownList1.Text.Trim() == "T60")
                {
                    DownloadfromT52();
                }
                else if (DropDownList1.Text == "T302" || DropDownList1.Text == "T304" || DropDownList1.Text == "RS850" || DropDownList1.Text == "T401 Old" || DropDownList1.Text == "T501F" || DropDownList1.Text == "RS850F+" || DropDownList1.Text == "T6" || DropDownList1.Text == "T11" || DropDownList1.Text == "T52F (Old)")
                {
                    DownloadfromF501();

                }
                else if (DropDownList1.Text == "HF302" || DropDownList1.Text == "HF304" || DropDownList1.Text == "HF850" || DropDownList1.Text == "HF401 Old" || DropDownList1.Text == "HF501F" || DropDownList1.Text == "HF850F+" || DropDownList1.Text == "HF6" || DropDownList1.Text == "HF11" || DropDownList1.Text == "HF52F (Old)")
                {
                    DownloadfromF501();
                }
                else if (DropDownList1.Text == "T-6,T-11,T-12,T-14")
                {
                    DownloadfromT6();

                }
                else if (DropDownList1.Text == "PRO 1400T")
                {
                    Pro1400T();
                }
                else if (DropDownList1.Text == "HF PRO 1400T")
                {
                    Pro1400T();
                }
                else if (DropDownList1.Text == "PRO 1400" || DropDownList1.Text == "T52 F(Wifi)" || DropDownList1.Text == "T52F +(Wifi)" || DropDownList1.Text == "RS 9" || DropDownList1.Text == "RS 20 New(Wifi)" || DropDownList1.Text == "T401F+ (Wifi)" || DropDownList1.Text == "PRO 1700" || DropDownList1.Text == "PRO 1800" || DropDownList1.Text == "T401F (New)" || DropDownList1.Text == "RS20+" || DropDownList1.Text == "C101(NRT) WIFI" || DropDownList1.Text == "T61 F" || DropDownList1.Text == "Pro1100+" || DropDownList1.Text == "T401F +")
                {

                    newface401();
                }
                if (DropDownList1.Text == "AMF 30" || DropDownList1.Text == "AMF 23" || DropDownList1.Text == "AMF 30" || DropDownList1.Text == "AMF T52F+" || DropDownList1.Text == "AMF T52F" || DropDownList1.Text == "AMF 800" || DropDownList1.Text == "AMF 22" || DropDownList1.Text == "AMF 40" || DropDownList1.Text == "AMF 50" || DropDownList1.Text == "AMF 1400T" || DropDownList1.Text == "AMF 1800" || DropDownList1.Text == "AMF 1001" || DropDownList1.Text == "AMF 1100" || DropDownList1.Text == "AMF 1400" || DropDownList1.Text == "AMF 1700")
                {
                    newface401();
                }

                else if (DropDownList1.Text == "HF PRO 1400" || DropDownList1.Text == "HF 52 F(Wifi)" || DropDownList1.Text == "HF 52F +(Wifi)" || DropDownList1.Text == "HF 9" || DropDownList1.Text == "HF 20 New(Wifi)" || DropDownList1.Text == "HF401F+ (Wifi)" || DropDownList1.Text == "HF PRO 1700" || DropDownList1.Text == "HF PRO 1800" || DropDownList1.Text == "HF401F (New)" || DropDownList1.Text == "HF20+" || DropDownList1.Text == "HF101(NRT) WIFI" || DropDownList1.Text == "HF61 F" || DropDownList1.Text == "HF Pro1100+" || DropDownList1.Text == "HF401F +")
                {
                    newface401();
                }
                else if (DropDownList1.Text == "FaceId(72-73)")
                {
                    faceId72_73();
                }
                else if (DropDownList1.Text == "T-11N")
                {
                    Downloadfrom11N();
                }
            }
            else
            {
                msg.Text = ("Select File First..");
                return;
            }
        }
        catch (Exception)
        {
            // The parsers catch their own errors and report them through msg. Exceptions that
            // reach here come from the checks, saving or dispatch code in this method.
            string ssssss = "<script> alert('Message: Invalid AGL File!')</script>";
            this.Page.RegisterStartupScript("vv", ssssss);
            return;
        }

    }
    /// <summary>
    /// Does no database work, because the upload click already inserted the rows. It only clears
    /// the list and shows the saved message and alert.
    /// </summary>
    protected void cmdcancel0_Click1(object sender, EventArgs e)
    {
        ListBox1.Items.Clear();
        msg.Text = ("Data Save Complete");
        string loginscript11 = "<script> alert('Message: Agl Log Save Successfully')</script>";
        this.Page.RegisterStartupScript("vv", loginscript11);
        return;
    }
    protected void DropDownList1_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Leaves for welcome.aspx. Rows inserted by an earlier upload stay in the database.
    /// </summary>
    protected void cmdcancel_Click1(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    #endregion
}
