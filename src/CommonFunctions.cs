/*
 * Static helpers used across the application: they post push notifications to a Firebase messaging
 * endpoint, turn base64 images into thumbnails, format dates, times and minute counts, spell
 * amounts in Indian-style words, validate input, load weekday rows, and support a few Windows
 * Forms controls. Endpoint URLs and keys are read from connection-string entries. The
 * number-to-words path runs from ConvertNumberInWords into NumToWord, which passes the last three
 * digits to cWord3 and the leading digits to cWordG3. Both of those look up words through retWord.
 * CreateThumbnail writes to the current HTTP session, so it needs a live web request. The other
 * helpers keep no state.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Configuration;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

using System.Data.SqlClient;
using System.Drawing;

using System.Net;
using Newtonsoft.Json;
using Microsoft.Win32;

public class CommonFunctions
{
 /// <summary>
 /// Delegate shapes with the same signature as SendNotificationFromFirebaseCloud and
 /// SendNotificationFromFirebaseCloudtoIOS, so either sender can be held and invoked through one
 /// type.
 /// </summary>
 public delegate string mymethodIos(string message, string deviceId, string title,int type,string imageurl, string user_id = "userid");
 public delegate string mymethodandroid(string message, string deviceId, string title, int type, string imageurl, string user_id = "userid");
 /// <summary>
 /// Posts a data-only message to the FcmUrl endpoint with the Firebasekeyandroid key and returns
 /// the raw response body. Any exception is swallowed and "-1" is returned, so "-1" is the only
 /// failure signal a caller gets. This covers a missing config entry, a network error, and the
 /// WebException that GetResponse throws for an error status.
 /// </summary>
 public static string SendNotificationFromFirebaseCloud(string message, string deviceId, string title, int type, string imageurl, string user_id = "userid")
  {
    
        string result = "-1";
       try
    {
        // FcmUrl comes from the connectionStrings section. If the entry is missing, the lookup
        // yields null and the dereference throws, which ends in "-1".
        var webAddr = System.Configuration.ConfigurationManager.ConnectionStrings["FcmUrl"].ConnectionString;
        var httpWebRequest = (HttpWebRequest)WebRequest.Create(webAddr);
        httpWebRequest.ContentType = "application/json";
        var conn1 = ConfigurationManager.ConnectionStrings["Firebasekeyandroid"];
        var firebase_key = conn1.ConnectionString;
         httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, "key=" + firebase_key.Trim());
        httpWebRequest.Method = "POST";
        // Anonymous-type members serialize under their own names, so the payload fields are title,
        // is_background (always true), message, user_id, type and image.
        var dataPayload = new { title, is_background = true, message, user_id, type, image = imageurl };
        // The to field is the device id with "/" prepended.
        var objNotification = new { data = dataPayload, to = "/" + deviceId };
        var json = JsonConvert.SerializeObject(objNotification);
        // The body must be written and the request stream closed before GetResponse is called, and
        // the using block does the closing.
        using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
        {  
            streamWriter.Write(json);
            streamWriter.Flush();
        }
        var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
     
        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
        {
            result = streamReader.ReadToEnd();
        }
       }
    catch (Exception)
     {
     }
    return result;
  }
  

/// <summary>
/// Uses the same endpoint and error handling as the Android sender, but with the Firebasekeyios
/// key. The body it sends is built by hand: it adds a notification block (title, text, default
/// sound) and an empty location, sends is_background as the string "False", and carries no type
/// field.
/// </summary>
public static string SendNotificationFromFirebaseCloudtoIOS(string message, string deviceId, string title, int type, string imageurl, string user_id = "userid")
  {
    string result = "";
        string result1 = "-1";
       try
    {
        var webAddr = System.Configuration.ConfigurationManager.ConnectionStrings["FcmUrl"].ConnectionString;
        var httpWebRequest = (HttpWebRequest)WebRequest.Create(webAddr);
        httpWebRequest.ContentType = "application/json";
      var conn2 = ConfigurationManager.ConnectionStrings["Firebasekeyios"];
        var firebase_key = conn2.ConnectionString;
      httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, "key=" + firebase_key.Trim());
        httpWebRequest.Method = "POST";
        var dataPayload = new { title, is_background = true, message, user_id, type, image = imageurl };
        var objNotification = new { data = dataPayload, to = "/" + deviceId };
        var json = JsonConvert.SerializeObject(objNotification);
        using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
        {

string location = "";
// Only imageurl is escaped with JavaScriptStringEncode. Title, message, user_id and deviceId are
// placed into the JSON text exactly as given.
string msg = "{\"to\":\"/" + deviceId + "\"," +
                "\"data\": {" +
                    "\"title\": \"" + title + "\"," +
                  "\"is_background\":\"" + false + "\"," +
                   "\"message\":\"" + message + "\"," +
                    "\"user_id\":\"" + user_id + "\"," +
                    "\"image\":\"" + HttpUtility.JavaScriptStringEncode(imageurl) +
                    "\",\"location\":\"" + location +
                  "\"}," +

                   "\"notification\":{ " +
                  "\"title\": \"" + title + "\"," +
                   "\"text\": \"" + message + "\"," +
                    "\"sound\":\"default\" } }";

 

            streamWriter.Write(msg);
            streamWriter.Flush();
        }
        var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
      
        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
        {
            result1 = streamReader.ReadToEnd();
        }
       }
    catch (Exception)
    {
    }
    return result1;
  }
 


  /// <summary>
  /// Decodes lcFilename as base64 image data and scales the image to fit the lnWidth by lnHeight
  /// box, keeping its aspect ratio. It returns the result as base64 PNG. The decoded bytes go into
  /// Session["IMAGEDATA"], and the small-image result goes into Session["base64String"], so
  /// HttpContext.Current must have session state.
  /// </summary>
  public static string CreateThumbnail(string lcFilename, int lnWidth, int lnHeight)
  {
  System.Drawing.Bitmap ImageObj = null;
    System.Drawing.Bitmap bmpOut = null;
    try
    {
        System.Drawing.Bitmap loBMP = null;
        System.Drawing.Imaging.ImageFormat loFormat;
        // Invalid base64 throws FormatException here, and the catch rethrows it unchanged.
        byte[] imagedata = Convert.FromBase64String(lcFilename);
        // The bytes are stored in session before image decoding, so even data that is not a valid
        // image is left in Session["IMAGEDATA"].
        System.Web.HttpContext.Current.Session["IMAGEDATA"] = imagedata;
        System.IO.MemoryStream ms = new System.IO.MemoryStream(imagedata);
        ms.Position = 0;
        // The decoded image is copied into a new Bitmap so the memory stream can be closed at
        // once. An image read directly from a stream needs that stream kept open.
        loBMP = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms));
        ms.Close();
        ms = null;
        imagedata = null;

        loFormat = loBMP.RawFormat;

        decimal lnRatio;
        int lnNewWidth = 0;
        int lnNewHeight = 0;

        // *** If the image is smaller than a thumbnail just return it
        if (loBMP.Width < lnWidth & loBMP.Height < lnHeight)
        {
            // Only images smaller than the box in both dimensions skip scaling and are re-encoded
            // as PNG. An image of 100x50 with a 100x100 box is not strictly smaller in width, so
            // it goes on to be redrawn at 100x50.
            System.IO.MemoryStream ms2 = new System.IO.MemoryStream();
            loBMP.Save(ms2, System.Drawing.Imaging.ImageFormat.Png);
            byte[] imageArray = ms2.ToArray();
            System.Web.HttpContext.Current.Session["base64String"] = Convert.ToBase64String(imageArray);
            return System.Web.HttpContext.Current.Session["base64String"].ToString();
        }
        // The longer side is fitted to its own limit. For 800x600 into 200x200, the ratio is
        // 200/800 = 0.25, which gives 200x150. Square images take the else branch and fit by
        // height. The other side is scaled by the same ratio without being checked against its own
        // limit, so 400x300 into 100x50 gives 100x75.
        if (loBMP.Width > loBMP.Height)
        {
            lnRatio = Convert.ToDecimal(lnWidth) / loBMP.Width;
            lnNewWidth = lnWidth;
            decimal lnTemp = loBMP.Height * lnRatio;
            // The int cast truncates, so a computed height of 133.33 becomes 133.
            lnNewHeight = (int)lnTemp;
        }
        else
        {
            lnRatio = Convert.ToDecimal(lnHeight) / loBMP.Height;
            lnNewHeight = lnHeight;
            decimal lnTemp = loBMP.Width * lnRatio;
            lnNewWidth = (int)lnTemp;
        }
        ImageObj = new System.Drawing.Bitmap(lnNewWidth, lnNewHeight);
        System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(ImageObj);

        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

        // The white fill comes first, so transparent areas of the source come out white.
        g.FillRectangle(Brushes.White, 0, 0, lnNewWidth, lnNewHeight);
        g.DrawImage(loBMP, 0, 0, lnNewWidth, lnNewHeight);
        loBMP.Dispose();
    }
    catch
    {
        // On any failure the original exception is passed on to the caller.
        throw;
    }



    // Reached only after scaling. The scaled bitmap is always PNG-encoded and returned as base64.
    System.IO.MemoryStream ms1 = new System.IO.MemoryStream();
    ImageObj.Save(ms1, System.Drawing.Imaging.ImageFormat.Png);
    byte[] imageArray1 = ms1.ToArray();
    return System.Convert.ToBase64String(imageArray1);

  }
  public static bool ThumbnailCallback()
  {
    return false;
  }

  /// <summary>
  /// Builds yyyy-MM-dd by padding each part by hand, and appends THH:mm:ss when IncludeTime is
  /// true. Year 1, as in default(DateTime), is written as 1900, so default gives "1900-01-01".
  /// Other years are not padded, so year 999 gives "999-...". This is an instance method, so it
  /// needs a CommonFunctions object.
  /// </summary>
  public string ConverDateToString(System.DateTime varDate, bool IncludeTime)
  {
    string VarFinalDate = null;
    if ((varDate.Year == 1))
    {
      VarFinalDate = "1900"; 
    }
    else
    {
      VarFinalDate = System.Convert.ToString(varDate.Year); 
    }

    // A one-character month is 1 to 9, so "-0" is inserted; March gives "-03".
    if ((System.Convert.ToString(varDate.Month).Length == 1))
    {
      VarFinalDate = VarFinalDate + "-0" + System.Convert.ToString(varDate.Month); 
    }
    else
    {
      VarFinalDate = VarFinalDate + "-" + System.Convert.ToString(varDate.Month); 
    }

    if ((System.Convert.ToString(varDate.Day).Length == 1))
    {
      VarFinalDate = VarFinalDate + "-0" + System.Convert.ToString(varDate.Day); 
    }
    else
    {
      VarFinalDate = VarFinalDate + "-" + System.Convert.ToString(varDate.Day); 
    }
    if (IncludeTime==true)
      {
      // Hour is 0 to 23, so 2:05:09 PM is written "T14:05:09" and 2:05:09 AM is written
      // "T02:05:09".
      VarFinalDate = VarFinalDate + "T";

        if ((System.Convert.ToString(varDate.Hour).Length == 1))
      {
        VarFinalDate = VarFinalDate + "0" + System.Convert.ToString(varDate.Hour); 
      }
      else
        {
          VarFinalDate = VarFinalDate + System.Convert.ToString(varDate.Hour); 
        }
          VarFinalDate = VarFinalDate + ":";

      if ((System.Convert.ToString(varDate.Minute).Length == 1))
      {
        VarFinalDate = VarFinalDate + "0" + System.Convert.ToString(varDate.Minute); 
      }
      else
        {
          VarFinalDate = VarFinalDate + System.Convert.ToString(varDate.Minute); 
        }

      VarFinalDate = VarFinalDate + ":";

      if ((System.Convert.ToString(varDate.Second).Length == 1))
      {
        VarFinalDate = VarFinalDate + "0" + System.Convert.ToString(varDate.Second); 
      }
      else
      {
        VarFinalDate = VarFinalDate + System.Convert.ToString(varDate.Second); 
      }


    }

    return VarFinalDate;
  }
  /// <summary>
  /// Maps 1 to 12 to three-letter English month names and returns an empty string for any other
  /// value. Like ConverDateToString, it is an instance method.
  /// </summary>
  public string GetMonthName(int MonthIndex)
  {
    switch (MonthIndex)
    {
      case 1: { return "Jan"; }
      case 2: { return "Feb"; }
      case 3: { return "Mar"; }
      case 4: { return "Apr"; }
      case 5: { return "May"; }
      case 6: { return "Jun"; }
      case 7: { return "Jul"; }
      case 8: { return "Aug"; }
      case 9: { return "Sep"; }
      case 10: { return "Oct"; }
      case 11: { return "Nov"; }
      case 12: { return "Dec"; }
    }
    return "";
  }

   /// <summary>
   /// Returns "1st" to "5th" for which occurrence of its weekday within the month the date is, so
   /// the second Tuesday gives "2nd". It finds the first day of the month with the same weekday,
   /// then compares dateValue with that day plus 0, 7, 14, 21 and 28 days. The comparison uses the
   /// full DateTime, so a value carrying a time of day matches none of these and returns "".
   /// </summary>
   public static string CalculateWeekNumber(System.DateTime dateValue)
{
    DateTime returnDate = default(DateTime);
    string[] dtarr = null;
    int dayNumber = (int)dateValue.DayOfWeek;
    DateTime firstDate = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Year) + " " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Month) + " 1");
    // When positive, dayNumber - firstDow + 1 is the day of the month of the first same-weekday
    // date. With the 1st on a Wednesday (3), a Friday (5) gives 5 - 3 + 1 = 3.
    if (dayNumber - (int)firstDate.DayOfWeek + 1 > 0)
    {
        dtarr = new[] { Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Year), " ", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Month), " ", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dayNumber - (int)Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Year) + " " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Month) + " 1").DayOfWeek + 1) };
        
     
        returnDate = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(string.Concat(dtarr));

       
    }
    else
    {
        // Here the weekday comes earlier in the week than the 1st, so a week is added. With the
        // 1st on a Wednesday, a Monday (1) gives 1 - 3 + 8 = 6.
        dtarr = new[] { Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Year), " ", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Month), " ", Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dayNumber - (int)Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Year) + " " + Microsoft.VisualBasic.CompilerServices.Conversions.ToString(dateValue.Month) + " 1").DayOfWeek + 8) };
       
        returnDate = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(string.Concat(dtarr));
        
           
    }


    if (System.DateTime.Compare(dateValue, returnDate) == 0)
    {
        return "1st";
    }
    else if (System.DateTime.Compare(dateValue, Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 7.0d, returnDate)) == 0)
    {
        return "2nd";
    }
    else if (System.DateTime.Compare(dateValue, Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 14.0d, returnDate)) == 0)
    {
        return "3rd";
    }
    else if (System.DateTime.Compare(dateValue, Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 21.0d, returnDate)) == 0)
    {
        return "4th";
    }
    else if (System.DateTime.Compare(dateValue, Microsoft.VisualBasic.DateAndTime.DateAdd(Microsoft.VisualBasic.DateInterval.Day, 28.0d, returnDate)) == 0)
    {
        return "5th";
    }
    else
    {
        return "";
    }



}

/// <summary>
/// Returns true at the first of [, ], ', !, @, % or # found in str. A null str throws
/// NullReferenceException.
/// </summary>
public static bool CheckSpecialCharacters(ref string str)
{

    String[] invalidCharacters = { "[", "]", "'", "!", "@", "%", "#" };
    foreach(var invalid in invalidCharacters)
    {
        if (str.Contains(invalid))
        {
            return true;
        }
    }
    return false;
}

/// <summary>
/// At 60 or more, returns hours:mm with the hours unpadded and uncapped: 135 gives "2:15", and 1500
/// gives "25:00". Below 60 it returns "00:mm", so 7 gives "00:07". A negative value such as -5
/// takes the under-10 branch and gives "00:0-5".
/// </summary>
public static string ConvertMinuteToProperFormat(int minute)
{
    if (minute >= 60)
    {

            // Integer division truncates, so minute - (minute / 60) * 60 is the remainder (135
            // gives 15). The "00" format pads it to two digits.
            string minutepart = Microsoft.VisualBasic.Strings.Format((minute - ((minute / 60) * 60)), "00");
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToString(minute / 60) + ":" + minutepart;
    }

    else
    {
        if (minute < 10)

            return "00:0" + minute.ToString();

       
        else
            return "00:" + minute.ToString();

    }

   

}

/// <summary>
/// Spells an amount in rupees and paise. NumToWord spells the whole part and cWord3 spells the
/// first two decimal digits, then " Only" is appended. For example, 12.5 gives Twelve Rupees and
/// Fifty Paise Only, with extra spaces between the pieces. The amount is split on the text of the
/// double, and a value with no decimal point takes the else branch.
/// </summary>
public static string ConvertNumberInWords(double num)
{
    string strRs = null;
    string strPaise = null;
    string strNum = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(num);
    if ((Microsoft.VisualBasic.Strings.InStr(1, strNum, ".", Microsoft.VisualBasic.CompareMethod.Binary) != 0))
    {
        strPaise = Microsoft.VisualBasic.Strings.Mid(strNum, Microsoft.VisualBasic.Strings.InStr(1, strNum, ".", Microsoft.VisualBasic.CompareMethod.Binary) + 1);
        if ((Microsoft.VisualBasic.Strings.Len(strPaise) == 1))
        {
            // One decimal digit means tenths, so "5" becomes 50 paise. Extra digits are cut off,
            // not rounded, so 0.129 gives 12 paise.
            strPaise = strPaise + "0"; 
        }
        if ((Microsoft.VisualBasic.Strings.Len(strPaise) > 2))
        {
            strPaise = Microsoft.VisualBasic.Strings.Mid(strPaise, 1, 2); 
        }
        strNum = Microsoft.VisualBasic.Strings.Mid(strNum, 1, Microsoft.VisualBasic.Strings.InStr(1, strNum, ".", Microsoft.VisualBasic.CompareMethod.Binary) - 1);
        string strFinal = NumToWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(strNum));
        string strFinalRs = null;
        // The singular "Rupee" is used only when the whole part is exactly 1.
        if ((Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(strNum) != 1))
        {
            strFinalRs = " Rupees and ";
        }
        else
        {
            strFinalRs = " Rupee and";
        }

        string strPaiseStr = null;
        if ((Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(strPaise) > 0))
        {
            strPaiseStr = cWord3(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(strPaise)) + " Paise "; 
        }
        else
        {
            strPaiseStr = ""; 
        }

        strRs = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(strFinal, strFinalRs), strPaiseStr));
    }
    else
    {
        string strFinal = NumToWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(strNum));
        string strFinalRs = null;
        if ((Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(strNum) != 1))
        {
            strFinalRs = " Rupees "; 
        }
        else
        {
            strFinalRs = " Rupee "; 
        }
        strRs = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Operators.AddObject(strFinal, strFinalRs));
    }
    return strRs + " Only";
}
  /// <summary>
  /// Spells a value of up to three digits after dropping its sign. For three digits, the first
  /// digit becomes a word plus " Hundred". The last two digits above 20 are split into tens and
  /// units, while 1 to 20 use a single word. So 345 gives "Three Hundred Forty Five", and 305 gives
  /// "Three Hundred Five". Input with more characters fits neither branch and is not spelled.
  /// </summary>
  public static string cWord3(decimal Num)
{
    string[] strArr = null;
    string strWord = "";
    string strNum = "";

    if (System.Decimal.Compare(Num, 0) < 0)
    {
        Num = System.Decimal.Multiply(Num, -1);
    }
    string varNumber = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Num);
    if ((Microsoft.VisualBasic.Strings.Len(varNumber) == 3))
    {
        strNum = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Strings.Mid(varNumber, 1, 1)));
        strWord = retWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(strNum)) + " Hundred";
        varNumber = Microsoft.VisualBasic.Strings.Mid(varNumber, 2, Microsoft.VisualBasic.Strings.Len(varNumber));
    }
    if ((Microsoft.VisualBasic.Strings.Len(varNumber) <= 2))
    {
        // Tens and units are looked up separately, so "45" uses retWord(40) and retWord(5). A
        // units digit of 0, as in 50, gives an empty word and leaves a trailing space.
        if ((Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(varNumber) < 0) || (Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(varNumber) > 20))
        {
            strArr = new[] { strWord, " ", retWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Strings.Mid(varNumber, 1, 1) + "0"))), " ", retWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Strings.Mid(varNumber, 2, 1)))) };
           
            strWord = string.Concat(strArr);
        }
        else
        {
            strWord = strWord + " " + retWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(varNumber)));
        }
    }
    varNumber = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Num);
    return strWord;
}

/// <summary>
/// Spells the digits above the last three in Indian grouping, taking two digits at a time. Each
/// group's scale word is found by building 1 followed by zeros and looking it up in retWord. An
/// odd-length input first spells its single leading digit. For 123 (from 123456), this gives One
/// Lakh, then Twenty Three Thousand. A group of "00" converts to "0" and is skipped together with
/// its scale. Scales above Crore are not in retWord's table and come out empty.
/// </summary>
public static string cWordG3(decimal Num)
{
    string Wd = "";
    string iStrStr;

    string iStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Num);
    if ((Microsoft.VisualBasic.Strings.Len(iStr) % 2 != 0))
    {
        iStrStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Strings.Mid(iStr, 1, 1)));
        if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(iStrStr, "0", false) != 0))
        {
            Wd = retWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(iStrStr));
            // For the leading digit, the scale is "1", then Len(iStr) - 1 zeros, then "000". For
            // "123" that is 100000, which is Lakh.
            iStrStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble("1" + strReplicate("0", Microsoft.VisualBasic.Strings.Len(iStr) - 1) + "000"));
            Wd = Wd + " " + retWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(iStrStr));
        }
        iStr = Microsoft.VisualBasic.Strings.Mid(iStr, 2);
    }

    while (Microsoft.VisualBasic.Strings.Len(iStr) != 0)
    {
        iStrStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Strings.Mid(iStr, 1, 2)));
        if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(iStrStr, "0", false) != 0))
        {
            Wd = Wd + " " + cWord3(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(iStrStr));
            // For a two-digit group, the scale has Len(iStr) - 2 zeros plus "000". The last group
            // gives 1000 (Thousand), and the group before it gives 100000 (Lakh).
            iStrStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble("1" + strReplicate("0", Microsoft.VisualBasic.Strings.Len(iStr) - 2) + "000"));
            Wd = Wd + " " + retWord(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(iStrStr));
        }
        iStr = Microsoft.VisualBasic.Strings.Mid(iStr, 3);
    }
    return Wd;
}

/// <summary>
/// Returns a value from min up to, but not including, max, because Random.Next excludes its upper
/// bound. Next throws ArgumentOutOfRangeException when min is greater than max. The Round and
/// conversion leave the integer unchanged.
/// </summary>
public static int GetRandomNumber(int min, int max)
{
    Random rnd = new Random();
    return System.Convert.ToInt32(Math.Round((decimal)rnd.Next(min, max)));
}
   public static bool IsValidEMailAddress(string emailAddress)
    {
//  Regular expressions to validate email address.
string regExpressionStringForEmailValidation = @"^([\w-]+\.)*?[\w-]+@[\w-]+\.([\w-]+\.)*?[\w]+$";
        Regex regExpObjectOfCheckIsValidEmailAddress = new Regex(regExpressionStringForEmailValidation);
        //if Regex object of Check Is Valid EmailAddress Is Match then 
        if (regExpObjectOfCheckIsValidEmailAddress.IsMatch(emailAddress))
        {
            //Return true when Regex matches with mail address
            return true;
        }
        else
        {
            //Return false when Regex does not match with mail address
            return false;
        }
    }
    /// <summary>
    /// Three digits or fewer go straight to cWord3. Otherwise the last three digits go to cWord3
    /// and the leading digits go to cWordG3. For example, 123456 is split into 123 and 456, giving
    /// One Lakh Twenty Three Thousand Four Hundred Fifty Six. The split works on the text of Num,
    /// which is why ConvertNumberInWords passes only the digits before the decimal point.
    /// </summary>
    public static string NumToWord(decimal Num)
{
    string iStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Num);
    if (Microsoft.VisualBasic.Strings.Len(iStr) <= 3)
    {
        return cWord3(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(iStr)));
    }
    else
    {
        return (cWordG3(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Strings.Mid(iStr, 1, Microsoft.VisualBasic.Strings.Len(iStr) - 3)))) + " " + cWord3(Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Microsoft.VisualBasic.Strings.Mid(iStr, Microsoft.VisualBasic.Strings.Len(iStr) - 2)))));
    }
} //end NumToWord

 /// <summary>
 /// Left-pads the digits with zeros to StringLength, and returns the number as-is when it is
 /// already long enough: PrefixZero(7, 3) gives "007". For negatives the zeros go before the sign,
 /// so -5 with length 3 gives "0-5".
 /// </summary>
 public static string PrefixZero(int VarInt, int StringLength)
{
    if (VarInt.ToString().Length >= StringLength)
    {
        return Microsoft.VisualBasic.CompilerServices.Conversions.ToString(VarInt);
    }

    int TotalCountZero = StringLength - VarInt.ToString().Length;
    int counter = 0;
    string  returnString = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(VarInt);
    while (TotalCountZero != counter)
    {
        returnString = "0" + returnString;
        counter++;
    }
    return returnString;

} //end PrefixZero



  /// <summary>
  /// Pads the same way as PrefixZero, but on a string changed in place through ref: "42" with
  /// length 5 becomes "00042". A null varString throws NullReferenceException.
  /// </summary>
  public static void PrefixZeroInString(ref string varString, int StringLength)
{
    int index = 0;
    if ((varString.Length >= StringLength))
    {
      return;
    }

    int TotalCountZero = (StringLength - varString.Length);
    for (index = 0; (TotalCountZero != index); index++)
    {
      varString = ("0" + varString);
    }
  } //end PrefixZeroInString


  /// <summary>
  /// Removes leading space characters only, not tabs or other whitespace, and returns "" for empty
  /// or all-space input. Mid is 1-based, hence intCounter + 1. For "  ab" the first non-space is at
  /// index 2, so two characters are removed.
  /// </summary>
  public static string RemoveStringPrecedingBlanks(string inString)
{
    int intCounter = 0;

    for (intCounter = 0; (intCounter < inString.Length); intCounter++)
    {

        if ((Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.Mid(inString, intCounter + 1, 1), " ", false) != 0))
        {
            return inString.Remove(0, intCounter);
        }
    }
    return "";
} //RemoveStringPreecedingBlanks


  /// <summary>
  /// Removes every backslash, slash, colon, asterisk, angle bracket, pipe and double quote from str
  /// in place.
  /// </summary>
  public static void RemoveSybolicChareters (ref string str)
{
    str = str.Replace("\\", "");
    str = str.Replace("/", "");
    str = str.Replace(":", "");
    str = str.Replace("*", "");
    str = str.Replace(">", "");
    str = str.Replace("<", "");
    str = str.Replace("|", ""); ;
    str = str.Replace("\"", "");
}
  
  


/// <summary>
/// Returns the word for an exact table value: 1 to 20, the tens 30 to 90, and the scales 100, 1000,
/// Lakh (100000) and Crore (10000000). Zero and any other value, such as 21 or 200, give "".
/// Matching uses Visual Basic object equality, which compares the decimal with the boxed ints
/// numerically.
/// </summary>
public static string retWord(decimal Num)
{
    int varCount = 0;
    object[,] Numbers;
    object[,] arrNumbers = { { 0, "" }, { 1, "One" }, { 2, "Two" }, { 3, "Three" }, { 4, "Four" }, { 5, "Five" }, { 6, "Six" }, { 7, "Seven" }, { 8, "Eight" }, { 9, "Nine" }, { 10, "Ten" }, { 11, "Eleven" }, { 12, "Twelve" }, { 13, "Thirteen" }, { 14, "Fourteen" }, { 15, "Fifteen" }, { 16, "Sixteen" }, { 17, "Seventeen" }, { 18, "Eighteen" }, { 19, "Nineteen" }, { 20, "Twenty" }, { 30, "Thirty" }, { 40, "Forty" }, { 50, "Fifty" }, { 60, "Sixty" }, { 70, "Seventy" }, { 80, "Eighty" }, { 90, "Ninety" }, { 100, "Hundred" }, { 1000, "Thousand" }, { 100000, "Lakh" }, { 10000000, "Crore" } };
    
    
    
    
    
    
    Numbers = arrNumbers;

    for (varCount = 0; (varCount <= Microsoft.VisualBasic.Information.UBound(Numbers, 1)); varCount++)
    {
        if ((Microsoft.VisualBasic.CompilerServices.Operators.ConditionalCompareObjectEqual(Num, Numbers[varCount, 0], false)))
        {
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Numbers[varCount, 1]);
        }
    }

    return "";
} //end retWord

  /// <summary>
  /// Concatenates str intD times. A count of zero or less gives "".
  /// </summary>
  public static string strReplicate(string str, int intD)
{
    int lcnt;
    string strString = "";
    int strfor = intD;
    for (lcnt = 1; (lcnt <= strfor); lcnt++)
    {
      strString = strString + str;
    }
    return strString;
  } //end strReplicate


   /// <summary>
   /// True when the Visual Basic conversion to Integer succeeds, and false when it throws. That
   /// conversion rounds fractional values, so "2.5" counts as valid. Text that is not a number, or
   /// a value out of range, gives false.
   /// </summary>
   public static bool ValidateInteger(System.Object strValue)
    {
        try
        {
            var ss = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(strValue);
            return true;
        }
        catch (Exception ex)
        {

           
            return false;
        }
    }

    /// <summary>
    /// Same check using the conversion to Decimal. Any exception, not only a format error, yields
    /// false.
    /// </summary>
    public static bool ValidateNumeric(System.Object strValue)
    {
        try
        {
            var ss = Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(strValue);
            return true;
        }
        catch (Exception ex)
        {

           
            return false;
        }
    }

    /// <summary>
    /// Same check using the Visual Basic date conversion, so any value it accepts as a date or a
    /// time counts, not only a time of day.
    /// </summary>
    public static bool ValidateTime(System.Object strValue)
    {
        try
        {
            DateTime my_date = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(strValue);
            return true;
        }
        catch (Exception ex)
        {
            return false;
        }
    }
 


   

    /// <summary>
    /// Only SqlException is wrapped in DalrevoDatabaseException; any other exception passes through
    /// unchanged.
    /// </summary>
    public static System.Data.DataTable SelectWeekDays(string con)
    {
        System.Data.DataTable _Select_WeekDays;
        try
        {
            // Loads "Select_WeekDays_All" with a null parameter list through
            // DalrevoDatabase.ExecuteDataTable, passing con as the first argument.
            _Select_WeekDays = DalrevoDatabase.ExecuteDataTable(con, "Select_WeekDays_All", null);
           
        }
        catch (SqlException ex)
        {
            throw new DalrevoDatabaseException("Error in getting Select_WeekDays_All ", ex);
        }
        return _Select_WeekDays;
    }
 
  

    /// <summary>
    /// A key char of 13 (Enter) makes SendKeys send TAB, which moves focus to the next control. The
    /// event is not marked handled, so the Enter still reaches the current control.
    /// </summary>
    public static void KeyF(System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar == 13)
        {
            System.Windows.Forms.SendKeys.Send("{TAB}");
        }
    }

    /// <summary>
    /// Turns "h.mm" text into "hh:mm". The hour part is left-padded and the part after the dot is
    /// right-padded, so "9.5" gives "09:50" and "9.05" gives "09:05". Text without a dot has no
    /// tet[1] and throws IndexOutOfRangeException.
    /// </summary>
    public static string FmtTime(string str)
    {
        string[] tet = null;
        tet = str.Split('.');
        return tet[0].PadLeft(2, '0') + ":" + tet[1].PadRight(2, '0');
    }
    /// <summary>
    /// Converts "h.mm" text to total minutes, so "2.15" gives 135. Text without a dot throws
    /// IndexOutOfRangeException, and non-digit parts throw FormatException.
    /// </summary>
    public static long GetTotMin(string str)
    {
        string[] tet = null;
        tet = str.Split('.');
        // Like FmtTime, the part after '.' is right-padded: "9.5" gives 590 minutes here
        // while FmtTime shows "09:50".
        return Convert.ToInt64(tet[0]) * 60 + Convert.ToInt64(tet[1].PadRight(2, '0'));
    }

    /// <summary>
    /// Parses two clock times with DateTime.Parse and returns the gap as hh:mm. When the out time
    /// is earlier, it is taken as the next day, so 22:30 to 06:15 gives "07:45". Only the span's
    /// Hours and Minutes are used, so seconds are dropped and whole days of a longer span are lost.
    /// Equal times give "00:00".
    /// </summary>
    public static string HourMinute(string intime, string outtime)
    {
        DateTime timeFrm = DateTime.Parse(intime);
        DateTime timeTo = DateTime.Parse(outtime);
        if (timeFrm > timeTo)
            timeTo = timeTo.AddHours(24);

        TimeSpan ts = timeTo - timeFrm;
        return ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00");

    }

    /// <summary>
    /// True only for a completed mask whose text is hh:mm with the hour at most 23 and the minute
    /// at most 59. An incomplete mask gives false. Text without ':' throws
    /// IndexOutOfRangeException, and a non-numeric part throws FormatException.
    /// </summary>
    public static bool validateMaskTime(System.Windows.Forms.MaskedTextBox msk)
    {
        if (msk.MaskCompleted)
        {
            string elapsedTime = msk.Text.ToString();

            string[] tokens = elapsedTime.Split(':');
            if (int.Parse(tokens[0].ToString()) > 23 || int.Parse(tokens[1].ToString()) > 59)
            {
                return false;

            }
            else
            {
                return true;
            }
        }

        return false;
    }

    public static void ClearDataGrid(System.Windows.Forms.DataGridView dgv)
    {

        // Rows are removed from the last index down, so each removal shifts no row still to be
        // visited. The uncommitted new row is skipped because a DataGridView does not allow
        // removing it.
        for (int i = dgv.Rows.Count - 1; i >= 0; i--)
        {
            if (!dgv.Rows[i].IsNewRow)
            {
                dgv.Rows.RemoveAt(i);
            }
        }

    }

}
