/*
 * Shows and saves one company's master record. On first load, Page_Load checks session access,
 * sets the layout classes, fills the labels from a language XML file, fills the user checklist,
 * and loads the company chosen by the RowId query value into the text boxes. cmdsave_Click checks
 * and defaults the input, then inserts when RowId is 0 or updates that row otherwise. It reports
 * the result code with a browser alert. On an insert it also appends the new company id to the
 * users' company_per list and refreshes Session["Company_per"]. cmdcancel_Click returns to
 * CompanyList.aspx without saving.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Company : System.Web.UI.Page
{
    /// <summary>
    /// Runs on every request, but all of its work is inside the first-load branch, so postbacks do
    /// nothing here.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Disables caching so the browser asks for the page again instead of showing a stored
        // copy, for example when the user goes back after their session ends.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // The controls are filled only on the first request. On a postback, view state keeps the
        // user's edits, and reloading from the database here would overwrite them before
        // cmdsave_Click reads them.
        if (!IsPostBack)
        {
            // A missing "fullaccess" session value makes ToString throw, and the catch sends the
            // user to Default.aspx. That redirect ends the response, so nothing below runs for
            // that request.
            try
            {
                // Only the exact value "1", after trimming, shows Panel1. Any other value, such as
                // "0" or "", hides it.
                if (Session["fullaccess"].ToString().Trim() == "1")
                {
                    Panel1.Visible = true;
                }
                else
                {
                    Panel1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Response.Redirect("Default.aspx");
            }
            // A menu type of "H" gives the wrapper a full-width container-fluid class; any other
            // value gives the fixed-width container. The card header class is the same in both
            // branches.
            if (Database.menutype == "H")
            {

                abcs.Attributes.Add("class", "container-fluid");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");

            }
            else
            {
                abcs.Attributes.Add("class", "container");
                cardheadergreen.Attributes.Add("class", "card-header card-header-warning card-header-green");
            }
            // With no language in the session, the labels keep the text set in the page markup.
            if (Session["language"] != null)
            {
                // The session value names the file. For example, "en" loads ~/App_Data/en.xml.
                string stmpl = Session["language"].ToString().Trim();
                System.Xml.XmlTextReader XmlTextReader1 = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + stmpl + ".xml"));
                // A null resolver stops the reader from fetching external DTDs or entities that
                // the XML refers to.
                XmlTextReader1.XmlResolver = null;
                System.Data.DataSet dt = new System.Data.DataSet();
                // ReadXml turns the file's repeated elements into DataTables. The row of the
                // "Company" table holds one column per label, named after that label.
                dt.ReadXml(XmlTextReader1);
                XmlTextReader1.Close();
                // An XML file that yields no tables leaves every label at its markup default.
                if (dt.Tables.Count != 0)
                {
                    // Each label takes the column with its own name from the first row of the
                    // "Company" table, so the XML must have a column for every name used below.
                    lblCompanyDetails.Text = dt.Tables["Company"].Rows[0]["lblCompanyDetails"].ToString();
                    lblCompanyName.Text = dt.Tables["Company"].Rows[0]["lblCompanyName"].ToString();
                    lblDescription.Text = dt.Tables["Company"].Rows[0]["lblDescription"].ToString();

                    lblAddress.Text = dt.Tables["Company"].Rows[0]["lblAddress"].ToString();
                    lblAdvancedCompanyDetails.Text = dt.Tables["Company"].Rows[0]["lblAdvancedCompanyDetails"].ToString();
                    lblPhoneNo.Text = dt.Tables["Company"].Rows[0]["lblPhoneNo"].ToString();
                    lblEmailId.Text = dt.Tables["Company"].Rows[0]["lblEmailId"].ToString();
                    lblVATNo.Text = dt.Tables["Company"].Rows[0]["lblVATNo"].ToString();
                    lblPFNo.Text = dt.Tables["Company"].Rows[0]["lblPFNo"].ToString();
                    lblTaxNo.Text = dt.Tables["Company"].Rows[0]["lblTaxNo"].ToString();
                    lblTinNo.Text = dt.Tables["Company"].Rows[0]["lblTinNo"].ToString();
                    lblRegistrationNo.Text = dt.Tables["Company"].Rows[0]["lblRegistrationNo"].ToString();
                    lblESINo.Text = dt.Tables["Company"].Rows[0]["lblESINo"].ToString();
                    lblPanCardNo.Text = dt.Tables["Company"].Rows[0]["lblPanCardNo"].ToString();
                    lblPF.Text = dt.Tables["Company"].Rows[0]["lblPF"].ToString();
                    lblEPF.Text = dt.Tables["Company"].Rows[0]["lblEPF"].ToString();
                    lblPPF.Text = dt.Tables["Company"].Rows[0]["lblPPF"].ToString();
                    lblESI.Text = dt.Tables["Company"].Rows[0]["lblESI"].ToString();

                    // These three groups set the captions of the addition heads, the fixed
                    // deduction heads and the user-defined deduction heads. Their text boxes are
                    // filled later from the company row.
                    lblDefineAdditionHeads.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeads"].ToString();
                    lblDefineAdditionHeadsHead1.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead1"].ToString();
                    lblDefineAdditionHeadsHead2.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead2"].ToString();
                    lblDefineAdditionHeadsHead3.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead3"].ToString();
                    lblDefineAdditionHeadsHead4.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead4"].ToString();
                    lblDefineAdditionHeadsHead5.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead5"].ToString();
                    lblDefineAdditionHeadsHead6.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead6"].ToString();
                    lblDefineAdditionHeadsHead7.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead7"].ToString();
                    lblDefineAdditionHeadsHead8Fix.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead8Fix"].ToString();
                    lblDefineAdditionHeadsHead9Fix.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead9Fix"].ToString();
                    lblDefineAdditionHeadsHead10Fix.Text = dt.Tables["Company"].Rows[0]["lblDefineAdditionHeadsHead10Fix"].ToString();

                    lblFixedDeductionHeads.Text = dt.Tables["Company"].Rows[0]["lblFixedDeductionHeads"].ToString();
                    lblFixedDeductionHeadsHead1.Text = dt.Tables["Company"].Rows[0]["lblFixedDeductionHeadsHead1"].ToString();
                    lblFixedDeductionHeadsHead2.Text = dt.Tables["Company"].Rows[0]["lblFixedDeductionHeadsHead2"].ToString();
                    lblFixedDeductionHeadsHead3.Text = dt.Tables["Company"].Rows[0]["lblFixedDeductionHeadsHead3"].ToString();
                    lblFixedDeductionHeadsHead4.Text = dt.Tables["Company"].Rows[0]["lblFixedDeductionHeadsHead4"].ToString();
                    lblFixedDeductionHeadsHead5.Text = dt.Tables["Company"].Rows[0]["lblFixedDeductionHeadsHead5"].ToString();

                    lblDefineDeductionHeads.Text = dt.Tables["Company"].Rows[0]["lblDefineDeductionHeads"].ToString();
                    lblDefineDeductionHeadsHead1.Text = dt.Tables["Company"].Rows[0]["lblDefineDeductionHeadsHead1"].ToString();
                    lblDefineDeductionHeadsHead2.Text = dt.Tables["Company"].Rows[0]["lblDefineDeductionHeadsHead2"].ToString();
                    lblDefineDeductionHeadsHead3.Text = dt.Tables["Company"].Rows[0]["lblDefineDeductionHeadsHead3"].ToString();
                    lblDefineDeductionHeadsHead4.Text = dt.Tables["Company"].Rows[0]["lblDefineDeductionHeadsHead4"].ToString();
                    lblDefineDeductionHeadsHead5.Text = dt.Tables["Company"].Rows[0]["lblDefineDeductionHeadsHead5"].ToString();
                    // The button captions come from the same language row as the labels.
                    cmdsave.Text = dt.Tables["Company"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = dt.Tables["Company"].Rows[0]["cmdcancel"].ToString();
                }
            }
            // A request without a logged-in user id is sent to Default.aspx. The return stops the
            // rest of the load if the redirect does not end the response.
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            // Lists every user by user_name. Because no value field is set, each item's value is
            // the same as its text. When there are no users, the checklist is left unbound.
            DataTable tblDataDept = TelreVo.BusinessObject.SelectMst_UserAll();
            if (tblDataDept.Rows.Count > 0)
            {
                chkuser.DataSource = tblDataDept;
                chkuser.DataTextField = "user_name";
                chkuser.DataBind();
            }
            // RowId picks the company to edit. cmdsave_Click treats 0 as a new company.
            int Row_Id = Convert.ToInt32(Request.QueryString["RowId"].ToString());

            // Fills the form only when a matching company row comes back. With no row, the text
            // boxes keep their markup values.
            DataTable tblData = TelreVo.BusinessObject.SelectMst_Company(Row_Id);
            if (tblData.Rows.Count > 0)
            {

                // Each text box shows one column of the company row. The names here must match the
                // columns returned by SelectMst_Company.
                txtComname.Text = tblData.Rows[0]["CompanyName"].ToString();
                txtComDesc.Text = tblData.Rows[0]["Description"].ToString();
                txtComaddress.Text = tblData.Rows[0]["Address"].ToString();
                txtComPhone.Text = tblData.Rows[0]["PhoneNo"].ToString();
                txtComEmail.Text = tblData.Rows[0]["EmailId"].ToString();
                txtComvat.Text = tblData.Rows[0]["Vat_No"].ToString();
                txtComPf.Text = tblData.Rows[0]["Pf_No"].ToString();
                txtComtan.Text = tblData.Rows[0]["Tan_No"].ToString();
                txtEmpDesignId.Text = tblData.Rows[0]["Reg_No"].ToString();
                txtComReg.Text = tblData.Rows[0]["Reg_No"].ToString();
                txtComEsi.Text = tblData.Rows[0]["Esi_No"].ToString();
                txtComPancard.Text = tblData.Rows[0]["Pan_No"].ToString();

                // Pf, ESI, Fpf and PPF hold the decimal rates that cmdsave_Click parses back with
                // Decimal.Parse.
                txtpf.Text = tblData.Rows[0]["Pf"].ToString();
                txtesi.Text = tblData.Rows[0]["ESI"].ToString();
                txtfpf.Text = tblData.Rows[0]["Fpf"].ToString();
                // Addition1 to Addition10 and Ded1 to Ded5 are the names of the pay heads. Their
                // order matches the argument order of the insert and update calls.
                txtadd1.Text = tblData.Rows[0]["Addition1"].ToString();
                txtadd2.Text = tblData.Rows[0]["Addition2"].ToString();
                txtadd3.Text = tblData.Rows[0]["Addition3"].ToString();
                txtadd4.Text = tblData.Rows[0]["Addition4"].ToString();
                txtadd5.Text = tblData.Rows[0]["Addition5"].ToString();
                txtadd6.Text = tblData.Rows[0]["Addition6"].ToString();
                txtadd7.Text = tblData.Rows[0]["Addition7"].ToString();
                txtadd8.Text = tblData.Rows[0]["Addition8"].ToString();
                txtadd9.Text = tblData.Rows[0]["Addition9"].ToString();
                txtadd10.Text = tblData.Rows[0]["Addition10"].ToString();
                txtsub1.Text = tblData.Rows[0]["Ded1"].ToString();
                txtsub2.Text = tblData.Rows[0]["Ded2"].ToString();
                txtsub3.Text = tblData.Rows[0]["Ded3"].ToString();
                txtsub4.Text = tblData.Rows[0]["Ded4"].ToString();
                txtsub5.Text = tblData.Rows[0]["Ded5"].ToString();
                txtFDed5.Text = "Loan/Advance";
                txtFDed1.Text = tblData.Rows[0]["FDed1"].ToString();
                txtFDed2.Text = tblData.Rows[0]["FDed2"].ToString();
                txtFDed3.Text = tblData.Rows[0]["FDed3"].ToString();
                txtFDed4.Text = tblData.Rows[0]["FDed4"].ToString();
                txtFDed5.Text = tblData.Rows[0]["FDed5"].ToString();
                txtFDed5.Text = "Loan/Advance";
                txtppf.Text = tblData.Rows[0]["PPF"].ToString();

            }
            System.Data.DataTable tbl = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select  Showpayroll from Dbo.Mst_CorpPolicy");
            if (tbl.Rows.Count > 0)
            {
                bool stmp_ShowPayRoll = tbl.Rows[0][0].ToString() == "True" ? true : false;
            }
        }
    }
    /// <summary>
    /// Saves the form, inserting or updating depending on RowId, and reports the outcome with an
    /// alert registered under the key "vv".
    /// </summary>
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // The save goes ahead if at least one of name, phone or email is filled in. For example,
        // an empty name with phone "123" still saves. If all three are empty, the user only gets
        // the "check your input" alert.
        if(txtComname.Text.Length > 0 || txtComPhone.Text.Length > 0 || txtComEmail.Text.Length > 0)
        { 
        // Blank rate boxes become "0" so that Decimal.Parse does not throw on an empty string.
        // Non-numeric text still throws, and the catch blocks below handle it.
        if (txtpf.Text.Length == 0)
        {
            txtpf.Text = "0";
        }
        if (txtfpf.Text.Length == 0)
        {
            txtfpf.Text = "0";
        }
        if (txtesi.Text.Length == 0)
        {
            txtesi.Text = "0";
        }
        int Success = 0;
        // The RowId from the query string is read again on the postback. 0 means insert; any other
        // value is the id of the row to update.
        int RowId = Convert.ToInt32(Request.QueryString["RowId"].ToString());
        if (RowId == 0)
        {
            try
            {
                // A blank PPF becomes "0.0" before parsing. The update branch below does the same.
                if (txtppf.Text.Length <= 0)
                {
                    txtppf.Text = "0.0";
                }
                // Reads the highest companyId before the insert, and isnull turns an empty table
                // into 0. A result of "0" therefore means no company existed before this save.
                System.Data.DataTable tbl = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select isnull(Max(companyId),0)as companyId from dbo.mst_company");
                // The returned code is checked after both branches: 1 and 9 are shown as failures,
                // and any other value counts as saved.
                Success = TelreVo.BusinessObject.InsertMst_Company(txtComname.Text.Trim(),
                    txtComDesc.Text, txtComaddress.Text.Trim(), txtComPhone.Text, txtComEmail.Text,
                    txtComvat.Text, txtComPf.Text, txtComtan.Text, txtComReg.Text,
                    txtComEsi.Text, txtComPancard.Text, Decimal.Parse(txtpf.Text), Decimal.Parse(txtfpf.Text),
                     Decimal.Parse(txtesi.Text), txtadd1.Text, txtadd2.Text, txtadd3.Text, txtadd4.Text, txtadd5.Text, txtadd6.Text, txtadd7.Text,
                    txtadd8.Text, txtadd9.Text, txtadd10.Text, txtsub1.Text, txtsub2.Text, txtsub3.Text, txtsub4.Text, txtsub5.Text, txtFDed1.Text,
                    txtFDed2.Text, txtFDed3.Text, txtFDed4.Text,  txtFDed5.Text, Decimal.Parse(txtppf.Text));
                if (tbl.Rows.Count > 0)
                {
                    if (tbl.Rows[0]["companyId"].ToString() == "0")
                    {
                        // Appends the highest companyId, which is the company just inserted, to
                        // company_per for the users whose Parent_user_id is 1. For example, "1,2"
                        // becomes "1,2,3" when the new id is 3.
                        string stmp = "Update dbo.mst_user set company_per=company_per+','+convert(varchar(10),(select Max(companyId) from dbo.mst_company)) where Parent_user_id=1";
                        Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), stmp);
                    }
                    else
                    {
                        string Puserid = Session["uid"].ToString();
                        string stmp = "Update dbo.mst_user set company_per=company_per+','+convert(varchar(10),(select Max(companyId) from dbo.mst_company)) where Parent_user_id=1";
                        Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), stmp);
                    }

                    // Reloads the current user's row so that Session["Company_per"] includes the
                    // new company without a fresh login.
                    System.Data.DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select * from dbo.mst_user where user_Id=" + Session["uid"].ToString());
                    if (dt1.Rows.Count > 0)
                    {
                        Session["Company_per"] = dt1.Rows[0]["Company_per"].ToString();

                    }
                }
            }
            catch (Exception ex)
            {
                string sScriptFs = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", sScriptFs);
                return;
            }
        }
        else
        {
            try
            {
               
                if (txtppf.Text.Length <= 0)
                {
                    txtppf.Text = "0.0";
                }
                // The update passes the same fields as the insert, in the same order, followed by
                // RowId to pick the row and then the PPF rate.
                Success = TelreVo.BusinessObject.UpdateMst_Company(txtComname.Text,
                    txtComDesc.Text, txtComaddress.Text, txtComPhone.Text, txtComEmail.Text,
                   txtComvat.Text, txtComPf.Text, txtComtan.Text, txtComReg.Text,
                   txtComEsi.Text, txtComPancard.Text, decimal.Parse(txtpf.Text), decimal.Parse(txtfpf.Text),
                   decimal.Parse(txtesi.Text), txtadd1.Text, txtadd2.Text, txtadd3.Text, txtadd4.Text, 
                    txtadd5.Text, txtadd6.Text, txtadd7.Text, txtadd8.Text, txtadd9.Text, txtadd10.Text,
                    txtsub1.Text, txtsub2.Text, txtsub3.Text, txtsub4.Text, txtsub5.Text, txtFDed1.Text ,txtFDed2.Text, txtFDed3.Text, txtFDed4.Text, txtFDed5.Text,
                    RowId, Decimal.Parse(txtppf.Text));
              
            }
            catch (Exception ex)
            {
                string sScriptFs = "<script> alert('Message: Please check your input')</script>";
                this.Page.RegisterStartupScript("vv", sScriptFs);
                return;
            }
        }
        // Code 1 means a duplicate record; focus goes back to the company name so the user can
        // change it.
        if (Success == 1)
        {
            string sScript = "<script> alert('Message: This Record Alaready Exist')</script>";
            this.Page.RegisterStartupScript("vv", sScript);
            txtComname.Focus();
            return;
        }
        else if (Success == 9)
        {
            string sScript = "<script> alert('Message: Error In Executing Query')</script>";
            this.Page.RegisterStartupScript("vv", sScript);
            txtComEmail.Focus();
            return;
        }
        else
        {
            string success = "<script> alert('Message: Your Record Successfully Saved')</script>";
            this.Page.RegisterStartupScript("vv", success);
            Response.Redirect("CompanyList.aspx");
            return;
        }
    }
    else
    {
        string sScriptFs = "<script> alert('Message: Please check your input')</script>";
        this.Page.RegisterStartupScript("vv", sScriptFs);
    }
}

/// <summary>
/// Leaves the page without saving; the form's edits are discarded.
/// </summary>
protected void cmdcancel_Click(object sender, EventArgs e)
{
    Response.Redirect("CompanyList.aspx");
}
}
