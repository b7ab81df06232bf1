using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class getAttandance : System.Web.Services.WebService
{

    public getAttandance()
    {
    }

    [WebMethod]
    public DataTable GetAttendance(string constr)
    {
        // Server and credentials come from the SqlConnFkWeb config entry; only the database name
        // is taken from the caller's connection string.
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString);
        builder.InitialCatalog = new SqlConnectionStringBuilder(constr).InitialCatalog;
        constr = builder.ConnectionString;
        // Returns pending rows (UpdateStatus 1); the next statement marks them 2 so later calls
        // skip them.
        DataTable dt = Database.ExecuteTextDataTable(constr, "select * from DailyAttandance Where UpdateStatus=1");
        Database.ExecuteTextDataTable(constr, "Update  DailyAttandance Set  UpdateStatus=2  where UpdateStatus=1");
        // A returned DataTable needs a name to be serialized.
        dt.TableName = "ss";
        return dt;
    }

}
