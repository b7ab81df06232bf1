/*
 * Writes the ImageData bytes of one Tran_ManualPunch_loc row as the response body. The row is
 * chosen by the integer id in the query string, and the connection string is the one kept in
 * session under "con".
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
using System.Data.SqlClient;

public class GetImage : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            string id = Request.QueryString["id"];

            // With no "con" value in session, or an id that is missing or not an integer, the
            // outer catch ends the request with no image written.
            String connectionString = System.Web.HttpContext.Current.Session["con"].ToString();


            string sqlcom = "  select * from Tran_ManualPunch_loc" +
                          "   where ID= @ID";
            SqlConnection conn = new SqlConnection(connectionString);
            SqlCommand selectCom = new SqlCommand(sqlcom, conn);
            selectCom.Parameters.Add("@ID", SqlDbType.Int).Value = int.Parse(id);
            conn.Open();
            SqlDataReader reader = selectCom.ExecuteReader();
            if (reader.Read())
            {
                try
                {
                    // Only the first matching row is read; a null ImageData fails the cast, is
                    // caught here and writes nothing.
                    byte[] img = (byte[])reader["ImageData"];
                    Response.BinaryWrite(img);
                }
                catch (Exception ex)
                {
                }
            }
            conn.Close();
        }
        catch (Exception ex1)
        {
        }
    }
}
