    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public partial class Paysetup : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// Kept in this page's view state, so it belongs to one user's form. cmdsave_Click sets it to 1.
        /// </summary>
        public int status { get { return (int)(ViewState["status"] ?? 0); } set { ViewState["status"] = value; } }
        /// <summary>
        /// Kept in this page's view state. The insert branch of cmdsave_Click saves under the employee
        /// id assigned here last on this form, whether by Page_Load, the grid selection or the code lookup.
        /// </summary>
        public decimal empid { get { return (decimal)(ViewState["empid"] ?? 0m); } set { ViewState["empid"] = value; } }

        /// <summary>
        /// Renders user text as a SQL numeric literal for the UPDATE statements. Parsing uses the
        /// current culture, but output always uses the invariant culture, so the decimal separator
        /// is always '.'. For example, "12.5" gives "12.5". Text that does not parse gives the
        /// literal NULL, which clears the column.
        /// </summary>
        private static string ToSqlNumber(string text)
        {
            decimal value;
            if (decimal.TryParse(text, out value))
                return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "NULL";
        }

        /// <summary>
        /// First request only: applies language captions, checks the session, lists employees
        /// without a setup, and, for a positive RowId, fills the form from the stored setup or the
        /// employee record.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // No caching, so returning with Back after a save asks the server again instead of
            // showing an old form.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                // The HTML readonly attribute is used instead of the ReadOnly property. A ReadOnly
                // TextBox ignores posted values, whereas these boxes must keep text set on the
                // server across postbacks.
                txtempcode.Attributes.Add("readonly", "readonly");

                txtempname.Attributes.Add("readonly", "readonly");
                txtfname.Attributes.Add("readonly", "readonly");
                
                txtdept.Attributes.Add("readonly", "readonly");

                // Database.menutype "H" selects the full-width layout; any other value selects the
                // fixed-width container.
                if (Database.menutype == "H")
                    paysetup12.Attributes.Add("class", "container-fluid");
                else
                    paysetup12.Attributes.Add("class", "container");

                // UI captions come from App_Data/<language>.xml. The file must contain a
                // "Paysetup" table whose first row has every column read below; a missing table or
                // column throws.
                if (Session["language"] != null)
                {

                    string appPath = Session["language"].ToString().Trim();
                    System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(Server.MapPath(@"~/App_Data/" + appPath + ".xml"));
                    // With no resolver, external entities and DTDs referenced by the language file
                    // are never fetched.
                    reader.XmlResolver = null;
                    DataSet ds = new DataSet();
                    ds.ReadXml(reader);
                    reader.Close();
                    // A file with no tables at all keeps the captions from the page markup.
                    if (ds.Tables.Count != 0)
                    {
                        lblAddEditEmployeepaysetupDetails.Text = ds.Tables["Paysetup"].Rows[0]["lblAddEditEmployeepaysetupDetails"].ToString();
                        Label22.Text = ds.Tables["Paysetup"].Rows[0]["label22"].ToString();
                        Label21.Text = ds.Tables["Paysetup"].Rows[0]["label21"].ToString();
                        Label13.Text = ds.Tables["Paysetup"].Rows[0]["label13"].ToString();
                        Label12.Text = ds.Tables["Paysetup"].Rows[0]["label12"].ToString();
                        Label27.Text = ds.Tables["Paysetup"].Rows[0]["label27"].ToString();
                        Label28.Text = ds.Tables["Paysetup"].Rows[0]["label28"].ToString();
                        Label29.Text = ds.Tables["Paysetup"].Rows[0]["label29"].ToString();
                        Label30.Text = ds.Tables["Paysetup"].Rows[0]["label30"].ToString();
                        Label31.Text = ds.Tables["Paysetup"].Rows[0]["label31"].ToString();
                        Label32.Text = ds.Tables["Paysetup"].Rows[0]["label32"].ToString();
                        Label33.Text = ds.Tables["Paysetup"].Rows[0]["label33"].ToString();
                        lblEmployeeSalaryDetails.Text = ds.Tables["Paysetup"].Rows[0]["lblEmployeeSalaryDetails"].ToString();
                        Showot.Text = ds.Tables["Paysetup"].Rows[0]["showot"].ToString();
                        RdDaywise.Text = ds.Tables["Paysetup"].Rows[0]["rddaywise"].ToString();
                        RdMonthly.Text = ds.Tables["Paysetup"].Rows[0]["rdmonthly"].ToString();
                        RdHrs.Text = ds.Tables["Paysetup"].Rows[0]["rdhrs"].ToString();
                        lblOtherDeductionHead.Text = ds.Tables["Paysetup"].Rows[0]["lblOtherDeductionHead"].ToString();
                        lblFixedDeductionHead.Text = ds.Tables["Paysetup"].Rows[0]["lblFixedDeductionHead"].ToString();
                        Label17.Text = ds.Tables["Paysetup"].Rows[0]["label17"].ToString();
                        Label18.Text = ds.Tables["Paysetup"].Rows[0]["label18"].ToString();
                        cmdsave.Text = ds.Tables["Paysetup"].Rows[0]["cmdsave"].ToString();
                        cmdcancel.Text = ds.Tables["Paysetup"].Rows[0]["cmdcancel"].ToString();
                        // Sets only the first five grid column headers. Grid1 must have at least
                        // five columns or this throws.
                        Grid1.Columns[0].HeaderText = ds.Tables["Paysetup"].Rows[0]["Grid1.Columns0"].ToString();
                        Grid1.Columns[1].HeaderText = ds.Tables["Paysetup"].Rows[0]["Grid1.Columns1"].ToString();
                        Grid1.Columns[2].HeaderText = ds.Tables["Paysetup"].Rows[0]["Grid1.Columns2"].ToString();
                        Grid1.Columns[3].HeaderText = ds.Tables["Paysetup"].Rows[0]["Grid1.Columns3"].ToString();
                        Grid1.Columns[4].HeaderText = ds.Tables["Paysetup"].Rows[0]["Grid1.Columns4"].ToString();
                    }
                }
                // Response.Redirect ends the response, so a visitor without a session uid never
                // reaches the grid binding or data loading below.
                if (Session["uid"] == null)
                {
                    Response.Redirect("Default.aspx");
                }

                // Binds on the first request; a postback rebinds too (below), since the search row that
                // Grid1_DataBound adds would shift the rows' saved state by one and Select would pick the row above.
                Binddata();


                // RowId is required. A missing parameter throws on ToString(), and a non-integer
                // value throws in Convert.ToInt32. The value is an employee id: the save path
                // deletes by Empid with it. Zero or less skips loading, and the form is filled
                // later from the grid.
                decimal id = Convert.ToInt32(Request.QueryString["RowId"].ToString());
                if (id > 0)
                {
                    // A positive id first tries an existing salary setup. If none exists, the else
                    // branch loads the bare employee record so a new setup can start from the
                    // company defaults.
                    DataTable dt = TelreVo.BusinessObject.SelectMst_SalaryDetail(id);
                    if (dt.Rows.Count > 0)
                    {
                        txtempcode.Text = dt.Rows[0]["empcode"].ToString();
                        empid = Convert.ToDecimal(dt.Rows[0]["Empid"].ToString());

                        txtdept.Text = dt.Rows[0]["Dept_name"].ToString();
                        txtempname.Text = dt.Rows[0]["empname"].ToString();
                        txtfname.Text = dt.Rows[0]["fathername"].ToString();
                        txtadd1.Text = dt.Rows[0]["Addition1"].ToString();
                        txtadd2.Text = dt.Rows[0]["Addition2"].ToString();
                        txtadd3.Text = dt.Rows[0]["Addition3"].ToString();
                        txtadd4.Text = dt.Rows[0]["Addition4"].ToString();
                        txtadd5.Text = dt.Rows[0]["Addition5"].ToString();
                        txtadd6.Text = dt.Rows[0]["Addition6"].ToString();
                        txtadd7.Text = dt.Rows[0]["Addition7"].ToString();
                        txtadd8.Text = dt.Rows[0]["Addition8"].ToString();
                        txtadd9.Text = dt.Rows[0]["Addition9"].ToString();
                        txtadd10.Text = dt.Rows[0]["Addition10"].ToString();
                        txtded1.Text = dt.Rows[0]["Sub1"].ToString();
                        txtded2.Text = dt.Rows[0]["Sub2"].ToString();
                        txtded3.Text = dt.Rows[0]["Sub3"].ToString();
                        txtded4.Text = dt.Rows[0]["Sub4"].ToString();
                        txtded5.Text = dt.Rows[0]["Sub5"].ToString();
                        TxtFDed1.Text = dt.Rows[0]["FDed1"].ToString();
                        TxtFDed2.Text = dt.Rows[0]["FDed2"].ToString();
                        TxtFDed3.Text = dt.Rows[0]["FDed3"].ToString();
                        TxtFDed4.Text = dt.Rows[0]["FDed4"].ToString();
                        TxtFDed5.Text = dt.Rows[0]["FDed5"].ToString();
                        txtpfno.Text = dt.Rows[0]["pfno"].ToString();
                        txtesino.Text = dt.Rows[0]["esino"].ToString();
                        txtesi.Text = dt.Rows[0]["Esi"].ToString();
                        txtepf.Text = dt.Rows[0]["epf"].ToString();
                        txtppf.Text = dt.Rows[0]["ppf"].ToString();

                        txtpf.Text = dt.Rows[0]["pf"].ToString();
                        txtTdsAmount.Text = dt.Rows[0]["TdsAmt"].ToString();
                        txtTdsper.Text = dt.Rows[0]["TdsPer"].ToString();
                        txtotrate.Text = dt.Rows[0]["OTRate"].ToString();
                        // Boolean.Parse accepts only "True" or "False", ignoring case and
                        // surrounding spaces. An empty value, such as a NULL column, throws
                        // FormatException, so every Is* flag column must be filled.
                        Showot.Checked = Boolean.Parse(dt.Rows[0]["isovertime"].ToString());
                        // Stored codes: 1 means day-wise, 2 means monthly and 3 means hourly,
                        // matching the values cmdsave_Click writes. Any other value leaves all
                        // three buttons as rendered.
                        if (dt.Rows[0]["isDayRate"].ToString().Trim() == "1")
                        {
                            RdDaywise.Checked = true;
                        }
                        if (dt.Rows[0]["isDayRate"].ToString().Trim() == "2")
                        {
                            RdMonthly.Checked = true;
                        }
                        if (dt.Rows[0]["isDayRate"].ToString().Trim() == "3")
                        {
                            RdHrs.Checked = true;
                        }

                        ChkIsEsi1.Checked = Boolean.Parse(dt.Rows[0]["IsEsi1"].ToString());
                        ChkIsPF1.Checked = Boolean.Parse(dt.Rows[0]["Ispf1"].ToString());
                        ChkIsOt1.Checked = Boolean.Parse(dt.Rows[0]["IsOt1"].ToString());

                        ChkIsEsi2.Checked = Boolean.Parse(dt.Rows[0]["IsEsi2"].ToString());
                        ChkIsPf2.Checked = Boolean.Parse(dt.Rows[0]["Ispf2"].ToString());
                        ChkIsOt2.Checked = Boolean.Parse(dt.Rows[0]["IsOt2"].ToString());

                        ChkIsEsi3.Checked = Boolean.Parse(dt.Rows[0]["IsEsi3"].ToString());
                        ChkIsPf3.Checked = Boolean.Parse(dt.Rows[0]["Ispf3"].ToString());
                        ChkIsOt3.Checked = Boolean.Parse(dt.Rows[0]["IsOt3"].ToString());

                        ChkIsEsi4.Checked = Boolean.Parse(dt.Rows[0]["IsEsi4"].ToString());
                        ChkIsPf4.Checked = Boolean.Parse(dt.Rows[0]["Ispf4"].ToString());
                        ChkIsOt4.Checked = Boolean.Parse(dt.Rows[0]["IsOt4"].ToString());

                        ChkIsEsi5.Checked = Boolean.Parse(dt.Rows[0]["IsEsi5"].ToString());
                        ChkIsPf5.Checked = Boolean.Parse(dt.Rows[0]["Ispf5"].ToString());
                        ChkIsOt5.Checked = Boolean.Parse(dt.Rows[0]["IsOt5"].ToString());

                        ChkIsEsi6.Checked = Boolean.Parse(dt.Rows[0]["IsEsi6"].ToString());
                        ChkIsPf6.Checked = Boolean.Parse(dt.Rows[0]["Ispf6"].ToString());
                        ChkIsOt6.Checked = Boolean.Parse(dt.Rows[0]["IsOt6"].ToString());

                        CHkIsEsi7.Checked = Boolean.Parse(dt.Rows[0]["IsEsi7"].ToString());
                        ChkIsPf7.Checked = Boolean.Parse(dt.Rows[0]["Ispf7"].ToString());
                        ChkIsOt7.Checked = Boolean.Parse(dt.Rows[0]["IsOt7"].ToString());

                        ChkIsEsi8.Checked = Boolean.Parse(dt.Rows[0]["IsEsi8"].ToString());
                        ChkIsPf8.Checked = Boolean.Parse(dt.Rows[0]["Ispf8"].ToString());
                        ChkIsOt8.Checked = Boolean.Parse(dt.Rows[0]["IsOt8"].ToString());

                        ChkIsEsi9.Checked = Boolean.Parse(dt.Rows[0]["IsEsi9"].ToString());
                        ChkIsPf9.Checked = Boolean.Parse(dt.Rows[0]["Ispf9"].ToString());
                        ChkIsOt9.Checked = Boolean.Parse(dt.Rows[0]["IsOt9"].ToString());

                        ChkIsEsi10.Checked = Boolean.Parse(dt.Rows[0]["IsEsi10"].ToString());
                        ChkIsPf10.Checked = Boolean.Parse(dt.Rows[0]["Ispf10"].ToString());
                        ChkIsOt10.Checked = Boolean.Parse(dt.Rows[0]["IsOt10"].ToString());

                        txtpflimit.Text = dt.Rows[0]["PfAmount"].ToString();
                        // IsPfamount is the one flag read with a guard. An empty value or the text
                        // "null" means unchecked instead of throwing like the other Boolean.Parse
                        // calls.
                        if (dt.Rows[0]["IsPfamount"].ToString() == "" || dt.Rows[0]["IsPfamount"].ToString() == "null")
                        {
                            txtpflimitCheck.Checked = false;
                        }
                        else
                        {
                            txtpflimitCheck.Checked = Boolean.Parse(dt.Rows[0]["IsPfamount"].ToString());
                        }
                        // A second lookup by employee code gives the company id, whose column
                        // captions decide which pay heads are shown. The department shown is
                        // replaced by the one from this lookup.
                        DataTable dt1 = TelreVo.BusinessObject.Select_mst_employee_manualPunch(txtempcode.Text);
                        if (dt1.Rows.Count > 0)
                        {
                            txtdept.Text = dt1.Rows[0]["Dept_Name"].ToString();
                            int cost = Convert.ToInt32(dt1.Rows[0]["CompanyId"].ToString());
                            // On the edit path, the PF, EPF, PPF and ESI boxes keep the employee's
                            // stored rates. Only captions and visibility come from the company
                            // here, unlike the new-setup and grid paths, which copy the company
                            // rates in.
                            DataTable dt2 = TelreVo.BusinessObject.SelectMst_Company(cost);
                            if (dt2.Rows.Count > 0)
                            {

                                // A non-empty company caption for a head shows its label, amount
                                // box and ESI/PF/OT checkboxes. An empty caption leaves them as
                                // rendered. Nothing in this file sets them back to hidden, so once
                                // shown they stay shown on later postbacks.
                                if (dt2.Rows[0]["Addition1"].ToString().Length > 0)
                                {
                                    Label1.Text = dt2.Rows[0]["Addition1"].ToString();
                                    Label1.Visible = true;
                                    txtadd1.Visible = true;

                                    ChkIsEsi1.Visible = true;
                                    ChkIsPF1.Visible = true;
                                    ChkIsOt1.Visible = true;

                                }
                                if (dt2.Rows[0]["Addition2"].ToString().Length > 0)
                                {
                                    Label2.Text = dt2.Rows[0]["Addition2"].ToString();
                                    Label2.Visible = true;
                                    txtadd2.Visible = true;

                                    ChkIsEsi2.Visible = true;
                                    ChkIsPf2.Visible = true;
                                    ChkIsOt2.Visible = true;
                                }
                                if (dt2.Rows[0]["Addition3"].ToString().Length > 0)
                                {
                                    Label3.Text = dt2.Rows[0]["Addition3"].ToString();
                                    Label3.Visible = true;
                                    txtadd3.Visible = true;

                                    ChkIsEsi3.Visible = true;
                                    ChkIsPf3.Visible = true;
                                    ChkIsOt3.Visible = true;

                                }
                                if (dt2.Rows[0]["Addition4"].ToString().Length > 0)
                                {
                                    Label4.Text = dt2.Rows[0]["Addition4"].ToString();
                                    Label4.Visible = true;
                                    txtadd4.Visible = true;

                                    ChkIsEsi4.Visible = true;
                                    ChkIsPf4.Visible = true;
                                    ChkIsOt4.Visible = true;
                                }
                                if (dt2.Rows[0]["Addition5"].ToString().Length > 0)
                                {
                                    Label5.Text = dt2.Rows[0]["Addition5"].ToString();
                                   
                                   txtadd5.Visible = true;
                                    txtadd4.Visible = true;

                                    ChkIsEsi5.Visible = true;
                                    ChkIsPf5.Visible = true;
                                    ChkIsOt5.Visible = true;
                                }
                                if (dt2.Rows[0]["Addition6"].ToString().Length > 0)
                                {
                                    Label6.Text = dt2.Rows[0]["Addition6"].ToString();
                                    
                                    txtadd6.Visible = true;
                                    txtadd6.Visible = true;

                                    ChkIsEsi6.Visible = true;
                                    ChkIsPf6.Visible = true;
                                    ChkIsOt6.Visible = true;
                                }
                                if (dt2.Rows[0]["Addition7"].ToString().Length > 0)
                                {
                                    Label7.Text = dt2.Rows[0]["Addition7"].ToString();
                                    
                                    txtadd7.Visible = true;
                                    txtadd7.Visible = true;

                                    CHkIsEsi7.Visible = true;
                                    ChkIsPf7.Visible = true;
                                    ChkIsOt7.Visible = true;
                                }
                                if (dt2.Rows[0]["Addition8"].ToString().Length > 0)
                                {
                                    Label8.Text = dt2.Rows[0]["Addition8"].ToString();
                                   
                                    txtadd8.Visible = true;
                                    txtadd8.Visible = true;

                                    ChkIsEsi8.Visible = true;
                                    ChkIsPf8.Visible = true;
                                    ChkIsOt8.Visible = true;
                                }
                                if (dt2.Rows[0]["Addition9"].ToString().Length > 0)
                                {
                                    Label9.Text = dt2.Rows[0]["Addition9"].ToString();
                                    
                                    txtadd9.Visible = true;
                                    txtadd9.Visible = true;

                                    ChkIsEsi9.Visible = true;
                                    ChkIsPf9.Visible = true;
                                    ChkIsOt9.Visible = true;
                                }
                                if (dt2.Rows[0]["Addition10"].ToString().Length > 0)
                                {
                                    Label10.Text = dt2.Rows[0]["Addition10"].ToString();
                                   
                                    txtadd10.Visible = true;
                                    txtadd10.Visible = true;

                                    ChkIsEsi10.Visible = true;
                                    ChkIsPf10.Visible = true;
                                    ChkIsOt10.Visible = true;
                                }
                                // The guard reads "Ded1" and the text reads "ded1". DataRow column
                                // lookup is case-insensitive, so both name the same column.
                                if (dt2.Rows[0]["Ded1"].ToString().Length > 0)
                                {
                                    Label15.Text = dt2.Rows[0]["ded1"].ToString();
                                    Label15.Visible = true;
                                    txtded1.Visible = true;
                                }
                                if (dt2.Rows[0]["Ded2"].ToString().Length > 0)
                                {
                                    Label16.Text = dt2.Rows[0]["ded2"].ToString();
                                    Label16.Visible = true;
                                    txtded2.Visible = true;
                                }
                                if (dt2.Rows[0]["Ded3"].ToString().Length > 0)
                                {
                                    Label19.Text = dt2.Rows[0]["ded3"].ToString();
                                    Label19.Visible = true;
                                    txtded3.Visible = true;
                                }
                                if (dt2.Rows[0]["Ded4"].ToString().Length > 0)
                                {
                                    Label23.Text = dt2.Rows[0]["ded4"].ToString();
                                    Label23.Visible = true;
                                    txtded4.Visible = true;
                                }
                                if (dt2.Rows[0]["Ded5"].ToString().Length > 0)
                                {
                                    Label24.Text = dt2.Rows[0]["ded5"].ToString();
                                    Label24.Visible = true;
                                    txtded5.Visible = true;
                                }

                                if (dt2.Rows[0]["FDed1"].ToString().Length > 0)
                                {
                                    Label11.Text = dt2.Rows[0]["FDed1"].ToString();
                                    Label11.Visible = true;
                                    TxtFDed1.Visible = true;
                                }
                                if (dt2.Rows[0]["FDed2"].ToString().Length > 0)
                                {
                                    Label14.Text = dt2.Rows[0]["FDed2"].ToString();
                                    Label14.Visible = true;
                                    TxtFDed2.Visible = true;
                                }
                                if (dt2.Rows[0]["FDed3"].ToString().Length > 0)
                                {
                                    Label20.Text = dt2.Rows[0]["FDed3"].ToString();
                                    Label20.Visible = true;
                                    TxtFDed3.Visible = true;
                                }
                                if (dt2.Rows[0]["FDed4"].ToString().Length > 0)
                                {
                                    Label25.Text = dt2.Rows[0]["FDed4"].ToString();
                                    Label25.Visible = true;
                                    TxtFDed4.Visible = true;
                                }
                                if (dt2.Rows[0]["FDed5"].ToString().Length > 0)
                                {
                                    Label26.Text = dt2.Rows[0]["FDed5"].ToString();
                                    Label26.Visible = true;
                                    TxtFDed5.Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {


                        // Used only when RowId names an employee with no salary setup yet. The
                        // query joins to the department, so an employee with no matching
                        // department returns no row and the form stays empty. Style 103 formats
                        // dates as dd/mm/yyyy.
                        dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), @"   SELECT [EmpId],[EmpName],[SuperiourName],[FatherName],Mst_Department.Dept_name as Dept_Name, [EmpCode],[CardNo],[CompanyId],
                                                    [Mst_Employee].[DeptId],[DesigId],[BranchId],[OTimePoliceId],convert(char(10),[DateofJoin],103) as 
                                                [DateofJoin],[ShiftId],[ShiftType],[ShiftPatternId],[IsAutoShift],[Auto_Shifts],[FirstOffDay],[SecondOffDayType],[SecondOffDay],[HalfDayShiftId],[SecondWeekOffDays],[ShiftRemaindays],[CDays],convert(char(10),[ShiftStartDate],103) as 
                                                [ShiftStartDate]
                                                ,[ShiftCode],[HalfDayShiftCode]
                                                FROM [Mst_Employee] ,Mst_Department  WHERE Mst_Department.Deptid=[Mst_Employee].DEPTID and   EmpId =" + id + " ORDER BY [EmpId]  ");
                        if (dt.Rows.Count > 0)
                        {
                            txtempcode.Text = dt.Rows[0]["empcode"].ToString();
                            txtempname.Text = dt.Rows[0]["empname"].ToString();
                            txtdept.Text = dt.Rows[0]["Dept_Name"].ToString();
                            txtfname.Text = dt.Rows[0]["Fathername"].ToString();
                            int cost = Convert.ToInt32(dt.Rows[0]["CompanyId"].ToString());
                            DataTable dt1 = TelreVo.BusinessObject.SelectMst_Company(cost);
                            if (dt1.Rows.Count > 0)
                            {

                                // For a new setup, the company's statutory rates are copied in as
                                // starting values. The EPF box is filled from the company column
                                // "fpf", not "epf".
                                txtpf.Text = dt1.Rows[0]["pf"].ToString();
                                txtepf.Text = dt1.Rows[0]["fpf"].ToString();
                                txtppf.Text = dt1.Rows[0]["ppf"].ToString();
                                txtesi.Text = dt1.Rows[0]["Esi"].ToString();
                                if (dt1.Rows[0]["Addition1"].ToString().Length > 0)
                                {
                                    Label1.Text = dt1.Rows[0]["Addition1"].ToString();
                                    Label1.Visible = true;
                                    txtadd1.Visible = true;

                                    ChkIsEsi1.Visible = true;
                                    ChkIsPF1.Visible = true;
                                    ChkIsOt1.Visible = true;

                                }
                                if (dt1.Rows[0]["Addition2"].ToString().Length > 0)
                                {
                                    Label2.Text = dt1.Rows[0]["Addition2"].ToString();
                                    Label2.Visible = true;
                                    txtadd2.Visible = true;

                                    ChkIsEsi2.Visible = true;
                                    ChkIsPf2.Visible = true;
                                    ChkIsOt2.Visible = true;
                                }
                                if (dt1.Rows[0]["Addition3"].ToString().Length > 0)
                                {
                                    Label3.Text = dt1.Rows[0]["Addition3"].ToString();
                                    Label3.Visible = true;
                                    txtadd3.Visible = true;

                                    ChkIsEsi3.Visible = true;
                                    ChkIsPf3.Visible = true;
                                    ChkIsOt3.Visible = true;

                                }
                                if (dt1.Rows[0]["Addition4"].ToString().Length > 0)
                                {
                                    Label4.Text = dt1.Rows[0]["Addition4"].ToString();
                                    Label4.Visible = true;
                                    txtadd4.Visible = true;

                                    ChkIsEsi4.Visible = true;
                                    ChkIsPf4.Visible = true;
                                    ChkIsOt4.Visible = true;
                                }
                                if (dt1.Rows[0]["Addition5"].ToString().Length > 0)
                                {
                                    Label5.Text = dt1.Rows[0]["Addition5"].ToString();
                                    txtadd5.Visible = true;
                                    txtadd4.Visible = true;

                                    ChkIsEsi5.Visible = true;
                                    ChkIsPf5.Visible = true;
                                    ChkIsOt5.Visible = true;
                                }
                                if (dt1.Rows[0]["Addition6"].ToString().Length > 0)
                                {
                                    Label6.Text = dt1.Rows[0]["Addition6"].ToString();
                                    txtadd6.Visible = true;
                                    txtadd6.Visible = true;

                                    ChkIsEsi6.Visible = true;
                                    ChkIsPf6.Visible = true;
                                    ChkIsOt6.Visible = true;
                                }
                                if (dt1.Rows[0]["Addition7"].ToString().Length > 0)
                                {
                                    Label7.Text = dt1.Rows[0]["Addition7"].ToString();
                                    txtadd7.Visible = true;
                                    txtadd7.Visible = true;

                                    CHkIsEsi7.Visible = true;
                                    ChkIsPf7.Visible = true;
                                    ChkIsOt7.Visible = true;
                                }
                                if (dt1.Rows[0]["Addition8"].ToString().Length > 0)
                                {
                                    Label8.Text = dt1.Rows[0]["Addition8"].ToString();
                                    txtadd8.Visible = true;
                                    txtadd8.Visible = true;

                                    ChkIsEsi8.Visible = true;
                                    ChkIsPf8.Visible = true;
                                    ChkIsOt8.Visible = true;
                                }
                                if (dt1.Rows[0]["Addition9"].ToString().Length > 0)
                                {
                                    Label9.Text = dt1.Rows[0]["Addition9"].ToString();
                                    txtadd9.Visible = true;
                                    txtadd9.Visible = true;

                                    ChkIsEsi9.Visible = true;
                                    ChkIsPf9.Visible = true;
                                    ChkIsOt9.Visible = true;
                                }
                                if (dt1.Rows[0]["Addition10"].ToString().Length > 0)
                                {
                                    Label10.Text = dt1.Rows[0]["Addition10"].ToString();
                                    txtadd10.Visible = true;
                                    txtadd10.Visible = true;

                                    ChkIsEsi10.Visible = true;
                                    ChkIsPf10.Visible = true;
                                    ChkIsOt10.Visible = true;
                                }
                                if (dt1.Rows[0]["Ded1"].ToString().Length > 0)
                                {
                                    Label15.Text = dt1.Rows[0]["ded1"].ToString();
                                    Label15.Visible = true;
                                    txtded1.Visible = true;
                                }
                                if (dt1.Rows[0]["Ded2"].ToString().Length > 0)
                                {
                                    Label16.Text = dt1.Rows[0]["ded2"].ToString();
                                    Label16.Visible = true;
                                    txtded2.Visible = true;
                                }
                                if (dt1.Rows[0]["Ded3"].ToString().Length > 0)
                                {
                                    Label19.Text = dt1.Rows[0]["ded3"].ToString();
                                    Label19.Visible = true;
                                    txtded3.Visible = true;
                                }
                                if (dt1.Rows[0]["Ded4"].ToString().Length > 0)
                                {
                                    Label23.Text = dt1.Rows[0]["ded4"].ToString();
                                    Label23.Visible = true;
                                    txtded4.Visible = true;
                                }
                                if (dt1.Rows[0]["Ded5"].ToString().Length > 0)
                                {
                                    Label24.Text = dt1.Rows[0]["ded5"].ToString();
                                    Label24.Visible = true;
                                    txtded5.Visible = true;
                                }

                                if (dt1.Rows[0]["FDed1"].ToString().Length > 0)
                                {
                                    Label11.Text = dt1.Rows[0]["FDed1"].ToString();
                                    Label11.Visible = true;
                                    TxtFDed1.Visible = true;
                                }
                                if (dt1.Rows[0]["FDed2"].ToString().Length > 0)
                                {
                                    Label14.Text = dt1.Rows[0]["FDed2"].ToString();
                                    Label14.Visible = true;
                                    TxtFDed2.Visible = true;
                                }
                                if (dt1.Rows[0]["FDed3"].ToString().Length > 0)
                                {
                                    Label20.Text = dt1.Rows[0]["FDed3"].ToString();
                                    Label20.Visible = true;
                                    TxtFDed3.Visible = true;
                                }
                                if (dt1.Rows[0]["FDed4"].ToString().Length > 0)
                                {
                                    Label25.Text = dt1.Rows[0]["FDed4"].ToString();
                                    Label25.Visible = true;
                                    TxtFDed4.Visible = true;
                                }
                                if (dt1.Rows[0]["FDed5"].ToString().Length > 0)
                                {
                                    Label26.Text = dt1.Rows[0]["FDed5"].ToString();
                                    Label26.Visible = true;
                                    TxtFDed5.Visible = true;
                                }

                            }
                        }
                    }
                }
            }
            else
                Binddata();
        }

        /// <summary>
        /// Saves the setup. RowId 0 inserts for the employee chosen on this page. Any other RowId
        /// replaces that employee's setup. Marks status as 1 before anything else.
        /// </summary>
        protected void cmdsave_Click(object sender, EventArgs e)
        {
            status = 1;
            int r = 0;
            decimal rowid;
            // Defaults to day-wise when no radio button is checked. The checks run in order, so if
            // more than one is checked, the last one (hourly) wins.
            int isdayrate = 1;
            if (RdDaywise.Checked == true)
            {
                isdayrate = 1;
            }
            if (RdMonthly.Checked == true)
            {
                isdayrate = 2;
            }
            if (RdHrs.Checked == true)
            {
                isdayrate = 3;
            }

            // RowId 0 inserts a new setup for the employee picked on this page. Any other value
            // edits that employee and is used directly as the employee id.
            rowid = Convert.ToDecimal(Request.QueryString["RowId"].ToString());
            if (rowid == 0)
            {

                // Convert.ToDecimal throws FormatException on empty or non-numeric text, so every
                // amount box must hold a number. The save then fails before anything is written.
                // The argument order must match InsertMst_SalaryDetail exactly: ten additions,
                // five deductions, five fixed deductions, PF/ESI numbers, overtime flag, rate
                // basis, ten ESI/PF/OT triples, then the rates.
                r = TelreVo.BusinessObject.InsertMst_SalaryDetail(Convert.ToDecimal(empid),
                                                    Convert.ToDecimal(txtadd1.Text),
                                                    Convert.ToDecimal(txtadd2.Text),
                                                    Convert.ToDecimal(txtadd3.Text),
                                                    Convert.ToDecimal(txtadd4.Text),
                                                    Convert.ToDecimal(txtadd5.Text),
                                                    Convert.ToDecimal(txtadd6.Text),
                                                    Convert.ToDecimal(txtadd7.Text),
                                                    Convert.ToDecimal(txtadd8.Text),
                                                    Convert.ToDecimal(txtadd9.Text),
                                                    Convert.ToDecimal(txtadd10.Text),
                                                    Convert.ToDecimal(txtded1.Text),
                                                    Convert.ToDecimal(txtded2.Text),
                                                    Convert.ToDecimal(txtded3.Text),
                                                    Convert.ToDecimal(txtded4.Text),
                                                    Convert.ToDecimal(txtded5.Text),
                                                    Convert.ToDecimal(TxtFDed1.Text),
                                                    Convert.ToDecimal(TxtFDed2.Text),
                                                    Convert.ToDecimal(TxtFDed3.Text),
                                                    Convert.ToDecimal(TxtFDed4.Text),
                                                    Convert.ToDecimal(TxtFDed5.Text),
                                                    txtpfno.Text,
                                                    txtesino.Text,
                                                    Showot.Checked,
                                                    isdayrate,
                                                    ChkIsEsi1.Checked,
                                                     ChkIsPF1.Checked,
                                                     ChkIsOt1.Checked,

                                                      ChkIsEsi2.Checked,
                                                     ChkIsPf2.Checked,
                                                     ChkIsOt2.Checked,

                                                      ChkIsEsi3.Checked,
                                                     ChkIsPf3.Checked,
                                                     ChkIsOt3.Checked,

                                                      ChkIsEsi4.Checked,
                                                     ChkIsPf4.Checked,
                                                     ChkIsOt4.Checked,

                                                      ChkIsEsi5.Checked,
                                                     ChkIsPf5.Checked,
                                                     ChkIsOt5.Checked,

                                                      ChkIsEsi6.Checked,
                                                     ChkIsPf6.Checked,
                                                     ChkIsOt6.Checked,

                                                      CHkIsEsi7.Checked,
                                                     ChkIsPf7.Checked,
                                                     ChkIsOt7.Checked,

                                                      ChkIsEsi8.Checked,
                                                     ChkIsPf8.Checked,
                                                     ChkIsOt8.Checked,

                                                      ChkIsEsi9.Checked,
                                                     ChkIsPf9.Checked,
                                                     ChkIsOt9.Checked,

                                                      ChkIsEsi10.Checked,
                                                     ChkIsPf10.Checked,
                                                     ChkIsOt10.Checked, Decimal.Parse(txtpf.Text), Decimal.Parse(txtepf.Text), Decimal.Parse(txtppf.Text), Decimal.Parse(txtesi.Text), Decimal.Parse(txtotrate.Text), Decimal.Parse(txtTdsAmount.Text), Decimal.Parse(txtTdsper.Text));
                // Return codes seen here: 0 means inserted and triggers the follow-up UPDATE, 1
                // means the record already exists, and 9 means the query failed. Any other value
                // is treated as success.
                if(r==0)
                {
                    DataTable dtEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select isnull(max(id),0) as empid   from dbo.Mst_SalaryDetail");

                    // Stored as 1 or 0 because the value is concatenated straight into the SQL
                    // text.
                    int isSet = 0;
                    if (txtpflimitCheck.Checked == true)
                        isSet = 1;
                    else isSet = 0;

                    // Rate, tax and PF-limit columns are written again by a separate UPDATE after
                    // the insert. PfAmount and IsPfamount are only set here because the insert
                    // call takes no argument for them. ToSqlNumber turns a blank or non-numeric
                    // box into NULL instead of throwing. For example, "1800" gives 1800 and ""
                    // gives NULL.
                    Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Update  dbo.Mst_SalaryDetail Set  ISDayRate="+ isdayrate + ",OtRate=" + ToSqlNumber(txtotrate.Text) + ",PF=" + ToSqlNumber(txtpf.Text) + ",EPF=" + ToSqlNumber(txtepf.Text) + ",PPF=" + ToSqlNumber(txtppf.Text) + ",ESI=" +
                        ToSqlNumber(txtesi.Text) + ",TdsAmt=" + 
                        ToSqlNumber(this.txtTdsAmount.Text) + ",TdsPer=" + 
                        ToSqlNumber(this.txtTdsper.Text) + ",PfAmount=" + 
                        ToSqlNumber(txtpflimit.Text) + ",IsPfamount =" + 
                        isSet + 
                        " where Empid=" + Convert.ToDecimal(empid));
                }
                if (r == 1)
                {
                    string script1 = "<script> alert('Message: This Record Alaready Exist')</script>";
                    Page.RegisterStartupScript("vv", script1);
                    return;
                }

                else
                    if (r == 9)
                {
                    string script1 = "<script> alert('Message: Error In Executing Query')</script>";
                    Page.RegisterStartupScript("vv", script1);
                    return;
                }
                else
                {
                    string script = "<script> alert('Message: Your Record Successfully Saved')</script>";

                    Page.RegisterStartupScript("vv", script);
                    Response.Redirect("PaySetupList.aspx");
                    return;
                }

            }

            else
            {
                // Editing deletes every salary row for the employee and then inserts a new one, so
                // the new row replaces the old one. The amount boxes are parsed first, so a blank or
                // non-numeric box fails the save before the delete, as on insert. If the insert
                // returns 1 or 9, the delete has already run and the employee has no salary row.
                foreach (TextBox box in new[] { txtadd1, txtadd2, txtadd3, txtadd4, txtadd5, txtadd6, txtadd7, txtadd8, txtadd9, txtadd10, txtded1, txtded2, txtded3, txtded4, txtded5,
                                                TxtFDed1, TxtFDed2, TxtFDed3, TxtFDed4, TxtFDed5, txtpf, txtepf, txtppf, txtesi, txtotrate, txtTdsAmount, txtTdsper })
                    Convert.ToDecimal(box.Text);
                int i = Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Delete from dbo.Mst_SalaryDetail Where Empid=" + rowid);
                r = TelreVo.BusinessObject.InsertMst_SalaryDetail(rowid,
                                                   Convert.ToDecimal(txtadd1.Text),
                                                   Convert.ToDecimal(txtadd2.Text),
                                                   Convert.ToDecimal(txtadd3.Text),
                                                   Convert.ToDecimal(txtadd4.Text),
                                                   Convert.ToDecimal(txtadd5.Text),
                                                   Convert.ToDecimal(txtadd6.Text),
                                                   Convert.ToDecimal(txtadd7.Text),
                                                   Convert.ToDecimal(txtadd8.Text),
                                                   Convert.ToDecimal(txtadd9.Text),
                                                   Convert.ToDecimal(txtadd10.Text),
                                                   Convert.ToDecimal(txtded1.Text),
                                                   Convert.ToDecimal(txtded2.Text),
                                                    Convert.ToDecimal(txtded3.Text),
                                                    Convert.ToDecimal(txtded4.Text),
                                                    Convert.ToDecimal(txtded5.Text),
                                                    Convert.ToDecimal(TxtFDed1.Text),
                                                    Convert.ToDecimal(TxtFDed2.Text),
                                                    Convert.ToDecimal(TxtFDed3.Text),
                                                    Convert.ToDecimal(TxtFDed4.Text),
                                                    Convert.ToDecimal(TxtFDed5.Text),
                                                    txtpfno.Text,
                                                    txtesino.Text,
                                                    Showot.Checked,
                                                    isdayrate,
                                                    ChkIsEsi1.Checked,
                                                     ChkIsPF1.Checked,
                                                     ChkIsOt1.Checked,

                                                      ChkIsEsi2.Checked,
                                                     ChkIsPf2.Checked,
                                                     ChkIsOt2.Checked,

                                                      ChkIsEsi3.Checked,
                                                     ChkIsPf3.Checked,
                                                     ChkIsOt3.Checked,

                                                      ChkIsEsi4.Checked,
                                                     ChkIsPf4.Checked,
                                                     ChkIsOt4.Checked,

                                                      ChkIsEsi5.Checked,
                                                     ChkIsPf5.Checked,
                                                     ChkIsOt5.Checked,

                                                      ChkIsEsi6.Checked,
                                                     ChkIsPf6.Checked,
                                                     ChkIsOt6.Checked,

                                                      CHkIsEsi7.Checked,
                                                     ChkIsPf7.Checked,
                                                     ChkIsOt7.Checked,

                                                      ChkIsEsi8.Checked,
                                                     ChkIsPf8.Checked,
                                                     ChkIsOt8.Checked,

                                                      ChkIsEsi9.Checked,
                                                     ChkIsPf9.Checked,
                                                     ChkIsOt9.Checked,

                                                      ChkIsEsi10.Checked,
                                                     ChkIsPf10.Checked,
                                                     ChkIsOt10.Checked, Decimal.Parse(txtpf.Text), Decimal.Parse(txtepf.Text), Decimal.Parse(txtppf.Text), Decimal.Parse(txtesi.Text), Decimal.Parse(txtotrate.Text), Decimal.Parse(txtTdsAmount.Text), Decimal.Parse(txtTdsper.Text));
                // Same follow-up as the insert branch, keyed by the RowId employee instead of the
                // empid on this form.
                if (r == 0)
                {
                    DataTable dtEmp = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select isnull(max(id),0) as empid   from dbo.Mst_SalaryDetail");

                    int isSet = 0;
                    if (txtpflimitCheck.Checked == true)
                        isSet = 1;
                    else isSet = 0;
                    Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Update  dbo.Mst_SalaryDetail Set  ISDayRate=" + 
                        isdayrate + ",OtRate=" + 
                        ToSqlNumber(txtotrate.Text) + ",PF=" + 
                        ToSqlNumber(txtpf.Text) + ",EPF=" + 
                        ToSqlNumber(txtepf.Text) + ",PPF=" + 
                        ToSqlNumber(txtppf.Text) + ",ESI=" + 
                        ToSqlNumber(txtesi.Text) + ",TdsAmt=" + 
                        ToSqlNumber(this.txtTdsAmount.Text) + ",TdsPer=" + 
                        ToSqlNumber(this.txtTdsper.Text) + ",PfAmount=" + 
                        ToSqlNumber(txtpflimit.Text) + ",IsPfamount =" + 
                        isSet + 
                        " where Empid=" + rowid);
                }


                if (r == 1)
                {
                    string script1 = "<script> alert('Message: This Record Alaready Exist')</script>";
                    Page.RegisterStartupScript("vv", script1);
                    return;
                }

                else
                    if (r == 9)
                {
                    string script1 = "<script> alert('Message: Error In Executing Query')</script>";
                    Page.RegisterStartupScript("vv", script1);
                    return;
                }
                else
                {
                    string script = "<script> alert('Message: Your Record Successfully Saved')</script>";

                    Page.RegisterStartupScript("vv", script);
                    Response.Redirect("PaySetupList.aspx");

                }
            }



            // Both branches return or redirect before this line; a failed save (1 or 9) stays on
            // the page so that its alert shows.
            Response.Redirect("PaySetupList.aspx");
        }
        /// <summary>
        /// Lists the employees in the permitted branches who have no salary setup yet, so an
        /// employee disappears from the list once saved.
        /// </summary>
        public void Binddata()
        {
            string strbranch = "";
            // Session["Branch_per"] is pasted into an IN list, so it must be a comma-separated
            // list of numeric branch ids. For example, "2,5" gives in(2,5). Missing or empty
            // becomes "0", which matches only branch 0.
            if (Session["Branch_per"] != null)
            {
                strbranch = Session["Branch_per"].ToString();
                if (strbranch.Length == 0)
                    strbranch = "0";
            }
            else
            {
                Session["Branch_per"] = "0";
                strbranch = "0";
            }

            // Inner joins to department, designation and branch, so an employee missing any of
            // these is not listed. Style 103 gives dd/mm/yyyy dates.
            string Create_Query = "SELECT a.EmpId,[EmpName],[FatherName],[EmpCode],[Dept_Name],[Desig_Name],convert(char(10),[DateofJoin],103) as [DateofJoin],d.Branch_Name as Branch  FROM dbo.mst_employee a,dbo.mst_DEpartment b, dbo.mst_designation c,dbo.mst_branch d  where a.[DeptId]=b.[DeptId] and a.branchId=d.branchId and a.DesigId=c.DesigId and a.branchId in(" + strbranch + ")  and a.empid not in(select Empid from  Mst_SalaryDetail) Order by a.empname";
            DataTable dt = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), Create_Query);
            if (dt.Rows.Count > 0)
            {
                Grid1.DataSource = dt;
                Grid1.DataBind();
            }
            else
            {
                Grid1.DataSource = dt;
                Grid1.DataBind();
                // Keeps the header on an empty list, so Grid1_DataBound can still place its search
                // row under Grid1.HeaderRow.
                Grid1.ShowHeaderWhenEmpty = true;
                Grid1.EmptyDataText = "There is no record";
            }
        }

        /// <summary>
        /// Leaves without saving.
        /// </summary>
        protected void cmdcancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("PaySetupList.aspx");
        }

        /// <summary>
        /// Fills the form from the typed employee code, but only while this form's status is still
        /// 0. An unknown code leaves the form unchanged, with no message.
        /// </summary>
        protected void txtholidayname_TextChanged(object sender, EventArgs e)
        {
            DataTable dt1 = TelreVo.BusinessObject.Select_mst_employee_manualPunch(txtempcode.Text);
            if (status == 0)
                if (dt1.Rows.Count > 0)
                {
                    txtempname.Text = dt1.Rows[0]["empname"].ToString();
                    // Stores the id in the form's empid that the insert branch of
                    // cmdsave_Click saves under.
                    empid = Convert.ToDecimal(dt1.Rows[0]["Empid"].ToString());
                    txtdept.Text = dt1.Rows[0]["Dept_Name"].ToString();
                    txtfname.Text = dt1.Rows[0]["Fathername"].ToString();
                    int cost = Convert.ToInt32(dt1.Rows[0]["CompanyId"].ToString());
                    DataTable dt2 = TelreVo.BusinessObject.SelectMst_Company(cost);
                    if (dt2.Rows.Count > 0)
                    {
                        // A new setup from a typed code starts with the company's rates, replacing
                        // whatever was typed in these boxes.
                        txtpf.Text = dt2.Rows[0]["pf"].ToString();
                        txtepf.Text = dt2.Rows[0]["fpf"].ToString();
                        txtppf.Text = dt2.Rows[0]["ppf"].ToString();
                        txtesi.Text = dt2.Rows[0]["Esi"].ToString();
                        if (dt2.Rows[0]["Addition1"].ToString().Length > 0)
                        {
                            Label1.Text = dt2.Rows[0]["Addition1"].ToString();
                            Label1.Visible = true;
                            txtadd1.Visible = true;

                            ChkIsEsi1.Visible = true;
                            ChkIsPF1.Visible = true;
                            ChkIsOt1.Visible = true;

                        }
                        if (dt2.Rows[0]["Addition2"].ToString().Length > 0)
                        {
                            Label2.Text = dt2.Rows[0]["Addition2"].ToString();
                            Label2.Visible = true;
                            txtadd2.Visible = true;

                            ChkIsEsi2.Visible = true;
                            ChkIsPf2.Visible = true;
                            ChkIsOt2.Visible = true;
                        }
                        if (dt2.Rows[0]["Addition3"].ToString().Length > 0)
                        {
                            Label3.Text = dt2.Rows[0]["Addition3"].ToString();
                            Label3.Visible = true;
                            txtadd3.Visible = true;

                            ChkIsEsi3.Visible = true;
                            ChkIsPf3.Visible = true;
                            ChkIsOt3.Visible = true;

                        }
                        if (dt2.Rows[0]["Addition4"].ToString().Length > 0)
                        {
                            Label4.Text = dt2.Rows[0]["Addition4"].ToString();
                            Label4.Visible = true;
                            txtadd4.Visible = true;

                            ChkIsEsi4.Visible = true;
                            ChkIsPf4.Visible = true;
                            ChkIsOt4.Visible = true;
                        }
                        if (dt2.Rows[0]["Addition5"].ToString().Length > 0)
                        {
                            Label5.Text = dt2.Rows[0]["Addition5"].ToString();
                            txtadd5.Visible = true;
                            txtadd4.Visible = true;

                            ChkIsEsi5.Visible = true;
                            ChkIsPf5.Visible = true;
                            ChkIsOt5.Visible = true;
                        }
                        if (dt2.Rows[0]["Addition6"].ToString().Length > 0)
                        {
                            Label6.Text = dt2.Rows[0]["Addition6"].ToString();
                            txtadd6.Visible = true;
                            txtadd6.Visible = true;

                            ChkIsEsi6.Visible = true;
                            ChkIsPf6.Visible = true;
                            ChkIsOt6.Visible = true;
                        }
                        if (dt2.Rows[0]["Addition7"].ToString().Length > 0)
                        {
                            Label7.Text = dt2.Rows[0]["Addition7"].ToString();
                            txtadd7.Visible = true;
                            txtadd7.Visible = true;

                            CHkIsEsi7.Visible = true;
                            ChkIsPf7.Visible = true;
                            ChkIsOt7.Visible = true;
                        }
                        if (dt2.Rows[0]["Addition8"].ToString().Length > 0)
                        {
                            Label8.Text = dt2.Rows[0]["Addition8"].ToString();
                            txtadd8.Visible = true;
                            txtadd8.Visible = true;

                            ChkIsEsi8.Visible = true;
                            ChkIsPf8.Visible = true;
                            ChkIsOt8.Visible = true;
                        }
                        if (dt2.Rows[0]["Addition9"].ToString().Length > 0)
                        {
                            Label9.Text = dt2.Rows[0]["Addition9"].ToString();
                            txtadd9.Visible = true;
                            txtadd9.Visible = true;

                            ChkIsEsi9.Visible = true;
                            ChkIsPf9.Visible = true;
                            ChkIsOt9.Visible = true;
                        }
                        if (dt2.Rows[0]["Addition10"].ToString().Length > 0)
                        {
                            Label10.Text = dt2.Rows[0]["Addition10"].ToString();
                            txtadd10.Visible = true;
                            txtadd10.Visible = true;

                            ChkIsEsi10.Visible = true;
                            ChkIsPf10.Visible = true;
                            ChkIsOt10.Visible = true;
                        }
                        if (dt2.Rows[0]["Ded1"].ToString().Length > 0)
                        {
                            Label15.Text = dt2.Rows[0]["ded1"].ToString();
                            Label15.Visible = true;
                            txtded1.Visible = true;
                        }
                        if (dt2.Rows[0]["Ded2"].ToString().Length > 0)
                        {
                            Label16.Text = dt2.Rows[0]["ded2"].ToString();
                            Label16.Visible = true;
                            txtded2.Visible = true;
                        }
                        if (dt2.Rows[0]["Ded3"].ToString().Length > 0)
                        {
                            Label19.Text = dt2.Rows[0]["ded3"].ToString();
                            Label19.Visible = true;
                            txtded3.Visible = true;
                        }
                        if (dt2.Rows[0]["Ded4"].ToString().Length > 0)
                        {
                            Label23.Text = dt2.Rows[0]["ded4"].ToString();
                            Label23.Visible = true;
                            txtded4.Visible = true;
                        }
                        if (dt2.Rows[0]["Ded5"].ToString().Length > 0)
                        {
                            Label24.Text = dt2.Rows[0]["ded5"].ToString();
                            Label24.Visible = true;
                            txtded5.Visible = true;
                        }

                        if (dt2.Rows[0]["FDed1"].ToString().Length > 0)
                        {
                            Label11.Text = dt2.Rows[0]["FDed1"].ToString();
                            Label11.Visible = true;
                            TxtFDed1.Visible = true;
                        }
                        if (dt2.Rows[0]["FDed2"].ToString().Length > 0)
                        {
                            Label14.Text = dt2.Rows[0]["FDed2"].ToString();
                            Label14.Visible = true;
                            TxtFDed2.Visible = true;
                        }
                        if (dt2.Rows[0]["FDed3"].ToString().Length > 0)
                        {
                            Label20.Text = dt2.Rows[0]["FDed3"].ToString();
                            Label20.Visible = true;
                            TxtFDed3.Visible = true;
                        }
                        if (dt2.Rows[0]["FDed4"].ToString().Length > 0)
                        {
                            Label25.Text = dt2.Rows[0]["FDed4"].ToString();
                            Label25.Visible = true;
                            TxtFDed4.Visible = true;
                        }
                        if (dt2.Rows[0]["FDed5"].ToString().Length > 0)
                        {
                            Label26.Text = dt2.Rows[0]["FDed5"].ToString();
                            Label26.Visible = true;
                            TxtFDed5.Visible = true;
                        }
                    }
                }

        }
        protected void SearchEmployee_Click(object sender, EventArgs e)
        {

        }
        protected void txtitax_TextChanged(object sender, EventArgs e)
        {

        }
        protected void txtbasic_TextChanged(object sender, EventArgs e)
        {

        }
        protected void SearchEmployee_Click1(object sender, EventArgs e)
        {

        }
        protected void Search_Click(object sender, EventArgs e)
        {

        }

        protected void Grid1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid is re-queried on every page change, so the list always reflects setups
            // saved since the last view.
            Grid1.PageIndex = e.NewPageIndex;
            Binddata();
        }
        /// <summary>
        /// Selecting a grid row loads that employee into the form as a new setup and copies the
        /// company rates and pay-head captions.
        /// </summary>
        protected void Grid1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.ToString().Trim() == "empid")
            {
                // CommandArgument is the row index within the current grid page, so it indexes
                // Grid1.Rows, not the data source.
                int index = Convert.ToInt32(e.CommandArgument);
                GridViewRow s1 = Grid1.Rows[index];
                // The employee code must stay in the third column; reordering the grid columns
                // changes what is looked up. The cell text is HTML-encoded by the grid, so a code
                // containing characters such as '&' would reach the lookup in encoded form.
                string empcode = s1.Cells[2].Text.Trim();
                DataTable dt = TelreVo.BusinessObject.Select_mst_employee_manualPunch(empcode.Trim());
                // A code with no employee record shows an alert and leaves the form as it was.
                if (dt.Rows.Count <= 0)
                {

                    string script = "<script> alert('Message: No Record Found')</script>";
                    Page.RegisterStartupScript("vv", script);
                    return;
                }
                if (dt.Rows.Count > 0)
                {
                    txtempcode.Text = empcode.Trim();
                    txtempname.Text = dt.Rows[0]["empname"].ToString();
                    // Sets the form's empid that the insert branch saves under; RowId stays
                    // 0 for this path.
                    empid = Convert.ToDecimal(dt.Rows[0]["Empid"].ToString());
                    txtdept.Text = dt.Rows[0]["Dept_Name"].ToString();
                    txtfname.Text = dt.Rows[0]["Fathername"].ToString();
                    int cost = Convert.ToInt32(dt.Rows[0]["CompanyId"].ToString());
                    DataTable dt1 = TelreVo.BusinessObject.SelectMst_Company(cost);
                    if (dt1.Rows.Count > 0)
                    {
                        txtpf.Text = dt1.Rows[0]["pf"].ToString();
                        txtepf.Text = dt1.Rows[0]["fpf"].ToString();
                        txtppf.Text = dt1.Rows[0]["ppf"].ToString();
                        txtesi.Text = dt1.Rows[0]["Esi"].ToString();
                        if (dt1.Rows[0]["Addition1"].ToString().Length > 0)
                        {
                            Label1.Text = dt1.Rows[0]["Addition1"].ToString();
                            Label1.Visible = true;
                            txtadd1.Visible = true;

                            ChkIsEsi1.Visible = true;
                            ChkIsPF1.Visible = true;
                            ChkIsOt1.Visible = true;

                        }
                        if (dt1.Rows[0]["Addition2"].ToString().Length > 0)
                        {
                            Label2.Text = dt1.Rows[0]["Addition2"].ToString();
                            Label2.Visible = true;
                            txtadd2.Visible = true;

                            ChkIsEsi2.Visible = true;
                            ChkIsPf2.Visible = true;
                            ChkIsOt2.Visible = true;
                        }
                        if (dt1.Rows[0]["Addition3"].ToString().Length > 0)
                        {
                            Label3.Text = dt1.Rows[0]["Addition3"].ToString();
                            Label3.Visible = true;
                            txtadd3.Visible = true;

                            ChkIsEsi3.Visible = true;
                            ChkIsPf3.Visible = true;
                            ChkIsOt3.Visible = true;

                        }
                        if (dt1.Rows[0]["Addition4"].ToString().Length > 0)
                        {
                            Label4.Text = dt1.Rows[0]["Addition4"].ToString();
                            Label4.Visible = true;
                            txtadd4.Visible = true;

                            ChkIsEsi4.Visible = true;
                            ChkIsPf4.Visible = true;
                            ChkIsOt4.Visible = true;
                        }
                        if (dt1.Rows[0]["Addition5"].ToString().Length > 0)
                        {
                            Label5.Text = dt1.Rows[0]["Addition5"].ToString();
                            txtadd5.Visible = true;
                            txtadd4.Visible = true;

                            ChkIsEsi5.Visible = true;
                            ChkIsPf5.Visible = true;
                            ChkIsOt5.Visible = true;
                        }
                        if (dt1.Rows[0]["Addition6"].ToString().Length > 0)
                        {
                            Label6.Text = dt1.Rows[0]["Addition6"].ToString();
                            txtadd6.Visible = true;
                            txtadd6.Visible = true;

                            ChkIsEsi6.Visible = true;
                            ChkIsPf6.Visible = true;
                            ChkIsOt6.Visible = true;
                        }
                        if (dt1.Rows[0]["Addition7"].ToString().Length > 0)
                        {
                            Label7.Text = dt1.Rows[0]["Addition7"].ToString();
                            txtadd7.Visible = true;
                            txtadd7.Visible = true;

                            CHkIsEsi7.Visible = true;
                            ChkIsPf7.Visible = true;
                            ChkIsOt7.Visible = true;
                        }
                        if (dt1.Rows[0]["Addition8"].ToString().Length > 0)
                        {
                            Label8.Text = dt1.Rows[0]["Addition8"].ToString();
                            txtadd8.Visible = true;
                            txtadd8.Visible = true;

                            ChkIsEsi8.Visible = true;
                            ChkIsPf8.Visible = true;
                            ChkIsOt8.Visible = true;
                        }
                        if (dt1.Rows[0]["Addition9"].ToString().Length > 0)
                        {
                            Label9.Text = dt1.Rows[0]["Addition9"].ToString();
                            txtadd9.Visible = true;
                            txtadd9.Visible = true;

                            ChkIsEsi9.Visible = true;
                            ChkIsPf9.Visible = true;
                            ChkIsOt9.Visible = true;
                        }
                        if (dt1.Rows[0]["Addition10"].ToString().Length > 0)
                        {
                            Label10.Text = dt1.Rows[0]["Addition10"].ToString();
                            txtadd10.Visible = true;
                            txtadd10.Visible = true;

                            ChkIsEsi10.Visible = true;
                            ChkIsPf10.Visible = true;
                            ChkIsOt10.Visible = true;
                        }
                        if (dt1.Rows[0]["Ded1"].ToString().Length > 0)
                        {
                            Label15.Text = dt1.Rows[0]["ded1"].ToString();
                            Label15.Visible = true;
                            txtded1.Visible = true;
                        }
                        if (dt1.Rows[0]["Ded2"].ToString().Length > 0)
                        {
                            Label16.Text = dt1.Rows[0]["ded2"].ToString();
                            Label16.Visible = true;
                            txtded2.Visible = true;
                        }
                        if (dt1.Rows[0]["Ded3"].ToString().Length > 0)
                        {
                            Label19.Text = dt1.Rows[0]["ded3"].ToString();
                            Label19.Visible = true;
                            txtded3.Visible = true;
                        }
                        if (dt1.Rows[0]["Ded4"].ToString().Length > 0)
                        {
                            Label23.Text = dt1.Rows[0]["ded4"].ToString();
                            Label23.Visible = true;
                            txtded4.Visible = true;
                        }
                        if (dt1.Rows[0]["Ded5"].ToString().Length > 0)
                        {
                            Label24.Text = dt1.Rows[0]["ded5"].ToString();
                            Label24.Visible = true;
                            txtded5.Visible = true;
                        }

                        if (dt1.Rows[0]["FDed1"].ToString().Length > 0)
                        {
                            Label11.Text = dt1.Rows[0]["FDed1"].ToString();
                            Label11.Visible = true;
                            TxtFDed1.Visible = true;
                        }
                        if (dt1.Rows[0]["FDed2"].ToString().Length > 0)
                        {
                            Label14.Text = dt1.Rows[0]["FDed2"].ToString();
                            Label14.Visible = true;
                            TxtFDed2.Visible = true;
                        }
                        if (dt1.Rows[0]["FDed3"].ToString().Length > 0)
                        {
                            Label20.Text = dt1.Rows[0]["FDed3"].ToString();
                            Label20.Visible = true;
                            TxtFDed3.Visible = true;
                        }
                        if (dt1.Rows[0]["FDed4"].ToString().Length > 0)
                        {
                            Label25.Text = dt1.Rows[0]["FDed4"].ToString();
                            Label25.Visible = true;
                            TxtFDed4.Visible = true;
                        }
                        if (dt1.Rows[0]["FDed5"].ToString().Length > 0)
                        {
                            Label26.Text = dt1.Rows[0]["FDed5"].ToString();
                            Label26.Visible = true;
                            TxtFDed5.Visible = true;
                        }
                    }

                }

            }
        }
        protected void Rsemployee_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void RdEmpid_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void RdDepartment_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void txtempname_TextChanged(object sender, EventArgs e)
        {

        }
        protected void txtpf_TextChanged(object sender, EventArgs e)
        {

        }
        protected void Showot_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void RdDaywise_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void RdMonthly_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected void RdHrs_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void TextBox1_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Adds a second header row of search boxes under the column headers on every bind,
        /// including paging.
        /// </summary>
        protected void Grid1_DataBound(object sender, EventArgs e)
        {

            // Any failure here, such as Grid1.HeaderRow being null when no header was rendered,
            // leaves the grid without the search row and raises no error.
            try
            {
                GridViewRow row = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
                for (int i = 0; i < Grid1.Columns.Count; i++)
                {
                    TableHeaderCell cell = new TableHeaderCell();
                    TextBox txtSearch = new TextBox();
                    Label lblSearch = new Label();
                    // Column 0 gets an empty label to keep the column aligned. Columns 1 to 6 get
                    // a text box. Any column past 6 gets no cell, so the search row is shorter
                    // than the header.
                    if (i == 0)
                    {
                        lblSearch.Attributes["placeholder"] = "";
                        lblSearch.Width = 70;
                        lblSearch.CssClass = "search_textbox";
                        cell.Controls.Add(lblSearch);
                        row.Controls.Add(cell);
                    }
                   else if (i == 1 || i == 2 || i == 3 || i == 4 || i == 5 || i == 6)
                    {
                        txtSearch.Attributes["placeholder"] = "";
                        txtSearch.Width = 140;
                        txtSearch.Height = 24;
                        txtSearch.CssClass = "search_textbox";
                        cell.Controls.Add(txtSearch);
                        row.Controls.Add(cell);
                    }
                }
                // Index 1 is the slot right after the header row in the grid's inner table. Adding
                // at 0 would place the search row above the titles.
                Grid1.HeaderRow.Parent.Controls.AddAt(1, row);
            }
            catch (Exception ex)
            {

            }
        }
    }
