/*
 * Shows six price tiers read from Mst_PriceCollectionManage and lets the user pick a monthly or
 * yearly package for one tier before moving on to the payment page. On the first request only,
 * Page_Load copies contact details and settings from the connectionStrings section into labels and
 * into static fields of Database. It then fills each tier's user-count label and binds each tier's
 * dropdown. Each of the six buy buttons stores that tier's user count and chosen amount in
 * session, then redirects with the tier number and package id in the query string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public class NewPrice : System.Web.UI.Page
{
    protected Label lblbrand;
    protected Label lblemail;
    protected Label lblphoneno;
    /// <summary>
    /// Shows tier 1's UserDefine1 value; ImageButton7_Click puts this text in session as the user
    /// count. Tiers 2 to 6 follow the same pattern with the matching numbered label, dropdown and
    /// button.
    /// </summary>
    protected Label LblUsercount1;
    /// <summary>
    /// Holds tier 1's two packages: value 1 for monthly and 12 for yearly, with text such as "500
    /// monthly package".
    /// </summary>
    protected DropDownList DropDownList1;
    /// <summary>
    /// Buy button for tier 1; ImageButton8 to ImageButton12 serve tiers 2 to 6.
    /// </summary>
    protected ImageButton ImageButton7;
    protected Label LblUsercount2;
    protected DropDownList DropDownList2;
    protected ImageButton ImageButton8;
    protected Label LblUsercount3;
    protected DropDownList DropDownList3;
    protected ImageButton ImageButton9;
    protected Label LblUsercount4;
    protected DropDownList DropDownList4;
    protected ImageButton ImageButton10;
    protected Label LblUsercount5;
    protected DropDownList DropDownList5;
    protected ImageButton ImageButton11;
    protected Label LblUsercount6;
    protected DropDownList DropDownList6;
    protected ImageButton ImageButton12;
    protected ImageButton ImageButton1;
    protected ImageButton ImageButton2;
    protected ImageButton ImageButton3;
    protected ImageButton ImageButton4;
    protected ImageButton ImageButton5;
    protected ImageButton ImageButton6;
    protected HtmlForm form1;
    protected HtmlGenericControl main130;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Nothing here is re-read on postbacks, so the button handlers work from the values bound
        // on the first load.
        if (!this.Page.IsPostBack)
        {
            // Contact details and the company name are stored as entries of the connectionStrings
            // section, not as real connection strings.
            lblemail.Text = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
            lblphoneno.Text = ConfigurationManager.ConnectionStrings["Phoneno"].ConnectionString;
            lblbrand.Text = ConfigurationManager.ConnectionStrings["CompanyName"].ConnectionString;
            // Uses the static Database.colorcss as the CSS class of the main container.
            main130.Attributes.Add("class", Database.colorcss);

            lblphoneno.Text = ConfigurationManager.ConnectionStrings["Phoneno"].ConnectionString;

            // These are static fields shared by every request in the application, so setting them
            // here also changes the connection for any other code that reads them.
            Database._WF_APPLICATION1 = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

            lblemail.Text = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;

            try
            {
                // The "tax" entry must parse as a decimal, such as "18" or "18.00"; a missing
                // entry or unparsable text leaves Database.tax at 0.00.
                Database.tax = decimal.Parse(ConfigurationManager.ConnectionStrings["tax"].ConnectionString);
            }
            catch (Exception ex)
            {
                Database.tax = 0.00M;
            }

            // Clears a tier chosen on an earlier visit, so a stale choice does not carry over to
            // the payment page unless a buy button sets it again.
            Session["LblUsercountt"] = "";
            Session["LblAmountValue"] = "";
            try
            {
                // Only the first row feeds the six labels; if the table is empty or the query
                // fails, the labels keep their markup text.
                DataTable dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, "SELECT [id],[UserDefine1],[Amount1],[UserDefine2],[Amount2],[UserDefine3],[Amount3],[UserDefine4],[Amount4],[UserDefine5],[Amount5],[UserDefine6],[Amount6] FROM [dbo].[Mst_PriceCollectionManage]");
                if (dt.Rows.Count > 0)
                {
                    LblUsercount1.Text = dt.Rows[0]["UserDefine1"].ToString();
                    LblUsercount2.Text = dt.Rows[0]["UserDefine2"].ToString();
                    LblUsercount3.Text = dt.Rows[0]["UserDefine3"].ToString();
                    LblUsercount4.Text = dt.Rows[0]["UserDefine4"].ToString();
                    LblUsercount5.Text = dt.Rows[0]["UserDefine5"].ToString();
                    LblUsercount6.Text = dt.Rows[0]["UserDefine6"].ToString();
                }

            }
            catch (Exception ex)
            {

            }

            // try dropdown box
            try
            {
                // Builds two options from the price table: ID 1 with the monthly text, and ID 12
                // with ten times the amount as the yearly text. With Amount1 = 500 the options are
                // "500 monthly package" and "5000 yearly package". UNION drops duplicate rows, and
                // each further table row adds its own pair.
                string str1 = "select 1 as ID, cast(Amount1 as varchar(50))+' monthly package' as Amount from Mst_PriceCollectionManage " +
                " union select 12 as ID,cast(Amount1*10 as  varchar(50))+' yearly package' as Amount from Mst_PriceCollectionManage";
                // Each tier has its own try, so if this query fails only this dropdown stays empty
                // and the others still bind.
                DataTable dtdd = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, str1);
                DropDownList1.DataSource = dtdd;
                // Column 0 (ID) becomes the option value passed on as ProductID; column 1 (Amount)
                // is the visible text that the click handler later splits.
                DropDownList1.DataValueField = dtdd.Columns[0].ToString();
                DropDownList1.DataTextField = dtdd.Columns[1].ToString();
                DropDownList1.DataBind();
            }
            catch (Exception ex)
            {
            }


            try
            {

                // Same two-option query as the first dropdown, built from Amount2 for tier 2;
                // tiers 3 to 6 repeat it with Amount3 to Amount6.
                string str1 = "select 1 as ID, cast(Amount2 as varchar(50))+' monthly package' as Amount from Mst_PriceCollectionManage " +
                        " union select 12 as ID,cast(Amount2*10 as  varchar(50))+' yearly package' as Amount from Mst_PriceCollectionManage";
                DataTable dtdd = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, str1);
                DropDownList2.DataSource = dtdd;
                DropDownList2.DataValueField = dtdd.Columns[0].ToString();
                DropDownList2.DataTextField = dtdd.Columns[1].ToString();
                DropDownList2.DataBind();

            }
            catch (Exception ex)
            {
            }

            try
            {

                string str1 = "select 1 as ID, cast(Amount3 as varchar(50))+' monthly package' as Amount from Mst_PriceCollectionManage " +
                    " union select 12 as ID,cast(Amount3*10 as  varchar(50))+' yearly package' as Amount from Mst_PriceCollectionManage ";
                DataTable dtdd = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, str1);
                DropDownList3.DataSource = dtdd;
                DropDownList3.DataValueField = dtdd.Columns[0].ToString();
                DropDownList3.DataTextField = dtdd.Columns[1].ToString();
                DropDownList3.DataBind();

            }
            catch (Exception ex)
            {
            }



            try
            {

                string str1 = "select 1 as ID, cast(Amount4 as varchar(50))+' monthly package' as Amount from Mst_PriceCollectionManage " +
        " union select 12 as ID,cast(Amount4*10 as  varchar(50))+' yearly package' as Amount from Mst_PriceCollectionManage ";
                DataTable dtdd = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, str1);
                DropDownList4.DataSource = dtdd;
                DropDownList4.DataValueField = dtdd.Columns[0].ToString();
                DropDownList4.DataTextField = dtdd.Columns[1].ToString();
                DropDownList4.DataBind();

            }
            catch (Exception ex)
            {
            }

            try
            {

                string str1 = "select 1 as ID, cast(Amount5 as varchar(50))+' monthly package' as Amount from Mst_PriceCollectionManage " +
                       " union select 12 as ID,cast(Amount5*10 as  varchar(50))+' yearly package' as Amount from Mst_PriceCollectionManage";
                DataTable dtdd = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, str1);
                DropDownList5.DataSource = dtdd;
                DropDownList5.DataValueField = dtdd.Columns[0].ToString();
                DropDownList5.DataTextField = dtdd.Columns[1].ToString();
                DropDownList5.DataBind();

            }
            catch (Exception ex)
            {
            }

            try
            {

                string str1 = "select 1 as ID, cast(Amount6 as varchar(50))+' monthly package' as Amount from Mst_PriceCollectionManage " +
                       " union select 12 as ID,cast(Amount6*10 as  varchar(50))+' yearly package' as Amount from Mst_PriceCollectionManage";
                DataTable dtdd = Database.ExecuteTextDataTable(Database._WF_APPLICATION1, str1);
                DropDownList6.DataSource = dtdd;
                DropDownList6.DataValueField = dtdd.Columns[0].ToString();
                DropDownList6.DataTextField = dtdd.Columns[1].ToString();
                DropDownList6.DataBind();
            }
            catch (Exception ex)
            {
            }


        }


    }
    /// <summary>
    /// Keeps only the text before the first space of the selected option, so "5000 yearly package"
    /// stores "5000" as LblAmountValue. It passes the option value (1 or 12) as ProductID, and
    /// Tranid=1 names the tier. The other five handlers differ only in their tier number and
    /// controls.
    /// </summary>
    protected void ImageButton7_Click(object sender, ImageClickEventArgs e)
    {
        Session["LblUsercountt"] = LblUsercount1.Text.ToString();
        Session["LblAmountValue"] = DropDownList1.SelectedItem.Text.ToString();
        string str = Session["LblAmountValue"].ToString();
        String[] spearator = { " " };
        // Splitting on a single space with StringSplitOptions.None makes element 0 the amount; an
        // option text with no space would pass through whole.
        String[] strlist = str.Split(spearator, StringSplitOptions.None);

      string txt=   strlist[0];
        Session["LblAmountValue"] = txt;
      string  searchQueryString = "&ProductID="+ DropDownList1.SelectedValue.ToString();

            // Response.Redirect ends the request here by default, so nothing runs after it.
            Response.Redirect("DalrevoPayment.aspx?Tranid=1"+ searchQueryString);
    }
    protected void ImageButton8_Click(object sender, ImageClickEventArgs e)
    {

        Session["LblUsercountt"] = LblUsercount2.Text.ToString();
        Session["LblAmountValue"] = DropDownList2.SelectedItem.Text.ToString();
        string str = Session["LblAmountValue"].ToString();
        String[] spearator = { " " };
        String[] strlist = str.Split(spearator, StringSplitOptions.None);
        string txt = strlist[0];
        Session["LblAmountValue"] = txt;

        string searchQueryString = "&ProductID=" + DropDownList2.SelectedValue.ToString();

        Response.Redirect("DalrevoPayment.aspx?Tranid=2"+ searchQueryString);
    }
    protected void ImageButton9_Click(object sender, ImageClickEventArgs e)
    {

        Session["LblUsercountt"] = LblUsercount3.Text.ToString();
        Session["LblAmountValue"] = DropDownList3.SelectedItem.Text.ToString();
        string str = Session["LblAmountValue"].ToString();
        String[] spearator = { " " };
        String[] strlist = str.Split(spearator, StringSplitOptions.None);
        string txt = strlist[0];
        Session["LblAmountValue"] = txt;
        string searchQueryString = "&ProductID=" + DropDownList3.SelectedValue.ToString();

        Response.Redirect("DalrevoPayment.aspx?Tranid=3" + searchQueryString);
    }
    protected void ImageButton10_Click(object sender, ImageClickEventArgs e)
    {

        Session["LblUsercountt"] = LblUsercount4.Text.ToString();
        Session["LblAmountValue"] = DropDownList4.SelectedItem.Text.ToString();
        string str = Session["LblAmountValue"].ToString();
        String[] spearator = { " " };
        String[] strlist = str.Split(spearator, StringSplitOptions.None);
        string txt = strlist[0];
        Session["LblAmountValue"] = txt;
        string searchQueryString = "&ProductID=" + DropDownList4.SelectedValue.ToString();

        Response.Redirect("DalrevoPayment.aspx?Tranid=4" + searchQueryString);
    }
    protected void ImageButton11_Click(object sender, ImageClickEventArgs e)
    {

        Session["LblUsercountt"] = LblUsercount5.Text.ToString();
        Session["LblAmountValue"] = DropDownList5.SelectedItem.Text.ToString();
        string str = Session["LblAmountValue"].ToString();
        String[] spearator = { " " };
        String[] strlist = str.Split(spearator, StringSplitOptions.None);
        string txt = strlist[0];
        Session["LblAmountValue"] = txt;
        string searchQueryString = "&ProductID=" + DropDownList5.SelectedValue.ToString();

        Response.Redirect("DalrevoPayment.aspx?Tranid=5" + searchQueryString);
    }
    protected void ImageButton12_Click(object sender, ImageClickEventArgs e)
    {

        // The text of LblUsercount6, loaded from UserDefine6, becomes the session user count for
        // tier 6.
        Session["LblUsercountt"] = LblUsercount6.Text.ToString();
        Session["LblAmountValue"] = DropDownList6.SelectedItem.Text.ToString();
        string str = Session["LblAmountValue"].ToString();
        String[] spearator = { " " };
        String[] strlist = str.Split(spearator, StringSplitOptions.None);
        string txt = strlist[0];
        Session["LblAmountValue"] = txt;
        string searchQueryString = "&ProductID=" + DropDownList6.SelectedValue.ToString();

        // Tier 6 sends Tranid=6, with DropDownList6's value as ProductID.
        Response.Redirect("DalrevoPayment.aspx?Tranid=6" + searchQueryString);
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
