/*
 * Shows employees in a grid for the leave screen, limited to the branches held in the session,
 * with labels and column headers taken from an XML file named after the session language. On the
 * first request Page_Load sets the layout and texts and sends users without a session uid to
 * Default.aspx. It then fills the grid through Binddata and checks the user's permission list in
 * CheckRights, which may redirect away. Every method reads the connection string, user id, branch
 * list and language from the session. BtnDel_Click deletes the checked employees and rebinds, and
 * Grid1_DataBound inserts a second header row of search boxes after each bind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using TelreVo;

public class LeaveEmployeeList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label lblListofEmployeeforLeave;
    protected GridView Grid1;
    protected Button BtnAdd;
    protected Button Button1;
    /// <summary>
    /// Wrapper element whose CSS class sets a full-width or fixed-width layout.
    /// </summary>
    protected HtmlGenericControl Leaveemployeelist;

    protected void Page_Load(object sender, EventArgs e)
    {
       
        // Marks the response as not cacheable, so going back to the page requests the list again
        // instead of showing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
            
        // Runs only on the first request; on postbacks the texts, layout and grid contents come
        // from view state.
        if (IsPostBack == false)
        {
            if (Database.menutype == "H")
            {
                Leaveemployeelist.Attributes.Add("class", "container-fluid");
            }
            else
            {
                Leaveemployeelist.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {
                string language = Session["language"].ToString().Trim();

                    // The language value picks the file, so a session language of Persian reads
                    // ~/App_Data/Persian.xml.
                    XmlTextReader reader = new XmlTextReader(Server.MapPath("~/App_Data/" + language + ".xml"));
                    DataSet ds = new DataSet();
                    ds.ReadXml(reader);
                    reader.Close();
                    // This checks only that some table was read. The lines below also need a
                    // LeaveEmployeeList table whose first row has every key used, and grid columns
                    // 0 to 7 must exist.
                    if (ds.Tables.Count != 0)
                    {
                        lblListofEmployeeforLeave.Text = ds.Tables["LeaveEmployeeList"].Rows[0]["lblListofEmployeeforLeave"].ToString();
                        BtnAdd.Text = ds.Tables["LeaveEmployeeList"].Rows[0]["cmdAdd"].ToString();
                        Button1.Text = ds.Tables["LeaveEmployeeList"].Rows[0]["cmdclose"].ToString();

                        Grid1.Columns[0].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns0"].ToString();
                        Grid1.Columns[1].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns1"].ToString();
                        Grid1.Columns[2].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns2"].ToString();
                        Grid1.Columns[3].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns3"].ToString();
                        Grid1.Columns[4].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns4"].ToString();
                        Grid1.Columns[5].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns5"].ToString();
                        Grid1.Columns[6].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns6"].ToString();
                        Grid1.Columns[7].HeaderText = ds.Tables["LeaveEmployeeList"].Rows[0]["Grid1.Columns7"].ToString();
                 
                    }
            }

            Title = "Realtime-Employee List For Leave";
            // No uid in the session means no signed-in user; the return stops the rest of the
            // load.
            if (Session["uid"] == null)
            {

                Response.Redirect("Default.aspx");
                return;

            }
            else
            {
                try
                {
                    // Adds a ProfilePic column to the employee table. Any failure, such as when
                    // the column already exists, is ignored so loading continues.
                    Database.ExecuteText(HttpContext.Current.Session["con"].ToString(), "Alter TAble Mst_employee Add ProfilePic Image ");
                }
                catch (Exception)
                {
                }
                // The grid is bound first, then CheckRights may still send the user to
                // welcome.aspx.
                Binddata();
                CheckRights();

                
            }
  
        }

    }

   

    /// <summary>
    /// Reads the user's comma-separated per field and redirects to welcome.aspx unless it contains
    /// the number 28.
    /// </summary>
    private void CheckRights()
    {
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(),
            "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        if (dt.Rows.Count > 0)
        {
            string token = "";
            int rightId = 28;
            bool result = false;
            string all = dt.Rows[0]["per"].ToString();
            // Builds one token per comma-terminated entry, for example "3,28,40," gives 3, 28 and
            // 40, and 28 sets result. A last entry with no comma after it is never compared.
            for (int i = 0; i < all.Length; i++)
            {
                char oneChar = all[i];
                if (oneChar.ToString() == ",")
                {
                    // Spaces are dropped as each token is built, so " 28," still matches. An empty
                    // token, as in ",,", makes Convert.ToInt32 throw a FormatException.
                    if (rightId == Convert.ToInt32(token)) { result = true; }
                    token = "";
                   
                }
                else
                {
                    token = token + oneChar.ToString().Trim();
                }
            }

            if (result == false)
            {
                Response.Redirect("welcome.aspx");
            }

        }
    }
    /// <summary>
    /// Loads employees of the permitted branches into Grid1. For the Persian language it rewrites
    /// the join dates as Persian calendar dates.
    /// </summary>
    public void Binddata()
    {
         string Str = "";
         if (Session["Branch_per"] != null)
         {


             Str = Session["Branch_per"].ToString();
             int n = Str.Length;
             // An empty stored branch list becomes "0", so the IN clause gets a value.
             if (n == 0)
             {
                 Str = "0";
             }

         }
         else
         {
             // When the session has no branch list, it is set to "0" for later requests, but Str
             // stays empty for this query.
             Session["Branch_per"] = "0";
        }
       // Joins each employee to their department, designation and branch. Style 103 formats the
       // join date as dd/mm/yyyy text, and rows are ordered by branch name, then employee code.
       string str1 = "SELECT [EmpId],[EmpName],[Cardno],[EmpCode],[Dept_Name],[Desig_Name],convert(char(10),[DateofJoin],103)"+
       " as [DateofJoin],d.Branch_Name as Branch  FROM dbo.mst_employee a,"+
        "dbo.[mst_DEpartment] b, dbo.[mst_designation] c,dbo.mst_branch d"+
        "    where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and"+
        " a.DesigId=c.DesigId and a.branchId in("+ Str + ") "+ 
        " Order by Branch_NAme,Empcode";
        DataTable dt = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), str1);
        if (dt.Rows.Count > 0)
        {
            Grid1.DataSource = dt;
            Grid1.DataBind();
            if (Convert.ToString(Session["language"]) == "Persian")
            {
                // Each row's cell 6 is expected to hold the dd/mm/yyyy text from the query.
                for (int i = 0; i <= Grid1.Rows.Count - 1; i++)
                {
                    string b = Grid1.Rows[i].Cells[6].Text;
                    // Characters 3–4 (month), 0–1 (day) and 6–9 (year) are rearranged into
                    // month/day/year before parsing. The parse therefore relies on the current
                    // culture reading the month first.
                    DateTime hireDate = DateTime.Parse(b.Substring(3, 2) + '/' + b.Substring(0, 2) + '/' + b.Substring(6, 4));
                    Grid1.Rows[i].Cells[6].Text = Database.getPersianDate(hireDate);
                }
            }
        }
        else
        {
             // An empty result binds null, so the grid shows no data rows.
             dt=null;
            Grid1.DataSource = dt;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";
        }
    }
  
    protected void BtnAdd_Click(object sender, EventArgs e)
    {
          Response.Redirect("welcome.aspx");
    }
    /// <summary>
    /// Deletes every employee whose row checkbox is ticked, then rebinds.
    /// </summary>
    protected void BtnDel_Click(object sender, EventArgs e)
    {
       
        foreach (GridViewRow vcRow in Grid1.Rows)
        {
            CheckBox ck1 = ((System.Web.UI.WebControls.CheckBox)vcRow.FindControl("cbRows"))
            as CheckBox;
            if (ck1.Checked == true)
            {
                // The row's data key is taken as the employee id.
                int EmpId = Convert.ToInt32(Grid1.DataKeys[vcRow.RowIndex].Value);



                BusinessObject.Deletemst_employee((decimal)EmpId);
            }
        }
        // Rebinding re-runs the query, so the deleted employees leave the grid.
        Binddata();
    }
    protected void BtnImportFromExcel_Click(object sender, EventArgs e)
    {
        Response.Redirect("UploadTemplate.aspx");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Builds an extra header row holding one search_textbox control per handled column. Columns 0,
    /// 6 and 8 get a 30-wide label, and columns 1 to 5 and 7 get a 140×22 text box. Any other
    /// column index gets no cell.
    /// </summary>
    protected void Grid1_DataBound(object sender, EventArgs e)
    {
        try
        {
           GridViewRow HeaderRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);

            for (int j = 0; j < Grid1.Columns.Count; j++)
            {
                TableHeaderCell cell = new TableHeaderCell();

                System.Web.UI.WebControls.TextBox TextBox1 = new System.Web.UI.WebControls.TextBox();
                Label TextBox2 = new Label();

                switch (j)
                {
                    case 0:
                        TextBox2.Attributes["placeholder"] = "";
                        TextBox2.Width = 30;
                        TextBox2.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox2);
                        HeaderRow.Controls.Add(cell);

                        break;

                    case 6:
                        TextBox2.Attributes["placeholder"] = "";
                        TextBox2.Width = 30;

                        TextBox2.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox2);
                        HeaderRow.Controls.Add(cell);
                        break;
                    case 8:
                        TextBox2.Attributes["placeholder"] = "";
                        TextBox2.Width = 30;

                        TextBox2.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox2);
                        HeaderRow.Controls.Add(cell);
                        break;

                    case 1:
                        TextBox1.Attributes["placeholder"] = "";
                        TextBox1.Width = 140;
                        TextBox1.Height = 22;
                        TextBox1.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox1);
                        HeaderRow.Controls.Add(cell);
                        break;
                    case 2:
                        TextBox1.Attributes["placeholder"] = "";
                        TextBox1.Width = 140;
                        TextBox1.Height = 22;
                        TextBox1.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox1);
                        HeaderRow.Controls.Add(cell);
                        break;

                    case 3:
                        TextBox1.Attributes["placeholder"] = "";
                        TextBox1.Width = 140;
                        TextBox1.Height = 22;
                        TextBox1.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox1);
                        HeaderRow.Controls.Add(cell);
                        break;

                    case 4:
                        TextBox1.Attributes["placeholder"] = "";
                        TextBox1.Width = 140;
                        TextBox1.Height = 22;
                        TextBox1.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox1);
                        HeaderRow.Controls.Add(cell);

                        break;

                    case 5:
                        TextBox1.Attributes["placeholder"] = "";
                        TextBox1.Width = 140;
                        TextBox1.Height = 22;
                        TextBox1.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox1);
                        HeaderRow.Controls.Add(cell);

                        break;
                    case 7:
                        TextBox1.Attributes["placeholder"] = "";
                        TextBox1.Width = 140;
                        TextBox1.Height = 22;
                        TextBox1.CssClass = "search_textbox";
                        cell.Controls.Add(TextBox1);
                        HeaderRow.Controls.Add(cell);

                        break;
                    default:
                        break;
                }

            }

            HeaderRow.EnableViewState = false; // Mono saves this added row's state, which a postback then loads into the data rows
            // Index 0 of the grid's table is the normal header, so the new row goes directly below
            // it. When the grid has no header row, HeaderRow is null and the exception ends the
            // method without adding the row.
            Grid1.HeaderRow.Parent.Controls.AddAt(1, HeaderRow);
        }
        catch (Exception)
        {
        }
    }
}
