/*
 * Lists employees that have salary setup records, limited to the branches in
 * Session["Branch_per"], and lets the user delete checked records or open the add page. On the
 * first request the page sets the container layout class from Database.menutype and loads captions
 * and grid headers from App_Data/<language>.xml when a language is in session. It then redirects
 * users with no session user id to Default.aspx and checks right 34 before binding the grid.
 * Deletes go through BusinessObject.DeleteMst_SalaryDetail one row at a time, and the grid is
 * rebound afterwards.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
using System.Xml;
using TelreVo;

    public partial class PaySetupList : System.Web.UI.Page
    {
    
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Reads the user's Mst_user row and searches the comma-separated per column for right 34,
        /// redirecting to welcome.aspx when it is not there. A value counts only when a comma
        /// follows it, and spaces are removed, so "12, 34," grants access while "12,34" does not.
        /// An empty token from ",," makes Convert.ToInt32 throw FormatException. With no matching
        /// user row, the method returns and binding goes ahead.
        /// </summary>
        private void CheckRights()
        {
            DataTable dt;
            dt = Database.ExecuteTextDataTable( System.Web.HttpContext.Current.Session["con"].ToString(),@"Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));
            if (dt.Rows.Count > 0)
            {
                string per = dt.Rows[0]["per"].ToString();
                string token = "";
                int rightId = 34;
                bool icheckrights = false;
                foreach (char nextchar in per)
                {
                    if (nextchar.ToString() == ",")
                    {
                        if (rightId == Convert.ToInt32(token))
                        {
                            icheckrights = true;
                        }
                        token = "";
                    }
                    else
                    {
                        token = token + nextchar.ToString().Trim();
                    }
                }
                if (icheckrights)
                {
                    return;
                }
                else
                {
                    Response.Redirect("welcome.aspx");
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                // "H" selects the full-width container-fluid class, and every other menutype
                // selects container.
                if (Database.menutype == "H")
                {
                    paysetuplist12.Attributes.Add("class", "container-fluid");
                }
                else
                {
                    paysetuplist12.Attributes.Add("class", "container");
                }
                if (Session["language"] != null)
                {
                    String pro1 = Session["language"].ToString().Trim();
                    // The file name is the trimmed language value, so "English" reads
                    // ~/App_Data/English.xml. The reader is closed as soon as ReadXml has loaded
                    // it into the DataSet.
                    string path = Server.MapPath("~/App_Data/" + pro1 + ".xml");
                    XmlTextReader reader = new XmlTextReader(path);
                    DataSet ds = new DataSet();
                    ds.ReadXml(reader);
                    reader.Close();
                    // ReadXml maps the Paysetuplist element to a table, and all captions come from
                    // its first row. The Grid1.Columns0 to Grid1.Columns4 columns give the five
                    // header texts, so the grid needs at least five columns.
                    if (ds.Tables.Count != 0)
                    {
                        lblEmployeeListInSalary.Text = ds.Tables["Paysetuplist"].Rows[0]["lblEmployeeListInSalary"].ToString();
                        BtnAdd.Text = ds.Tables["Paysetuplist"].Rows[0]["cmdAdd"].ToString();
                        BtnDel.Text = ds.Tables["Paysetuplist"].Rows[0]["cmdDel"].ToString();
                        Button1.Text = ds.Tables["Paysetuplist"].Rows[0]["cmdclose"].ToString();
                        Grid1.Columns[0].HeaderText = ds.Tables["Paysetuplist"].Rows[0]["Grid1.Columns0"].ToString();
                        Grid1.Columns[1].HeaderText = ds.Tables["Paysetuplist"].Rows[0]["Grid1.Columns1"].ToString();
                        Grid1.Columns[2].HeaderText = ds.Tables["Paysetuplist"].Rows[0]["Grid1.Columns2"].ToString();
                        Grid1.Columns[3].HeaderText = ds.Tables["Paysetuplist"].Rows[0]["Grid1.Columns3"].ToString();
                        Grid1.Columns[4].HeaderText = ds.Tables["Paysetuplist"].Rows[0]["Grid1.Columns4"].ToString();
                    }
                }
                
                // This redirect has to come before CheckRights, which reads Session["uid"] with
                // ToString.
                if (((Session["uid"]) == null))
                {
                    Response.Redirect("Default.aspx");
                    return;
                }
                CheckRights();
                Binddata();
            }
        }
        /// <summary>
        /// Builds the branch filter from Session["Branch_per"], a comma list of branch ids placed
        /// directly into the IN clause: "1,3" gives branchId in(1,3), and an empty session value
        /// becomes "0". The query joins salary details to the employee, department and designation
        /// tables and orders the rows by empcode.
        /// </summary>
        public void Binddata()
        {
            string brid = "";
            
            if ((Session["Branch_per"] != null))
            { 
                brid = Session["Branch_per"].ToString();
                if (brid.Length == 0)
                {
                    brid = "0";
                }
            }
            else
            {
              Session["Branch_per"] = "0";
            }
            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "  SELECT a.[EmpId],empcode,empname,fathername,dept_name,desig_name FROM [Mst_SalaryDetail] a,mst_department b, mst_designation c,mst_employee d where a.empid=d.empid and  d.deptid= b.deptid and d.desigid= c.desigid   and d.branchId in(" + brid + ") Order by empcode");      
            if (dt.Rows.Count > 0)
            {
                Grid1.DataSource = dt;
                Grid1.DataBind();
            }
            else
            {
                // With no rows, a null source is bound so the grid clears, and the empty text is
                // set for display.
                dt = null;
                Grid1.DataSource = dt;
                Grid1.DataBind();
                Grid1.EmptyDataText = "There is no record";
            }
        }
        protected void BtnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("Paysetup.aspx?RowId=0");
        }
        protected void BtnDel_Click(object sender, EventArgs e)
        {
            CheckBox chh;
            // Only rows whose cbRows box is checked are deleted, each one with its own call.
            foreach (GridViewRow gvrow in Grid1.Rows)
            {
                chh = (CheckBox)gvrow.FindControl("cbRows");
                if (chh.Checked)
                {
                    // The row's data key is converted to decimal, the type DeleteMst_SalaryDetail
                    // takes.
                    decimal val = Convert.ToDecimal(Grid1.DataKeys[gvrow.RowIndex].Value);
                    BusinessObject.DeleteMst_SalaryDetail(val);
                }
            }
            // Rebinding reruns the branch-filtered query, so the deleted records disappear from
            // the grid.
            Binddata();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("Welcome.aspx");
        }

}
