/*
 * Lists, for one day, raw punch rows that carry a temperature reading and have a stored image row,
 * shown in a grid. A dropdown filters the rows into all readings, readings below `temp_Alert` or
 * readings at or above it. On first load the page redirects when there is no `uid` in session,
 * runs a series of schema statements, checks the user's rights, sets today's date and binds the
 * grid. The date, filter, edit and update handlers all rebuild the grid through `Binddata` from
 * the `MM/dd/yyyy` text in `txtdate`. Row binding attaches each image and colours hot readings
 * red. The export button sends the rendered grid as an `.xls` download.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;

public class Visitor_Temprature_Report : System.Web.UI.Page
{
    protected Label lblGPSPunchListWithLocation;
    protected Label lblSelectMonth;
    protected Heidarpour.WebControlUI.DatePicker txtdate1;
    protected Panel Panel6;
    protected TextBox txtdate;
    protected AjaxControlToolkit.CalendarExtender cal1;
    protected Label Label2;
    protected DropDownList DropDownList1;
    protected Label Label31;
    protected Label Label1;
    protected Button Btnadd;
    protected Button Button1;
    protected GridView Grid1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl approvemanualpunch;

    /// <summary>
    /// Alert threshold in Celsius, compared against the number left after stripping `C` from
    /// `temp`. It is static, so one value is shared by every request, and every path in `Page_Load`
    /// sets it to 38.
    /// </summary>
    public static int temp_Alert = 38;

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // The `uid` check runs only on the first GET; postbacks skip it.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            try
            {
                // Turns NULL `temp` values into empty text; those rows then fail the `len(temp)>2`
                // condition in `Binddata`.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update  Tran_MachineRawPunch set temp='' where   temp is null ");
            }
            catch (Exception ex)
            {

            }
            // Each schema statement has its own try block, so one that fails, for example because
            // the column or table already exists, does not stop the ones after it.
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter table Tran_MachineRawPunch Add V_name Nvarchar(255),v_Address nVarchar(300),V_Phoneno Nvarchar(50)");
            }
            catch (Exception ex)
            {

            }
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE tran_machinerawpunch ALTER COLUMN punchdatetime Datetime");
            }
            catch (Exception ex)
            {

            }
            try
            {
                // `Temprature_data` holds one image string per punch, linked by its
                // `tran_machinerawpunch` column; `Binddata` inner-joins on it.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "CREATE TABLE [dbo].[Temprature_data](    [id][bigint] IDENTITY(1, 1) NOT NULL,[Imagedata][nvarchar](max) NULL,    [tran_machinerawpunch][bigint] NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]");
            }
            catch (Exception ex)
            {

            }
            
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " alter table  tran_attendance  add in_temp  Nvarchar(20),out_temp Nvarchar(20)");
            }
            catch (Exception ex)
            {

            }
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " alter table  tran_machinerawpunch add temp  Nvarchar(30)");
            }
            catch(Exception ex)
            {

            }
            // `Binddata` slices this text by fixed positions, so it must stay in `MM/dd/yyyy`
            // form.
            txtdate.Text = DateTime.Now.ToString("MM/dd/yyyy");
            CheckRights();

            Binddata(txtdate.Text);
            if (Session["con"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }


            DataTable dt = null;
            // `temp_Alert` ends as 38 whichever branch runs, including when there is no policy row
            // or `WorkHrCalc` does not parse.
            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), @"Select    WorkHrCalc,OTFormula from   Mst_CorpPolicy ");
            if (dt.Rows.Count > 0)
            {
                try
                {
                    int value2 = int.Parse(dt.Rows[0]["WorkHrCalc"].ToString());
                   
                    temp_Alert = 38;
                }
                catch (Exception es)
                {
                    temp_Alert = 38;
                }
            }
            else
            {
                temp_Alert = 38;
            }

            // Menu type `H` gives the wrapper a full-width container class; any other value gives
            // the fixed-width one.
            if (Database.menutype == "H")
            {
                approvemanualpunch.Attributes.Add("class", "container-fluid");
            }
            else
            {
                approvemanualpunch.Attributes.Add("class", "container");
            }
            // Persian users get the date picker in `Panel6` instead of the text box;
            // `txtdate1_TextChanged` converts its value back into `txtdate`.
            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }
            Title = "Transaction->Approval GPS Punch";
        }

    }

    /// <summary>
    /// Reads the `per` column of the user row as a comma-separated list of right ids and redirects
    /// to `welcome.aspx` unless 332 is among them. Example: `12,332,` compares 12 and then 332, so
    /// access is allowed. An id after the last comma is never compared. When no user row is found,
    /// no redirect happens.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dt.Rows.Count > 0)
        {
            string per = "";
            int menu = 332;
            bool allowed = false;
         
            {
                string Stringrights = dt.Rows[0]["per"].ToString();
             
                var c = new char();
                int r = 0;
                for (r = 0; r < Stringrights.Length; r++)
                {
                    c = Stringrights[r];
                    if (c.ToString() == ",")
                    {
                        // An empty segment, as in `,,`, makes this conversion throw.
                        int rightId = System.Convert.ToInt32(per);
                        if (menu == rightId)
                        {
                            allowed = true;

                        }
                        per = "";
                    }
                    else
                    {
                        // Characters are trimmed one at a time, so spaces around ids are dropped.
                        per = per + c.ToString().Trim();
                    }
                }
 
            }
            if (!allowed)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }

    /// <summary>
    /// Does nothing unless the date text has at least 10 characters. It builds a `yyyyMMdd` key
    /// from the `MM/dd/yyyy` text, picks one of three queries by the dropdown text, and binds the
    /// result to `Grid1`.
    /// </summary>
    public void Binddata(string date1)
    {
        if (date1.Length > 9)
        {
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "create Table Temprature_data(id Bigint identity(1,1), Imagedata NVarchar(Max),tran_machinerawpunch Bigint)");
            }
            catch (Exception es)
            {

            }
            // Throws if the session has no `Branch_per` entry.
            string Branch_per = Session["Branch_per"].ToString();
            // Characters 6–9, 0–1 and 3–4 give year, month and day, in the same form as SQL
            // `convert` style 112 used in the query.
            string dt1 = (date1.Substring(6, 4) + date1.Substring(0, 2) + date1.Substring(3, 2)).Replace("'", "''");
            DataTable dt;
           
            string temp = "";
            // Only the exact texts `All`, `Normal` and `High Temperature` set a query; any other
            // value leaves `temp` empty.
            string s = DropDownList1.Text.Trim();
            if (s == "All")
            {
                // The inner join keeps only punches with an image row. The query also requires
                // more than two characters of `temp`, the selected day, and the fixed `CardNo`
                // literal. Fahrenheit comes from stripping `C` and computing C*9/5+32; for
                // example, `37.5C` gives 37.5*9/5+32 = 99.5.
                temp = @"select      a.Machineno as DeviceID, CardNo as 'Biometric ID',V_name as 'Name', v_Address as 'Address',V_Phoneno as 'Contact No', convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius,
 (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a  inner join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch   and  len(temp)>2   and convert(char(10),a.punchdatetime,112)='" + dt1 + "'        and CardNo='00000000'     order by  PunchDatetime desc ";


            }
            if (s == "Normal")
            {
                // Same query plus a strict below-threshold test: 37.9 passes and 38.0 does not.
                temp = @"select      a.Machineno as DeviceID, CardNo as 'Biometric ID',V_name as 'Name', v_Address as 'Address',V_Phoneno as 'Contact No', convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius,
 (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a  inner join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch   and  len(temp)>2   and convert(char(10),a.punchdatetime,112)='" + dt1 + "'        and CardNo='00000000'  and  (cast(REPLACE(temp, 'C', '') as float))<" + temp_Alert + "  order by  PunchDatetime desc ";

            }

            if (s == "High Temperature")
            {
                // Same query plus an at-or-above test, the complement of `Normal`, so 38.0 is
                // included.
                temp = @"select      a.Machineno as DeviceID, CardNo as 'Biometric ID',V_name as 'Name', v_Address as 'Address',V_Phoneno as 'Contact No', convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius,
 (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a  inner join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch   and  len(temp)>2   and convert(char(10),a.punchdatetime,112)='" + dt1 + "'        and CardNo='00000000'  and  (cast(REPLACE(temp, 'C', '') as float))>="+ temp_Alert + " order by  PunchDatetime desc ";

            }

            dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), temp);
            // `Label1` shows the number of matching rows.
            Label1.Text = dt.Rows.Count.ToString();
            Grid1.DataSource = dt;
            // Keeps a header row when nothing matches, which `Grid1_DataBound` needs in order to
            // insert its search row.
            Grid1.ShowHeaderWhenEmpty = true;
            Grid1.DataBind();

        }
    }




    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Builds a second header row holding a label for column 0 and search text boxes sized by
    /// column index. Indexes above 9 get no cell. Any exception, such as a missing header row, is
    /// ignored.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            GridViewRow row = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            for (int i = 0; i < Grid1.Columns.Count; i++)
            {
                TableHeaderCell cell = new TableHeaderCell();
                TextBox txtSearch = new TextBox();
                Label lblSearch = new Label();
                if (i == 0)
                {

                    lblSearch.Attributes["placeholder"] = "";
                    lblSearch.Width = 30;
                    lblSearch.CssClass = "search_textbox";

                    cell.Controls.Add(lblSearch);
                    row.Controls.Add(cell);
                }
                else if (i == 1)
                {

                    txtSearch.Attributes["placeholder"] = "";
                    txtSearch.Width = 50;
                    txtSearch.Height = 24;
                    txtSearch.CssClass = "search_textbox";

                    cell.Controls.Add(txtSearch);
                    row.Controls.Add(cell);
                }
                else if (i == 6 || i == 7 || i == 8 || i==9)
                {

                    txtSearch.Attributes["placeholder"] = "";
                    txtSearch.Width = 70;
                    txtSearch.Height = 24;
                    txtSearch.CssClass = "search_textbox";

                    cell.Controls.Add(txtSearch);
                    row.Controls.Add(cell);
                }
                else if (i == 2 || i == 3 || i == 4 || i == 5 )
                {

                    txtSearch.Attributes["placeholder"] = "";
                    txtSearch.Width = 105;
                    txtSearch.Height = 24;
                    txtSearch.CssClass = "search_textbox";

                    cell.Controls.Add(txtSearch);
                    row.Controls.Add(cell);
                }
            }




            // Index 1 places the new row directly after the header row, which sits at index 0 of
            // the grid's table.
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
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
        Binddata(txtdate.Text);
    }
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {

        Binddata(txtdate.Text);
    }
    /// <summary>
    /// Expects picker text with the year at 0–3, the month at 5–6 and the day at 8–9. If conversion
    /// fails, `txtdate` keeps its previous value and the grid is rebound with it.
    /// </summary>
    protected void txtdate1_TextChanged(object sender, EventArgs e)
    {
        if (Session["language"] == "Persian")
        {
            try
            {
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "MM/dd/yyyy");
            }
            catch (Exception es)
            {
            }
        }
        Binddata(txtdate.Text);
    }
    protected void Grid1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            
            var dataRowsViewCut = (System.Data.DataRowView)e.Row.DataItem;
            // The image URL is a base64 data URI, applied only when the stored text is longer than
            // 10 characters; the template must contain an `Image1` control.
            string  source = "data:image/jpg;base64," + (dataRowsViewCut["ImageData"].ToString() );
            if (dataRowsViewCut["ImageData"].ToString().Length > 10)
            {

              
                (e.Row.FindControl("Image1") as System.Web.UI.WebControls.Image).ImageUrl = source;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                var dataRowView = (System.Data.DataRowView)e.Row.DataItem;
                try
                {
                    // With a threshold of 38 this gives 38.6. The reading's first three characters
                    // get `6` appended: `38.2C` gives 38.6 and turns red, while `37.9C` gives 37.6
                    // and does not. So every reading with a whole part of 38 or more is coloured,
                    // matching the `High Temperature` filter. Readings shorter than three
                    // characters throw, and the row stays uncoloured.
                    double temp2 = double.Parse(temp_Alert.ToString()) + 0.6;
                    string temp3 = dataRowView["Temp_In_Celsius"].ToString();
                    temp3 = temp3.Substring(0, 3);
                    temp3 = temp3 + "6";
                    if (double.Parse(temp3) >= temp2)
                    {
                        e.Row.BackColor = Color.Red;
                        e.Row.ForeColor = Color.White;
                    }

                 }
                catch (Exception es)
                {

                }


            }
        }
    }

    /// <summary>
    /// The empty override skips the base check that a control is inside a server form, which lets
    /// `Btnadd_Click` render `Grid1` on its own.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }

    /// <summary>
    /// Renders the grid's HTML into a string and sends it with an Excel content type and an `.xls`
    /// attachment name. `Response.End` stops the page so nothing else is appended to the file.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)
    {
        Response.Clear();
        Response.Buffer = true;
        Response.AddHeader("content-disposition", "attachment;filename=TempratureReport.xls");
        Response.Charset = "";
        Response.ContentType = "application/vnd.ms-excel";
        using (StringWriter sw = new StringWriter())
        {
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            Grid1.AllowPaging = false;

            Grid1.HeaderRow.BackColor = Color.White;
            foreach (TableCell cell in Grid1.HeaderRow.Cells)
            {
                cell.BackColor = Grid1.HeaderStyle.BackColor;
            }
            foreach (GridViewRow row in Grid1.Rows)
            {
                row.BackColor = Color.White;
                foreach (TableCell cell in row.Cells)
                {
                    // Even row indexes get the alternating style colour and odd ones the plain row
                    // colour, written onto each cell so the colours survive in the exported HTML.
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
            Response.End();
        }


    }
    protected void Grid1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        // Uses the selected row index as the new page index, then rebinds.
        Grid1.PageIndex = e.NewSelectedIndex;
        Binddata(txtdate.Text);
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void Grid1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Rebinding after setting `EditIndex` renders that row with edit boxes.
        Grid1.EditIndex = e.NewEditIndex;
        Binddata(txtdate.Text);
    }
    protected void Grid1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
    }
    /// <summary>
    /// Writes the edited name, address and phone back to the punch row keyed by the grid's data
    /// key. Quotes are doubled before being placed in the SQL text. `EditIndex` is reset to -1 so
    /// the rebind shows the row in display mode.
    /// </summary>
    protected void Grid1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {

        int Id = Convert.ToInt32(Grid1.DataKeys[e.RowIndex].Value.ToString());
        GridViewRow row = Grid1.Rows[e.RowIndex];
        Label lblID = (Label)row.FindControl("lblID");
        // Cells 2–4 are the name, address and contact columns; in edit mode each holds a text box
        // as its first control.
        TextBox txtname = (TextBox)row.Cells[2].Controls[0];
        TextBox txtaddress = (TextBox)row.Cells[3].Controls[0];
        TextBox txtphone = (TextBox)row.Cells[4].Controls[0];
        Grid1.EditIndex = -1;
        try
        {
            Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "update Tran_machinerawpunch Set V_name='" + txtname.Text.Trim().Replace("'", "''") + "',v_Address='" + txtaddress.Text.Trim().Replace("'", "''") + "'  ,V_Phoneno='" + txtphone.Text.Trim().Replace("'", "''") + "'  where  Tran_MachineRawPunchid=" + Id );
        }
        catch (Exception es)
        {

        }

        Binddata(txtdate.Text);
    }

    /// <summary>
    /// Rebinds with the new filter; exceptions from binding are ignored.
    /// </summary>
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            
            Binddata(txtdate.Text);
        }
        catch (Exception es)
        {

        }
    }
}
