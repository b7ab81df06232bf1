/*
 * Records a dealer inquiry from a public form. Each load sets Database._WF_APPLICATION1 from the
 * SqlConnFkWeb connection string entry. The save handler inserts the form fields into Delaers with
 * type "Delar", thanks the user and clears the boxes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class registration : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Load runs before the click handlers, so cmdsave_Click always finds this connection
        // string set for the current request.
        Database._WF_APPLICATION1 = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
    }
    protected void cmdsave_Click(object sender, EventArgs e)
    {
        try
        {
            string industry = "";
           
                // Every inquiry from this form is stored with this fixed type value.
                industry = "Delar";
          
            // Each field is trimmed and its single quotes are doubled to keep it inside its SQL
            // literal. TextBox1 fills nooftech and TextBox2 fills noofsale.
            Database.ExecuteText(Database._WF_APPLICATION1, "Insert into  Delaers(contact,companyName,Mobileno,city,stat,email ,pin,Address,type1,Desc1,nooftech,noofsale,telno) values('" + txtcontact.Text.Trim().Replace("'", "''") + "','"
        + txtcompanyName.Text.Trim().Replace("'", "''") + "','" + txtMobileno.Text.Trim().Replace("'", "''") + "','" + txtcity.Text.Trim().Replace("'", "''") + "','"
        + txtstate.Text.Trim().Replace("'", "''") + "','" + txtemail.Text.Trim().Replace("'", "''") + "','" + txtpin.Text.Trim().Replace("'", "''") + "','"
        + txtaddress.Text.Trim().Replace("'", "''") + "','" + industry + "','" + txtremark.Text.Trim().Replace("'", "''") + "','" + TextBox1.Text.Trim().Replace("'", "''") + "','" + TextBox2.Text.Trim().Replace("'", "''") + "','" + txttelphonenumber.Text.Trim().Replace("'", "''") + "')");
            // This line is reached only when the insert did not throw. A failure goes to the empty
            // catch, so no message appears and the fields keep their text.
            string strMessagecolor1 = "<script> alert('Message: thanks for showing interest in our company   !')</script>";
            this.Page.RegisterStartupScript("vv", strMessagecolor1);

            // The typed values are cleared after the thank-you alert, so one submission is not
            // inserted twice by a second click.
            txtcontact.Text = "";
            txtcity.Text = "";
            txtcompanyName.Text = "";
            txtMobileno.Text = "";
            txtstate.Text = "";
            TextBox2.Text = "";
            TextBox1.Text = "";
            txttelphonenumber.Text = "";
            txtemail.Text = "";
            txtpin.Text = "";
            txtaddress.Text = "";

        }
        catch (Exception)
        {
        }

    }
    protected void cmdcancel_Click(object sender, EventArgs e)
    {

    }
    protected void cmdlogin_Click(object sender, EventArgs e)
    {

    }
    protected void txtpassword_TextChanged(object sender, EventArgs e)
    {
    }
}
