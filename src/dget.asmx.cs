/*
 * Exposes two SOAP web methods over the SQL Server table SdiFinder. UploadFinger inserts a row
 * holding a student's two fingerprint strings and profile image, and DownloadFinger returns every
 * row matching a VtpRegno and BatchId pair. Each call opens its own connection from the "dget"
 * connection string, and no state is shared between calls.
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
using System.Windows.Forms;
using System.Data.SqlClient;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class dget : System.Web.Services.WebService
{

    public dget()
    {
    }

    [WebMethod]
    public int UploadFinger(string studentid,string VtpRegno, string BatchID, string Finger1, string finger2, string Profilepic1)
    {
        string MyCon = System.Configuration.ConfigurationManager.ConnectionStrings["dget"].ConnectionString;

        int i = 0;
        SqlConnection MyCon1 = new SqlConnection(MyCon);
        MyCon1.Open();

        SqlCommand MyCmd = new SqlCommand("Insert into SdiFinder(StudentID,VtpRegno,FPData1,FPData2,ProfileImage,BatchId) Values(@StudentID,@VtpRegno,@FPData1,@FPData2,@ProfileImage,@BatchId)", MyCon1);
        // Nulls become DBNull so the column receives SQL NULL, since a parameter holding a C# null
        // counts as not supplied.
        MyCmd.Parameters.AddWithValue("@StudentID", (object)studentid ?? DBNull.Value);
        MyCmd.Parameters.AddWithValue("@VtpRegno", (object)VtpRegno ?? DBNull.Value);
        MyCmd.Parameters.AddWithValue("@FPData1", (object)Finger1 ?? DBNull.Value);
        MyCmd.Parameters.AddWithValue("@FPData2", (object)finger2 ?? DBNull.Value);
        MyCmd.Parameters.AddWithValue("@ProfileImage", (object)Profilepic1 ?? DBNull.Value);
        MyCmd.Parameters.AddWithValue("@BatchId", (object)BatchID ?? DBNull.Value);
        MyCmd.ExecuteReader();
        // Reached only after the insert runs; a failing insert throws instead, so 0 is never
        // returned.
        i = 1;
        MyCon1.Close();
        return i;

    }

    [WebMethod]
    public DataTable  DownloadFinger(string VtpRegno, string BatchID)
    {
        string MyCon = System.Configuration.ConfigurationManager.ConnectionStrings["dget"].ConnectionString;
        SqlConnection MyCon1 = new SqlConnection(MyCon);
        MyCon1.Open();

        SqlCommand MyCmd = new SqlCommand("Select * from   SdiFinder Where  VtpRegno=@VtpRegno  And  BatchId=@BatchId", MyCon1);
        MyCmd.Parameters.AddWithValue("@VtpRegno", (object)VtpRegno ?? DBNull.Value);
        MyCmd.Parameters.AddWithValue("@BatchId", (object)BatchID ?? DBNull.Value);

        DataTable dt = new DataTable();
        using (SqlDataAdapter MyAdapter = new SqlDataAdapter(MyCmd))
        {
            // An empty match yields a table with columns but no rows.
            MyAdapter.Fill(dt);
        }

        // The XML serializer cannot write a DataTable without a name into the SOAP response.
        dt.TableName = "ss";

        MyCon1.Close();
        return dt;

    }
    
}
