/*
 * Shows the corporate attendance policy to signed-in users who hold right 6 and saves their edits.
 * Page_Load sends sessions without "uid" to Default.aspx and runs CheckRights. It then fills the
 * form from the first Mst_CorpPolicy row. BtnAdd_Click maps the controls back to the same codes,
 * sends them to BusinessObject.UpdateMst_CorpPolicy, and goes to Welcome.aspx. The three
 * TextChanged handlers only check that a time box parses and show an alert if it does not. Both
 * queries use the connection string held in Session "con".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Net.NetworkInformation;
using TelreVo;
using System.Net.Sockets;
using System.Windows;
using System.Web.Configuration;
using System.Security;
using System.Data.OleDb;

public partial class CorporatePolicy : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Runs only on the first request. Postbacks keep the user's edits in view state and skip
        // the session and rights checks.
        if (!(IsPostBack))
        {
            if ((((Session["uid"]) == null)))
            {
                Response.Redirect("Default.aspx");
                return;
            }

            CheckRights();
            // FmtTime formats the three minute columns as time text, and a null SalCalMode becomes
            // 0. Only row 0 is read, so extra rows are ignored.
            System.Data.DataTable dtloc = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "SELECT dbo.FmtTime([DuplidatePunchMin]) AS [DuplidatePunchMin],dbo.FmtTime([MaxEarlyComming]) AS [MaxEarlyComming],dbo.FmtTime([MaxLateGoing]) AS [MaxLateGoing],[MinPresentForWO],[AWAasAAA],[OTFormula],[WorkHrCalc],[ShowPayroll],isnull(SalCalMode,0)as SalCalMode,AbsentonSinglePunch  FROM dbo.Mst_CorpPolicy Order by [DuplidatePunchMin] ");

            if (dtloc.Rows.Count > 0)
            {
                // The bit column reads as "True" or "False". Any text other than "False" ticks
                // Chkfix.
                if (dtloc.Rows[0]["SalCalMode"].ToString() == "False")
                {
                    Chkfix.Checked = false;
                }
                else
                {
                    Chkfix.Checked = true;
                }
                this.txtchekmin.Text = dtloc.Rows[0]["DuplidatePunchMin"].ToString();
                // Pads four-character times to five, e.g. "9:30" becomes "09:30", so they match
                // the "hh:mm" form that BtnAdd_Click and the TextChanged handlers expect.
                if (txtchekmin.Text.Length == 4)
                {
                    this.txtchekmin.Text = "0" + txtchekmin.Text;
                }
                this.txtmaxearly.Text = dtloc.Rows[0]["MaxEarlyComming"].ToString();
                if (txtmaxearly.Text.Length == 4)
                {
                    this.txtmaxearly.Text = "0" + txtmaxearly.Text;
                }



                this.txtmaxrate.Text = dtloc.Rows[0]["MaxLateGoing"].ToString();
                if (txtmaxrate.Text.Length == 4)
                {
                    this.txtmaxrate.Text = "0" + txtmaxrate.Text;
                }
                
                this.txtnoofweek.Text = dtloc.Rows[0]["MinPresentForWO"].ToString();
                // bool.Parse accepts only "True" or "False" text. A null column gives empty text
                // and throws.
                this.chkaaa.Checked = bool.Parse(dtloc.Rows[0]["AWAasAAA"].ToString());
                  this.chkpayroll.Checked = bool.Parse(dtloc.Rows[0]["ShowPayroll"].ToString());
                // OTFormula codes 1, 2 and 3 select optout, optworking and optearly, the same
                // codes BtnAdd_Click writes. Any other value leaves the buttons as set in the
                // markup.
                if (int.Parse(dtloc.Rows[0]["OTFormula"].ToString()) == 1)
                {
                    this.optout.Checked = true;
                    optearly.Checked = false;
                    optworking.Checked = false;
                }
                else if (int.Parse(dtloc.Rows[0]["OTFormula"].ToString()) == 2)
                {
                    this.optworking.Checked = true;
                    this.optout.Checked = false;
                    optearly.Checked = false;
                }
                else if (int.Parse(dtloc.Rows[0]["OTFormula"].ToString()) == 3)
                {
                    this.optearly.Checked = true;
                    this.optworking.Checked = false;
                    this.optout.Checked = false;
                }
                // WorkHrCalc codes 1, 2 and 3 select rdcalallinout, RdCalFirstinLastOut and
                // RdCalFirstInLastOutWithLunch, matching rdGroup in BtnAdd_Click.
                if (int.Parse(dtloc.Rows[0]["WorkHrCalc"].ToString()) == 1)
                {
                    this.RdCalFirstinLastOut.Checked = false;
                    RdCalFirstInLastOutWithLunch.Checked = false;
                    this.rdcalallinout.Checked = true;
                }
                else if (int.Parse(dtloc.Rows[0]["WorkHrCalc"].ToString()) == 2)
                {
                    this.RdCalFirstinLastOut.Checked = true;
                    RdCalFirstInLastOutWithLunch.Checked = false;
                   
                    this.rdcalallinout.Checked = false;
                }
                else if (int.Parse(dtloc.Rows[0]["WorkHrCalc"].ToString()) == 3)
                {
                    RdCalFirstInLastOutWithLunch.Checked = true;
                    this.RdCalFirstinLastOut.Checked = false;
                    this.rdcalallinout.Checked = false;
                }
                // Only the text "1" ticks chk2. Any other value clears it.
                chk2.Checked = (dtloc.Rows[0]["AbsentonSinglePunch"].ToString() == "1") ? true : false;
            }





        }
    }
        /// <summary>
        /// Reads the user's "per" column as numbers each ended by a comma and grants access when
        /// one equals 6. Only entries followed by a comma are tested: "3,6," passes, but in "3,6"
        /// the last 6 is never checked. Two commas in a row give an empty entry, and
        /// Convert.ToInt32 throws on it. If no user row is found, no redirect happens.
        /// </summary>
        private void CheckRights()
    {
            // uid is parsed as a long first, so only its digits reach the SQL text. A non-numeric
            // uid throws.
            DataTable dtloc = Database.ExecuteTextDataTable(HttpContext.Current.Session["con"].ToString(), "Select * from  Mst_user Where  User_Id=" + long.Parse(Session["uid"].ToString().Trim()).ToString());



            if (dtloc.Rows.Count > 0)
            {
                String entry = string.Empty;
                int requiredRight = 6; bool hasRight = false;

                Object ch;
                string rights = dtloc.Rows[0]["per"].ToString();
                for (int j = 0; j < rights.Length; j++)
                {
                    ch = rights[j];
                    if (ch.ToString() == ",")
                    {
                        if (requiredRight == Convert.ToInt32(entry))
                        {
                            hasRight = true;
                        }
                        entry = ""; continue;
                    }
                    else
                    {
                        // Trims each character, so spaces between digits and commas are dropped,
                        // e.g. " 6 ," yields "6".
                        entry = entry + ch.ToString().Trim(); continue;
                    }


                }
                if (!hasRight)
                {
                    Response.Redirect("welcome.aspx");
                }

            }

    }
    protected void BtnAdd_Click(object sender, EventArgs e)
    {
        // opt stays 0 when no overtime button is checked.
        int opt = 0;
        if (optout.Checked == true)
        {
            opt = 1;
        }
        else if (optworking.Checked == true)
        {
            opt = 2;
        }
        else if (optearly.Checked == true)
        {
            opt = 3;
        }

        // If none of the three boxes is checked, rdGroup stays empty and Convert.ToInt32 throws
        // inside the try, which shows the alert. If several are checked, the last one checked
        // wins.
        string rdGroup = "";
        if (rdcalallinout.Checked == true)
        {
            rdGroup = "1";
        }
        if (RdCalFirstinLastOut.Checked == true)
        {
            rdGroup = "2";
        }
        if (RdCalFirstInLastOutWithLunch.Checked == true)
        {
            rdGroup = "3";
        }

        // Colons become dots so "hh:mm" parses as a decimal, e.g. "00:15" becomes 0.15. The boxes
        // are written back; a failed save puts the colons back in the three time boxes.
        string tim = txtchekmin.Text;
        tim = tim.Replace(':', '.');
        txtchekmin.Text=tim;
        tim = txtmaxearly.Text;
        tim = tim.Replace(':', '.');
        txtmaxearly.Text=tim;
        tim = txtmaxrate.Text;
        tim = tim.Replace(':', '.');
        txtmaxrate.Text=tim;
        // txtnoofweek gets the same dot swap but keeps its dots when the save fails.
        tim = txtnoofweek.Text;
        tim = tim.Replace(':', '.');
        txtnoofweek.Text=tim; 
        bool chkabslt = chk2.Checked;
        // A parse or save failure keeps the user on the page and shows an alert.
        try
        {
            // decimal.Parse uses the current culture's decimal separator, so "00.15" reads as 0.15
            // where that separator is a dot.
            BusinessObject.UpdateMst_CorpPolicy(decimal.Parse(this.txtchekmin.Text),
                     decimal.Parse(this.txtmaxearly.Text), decimal.Parse(this.txtmaxrate.Text),
                      decimal.Parse(this.txtnoofweek.Text), this.chkaaa.Checked,
                      opt, Convert.ToInt32(rdGroup), chkpayroll.Checked, chkabslt, Chkfix.Checked);
            // The redirect is inside the try. In .NET Framework, Response.Redirect(url) throws
            // ThreadAbortException, which the first catch passes on.
            Response.Redirect("Welcome.aspx");
        }
        catch (System.Threading.ThreadAbortException)
        {
            // Rethrowing lets the redirect finish instead of showing the failure alert.
            throw;
        }
        catch (Exception ex)
        {
            txtchekmin.Text = txtchekmin.Text.Replace('.', ':');
            txtmaxearly.Text = txtmaxearly.Text.Replace('.', ':');
            txtmaxrate.Text = txtmaxrate.Text.Replace('.', ':');
            this.Page.RegisterStartupScript("savefail", "<script> alert('Message: Policy could not be saved. Check the values entered.')</script>");
            return;
        }
    }
    /// <summary>
    /// Leaves without saving. The form values are discarded.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Redirect("Welcome.aspx");
    }
    /// <summary>
    /// Checks the text only. A value such as "abc" shows an alert, but the text stays in the box
    /// and the saved values are not changed.
    /// </summary>
    protected void txtchekmin_TextChanged(object sender, EventArgs e)
    {
        try
        {
            TimeSpan t= TimeSpan.Parse(txtchekmin.Text);

        }
        catch (Exception ex)
        {

            String test = "<script> alert('Message: Check Time for Remove Duplicate Punch :')</script>";
            // All three handlers register under the key "vv". A second script under the same key
            // is ignored, so a postback that fails more than one box shows only the first alert.
            this.Page.RegisterStartupScript("vv", test);
        }

    }
    protected void txtmaxearly_TextChanged(object sender, EventArgs e)
    {
        try
        {
            TimeSpan t= TimeSpan.Parse(txtmaxearly.Text);

        }
        catch (Exception ex)
        {

            String test = "<script> alert('Message: Check Time for Max.Early Hour :')</script>";
            this.Page.RegisterStartupScript("vv", test);
        }


    }
    protected void txtmaxrate_TextChanged(object sender, EventArgs e)
    {
        try
        {
            TimeSpan t= TimeSpan.Parse(txtmaxrate.Text);

        }
        catch (Exception ex)
        {

            String test = "<script> alert('Message: Check Time Max Late departure :')</script>";
            this.Page.RegisterStartupScript("vv", test);
        }


    }
}
