/*
 * Shows a payment summary for the account named in Session["DbName"], taking the base amount and
 * user count from session and adding a tax percentage. Page_Load builds the summary on first load
 * when an account is in session; otherwise it shows a login box, and txtloginname_TextChanged
 * checks the name, stores it and runs the same calculation. txtdiscountCode_TextChanged recomputes
 * the amount from Label2, which carries the pre-tax amount between postbacks. btnpayment_Click
 * passes the displayed total on to MakePayment.aspx, and LinkButton1_Click clears the session and
 * returns to default.aspx.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
// New Libraries
using System.Configuration;
using System.Security.Cryptography;
/// <summary>
/// For Dalrevo Payment
/// </summary>

public partial class DalrevoPayment : System.Web.UI.Page
{
    public string action1 = string.Empty;
    public string hash1 = string.Empty;
    public string txnid1 = string.Empty;
    /// <summary>
    /// amount and totalamount are instance fields, so they start at 0 on every request; handlers
    /// rebuild them from session or from Label2 rather than relying on earlier values.
    /// </summary>
    public decimal amount = 0;
    public decimal totalamount = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // These contact labels come from connectionStrings entries named email1, Phoneno and
        // CompanyName; a missing entry makes the indexer return null, and .ConnectionString then
        // throws.
        lblemail.Text = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
        lblphoneno.Text    =ConfigurationManager.ConnectionStrings["Phoneno"].ConnectionString;
        lblbrand.Text = ConfigurationManager.ConnectionStrings["CompanyName"].ConnectionString;
        int i = 0;
        // Runs on every request, postbacks included, so the colour class from Database.colorcss is
        // applied on each one.
        main131.Attributes.Add("class", Database.colorcss);
        if (!IsPostBack)
        {
            // Random.Next gives a non-negative int; txtcode1 keeps it across postbacks, and typing
            // the same value into the discount box later counts as a code.
            double Randomnumber; System.Random RANDOM = new System.Random(); Randomnumber = RANDOM.Next(); txtcode1.Text = Randomnumber.ToString();
            // Without an account in session, the page stops here with payment disabled and the
            // login box shown; txtloginname_TextChanged takes over from there.
            if (Session["DbName"] == null) {
                Label1.Text = "you are not Login an Account Please Login First";
                txtloginname.Focus();
                btnpayment.Enabled = false;
                txtloginname.Visible = true;
                return;
            }
            else {}
            // If Tranid is absent, no amount is computed and the labels keep their markup values.
            if (Request.QueryString["Tranid"] != null)
            {
                Session["Tranid"] = Request.QueryString["Tranid"].ToString();
                // ProductID is read with ToString, so it must be present whenever Tranid is.
                Session["ProductID"] = Request.QueryString["ProductID"].ToString();
                Label5.Text = Request.QueryString["ProductID"].ToString();
                btnpayment.Enabled = true;
                lblAccountName.Text = Session["DbName"].ToString();
                // int.Parse throws on a non-numeric Tranid; values 1 to 7 all run the same branch,
                // and any other number leaves amount at 0, giving a total of 0.
                i = int.Parse(Request.QueryString["Tranid"].ToString());
                if (i == 1)
                {
                    // LblAmountValue and LblUsercountt must already be in session; a null entry
                    // throws here.
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    // Tax is a percentage of amount: with amount 1000 and Database.tax 10, the
                    // shown tax is 100.
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 2)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 3)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 4)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 5)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 6)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 7)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                // Total is amount plus its tax, so 1000 at 10 percent gives 1100, which is also
                // stored in Session["amtwithtax"].
                totalamount = amount + ((amount * Database.tax) / 100);
                Session["amtwithtax"] = totalamount.ToString();
                // lblpaidamount holds the figure that btnpayment_Click later sends on.
                lblpaidamount.Text = (amount + ((amount * Database.tax) / 100)).ToString();
                // This replaces the branch's pre-tax message with the taxed total.
                Label1.Text = totalamount.ToString() + "   payment of  " + Session["DbName"].ToString() + " Account  made  ";
                // Label2 keeps the pre-tax amount, because the discount handler runs on a postback
                // where the amount field is 0 again.
                Label2.Text = amount.ToString();
            }

        }
    }
    protected void btnpayment_Click(object sender, EventArgs e)
    {
        // Whatever lblpaidamount shows at click time becomes Session["Amount"], including any
        // discount applied before.
        Session["Amount"] = lblpaidamount.Text.Trim();
        Response.Redirect("MakePayment.aspx");
        
       
    }
    protected void txtdiscountCode_TextChanged(object sender, EventArgs e)
    {
        // Looks up an unused (Status=0) coupon by code. dif1 is the coupon's lifetime in minutes,
        // from CreateTime to Endtime, and dif2 is the number of minutes elapsed since CreateTime;
        // quotes are doubled to keep the text inside the SQL literal.
        DataTable dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, "select id, Type1, DATEDIFF(MINUTE, CreateTime, Endtime) as dif1,DATEDIFF(MINUTE, CreateTime, getdate()) as dif2 from  couponcode  where Couponcode='" + txtdiscountCode.Text.Trim().Replace("'", "''") + "'  And Status=0");
        if (dt.Rows.Count > 0)
        {
            int value = int.Parse(dt.Rows[0]["dif1"].ToString());
            int value2 = int.Parse(dt.Rows[0]["dif2"].ToString());
            // The coupon applies only while the elapsed minutes do not exceed its lifetime; an
            // expired match changes nothing.
            if (value2 <= value)
            {
                amount = decimal.Parse(Label2.Text.Trim());
                decimal discountamount = 0;
                decimal finalamount = 0;
                // discountamount is a divisor, not a percentage: Dealer removes 1/30 of the
                // amount, Distributor 1/40 and the random code 1/5. For example, 1200 with Dealer
                // loses 40 and becomes 1160.
                if (dt.Rows[0]["Type1"].ToString().Trim() == "Dealer")
                {
                    discountamount = 30;
                }
                else if (dt.Rows[0]["Type1"].ToString().Trim() == "Distributor")
                {
                    discountamount = 40;
                }
                // For Securecode
                else if (txtcode1.Text.Trim() == txtdiscountCode.Text.Trim())
                {
                    discountamount = 5;
                }

                // A divisor of 0 means no discount and also avoids division by zero.
                finalamount = discountamount == 0 ? 0 : amount / (discountamount);
                // Because Label2 is rewritten below, each further firing of this handler divides
                // the already reduced amount again.
                amount = amount - finalamount;
                totalamount = amount + (amount * Database.tax) / 100;
                lblpaidamount.Text = (amount + (amount * Database.tax) / 100).ToString();
                Label1.Text = totalamount.ToString() + "   payment of  " + Session["DbName"].ToString() + " Account  ";
                Label2.Text = amount.ToString();
                lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
            }
        }
        // Not Available COde
        else
        {
            // With no matching coupon row, only the random code from txtcode1 counts: for 1000, it
            // takes off 200, leaving 800.
            amount = decimal.Parse(Label2.Text.Trim());
            decimal discountamount = 0;
            decimal finalamount = 0;
            if (txtcode1.Text.Trim() == txtdiscountCode.Text.Trim())
            {
                discountamount = 5;
            }
            else
            {
                discountamount = 0;
            }
            // Same divisor rule as above; if the code does not match, the amount stays the same
            // but the labels are still rewritten.
            finalamount = discountamount == 0 ? 0 : amount / (discountamount);
            amount = amount - finalamount;
            totalamount = amount + (amount * Database.tax) / 100;
            lblpaidamount.Text = (amount + (amount * Database.tax) / 100).ToString();
            Label1.Text = totalamount.ToString() + "  payment of  " + Session["DbName"].ToString() + " Account  made by Selmelio";
            Label2.Text = amount.ToString();
            lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
        }
}
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // Clearing the session removes DbName and the amount values, so this page will show the
        // login prompt again on the next visit.
        Session.Clear();
        Response.Redirect("default.aspx");
    }
    protected void txtloginname_TextChanged(object sender, EventArgs e)
    {
       
        // An empty name is ignored and changes nothing.
        if (txtloginname.Text.Trim() != "")
        {
            // The name is accepted only if it matches a Domain in User_Info; quotes are doubled as
            // in the coupon query.
            DataTable dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, "Select Domain  from User_Info where  Domain='" + txtloginname.Text.Trim().Replace("'", "''") + "'");
            if (dt.Rows.Count == 0)
            {
                string str2;
                str2 = "<script> alert('Message:  This Corporate Id Not Exist Please try Another !')</script>";
                // Shows a browser alert through a startup script registered under the key "vv",
                // and leaves the session unchanged.
                Page.RegisterStartupScript("vv", str2.ToString());                
                return;
            }
            // Storing the name here lets later requests get past the login check in Page_Load.
            Session["DbName"] = txtloginname.Text.Trim().ToString();
            // The ProductID query string must be present, or ToString throws.
            Session["ProductID"] = Request.QueryString["ProductID"].ToString();
            Label5.Text = Request.QueryString["ProductID"].ToString();
            btnpayment.Enabled = true;
            txtloginname.Visible= false;
            int i = 0;

            // A new random code replaces the earlier one, so the previous value no longer earns
            // the 1/5 discount.
            double Randomnumber; System.Random RANDOM = new System.Random(); 
            Randomnumber = RANDOM.Next(); 
            txtcode1.Text = Randomnumber.ToString();
            if (Session["DbName"] == null)
            {
                Label1.Text = "you are not Login an Account Please Login First";
                btnpayment.Enabled = false;
                return;
            }
            else
            { }

            // Repeats Page_Load's calculation for the newly entered account, but does not store
            // Session["amtwithtax"].
            if (Request.QueryString["Tranid"] != null)
            {
                Session["Tranid"] = Request.QueryString["Tranid"].ToString();
                btnpayment.Enabled = true;
                lblAccountName.Text = Session["DbName"].ToString();
                // Tranid parsing follows the same rules: values outside 1 to 7 leave amount at 0.
                i = int.Parse(Request.QueryString["Tranid"].ToString());
                if (i == 1)
                {
                    Label1.Text = Session["LblAmountValue"].ToString()+ "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 2)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 3)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 4)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 5)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 6)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                else if (i == 7)
                {
                    Label1.Text = Session["LblAmountValue"].ToString() + "   payment of  " + Session["DbName"].ToString() + " Account made ";
                    amount = decimal.Parse(Session["LblAmountValue"].ToString());
                    lblusertype.Text = Session["LblUsercountt"].ToString();
                    lblservicetax.Text = ((amount * Database.tax) / 100).ToString();
                }
                // Same tax rule as in Page_Load: 1000 at 10 percent gives 1100.
                totalamount = amount + ((amount * Database.tax) / 100);
                lblpaidamount.Text = (amount + ((amount * Database.tax) / 100)).ToString();
                Label1.Text = totalamount.ToString() + "  payment of  " + Session["DbName"].ToString() + " Account  made  ";
                // Label2 again keeps the pre-tax amount for the discount handler.
                Label2.Text = amount.ToString();
            }


        }
    }
}
