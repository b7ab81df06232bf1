using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// MakePayment.aspx, which the first commit lacks: DalrevoPayment sends the user here with Session["Amount"] (the amount
/// with tax) after the package (Session["Tranid"], 1..6) and period (Session["ProductID"], 1 or 12 months) were chosen on
/// NewPrice.aspx. The page checks the package against the price list, records the order (Onlinesupportpayment, status
/// Pending, read back by Thanks.aspx) and hands the amount to the payment gateway (Web.config PaymentGatewayUrl), whose
/// answer is posted back to Thanks.aspx.
/// </summary>
public partial class MakePayment : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["DbName"] == null || Session["Amount"] == null || Session["Tranid"] == null || Session["ProductID"] == null)
        {
            Response.Redirect("NewPrice.aspx");
            return;
        }
        string master = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        int package, months;
        decimal listed, price, total;
        if (!int.TryParse(Session["Tranid"].ToString(), out package) || package < 1 || package > 6
            || !int.TryParse(Session["ProductID"].ToString(), out months) || (months != 1 && months != 12)
            || !decimal.TryParse(Session["LblAmountValue"] + "", out price) || !decimal.TryParse(Session["Amount"].ToString(), out total))
        {
            Response.Redirect("NewPrice.aspx");
            return;
        }
        // the price asked must be the listed one of that package and period (a yearly package costs ten months)
        DataTable prices = Database.ExecuteTextDataTable(master, "select Amount" + package + " from Mst_PriceCollectionManage");
        decimal.TryParse(prices.Rows.Count > 0 ? prices.Rows[0][0].ToString() : "", out listed);
        if (listed <= 0 || price != listed * (months == 12 ? 10 : 1))
        {
            Response.Redirect("NewPrice.aspx");
            return;
        }

        string txnid = "TXN" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + new Random().Next(1000, 10000);
        int amount = (int)Math.Round(total * 100 / (100 + Database.tax));
        using (SqlConnection conn = new SqlConnection(master))
        using (SqlCommand cmd = new SqlCommand("insert into Onlinesupportpayment(Transactionid,PaymentStatus,CompanyName,Contactnumber,CompanyAddress,ContactPerson,EmailID,MachineModel,Amount,Amountwithtax,PaymentDate,ServiceEndDate) " +
            "select @Transactionid,'Pending',CompanyName,companyPhone,CompanyAddress,UserID,CompanyEmail,@MachineModel,@Amount,@Amountwithtax,getdate(),dateadd(month,@months,getdate()) from user_info where Domain=@Domain", conn))
        {
            cmd.Parameters.AddWithValue("@Transactionid", txnid);
            cmd.Parameters.AddWithValue("@MachineModel", Product());
            cmd.Parameters.AddWithValue("@Amount", amount);
            cmd.Parameters.AddWithValue("@Amountwithtax", total.ToString());
            cmd.Parameters.AddWithValue("@months", months);
            cmd.Parameters.AddWithValue("@Domain", Session["DbName"].ToString());
            conn.Open();
            cmd.ExecuteNonQuery();
        }
        DataTable company = Database.ExecuteTextDataTable(master, "select CompanyEmail from user_info where Domain=@Domain", new SqlParameter("@Domain", Session["DbName"].ToString()));
        string back = Request.Url.GetLeftPart(UriPartial.Authority) + ResolveUrl("~/Thanks.aspx");
        Response.Redirect(Gateway() + "pay?txnid=" + txnid + "&amount=" + HttpUtility.UrlEncode(total.ToString())
            + "&productinfo=" + HttpUtility.UrlEncode(Product())
            + "&email=" + HttpUtility.UrlEncode(company.Rows.Count > 0 ? company.Rows[0][0].ToString() : "")
            + "&surl=" + HttpUtility.UrlEncode(back) + "&furl=" + HttpUtility.UrlEncode(back));
    }

    /// <summary>
    /// What the gateway says of an order: "paid", "unpaid" or "unknown". Only a pending order of this session's account
    /// and period is asked about, so that a paid order renews once.
    /// </summary>
    public static string GatewayStatus(string txnid)
    {
        DataTable order = Database.ExecuteTextDataTable(ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString,
            "select Transactionid from Onlinesupportpayment where Transactionid=@Transactionid and PaymentStatus='Pending' and MachineModel=@MachineModel",
            new SqlParameter("@Transactionid", txnid ?? ""), new SqlParameter("@MachineModel", Product()));
        if (order.Rows.Count == 0)
        {
            return "unknown";
        }
        try
        {
            using (WebClient client = new WebClient())
            {
                string answer = client.DownloadString(Gateway() + "status?txnid=" + HttpUtility.UrlEncode(txnid));
                return Regex.Match(answer, "\"status\"\\s*:\\s*\"(\\w+)\"").Groups[1].Value;
            }
        }
        catch (WebException)
        {
            return "unknown";
        }
    }

    // the product bought: the account and the months of the chosen period
    private static string Product()
    {
        var session = HttpContext.Current.Session;
        return "Renewal " + session["DbName"] + ", " + session["ProductID"] + " month(s)";
    }

    private static string Gateway()
    {
        return ConfigurationManager.ConnectionStrings["PaymentGatewayUrl"].ConnectionString;
    }
}
