/*
 * Records an attendance SMS on a Tran_Attendance row and then triggers the send by requesting a
 * URL. Each of the four public methods first tries to add its own text column, then sets that
 * row's flag column to 1 and stores the message text, and only then sends an HTTP request to the
 * URL given in text. Any failure falls through to a second attempt at the same update, and the
 * caller always gets "Sms Send".
 */
using System;
using System.Net;
using System.Web.UI.WebControls;

public class SendSms
{

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
    /// O'Neil becomes O''Neil. Null stays null, and concatenating null gives an empty literal ''.
    /// </summary>
    static string SqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    static public string Present_inSms(string text, string Mobileno, string rwid, string constr, string sendtext)
    {

        try
        {

            // Adding the column fails once it already exists. The empty catch lets later calls go
            // on with the update.
            try
            {
                Database.ExecuteText(constr, "Alter Table  Tran_Attendance Add  Sms1Text varchar(5000) ");
            }
            catch (Exception ex)
            {
            }

            // The row is marked before the request is sent, so a failed send still leaves Sms1=1.
            // long.Parse turns rwid "42" into RowId=42 and throws on non-numeric input, which
            // jumps to the outer catch.
            Database.ExecuteText(constr, "update Tran_Attendance Set Sms1=1,Sms1Text='" + SqlText(sendtext) + "' WHere RowId=" + long.Parse(rwid) + "");

            // The message is sent by fetching the URL in text. Only the response is closed, and
            // its body is never read.
            WebRequest webreq = WebRequest.Create(text);
            WebResponse webrep = webreq.GetResponse();
            webrep.Close();
        }
        catch (Exception ex)
        {
            // Repeats the update after any failure above. If rwid cannot be parsed, this throws
            // again and is swallowed, so the row stays unchanged.
            try
            {
                Database.ExecuteText(constr, "update Tran_Attendance Set Sms1=1,Sms1Text='" + SqlText(sendtext.ToString()) + "' WHere RowId=" + long.Parse(rwid) + "");
            }
            catch (Exception ex1)
            {

            }
        }

        // The same text is returned whether the send or the update succeeded or not.
        return "Sms Send";
    }



    /// <summary>
    /// Same sequence as Present_inSms, but using the latesms1 and latesmstext columns.
    /// </summary>
    static public string Late_Sms(string text, string Mobileno, string rwid, string constr, string sendtext)
    {

        try
        {

            try
            {
                Database.ExecuteText(constr, "Alter Table  Tran_Attendance Add  latesmstext varchar(5000) ");
            }
            catch (Exception ex)
            {
            }

            Database.ExecuteText(constr, "update Tran_Attendance Set latesms1=1,latesmstext='" + SqlText(sendtext) + "' WHere RowId=" + long.Parse(rwid) + "");

            WebRequest webreq = WebRequest.Create(text);
            WebResponse webrep = webreq.GetResponse();
            webrep.Close();
        }
        catch (Exception ex)
        {
            try
            {
                Database.ExecuteText(constr, "update Tran_Attendance Set latesms1=1,latesmstext='" + SqlText(sendtext.ToString()) + "' WHere RowId=" + long.Parse(rwid) + "");
            }
            catch (Exception ex1)
            {

            }
        }

        return "Sms Send";
    }

    /// <summary>
    /// Same sequence, using the Sms2 and Sms2Text columns.
    /// </summary>
    static public string Present_OutSms(string text, string Mobileno, string rwid, string constr, string sendtext)
    {

        try
        {

            try
            {
                Database.ExecuteText(constr, "Alter Table  Tran_Attendance Add  Sms2Text varchar(5000) ");
            }
            catch (Exception ex)
            {
            }
            Database.ExecuteText(constr, "update Tran_Attendance Set Sms2=1,Sms2Text='" + SqlText(sendtext) + "'  WHere RowId=" + long.Parse(rwid) + "");

            WebRequest webreq = WebRequest.Create(text);
            WebResponse webrep = webreq.GetResponse();
            webrep.Close();
        }
        catch (Exception ex)
        {
            try
            {
                Database.ExecuteText(constr, "update Tran_Attendance Set Sms2=1,Sms2Text='" + SqlText(sendtext) + "'  WHere RowId=" + long.Parse(rwid) + "");
            }
            catch (Exception ex1)
            {

            }
        }

        return "Sms Send";
    }
    /// <summary>
    /// Same sequence, using the Sms3 and Sms3Text columns.
    /// </summary>
    static public string AbsentSms(string text, string Mobileno, string rwid, string constr, string sendtext)
    {
        try
        {

            try
            {
                Database.ExecuteText(constr, "Alter Table  Tran_Attendance Add  Sms3Text varchar(5000) ");
            }
            catch (Exception ex)
            {
            }
            Database.ExecuteText(constr, "update Tran_Attendance Set Sms3=1,Sms3Text='" + SqlText(sendtext) + "' WHere RowId=" + long.Parse(rwid) + "");

            WebRequest webreq = WebRequest.Create(text);
            WebResponse webrep = webreq.GetResponse();
            webrep.Close();
        }
        catch (Exception ex)
        {
            try
            {
                Database.ExecuteText(constr, "update Tran_Attendance Set Sms3=1,Sms3Text='" + SqlText(sendtext) + "' WHere RowId=" + long.Parse(rwid) + "");
            }
            catch (Exception ex1)
            {

            }
        }

        return "Sms Send";
    }

}
