/*
 * Loads a comma-separated card list into GridView1, then pushes each row to a device and records
 * it in the database. The upload button saves the posted .csv or .txt file under Databasebackup
 * and binds its rows to the grid, and the save button walks those grid rows. The walk uses the
 * second grid cell as the enroll number and the third as the card value. It coordinates its
 * progress through values kept on Database (result1, result2, tcp). The device named by the srno
 * query value is disabled before the walk and enabled again after it, whether or not it fails.
 */
namespace aaaFaceAttenance
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using System.Text;
	using System.IO;
	public partial class uploadCard_52 : System.Web.UI.Page
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
			}
		}
		/// <summary>
		/// Left-pads sVal with zeros to maxlength characters, the same way as sReplicate, for
		/// example "42" with 5 gives "00042"; a value already at or over maxlength gets no zeros.
		/// </summary>
		private string sReplicate3(string sVal, int maxlength)
		{
			int inuml;
			string sR1 = "";
			string sRR1 = "";
			// The padding count is taken before Trim, so " 12" with 8 gets five zeros and comes
			// out as "0000012", seven characters.
			inuml = (maxlength - sVal.ToString().Length);
			for (int inumJ = 0; inumJ < inuml; inumJ++)
			{
				sR1 += "0";
			}
			sRR1 = sR1 + sVal.ToString().Trim();
			return sRR1;
		}
		private void UploadCardsToDevice()
		{
			try
			{
				string srno, sno;
				string empCode = "";
				// Throws if the srno query value is absent, which drops into the catch below
				// before the device is disabled.
				srno = Request.QueryString["srno"].ToString();
				WebSocketLoader.disabledevice(srno);
				System.Threading.Thread.Sleep(2000);
				// result1 is the grid row being processed and result2 the last row already sent;
				// -1 means no row has been sent yet.
				Database.result2 = -1;
				Database.result1 = 0;
				Database.result1 = 0;
				while (Database.result1 <= (GridView1.Rows.Count - 1))
				{
					// A row is handled if either its enroll or card cell holds text once "&nbsp;"
					// is removed; a row with both empty is skipped by advancing result1.
					if (GridView1.Rows[Database.result1].Cells[2].Text.Replace("&nbsp;", "").Trim().Length > 0 || GridView1.Rows[Database.result1].Cells[1].Text.Replace("&nbsp;", "").Trim().Length > 0)
					{
						Database.tempconstr = System.Web.HttpContext.Current.Session["con"].ToString();
						// Sends a row only when result1 has moved past the row last sent, and
						// stamps the send time in tcp.
						if (Database.result1 != Database.result2)
						{
							Database.result2 = Database.result1;
							DateTime objDate = System.DateTime.Now;
							Database.tcp = TimeSpan.Parse(objDate.ToString("HH:mm:ss"));
							sno = Request.QueryString["srno"].ToString();
							// int.Parse on the enroll and card cells throws on non-numeric text,
							// which ends the walk through the outer catch.
							WebSocketLoader.setuserinfo(sno, int.Parse(GridView1.Rows[Database.result1].Cells[1].Text), "", 11, 0, int.Parse(GridView1.Rows[Database.result1].Cells[2].Text), GridView1.Rows[Database.result1].Cells[2].Text);
							// Deleting before inserting keeps a single tblEnroll entry per enroll
							// number for finger slot 11.
							Database.ExecuteText(Database._WF_APPLICATION, "Delete From tblEnroll Where  EnrollNumber=" + GridView1.Rows[Database.result2].Cells[1].Text + "  and  FingerNumber=11");
							Database.ExecuteText(Database._WF_APPLICATION, "Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd) Values(" + GridView1.Rows[Database.result2].Cells[1].Text + ",11," + GridView1.Rows[Database.result2].Cells[2].Text + ")");
							empCode = GridView1.Rows[Database.result2].Cells[1].Text;
							empCode = sReplicate(empCode, 8);
							try
							{
								// Replaces a card number stored as the zero-padded enroll number,
								// for example enroll 123 matches cardno "00000123"; failures here
								// are ignored so the device upload still counts.
								Database.ExecuteText(Database._WF_APPLICATION, "Update  Mst_employee  Set cardno= '" + GridView1.Rows[Database.result2].Cells[2].Text + "'  WHere Cardno='" + sReplicate(GridView1.Rows[Database.result2].Cells[1].Text, 8) + "'");
							}
							catch (Exception ex)
							{
							}
						}
						// Elapsed time is wall-clock time of day since tcp, so a walk crossing
						// midnight gives a negative span.
						TimeSpan objTime = TimeSpan.Parse(System.DateTime.Now.ToString("HH:mm:ss")).Subtract(Database.tcp);
						// Seconds is only the seconds part of the span, 0 to 59, so 1 minute 5
						// seconds gives 5 here.
						if (objTime.Seconds > 15)
						{
							Database.result2 = -1;
							// On timeout, rows past index 1 are sent to the device and tblEnroll
							// again, and result2 is reset so the next pass sends once more.
							if (Database.result1 > 1)
							{
								sno = Request.QueryString["srno"].ToString();
								WebSocketLoader.setuserinfo(sno, int.Parse(GridView1.Rows[Database.result1].Cells[1].Text), "", 11, 0, int.Parse(GridView1.Rows[Database.result1].Cells[2].Text), GridView1.Rows[Database.result1].Cells[2].Text);
								Database.ExecuteText(Database._WF_APPLICATION, "Delete From tblEnroll Where  EnrollNumber=" + GridView1.Rows[Database.result1].Cells[1].Text + "  and  FingerNumber=11");
								Database.ExecuteText(Database._WF_APPLICATION, "Insert into  tblEnroll(EnrollNumber,FingerNumber,pwd) Values(" + GridView1.Rows[Database.result1].Cells[1].Text + ",11," + GridView1.Rows[Database.result1].Cells[2].Text + ")");
							}
						}
					}
					else
					{
						Database.result1 = Database.result1 + 1;
					}
				}
				System.Threading.Thread.Sleep(2000);
				WebSocketLoader.enabledevice(srno);
				String cstext6 = "<script> alert('Message: Card  Upload Successfully')</script>";
				Page.RegisterStartupScript("vv", cstext6);
			}
			catch (Exception ex)
			{
				// The failure path also waits and re-enables the device, and shows the same
				// message as success.
				System.Threading.Thread.Sleep(2000);
				string srno;
				srno = Request.QueryString["srno"].ToString();
				WebSocketLoader.enabledevice(srno);
				String cstext6 = "<script> alert('Message: Card  Upload Successfully')</script>";
				Page.RegisterStartupScript("vv", cstext6);
			}
		}
		/// <summary>
		/// Reads only the first table in the workbook's schema list into a DataSet; file names not
		/// ending in .xlsx or .xls return null.
		/// </summary>
		public System.Data.DataSet ImportFromExcel(string file)
		{
			int i = 0;
			DataSet dsResult = new DataSet();
			Dictionary<string, string> props = new Dictionary<string, string>();

			if (file.EndsWith(".xlsx"))
			{
				props["Provider"] = "Microsoft.ACE.OLEDB.12.0;";
				props["Extended Properties"] = "Excel 12.0 XML";
			}
			else if (file.EndsWith(".xls"))
			{
				props["Provider"] = "Microsoft.Jet.OLEDB.4.0";
				props["Extended Properties"] = "Excel 8.0";
			}
			else
			{
				return null;
			}
			props["Data Source"] = file;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> prop in props)
			{
				sb.Append(prop.Key);
				sb.Append('=');
				sb.Append(prop.Value);
				sb.Append(';');
			}
			string connectionString = sb.ToString();
			{
				using (OleDbConnection connection = new OleDbConnection(connectionString))
				{
					{
						OleDbCommand command;
						DataTable worksheets;
						connection.Open();

						command = new OleDbCommand();
						command.Connection = connection;
						// Each schema row names a worksheet or named range, such as "Sheet1$".
						worksheets = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
						foreach (DataRow worksheet in worksheets.Rows)
						{
							// i becomes 1 after the first table is read, so later schema rows are
							// passed over.
							if (i == 0)
							{
								string worksheetName = worksheet["TABLE_NAME"].ToString();
								command.CommandText = "SELECT * FROM [" + worksheetName + "]";
								DataTable data = new DataTable();
								// The DataTable name drops "$", so "Sheet1$" is stored as
								// "Sheet1".
								data.TableName = worksheetName.Replace("$", string.Empty);
								OleDbDataAdapter adapter = new OleDbDataAdapter(command);
								adapter.Fill(data);
								dsResult.Tables.Add(data);
								i++;
							}
						}
						command = null;
						connection.Close();
						return dsResult;
					}
				}
			}
		}
		/// <summary>
		/// Left-pads with zeros to maxlength; "123" with 8 gives "00000123".
		/// </summary>
		private string sReplicate(string sVal, int maxlength)
		{
			int inuml;
			string sR1 = "";
			string sRR1 = "";
			inuml = (maxlength - sVal.ToString().Length);
			for (int inumJ = 0; inumJ < inuml; inumJ++)
			{
				sR1 += "0";
			}
			sRR1 = sR1 + sVal.ToString().Trim();
			return sRR1;
		}
		/// <summary>
		/// The first line of the saved file supplies the column names; an empty file makes ReadLine
		/// return null and the Split throw.
		/// </summary>
		private void LoadDataIntoGridView(string filename)
		{
			string s = Server.MapPath("~/Databasebackup") + "/" + filename.Trim();
			StreamReader sr = new StreamReader(s);
			string line = sr.ReadLine();
			// Split does not honour quotes, so a field containing a comma shifts the count.
			string[] values = line.Split(',');
			DataTable dt = new DataTable();
			//Looping and creating Columns
			foreach (string value in values)
			{
				dt.Columns.Add(new DataColumn(value));
			}
			//Adding DataRow
			while (!sr.EndOfStream)
			{
				values = sr.ReadLine().Split(',');
				// Lines whose field count differs from the header, including blank lines, are
				// dropped rather than failing the load.
				if (values.Length == dt.Columns.Count)
				{
					DataRow dr = dt.NewRow();
					dr.ItemArray = values;
					dt.Rows.Add(dr);
				}
			}
			sr.Close();
			//assigning row to grid
			GridView1.DataSource = dt;
			GridView1.DataBind();
		}
		protected void UploadExl_Click(object sender, EventArgs e)
		{
			var savepath = "";
			// Extension check is case-insensitive, so ".CSV" is accepted.
			if (FileUpload1.HasFile && (Path.GetExtension(FileUpload1.PostedFile.FileName).ToLower() == ".csv" || Path.GetExtension(FileUpload1.PostedFile.FileName).ToLower() == ".txt"))
			{
				string filename = Path.GetFileName(FileUpload1.PostedFile.FileName);
				string serverpath = "Databasebackup";
				string PathTF = "";

				// Saves under the application's physical Databasebackup folder, the same place
				// LoadDataIntoGridView reads from by file name.
				PathTF = Path.Combine(this.Request.PhysicalApplicationPath, serverpath);
				savepath = Path.Combine(PathTF, Path.GetFileName(FileUpload1.PostedFile.FileName));
				FileUpload1.PostedFile.SaveAs(savepath);
				msg.Text = "file successfully uploaded....";
				LoadDataIntoGridView(filename);
			}
			else
			{
				msg.Text = "Select Excel File First...";
				{
					String cstext6 = "<script> alert('Message: Please Select Excel File First')</script>";
					Page.RegisterStartupScript("vv", cstext6);
				}
			}
		}
		protected void cmdsave_Click(object sender, EventArgs e)
		{
			// Works on the rows currently bound in GridView1, so a file must have been loaded
			// first for anything to be sent.
			UploadCardsToDevice();
		}
		protected void cmdcancel_Click(object sender, EventArgs e)
		{
			Response.Redirect("welcome.aspx");
		}

		protected void cmdsave0_Click(object sender, EventArgs e)
		{
		}
		protected void Unnamed1_Click(object sender, EventArgs e)
		{
		}
	}
}
