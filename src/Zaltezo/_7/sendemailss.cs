/*
 * Sends HTML notification emails through an SMTP server and reports the outcome as a bool instead
 * of throwing. One path renders a DataTable as an HTML table and sends it as the body. The other
 * sends a caller-supplied string as the body and adds a fixed CC recipient. Both build the message
 * the same way: UTF-8 subject and body, high priority, the subject reused as the sender display
 * name, and a password read from the connection strings entry "notificationsPassword".
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Net;
using System.Text;
namespace Zaltezo._7
{
    public class sendemailss
    {
        /// <summary>
        /// Builds the page in one pass: a header row of column names, then one row per data row
        /// with cells read by index in column order. Every name and value is HtmlEncoded, so markup
        /// in the data shows as text. A DBNull cell becomes an empty cell. A table with no rows
        /// yields only the header row.
        /// </summary>
        public static string ConvertDataTableToHTMLTable(DataTable dt)
        {
            StringBuilder strHTMLBuilder = new StringBuilder();
            strHTMLBuilder.Append("<html><head></head>" + "<title>Converting the datatable to a html table</title>" + "</head><body>" );
            strHTMLBuilder.Append("<table border=1><tr>");
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                strHTMLBuilder.Append("<td><strong>" + WebUtility.HtmlEncode(dt.Columns[j].ColumnName) + "</strong></td>");
            }
            strHTMLBuilder.Append("</tr>");
            for(int i=0;i<dt.Rows.Count;i++)
            {
                strHTMLBuilder.Append("<tr>");
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    strHTMLBuilder.Append("<td>" + WebUtility.HtmlEncode(dt.Rows[i][j].ToString()) + "</td>");
                }
                strHTMLBuilder.Append("</tr>");
            }
            //Close tags.
            strHTMLBuilder.Append("</table>");
            strHTMLBuilder.Append("</body></html>");
            return strHTMLBuilder.ToString();
        }


        /// <summary>
        /// Returns true only when Send completes. Any exception from building the message or from
        /// sending yields false, such as an unparseable address or a missing connection string
        /// entry, which throws on the ConnectionString access.
        /// </summary>
        public static bool sendmailTable(string toadd, DataTable link,string sub)
        {
            try
            {
                string frommail = "notifications@company.example";
                MailMessage mm = new MailMessage();
                // MailAddressCollection.Add parses the string, so toadd may hold several
                // comma-separated addresses; an empty or malformed value throws and the method
                // returns false.
                mm.To.Add(toadd);
                // The subject doubles as the sender's display name shown to recipients.
                mm.From = new MailAddress(frommail, sub, System.Text.Encoding.UTF8);
                mm.Subject = sub;
                mm.SubjectEncoding = System.Text.Encoding.UTF8;
                mm.Body = ConvertDataTableToHTMLTable(link);
                mm.BodyEncoding = System.Text.Encoding.UTF8;
                mm.IsBodyHtml = true;
                mm.Priority = MailPriority.High;
                SmtpClient smtp = new SmtpClient();
                string password = System.Configuration.ConfigurationManager.ConnectionStrings["notificationsPassword"].ConnectionString;
                smtp.Credentials = new NetworkCredential(frommail, password);
                // Port 587 with EnableSsl makes SmtpClient upgrade the plain connection through
                // STARTTLS before authenticating.
                smtp.Port = 587;
                smtp.Host = "smtp.gmail.com"; //for gmail host
                smtp.EnableSsl = true;

                try
                {
                    smtp.Send(mm);
                    return true;
                }
                catch (Exception ex2)
                {
                    // Concatenates the text of the caught exception and each inner exception,
                    // outermost first; the method returns false either way.
                    string exceptionMessage = string.Empty;
                    for (Exception ex = ex2; ex != null; ex = ex.InnerException)
                        exceptionMessage += ex.ToString();
                    return false;
                }
            }
            catch (Exception exc)
            {
                return false;
            }

        }
        /// <summary>
        /// The body is sent exactly as given with IsBodyHtml set, so unlike the table path nothing
        /// is encoded and the caller supplies ready HTML.
        /// </summary>
        public static bool sendmail(string toadd, string link,string sub)
        {
            try
            {
                string frommail = "notifications@company.example";
                    MailMessage mm = new MailMessage();
                mm.To.Add(toadd);
                // A fixed CC recipient is added to every message from this method.
                mm.CC.Add("cc.recipient@company.example");

                mm.From = new MailAddress(frommail, sub, System.Text.Encoding.UTF8);
                mm.Subject = sub;
                mm.SubjectEncoding = System.Text.Encoding.UTF8;
                mm.Body = link;
                mm.BodyEncoding = System.Text.Encoding.UTF8;
                mm.IsBodyHtml = true;
                mm.Priority = MailPriority.High;
                SmtpClient smtp = new SmtpClient();
                    string password = System.Configuration.ConfigurationManager.ConnectionStrings["notificationsPassword"].ConnectionString;
                    smtp.Credentials = new NetworkCredential(frommail, password);
                    smtp.Port = 587;
                    smtp.Host = "smtp.gmail.com"; //for gmail host
                    smtp.EnableSsl = true;

                try
                {
                    smtp.Send(mm);
                    return true;
                }
                catch (Exception ex2)
                {
                    string exceptionMessage = string.Empty;
                    for (Exception ex = ex2; ex != null; ex = ex.InnerException)
                        exceptionMessage += ex.ToString();
                    return false;
                }
            }
            catch (Exception exc)
            {
                return false;
            }

        }
    }
}
