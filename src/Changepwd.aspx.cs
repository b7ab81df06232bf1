/*
 * Lets a signed-in user change their own password. On first load the page sets the layout
 * container class, fills its label and button captions from a per-language XML file named by the
 * session, and sends visitors without a user type back to Default.aspx. Saving checks the old
 * password and then writes the new one. Admins go through the path keyed by the numeric uid, and
 * everyone else through the path keyed by empcode. Each outcome is reported through a browser
 * alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;







public class Changepwd : System.Web.UI.Page
{
    protected Label lblChangePassword;
    protected Label lblOldPassword;
    protected TextBox txtOld;
    protected Label lblNewPassword;
    protected TextBox txtNew;
    protected Button cmdsave;
    protected Button cmdcancel;
    protected HtmlGenericControl changepsd12;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Marks the response as not cacheable, so the browser does not show a stored copy of the
        // page.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        if (!IsPostBack)
        {
            // Menu type "H" selects container-fluid; any other value selects container.
            if (Database.menutype == "H")
            {
                changepsd12.Attributes.Add("class", "container-fluid");
            }
            else
            {
                changepsd12.Attributes.Add("class", "container");
            }
            if (Session["language"] != null)
            {
                // The session language value is the XML file name without its extension, e.g. a
                // value of "fr" reads App_Data/fr.xml.
                string file = Session["language"].ToString().Trim();
                System.Xml.XmlTextReader XmlReader = new System.Xml.XmlTextReader(Server.MapPath("~/App_Data/" + file + ".xml"));
                System.Data.DataSet xmlds = new System.Data.DataSet();
                xmlds.ReadXml(XmlReader);
                XmlReader.Close();
                // Captions are replaced only when the XML yielded at least one table. The file
                // must then hold a Changepwd table whose first row has a column for each caption,
                // or the indexing below throws.
                if (xmlds.Tables.Count != 0)
                {
                    lblChangePassword.Text = xmlds.Tables["Changepwd"].Rows[0]["lblChangePassword"].ToString();
                    lblOldPassword.Text = xmlds.Tables["Changepwd"].Rows[0]["lblOldPassword"].ToString();
                    lblNewPassword.Text = xmlds.Tables["Changepwd"].Rows[0]["lblNewPassword"].ToString();
                    cmdsave.Text = xmlds.Tables["Changepwd"].Rows[0]["cmdsave"].ToString();
                    cmdcancel.Text = xmlds.Tables["Changepwd"].Rows[0]["cmdcancel"].ToString();
                 



                }
            }
            
            // The session check runs after the captions are loaded, and Response.Redirect ends the
            // request, so a visitor without a user type never gets the form.
            if (Session["utype"] == null)
            {

                Response.Redirect("Default.aspx");

            }

           

            
        }
    }

    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // Checked again on postback, because the session can expire between loading the form and
        // pressing save.
        if (Session["utype"] == null)
        {
            Response.Redirect("Default.aspx");
            return;
        }
        // Only the exact value "admin" takes the user-table path; any other user type is treated
        // as an employee.
        if (Session["utype"].ToString() == "admin")
        {
            try
            {

                // A non-empty result means the old password matched for this uid. int.Parse throws
                // if uid is missing or not numeric, and the catch below turns that into an alert.
                DataTable dt = TelreVo.BusinessObject.ValidatePassword(int.Parse(Session["uid"].ToString()), txtOld.Text);

                if (dt.Rows.Count > 0)
                {
                    TelreVo.BusinessObject.ChangePassword(txtNew.Text, int.Parse(Session["uid"].ToString()));
                    string Msg = "<script> alert('Message: Your Password Successfully Changed')</script>";
                    // Every outcome registers under the same key "vv", and only one branch runs
                    // per click, so one alert is emitted.
                    this.Page.RegisterStartupScript("vv", Msg);

                }
                else
                {
                    string Msg = "<script> alert('Error: Your Old Password not matched to database please try again ')</script>";
                    this.Page.RegisterStartupScript("vv", Msg);
                }

            }
            catch (Exception ex)
            {
                // Any failure from parsing or the data calls shows its exception message in the
                // alert instead of the success or mismatch text.
                string Msg = "<script> alert('" + ex.Message.ToString() + " ')</script>";
                this.Page.RegisterStartupScript("vv", Msg);


            }
        }   
        else
        {
            try
            {

                // Employees are identified by the empcode string rather than the numeric uid; the
                // same non-empty-result rule decides whether the old password matched.
                DataTable dt = TelreVo.BusinessObject.Select_Emp_ValidatePassword(Session["empcode"].ToString(), txtOld.Text);

                if (dt.Rows.Count > 0)
                {
                    TelreVo.BusinessObject.Update_EmpPassword(txtNew.Text, Session["empcode"].ToString());
                    string Msg = "<script> alert('Message: Your Password Successfully Changed')</script>";
                    this.Page.RegisterStartupScript("vv", Msg);

                }
                else
                {
                    string Msg = "<script> alert('Error: Your Old Password not matched to database please try again ')</script>";
                    this.Page.RegisterStartupScript("vv", Msg);
                }

            }
            catch (Exception ex)
            {
                string Msg = "<script> alert('" + ex.Message.ToString() + " ')</script>";
                this.Page.RegisterStartupScript("vv", Msg);


            }
        
        }
    

    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        // Cancel leaves without saving, discarding whatever was typed.
        Response.Redirect("welcome.aspx");
    }
}
