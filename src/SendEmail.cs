/*
 * Sends HTML mail over SMTP through two SOAP web methods. Each reads the sender address, password,
 * port, host and an optional TLS switch from connection-string entries, then builds a
 * high-priority UTF-8 message with a fixed subject. Each returns true when SmtpClient.Send
 * succeeds and false when Send throws. sendmailTable first renders a DataTable to an HTML page
 * with ConvertDataTableToHTMLTable.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Net;
using System.Text;

[System.Web.Services.WebServiceAttribute(Namespace = "http://tempuri.org/")]
[System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
public class SendEmail : System.Web.Services.WebService
{

    public SendEmail()
    {
    }
    /// <summary>
    /// Builds one bordered table: a header row of bold column names, then one row per DataRow, with
    /// every name and cell HTML-encoded. With zero rows, only the header row is produced.
    /// </summary>
    private string ConvertDataTableToHTMLTable(DataTable dt)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<html>" + "<head>" + "</head>" +
    "<title>" + "Converting the datatable to a html table" + "</title>" + "</head>" +
    "<body>");

        sb.Append("<table border=1><tr>");
        for (int j = 0; j < dt.Columns.Count; j++)
        {
            sb.Append("<td>" + "<strong>" + WebUtility.HtmlEncode(dt.Columns[j].ColumnName) + "</strong>" + "</td>");
        }
        sb.Append("</tr>");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            sb.Append("<tr>");
            for (int k = 0; k < dt.Columns.Count; k++)
            {
                // A DBNull cell gives an empty string from ToString(), so it renders as an empty
                // cell.
                sb.Append("<td>" + WebUtility.HtmlEncode(dt.Rows[i][k].ToString()) + "</td>");
            }
            sb.Append("</tr>");
        }
        sb.Append("</table>");
        sb.Append("</body>" + "</html>");

        return sb.ToString();

    }
    [WebMethod]
    public bool sendmailTable(string toadd, DataTable link)
    {
        string email = System.Configuration.ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
        string to_email = toadd;
        MailMessage message = new MailMessage();
        // To.Add throws on an empty or malformed address. That happens before the try, so the
        // exception escapes instead of becoming false.
        message.To.Add(to_email);
        // The display name is a single space, so no sender name is shown.
        message.From = new MailAddress(email, " ", System.Text.Encoding.UTF8);
        message.Subject = "Attendance Management System";
        message.SubjectEncoding = System.Text.Encoding.UTF8;
        message.Body = ConvertDataTableToHTMLTable(link);
        message.BodyEncoding = System.Text.Encoding.UTF8;
        message.IsBodyHtml = true;
        message.Priority = MailPriority.High;
        SmtpClient smtp = new SmtpClient();
        smtp.Credentials = new NetworkCredential(email, System.Configuration.ConfigurationManager.ConnectionStrings["pwd1"].ConnectionString.Trim());

        // int.Parse throws if port1 is not numeric. Like a missing entry, this escapes before the
        // try.
        smtp.Port = int.Parse(System.Configuration.ConfigurationManager.ConnectionStrings["port1"].ConnectionString.Trim());
        smtp.Host = System.Configuration.ConfigurationManager.ConnectionStrings["smtp1"].ConnectionString.Trim();
        // A missing ssl1 entry gives null, which is not "0", so TLS stays on.
        smtp.EnableSsl = System.Configuration.ConfigurationManager.ConnectionStrings["ssl1"]?.ConnectionString != "0"; // ssl1 = 0: the local mail server has no TLS
        try
        {
            smtp.Send(message);
            return true;

        }
        catch (Exception e)
        {
            // Any exception from Send, inner ones included, ends as a plain false with no detail
            // for the caller.
            Exception ex = e;
            string errorMessage = string.Empty;
            while (ex != null)
            {
                errorMessage += ex.ToString();
                ex = ex.InnerException;
            }
            return false;
        }

    }
    /// <summary>
    /// Follows the same steps as sendmailTable, except that the caller's string is used as the HTML
    /// body unchanged. sub becomes the sender's display name, while the subject stays fixed.
    /// </summary>
    [WebMethod]
    public bool sendmail(string toadd, string link, string sub)
    {
        string email = System.Configuration.ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
        string to_email = toadd;
        MailMessage message = new MailMessage();
        message.To.Add(to_email);
        message.From = new MailAddress(email, sub, System.Text.Encoding.UTF8);
        message.Subject = "Attendance Management System";
        message.SubjectEncoding = System.Text.Encoding.UTF8;
        message.Body =link;
        message.BodyEncoding = System.Text.Encoding.UTF8;
        message.IsBodyHtml = true;
        message.Priority = MailPriority.High;
        SmtpClient smtp = new SmtpClient();
        smtp.Credentials = new NetworkCredential(email, System.Configuration.ConfigurationManager.ConnectionStrings["pwd1"].ConnectionString.Trim());

        smtp.Port = int.Parse(System.Configuration.ConfigurationManager.ConnectionStrings["port1"].ConnectionString.Trim());
        smtp.Host = System.Configuration.ConfigurationManager.ConnectionStrings["smtp1"].ConnectionString.Trim();
        smtp.EnableSsl = System.Configuration.ConfigurationManager.ConnectionStrings["ssl1"]?.ConnectionString != "0"; // ssl1 = 0: the local mail server has no TLS
        try
        {
            smtp.Send(message);
            return true;

        }
        catch (Exception e)
        {
            Exception ex = e;
            string errorMessage = string.Empty;
            while (ex != null)
            {
                errorMessage += ex.ToString();
                ex = ex.InnerException;
            }
            return false;
        }

    }
}
