/*
 * Shows a one-day report of access-card punches. Each card's entry and exit punches are paired
 * into grid rows with a Status of OK or Miss Punch, and the grid can be sent as an Excel download.
 * On the first request, Page_Load takes its texts from a per-language XML file, sends users
 * without Session["uid"] to Default.aspx, binds today's date through BindData and then calls
 * CheckRights, which requires form 334 in the user's permission list. BindData queries with the
 * connection string in Session["con"] and stores its table in Session["DailyAccessReportData"],
 * which BtnDel_Click reads to decide whether to export. Changing the date box calls BindData again
 * for the new date.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;

public partial class DailyAccessReport : System.Web.UI.Page
{
    /// <summary>
    /// Setup runs only on the first request; on postbacks the grid is rebound only through the date
    /// box handlers.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so going back in the browser requests the page
        // again rather than showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Database.menutype chooses the layout width: "H" gives the container-fluid class, and
            // any other value gives the container class.
            if (Database.menutype == "H")
            {
                Dailyaccessreport12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Dailyaccessreport12.Attributes.Add("class", "container");
            }
            // Texts are translated only when a language is in the session; without one, the
            // labels, headers and buttons keep the texts set in the markup.
            if (Session["language"] != null)
            {
                string language;
                language = Session["language"].ToString().Trim();
                XmlTextReader xmlreader;
                // The language value picks the file, so a session value of en reads
                // App_Data/en.xml; a missing file makes ReadXml throw, and nothing here catches
                // it.
                xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + language + ".xml"));
                DataSet ds;
                ds = new DataSet();
                ds.ReadXml(xmlreader);
                // The reader can be closed right after loading because the DataSet already holds
                // the data it read.
                xmlreader.Close();
                // Each text comes from the first row of the DailyAccessReport table. The headers
                // for grid columns 0 to 9 use the keys Grid1.Columns0 to Grid1.Columns9, and a
                // missing table or key throws.
                if (ds.Tables.Count != 0)
                {
                    lblDailyAccessActivity.Text = ds.Tables["DailyAccessReport"].Rows[0]["lblDailyAccessActivity"].ToString();
                    lblReportDate.Text = ds.Tables["DailyAccessReport"].Rows[0]["lblReportDate"].ToString();
                    GridView1.Columns[0].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns0"].ToString();
                    GridView1.Columns[1].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns1"].ToString();
                    GridView1.Columns[2].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns2"].ToString();
                    GridView1.Columns[3].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns3"].ToString();
                    GridView1.Columns[4].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns4"].ToString();
                    GridView1.Columns[5].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns5"].ToString();
                    GridView1.Columns[6].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns6"].ToString();
                    GridView1.Columns[7].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns7"].ToString();
                    GridView1.Columns[8].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns8"].ToString();
                    GridView1.Columns[9].HeaderText = ds.Tables["DailyAccessReport"].Rows[0]["Grid1.Columns9"].ToString();
                    BtnAdd.Text = ds.Tables["DailyAccessReport"].Rows[0]["cmdadd"].ToString();
                    // BtnDel takes the cmdexportinexcel text, and BtnDel_Click is the export
                    // handler.
                    BtnDel.Text = ds.Tables["DailyAccessReport"].Rows[0]["cmdexportinexcel"].ToString();
                    Button1.Text = ds.Tables["DailyAccessReport"].Rows[0]["cmdclose"].ToString();
                }
            }
            // Without a user id in the session, the request goes to Default.aspx before any data
            // is read; CheckRights needs this id to build its query.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Defaults the report to today, in the same MM/dd/yyyy form that BindData parses, and
            // shows that day at once.
            txtdate.Text = System.DateTime.Now.ToString("MM/dd/yyyy");
            BindData(txtdate.Text.Trim());
            // The permission check runs after the grid is bound; when it fails, its redirect to
            // welcome.aspx replaces the page.
            CheckRights(); // check rights for this form

        }

    }
    /// <summary>
    /// Allows the page only when form number 334 appears in the per column of the current user's
    /// Mst_user row, which holds form numbers separated by commas. The text is read one character
    /// at a time: digits collect in nofrom, and each comma compares the collected number with 334
    /// and then clears it. For 5,334, the comma after 5 compares 5, and the comma after 334 sets
    /// intadd. Only numbers followed by a comma are compared, and an empty entry between two commas
    /// makes Convert.ToInt32 throw.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
        // When no user row is found, there is no redirect and the page stays open.
        if (dt.Rows.Count > 0)
        {
            string nofrom = "";
            int formnos = 334;
            bool intadd = false;
            object chkno;
            string perno = dt.Rows[0]["per"].ToString();
            for (int j = 0; j < perno.Length; j++)
            {
                chkno = perno[j];
                if (chkno.ToString() == ",")
                {
                    if (formnos == System.Convert.ToInt32(nofrom))
                        intadd = true;
                    nofrom = "";
                }
                else
                {
                    // Trim on a single character turns a space into an empty string, so spaces
                    // inside the list are dropped.
                    nofrom += chkno.ToString().Trim();
                }
            }
            if (intadd == false)
                Response.Redirect("welcome.aspx");

        }
    }
    /// <summary>
    /// Builds the report for one MM/dd/yyyy date. It first finds the distinct cards with non-manual
    /// punches that day, then reads each card's punches in time order and turns them into rows that
    /// each hold an entry, an exit or both. The table is kept in Session["DailyAccessReportData"]
    /// for the export and bound to GridView1, whose Status cells are then set from the bound In and
    /// Out cells. Every exception is caught, so a failure leaves the grid as it was cleared at the
    /// start.
    /// </summary>
    private void BindData(string date)
    {
        try
        {
            // Clearing first means a date with no punches, or a failed query, leaves neither old
            // rows on screen nor an old table for the export.
            Session["DailyAccessReportData"] = null;
            GridView1.DataSource = null;
            GridView1.DataBind();
            // All ten columns hold text; times and dates are stored already formatted by SQL, not
            // as DateTime values.
            DataTable dt = new DataTable();
            dt.TableName = "dt1";
            dt.Columns.Add(new DataColumn("Empname", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("Cardno", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("punchdate", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("InGateName", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("In", System.Type.GetType("System.String")));

            dt.Columns.Add(new DataColumn("Out", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("OutGateName", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("Status", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("FromDate", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("Todate", System.Type.GetType("System.String")));

                try
                {
                    string fdate = "";
                    string tdate = "";
                    DateTime parsedDate;
                    // Only an exact MM/dd/yyyy date is searched. Any other text leaves the grid
                    // empty.
                    bool validDate = DateTime.TryParseExact(date, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate);
                    if (validDate && System.DateTime.Now.ToString("dd/MM/yyyy") != "")
                    {
                        if (System.DateTime.Now.ToString("dd/MM/yyyy") != "")
                        {

                            fdate = "";
                            tdate = "";
                            fdate = System.DateTime.Now.ToString("MM/dd/yyyy");
                            tdate = System.DateTime.Now.ToString("MM/dd/yyyy");
                            fdate = date;
                            tdate = date;
                            // This point is reached only after TryParseExact succeeded, so the
                            // string is exactly MM/dd/yyyy and the four year digits start at index
                            // 6.
                            string y = fdate.Substring(6, 4);
                            // SQL Server style 101 formats punchdatetime as mm/dd/yyyy, matching
                            // the input, so Between with both ends equal to the date selects that
                            // one day; the year test checks the same year again. Only punches with
                            // ismanual 'N' count, and Distinct gives each card once.
                            DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select Distinct Cardno from tran_machinerawpunch  where    convert(char(10),punchdatetime,101) Between '" + fdate.Trim() + "' and  '" + tdate.Trim() + "' and  year(punchdatetime)=" + y + "   and ismanual='N'  ");
                            if (dt1.Rows.Count > 0)
                            {
                                for (int z = 0; z <= dt1.Rows.Count - 1; z++)
                                {
                                    // Inner joins with employee, department and machine type drop
                                    // punches whose card, department or machine has no match.
                                    // machineip is the machine's In_out type, and pwd is used as
                                    // the gate name. punchTime is HH:mm, taken from style 108 cut
                                    // to five characters, and punchdate is dd/mm/yyyy from style
                                    // 103. Quotes in the card number are doubled so it stays one
                                    // SQL string.
                                    DataTable dt2 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select  tran_machinerawpunchid, convert(char(10),punchdatetime,103) as punchdate,m.pwd, (select In_out from mst_machineType1  where  Machineno=t.machineno) as machineip, convert(char(5),punchdatetime,108) as punchTime,e.empname,e.empcode,e.cardno,dept_name,(select machineno from  tran_machinerawpunch where tran_machinerawpunchid=t.tran_machinerawpunchid) as Machineno from tran_machinerawpunch t,Mst_employee e,mst_department d ,mst_machineType1 m where  t.Machineno=m.machineno and  e.cardno=t.cardno and e.deptid=d.deptid    and convert(char(10),punchdatetime,101) Between '" + fdate.Trim() + "' and  '" + tdate.Trim() + "' and  year(punchdatetime)=" + y + "   and ismanual='N' and   t.cardno='" + dt1.Rows[z]["Cardno"].ToString().Replace("'", "''") + "' order by   punchdatetime ");

                                    // A card with exactly one punch that day gets one row with
                                    // the other time blank, so it is marked as a missed punch.
                                    if (dt2.Rows.Count > 0)
                                    {
                                        if (dt2.Rows.Count > 0)
                                        {
                                            // Pairs this card's punches two at a time, so punch k
                                            // is the entry and punch k+1 the exit. When punch k
                                            // is not paired with punch k+1, k is lowered by one,
                                            // so the next pass starts at punch k+1 rather than
                                            // skipping it. With In, In,
                                            // Out: pass one gives an In-only row and k goes from 0
                                            // to -1, then to 1, pairing rows 1 and 2.
                                            for (int k = 0; k <= dt2.Rows.Count; k += 2)
                                            {
                                                if (k <= dt2.Rows.Count)
                                                {
                                                    DataRow dr = dt.NewRow();
                                                    try
                                                    {
                                                        // When k has run past the last punch, this lookup
                                                        // throws, and the break stops the pairing for the
                                                        // card; this break is what ends the loop when k
                                                        // equals Count.
                                                        dr["Empname"] = dt2.Rows[k]["Empname"].ToString();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        break;
                                                    }
                                                    dr["Cardno"] = dt2.Rows[k]["Cardno"].ToString();
                                                    try
                                                    {
                                                        if (dt2.Rows[k]["machineip"].ToString().Trim() == "In")
                                                        {
                                                            dr["In"] = dt2.Rows[k]["punchTime"].ToString();
                                                            dr["punchdate"] = dt2.Rows[k]["punchdate"].ToString();
                                                            dr["InGateName"] = dt2.Rows[k]["pwd"].ToString();

                                                            // Every row of dt2 belongs to the same card, so this
                                                            // comparison holds whenever punch k+1 exists. On the
                                                            // last punch, Rows[k+1] throws here, before the
                                                            // inner try, and the catch around the row adds it
                                                            // with only the In side.
                                                            if (dt2.Rows[k]["Cardno"].ToString() == dt2.Rows[k + 1]["Cardno"].ToString())
                                                            {
                                                                if (dt2.Rows[k + 1]["machineip"].ToString().Trim() == "Out")
                                                                {
                                                                    // The lower-case "out" finds the Out column because
                                                                    // DataTable column lookup falls back to a
                                                                    // case-insensitive match; "fromDate" and "todate"
                                                                    // below resolve the same way.
                                                                    dr["out"] = dt2.Rows[k + 1]["punchTime"].ToString();
                                                                    // punchdate is overwritten with the exit's date,
                                                                    // which is the same day since both punches come from
                                                                    // the one-day query.
                                                                    dr["punchdate"] = dt2.Rows[k + 1]["punchdate"].ToString();
                                                                    dr["OutGateName"] = dt2.Rows[k + 1]["pwd"].ToString();
                                                                }
                                                            }

                                                            #region

                                                            try
                                                            {
                                                                // An entry not followed by an exit stays in this
                                                                // row with no exit, and k-1 makes the next pass
                                                                // start at the following punch. When k is the last
                                                                // punch, the throw is swallowed so the row is still
                                                                // kept.
                                                                if (dt2.Rows[k]["machineip"].ToString().Trim() == "In" && dt2.Rows[k + 1]["machineip"].ToString().Trim() != "Out")
                                                                {
                                                                    k = k - 1;
                                                                }
                                                            }
                                                            catch (Exception ex)
                                                            {

                                                            }
                                                     
                                                            #endregion

                                                        }//end In Machine Cheak

                                                        else
                                                            if (dt2.Rows[k]["machineip"].ToString().Trim() == "Out")
                                                            {
                                                                // An exit punch that is not taken as the second half
                                                                // of an entry gets a row with only the Out side,
                                                                // which the Status pass later marks as a missed
                                                                // punch.
                                                                dr["out"] = dt2.Rows[k]["punchTime"].ToString();
                                                                dr["punchdate"] = dt2.Rows[k]["punchdate"].ToString();
                                                                dr["OutGateName"] = dt2.Rows[k]["pwd"].ToString();
                                                                // An exit row uses only punch k, so k-1 makes the
                                                                // next pass start at the punch after it.
                                                                k = k - 1;

                                                            }//end Out Machine Cheak

                                                            else
                                                                if (dt2.Rows[k]["machineip"].ToString().Trim() == "In/Out")
                                                                {
                                                                    // An In/Out machine counts as the entry, and the
                                                                    // next punch, whatever its machine type, becomes the
                                                                    // exit. For punches A, B and C all on In/Out
                                                                    // machines, A and B form one row, and C gets an
                                                                    // In-only row when Rows[k+1] throws.
                                                                    dr["In"] = dt2.Rows[k]["punchTime"].ToString();
                                                                    dr["punchdate"] = dt2.Rows[k]["punchdate"].ToString();
                                                                    dr["InGateName"] = dt2.Rows[k]["pwd"].ToString();

                                                                    if (dt2.Rows[k]["Cardno"].ToString() == dt2.Rows[k + 1]["Cardno"].ToString())
                                                                    {
                                                                        dr["out"] = dt2.Rows[k + 1]["punchTime"].ToString();
                                                                        dr["punchdate"] = dt2.Rows[k + 1]["punchdate"].ToString();
                                                                        dr["OutGateName"] = dt2.Rows[k + 1]["pwd"].ToString();
                                                                    }
                                                                    else
                                                                    {
                                                                        k--;
                                                                    }
                                                                }
                                                        // FromDate and Todate take today's date in
                                                        // dd/MM/yyyy, not the searched date. A machine type
                                                        // other than In, Out or In/Out leaves both times
                                                        // empty, and the step of two then moves past punch
                                                        // k+1 as well.
                                                        dr["fromDate"] = System.DateTime.Now.ToString("dd/MM/yyyy");
                                                        dr["todate"] = System.DateTime.Now.ToString("dd/MM/yyyy");


                                                        dt.Rows.Add(dr);
                                                    }
                                                    catch
                                                    {
                                                        // Keeps a row whose lookups failed part way, holding
                                                        // whatever fields were set before the throw; k is
                                                        // not changed here, so the loop still steps by two.
                                                        dt.Rows.Add(dr);
                                                    }

                                                }
                                            }
                                        }
                                    }
                                   
                                        
                                }//end Cardno for loop

                       

                                
                                // When no card yields a row, the session value stays null and the
                                // grid stays unbound, so the empty-data text is shown and the
                                // export does nothing.
                                if (dt.Rows.Count > 0)
                                {
                                    Session["DailyAccessReportData"] = dt;
                                    GridView1.DataSource = dt;
                                    GridView1.DataBind();

                                    if (GridView1.Rows.Count > 0)
                                    {
                                        for (int p = 0; p < GridView1.Rows.Count; p++)
                                        {
                                            try
                                            {

                                                // Empty string cells render as "&nbsp;", so an empty
                                                // In or Out column shows up here. Any such row is
                                                // marked as a missed punch.
                                                if (GridView1.Rows[p].Cells[4].Text.Trim() == "&nbsp;" || GridView1.Rows[p].Cells[5].Text.Trim() == "&nbsp;")
                                                {
                                                    // Status is written only to the rendered cells, not
                                                    // to dt, so the table kept in the session has an
                                                    // empty Status column.
                                                    GridView1.Rows[p].Cells[7].Text = "Miss Punch";
                                                }
                                                else { GridView1.Rows[p].Cells[7].Text = "OK"; }
                                            }
                                            catch (Exception ex)
                                            { }
                                        }
                                        // Grid columns 8 and 9 are hidden only when rows were
                                        // bound; with no data they keep the visibility set in the
                                        // markup.
                                        GridView1.Columns[8].Visible = false;
                                        GridView1.Columns[9].Visible = false;
                                    }

                                }
                            }
                        }
                    }
                }//end Try
                catch (Exception ex)
                {
                }

        }//end try in method
        catch (Exception ex)
        {
          
            


        } //end catch in method

        // Set after any binding and after the catches, so an empty grid still shows its headers
        // with the No Data Found text.
        GridView1.ShowHeaderWhenEmpty = true;
        GridView1.EmptyDataText = "No Data Found";
    }
    /// <summary>
    /// Left empty so that GridView1.RenderControl in BtnDel_Click can render the grid outside the
    /// page's form; the base method throws for a grid rendered that way.
    /// </summary>
    public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
    {

        /* Verifies that the control be rendered for export. */

    }
    /// <summary>
    /// Leaves the report for Connect52_AccessOpen_CloseDoor.aspx.
    /// </summary>
    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Connect52_AccessOpen_CloseDoor.aspx");
    }
    /// <summary>
    /// Sends the grid as an Excel download. The session table only decides whether there is
    /// anything to export; the file content is GridView1 rendered as HTML, sent with the .xls name
    /// and the Excel content type. With no stored table, or an empty one, the click does nothing.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
            DataTable dtExport = Session["DailyAccessReportData"] as DataTable;
            if (dtExport != null && dtExport.Rows.Count > 0)
            {
                // Clearing and buffering the response discards the page output so far, so the file
                // holds only the style block and the grid.
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition",
                "attachment;filename=DailyAccessReport.xls");
                Response.Charset = "";
                Response.ContentType = "application/vnd.ms-excel";
                using (StringWriter sw = new StringWriter())
                {
                    HtmlTextWriter hw = new HtmlTextWriter(sw);

                    // Make zebra strips  
                    foreach (TableCell cell in GridView1.HeaderRow.Cells)
                    {
                        cell.BackColor = GridView1.HeaderStyle.BackColor;
                    }
                    foreach (GridViewRow row in GridView1.Rows)
                    {
                        foreach (TableCell cell in row.Cells)
                        {
                            // Row 0 and the other even rows get the alternating colour, and odd
                            // rows get the normal one. Every cell gets the textmode class so the
                            // style block written below applies to it.
                            if (row.RowIndex % 2 == 0)
                            {
                                cell.BackColor =
                             GridView1.AlternatingRowStyle.BackColor;
                            }
                            else
                            {
                                cell.BackColor =
                             GridView1.RowStyle.BackColor;
                            }
                            cell.CssClass = "textmode";
                        }
                    }

                    GridView1.RenderControl(hw);

                    // The style rule is empty, so the class adds no formatting of its own.
                    string style = @"<style> .textmode { } </style>";
                    Response.Write(style);
                    Response.Output.Write(sw.ToString());
                    Response.Flush();
                    // Response.End stops the page here, so the normal page HTML is never added to
                    // the file.
                    Response.End();
                }
            }
    }
    /// <summary>
    /// Leaves the report for Welcome.aspx.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }

    /// <summary>
    /// Rebinds on each change of the date box once it holds more than one character; shorter text
    /// leaves the previous result on screen.
    /// </summary>
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
        if (txtdate.Text.Trim().Length > 1)
        {
            BindData(txtdate.Text.Trim());
        }
    }

    /// <summary>
    /// Works the same as txtdate_TextChanged, rebinding for any date text longer than one
    /// character.
    /// </summary>
    protected void txtdate_TextChanged1(object sender, EventArgs e)
    {
        if (txtdate.Text.Trim().Length > 1)
        {
            BindData(txtdate.Text.Trim());
        }
    }
}
