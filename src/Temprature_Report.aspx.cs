/*
 * Shows body-temperature readings stored with raw machine punches for one day, filtered to the
 * user's branches and by a threshold, with each punch's image. The grid can be exported as an
 * Excel download. First load prepares the schema, ignoring each failure, sets the date box to
 * today and binds. Binddata picks one of three queries from DropDownList1 and the shared
 * temp_Alert threshold, and Grid1_RowDataBound adds images and colours hot rows. Date, dropdown
 * and checkbox changes rebind the grid.
 */
using System;  
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Temprature_Report : System.Web.UI.Page
{
   /// <summary>
   /// A static Celsius threshold shared by every request. Normal keeps readings below it, High
   /// Temperature keeps readings at or above it, and row colouring compares against it plus 0.6.
   /// </summary>
   public static int temp_Alert=38;

   
    protected void Page_Load(object sender, EventArgs e)
    {

        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!(IsPostBack))
        {
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }



            // Builds a unique index over EmpId and DateOFFICE on the Database._WF_APPLICATION
            // connection, not the session one. It fails once the index exists, or while duplicate
            // pairs exist, and the error is ignored.
            try
            {
                Database.ExecuteText(Database._WF_APPLICATION, "CREATE UNIQUE NONCLUSTERED INDEX [index_name12] ON [dbo].[Tran_Attendance] ([EmpId] ASC, [DateOFFICE] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ");
            }
            catch(Exception e98){ }
            string ruq10;

            try
            {
                // Adds the name columns that the report selects as Dept_Names and Desig_names;
                // once they exist, the ALTER fails and is ignored.
                ruq10 = "alter table mst_employee add  Branch_Names  nvarchar(255),CompanyNames  nvarchar(255),Dept_Names  nvarchar(255),Desig_Names  nvarchar(255)";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), ruq10);
            }
            catch (Exception as89)
            { }





            try
            {
                // Copies department, designation, company and branch names into Mst_employee, so
                // the report query reads them without joins. The four updates share one try, so a
                // failure skips the ones after it.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update   Mst_employee  set       Dept_Names = dept.Dept_Name  from Mst_employee emp  INNER JOIN  Mst_department dept on emp.deptid=dept.deptid ");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update   Mst_employee  set       desig_names = dept.desig_name  from Mst_employee emp  INNER JOIN  Mst_designation dept on emp.desigid=dept.desigid  ");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Update   Mst_employee  set       CompanyNames = dept.CompanyName  from Mst_employee emp  INNER JOIN  mst_company dept on emp.companyid=dept.companyid ");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update   Mst_employee  set       Branch_Names = dept.Branch_Name  from Mst_employee emp  INNER JOIN  mst_branch dept on emp.Branchid=dept.Branchid  ");
            }
            catch (Exception as8) { }

            try
            {
                // All four statements share one try. If the ALTER COLUMN fails, the table creation
                // and the in_temp, out_temp and temp columns are skipped on this load. Binddata
                // repeats the Temprature_data creation on its own.
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "ALTER TABLE tran_machinerawpunch ALTER COLUMN punchdatetime Datetime");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "CREATE TABLE [dbo].[Temprature_data]( [id][bigint] IDENTITY(1, 1) NOT NULL,[Imagedata][nvarchar](max) NULL, [tran_machinerawpunch][bigint] NULL) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " alter table  tran_attendance  add in_temp  Nvarchar(20),out_temp Nvarchar(20)");
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " alter table  tran_machinerawpunch add temp  Nvarchar(30)");

            }
            catch (Exception t3) { }

            // Binddata slices the date by position, so the box must hold MM/dd/yyyy: month at 0,
            // day at 3, year at 6.
            txtdate.Text = System.DateTime.Now.ToString("MM/dd/yyyy");

            CheckRights();
            Binddata(txtdate.Text);



            if (Session["con"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            string str;


            try
            {
                str = "alter table mst_employee add  Branch_Names  nvarchar(255),CompanyNames  nvarchar(255),Dept_Names  nvarchar(255),Desig_Names  nvarchar(255)";
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), str);
            }
            catch (Exception e98)
            { }

            DataTable tblCorp = null;

            // Each outcome here, a parsed WorkHrCalc, a parse failure or no policy row, sets
            // temp_Alert to 38.
            tblCorp = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select    WorkHrCalc,OTFormula from   Mst_CorpPolicy ");
            if (tblCorp.Rows.Count > 0)
            {
                int temp;

                try
                {
                    temp = int.Parse(tblCorp.Rows[0]["WorkHrCalc"].ToString());
                    Temprature_Report.temp_Alert = 38;
                }
                catch (Exception w) { Temprature_Report.temp_Alert = 38; }

            }
            else { Temprature_Report.temp_Alert = 38; }


            // Menutype "H" selects the full-width container-fluid layout; any other value selects
            // the fixed container.
            if (Database.menutype == "H")
            {
                approvemanualpunch.Attributes.Add("class", "container-fluid");

            }
            else
            {
                approvemanualpunch.Attributes.Add("class", "container");

            }




            // For Persian sessions, txtdate is hidden and Panel6 is shown; txtdate1_TextChanged
            // converts that input back into txtdate.
            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }
            this.Title = "Transaction->Approval GPS Punch";
        }
    }
    /// <summary>
    /// Access requires 332 as a comma-terminated token of the per column, so "7,332," passes and
    /// "7,332" redirects to welcome.aspx. An empty token between commas makes Convert.ToInt32
    /// throw. With no Mst_user row, nothing is checked.
    /// </summary>
    private void CheckRights()
    {

        DataTable tblrights = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");

        if (tblrights.Rows.Count > 0)
        {
            string strrights = "";
            int pageid = 332;
            bool flgrights = false;
            object ch;
            string strper = Convert.ToString(tblrights.Rows[0]["per"]);
            for (int i = 0; i < strper.Length; i = i + 1)
            {
                ch = strper[i];

                if (ch.ToString() == ",")
                {

                    if (pageid == Convert.ToInt32(strrights))
                    {
                        flgrights = true;
                    }
                    strrights = "";
                }
                else
                {
                    strrights = strrights + ch.ToString().Trim();
                }

            } // for loop closed

            if (flgrights == false)
            {

                Response.Redirect("welcome.aspx");
            }

        }


    }

    public void Binddata(string date1)
    {
        // MM/dd/yyyy is ten characters; shorter input leaves the grid as it was.
        if (date1.Length > 9)
        {
            try
            {
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "create Table Temprature_data(id Bigint identity(1,1), Imagedata NVarchar(Max),tran_machinerawpunch Bigint)");
            }
            catch (Exception as33) { }

            string Branch_per = Session["Branch_per"].ToString();

            DataTable tbl;
            string query1 = "";

            // Reorders MM/dd/yyyy into yyyyMMdd to match convert(char(10),punchdatetime,112), so
            // 05/09/YYYY becomes YYYY0509. Quotes are doubled before the value enters the SQL
            // text.
            string date = (date1.Substring(6, 4) + date1.Substring(0, 2) + date1.Substring(3, 2)).Replace("'", "''");

            // The option text picks the query. All has no temperature filter, Normal keeps
            // readings below temp_Alert, and High Temperature keeps readings at or above it. All
            // three require len(temp) over 1, the chosen day and a branch in Branch_per, and sort
            // newest first.
            string selType =DropDownList1.Text.Trim ();

            if (  selType=="All")
            {
                // Temp carries a C suffix that REPLACE strips before the cast, so 37.5C gives 37.5
                // and a Fahrenheit value of 37.5*9/5+32 = 99.5. The left join keeps punches with
                // no Temprature_data row, with ImageData null. Branch_per goes into the IN list as
                // text, so it must be comma-separated ids.
                query1 = "select    a.Machineno as DeviceID, b.CardNo as 'Biometric ID',EmpName as 'Emp Name',bs.branch_Name as branchName, EmpCode as 'Emp Code', Dept_Names as Department,Desig_names as Designation, convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius,  (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a inner join Mst_Employee b on a.CardNo=b.CardNo left join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch  inner join Mst_Branch bs on b.Branchid=bs.branchid and  len(temp)>1   and convert(char(10),a.punchdatetime,112)='" + date + "'      and b.branchid in(" + Branch_per + ")  and b.CardNo<>'00000000'   order by  PunchDatetime desc ";
            }
            if (selType == "Normal")
            {
                query1 = "select    a.Machineno as DeviceID, b.CardNo as 'Biometric ID',EmpName as 'Emp Name',bs.branch_Name as branchName, EmpCode as 'Emp Code', Dept_Names as Department,Desig_names as Designation, convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius,  (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a inner join Mst_Employee b on a.CardNo=b.CardNo left join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch  inner join Mst_Branch bs on b.Branchid=bs.branchid and  len(temp)>1  and  (cast( REPLACE(temp, 'C','') as float  ))<"+ Temprature_Report.temp_Alert+" and convert(char(10),a.punchdatetime,112)='" + date + "'      and b.branchid in(" + Branch_per + ")  and b.CardNo<>'00000000'   order by  PunchDatetime desc ";
            }

            if (selType == "High Temperature")
            {
                query1 = "select    a.Machineno as DeviceID, b.CardNo as 'Biometric ID',EmpName as 'Emp Name',bs.branch_Name as branchName, EmpCode as 'Emp Code', Dept_Names as Department,Desig_names as Designation, convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius,  (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a inner join Mst_Employee b on a.CardNo=b.CardNo left join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch  inner join Mst_Branch bs on b.Branchid=bs.branchid and  len(temp)>1   and convert(char(10),a.punchdatetime,112)='" + date + "'      and b.branchid in(" + Branch_per + ")  and b.CardNo<>'00000000'  and  (cast( REPLACE(temp, 'C','') as float  ))>=" + Temprature_Report.temp_Alert + " order by  PunchDatetime desc ";
            }



            tbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), query1);

            // Label1 shows how many readings matched.
            Label1.Text = tbl.Rows.Count.ToString();
           

            Grid1.DataSource = tbl;
            Grid1.ShowHeaderWhenEmpty = true;
            Grid1.DataBind();
        }

    }

  
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }

    /// <summary>
    /// Inserts a row right below the column headers with a 30-pixel label over column 0 and
    /// search_textbox inputs elsewhere. Column 1 is 50 pixels wide, columns 2 to 5 are 105 and
    /// columns 6 to 10 are 70. Later columns get no cell, and any exception drops the row silently.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            GridViewRow gvr = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
            for (int i = 0; i < Grid1.Columns.Count; i++)
            {
                //create a Table Cell
                TableHeaderCell cell = new TableHeaderCell();
                TextBox txtb = new TextBox();
                Label txtl = new Label();

                if (i == 0)
                {

                    txtl.Attributes.Add("placeholder", "");
                    txtl.Width = 30;
                    txtl.CssClass = "search_textbox";
                    cell.Controls.Add(txtl);
                    gvr.Controls.Add(cell);

                }
                else if (i == 1)
                {
                    txtb.Attributes.Add("placeholder", "");
                    txtb.Width = 50;
                    txtb.Height = 24;
                    txtb.CssClass = "search_textbox";
                    cell.Controls.Add(txtb);
                    gvr.Controls.Add(cell);

                }
                else if (i == 6 || i == 7 || i == 8 || i == 9 || i == 10)
                {
                    txtb.Attributes.Add("placeholder", "");
                    txtb.Width = 70;
                    txtb.Height = 24;
                    txtb.CssClass = "search_textbox";
                    cell.Controls.Add(txtb);
                    gvr.Controls.Add(cell);

                }
                else if (i == 2 || i == 3 || i == 4 || i == 5)
                {
                    txtb.Attributes.Add("placeholder", "");
                    txtb.Width = 105;
                    txtb.Height = 24;
                    txtb.CssClass = "search_textbox";
                    cell.Controls.Add(txtb);
                    gvr.Controls.Add(cell);
                }

            }

            //add the TableRow to the Head of the GridView.  
            Grid1.HeaderRow.Parent.Controls.AddAt(1, gvr);
        }
        catch (Exception t)
        { }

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
    /// Persian input is read by position as year 0–3, month 5–6 and day 8–9, and converted by
    /// Database.getEnglishDate into MM/dd/yyyy. If the conversion fails, txtdate keeps its old
    /// value, which is bound anyway.
    /// </summary>
    protected void txtdate1_TextChanged(object sender, EventArgs e)
    {
        if (Session["language"] == "Persian")
        {
            try
            {
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "MM/dd/yyyy");
            }
            catch (Exception et) { }

        }
        Binddata(txtdate.Text);

    }

    protected void Grid1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DataRowView dr = (DataRowView)e.Row.DataItem;

            // ImageData holds base64 text; only values longer than 10 characters become a JPEG
            // data URI on Image1.
            string imageurl2 = "data:image/jpg;base64," + dr["ImageData"].ToString();

            if (dr["ImageData"].ToString().Length > 10)
            {
                ((Image)e.Row.FindControl("Image1")).ImageUrl = imageurl2;
            }

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DataRowView dr1 = (DataRowView)e.Row.DataItem;

                try
                {
                    // Only the first three characters of the reading count, with 6 appended,
                    // against temp_Alert plus 0.6. With a threshold of 38, 38.2C gives 38.6 and
                    // turns red, while 37.9C gives 37.6 and does not, so decimals are ignored.
                    // Readings under three characters make Substring throw, and the row stays
                    // uncoloured.
                    double alertTemp = double.Parse(Temprature_Report.temp_Alert.ToString()) + .6;
                   
                    string temp1 = dr1["Temp_In_Celsius"].ToString();
                    temp1 = temp1.Substring(0, 3);
                    temp1 = temp1 + "6";
                    if (double.Parse(temp1) >= alertTemp)
                    {
                        e.Row.BackColor = System.Drawing.Color.Red;
                        e.Row.ForeColor = System.Drawing.Color.White;

                    }

                }
                catch (Exception e7)
                {

                }

            }
        }



    }

    /// <summary>
    /// An empty body stops RenderControl in the export from raising the check that Grid1 must sit
    /// inside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {

    }
    /// <summary>
    /// Sends Grid1's rendered HTML as TempratureReport.xls with an Excel content type, so the
    /// browser downloads it. Colours are set inline on every cell: even RowIndex takes
    /// AlternatingRowStyle and odd takes RowStyle. Response.End stops the page, so its normal
    /// markup is not appended.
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

            //To Export all pages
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
    /// <summary>
    /// Uses the selected row index as the new page index, then rebinds for the current date.
    /// </summary>
    protected void Grid1_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
    {
        Grid1.PageIndex = e.NewSelectedIndex;
        Binddata(txtdate.Text);
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {



    }
    /// <summary>
    /// Errors from Binddata are swallowed, so a failing query leaves the previous grid in place.
    /// </summary>
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            Binddata(txtdate.Text);
        }
        catch (Exception r4)
        {

        }
    }
}
