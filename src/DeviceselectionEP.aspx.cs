/*
 * Lets a user pick a device model from the machine types stored in the database and go on to photo
 * enrollment when that model is in a fixed set. On the first request, Page_Load checks for right
 * 103 in the user's per list, sets the layout class and either sends users without a login to
 * Default.aspx or fills the drop-down. Btnadd_Click compares the chosen name with the known
 * models. It redirects to EnrollFromPhoto.aspx on a match and shows an alert otherwise.
 */
using System;
using System.Web.UI;

public partial class DeviceselectionEP : Page
{
    protected global::System.Web.UI.WebControls.Label txtListofUsers;

    protected global::System.Web.UI.WebControls.Button Btnadd;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl userlist12;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        if (!this.IsPostBack)
        {
            // Rights are checked only when a user id exists. With none, the redirect further down
            // sends the user to Default.aspx instead.
            if (Session["uid"] != null)
            {
                this.CheckRights();
            }

            if (Database.menutype == "H")
            {
                userlist12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                userlist12.Attributes.Add("class", "container");
            }

            this.Title = "Device selection";
            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                // Text and value both come from MachineType, so DropDownList1.Text, which returns
                // the selected value, gives the model name compared in Btnadd_Click.
                System.Data.DataTable dtUsers = Database.ExecuteTextDataTable(
                    System.Web.HttpContext.Current.Session["con"].ToString(),
                    "select distinct MachineType from mst_machineType1");
                DropDownList1.DataSource = dtUsers;
                DropDownList1.DataTextField = "MachineType";
                DropDownList1.DataValueField = "MachineType";
                DropDownList1.DataBind();
            }
        }
    }

    private void CheckRights()
    {
        System.Data.DataTable dtr = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + Session["uid"].ToString().Trim());
        // When no Mst_user row matches the id, the rights check is skipped and the page stays
        // open.
        if (dtr.Rows.Count > 0)
        {
            string token;
            token = "";
            int rightId = 103;
            bool hasRight = false;
            object ch;
            // A number in per counts only once a comma follows it, so "5,103," grants right 103
            // but "5,103" does not.
            for (int i = 0; i < dtr.Rows[0]["per"].ToString().Length; i++)
            {
                ch = dtr.Rows[0]["per"].ToString()[i];
                if (ch.ToString() == ",")
                {
                    // token holds the digits read since the last comma. Two commas in a row would
                    // leave token empty and make the conversion throw.
                    if (rightId == Convert.ToInt32(token))
                    {
                        hasRight = true;
                    }

                    token = "";
                }
                else
                {
                    token = (token + ch.ToString().Trim());
                }
            }

            if (!hasRight)
            {
                Response.Redirect("welcome.aspx");
            }
        }
    }

    protected void BtnDel_Click(object sender, System.EventArgs e)
    {
    }

    protected void Button1_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }

    protected void Btnadd_Click(object sender, System.EventArgs e)
    {
        // Each comparison is an exact, case-sensitive match against fixed model names, split into
        // six groups that all lead to EnrollFromPhoto.aspx. Response.Redirect ends the request, so
        // later groups and the alert are reached only while nothing has matched.
        if (DropDownList1.Text == "PRO 1400" || DropDownList1.Text == "PRO 1400T" || DropDownList1.Text == "T52 F(Wifi)" || DropDownList1.Text == "T52F +(Wifi)" || DropDownList1.Text == "RS 9" || DropDownList1.Text == "RS 20 New(Wifi)" || DropDownList1.Text == "T401F+ (Wifi)" || DropDownList1.Text == "PRO 1100" || DropDownList1.Text == "PRO 1700" || DropDownList1.Text == "PRO 1800" || DropDownList1.Text == "T401F +" || DropDownList1.Text == "T401F (New)" || DropDownList1.Text == "RS20+" || DropDownList1.Text == "C101(NRT) WIFI" || DropDownList1.Text == "T61 F" || DropDownList1.Text == "T71F" || DropDownList1.Text == "Pro1100+")
        {
            Response.Redirect("EnrollFromPhoto.aspx");
        }

        if (DropDownList1.Text == "Pro 1900T" || DropDownList1.Text == "Pro 1900" || DropDownList1.Text == "PRO 1001" || DropDownList1.Text == "RS70 New" || DropDownList1.Text == "T28 New" || DropDownList1.Text == "PRO 1500" || DropDownList1.Text == "PRO 2 K")
        {
            Response.Redirect("EnrollFromPhoto.aspx");
        }

        if (DropDownList1.Text == "AMF 30" || DropDownList1.Text == "AMF 23" || DropDownList1.Text == "AMF T52F+" || DropDownList1.Text == "AMF T52F" || DropDownList1.Text == "AMF 800" || DropDownList1.Text == "AMF 22" || DropDownList1.Text == "AMF 40" || DropDownList1.Text == "AMF 50" || DropDownList1.Text == "AMF 1400T" || DropDownList1.Text == "AMF 1800" || DropDownList1.Text == "AMF 1001" || DropDownList1.Text == "AMF 1100" || DropDownList1.Text == "AMF 1400" || DropDownList1.Text == "AMF 1700")
        {
            Response.Redirect("EnrollFromPhoto.aspx");
        }

        if (DropDownList1.Text == "AMF 28" || DropDownList1.Text == "AMF 2K" || DropDownList1.Text == "AMF 1900T" || DropDownList1.Text == "AMF 1500" || DropDownList1.Text == "AMF 1900")
        {
            Response.Redirect("EnrollFromPhoto.aspx");
        } 

        if (DropDownList1.Text == "HF PRO 1400" || DropDownList1.Text == "HF PRO 1400T" || DropDownList1.Text == "HF52 F(Wifi)" || DropDownList1.Text == "HF52F +(Wifi)" || DropDownList1.Text == "HF 9" || DropDownList1.Text == "HF 20 New(Wifi)" || DropDownList1.Text == "HF401F+ (Wifi)" || DropDownList1.Text == "HF PRO 1100" || DropDownList1.Text == "HF PRO 1700" || DropDownList1.Text == "HF PRO 1800" || DropDownList1.Text == "HF401F +" || DropDownList1.Text == "HF401F (New)" || DropDownList1.Text == "HF20+" || DropDownList1.Text == "HF101(NRT) WIFI" || DropDownList1.Text == "HF61 F" || DropDownList1.Text == "HF71F" || DropDownList1.Text == "HF Pro1100+")
        {
            Response.Redirect("EnrollFromPhoto.aspx");
        }

        if (DropDownList1.Text == "HF Pro 1900T" || DropDownList1.Text == "HF Pro 1900" || DropDownList1.Text == "HF PRO 1001" || DropDownList1.Text == "HF70 New" || DropDownList1.Text == "HF28 New" || DropDownList1.Text == "HF PRO 1500" || DropDownList1.Text == "HF PRO 2 K")
        {
            Response.Redirect("EnrollFromPhoto.aspx");
        }

        // Any MachineType value missing from every list above gets this alert, and the user stays
        // on the page.
        ScriptManager.RegisterStartupScript(this, this.GetType(), "dd", "alert('Message: This Device Model Not support Hardware Setup !')", true);
    }

    protected void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
    {

    }
}
