/*
 * Builds today's access list from raw machine punches and pairs each card's in and out punches
 * into grid rows; the user can then export that grid as a spreadsheet-readable HTML file. On first
 * load Page_Load sets the container style and applies captions from a per-language XML file. When
 * a user id is in session it then calls BindData and CheckRights, in that order. BindData fills a
 * table whose columns are all strings, caches it in Session["DailyAccessData"], binds GridView1
 * and writes a status into each rendered row. BtnDel_Click exports only when that cached table has
 * rows, and it renders GridView1 itself rather than the table.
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
using Aspose.Excel;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;

/// <summary>
/// Code-behind page whose protected control fields are bound to markup controls with the same IDs.
/// </summary>
public class DailyAccessActivity : System.Web.UI.Page
{
    protected Label lblDailyAccessActivity;
    protected GridView GridView1;
    protected HtmlGenericControl Div1;
    protected Button BtnAdd;
    protected Button BtnDel;
    protected Button Button1;
    protected HtmlGenericControl dailyaccessactivity;

    /// <summary>
    /// Setup runs only on the first request; on postbacks the captions, grid rows and statuses come
    /// back from view state. The NoCache header is sent on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // A menutype of "H" gives the page the full-width container-fluid class; any other
            // value, null included, gives the fixed-width container class.
            if (Database.menutype == "H")
            {
                dailyaccessactivity.Attributes.Add("class", "container-fluid");
            }
            else
            {
                dailyaccessactivity.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {
                // The session language names an XML file under App_Data: the value "en" reads
                // ~/App_Data/en.xml. DataSet.ReadXml turns its elements into tables.
                string file = Session["language"].ToString().Trim();
                System.Xml.XmlTextReader XmlReader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + file + ".xml"));
                System.Data.DataSet xmlds = new System.Data.DataSet();
                xmlds.ReadXml(XmlReader);
                XmlReader.Close();
                // Only an empty DataSet is skipped. If the file lacks a DailyAccessActivity table
                // or any of the named columns, these lookups throw. Captions come from the first
                // row, and GridView1 must declare at least ten columns.
                if (xmlds.Tables.Count != 0)
                {
                    lblDailyAccessActivity.Text = xmlds.Tables["DailyAccessActivity"].Rows[0]["lblDailyAccessActivity"].ToString();
                    GridView1.Columns[0].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns0"].ToString();
                    GridView1.Columns[1].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns1"].ToString();
                    GridView1.Columns[2].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns2"].ToString();
                    GridView1.Columns[3].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns3"].ToString();
                    GridView1.Columns[4].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns4"].ToString();
                    GridView1.Columns[5].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns5"].ToString();
                    GridView1.Columns[6].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns6"].ToString();
                    GridView1.Columns[7].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns7"].ToString();
                    GridView1.Columns[8].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns8"].ToString();
                    GridView1.Columns[9].HeaderText = xmlds.Tables["DailyAccessActivity"].Rows[0]["GridView1.Columns9"].ToString();

                    BtnAdd.Text = xmlds.Tables["DailyAccessActivity"].Rows[0]["cmdadd"].ToString();
                    BtnDel.Text = xmlds.Tables["DailyAccessActivity"].Rows[0]["cmddel"].ToString();
                    Button1.Text = xmlds.Tables["DailyAccessActivity"].Rows[0]["cmdclose"].ToString();

                 



                }
            }
           
            // BindData queries and binds before CheckRights runs, so CheckRights may still
            // redirect to welcome.aspx after the grid is built. Without a uid the user is sent to
            // Default.aspx, and Response.Redirect ends the request there.
            if (Session["uid"] != null)
            {
                BindData();
                CheckRights();
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }
    }
    /// <summary>
    /// Loads the user's row and scans its per column, a comma-separated list of right numbers, for
    /// 333. int.Parse throws on a non-numeric session uid, so only a number reaches the query text.
    /// When no user row comes back, the method returns without redirecting.
    /// </summary>
    private void CheckRights()
    {
        DataTable ds;
        string m_RightsStr = "";
        ds = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + int.Parse(Session["uid"].ToString().Trim()));
        if (ds.Rows.Count > 0)
        {


            m_RightsStr = ds.Rows[0]["per"].ToString();

            string token = "";
            int rightId = 333;

            bool Isfound = false;

            // Each token is built one character at a time, and Trim drops whitespace characters. A
            // token is compared only when a comma follows it. For "12, 333," the tokens are 12 and
            // 333, and the right is found. For "12,333" the trailing 333 has no comma after it and
            // is never compared. An empty or non-numeric token before a comma makes
            // Convert.ToInt32 throw.
            foreach (char chr in m_RightsStr)
            {
                if (chr.ToString() == ",")
                {

                    if (rightId == Convert.ToInt32(token))
                    {
                        Isfound = true;
                    }
                    token = "";

                }
                else
                    token += chr.ToString().Trim();
            }


            if (Isfound)
            {
                return;
            }


            // Reached only when no comma-terminated token equals 333.
            Response.Redirect("welcome.aspx");
        }
    }
    /// <summary>
    /// Rebuilds the list from scratch. The cached table is cleared first, so a failed or empty run
    /// leaves Session["DailyAccessData"] null and BtnDel_Click then exports nothing. Any exception
    /// that escapes the inner handlers is swallowed by the outer catch, which leaves the grid
    /// unbound.
    /// </summary>
    private void BindData()
    {

        try
        {
            Session["DailyAccessData"] = null;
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

            if (DateTime.Now.ToString("dd/MM/yyyy") != "")
            {

                if (DateTime.Now.ToString("dd/MM/yyyy") != "")
                {
                    string strrptfrdt = "";
                    string strrpttodt = "";
                    strrptfrdt = "";
                    strrpttodt = "";
                    // Both bounds are today as MM/dd/yyyy, the same text SQL Server CONVERT style
                    // 101 makes from punchdatetime, so the BETWEEN on equal bounds selects today's
                    // punches. The year test adds the current year, and ismanual='N' keeps only
                    // machine punches.
                    strrptfrdt = DateTime.Now.ToString("MM/dd/yyyy");
                    strrpttodt = DateTime.Now.ToString("MM/dd/yyyy");
                    DataTable dtcardno;
                    dtcardno = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select Distinct Cardno from tran_machinerawpunch  where    convert(char(10),punchdatetime,101) Between '" + strrptfrdt.Trim() + "' and  '" + strrpttodt.Trim() + "' and  year(punchdatetime)=" + DateTime.Now.ToString("yyyy") + "   and ismanual='N'  ");

                    // One query runs per distinct card. It reads In_out from mst_machineType1 as
                    // machineip and the machine's pwd column as the gate name, ordered by punch
                    // time. Single quotes in the card number are doubled before it is embedded.
                    for (int j = 0; j <= dtcardno.Rows.Count - 1; j++)
                    {

                        DataTable DtEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select  tran_machinerawpunchid, convert(char(10),punchdatetime,103) as punchdate,m.pwd, (select In_out from mst_machineType1  where  Machineno=t.machineno) as machineip, convert(char(5),punchdatetime,108) as punchTime,e.empname,e.empcode,e.cardno,dept_name,(select machineno from  tran_machinerawpunch where tran_machinerawpunchid=t.tran_machinerawpunchid) as Machineno from tran_machinerawpunch t,Mst_employee e,mst_department d ,mst_machineType1 m where  t.Machineno=m.machineno and  e.cardno=t.cardno and e.deptid=d.deptid    and convert(char(10),punchdatetime,101) Between '" + strrptfrdt.Trim() + "' and  '" + strrpttodt.Trim() + "' and  year(punchdatetime)=" + DateTime.Now.ToString("yyyy") + "    and ismanual='N'  and  t.cardno='" + dtcardno.Rows[j]["Cardno"].ToString().Replace("'", "''") + "' order by   punchdatetime ");
                        if (DtEmp.Rows.Count > 0)
                        {

                            // k moves two rows per output row: the in punch and its out punch. A
                            // branch that sets k-- makes the next pass start only one row further
                            // on, so an unpaired punch uses up a single row. When k reaches the
                            // row count, reading Rows[k] for Empname throws and the catch breaks
                            // out, so no empty row is added.
                            for (int k = 0; k <= DtEmp.Rows.Count; k = k + 2)
                            {

                                if (k > DtEmp.Rows.Count)
                                {

                                    break;
                                }
                                DataRow dr = dt.NewRow();

                                try
                                {
                                    dr["Empname"] = DtEmp.Rows[k]["Empname"].ToString();
                                }
                                catch (Exception ex)
                                {

                                    break;
                                }
                                dr["Cardno"] = DtEmp.Rows[k]["Cardno"].ToString();


                                try
                                {
                                
                                        // An In punch fills In, punchdate and InGateName. Trace
                                        // for In, In, Out: at k=0, row 1 is not Out, so only In is
                                        // set; row 1 is also In, so k becomes -1 and the next pass
                                        // uses k=1. There row 2 is Out, so rows 1 and 2 make one
                                        // row with both times, and k=3 ends the loop.
                                        if (DtEmp.Rows[k]["machineip"].ToString().Trim() == "In")
                                        {
                                            dr["In"] = DtEmp.Rows[k]["punchTime"].ToString();
                                            dr["punchdate"] = DtEmp.Rows[k]["punchdate"].ToString();
                                            dr["InGateName"] = DtEmp.Rows[k]["pwd"].ToString();

                                            // When this In is the last row, Rows[k + 1] throws
                                            // outside the inner try. The outer catch then adds the
                                            // row with only the In side and without FromDate and
                                            // Todate. dr["out"] resolves to the Out column because
                                            // DataTable column lookup by name falls back to a
                                            // case-insensitive match.
                                            if (DtEmp.Rows[k]["Cardno"].ToString() == DtEmp.Rows[k + 1]["Cardno"].ToString() && DtEmp.Rows[k + 1]["machineip"].ToString().Trim() == "Out")
                                            {
                                                dr["out"] = DtEmp.Rows[k + 1]["punchTime"].ToString();
                                                dr["punchdate"] = DtEmp.Rows[k + 1]["punchdate"].ToString();
                                                dr["OutGateName"] = DtEmp.Rows[k + 1]["pwd"].ToString();
                                            }
                                            try
                                            {

                                                if (DtEmp.Rows[k]["machineip"].ToString().Trim() == "In" && DtEmp.Rows[k + 1]["machineip"].ToString().Trim() == "In")
                                                {
                                                    k--;
                                                }



                                            }
                                            catch (Exception ex)
                                            {
                                            }




                                        }
                                        else if (DtEmp.Rows[k]["machineip"].ToString().Trim() == "Out")
                                        {
                                            // An Out with no In before it becomes a row with only
                                            // the Out side. If the next row is also Out, k-- keeps
                                            // that row for the following pass. On the last row the
                                            // inner catch absorbs the Rows[k + 1] error, so the
                                            // row still gets its dates.
                                            dr["out"] = DtEmp.Rows[k]["punchTime"].ToString();
                                            dr["punchdate"] = DtEmp.Rows[k]["punchdate"].ToString();
                                            dr["OutGateName"] = DtEmp.Rows[k]["pwd"].ToString();
                                            try
                                            {

                                                if (DtEmp.Rows[k]["machineip"].ToString().Trim() == "Out" && DtEmp.Rows[k + 1]["machineip"].ToString().Trim() == "Out")
                                                {
                                                    k--;
                                                }



                                            }
                                            catch (Exception ex)
                                            {
                                            }

                                        }

                                    else if (DtEmp.Rows[k]["machineip"].ToString().Trim() == "In/Out")
                                    {

                                        //in
                                        dr["In"] = DtEmp.Rows[k]["punchTime"].ToString();
                                        // A gate typed In/Out treats each punch as an in and the
                                        // next row as its out, without checking that row's type.
                                        // On the last row Rows[k + 1] throws, and the outer catch
                                        // adds the row with the In side only. A machineip matching
                                        // none of the three cases gives a row holding just the
                                        // name, card and dates.
                                        dr["punchdate"] = DtEmp.Rows[k]["punchdate"].ToString();
                                        dr["InGateName"] = DtEmp.Rows[k]["pwd"].ToString();


                                        if (DtEmp.Rows[k]["Cardno"].ToString() == DtEmp.Rows[k + 1]["Cardno"].ToString())
                                        {
                                            dr["out"] = DtEmp.Rows[k + 1]["punchTime"].ToString();
                                            dr["punchdate"] = DtEmp.Rows[k + 1]["punchdate"].ToString();
                                            dr["OutGateName"] = DtEmp.Rows[k + 1]["pwd"].ToString();
                                        }
                                        else
                                        {
                                            k--;
                                        }
                                       



                                    }


                                    // FromDate and Todate are today as dd/MM/yyyy, while the query
                                    // used MM/dd/yyyy. fromDate and todate resolve to those
                                    // columns case-insensitively.
                                    dr["fromDate"] = DateTime.Now.ToString("dd/MM/yyyy");
                                    dr["todate"] = DateTime.Now.ToString("dd/MM/yyyy");
                                  

                                    dt.Rows.Add(dr);


                                }
                                catch
                                {


                                    // Keeps the partly filled row when a lookup fails in the
                                    // middle of a pair, so a trailing unpaired punch still
                                    // appears.
                                    dt.Rows.Add(dr);

                                }
                            }
                        }

                    }

                    // The status is written into the rendered grid cells, not into the cached
                    // table. An empty bound field renders as &nbsp;, so cell 4 or 5 holding it
                    // means one side of the pair is missing and the row shows Mis Punch. Cell
                    // indexes follow the column order declared in the markup.
                    if (dt.Rows.Count > 0)
                    {
                        Session["DailyAccessData"] = dt;
                        GridView1.DataSource = dt;
                        GridView1.DataBind();
                        if (GridView1.Rows.Count > 0)
                        {
                            for (int i = 0; i < GridView1.Rows.Count; i++)
                            {
                                try
                                {
                                    if (GridView1.Rows[i].Cells[4].Text.Trim() == "&nbsp;" || GridView1.Rows[i].Cells[5].Text.Trim() == "&nbsp;")
                                    {
                                        GridView1.Rows[i].Cells[7].Text = "Mis Punch";
                                    }
                                    else
                                    {
                                        GridView1.Rows[i].Cells[7].Text = "OK";

                                    }
                                    
                                }
                                catch (Exception ex)
                                {

                                }
                            }
                            // Columns 8 and 9 are hidden only when binding produced rows.
                            GridView1.Columns[8].Visible = false;
                            GridView1.Columns[9].Visible = false;

                        }

                    }
                }
            }
        }
        catch (Exception ex)
        {
        }



    }


    /// <summary>
    /// Left empty so that GridView1.RenderControl into a string writer in BtnDel_Click does not
    /// raise the check that a grid must render inside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("Connect52_AccessOpen_CloseDoor.aspx");
    }
    /// <summary>
    /// Exports rather than deletes. It needs the table cached by BindData with at least one row;
    /// otherwise the click does nothing. The response is cleared and sent as an .xls attachment
    /// that holds the grid's HTML.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        DataTable dtExport = Session["DailyAccessData"] as DataTable;
        if (dtExport != null && dtExport.Rows.Count > 0 )
        {
            Response.Clear();
            Response.Buffer = true;
            Response.AddHeader("content-disposition",
             "attachment;filename=DailyAccessReport.xls");
            Response.Charset = "";
            Response.ContentType = "application/vnd.ms-excel";
            using (StringWriter sw = new StringWriter())
            {
                HtmlTextWriter hw = new HtmlTextWriter(sw);
                // Colours are copied onto each cell so that they appear inline in the exported
                // HTML.
                foreach (TableCell cell in GridView1.HeaderRow.Cells)
                {
                    cell.BackColor = GridView1.HeaderStyle.BackColor;
                }
                foreach (GridViewRow row in GridView1.Rows)
                {
                    foreach (TableCell cell in row.Cells)
                    {
                        // Cells in rows with an even RowIndex get the AlternatingRowStyle colour,
                        // and odd rows get the RowStyle colour.
                        if (row.RowIndex % 2 == 0)
                        {
                            cell.BackColor = GridView1.AlternatingRowStyle.BackColor;
                        }
                        else
                        {
                            cell.BackColor = GridView1.RowStyle.BackColor;
                        }
                        cell.CssClass = "textmode";
                    }
                }
                // The grid renders from its postback state, including statuses and hidden columns.
                // Response.End then stops the page, so no page markup follows the exported table.
                GridView1.RenderControl(hw);
                string style = @"<style> .textmode { } </style>";
                Response.Write(style);
                Response.Output.Write(sw.ToString());
                Response.Flush();
                Response.End();
            }
        }

    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
}
