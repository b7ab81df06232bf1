/*
 * Shows an account-expiry notice to a signed-in user and offers a sign-out link. Page_Load sends
 * visitors with no "uid" session value back to Default.aspx before setting the message. The link
 * handler nulls the login-related session keys, clears the session and redirects to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
public partial class AccountExpireMessage1 : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["uid"] == null)
        {
            // Response.Redirect(string) ends the response, so the message line below runs only for
            // signed-in users.
            Response.Redirect("Default.aspx");
        }


        lblmsg.Text = "Your Account is Expire Please Renew Your Account";

    }

    protected void LinkButton11111_Click(object sender, EventArgs e)
    {


        Session["uid"] = null;
        Session["per"] = null;
        Session["Branch_per"] = "";
        Session["utype"] = null;
        Session["empid"] = null;
        Session["uid"] = null;
        Session["empcode"] = null;
        Session["cardno"] = null;
        Session["DisplayName"] = null;
        Session["Company_per"] = null;
        Session["PID"] = null;
        Session["msgforacc"] = null;
        // Clear removes every remaining key, so the session is empty when Default.aspx loads.
        Session.Clear();
        Response.Redirect("Default.aspx");

    }






}
