/*
 * Lists the manual punches recorded for one date that are not yet approved, limited to the
 * branches in the session, and lets the user approve or delete the ticked rows. The first load
 * does the setup: it sets the page layout, loads label text from a language XML file, checks that
 * a user is logged in and holds the right, then binds today's rows. txtdate holds the selected
 * date as MM/dd/yyyy text. Binddata rebuilds the grid from that date after every approve, delete
 * or date change. Approving a row copies it into the raw punch table, recalculates attendance for
 * that employee and day, and flags the row so it drops out of the list.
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
using System.Xml;

public partial class ApprovePunch : System.Web.UI.Page
{
    /// <summary>
    /// Setup runs only on the first request; postbacks keep their control state from view state.
    /// The uid check comes before CheckRights, which reads Session["uid"].
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Tells browsers and proxies not to cache the response, so each visit shows the current
        // list.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            // A menutype of "H" gives a full-width fluid container; any other value gives a
            // fixed-width container.
            if (Database.menutype == "H")
            {
                approvepunch.Attributes.Add("class", "container-fluid");
            }
            else
            {
                approvepunch.Attributes.Add("class", "container");
            }

            if (Session["language"] != null)
            {
                string lang = Session["language"].ToString().Trim();

                // The session value names the file, so "Persian" reads ~/App_Data/Persian.xml.
                // ReadXml turns each repeated element into a table, with one column per child
                // element.
                XmlTextReader xmlreader = new XmlTextReader(Server.MapPath("~/App_Data/" + lang + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(xmlreader);
                xmlreader.Close();
                // Only the table count is checked; the labels are then read by column name from
                // the first row of the Approvepunch table.
                if (ds.Tables.Count != 0)
                {
                    lblApprovedEmployeeManualPunch.Text = ds.Tables["Approvepunch"].Rows[0]["lblApprovedEmployeeManualPunch"].ToString();
                    Btnadd.Text = ds.Tables["Approvepunch"].Rows[0]["cmdadd"].ToString();
                    BtnDel.Text = ds.Tables["Approvepunch"].Rows[0]["cmddel"].ToString();
                    Button1.Text = ds.Tables["Approvepunch"].Rows[0]["cmdclose"].ToString();

                    // This assumes Grid1 has at least seven columns, indexes 0 through 6.
                    Grid1.Columns[0].HeaderText = ds.Tables["Approvepunch"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["Approvepunch"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["Approvepunch"].Rows[0]["Grid1.Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds.Tables["Approvepunch"].Rows[0]["Grid1.Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = ds.Tables["Approvepunch"].Rows[0]["Grid1.Columns4"].ToString();
                    Grid1.Columns[5].HeaderText = ds.Tables["Approvepunch"].Rows[0]["Grid1.Columns5"].ToString();
                    Grid1.Columns[6].HeaderText = ds.Tables["Approvepunch"].Rows[0]["Grid1.Columns6"].ToString();

                    lblSelectMonth.Text = ds.Tables["Approvepunch"].Rows[0]["lblSelectMonth"].ToString();
                }
            }

            // For Persian the English date box is hidden and Panel6 is shown instead;
            // txtdate1_TextChanged converts the date entered there back into txtdate.
            if (Session["language"] == "Persian")
            {
                txtdate.Visible = false;
                Panel6.Visible = true;
            }
            this.Title = "Transaction->Approved Manual Punch";
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }

            // MM/dd/yyyy matches SQL Server convert style 101, which Binddata compares against.
            txtdate.Text = DateTime.Now.ToString("MM/dd/yyyy");

            CheckRights();
            Binddata(txtdate.Text);

        }
    }
    /// <summary>
    /// Reads the comma-separated "per" list from the user's row and returns only if the id 332
    /// appears in it; otherwise it redirects. For "12,332,5," the tokens 12, 332 and 5 are tested
    /// and a match is found. A token is tested only when a comma follows it, so in "5,332" the 332
    /// is never tested. Two commas in a row give an empty token, which Convert.ToInt32 rejects with
    /// an exception. If no user row is found, the method returns and the page stays open.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dt.Rows.Count > 0)
        {
            string temrights = "";
            int cur_row = 332;//current rowid
            bool ismenu = false;
            foreach (var ch in dt.Rows[0]["per"].ToString())
            {
                if (ch.ToString() == ",")
                {
                    if (cur_row == Convert.ToInt32(temrights))
                    {
                        ismenu = true;
                    }
                    temrights = "";
                }
                else
                {
                    temrights = temrights + ch.ToString().Trim();
                }
            }
            if (ismenu == true)
            {
                return;
            }
            Response.Redirect("welcome.aspx");
        }
    }
    public void Binddata(string date1)
    {
        DataTable dt;

        string branchs = Session["Branch_per"].ToString();
        // Branch_per is put into the SQL as-is, as the list inside IN(...). Temp2 IS NULL keeps
        // only rows that are not yet approved. PunchDate is shown in style 103 (dd/mm/yyyy), and
        // Time1 cuts style 108 down to hh:mi. The newest punches come first.
        string strsql = " Select t.id, e.cardno,e.empname,e.Empcode,COnvert(Char(10),t.Punchdatetime,103) as PunchDate,convert(char(5),t.PunchDatetime,108) as Time1,location "
                      + " from Tran_ManualPunch_loc  T,Mst_Employee E Where t.cardno=e.cardNo and e.BranchId in(" + branchs + ")  "
                      + "   And  Temp2 is NUll and  AttendanceType=1 and  COnvert(Char(10),t.Punchdatetime,101) ='" + date1.Trim().Replace("'", "''") + "' Order By  Punchdatetime  Desc  ";


        dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), strsql);



        Grid1.DataSource = dt;
        Grid1.EmptyDataText = "No Data Found";
        // The header is shown even when there are no rows, so Grid1_DataBound still has a
        // HeaderRow to put the filter row under.
        Grid1.ShowHeaderWhenEmpty = true;

        Grid1.DataBind();
    }

    /// <summary>
    /// Handles each ticked row by reading its id from DataKeys and reloading the punch by that id.
    /// It then inserts the punch into Tran_MachineRawPunch as manual, on machine '1', and
    /// recalculates attendance for that employee and day. Last, it sets temp2=1 on the row.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gridViewRow in Grid1.Rows)
        {
            CheckBox cb = (CheckBox)gridViewRow.FindControl("cbRows");
            if (cb.Checked)
            {
                int id;
                id = Convert.ToInt32(Grid1.DataKeys[gridViewRow.RowIndex].Value);

                DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " Select *  from Tran_ManualPunch_loc Where id=" + id);

                if (dt.Rows.Count > 0)
                {
                    try
                    {
                        // The punch time passes through DataRow ToString, so the SQL gets it in
                        // the server culture's date format.
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Insert into  Tran_MachineRawPunch(cardno,Punchdatetime,p_Day,IsManual,MachineNo)" +
                            " VAlues('" + dt.Rows[0]["Cardno"].ToString().Replace("'", "''") + "','" + dt.Rows[0]["PunchDatetime"].ToString().Replace("'", "''") + "','N','Y','1')");

                        DataTable mstdt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select  * from  Dbo.Mst_Employee where  cardno='" + dt.Rows[0]["Cardno"].ToString().Replace("'", "''") + "'");
                        if (mstdt.Rows.Count > 0)
                        {
                            try
                            {
                                DateTime pdate = DateTime.Parse(dt.Rows[0]["PunchDatetime"].ToString());
                                // The duty register for the day is built first, then attendance is
                                // calculated over the same single day. Errors in this inner block
                                // are swallowed, so the row is still flagged as approved.
                                AttendanceCalculation.GenerateDutyRegisterforMonth(int.Parse(mstdt.Rows[0]["Empid"].ToString()),
                                   pdate, pdate, HttpContext.Current.Session["con"].ToString());
                                AttendanceCalculation.CalculateAttendance(int.Parse(mstdt.Rows[0]["Empid"].ToString()), pdate, pdate,
                    HttpContext.Current.Session["con"].ToString());
                            }
                            catch (Exception ex) { }
                        }

                        // Setting temp2=1 marks the row approved, and Binddata's Temp2 IS NULL
                        // filter then hides it. If the insert fails, this update is skipped and
                        // the row stays in the list.
                        Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Update Tran_ManualPunch_loc Set temp2=1  Where id=" + id);
                    }
                    catch (Exception ex) { }

                }
            }
        }
        Binddata(txtdate.Text);
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }


    /// <summary>
    /// Deletes the ticked rows for good; unlike approval, no raw punch is made and no attendance is
    /// recalculated.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        foreach (GridViewRow gridViewRow in Grid1.Rows)
        {
            CheckBox cb = (CheckBox)gridViewRow.FindControl("cbRows");
            if (cb.Checked)
            {
                int id;
                id = Convert.ToInt32(Grid1.DataKeys[gridViewRow.RowIndex].Value);

                Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), " Delete from Tran_ManualPunch_loc Where id=" + id);
            }
        }
        Binddata(txtdate.Text);
    }

   
    /// <summary>
    /// Builds a second header row: an empty 30px label over column 0 (the tick box) and a 140px
    /// filter textbox over each of columns 1–6. Any column after index 6 gets no cell.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
            GridViewRow gvrfilterhead = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
            for (int i = 0; i < Grid1.Columns.Count; i++)
            {


                TableHeaderCell cell2 = new TableHeaderCell();
                TextBox txtfiltertextbox = new TextBox();

                Label myLabel = new Label();

                if (i == 0)
                {
                    myLabel.Attributes["placeholder"] = "";
                    myLabel.Width = Unit.Pixel(30);
                    myLabel.CssClass = "search_textbox";
                    cell2.Controls.Add(myLabel);
                    gvrfilterhead.Controls.Add(cell2);
                    continue;
                }
                if (i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6)
                {
                    txtfiltertextbox.Attributes["placeholder"] = "";
                    txtfiltertextbox.Width = Unit.Pixel(140);
                    txtfiltertextbox.Height = Unit.Pixel(24);
                    txtfiltertextbox.CssClass = "search_textbox";
                    cell2.Controls.Add(txtfiltertextbox);
                    gvrfilterhead.Controls.Add(cell2);
                    continue;
                }
            }
            gvrfilterhead.EnableViewState = false; // Mono saves this added row's state, which a postback then loads into the data rows
            // Index 1 puts the filter row straight after the real header row. Any exception here
            // is swallowed, and the grid renders without it.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, gvrfilterhead);
        }
        catch (Exception ex)
        { }

    }

    protected void BtSelect_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Sets every data row's cbRows box to CheckBox1's state, so the rows can be ticked or cleared
    /// all at once.
    /// </summary>
    protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            foreach (GridViewRow gridViewRow in Grid1.Rows)
            {
                if (gridViewRow.RowType == DataControlRowType.DataRow)
                {
                    CheckBox cb = (CheckBox)gridViewRow.FindControl("cbRows");

                    if (CheckBox1.Checked)
                    {
                        cb.Checked = true;
                    }
                    else
                    {
                        cb.Checked = false;
                    }
                }
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Reloads the grid for the newly typed date.
    /// </summary>
    protected void txtdate_TextChanged(object sender, EventArgs e)
    {
        Binddata(txtdate.Text);
    }
    protected void txtdate1_TextChanged(object sender, EventArgs e)
    {
        if (Session["language"] == "Persian")
        {

            try
            {
                // Expects yyyy/mm/dd text: characters 0–3 are the year, 5–6 the month and 8–9 the
                // day. Shorter text makes Substring throw; the error is swallowed, txtdate keeps
                // its old value, and the rebind below shows that date again.
                txtdate.Text = Database.getEnglishDate(txtdate1.Text.Substring(0, 4), txtdate1.Text.Substring(5, 2), txtdate1.Text.Substring(8, 2), "MM/dd/yyyy");
            }
            catch (Exception ex)
            {
            }
        }
        Binddata(txtdate.Text);
    }
}
