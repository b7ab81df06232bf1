/*
 * Shared helper routines: ordinal week-of-month, rupee amounts in words, time and date formatting,
 * zero padding, input validation, random numbers, and lookups that fill Windows Forms controls.
 * Amounts in words pass through a chain: ConvertNumberInWords splits rupees from paise, NumToWord
 * splits off the last three digits, cWordG3 words the higher two-digit groups, cWord3 words up to
 * three digits, and retWord maps exact values to words. The database helpers read the connection
 * string from the web session key "con", so they need a live HttpContext with a session.
 * ConverDateToString and GetMonthName are instance methods; every other method is static.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
namespace TelreVo
{
	public class CommonFunctions
	{
		/// <summary>
		/// Returns "1st" to "5th" for the occurrence of dateValue's weekday within its month, or ""
		/// if no occurrence matches. It first finds dt1, the earliest day of the month that shares
		/// dateValue's weekday, then compares dateValue against dt1 plus 0, 7, 14, 21 and 28 days.
		/// </summary>
		public static string CalculateWeekNumber(DateTime dateValue)
		{
			DateTime dt1 =default(DateTime);
			string strTmp = null;
			int dt ;
		    dt=(int)dateValue.DayOfWeek;
            // The first of the month is built as a "year month 1" string, so parsing follows the
            // current culture's date rules.
            DateTime dt2 =Convert.ToDateTime( Convert.ToString(dateValue.Year)+" "+Convert.ToString(dateValue.Month)+" 1");
			// If the month starts on Wednesday (3) and dateValue is a Friday (5), 5-3+1=3 gives
			// day 3. For a Monday (1), 1-3+1 is negative, so the else branch uses 1-3+8=6.
			if( dt-(int)dt2.DayOfWeek + 1 > 0)
			{
				strTmp = Convert.ToString(dateValue.Year) + " " + Convert.ToString(dateValue.Month) + " " + Convert.ToString(dt - (int)(Convert.ToDateTime( Convert.ToString(dateValue.Year)+" "+Convert.ToString(dateValue.Month)+" 1")).DayOfWeek + 1);
				dt1 = Convert.ToDateTime(strTmp);
			}
			
			else
			{
				strTmp = Convert.ToString(dateValue.Year) + " " + Convert.ToString(dateValue.Month) + " " + Convert.ToString(dt - (int)(Convert.ToDateTime( Convert.ToString(dateValue.Year)+" "+Convert.ToString(dateValue.Month)+" 1")).DayOfWeek + 8);
				dt1 =Convert.ToDateTime(strTmp);
			}
            // DateTime.Compare includes the time of day, and dt1 is midnight, so a dateValue
            // carrying a time never matches and falls through to "".
            if (DateTime.Compare(dateValue , dt1) == 0)
            {
                return "1st";
            }
            else if (DateTime.Compare(dateValue , Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day , 7 , dt1)) == 0)
            {
                return "2nd";
            }
            else if (DateTime.Compare(dateValue , Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day , 14 , dt1)) == 0)
            {
                return "3rd";
            }
            else if (DateTime.Compare(dateValue , Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day , 21 , dt1)) == 0)
            {
                return "4th";
            }
            else if (DateTime.Compare(dateValue , Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day , 28 , dt1)) == 0)
            {
                return "5th";
            }
            else
            {
                return "";
            }
		}


        /// <summary>
        /// Returns true if str contains any of the seven listed characters. str is passed by ref
        /// but never reassigned, and a null str throws on Contains.
        /// </summary>
        public static bool CheckSpecialCharacters(ref string str)
		{
            string[] arrSpecialCharacters = new string[7] {"[", "]", "'", "!", "@", "%", "#"};
            foreach (string arrSpecial in arrSpecialCharacters)
			{
				if (str.Contains(arrSpecial))
				{
					return true;
				}
			}
			return false;
		}
		
		
		/// <summary>
		/// 125 gives "2:05" (hours are not padded), 45 gives "00:45" and 7 gives "00:07".
		/// </summary>
		public static string ConvertMinuteToProperFormat(int minute)
		{
			if (minute >= 60)
			{
				return Convert.ToString(minute / 60) + ":" + Microsoft.VisualBasic.Strings.Format((minute - ((minute / 60) * 60)), "00");
			}
			else if (minute < 10)
			{
                return "00:0" + minute.ToString();
			}
			else
			{
                return "00:" + minute.ToString();
			}
		}
		/// <summary>
		/// For 12.5, the fraction "5" is padded to "50", and "12" is worded by NumToWord. The
		/// result is "Twelve Rupees and", then "Fifty Paise", then " Only". Word pieces carry extra
		/// spaces from cWord3.
		/// </summary>
		public static string ConvertNumberInWords(double num)
		{
			string dd = null;
			string ret = null;
			
			string tmpnum = Convert.ToString(num);
			
			if (Microsoft.VisualBasic.Strings.InStr(1, tmpnum, ".", Microsoft.VisualBasic.CompareMethod.Binary) != 0)
			{
				// The digits after the point are padded to two or cut to the first two, so .125
				// yields 12 paise; it is not rounded.
				dd = Microsoft.VisualBasic.Strings.Mid(tmpnum, Microsoft.VisualBasic.Strings.InStr(1, tmpnum, ".", Microsoft.VisualBasic.CompareMethod.Binary) + 1);
				if (Microsoft.VisualBasic.Strings.Len(dd) == 1)
					dd =dd + "0";
				
				if (Microsoft.VisualBasic.Strings.Len(dd) > 2)
					dd = Microsoft.VisualBasic.Strings.Mid(dd, 1, 2);

				tmpnum = Microsoft.VisualBasic.Strings.Mid(tmpnum, 1, Microsoft.VisualBasic.Strings.InStr(1, tmpnum, ".", Microsoft.VisualBasic.CompareMethod.Binary) - 1);
				ret = NumToWord(Convert.ToDecimal(Convert.ToDouble(tmpnum)));
                // Only an integer part of exactly 1 takes the singular "Rupee".
                ret = ret + ((Convert.ToDouble(tmpnum) != 1) ? " Rupees and " : " Rupee and");
                ret = ret + ((Convert.ToDouble(dd) > 0) ? cWord3(Convert.ToDecimal(Convert.ToDouble(dd))) + " Paise " : "");
			}
			else
			{
				ret = NumToWord(Convert.ToDecimal(Convert.ToDouble(tmpnum)));
				ret = ret + ((Convert.ToDouble(tmpnum) != 1) ? " Rupees " : " Rupee ");
			}
			
			return ret + " Only";
		}
		/// <summary>
		/// Words a non-negative value of up to three digits; a negative value is negated first. A
		/// three-character string yields the hundreds word and keeps the last two digits. Two
		/// digits above 20 are split into a tens word and a units word; 0 to 20 are looked up
		/// whole. Any other length, or a string holding a decimal point, leaves the hundreds part
		/// only or "".
		/// </summary>
		public static string cWord3(decimal Num)
		{
			string[] strRet = null;
			string ret = "";
			string strTmp = "";
			
			if (Num < 0)
			{
				Num = Num * -1;
			}

            string tmpnum = Convert.ToString(Num);
			
			if (Microsoft.VisualBasic.Strings.Len(tmpnum) == 3)
			{
				strTmp =  Convert.ToString(Convert.ToDouble(Microsoft.VisualBasic.Strings.Mid(tmpnum, 1, 1)));
				ret = retWord(Convert.ToDecimal(strTmp)) + " Hundred";
				tmpnum = Microsoft.VisualBasic.Strings.Mid(tmpnum, 2, Microsoft.VisualBasic.Strings.Len(tmpnum));
			}
			
			if (Microsoft.VisualBasic.Strings.Len(tmpnum) <= 2)
			{
				// 345 gives "Three Hundred Forty Five". For 305 the rest is "05", which converts
				// to 5 and takes the lookup path, giving "Three Hundred Five". For 300 the rest is
				// 0, which retWord maps to "", so only the hundreds word remains.
				if (Convert.ToDouble(tmpnum) < 0 || Convert.ToDouble(tmpnum) > 20)
				{
				    strRet = new string[5] {ret, " ", retWord(Convert.ToDecimal(Convert.ToDouble(Microsoft.VisualBasic.Strings.Mid(tmpnum, 1, 1) + "0"))), " ", retWord(Convert.ToDecimal(Convert.ToDouble(Microsoft.VisualBasic.Strings.Mid(tmpnum, 2, 1))))};
					ret =string.Concat(strRet);
				}
				else
				{
					ret = ret + " " + retWord(Convert.ToDecimal(Convert.ToDouble(tmpnum)));
				}
			}
			
			tmpnum = Convert.ToString(Num);
			
			return ret;
		}
		/// <summary>
		/// Words the digits above the last three in Indian grouping. An odd-length string first
		/// words its single leading digit, then two-digit groups follow, each with a power-of-ten
		/// scale word from retWord.
		/// </summary>
		public static string cWordG3(decimal Num)
		{
			string cWordG3 = "";
			
			string tmpCrstr = "";
			
			string tmpnum = Convert.ToString(Num);
			
			if (Microsoft.VisualBasic.Strings.Len(tmpnum) % 2 != 0)
			{
				tmpCrstr = Convert.ToString(Convert.ToDouble(Microsoft.VisualBasic.Strings.Mid(tmpnum, 1, 1)));
				
				if (tmpCrstr != "0")
				{
					cWordG3 = retWord(Convert.ToDecimal(tmpCrstr));
					
					
					
					// The scale is 1 followed by (length-1) zeros and then "000". A leading "1" of
					// "123" gives 100000, which is "Lakh", and a lone "5" gives 1000, which is
					// "Thousand".
					tmpCrstr = Convert.ToString(Convert.ToDouble("1" + strReplicate("0", Microsoft.VisualBasic.Strings.Len(tmpnum) - 1) + "000"));
					cWordG3 = cWordG3 + " " + retWord(Convert.ToDecimal(tmpCrstr));
				}
				tmpnum = Microsoft.VisualBasic.Strings.Mid(tmpnum, 2);
			}
			
			// Continuing "123", the group "23" gets scale 1000 and becomes "Twenty Three
			// Thousand". An all-zero group is skipped with its scale. retWord has no word beyond
			// Crore (10000000), so larger scales come back as "".
			while (Microsoft.VisualBasic.Strings.Len(tmpnum) != 0)
			{
				tmpCrstr = Convert.ToString(Convert.ToDouble(Microsoft.VisualBasic.Strings.Mid(tmpnum, 1, 2)));
				
				if (tmpCrstr != "0")
				{
					cWordG3 = cWordG3 + " " + cWord3(Convert.ToDecimal(tmpCrstr));
					
					
					
					tmpCrstr = Convert.ToString(Convert.ToDouble("1" + strReplicate("0", Microsoft.VisualBasic.Strings.Len(tmpnum) - 2) + "000"));
					cWordG3 = cWordG3 + " " + retWord(Convert.ToDecimal(tmpCrstr));
				}
				tmpnum = Microsoft.VisualBasic.Strings.Mid(tmpnum, 3);
			}
			return cWordG3;
		}
		    /// <summary>
		    /// The result lies in [min, max): max itself is never returned unless min equals max.
		    /// The value comes from four bytes of a cryptographic RNG.
		    /// </summary>
		    public static int GetRandomNumber(int min , int max)
        {
            if (min > max)
            {
                throw new ArgumentOutOfRangeException("min");
            }
            if (min == max)
            {
                return min;
            }
            byte[] bytes = new byte[4];
            using (System.Security.Cryptography.RandomNumberGenerator num = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                num.GetBytes(bytes);
            }
            // The range is computed as a long, so max minus min cannot overflow when min is
            // negative, for example int.MinValue to int.MaxValue.
            long range = (long)max - min;
            // Taking the remainder by range gives an offset from 0 to range-1, so min plus offset
            // always fits in an int.
            long offset = BitConverter.ToUInt32(bytes, 0) % range;
            return Convert.ToInt32(Math.Round(Convert.ToDecimal(min + offset)));
        }
        public static bool IsValidEMailAddress(string emailAddress)
        {
            return Regex.IsMatch(emailAddress, @"^([\w-]+\.)*?[\w-]+@[\w-]+\.([\w-]+\.)*?[\w]+$");
        }
		/// <summary>
		/// 123456 is split into "123", which goes to cWordG3 as One Lakh Twenty Three Thousand, and
		/// "456", which goes to cWord3. The round trip through double drops leading zeros, so a
		/// lower part of "045" is worded as 45.
		/// </summary>
		public static string NumToWord(decimal Num)
		{
			string tmpnum = Convert.ToString(Num);

			if (Microsoft.VisualBasic.Strings.Len(tmpnum) <= 3)
			{
				return cWord3(Convert.ToDecimal(Convert.ToDouble(tmpnum)));
			}

			return cWordG3(Convert.ToDecimal(Convert.ToDouble(Microsoft.VisualBasic.Strings.Mid(tmpnum, 1, Microsoft.VisualBasic.Strings.Len(tmpnum) - 3)))) + " " + cWord3(Convert.ToDecimal(Convert.ToDouble(Microsoft.VisualBasic.Strings.Mid(tmpnum,
            Microsoft.VisualBasic.Strings.Len(tmpnum) - 2))));
		}
		/// <summary>
		/// Left-pads VarInt's digits with zeros up to StringLength; a value already that long or
		/// longer is returned unchanged.
		/// </summary>
		public static string PrefixZero(int VarInt, int StringLength)
		{
			if (VarInt.ToString().Length >= StringLength)
			{
				return Convert.ToString(VarInt);
			}
			
			int intPrefixLength = StringLength - VarInt.ToString().Length;
			int intControlVar = 0;
			string tmpString = Convert.ToString(VarInt);
			for (intControlVar = 0; intPrefixLength != intControlVar; intControlVar++)
			{
				tmpString = "0" + tmpString;
			}
			
			return tmpString;
			
			
		}
		/// <summary>
		/// Same padding as PrefixZero, applied in place to the caller's string.
		/// </summary>
		public static void PrefixZeroInString(ref string varString, int StringLength)
		{
			int intControlVar = 0;
			if (varString.Length >= StringLength)
			{
				return;
			}
			
			int intPrefixLength = StringLength - varString.Length;
			
			for (intControlVar = 0; intPrefixLength != intControlVar; intControlVar++)
			{
				varString = "0" + varString;
			}
			
		}
		/// <summary>
		/// Only the space character counts as blank; tabs are kept. An empty string or an all-space
		/// string returns "". Mid is 1-based, hence intCtr + 1.
		/// </summary>
		public static string RemoveStringPrecedingBlanks(string inString)
		{
			int intCtr = 0;
			
			for (intCtr = 0; intCtr < inString.Length; intCtr++)
			{
				if (Microsoft.VisualBasic.Strings.Mid(inString, intCtr + 1, 1) != " ")
				{
					return inString.Remove(0, intCtr);
				}
			}
			
			return "";
		}
		/// <summary>
		/// Strips the eight characters \ / : * &gt; &lt; | and " from the caller's string in place.
		/// </summary>
		public static void RemoveSybolicChareters(ref string str)
		{
			str = str.Replace(@"\", "");
			str = str.Replace("/", "");
			str = str.Replace(":", "");
			str = str.Replace("*", "");
			str = str.Replace(">", "");
			str = str.Replace("<", "");
			str = str.Replace("|", "");
			str = str.Replace("\"", "");
		}
		/// <summary>
		/// Exact-match lookup over 32 value and word pairs. Any value not in the table, such as 25
		/// or 200, returns "", and 0 maps to "" by design of the table.
		/// </summary>
		public static string retWord(decimal Num)
		{
			int intLoopControl = 0;
			
			object[,] mynum = new object[,]{{0, ""}, {1, "One"}, {2, "Two"}, {3, "Three"}, {4, "Four"}, {5, "Five"}, {6, "Six"}, {7, "Seven"}, {8, "Eight"}, {9, "Nine"}, {10, "Ten"}, {11, "Eleven"}, {12, "Twelve"}, {13, "Thirteen"}, {14, "Fourteen"}, {15, "Fifteen"}, {16, "Sixteen"}, {17, "Seventeen"}, {18, "Eighteen"}, {19, "Nineteen"}, {20, "Twenty"}, {30, "Thirty"}, {40, "Forty"}, {50, "Fifty"}, {60, "Sixty"}, {70, "Seventy"}, {80, "Eighty"}, {90, "Ninety"}, {100, "Hundred"}, {1000, "Thousand"}, {100000, "Lakh"}, {10000000, "Crore"}};
			
			for (intLoopControl = 0; intLoopControl <= Microsoft.VisualBasic.Information.UBound(mynum, 1); intLoopControl++)
			{
				if (Num == Convert.ToDecimal(mynum[intLoopControl, 0]))
				{
					return Convert.ToString(mynum[intLoopControl, 1]);
				}
			}
			return "";
		}
		/// <summary>
		/// Concatenates str intD times; zero or a negative count yields "".
		/// </summary>
		public static string strReplicate(string str, int intD)
		{
			int intLoopControl = 0;
			
			string retstrReplicate = "";
			
			int intCtr = intD;
			
			for (intLoopControl = 1; intLoopControl <= intCtr; intLoopControl++)
			{
				retstrReplicate = retstrReplicate + str;
			}
			
			return retstrReplicate;
		}
		/// <summary>
		/// Always returns false.
		/// </summary>
		public static bool ThumbnailCallback()
		{
			return false;
		}		
		/// <summary>
		/// Each Validate method reports whether the matching VB conversion succeeds; any exception
		/// during conversion yields false.
		/// </summary>
		public static bool ValidateInteger(object strValue)
		{
			try
			{
				Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(strValue);
				
			}
			catch (Exception)
			{
                return false;
			}
			
			
			return true;
		}
		public static bool ValidateNumeric(object strValue)
		{
			try
			{
				Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(strValue);
				
			}
			catch (Exception)
			{
                return false;
			}
			
			
			return true;
		}
		public static bool ValidateTime(object strValue)
		{
			try
			{
				Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(strValue);
				
			}
			catch (Exception)
			{
                return false;
			}
			
			
			return true;
		}
		/// <summary>
		/// Builds "yyyy-MM-dd", plus "THH:mm:ss" when IncludeTime is set; for example, 5 March at
		/// 9:07:03 becomes "-03-05T09:07:03" after the year.
		/// </summary>
		public string ConverDateToString(DateTime varDate, bool IncludeTime)
		{
			string dateString = null;
			
			// Year 1 is what default(DateTime) holds, and it is written as 1900.
			if (varDate.Year == 1)
			{
				dateString = "1900";
			}
			else
			{
				dateString = Convert.ToString(varDate.Year);
			}
			if (Convert.ToString(varDate.Month).Length == 1)
			{
				dateString = dateString + "-0" + Convert.ToString(varDate.Month);
			}
			else
			{
				dateString = dateString + "-"+ Convert.ToString(varDate.Month);
			}
			if (Convert.ToString(varDate.Day).Length == 1)
			{
				dateString = dateString + "-0" + Convert.ToString(varDate.Day);
			}
			else
			{
				dateString = dateString + "-" +Convert.ToString( varDate.Day);
			}
			if (!IncludeTime)
			{
				return dateString;
			}
			dateString = dateString + "T";
			
			if (Convert.ToString(varDate.Hour).Length == 1)
			{
				dateString = dateString + "0"+ Convert.ToString(varDate.Hour);
			}
			else
			{
				dateString = dateString + Convert.ToString(varDate.Hour);
			}
			dateString = dateString + ":";
			if (Convert.ToString(varDate.Minute).Length == 1)
			{
				dateString = dateString + "0" + Convert.ToString(varDate.Minute);
			}
			else
			{
				dateString = dateString + Convert.ToString(varDate.Minute);
			}
			dateString = dateString + ":";
			if (Convert.ToString(varDate.Second).Length == 1)
			{
				dateString = dateString +"0"+ Convert.ToString(varDate.Second);
			}
			else
			{
				dateString = dateString +Convert.ToString( varDate.Second);
			}
			return dateString;
		}
		/// <summary>
		/// Three-letter English abbreviation for 1 to 12; any other index returns "".
		/// </summary>
		public string GetMonthName(int MonthIndex)
		{
			
			if (MonthIndex == 1)
			{
				return "Jan";
			}
			else if (MonthIndex == 2)
			{
				return "Feb";
			}
			else if (MonthIndex == 3)
			{
				return "Mar";
			}
			else if (MonthIndex == 4)
			{
				return "Apr";
			}
			else if (MonthIndex == 5)
			{
				return "May";
			}
			else if (MonthIndex == 6)
			{
				return "Jun";
			}
			else if (MonthIndex == 7)
			{
				return "Jul";
			}
			else if (MonthIndex == 8)
			{
				return "Aug";
			}
			else if (MonthIndex == 9)
			{
				return "Sep";
			}
			else if (MonthIndex == 10)
			{
				return "Oct";
			}
			else if (MonthIndex == 11)
			{
				return "Nov";
			}
			else if (MonthIndex == 12)
			{
				return "Dec";
			}
			
			return "";
		}
		/// <summary>
		/// Runs the Select_WeekDays_All stored procedure. A SqlException is rethrown wrapped in
		/// DalrevoDatabaseException with the original as the inner exception.
		/// </summary>
		public static DataTable SelectWeekDays()
		{
			DataTable ds = null;
			
			try
			{

                ds = DalrevoDatabase.ExecuteDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), "Select_WeekDays_All", null);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				throw new DalrevoDatabaseException("Error in getting Select_WeekDays_All ", ex);
			}
			
			return ds;
		}

// KeyPress
        public static void KeyF(System.Windows.Forms.KeyPressEventArgs e)
        {
            // An Enter key press ('\r') sends a Tab keystroke, so focus moves to the next control.
            if (e.KeyChar == '\r')
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// "9.5" becomes "09:50", because the part after the dot is padded on the right. Input
        /// without a dot makes tk[1] throw.
        /// </summary>
        public static string FmtTime(string str)
        {
            string[] tk;
            tk = str.Split('.');
            return (tk[0].PadLeft(2, '0') + ":" + tk[1].PadRight(2, '0'));
        }

        /// <summary>
        /// The digits after the dot are read as minutes: "2.3" gives 2*60+30=150.
        /// </summary>
        public static long GetTotMin(string str)
        {
            string[] tk;
            tk = str.Split('.');
            return ((long.Parse(tk[0].ToString()) * 60) + long.Parse(tk[1].ToString().PadRight(2, '0')));
        }

        /// <summary>
        /// When out is earlier than in, the shift is taken to cross midnight: "22:00" to "02:00"
        /// adds 24 hours and gives "04:00".
        /// </summary>
        public static string HourMinute(string intime, string outtime)
        {
            DateTime dtin = DateTime.Parse(intime);
            DateTime dtout = DateTime.Parse(outtime);

            if (dtin > dtout)
                dtout = dtout.AddHours(24);

            TimeSpan dt = dtout - dtin;
            return dt.Hours.ToString("00") + ":" + dt.Minutes.ToString("00");
        }


        /// <summary>
        /// Needs a filled mask with hours before the ':' and minutes after it; 23 and 59 are the
        /// largest values accepted.
        /// </summary>
        public static bool validateMaskTime(System.Windows.Forms.MaskedTextBox msk)
        {
            if (msk.MaskCompleted)
            {
                string str = msk.Text.ToString();
                string[] tmptime = str.Split(':');
                if (int.Parse(tmptime[0].ToString()) > 23 || int.Parse(tmptime[1].ToString()) > 59)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }

            else
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up ValueFiled for the row whose DisplayFiled equals condition, and parses the
        /// first row's value as an int.
        /// </summary>
        public static int GetValueMember(string tablename, string ValueFiled, string DisplayFiled, string condition)
        {
            string Con = System.Web.HttpContext.Current.Session["con"].ToString();
            DataTable dt; int resid;
            // Single quotes are doubled so the value stays inside the quoted literal, for example
            // it's becomes it''s. A null condition becomes "".
            string safeCondition = (condition ?? "").Replace("'", "''");
            dt = DalrevoDatabase.ExecuteTextDataTable(Con, "Select " + ValueFiled + " From " + tablename + " where " + DisplayFiled + " = '" + safeCondition + "'");
            // An empty result makes Rows[0] throw.
            resid = int.Parse(dt.Rows[0][ValueFiled].ToString());
            return resid;
        }

        /// <summary>
        /// Reverse of GetValueMember: returns DisplayFiled as text for the row whose ValueFiled
        /// matches. Quoting and empty-result behaviour are the same.
        /// </summary>
        public static string GetDisplayMember(string tablename, string DisplayFiled, string ValueFiled, string condition)
        {
            string Con = System.Web.HttpContext.Current.Session["con"].ToString();
            DataTable dt; string res;
            string safeCondition = (condition ?? "").Replace("'", "''");
            dt = DalrevoDatabase.ExecuteTextDataTable(Con, "Select " + DisplayFiled + " From " + tablename + " where " + ValueFiled + " = '" + safeCondition + "'");
            res = dt.Rows[0][DisplayFiled].ToString();
            return res;
        }

        /// <summary>
        /// The query must return at least two columns: column 0 is bound as the value and column 1
        /// as the displayed text.
        /// </summary>
        public static void FillComboAll(System.Windows.Forms.ComboBox chk, string query)
        {
            DataTable dt = DalrevoDatabase.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), query);
            chk.DataSource = dt;
            chk.DisplayMember = dt.Columns[1].ToString();
            chk.ValueMember = dt.Columns[0].ToString();
        }

        /// <summary>
        /// Binds the query result and hides its first column.
        /// </summary>
        public static void FillDataGrid(System.Windows.Forms.DataGridView dgv, string query)
        {
            DataTable dt = DalrevoDatabase.ExecuteTextDataTable(System.Web.HttpContext.Current.Session["con"].ToString(), query);

            dgv.DataSource = dt;
            dgv.Columns[0].Visible = false;
           
        }


        public static void ClearDataGrid(System.Windows.Forms.DataGridView dgv)
        {
            int tmpRow;
            // Rows are walked from the end, so each removal shifts only rows already visited. The
            // new-row placeholder is skipped because it cannot be removed.
            for (tmpRow = dgv.Rows.Count - 1; tmpRow >= 0; tmpRow--)
            {
                if (!dgv.Rows[tmpRow].IsNewRow)
                {
                    dgv.Rows.RemoveAt(tmpRow);
                }
            }
        }

    }
}
