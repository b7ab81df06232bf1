/*
 * Adds manual in and out punches for the employee held in the session. On first load it picks the
 * layout class, sets captions from hard-coded texts chosen by the session language, and sets an
 * Aspose.Excel license from a null stream. It then redirects without a uid and tries to add a
 * Remark column to tran_machinerawpunch. Saving turns the date text into year/month/day form. It
 * writes one Tran_ManualPunch_loc row for each time field that holds more than four characters,
 * with the remark stored in the location column. The report button only forwards to save.
 */
namespace aaaFaceAttenance
{
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	public partial class Emp_Manual_Punch : System.Web.UI.Page
	{
		public TimeSpan totaltime;
		public TimeSpan totaltime1;
		public string qry1;
		public string qry2;
		public string qry3;
		public string qry4 = @"";

		protected void Page_Load(object sender, EventArgs e)
		{
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
			Page.Title = "Transaction-> Manual Punch";

			if (!Page.IsPostBack)
			{
				if (Database.menutype == "H")
				{
					empmanualpunch.Attributes.Add("class", "container-fluid");
				}
				else
				{
					empmanualpunch.Attributes.Add("class", "container");
				}
				// If the session language matches none of these five values, the captions set in
				// the markup stay unchanged.
				if (Session["language"] == "English")
				{
					lblManualPunch.Text = "Manual Punch";
					lblManualPunchEntry.Text = "Manual Punch Entry";
					Label4.Text = "Time Format Should be (HH:MM) in 24 Hrs Format";
					Label1.Text = "Date";
					Label2.Text = "In Time";
					Label5.Text = "Out Time";
					Label6.Text = "Remark";
					cmdShowReport.Text = "Insert Manual Punch";
					btnClose.Text = "Close";
				}
				else if (Session["language"] == "Thai")
				{
					lblManualPunch.Text = "คู่มือ หมัด";
					lblManualPunchEntry.Text = "คู่มือ หมัด การเข้า";
					Label4.Text = "รูปแบบเวลาควรเป็น (HH: MM) ในรูปแบบ 24 Hrs";
					Label1.Text = "วันที่";
					Label2.Text = "ภายในเวลาที่กำหนด";
					Label5.Text = "นอกเวลา";
					Label6.Text = "ข้อสังเกต";
					cmdShowReport.Text = "แทรกคู่มือ หมัด";
					btnClose.Text = "ปิด";
				}
				else if (Session["language"] == "Persian")
				{
					lblManualPunch.Text = "پانچ دستی";
					lblManualPunchEntry.Text = "ورودی دستی پانچ";
					Label4.Text = "فرمت زمان باید در قالب 24 ساعته (HH: MM) باشد";
					Label1.Text = "تاریخ";
					Label2.Text = "به موقع";
					Label5.Text = "خارج از زمان";
					Label6.Text = "یادداشت";
					cmdShowReport.Text = "پانچ دستی را وارد کنید";
					btnClose.Text = "نزدیک";
				}
				else if (Session["language"] == "Arabic")
				{
					lblManualPunch.Text = " الضغط اليدوى";
					lblManualPunchEntry.Text = "الضغط اليدوى  الدخول";
					Label4.Text = "صيغة الوقت لابد ان تكون(ساعات/دقائق)بصيغة ال٢٤ ساعة";
					Label1.Text = "التاريخ";
					Label2.Text = "الوقت في الداخل";
					Label5.Text = "الوقت في الخارج";
					Label6.Text = "ملاحظات";
					cmdShowReport.Text = "إدراج لكمة اليدوي";
					btnClose.Text = "اغلق/اغلاق";
				}
				else if (Session["language"] == "Turkish")
				{
					lblManualPunch.Text = "Manuel giris ";
					lblManualPunchEntry.Text = "Tum firma giriş ";
					Label4.Text = "Saat Biçimi 24 Saat Formatında (HH: MM) Olmalı";
					Label1.Text = "tarihi";
					Label2.Text = "Zamanında";
					Label5.Text = "Çıkış Saati";
					Label6.Text = "Uyarilar";
					cmdShowReport.Text = "Manual okutmayi sok";
					btnClose.Text = "Kapat";
				}
				// Both totals start at zero on the first load only; on postbacks they stay at
				// their default zero.
				totaltime = TimeSpan.Parse("00:00:00");
				totaltime1 = TimeSpan.Parse("00:00:00");
				Aspose.Excel.License ExcelLicence = new Aspose.Excel.License();
				ExcelLicence.SetLicense((System.IO.Stream)null);
				if (Session["uid"] == null)
				{
					Response.Redirect("Default.aspx");
					return;
				}

				try
				{
					// The ALTER adds the Remark column; any exception, for example when the column
					// already exists, is swallowed so the page still loads.
					Database.ExecuteText(System.Web.HttpContext.Current.Session["con"].ToString(), "Alter table tran_machinerawpunch  add Remark varchar(100)");
				}
				catch (Exception ex)
				{
				}
			}
		}

		protected void cmdsave_Click(object sender, EventArgs e)
		{

			try
			{
				qry4 = "";

				string stime1;
				string cardno;

				// Expects day/month/year text with the year at index 6-9, the month at 3-4 and the
				// day at 0-1; shorter text throws and ends in the "Punch Not Inserted" alert.
				stime1 = TxtPunchDate.Text.Substring(6, 4) + "/" + TxtPunchDate.Text.Substring(3, 2) + "/" + TxtPunchDate.Text.Substring(0, 2);

				string empid = Session["empid"].ToString();
				cardno = Session["cardno"].ToString();

				// More than four characters means at least "HH:MM", so "9:30" (four characters) or
				// an empty box skips the in punch.
				if (txttime.Text.Length > 4)
				{
					string punchDate;

					punchDate = stime1 + " " + txttime.Text.Trim();

					string connectionString = System.Web.HttpContext.Current.Session["con"].ToString(); ;
					string s = "";

					// Single quotes in the date and remark are doubled, the coordinates are fixed
					// at 0.0 and AttendanceType is always 1.
					s = "Insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,AttendanceType) values('" + cardno + "','" + punchDate.Replace("'", "''") + "','" + "0.0" + "','" + "0.0" + "','" + txtremark.Text.Trim().Replace("'", "''") + "',1)";
					Database.ExecuteTextDataTable(connectionString, s);

				}
				// The out punch is checked independently, so the in row may already be stored when
				// this insert fails and the failure alert is shown.
				if (TxtOutTime.Text.Length > 4)
				{
					string punchDatetime1;
					punchDatetime1 = stime1 + " " + TxtOutTime.Text.Trim();

					string connectionString = System.Web.HttpContext.Current.Session["con"].ToString(); ;
					string s = "";

					s = "Insert into Tran_ManualPunch_loc(Cardno,PunchDatetime,lan,long,location,AttendanceType) values('" + cardno + "','" + punchDatetime1.Replace("'", "''") + "',0.0,0.0,'" + txtremark.Text.Trim().Replace("'", "''") + "',1)";
					Database.ExecuteTextDataTable(connectionString, s);
				}
			}
			catch (Exception ex)
			{
				Label3.Text = "Punch Not Inserted";
				string cstext8 = "<script> alert('Punch Not Inserted')</script>";
				Page.RegisterStartupScript("vv", cstext8);
				return;
			}

			// Only the times are cleared; the date and remark stay for the next entry.
			txttime.Text = "";
			TxtOutTime.Text = "";

			Label3.Text = "Punch Insert Sucessfully ";

			string cstext = "<script> alert('Punch Insert Sucessfully')</script>";
			Page.RegisterStartupScript("vv", cstext);
		}

		protected void btnClose_Click(object sender, EventArgs e)
		{
			Response.Redirect("EmployeeProfile.aspx");
		}
		protected void txttime_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// The parsed value is discarded; invalid text only raises an alert and does not
				// stop a later save.
				TimeSpan time = TimeSpan.Parse(txttime.Text.Trim());
			}
			catch (Exception ex)
			{
				string cstext7 = "<script> alert('Message: Please Input a valid Time :')</script>";
				Page.RegisterStartupScript("vv", cstext7);
			}
		}
		protected void TxtOutTime_TextChanged(object sender, EventArgs e)
		{
		}
		protected void Grid1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
		protected void cmdShowReport_Click(object sender, EventArgs e)
		{
			// Save ignores its sender and arguments, so null for both is enough.
			cmdsave_Click(null, null);
		}
	}
}
