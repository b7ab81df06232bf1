/*
 * Lists all leave types in a grid and lets a permitted user delete the checked ones. First load
 * styles the page and loads the label, button and grid header texts from the session's language
 * XML file. It then checks login, binds the grid and checks the user's rights. The delete handler
 * repeats the login and rights checks before acting. Binddata is the one place that queries and
 * binds the grid, and it runs again after deletions and when a row is selected.
 */
#region NameSpaces...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using TelreVo;
using System.Xml;

#endregion 
public partial class LeaveTypeList : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Menu type H gets the full-width container class and any other value gets the
            // fixed-width one; the header class does not change.
            if (Database.menutype == "H")
            {
                Leavetypelist.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            else
            {
                Leavetypelist.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            if (Session["language"] != null)
            {
                string myString;
                myString = Session["language"].ToString().Trim();
                XmlTextReader textReader = new XmlTextReader(Server.MapPath(@"~/App_Data/" + myString + ".xml"));
                DataSet ds = new DataSet();
                ds.ReadXml(textReader);
                textReader.Close();
                if (ds.Tables.Count != 0)
                {
                    // The XML needs a LeaveTypeList table whose first row has these columns.
                    // BtnDel takes the add text, BtnCancel the delete text and Button1 the cancel
                    // text, which matches what their click handlers actually do.
                    lblListofLeaveType.Text = ds.Tables["LeaveTypeList"].Rows[0]["lblListofLeaveType"].ToString();
                    BtnDel.Text = ds.Tables["LeaveTypeList"].Rows[0]["cmdadd"].ToString();
                    BtnCancel.Text = ds.Tables["LeaveTypeList"].Rows[0]["cmddel"].ToString();
                    Button1.Text = ds.Tables["LeaveTypeList"].Rows[0]["cmdcancel"].ToString();
                    // Grid1 must declare at least five columns, since header indexes 0 to 4 are
                    // set here.
                    Grid1.Columns[0].HeaderText = ds.Tables["LeaveTypeList"].Rows[0]["Grid1.Columns0"].ToString();
                    Grid1.Columns[1].HeaderText = ds.Tables["LeaveTypeList"].Rows[0]["Grid1.Columns1"].ToString();
                    Grid1.Columns[2].HeaderText = ds.Tables["LeaveTypeList"].Rows[0]["Grid1.Columns2"].ToString();
                    Grid1.Columns[3].HeaderText = ds.Tables["LeaveTypeList"].Rows[0]["Grid1.Columns3"].ToString();
                    Grid1.Columns[4].HeaderText = ds.Tables["LeaveTypeList"].Rows[0]["Grid1.Columns4"].ToString();


                }
            }
            Title = "Contoso-LeaveType List";

            if (Session["uid"] == null) { Response.Redirect("Default.aspx"); return; }
            // The grid is bound before the rights check, so a user without the right is redirected
            // by CheckRights after binding.
            Binddata();
            CheckRights();

        }

    }
    /// <summary>
    /// Grants access only when menu id 9 appears in the user's comma-separated per column, and
    /// otherwise redirects to the welcome page; if no user row is found, nothing is checked and the
    /// page stays.
    /// </summary>
    private void CheckRights()
    {
        int i;
        DataTable myTable;
        myTable = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim() + "");
        if (myTable.Rows.Count > 0)
        {
            string strrights = "";
            int menuid;
            menuid = 9;
            bool menuvalue = false;
            string k;
            var chars = myTable.Rows[0]["per"].ToString();
            // Characters are gathered into a token until a comma, and then the token is compared
            // with menuid and cleared. Only tokens followed by a comma are tested: for 3,9, the
            // ids 3 and 9 are tested and access is granted, while for 3,9 only 3 is tested and the
            // user is redirected. Two commas in a row give an empty token, which Convert.ToInt32
            // rejects with a FormatException.
            for (i = 0; i < chars.Length; i++)
            {
                k = chars[i].ToString();
                if (k == ",")
                {

                    if (menuid == Convert.ToInt32(strrights))
                    {
                        menuvalue = true;
                    }
                    strrights = "";
                }
                else
                {
                    strrights = strrights + k.Trim();

                }

            }
            if (menuvalue == false)
            {
                Response.Redirect("welcome.aspx");
            }
        }

    }
    public void Binddata()
    {

        DataTable dtLeaveTypes;
        // Each CASE turns a flag of 1 into Yes and any other value, including 0 and NULL, into No,
        // so the grid shows text instead of bits; rows are sorted by code, and LeaveTypeId is read
        // back through DataKeys by the delete handler.
        dtLeaveTypes = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), " SELECT [LeaveTypeId],[LTypeCode],[LTypeName],[WeekOff]=CASE [WeekOff] WHEN 1 THEN 'Yes' ELSE 'No' END " +
                                                                                                  ",  [Holiday] = CASE [Holiday] WHEN 1 THEN 'Yes' ELSE 'No' END" +
                                                                                                  ",[IsAccrual]= CASE [IsAccrual] WHEN 1 THEN 'Yes' ELSE 'No' END " +
                                                                                                  "  FROM [Mst_LeaveType]  Order by [LTypeCode]  ");
        if (dtLeaveTypes.Rows.Count > 0)
        {
            Grid1.DataSource = dtLeaveTypes;
            Grid1.DataBind();
        }
        else
        {
            // With no rows the grid is bound to null, which clears old rows, and the empty text is
            // set for display.
            DataTable myNullTable = null;
            Grid1.DataSource = myNullTable;
            Grid1.DataBind();
            Grid1.EmptyDataText = "There is no record";
        }
    }
    protected void BtnDel_Click(object sender, EventArgs e)
    {
        // Opens the leave type edit page with RowId 0 in the query string.
        Response.Redirect("LeaveType.aspx?RowId=0");
    }
    protected void BtnCancel_Click(object sender, EventArgs e)
    {
        // Login and rights are checked again here because a delete is a postback, and the checks
        // in Page_Load run only on first load.
        if (Session["uid"] == null) { Response.Redirect("Default.aspx"); return; }
        CheckRights();
        // Each checked row is deleted by the LeaveTypeId held in the grid's DataKeys at that row's
        // index; after the loop the grid is rebound from the database so deleted rows disappear.
        foreach (GridViewRow dr in Grid1.Rows)
        {
            // The cast expects every grid row to contain the template checkbox cbRows.
            CheckBox showCheckBox = (CheckBox)dr.FindControl("cbRows");
            if (showCheckBox.Checked)
            {
                Int32 leaveTypeId = Convert.ToInt32(Grid1.DataKeys[dr.RowIndex].Value);
                Int32 intRowsAffected = TelreVo.BusinessObject.DeleteMst_LeaveType(leaveTypeId);
            }
        }
        Binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selecting a row only rebinds the grid from the database.
        Binddata();
    }
    protected void Grid1_SelectedIndexChanged1(object sender, EventArgs e)
    {

    }
}
