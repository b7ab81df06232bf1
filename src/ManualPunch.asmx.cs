/*
 * Records a manual attendance punch for a card number and returns a status message as a string.
 * The card is first looked up in the employee table, and a raw punch row is inserted only if a
 * match is found.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class ManualPunch : System.Web.Services.WebService
{

    public ManualPunch()
    {
    }
    [WebMethod]
    public string InsertManualPunch(string Cardno, string PunchDateTime)
    {
        string msg = "";
        // Sets the shared static connection string on each call, before either query runs.
        Database._WF_APPLICATION = System.Configuration.ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        try
        {
            // Single quotes are doubled so the trimmed card number stays inside the SQL string
            // literal.
            DataTable dt = Database.ExecuteTextDataTable(Database._WF_APPLICATION, "Select * from  dbo.Mst_Employee Where CardNo='" + Cardno.Trim().Replace("'", "''") + "'");
            if (dt.Rows.Count > 0)
            {
                // The punch time is inserted as text. The row is flagged manual ('Y'), with p_Day
                // 'N' and machine '0'.
                Database.ExecuteText(Database._WF_APPLICATION, "Insert into dbo.Tran_MachineRawPunch(cardno,PunchDateTime,p_Day,IsManual,MachineNo) Values('" + Cardno.Trim().Replace("'", "''") + "','" + PunchDateTime.Trim().Replace("'", "''") + "','N','Y','0')");
                msg = " Manual Punch Insert Successfully";
            }
            else { msg = "This  Employee Cardno does not exist in Database"; }
            

        }
        catch (Exception ex)
        {
            // Any failure in the lookup or the insert gives this one message.
            msg = "Manual Punch Not Inserted";
        }
        return msg;
    }
    
}
