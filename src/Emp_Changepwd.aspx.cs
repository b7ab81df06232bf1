/*
 * Changes the signed-in user's password once the old one has been checked. On first load it sets
 * the label and button captions for an English, Thai or Arabic session language and sends users
 * with no session user type to Default.aspx. Saving branches on Session["utype"]. An "admin" user
 * is checked and updated by numeric user id through BusinessObject.ValidatePassword and
 * ChangePassword. Anyone else is handled by Session["empcode"] through Select_Emp_ValidatePassword
 * and Update_EmpPassword. Every outcome, including an exception, is reported to the user in a
 * startup alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
    
    public partial class Emp_Changepwd : System.Web.UI.Page
    {
        
        /// <summary>
        /// Profile property.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            if (!IsPostBack)
            {
                // When the session language is none of these three values, the code assigns no
                // captions at all.
                if (Session["language"] == "English")
                {
                    lblChangePassword.Text = "Change Password";
                    lblOldPassword.Text = "Old Password";
                    lblNewPassword.Text = "New Password";
                    cmdsave.Text = "Save";
                    cmdcancel.Text = "Cancel";
                 
                }
                else if (Session["language"] == "Thai")
                {
                    lblChangePassword.Text = "เปลี่ยนรหัสผ่าน";
                    lblOldPassword.Text = "รหัสผ่านเก่า";
                    lblNewPassword.Text = "รหัสผ่านใหม่";
                    cmdsave.Text= "บันทึก";
                    cmdcancel.Text= "ยกเลิก";
                }
                else if (Session["language"] == "Arabic")
                {
                    lblChangePassword.Text = "تغيير كلمة السر";
                    lblOldPassword.Text = "كلمة السر القديمة";
                    lblNewPassword.Text = "كلمة السر الجديدة";
                    cmdsave.Text = "حفظ";
                    cmdcancel.Text = "إلغاء";
                }
                // This check runs after the captions are set, but the redirect still happens
                // before the page renders.
                if (((Session["utype"]) == null))
                {
                    Response.Redirect("Default.aspx");
                }
            }
        }

        protected void cmdsave_Click(object sender, EventArgs e)
        {
            // Checked again on postback because Page_Load performs its check only on the first
            // request.
            if (((Session["utype"]) == null))
            {
                Response.Redirect("Default.aspx");
                return;
            }
            if (Session["utype"].ToString() == "admin")
            {
                try
                {
                    // int.Parse throws on a missing or non-numeric uid, and the catch below turns
                    // that into an alert.
                    int userId = int.Parse(Session["uid"].ToString());
                    DataTable dt = TelreVo.BusinessObject.ValidatePassword(userId,txtOld.Text);
                    // Any returned row means the old password matched. Only then is the new
                    // password saved, so a wrong old password changes nothing.
                    if (dt.Rows.Count > 0)
                    {
                        TelreVo.BusinessObject.ChangePassword(txtNew.Text, int.Parse(Session["uid"].ToString()));
                        string ab = "<script> alert('Message: Your Password Successfully Changed')</script>";
                        // Page.RegisterStartupScript emits the string as given, which is why it
                        // carries its own script tags.
                        this.Page.RegisterStartupScript("vv", ab);
                    }
                    else
                    {
                        string ab = "<script> alert('Error: Your Old Password not matched to database please try again ')</script>";
                        this.Page.RegisterStartupScript("vv", ab);
                    }
                }
                catch (Exception ex)
                {
                    // The exception message is JavaScript-encoded before it is placed inside the
                    // quoted alert, so quotes or line breaks in it cannot end the string early.
                    string ab = "<script> alert('" + HttpUtility.JavaScriptStringEncode(ex.Message.ToString()) + " ')</script>";
                    this.Page.RegisterStartupScript("vv", ab);
                }
            }
            else
            {
                try
                {
                    // Non-admin users are identified by Session["empcode"] rather than uid. A null
                    // empcode throws on ToString here and ends up in the catch alert.
                    DataTable dt = TelreVo.BusinessObject.Select_Emp_ValidatePassword(Session["empcode"].ToString(), txtOld.Text);
                    if (dt.Rows.Count > 0)
                    {
                        TelreVo.BusinessObject.Update_EmpPassword(txtNew.Text, Session["empcode"].ToString());
                        string ab = "<script> alert('Message: Your Password Successfully Changed')</script>";
                        this.Page.RegisterStartupScript("vv", ab);
                    }
                    else
                    {
                        string ab = "<script> alert('Error: Your Old Password not matched to database please try again ')</script>";
                        this.Page.RegisterStartupScript("vv", ab);
                    }
                }
                catch (Exception ex)
                {
                    // The same encoded-message alert as the admin branch reports failures from the
                    // employee lookup or update.
                    string ab = "<script> alert('" + HttpUtility.JavaScriptStringEncode(ex.Message.ToString()) + " ')</script>";
                    this.Page.RegisterStartupScript("vv", ab);
                }
            }
        }
        protected void cmdcancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("EmployeeProfile.aspx");
        }

}
