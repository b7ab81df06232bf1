/*
 * Code-behind for an expiry notice: sessions without a user id go to Default.aspx, others see the
 * expired database name, and both buttons lead to NewPrice.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class AccountExpireMessage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Session["uid"] == null)
        {

            Response.Redirect("Default.aspx");
            return;

        }
        // The label renders its text as HTML, so the trailing &nbsp; entities show as visible
        // spaces after the message.
        lblmsg.Text = "Your Account  : " + Session["DbName"].ToString() + " is Expire Please Renew Your Account     &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("NewPrice.aspx");
    }
    /// <summary>
    /// Does the same as the image button, so either control reaches the renewal page.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        Response.Redirect("NewPrice.aspx");
    }
}
