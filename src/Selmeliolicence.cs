/*
 * Records a licence registration through one SOAP web method. It reads the "Selmeliolicence"
 * connection string and builds an INSERT into user_licence from the five caller values. Both date
 * columns are set by the server's Getdate(), and Database.ExecuteTextDataTable runs the query.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

[System.Web.Services.WebServiceAttribute(Namespace = "http://tempuri.org/")]
[System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
public class Selmeliolicence : System.Web.Services.WebService
{

    public Selmeliolicence()
    {
    }
    [WebMethod]
    public string InsertLic(string companyname, string Address,string Mobileno,string emailid, string Invoiceno)
    {
        string sCon = System.Configuration.ConfigurationManager.ConnectionStrings["Selmeliolicence"].ConnectionString;

        string sMainConnDB = sCon;

        // Every field except emailid is trimmed before quoting. Trim runs on the raw argument, so
        // SqlText's null handling only reaches emailid.
        string query = "insert into user_licence(companyname,Address,Mobileno,Emailid,Invoiceno,lastdate,on_Date) Values('"+ SqlText(companyname.Trim()) +"','"+SqlText(Address.Trim())+"','"+SqlText(Mobileno.Trim())+"','"+SqlText(emailid)+"','"+ SqlText(Invoiceno.Trim())+"',Getdate(),Getdate())";
            Database.ExecuteTextDataTable(sMainConnDB, query);
        return "Thank you";
    }

    private static string SqlText(string value)
    {
        // A null becomes an empty string, and each ' is doubled so the value stays inside its
        // quoted SQL literal: O'Neil becomes O''Neil.
        return (value ?? string.Empty).Replace("'", "''");
    }
}
