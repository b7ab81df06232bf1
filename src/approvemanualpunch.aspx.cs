/*
 * Lists one day's GPS punches waiting in Tran_ManualPunch_loc (Temp2 and AttendanceType null) and
 * lets the user approve or delete the checked rows. Page_Load localises labels from
 * App_Data/<language>.xml, checks the session and right 332, and binds today's list. Approval
 * copies each checked punch into Tran_MachineRawPunch, recalculates that employee's attendance for
 * the punch day and sets temp2=1 so the row leaves the list. CheckBox2 switches between rows with
 * ImeiNo '1' and all other rows. Button2_Click is what moves rows into the '1' set: it writes
 * stored image bytes to files under ~/GPSPUNCH/<database>/ and records their path.
 */
#region Using
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using System.Xml;
using System.Data.SqlClient;
#endregion 




public partial class ApproveManualPunch : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            if (Database.menutype == "H")
                approvemanualpunch.Attributes.Add("class", "container-fluid");
            else
                approvemanualpunch.Attributes.Add("class", "container");

            #region

            if (Session["language"] != null)
            {
                string lang = Session["language"].ToString().Trim();
                // The session language names the XML file, so each language needs a matching file
                // in App_Data.
                System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + lang + ".xml"));
                DataSet dset = new DataSet();
                dset.ReadXml(xmlreader);
                xmlreader.Close();
                // Only the table count is checked. If the file has no ApproveManualpunch table, or
                // one of the listed columns is missing, the lines below throw.
                if (dset.Tables.Count != 0)
                {                    
                    lblGPSPunchListWithLocation.Text = dset.Tables["ApproveManualpunch"].Rows[0]["lblGPSPunchListWithLocation"].ToString();
                    CheckBox1.Text = dset.Tables["ApproveManualpunch"].Rows[0]["checkbox1"].ToString();
                    CheckBox2.Text = dset.Tables["ApproveManualpunch"].Rows[0]["checkbox2"].ToString();
                    
                    Btnadd.Text = dset.Tables["ApproveManualpunch"].Rows[0]["cmdadd"].ToString();
                    BtnDel.Text = dset.Tables["ApproveManualpunch"].Rows[0]["cmddel"].ToString();
                    Button1.Text = dset.Tables["ApproveManualpunch"].Rows[0]["cmdclose"].ToString();
                    // Replaces the header text of grid columns 0–6 from the same XML row.
                    Grid1.Columns[0].HeaderText = dset.Tables["ApproveManualpunch"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = dset.Tables["ApproveManualpunch"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = dset.Tables["ApproveManualpunch"].Rows[0]["Grid1.Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = dset.Tables["ApproveManualpunch"].Rows[0]["Grid1.Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = dset.Tables["ApproveManualpunch"].Rows[0]["Grid1.Columns4"].ToString();
                    Grid1.Columns[5].HeaderText = dset.Tables["ApproveManualpunch"].Rows[0]["Grid1.Columns5"].ToString();
                    Grid1.Columns[6].HeaderText = dset.Tables["ApproveManualpunch"].Rows[0]["Grid1.Columns6"].ToString();
                    lblSelectMonth.Text = dset.Tables["ApproveManualpunch"].Rows[0]["lblSelectMonth"].ToString();
                   


                }
            }
            #endregion

            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }


            Title = "Transaction->Approval GPS Punch";
            // This check comes after localisation but before CheckRights, which needs both uid and
            // the connection string from the session.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            txtdate.Text = DateTime.Now.ToString("MM/dd/yyyy");
            CheckRights();
            Binddata(txtdate.Text);
           
        }

    }
    /// <summary>
    /// Same check as the temperature page: right 332 must appear in the comma-terminated "per"
    /// list, otherwise the user is redirected to welcome.aspx.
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
    /// Binds the pending punches for date1 (MM/dd/yyyy) to Grid1. For Persian users it then
    /// rewrites the date cell.
    /// </summary>
    public void Binddata(string date1)
    {

     
        DataTable dt;

        string   branch_per = Session["Branch_per"].ToString();

        string sql = "";

       // Checked shows rows with ImeiNo '1', which Button2_Click sets after moving an image to
       // disk; unchecked shows every other value. Convert style 101 yields mm/dd/yyyy, matching
       // txtdate's format, and single quotes in the date are doubled.
       if (CheckBox2.Checked)
            sql = "Select t.id,t.imagepath , e.cardno,e.empname,e.Empcode,COnvert(Char(10),t.Punchdatetime,103) as PunchDate,convert(char(5),t.PunchDatetime,108) as Time1,location from Tran_ManualPunch_loc  T,Mst_Employee E Where t.cardno=e.cardNo and e.BranchId in(" + branch_per + ")   And  Temp2 is NUll   and  COnvert(Char(10),t.Punchdatetime,101) ='" + date1.Trim().Replace("'", "''") + "'      and   AttendanceType is null  and   Imeino='1' Order By  Punchdatetime  Desc  ";
        else
            sql = "Select t.id,t.imagepath , e.cardno,e.empname,e.Empcode,COnvert(Char(10),t.Punchdatetime,103) as PunchDate,convert(char(5),t.PunchDatetime,108) as Time1,location from Tran_ManualPunch_loc  T,Mst_Employee E Where t.cardno=e.cardNo and e.BranchId in(" + branch_per + ")   And  Temp2 is NUll   and  COnvert(Char(10),t.Punchdatetime,101) ='" + date1.Trim().Replace("'", "''") + "'    and   AttendanceType is null  and  Imeino<>'1'  Order By  Punchdatetime  Desc  ";

        dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), sql);



         Grid1.DataSource = dt;
        // The empty-data text is Chinese only for the session value "Chiness"; every other
        // language gets English.
        if (Session["language"] == "Chiness")
            Grid1.EmptyDataText = "无数据";            
        else
            Grid1.EmptyDataText = "No Data Found";
           
        Grid1.ShowHeaderWhenEmpty = true;
        Grid1.DataBind();
        // This runs after DataBind because Grid1.Rows is only filled then.
        if(dt.Rows.Count>0)
        if (Session["language"] == "Persian")
        {

            for (int i = 0; i <= Grid1.Rows.Count - 1; i++)
            {
                     string bb = Grid1.Rows[i].Cells[4].Text;


                    // Reads cell 4 as dd/mm/yyyy (style 103): characters 3–4 become the month, 0–1
                    // the day and 6–9 the year. The result is rebuilt as MM/dd/yyyy for
                    // DateTime.Parse, and the cell text is replaced with the Persian date.
                    DateTime aa =DateTime.Parse( bb.Substring(3, 2)+ "/" + bb.Substring(0, 2)+ "/" + bb.Substring(6, 4));
                    Grid1.Rows[i].Cells[4].Text = Database.getPersianDate(aa);

            }
        }
    }
    #endregion

    /// <summary>
    /// Approves every checked row. The Sms_Api and mst_shift tables are read once, before the loop,
    /// and passed to CalculateAttendanceFast for each row.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)
    {      
        DataTable sdt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),"Select * from  Sms_Api");
        DataTable DTable1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from mst_shift order by shiftcode");


        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkBx = (CheckBox)row.FindControl("cbRows");
            if (chkBx.Checked)
            {
                // The row's data key is compared with Tran_ManualPunch_loc.id to fetch the full
                // punch.
                int Keycode = System.Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                DataTable dt11 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select *  from Tran_ManualPunch_loc Where id=" + Keycode);

                if (dt11.Rows.Count > 0)
                {
                    try
                    {
                        // The punch is copied as a raw machine punch with IsManual 'G', MachineNo
                        // '1' and p_Day 'N'. PunchDatetime is sent as its string form.
                        ExecuteWithParameters(
                            "Insert into  Tran_MachineRawPunch(cardno,Punchdatetime,p_Day,IsManual,MachineNo) VAlues(@cardno,@punchdatetime,'N','G','1')",
                            new SqlParameter("@cardno", dt11.Rows[0]["Cardno"].ToString()),
                            new SqlParameter("@punchdatetime", dt11.Rows[0]["PunchDatetime"].ToString()));
                       // The employee is looked up by card number only to get Empid for the
                       // attendance calls.
                       DataTable  dt12 = QueryWithParameters("Select  * from  Dbo.Mst_Employee where  cardno=@cardno",
                            new SqlParameter("@cardno", dt11.Rows[0]["Cardno"].ToString()));

                       if (dt12.Rows.Count > 0)
                       {
                           try
                           {
                               DateTime tdate = DateTime.Parse(dt11.Rows[0]["PunchDatetime"].ToString());
                               // Generates the duty register first, then calculates attendance for
                               // the single day of the punch (start and end are both tdate).
                               // Failures here are ignored, and the punch is still marked approved
                               // below.
                               AttendanceCalculation.GenerateDutyRegisterforMonth(int.Parse(dt12.Rows[0]["Empid"].ToString()), tdate, tdate, HttpContext.Current.Session["con"].ToString());

                               AttendanceCalculation.CalculateAttendanceFast(int.Parse(dt12.Rows[0]["Empid"].ToString()), tdate, tdate, HttpContext.Current.Session["con"].ToString(), DTable1, sdt1, 0);

                           }
                           catch (Exception) { }
                       }

                       // Setting temp2=1 removes the row from Binddata's list, which requires
                       // Temp2 to be null. If the insert throws, this step is skipped and the row
                       // stays pending.
                       Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update Tran_ManualPunch_loc Set temp2=1  Where id=" + Keycode);
                    }
                    catch (Exception) { }                   
                }
            }
        }
       Binddata(txtdate.Text.Trim());
        
    }
    /// <summary>
    /// Opens its own connection for each call; the using blocks close it and dispose the command.
    /// </summary>
    private void ExecuteWithParameters(string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection cn = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
        using (SqlCommand cmd = new SqlCommand(sql, cn))
        {
            cmd.Parameters.AddRange(parameters);
            cn.Open();
            cmd.ExecuteNonQuery();
        }
    }
    /// <summary>
    /// Fill opens and closes the connection itself, so no explicit Open is needed.
    /// </summary>
    private DataTable QueryWithParameters(string sql, params SqlParameter[] parameters)
    {
        using (SqlConnection cn = new SqlConnection(HttpContext.Current.Session["con"].ToString()))
        using (SqlCommand cmd = new SqlCommand(sql, cn))
        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
        {
            cmd.Parameters.AddRange(parameters);
            DataTable table = new DataTable();
            da.Fill(table);
            return table;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Deletes each checked row by its data key, with no confirmation step, and then reloads the
    /// list.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow row in Grid1.Rows)
        {
            CheckBox chkBx = (CheckBox)row.FindControl("cbRows");
            if (chkBx.Checked)
            {
                int Keycode = System.Convert.ToInt32(Grid1.DataKeys[row.RowIndex].Value);
                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Delete from Tran_ManualPunch_loc Where id=" + Keycode);
            }
        }
        Binddata(txtdate.Text.Trim());
    }

    /// <summary>
    /// Adds a filter row under the header: a label for column 0 and 140-pixel textboxes for columns
    /// 1–6. Any other column index gets no cell, and a missing HeaderRow is swallowed by the catch.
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

                    if (i == 0)
                    {
                        lbl11.Attributes["placeholder"] = "";
                        lbl11.Width = 30;
                        lbl11.CssClass = "search_textbox";
                        headerCell1.Controls.Add(lbl11);
                        row.Controls.Add(headerCell1);
                    }
                    else if (i == 1 || i == 2 || i == 3 || i == 4 || i==5|| i==6)
                    {
                        tb11.Attributes["placeholder"] = "";
                        tb11.Width = 140;
                        tb11.Height = 24;
                        tb11.CssClass = "search_textbox";
                        headerCell1.Controls.Add(tb11);
                        row.Controls.Add(headerCell1);
                    }




            }

            row.EnableViewState = false; // Mono saves this added row's state, which a postback then loads into the data rows
            Grid1.HeaderRow.Parent.Controls.AddAt(1, row);
        }
        catch (Exception ex)
        {

        }


    }


    protected void BtSelect_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Sets or clears the cbRows box in every data row currently in the grid to match CheckBox1.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            CheckBox cheked;

            foreach (GridViewRow i in this.Grid1.Rows)

            {

                if (i.RowType == DataControlRowType.DataRow)
                {
                    cheked = (System.Web.UI.WebControls.CheckBox)i.FindControl("cbRows");

                    if (CheckBox1.Checked)
                    {
                        cheked.Checked = true;

                    }

                    else
                    {

                        cheked.Checked = false;

                    }
                }

            }
        }
        catch
        {

        }
    
    }
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
        Binddata(txtdate.Text);
    }
    /// <summary>
    /// Reloading is what applies the switch, because Binddata reads CheckBox2.Checked to choose its
    /// query.
    /// </summary>
    protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
    {
        Binddata(txtdate.Text);
    }
    protected void txtdate1_TextChanged(object sender, EventArgs e)
    {

        // Converts the Persian yyyy/mm/dd input into txtdate in the same way as the temperature
        // page. On failure, the previous txtdate value is reloaded.
        if (Session["language"] == "Persian")
        {
            try
            {
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "MM/dd/yyyy"); 
            }
            catch (Exception) { }
        }



        Binddata(txtdate.Text);
    }
    /// <summary>
    /// Moves stored image bytes out of the database. The folder is named after the connection's
    /// InitialCatalog and is created if it does not exist.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        try
        {

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());
            string dbname = builder.InitialCatalog;

            string dirPath = Server.MapPath("~/GPSPUNCH/" + dbname);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);

            }
        }
        catch (Exception) { }

        try
        {
            DataTable dt11 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
                " select id,ImageData from Tran_ManualPunch_loc  where ImageData is not null  order by id desc ");

            if (dt11.Rows.Count > 0)
            {

                // Every row with image bytes is handled, newest id first. Because the catch sits
                // outside the loop, one failure stops the remaining rows, while rows already
                // written stay updated.
                for (int emp11 = 0; emp11 <= dt11.Rows.Count - 1; emp11++)
                {


                    // The direct cast means ImageData must come back as a byte array.
                    byte[] bytes = (byte[])dt11.Rows[emp11]["ImageData"];

                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(HttpContext.Current.Session["con"].ToString());
                    string dbname = builder.InitialCatalog;

                    string fname = Server.MapPath("~/GPSPUNCH/" + dbname + "/" + dt11.Rows[emp11]["id"].ToString().Trim() + ".Jpg");


                    File.WriteAllBytes(fname, bytes);

                    string path = "~/GPSPUNCH/" + dbname + "/" + dt11.Rows[emp11]["id"].ToString().Trim() + ".Jpg";


                    // Clears the bytes, sets ImeiNo to 1 and stores the app-relative path, which
                    // moves the row into the list shown when CheckBox2 is checked.
                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(),
                        "update Tran_ManualPunch_loc  set  ImageData=null,ImeiNo=1,imagepath='" + path + "' where  id = " + dt11.Rows[emp11]["id"].ToString().Trim());


                }

                string al = "<script> alert('Message: All Gps Punch Repair Successfully')</script>";
                this.Page.RegisterStartupScript("vv", al);
                // The redirect ends this response, so the user lands on EmployeeList.aspx after
                // the run.
                Response.Redirect("EmployeeList.aspx");
            }
            else
            {
                string al = "<script> alert('Message: No data Found')</script>";
                this.Page.RegisterStartupScript("vv", al);
                Response.Redirect("EmployeeList.aspx");

            }


        }
        catch (Exception) { }
    }
}
