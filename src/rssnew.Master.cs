/*
 * Master page that shows the signed-in display name and offers logout and price links. Logout
 * nulls the login session keys, clears the session and redirects to Default.aspx. The price
 * handlers show NewPrice.htm in a popup or by navigation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class rssnew : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {

            // Set only on first load, so postbacks keep the earlier text. A null DisplayName
            // concatenates as empty, leaving "Login as ".
            Loginas.Text = "Login as " + Session["DisplayName"];


        }

    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {


        Session["uid"] = null;
        Session["per"] = null;
        Session["Branch_per"] =  "";
        Session["utype"] = null;
        Session["empid"] = null;
        Session["uid"] = null;
        Session["empcode"] = null;
        Session["cardno"] = null;
        Session["DisplayName"] = null;
        Session["Company_per"] = null;

        Session["PID"] = null;

        // Clear removes every key, so the nulling above does not change the final state.
        Session.Clear();

        Response.Redirect("Default.aspx");
    }


    protected void LinkButton2_Click(object sender, EventArgs e)
    {

        // Key "vv" allows only one such startup script per page.
        Page.RegisterStartupScript("vv", "<script>window.open('NewPrice.htm', 'popup_window', 'width=750,height=830,left=100,top=100,resizable=no')</script>");


    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("NewPrice.htm");
    }
}
