/*
 * Leave-balance edit page whose load handler does nothing, so only its markup is shown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TelreVo;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;

public partial class EditLeaveBlance : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
