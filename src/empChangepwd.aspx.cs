/*
 * Lets a signed-in user change their password. On first load it picks the layout class from
 * Database.menutype, sets label and button captions for the session language, and sends users
 * without a session user type to the login page. On save, admins are checked by numeric uid and
 * everyone else by employee code. A matching old password is replaced by the new one, and each
 * outcome is reported in a browser alert registered as a startup script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

public partial class empChangepwd : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Turning off caching makes the browser fetch the form again instead of showing a stored
        // copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        if (!IsPostBack)
        {
            // "H" gives the full-width container-fluid layout; any other value gives the
            // fixed-width container.
            if (Database.menutype == "H")
            {
                empchangepassword.Attributes.Add("class", "container-fluid");
            }
            else
            {

                empchangepassword.Attributes.Add("class", "container");
            }

            // For a language none of these branches matches, the captions set in markup stay as
            // they are.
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
                cmdsave.Text = "ประหยัด";
                cmdcancel.Text = "ยกเลิก";

            }
            else if (Session["language"] == "Persian")
            {
                lblChangePassword.Text = "تغییر رمز عبور";
                lblOldPassword.Text = "رمز عبور قدیمی";
                lblNewPassword.Text = "رمز عبور جدید";
                cmdsave.Text = "ذخیره";
                cmdcancel.Text = "انصراف";
            }
            else if (Session["language"] == "Arabic")
            {
                lblChangePassword.Text = "تغيير كلمة السر";
                lblOldPassword.Text = "كلمة السر القديمة ";
                lblNewPassword.Text = "كلمة السر الجديدة ";
                cmdsave.Text = "حفظ";
                cmdcancel.Text = "إلغاء";
            }
            else if (Session["language"] == "Turkish")
            {
                lblChangePassword.Text = "Sifre  degistir";
                lblOldPassword.Text = "Eski sifre";
                lblNewPassword.Text = "Yeni sifre";
                cmdsave.Text = "Kayıt etmek";
                cmdcancel.Text = "İptal etmek";
            }

            // Checked only on first load; cmdsave_Click repeats the check for postbacks.
            if (Session["utype"] == null)
            {
                Response.Redirect("Default.aspx");
            }



        }

    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        // When the session has expired utype is null, so the user is sent back to the login page.
        if (Session["utype"] == null)
        {
            // Redirect(url) ends the response, so the code below runs only when a user type is in
            // session.
            Response.Redirect("Default.aspx");
        }
        // The comparison with "admin" is exact and case-sensitive; any other user type takes the
        // employee path.
        if (Session["utype"].ToString() == "admin")
        {
            try
            {
                // int.Parse throws on a non-numeric uid, and the catch shows that message; any
                // returned row counts as a matching old password.
                DataTable dt = TelreVo.BusinessObject.ValidatePassword(int.Parse(Session["uid"].ToString()), txtOld.Text);

                if (dt.Rows.Count > 0)
                {
                    TelreVo.BusinessObject.ChangePassword(txtNew.Text, int.Parse(Session["uid"].ToString()));
                    string message = "<script> alert('Message: Your Password Successfully Changed')</script>";
                    Page.RegisterStartupScript("vv", message);

                }
                else
                {
                    string message = "<script> alert('Error: Your Old Password not matched to database please try again ')</script>";
                    Page.RegisterStartupScript("vv", message);
                }
            }

            catch (Exception ee)
            {
                // The exception text is placed as-is inside the alert string.
                string message = "<script> alert('" + ee.Message + " ')</script>";
                Page.RegisterStartupScript("vv", message);

            }
        }
        else
        {
            try
            {
                // A missing empcode makes ToString throw, which the catch below reports in an
                // alert.
                DataTable dt = TelreVo.BusinessObject.Select_Emp_ValidatePassword(Session["empcode"].ToString(), txtOld.Text);

                if (dt.Rows.Count > 0)
                {
                    TelreVo.BusinessObject.Update_EmpPassword(txtNew.Text, Session["empcode"].ToString());
                    string message = "<script> alert('Message: Your Password Successfully Changed')</script>";
                    Page.RegisterStartupScript("vv", message);

                }
                else
                {

                    string message = "<script> alert('Error: Your Old Password not matched to database please try again ')</script>";
                    Page.RegisterStartupScript("vv", message);
                }

            }
            catch (Exception ee)
            {
                string message = "<script> alert('" + ee.Message + " ')</script>";
                Page.RegisterStartupScript("vv", message);

            }
        }


    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("welcome.aspx");
    }
}
