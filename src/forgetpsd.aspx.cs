/*
 * Recovers login details by corporate id or by company email. It looks up the matching User_Info
 * row in the main database. It then opens that company's own database, named by the row's domain
 * column, and mails the first user's login id and password. The mail goes to the row's company
 * email and uses the RecoverPassword.txt template. Every outcome is reported as a browser alert
 * registered under the same key.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class forgetpsd : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        main128.Attributes.Add("class", Database.colorcss);
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Set here so the lookups below query the SqlConnFkWeb database.
        Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        DataTable dt1 = null;
        // RadioButton2 selects corporate-id lookup; otherwise the email field is used.
        if (RadioButton2.Checked == true)
        {
            if (txtloginname.Text.Trim() == "")
            {

                string script1 = "<script> alert('Message: Required Corporate Id !')</script>";

                Page.RegisterStartupScript("vv", script1);
                return;
            }

            // Doubling single quotes keeps the value inside the SQL literal, so O'Neil becomes
            // O''Neil.
            dt1 = Database.ExecuteTextDataTable(Database._WF_APPLICATION, "Select * from User_Info where  domain='" + txtloginname.Text.Trim().Replace("'", "''") + "'");


            if (dt1.Rows.Count < 1)
            {

                string script1 = "<script> alert('Message: This Corporate Id not Found In Our Database  !')</script>";

                Page.RegisterStartupScript("vv", script1);
                return;
            }

        }
        else
        {

            if (txtemail.Text.Trim() == "")
            {

                string script1 = "<script> alert('Message: Required Email Address !')</script>";

                Page.RegisterStartupScript("vv", script1);
                return;
            }

            dt1 = Database.ExecuteTextDataTable(Database._WF_APPLICATION, "Select * from User_Info where   CompanyEmail ='" + txtemail.Text.Trim().Replace("'", "''") + "'");


            if (dt1.Rows.Count < 1)
            {

                string script1 = "<script> alert('Message: This Email Address not Found In Our Database  !')</script>";

                Page.RegisterStartupScript("vv", script1);
                return;
            }
        }

        // Both branches return when no row matched, so this holds whenever it is reached.
        if (dt1.Rows.Count > 0)
        {
            try
            {


                // Keeps the server and credentials but swaps Initial Catalog for the row's domain
                // value, so domain "acme" targets the acme database.
                string Database1 = new System.Data.SqlClient.SqlConnectionStringBuilder(Database._WF_APPLICATION) { InitialCatalog = dt1.Rows[0]["domain"].ToString() }.ConnectionString;


                // Sorting by user_id makes row 0 the user with the lowest id, and only that
                // account is mailed.
                DataTable dtfg = Database.ExecuteTextDataTable(Database1, "Select  * from mst_user  Order by user_id");


                // If the company database has no users, nothing is sent and no alert appears.
                if (dtfg.Rows.Count > 0)
                {
                    Session["Companyname"] = dt1.Rows[0]["CompanyName"].ToString();



                    // The corporate id shown comes from the SqlCon column, not domain.
                    string regardingdata = "Your Corporate Id: " + dt1.Rows[0]["SqlCon"].ToString() + " </br>User Name: " + dtfg.Rows[0]["user_login_id"].ToString() + " </br> Password: " + dtfg.Rows[0]["user_password"].ToString();

                    string message = System.IO.File.ReadAllText(MapPath("~/App_Data/RecoverPassword.txt"));

                    message = message.Replace("DataHere", regardingdata);

                    string Company = ConfigurationManager.ConnectionStrings["CompanyName"].ConnectionString;

                    string Phoneno = ConfigurationManager.ConnectionStrings["Phoneno"].ConnectionString;

                    string email = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;

                    // The template's literal company name, phone and address are swapped for
                    // configuration values. A missing entry throws and falls to the catch below.
                    message = message.Replace("Contoso Devices Ltd", Company);

                    message = message.Replace("Ph: (000)00000000,(000)00000001", Phoneno);


                    message = message.Replace("info@company.example", email);
                    SendEmail mailer = new SendEmail();

                    string username = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
                    // The recipient is the matched row's companyemail, not the address typed in.
                    mailer.sendmail(dt1.Rows[0]["companyemail"].ToString(), message, "Attendance Management Password Recover");

                    mailer.Dispose();


                    string script1 = "<script> alert('Message: Your Login Details send your email Please check your email !')</script>";

                    Page.RegisterStartupScript("vv", script1);
                    return;

                }


            }
            catch (Exception we)
            {

                // Any failure in the lookup, the template read or the send gives this same alert.
                string script1 = "<script> alert('Message: Some issue with your Database !')</script>";

                Page.RegisterStartupScript("vv", script1);
            }




        }
    }
}
