/*
 * Master page code whose load does nothing, returning early on postback, and whose buttons show
 * NewPrice.htm either in a fixed-size popup window opened by a startup script or by redirecting
 * the whole browser.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public partial class enqry : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
          
            return;
        }
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
     
    }
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        Page.RegisterStartupScript("vv", "<script>window.open('NewPrice.htm', 'popup_window', 'width=750,height=830,left=100,top=100,resizable=no')</script>");
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        Response.Redirect("NewPrice.htm");
    }

}
