/*
 * Shows one visitor punch record and lets the visitor save contact details to it, in a customer
 * database named by the query string. Both handlers read RowId and DbName from the query string.
 * They check that DbName appears as a Sqlcon value in user_info on the SqlConnFkWeb database, then
 * reuse that connection string with its catalog swapped to DbName. On first load the page fills
 * the temperature label and an inline image. The button writes email, name, address and phone to
 * the punch row and then redirects to RegThanks.html.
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
using System.Data.SqlClient;

public partial class visitordata : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Only on the first request; postbacks keep the values already held by the controls.
        if (!IsPostBack)
        {
            string Punchid = Request.QueryString["RowId"].ToString();

            long punchRowId;
            // A RowId that is not a whole number leaves the page blank, and it confirms Punchid is
            // numeric before it is placed into the query text.
            if (!long.TryParse(Punchid, out punchRowId))
            {
                return;
            }

            string DataBaseName = Request.QueryString["DbName"].ToString();


            string DATABASENAME3 = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            // No matching user_info row means DbName is not a known catalog, so nothing is shown.
            if (Database.ExecuteTextDataTable(DATABASENAME3, "select Sqlcon from user_info where Sqlcon=@DbName", new SqlParameter("@DbName", DataBaseName)).Rows.Count == 0)
            {
                return;
            }
            SqlConnectionStringBuilder MyNewbuilder = new SqlConnectionStringBuilder(DATABASENAME3);
            // Same server and credentials, but later queries run against the customer catalog.
            MyNewbuilder.InitialCatalog = DataBaseName;
            string newConnectionString = MyNewbuilder.ConnectionString;
            // Fahrenheit comes from temp with 'C' removed, e.g. "36.5C" gives 36.5*9/5+32 = 97.7;
            // len(temp)>2 skips short readings, and only punches with CardNo '00000000' match.
            string klljk = "select      a.Machineno as DeviceID, CardNo as 'Biometric ID',V_name as 'Name', " +
                            "v_Address as 'Address',V_Phoneno as 'Contact No', convert(char(10),PunchDatetime,103) as Punch_Date,convert(char(8),PunchDatetime,108) as Punch_Time,temp as Temp_In_Celsius," +
                            "  (cast( REPLACE(temp, 'C','') as float  )*9)/5+32  as 'Temp_In_Fahrenheit',Tran_MachineRawPunchid,ImageData  from  Tran_MachineRawPunch a" +
                            "  inner join Temprature_data c on a.Tran_MachineRawPunchid=c.Tran_MachineRawPunch   and  len(temp)>2    and a.Tran_MachineRawPunchid=" + Punchid + "" +
                            "       and CardNo='00000000'  order by  PunchDatetime desc ";


            DataTable dtA_D_PunchDt = Database.ExecuteTextDataTable(newConnectionString, klljk);
            if (dtA_D_PunchDt.Rows.Count > 0)
            {
                try
                {
                    Temp_In_Celsius.Text = dtA_D_PunchDt.Rows[0]["Temp_In_Celsius"].ToString();


                    // ImageData goes straight into a data URI, so it must already be base64 JPEG
                    // text.
                    Image1.ImageUrl = "data:image/jpg;base64," + dtA_D_PunchDt.Rows[0]["ImageData"].ToString();



                }
                catch (Exception ex)
                {


                }
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string Punchid = Request.QueryString["RowId"].ToString();



        string DataBaseName = Request.QueryString["DbName"].ToString();


        string DATABASENAME3 = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
        if (Database.ExecuteTextDataTable(DATABASENAME3, "select Sqlcon from user_info where Sqlcon=@DbName", new SqlParameter("@DbName", DataBaseName)).Rows.Count == 0)
        {
            // An unknown database ends on the same thanks page as a successful save.
            Response.Redirect("RegThanks.html");
            return;
        }
        SqlConnectionStringBuilder MyNewbuilder = new SqlConnectionStringBuilder(DATABASENAME3);
        MyNewbuilder.InitialCatalog = DataBaseName;
        string newConnectionString = MyNewbuilder.ConnectionString;



        try
        {

            // Adds the EMailid column; once it exists the ALTER fails and the empty catch ignores
            // that, so this runs on every click.
            Database.ExecuteText(newConnectionString, "Alter table  Tran_machinerawpunch  Add  EMailid Nvarchar(255)");
        }
        catch (Exception ex)
        {


        }

        try
        {
            long punchRowId;
            if (long.TryParse(Punchid, out punchRowId))
            {
                // Doubling single quotes keeps the typed values inside their SQL string literals;
                // a non-numeric RowId skips the update but still redirects.
                Database.ExecuteText(newConnectionString, "update Tran_machinerawpunch Set  EMailid='" + txtemail.Text.Trim().Replace("'", "''") + "', V_name='" + txtName.Text.Replace("'", "''") + "',v_Address='" + txtaddress.Text.Trim().Replace("'", "''") + "'  ,V_Phoneno='" + no.Text.Trim().Replace("'", "''") + "'  where  Tran_MachineRawPunchid=" + Punchid + "");
            }

        }
        catch (Exception ex)
        {


        }


        Response.Redirect("RegThanks.html");

    }
}
