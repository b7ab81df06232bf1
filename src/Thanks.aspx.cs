/*
 * Handles the return from the payment gateway, showing the posted TXNID and status. A "success"
 * status is kept only when MakePayment.GatewayStatus reports the transaction as paid. For a
 * confirmed payment it marks the matching Onlinesupportpayment row Done, fills the receipt labels
 * from that row, and emails an HTML receipt placed into the MailForClient.txt template. If the
 * account name is in session, it then records the purchase in Payment_TRan from session values and
 * clears them. An error in the first stage turns the shown status into failure, which skips the
 * second stage.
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
using System.IO;
public class Thanks : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Label lblbrand;
    protected Label lblemail;
    protected Label Label3;
    protected Label TXNID;
    protected Label ORDERID;
    protected Label cmpname;
    protected Label EmlID;
    protected Label lblphoneno;
    protected Label lblstartDate;
    protected Label LblEndDate;
    protected Label Amt;
    protected Label pertax;
    protected Label Tamt;
    protected Panel ss;
    protected Label Label1;
    protected Label Label2;
    protected HtmlForm Form1;
    protected HtmlGenericControl main135;

    protected void Page_Load(object sender, EventArgs e)
    {

        lblemail.Text = ConfigurationManager.ConnectionStrings["email1"].ConnectionString;
        Label3.Text = ConfigurationManager.ConnectionStrings["Phoneno"].ConnectionString;
        lblbrand.Text = ConfigurationManager.ConnectionStrings["CompanyName"].ConnectionString;
        main135.Attributes.Add("class", Database.colorcss);
        
        if (!IsPostBack)
        {
            // ORDERID shows the posted status, not an order id, and the later steps branch on its
            // text.
            TXNID.Text = Request.Form["TXNID"];
            ORDERID.Text = Request.Form["status"];
            if (ORDERID.Text.Trim() == "success" && MakePayment.GatewayStatus(TXNID.Text) != "paid") ORDERID.Text = "unpaid"; // the gateway, not the post, says whether it was paid


            // Any status other than exactly "success" after trimming skips every database and mail
            // step.
            if (ORDERID.Text.Trim() == "success")
            {
                try
                {
                    // Sets the shared static connection strings here, so the queries below use the
                    // SqlConnFkWeb entry even if no other page has run.
                    Database._WF_APPLICATION1 = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
                    Database._WF_APPLICATION = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;

                    using (SqlConnection conn = new SqlConnection(Database._WF_APPLICATION))
                    {
                        // A transaction id with no matching row updates nothing; the read below
                        // then finds no row, so the labels and mail are skipped.
                        SqlCommand cmd = new SqlCommand("update   Onlinesupportpayment  set PaymentStatus='Done' where Transactionid=@Transactionid", conn);
                        cmd.Parameters.AddWithValue("@Transactionid", TXNID.Text.Trim());
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }

                    DataTable dtdd = new DataTable();
                    // Style 103 formats both dates as dd/mm/yyyy text.
                    using (SqlDataAdapter da = new SqlDataAdapter("Select CompanyName,Contactnumber,CompanyAddress,ContactPerson,EmailID,MachineModel,Amount,Amountwithtax,CONVERT(char(10),PaymentDate,103) as PaymentDate,  CONVERT(char(10),ServiceEndDate,103) as ServiceEndDate from Onlinesupportpayment where Transactionid=@Transactionid ", Database._WF_APPLICATION))
                    {
                        da.SelectCommand.Parameters.AddWithValue("@Transactionid", TXNID.Text.Trim());
                        da.Fill(dtdd);
                    }
                    if (dtdd.Rows.Count > 0)
                    {
                        cmpname.Text = dtdd.Rows[0]["CompanyName"].ToString();
                        EmlID.Text = dtdd.Rows[0]["EmailID"].ToString();
                        Amt.Text = dtdd.Rows[0]["Amount"].ToString();
                        // The tax shown is 18 percent in integer arithmetic: Amount 1000 gives
                        // 180, while 55 gives 990 / 100 = 9, with the fraction dropped.
                        pertax.Text = (Convert.ToInt32(dtdd.Rows[0]["Amount"]) * 18 / 100).ToString();

                        // The total comes from the stored Amountwithtax column, not from Amount
                        // plus pertax.
                        Tamt.Text = Convert.ToString(dtdd.Rows[0]["Amountwithtax"]);

                        lblphoneno.Text = dtdd.Rows[0]["Contactnumber"].ToString();

                        lblstartDate.Text = dtdd.Rows[0]["PaymentDate"].ToString();

                        LblEndDate.Text = dtdd.Rows[0]["ServiceEndDate"].ToString();
                        string messBody = "";
                        string msgdfd = "";
                        // Mail is sent only when the address has more than two characters.
                        if (EmlID.Text.Trim().Length > 2)
                        {

                            messBody = "<b>Dear " + cmpname.Text.Trim() + ", Thanks for Paying .</b>"

                                + @"<table ><tr><td>Transaction ID</td> <td>" + TXNID.Text.Trim() + "</td> </tr><tr><td>Payment Status</td><td> " + ORDERID.Text.Trim() + "</td> </tr> <tr><td>Company Name:</td><td>"
                                + dtdd.Rows[0]["CompanyName"].ToString() + "</tr><tr><td>EmailID:</td><td> " + dtdd.Rows[0]["EmailID"].ToString() + @"</tr> <tr><td>Phone No:</td><td> "
                                + dtdd.Rows[0]["Contactnumber"].ToString() + "</tr><tr><td>Service Start Date:</td><td> " + dtdd.Rows[0]["PaymentDate"].ToString()
                                + @"</tr> <tr><td>Service End Date:</td> <td> " + dtdd.Rows[0]["ServiceEndDate"].ToString() + "</tr> <tr> <td>Amount:</td><td> " + dtdd.Rows[0]["Amount"].ToString()
                                + @"</tr><tr><td>Amount(Tax%):</td><td>" + pertax.Text
                                + @"</td></tr><tr> <td>Total Amount:</td><td> " + Convert.ToString(dtdd.Rows[0]["Amountwithtax"])

                                + " </tr> </table>";
                            msgdfd = System.IO.File.ReadAllText(Server.MapPath("~/App_Data/MailForClient.txt"));

                            // The template must contain the word Codehere; every occurrence is
                            // replaced by the receipt table, and without it the mail carries no
                            // details.
                            msgdfd = msgdfd.Replace("Codehere", messBody);

                            SendEmail em = new SendEmail();
                            try
                            {
                                // A mail failure is ignored, so the payment still counts as
                                // successful.
                                em.sendmail(EmlID.Text.Trim(), msgdfd, "Vendor Support Online Payment  ");
                            }
                            catch (Exception ex)
                            {

                            }


                        }

                    }



                }
                catch (Exception ex)
                {
                    // A failed update, read or template load is logged and the shown status
                    // becomes "failure", so the Payment_TRan step below does not run.
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                    ORDERID.Text = "failure";
                }

                if (ORDERID.Text.Trim() == "success")
                {
                    // The ss panel is hidden only for a confirmed payment whose first stage
                    // completed.
                    ss.Visible = false;
                    ORDERID.Text = "success";

                    if (Session["DbName"] != null)
                    {
                        Label1.Text = Session["DbName"].ToString() + " Account Payment Recived Successfully";

                        try
                        {
                            // Adds the three columns on first use; once they exist the statement
                            // throws and the catch moves on.
                            Database.ExecuteText(Database._WF_APPLICATION, "Alter Table Payment_TRan Add  noofmonth varchar(5) ,Amount varchar(25),users varchar(5)");
                        }
                        catch (Exception ex)
                        {

                        }

                        try
                        {
                            using (SqlConnection conn = new SqlConnection(Database._WF_APPLICATION))
                            {
                                SqlCommand cmd = new SqlCommand("insert into Payment_TRan(Domain,noofmonth,Amount,users,Paymentdate) Values(@Domain,@noofmonth,@Amount,@users,getdate())", conn);
                                cmd.Parameters.AddWithValue("@Domain", Session["DbName"].ToString());
                                // noofmonth takes the session ProductID and users takes the
                                // session Tranid, so both must already be in session. A missing
                                // one throws, and the insert is skipped.
                                cmd.Parameters.AddWithValue("@noofmonth", Session["ProductID"].ToString());
                                cmd.Parameters.AddWithValue("@Amount", Session["amtwithtax"].ToString());
                                cmd.Parameters.AddWithValue("@users", Session["Tranid"].ToString());
                                conn.Open();
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.TraceError(ex.ToString());
                            // On a failed insert the method returns before the clearing below, so
                            // the session values stay in place.
                            return;
                        }
                        // After clearing, a later insert in this session sees empty strings rather
                        // than this purchase's figures.
                        Session["Tranid"] ="";
                        Session["ProductID"] = "";
                        Session["amtwithtax"] = "";

                    }




                }




            }



        }


    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {

    }
    protected void btnpayment_Click(object sender, EventArgs e)
    {

    }
}
