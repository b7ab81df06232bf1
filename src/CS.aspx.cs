/*
 * Shows a browser alert listing the text and value of each checked item in the drop-down checkbox
 * control when submitted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class CS : System.Web.UI.Page
{
    protected void Submit(object sender, EventArgs e)
    {
        string strQuery = string.Empty;
        foreach (ListItem li in DropDownCheckBoxes1.Items)
        {
            if (li.Selected)
            {
                // The escaped backslash-n becomes a line break only inside the alert script.
                strQuery += HttpUtility.JavaScriptStringEncode(li.Text) + " " + HttpUtility.JavaScriptStringEncode(li.Value) + "\\n";
            }
        }
        // With nothing checked, an empty alert still appears.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "alert", "alert('" + strQuery + "');", true);
    }
}
