/*
 * Shows one day's punches that carry a temperature reading, with the employee, branch, Celsius and
 * Fahrenheit values and any stored image, and lets the user export the grid as an Excel download.
 * The first request checks the session, applies the user's right 332 through CheckRights, reads
 * the alert threshold from Mst_CorpPolicy into Database.temp_Alert and then calls Binddata. That
 * order matters because Grid1_RowDataBound reads temp_Alert while Binddata is binding, and paints
 * rows red at or above it. Grid1_DataBound adds a second header row of filter boxes. Date changes
 * call Binddata again.
 */
#region Using
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;
#endregion 

public partial class Temprature_Reportold : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Marks the response as not cacheable, so going back to the page fetches it again instead
        // of showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

       

        // Setup runs only on the first request; on postbacks the event handlers below reload the
        // grid themselves.
        if (!IsPostBack)
        {
           

            // CheckRights builds its query from Session["uid"], so the user must be known before
            // it runs.
            if (Session["uid"] == null)
            {
               Response.Redirect("Default.aspx");
               return;
            }

                // CheckRights runs before the Session["con"] check below, so it needs the
                // connection to be present already.
                txtdate.Text = DateTime.Now.ToString("MM/dd/yyyy");
                CheckRights();

            if (Session["con"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            string sqlstr;

            try
            {
                // Adds the four name columns to mst_employee. Once they exist the statement fails
                // and the empty catch ignores it, so only the first load ever changes the table.
                // Binddata reads Dept_Names and Desig_Names from these columns.
                sqlstr = "alter table mst_employee add  Branch_Names  nvarchar(255),CompanyNames  nvarchar(255),Dept_Names  nvarchar(255),Desig_Names  nvarchar(255)";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), sqlstr);

            }
            catch (Exception) { }
            DataTable dttable = null;

             // Only the first policy row is used.
             dttable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select    WorkHrCalc,OTFormula from   Mst_CorpPolicy ");
            if (dttable.Rows.Count > 0)
            {
                int FractionalRoundingofWorkinghours;
                FractionalRoundingofWorkinghours = 0;
                try
                {
                    // WorkHrCalc is used as the alert temperature in whole degrees Celsius. A
                    // missing, null or non-numeric value falls to the catch, which uses 37
                    // instead.
                    FractionalRoundingofWorkinghours = int.Parse(dttable.Rows[0]["WorkHrCalc"].ToString());

                    Database.temp_Alert = FractionalRoundingofWorkinghours;
                }

                catch (Exception)
                {
                    Database.temp_Alert = 37;

                }

            }
            else
            { Database.temp_Alert = 37; }

            // txtdate was set just above in MM/dd/yyyy form, which is the layout Binddata slices
            // apart.
            Binddata(txtdate.Text);


            if (Database.menutype == "H")
                approvemanualpunch.Attributes.Add("class", "container-fluid");
            else
                approvemanualpunch.Attributes.Add("class", "container");


            // For Persian users the Gregorian box is hidden and Panel6 is shown instead;
            // txtdate1_TextChanged converts that input back into txtdate.
            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }

            Title = "Transaction->Approval GPS Punch";
        }

    }
    /// <summary>
    /// Reads the user's "per" column as a comma-separated list of right ids and redirects to
    /// welcome.aspx unless 332 is among them. A token only counts when a comma follows it: "5,332,"
    /// grants the right, but "5,332" does not. An empty token, as in "5,,332,", makes
    /// Convert.ToInt32 throw. If no user row is found, nothing happens and the page stays open.
    /// </summary>
    private void CheckRights()
    {
        DataTable dtable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
             "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dtable.Rows.Count > 0)
        {
            string temp = "";

            int rightId = 332;
            bool hasRight = false;

            object ch;
            string str = dtable.Rows[0]["per"].ToString();
            for (int i = 0; i < str.Length; i++)
            {
                ch = str[i];
                if (ch.ToString() == ",")
                {
                    if (rightId == Convert.ToInt32(temp))
                    {
                        hasRight = true;
                    }
                    temp = "";
                }
                else
                {
                    // Trim on a single character turns whitespace into an empty string, so "5,
                    // 332," still yields the token "332".
                    temp = temp + ch.ToString().Trim();
                 }
            }

            if (hasRight)
            { }
            else
            {
                Response.Redirect("welcome.aspx");

            }


        }

    }
    #region Custom Methods

    /// <summary>
    /// Loads the punches of date1 (MM/dd/yyyy) into Grid1 and writes the row count to Label1.
    /// </summary>
    public void Binddata(string date1)
    {

        // Any date shorter than ten characters shows nothing and leaves the grid as it was.
        if (date1.Length > 9)
        {
            try
            {
                // Creates the Temprature_data table that the query below left-joins. When the
                // table already exists the statement fails and the empty catch ignores it.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(),
                    "create Table Temprature_data(id Bigint identity(1,1), Imagedata NVarchar(Max),tran_machinerawpunch Bigint)");

            }
            catch (Exception) { }

            DataTable dt;       

            // Branch_per is a comma-separated list of branch ids that goes straight into the IN
            // (...) list. If it is missing from the session, ToString throws here.
            string branch_per = Session["Branch_per"].ToString();

            string sql = "";

            // Rebuilds MM/dd/yyyy as yyyymmdd: characters 6–9 give the year, 0–1 the month and 3–4
            // the day. This matches convert style 112 in the query.
            string newdtae = date1.Substring(6, 4) + date1.Substring(0, 2) + date1.Substring(3, 2);

            // len(temp)>1 keeps only punches that carry a reading. The 'C' suffix is stripped
            // before the Fahrenheit conversion, so "37.5C" gives 37.5*9/5+32 = 99.5. The left join
            // keeps punches that have no Temprature_data row, and their ImageData is null. Rows
            // are ordered newest first.
            sql = "select    a.Machineno as DeviceID, b.CardNo as 'Biometric ID',EmpName as 'Emp Name',bs.branch_Name as branchName, EmpCode as 'Emp Code', Dept_Names as Department,Desig_names as Designation, convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius,  (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a inner join Mst_Employee b on a.CardNo=b.CardNo left join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch  inner join Mst_Branch bs on b.Branchid=bs.branchid and  len(temp)>1   and convert(char(10),a.punchdatetime,112)='" + newdtae.Replace("'", "''") + "'      and b.branchid in(" + branch_per + ")   order by  PunchDatetime desc ";

            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql);
            Label1.Text = dt.Rows.Count.ToString();

            Grid1.DataSource = dt;
            // Keeps a header row even with no data, so Grid1_DataBound has a HeaderRow to attach
            // its filter row to.
            Grid1.ShowHeaderWhenEmpty = true;
            Grid1.DataBind();
        }
    }
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Builds one extra header row of cells for column indexes 0–10 and inserts it at position 1 of
    /// the header's parent, directly under the real header. Columns past 10 get no cell. If
    /// HeaderRow is null, the exception is swallowed and no row is added.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            GridViewRow row = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            for (int i = 0; i < Grid1.Columns.Count; i++)
            {

                

                    TableHeaderCell headerCell1 = new TableHeaderCell();
                    TextBox tb11 = new TextBox();
                    Label lbl11 = new Label();

                    // Column 0 gets an empty label, and the other columns get textboxes whose
                    // width depends on the column group.
                    if (i == 0)
                    {
                        lbl11.Attributes["placeholder"] = "";
                        lbl11.Width = 30;
                        lbl11.CssClass = "search_textbox";
                        headerCell1.Controls.Add(lbl11);
                        row.Controls.Add(headerCell1);
                    }
                    else if (i == 1)
                    {
                        tb11.Attributes["placeholder"] = "";
                        tb11.Width = 50;
                        tb11.Height = 24;
                        tb11.CssClass = "search_textbox";
                        headerCell1.Controls.Add(tb11);
                        row.Controls.Add(headerCell1);
                    }
                    else if (i == 6 || i == 7 || i == 8 || i == 9 || i == 10)
                    {
                        tb11.Attributes["placeholder"] = "";
                        tb11.Width = 70;
                        tb11.Height = 24;
                        tb11.CssClass = "search_textbox";
                        headerCell1.Controls.Add(tb11);
                        row.Controls.Add(headerCell1);
                    }
                    else if (i == 2 || i == 3 || i == 4 || i == 5 )
                    {
                        tb11.Attributes["placeholder"] = "";
                        tb11.Width = 105;
                        tb11.Height = 24;
                        tb11.CssClass = "search_textbox";
                        headerCell1.Controls.Add(tb11);
                        row.Controls.Add(headerCell1);
                    }

                

            }

            Grid1.HeaderRow.Parent.Controls.AddAt(1, row);
        }
        catch (Exception ex)
        {

        }


    }


    protected void BtSelect_Click(object sender, EventArgs e)
    {
      
    }
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
       

    }
    /// <summary>
    /// Reloads the grid for the newly typed date.
    /// </summary>
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
        Binddata(txtdate.Text);
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        Binddata(txtdate.Text);
    }
    protected void txtdate1_TextChanged(object sender, EventArgs e)
    {

        if (Session["language"] == "Persian")
        {
            try
            {
                // Expects Persian text laid out as yyyy/mm/dd: characters 0–3 are the year, 5–6
                // the month and 8–9 the day. These are converted to MM/dd/yyyy in txtdate. If the
                // conversion fails, txtdate keeps its previous value and Binddata reloads that
                // date.
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "MM/dd/yyyy"); 
            }
            catch (Exception) { }
        }



        Binddata(txtdate.Text);
    }

    /// <summary>
    /// Shows the stored image and colours rows whose reading reaches the threshold.
    /// </summary>
    protected void Grid1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            DataRowView drv = (DataRowView)e.Row.DataItem;
            // ImageData holds base64 text, which becomes an inline data URL. Values of 10
            // characters or fewer, including nulls, leave Image1 without a URL.
            string url = "data:image/jpg;base64," + drv["ImageData"].ToString();
            if (drv["ImageData"].ToString().Length > 10)
                (e.Row.FindControl("Image1") as Image).ImageUrl = url;

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView rowView = (DataRowView)e.Row.DataItem;
                try
                {
                    // For example, with temp_Alert at 37 the threshold is 37.6.
                    double Value = double.Parse(Database.temp_Alert.ToString()) + 0.6;

                    string temperature = rowView["Temp_In_Celsius"].ToString();
                    // Keeps the first three characters of the reading and appends "6", so "37.2C"
                    // becomes "37.6" and turns red, while "36.9C" becomes "36.6" and does not. In
                    // effect, any reading whose whole degrees reach temp_Alert is flagged.
                    // Readings shorter than three characters throw, and the catch leaves the row
                    // uncoloured.
                    temperature = temperature.Substring(0, 3);
                    temperature = temperature + "6";

                    if (double.Parse(temperature) >= Value)
                    {
                        e.Row.BackColor = System.Drawing.Color.Red;
                        e.Row.ForeColor = System.Drawing.Color.White;
                    }
                }
                catch (Exception) { }


            }



        }
    }

    /// <summary>
    /// Left empty so that Grid1.RenderControl in Btnadd_Click can render the grid outside the
    /// page's form without ASP.NET raising its server-form check.
    /// </summary>
    public override void VerifyRenderingInServerForm(System.Web.UI.Control control)
    {
    }
    /// <summary>
    /// Renders the currently bound grid as HTML and sends it as an .xls attachment.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)
    {
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition",
             "attachment;filename=TempratureReport.xls");
        Response.Charset = "";
        Response.ContentType = "application/vnd.ms-excel";
        using (System.IO.StringWriter sw = new System.IO.StringWriter())
        {
            HtmlTextWriter hw = new HtmlTextWriter(sw);

            Grid1.AllowPaging = false;

            Grid1.HeaderRow.BackColor = System.Drawing.Color.White;
            foreach (TableCell cell in Grid1.HeaderRow.Cells)
            {
                cell.BackColor = Grid1.HeaderStyle.BackColor;
            }
            foreach (GridViewRow row in Grid1.Rows)
            {
                row.BackColor = System.Drawing.Color.White;
                foreach (TableCell cell in row.Cells)
                {
                    // The colours are set inline on each cell so they appear in the exported file;
                    // rows with an even RowIndex take the alternating style.
                    if (row.RowIndex % 2 == 0)
                    {
                        cell.BackColor = Grid1.AlternatingRowStyle.BackColor;
                    }
                    else
                    {
                        cell.BackColor = Grid1.RowStyle.BackColor;
                    }
                }
            }

            Grid1.RenderControl(hw);

            Response.Output.Write(sw.ToString());
            Response.Flush();
            // Ends the response, so the download contains only the grid markup and not the rest of
            // the page.
            Response.End();
        }
    }
    protected void Grid1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        Grid1.PageIndex = e.NewSelectedIndex;
        this.Binddata(txtdate.Text);
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
