/*
 * Lets a signed-in user pick a device model and sends them to one of three hardware setup pages
 * for it. On first load, Page_Load calls CheckRights, which redirects to welcome.aspx when the
 * user's row in Mst_user lacks permission 103. It then fills the model list from mst_machineType1,
 * using the connection string stored in Session["con"]. Btnadd_Click compares the selected name
 * against fixed lists and redirects to UserManager_52.aspx, Pro_PHardware.aspx or
 * ProHardwareSetup.aspx, or shows a browser alert when nothing matches.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DoNetTool.Common;

using Heidarpour.WebControlUI;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxControlToolkit;




public partial class DeviceselectionH : System.Web.UI.Page ,IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
      
                // Set on every request, postbacks included, so the browser does not reuse a cached
                // copy of the page.
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
             
  // Rights, layout and list binding run only on the first load; postbacks skip the rebinding, so
  // the user's chosen model is not reset before Btnadd_Click reads it.
  if (!IsPostBack)
  {
      // CheckRights returns quietly when uid is null, so a visitor without a session reaches the
      // redirect to Default.aspx below.
      CheckRights();
      // A menu type of "H" gives the wrapper the full-width container-fluid class; any other value
      // gives the fixed-width container class.
      if (Database.menutype == "H")
      {
          userlist12.Attributes.Add("class", "container-fluid");
      }
      else
      {
          userlist12.Attributes.Add("class", "container");
      }
      
      string language = Session["language"] as string;


      this.Title = "Device selection";
     
      

            if (Session["uid"] == null)
            {
                Response.Redirect("Default.aspx");
                return;
            }
            DataTable dtbl = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "select distinct MachineType from mst_machineType1");

            // Text and value are both MachineType, so Btnadd_Click can compare DropDownList1.Text
            // directly with model names.
            DropDownList1.DataSource = dtbl;
            DropDownList1.DataTextField = "MachineType";
            DropDownList1.DataValueField = "MachineType";
            DropDownList1.DataBind();
        }
    }

    /// <summary>
    /// Reads the user's comma-separated permission string and redirects to welcome.aspx unless id
    /// 103 appears in it.
    /// </summary>
    private void CheckRights()
    {
        if (Session["uid"] == null)
        {
            return;
        }
        int userId;
        // A uid that is not an integer goes to welcome.aspx; because userId is parsed first, only
        // its digits reach the query text.
        if (!int.TryParse(Session["uid"].ToString().Trim(), out userId))
        {
            Response.Redirect("welcome.aspx");
            return;
        }
        DataTable dt1 = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + userId.ToString());
        // When no user row matches, no check is made and the page keeps loading.
        if (dt1.Rows.Count > 0)
        {

            string strid = "";

            int chkid = 103;
            bool isavailable = false;
            string str = dt1.Rows[0]["per"].ToString();
            // Builds each id character by character, dropping spaces, and compares it only when a
            // comma closes it. For "101, 103," the first comma tests 101 and the second tests 103,
            // which sets isavailable. For "101,103" the last id has no closing comma, so it is
            // never compared.
            for (int i = 0; i < str.Length; i++)
            {
                char ch = str[i];
                if (ch.ToString() == ",")
                {
                    // An empty segment, as in ",,", leaves strid empty, and Convert.ToInt32 then
                    // throws FormatException.
                    if (chkid == Convert.ToInt32(strid))
                    {
                        isavailable = true;
                    }
                    strid = "";
                }
                else
                {
                    strid = strid + ch.ToString().Trim();
                }

            }
            if (isavailable != true)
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
    /// Runs three separate if/else chains of model names. Response.Redirect with one argument ends
    /// the response, so a match stops the method before any later chain runs.
    /// </summary>
    protected void Btnadd_Click(object sender, EventArgs e)

    {

        if (DropDownList1.Text == "S04 Controler(T)" || DropDownList1.Text == "S02 Controler(T)" || DropDownList1.Text == "T60" || DropDownList1.Text == "C101W" || DropDownList1.Text == "C121" || DropDownList1.Text == "T61N" || DropDownList1.Text == "RS10 Old" || DropDownList1.Text == "RS70 Old" || DropDownList1.Text == "T52" || DropDownList1.Text == "T16" || DropDownList1.Text == "T28-Old"  || DropDownList1.Text=="T62" || DropDownList1.Text == "T61" || DropDownList1.Text == "RS20 Old") 
        {
            Response.Redirect("UserManager_52.aspx");

        }

       
    
        else
        if (DropDownList1.Text == "PRO 1400" || DropDownList1.Text == "PRO 1400T" || DropDownList1.Text == "T52 F(Wifi)" || DropDownList1.Text == "T52F +(Wifi)" || DropDownList1.Text == "RS 9" || DropDownList1.Text == "RS 20 New(Wifi)" || DropDownList1.Text == "T401F+ (Wifi)" || DropDownList1.Text == "PRO 1100" || DropDownList1.Text == "PRO 1700" || DropDownList1.Text == "PRO 1800" || DropDownList1.Text == "T401F +" || DropDownList1.Text == "T401F (New)" || DropDownList1.Text == "RS20+" || DropDownList1.Text == "C101(NRT) WIFI" || DropDownList1.Text == "T61 F" || DropDownList1.Text == "T71F" || DropDownList1.Text =="Pro1100+") 
        {
            Response.Redirect("Pro_PHardware.aspx");

        }

        else

        if (DropDownList1.Text == "Pro 1900T" || DropDownList1.Text == "Pro 1900" || DropDownList1.Text == "PRO 1001" || DropDownList1.Text == "RS70 New" || DropDownList1.Text == "T28 New" || DropDownList1.Text == "PRO 1500" || DropDownList1.Text == "PRO 2 K")
        {
            Response.Redirect("ProHardwareSetup.aspx");

        }

        // Starts a new chain rather than continuing the one above. It is reached only when nothing
        // in the first chain matched.
        if (DropDownList1.Text == "S04 Controler(HF)" || DropDownList1.Text == "S02 Controler(HF)" || DropDownList1.Text == "HF60" || DropDownList1.Text == "HF101W" || DropDownList1.Text == "HF121" || DropDownList1.Text == "HF61N" || DropDownList1.Text == "HF10 Old" || DropDownList1.Text == "HF70 Old" || DropDownList1.Text == "T52" || DropDownList1.Text == "HF16" || DropDownList1.Text == "HF28-Old" || DropDownList1.Text == "HF62" || DropDownList1.Text == "HF61" || DropDownList1.Text == "HF20 Old")
        {
            Response.Redirect("UserManager_52.aspx");

        }
   
    
        else
        if (DropDownList1.Text == "HF PRO 1400" || DropDownList1.Text == "HF PRO 1400T" || DropDownList1.Text == "HF52 F(Wifi)" || DropDownList1.Text == "HF52F +(Wifi)" || DropDownList1.Text == "HF 9" || DropDownList1.Text == "HF 20 New(Wifi)" || DropDownList1.Text == "HF401F+ (Wifi)" || DropDownList1.Text == "HF PRO 1100" || DropDownList1.Text == "PRO 1700" || DropDownList1.Text == "HF PRO 1800" || DropDownList1.Text == "HF401F +" || DropDownList1.Text == "HF401F (New)" || DropDownList1.Text == "HF20+" || DropDownList1.Text == "HF101(NRT) WIFI" || DropDownList1.Text == "HF61 F" || DropDownList1.Text == "HF71F" || DropDownList1.Text == "HF Pro1100+")
        {
            Response.Redirect("Pro_PHardware.aspx");

        }

        else

        if (DropDownList1.Text == "HF Pro 1900T" || DropDownList1.Text == "HF Pro 1900" || DropDownList1.Text == "HF PRO 1001" || DropDownList1.Text == "HF70 New" || DropDownList1.Text == "HF28 New" || DropDownList1.Text == "HF PRO 1500" || DropDownList1.Text == "HF PRO 2 K"  )
        {
            Response.Redirect("ProHardwareSetup.aspx");

        }
        
        // Only this last chain has a final else, so the alert appears only when the name matched
        // no list in any chain.
        if (DropDownList1.Text == "AMF 20" || DropDownList1.Text == "AMF 70") 
        {
            Response.Redirect("UserManager_52.aspx");

        }

    
        else
        if (DropDownList1.Text == "AMF 30" || DropDownList1.Text == "AMF 23" || DropDownList1.Text == "AMF T52F+" || DropDownList1.Text == "AMF T52F" || DropDownList1.Text == "AMF 800" || DropDownList1.Text == "AMF 22" || DropDownList1.Text == "AMF 40" || DropDownList1.Text == "AMF 50" || DropDownList1.Text == "AMF 1400T" || DropDownList1.Text == "AMF 1800" || DropDownList1.Text == "AMF 1001" || DropDownList1.Text == "AMF 1100" || DropDownList1.Text == "AMF 1400" || DropDownList1.Text == "AMF 1700") 
        {
            Response.Redirect("Pro_PHardware.aspx");

        }

        else

        if (DropDownList1.Text == "AMF 28" || DropDownList1.Text == "AMF 2K" || DropDownList1.Text == "AMF 1900T" || DropDownList1.Text == "AMF 1500" || DropDownList1.Text == "AMF 1900" ) 
        {
            Response.Redirect("ProHardwareSetup.aspx");

        }
 
        else
        {
            // The fixed key "dd" registers the alert script once for this page type and shows it
            // in the browser after the postback.
            ScriptManager.RegisterStartupScript(this, GetType(), "dd", "alert('Message: This Device Model Not support Hardware Setup !')", true);
        }

    }
  

    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
}
