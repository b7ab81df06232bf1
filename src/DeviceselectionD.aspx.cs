/*
 * Lets a signed-in user pick a machine type and sends them to the hardware setup download page for
 * that model. On the first request the page checks right 101 and sets the layout class of the
 * userlist12 container from Database.menutype. It also sets the title, redirects users with no
 * session user id to Default.aspx and fills DropDownList1 with the machine types from
 * mst_machineType1. The add button maps the selected model to Download52.aspx or
 * DownloadPro2k.aspx, or shows an alert that hardware setup is not supported.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using TelreVo;

    public partial class DeviceselectionD : System.Web.UI.Page
    {
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // NoCache makes the browser request the page again instead of reusing a stored copy.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                  CheckRights();
                // A menutype of "H" gives the container the container-fluid class, and any other
                // value, including null, gives it container.
                if (Database.menutype == "H")
                {
                    userlist12.Attributes.Add("class", "container-fluid");
                }
                else
                {
                    userlist12.Attributes.Add("class", "container");
                }
                this.Title = "Device selection";

                if (((Session["uid"]) == null))
                {
                    Response.Redirect("Default.aspx");
                    return;
                }

                // Each item's text and value are both the MachineType column, so
                // DropDownList1.Text in Btnadd_Click compares against the raw machine type names.
                // DISTINCT keeps each name only once in the list.
                DataTable dt1 = Database.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "select distinct MachineType from mst_machineType1");
                DropDownList1.DataSource = dt1;
                DropDownList1.DataTextField = "MachineType";
                DropDownList1.DataValueField = "MachineType";
                DropDownList1.DataBind();
            }
        }
         /// <summary>
         /// Reads the user's Mst_user row and looks for right 101 in the comma-separated per
         /// column, sending the user to welcome.aspx when it is missing. A number is checked only
         /// when a comma follows it, and whitespace characters are skipped, so "100, 101," grants
         /// the right and "100,101" does not. Two commas in a row leave an empty token, and
         /// Convert.ToInt32 throws FormatException on it. If no user row matches, the method
         /// returns and the page continues.
         /// </summary>
         private void CheckRights()
         {
             DataTable dt;
             dt = Database.ExecuteTextDataTable( System.Web.HttpContext.Current.Session["con"].ToString(),@"Select * from  Mst_user Where  User_Id=" + Convert.ToInt32(Session["uid"].ToString().Trim()));
             if (dt.Rows.Count > 0)
                {
                    string per = dt.Rows[0]["per"].ToString();
                    string token="";
                    int rightId=101;
                    bool icheckrights=false;
                    foreach (char nextchar in per)
                        {
                            if(nextchar.ToString()==",")
                                {                       
                                if(rightId==Convert.ToInt32(token))
                                        {
                                        icheckrights=true;

                                }
                                token="";
                            }  else
                            {
                                token=token+nextchar.ToString().Trim();
                            }
                        }

                if (icheckrights)
                {
                    return;
                }
                else
                {
                    Response.Redirect("welcome.aspx");
                }
            }
            }

        protected void BtnDel_Click(object sender, EventArgs e)
        {

        }


        protected void Button1_Click(object sender, EventArgs e)
        {
                Response.Redirect("Welcome.aspx");
        }
        /// <summary>
        /// Two separate if-chains test the selected model: the first covers the plain and AMF
        /// names, the second the HF names. Response.Redirect(url) ends the response, so a match in
        /// the first chain never reaches the second chain or its closing else. Traced: "T60" goes
        /// to Download52.aspx in the first chain. "HF60" misses the first chain and goes to
        /// Download52.aspx in the second. "PRO 2 K" goes to DownloadPro2k.aspx. A name in neither
        /// list falls to the final else and gets the alert.
        /// </summary>
        protected void Btnadd_Click(object sender, EventArgs e)
        {
            if (DropDownList1.Text == "S04 Controler(T)" || DropDownList1.Text == "S02 Controler(T)" || DropDownList1.Text == "T60" || DropDownList1.Text == "C101W" || DropDownList1.Text == "C121" || DropDownList1.Text == "T61N" || DropDownList1.Text == "RS10 Old" || DropDownList1.Text == "RS70 Old" || DropDownList1.Text == "T52" || DropDownList1.Text == "T16" || DropDownList1.Text == "T28-Old" || DropDownList1.Text == "T62" || DropDownList1.Text == "T61" || DropDownList1.Text == "RS20 Old")
            {

                Response.Redirect("Download52.aspx");
            }
            else if (DropDownList1.Text == "PRO 1400" || DropDownList1.Text == "PRO 1400T" || DropDownList1.Text == "T52 F(Wifi)" || DropDownList1.Text == "T52F +(Wifi)" || DropDownList1.Text == "RS 9" || DropDownList1.Text == "RS 20 New(Wifi)" || DropDownList1.Text == "T401F+ (Wifi)" || DropDownList1.Text == "PRO 1100" || DropDownList1.Text == "PRO 1700" || DropDownList1.Text == "PRO 1800" || DropDownList1.Text == "T401F +" || DropDownList1.Text == "T401F (New)" || DropDownList1.Text == "RS20+" || DropDownList1.Text == "C101(NRT) WIFI" || DropDownList1.Text == "T61 F" || DropDownList1.Text == "T71F" || DropDownList1.Text == "Pro1100+")
            {

                Response.Redirect("Download52.aspx");
            }
            // Hardware Setup 2k
            else if (DropDownList1.Text == "Pro 1900T" || DropDownList1.Text == "Pro 1900" || DropDownList1.Text == "PRO 1001" || DropDownList1.Text == "RS70 New" || DropDownList1.Text == "T28 New" || DropDownList1.Text == "PRO 1500" || DropDownList1.Text == "PRO 2 K")
            {
                Response.Redirect("DownloadPro2k.aspx");
            }

            else if (DropDownList1.Text == "AMF 20" || DropDownList1.Text == "AMF 70")
            {

                // AMF models are split the same way as the plain ones. AMF 20, AMF 70 and the
                // longer AMF list go to Download52.aspx, while AMF 28, AMF 2K, AMF 1500 and the
                // AMF 1900 variants go to DownloadPro2k.aspx.
                Response.Redirect("Download52.aspx");
            }
            else if (DropDownList1.Text == "AMF 30" || DropDownList1.Text == "AMF 23" || DropDownList1.Text == "AMF T52F+" || DropDownList1.Text == "AMF T52F" || DropDownList1.Text == "AMF 800" || DropDownList1.Text == "AMF 22" || DropDownList1.Text == "AMF 40" || DropDownList1.Text == "AMF 50" || DropDownList1.Text == "AMF 1400T" || DropDownList1.Text == "AMF 1800" || DropDownList1.Text == "AMF 1001" || DropDownList1.Text == "AMF 1100" || DropDownList1.Text == "AMF 1400" || DropDownList1.Text == "AMF 1700")
            {

                Response.Redirect("Download52.aspx");
            }

            else if (DropDownList1.Text == "AMF 28" || DropDownList1.Text == "AMF 2K" || DropDownList1.Text == "AMF 1900T" || DropDownList1.Text == "AMF 1500" || DropDownList1.Text == "AMF 1900")
            {
                Response.Redirect("DownloadPro2k.aspx");
            }

            // This plain if starts a new chain, so only the HF names below decide whether the
            // final else alert runs. The chain is reached only when the first chain found no
            // match.
            if (DropDownList1.Text == "S04 Controler(HF)" || DropDownList1.Text == "S02 Controler(HF)" || DropDownList1.Text == "HF60" || DropDownList1.Text == "C101HF" || DropDownList1.Text == "HF121" || DropDownList1.Text == "HF61N" || DropDownList1.Text == "HF10 Old" || DropDownList1.Text == "HF70 Old" || DropDownList1.Text == "HF52" || DropDownList1.Text == "HF16" || DropDownList1.Text == "HF28-Old" || DropDownList1.Text == "HF62" || DropDownList1.Text == "HF61" || DropDownList1.Text == "HF20 Old")
            {

                Response.Redirect("Download52.aspx");
            }
            else if (DropDownList1.Text == "HF PRO 1400" || DropDownList1.Text == "HF PRO 1400T" || DropDownList1.Text == "HF52 F(Wifi)" || DropDownList1.Text == "HF52F +(Wifi)" || DropDownList1.Text == "HF 9" || DropDownList1.Text == "HF 20 New(Wifi)" || DropDownList1.Text == "HF401F+ (Wifi)" || DropDownList1.Text == "HF PRO 1100" || DropDownList1.Text == "HF PRO 1700" || DropDownList1.Text == "HF PRO 1800" || DropDownList1.Text == "HF401F +" || DropDownList1.Text == "HF401F (New)" || DropDownList1.Text == "HF20+" || DropDownList1.Text == "HF101(NRT) WIFI" || DropDownList1.Text == "HF61 F" || DropDownList1.Text == "HF71F" || DropDownList1.Text == "HF Pro1100+")
            {

                Response.Redirect("Download52.aspx");
            }
            // Hardware Setup 2k
            else if (DropDownList1.Text == "HF Pro 1900T" || DropDownList1.Text == "HF Pro 1900" || DropDownList1.Text == "HF PRO 1001" || DropDownList1.Text == "HF70 New" || DropDownList1.Text == "HF28 New" || DropDownList1.Text == "HF PRO 1500" || DropDownList1.Text == "HF PRO 2 K")
            {
                // HF models in the 2k group use DownloadPro2k.aspx, matching their non-HF
                // counterparts above.
                Response.Redirect("DownloadPro2k.aspx");
            }
            else
            {
                // Passing true for addScriptTags wraps the alert in script tags, and the alert
                // runs when the returned page loads. The user stays on this page with the same
                // selection.
                System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "dd", "alert('Message: This Device Model Not support Hardware Setup !')", true);
            }

        }

        protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

    }
