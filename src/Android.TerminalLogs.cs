/*
 * Exports a device's punch records for a date range as XML. The web method picks a connection
 * string: a fixed one for one login, otherwise the configured one with the login put in by
 * ReplaceConnectionValue. It stores that string in Database.tempconstr, calls
 * WebSocketLoader.getalllog for the serial number and waits, then queries the raw punch table by
 * date and serializes the rows.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Web.Services;

public partial class Android : System.Web.Services.WebService {
    [WebMethod]
    public string DownloadLogfromT52(string loginname, string username, string FromDate, string toDate, string srno)
    {
        string Sendxml = "";

        string[] str1 = null;
        string myStringdf = FromDate;
        string char1;

        string[] strs = null;
        string myString1 = toDate;
        string char2;

        DataTable myData;
        string characters;
        string strSQL, todate, fromdate;

        char[] Separator = { '/' };
        str1 = myStringdf.Split(Separator);
        // Splitting on '/' needs at least three parts; fewer throws IndexOutOfRangeException.
        char1 = sReplicate(str1[0].ToString(), 2) + "/" + sReplicate(str1[1].ToString(), 2) + "/" + str1[2].ToString();

        strs = null;
        char[] Separator1 = { '/' };
        strs = myString1.Split(Separator1);
        char2 = sReplicate(strs[0].ToString(), 2) + "/" + sReplicate(strs[1].ToString(), 2) + "/" + strs[2].ToString();

        myData = null;
        characters = "";
        if (loginname == "5550100123")
        {
            characters = setcon();
        }
        else
        {

            characters = ConfigurationManager.ConnectionStrings["SqlConnFkWeb"].ConnectionString;
            // The login replaces the placeholder text in every string-valued key of the connection
            // string.
            characters = ReplaceConnectionValue(characters, "selmeliowebuser", loginname.Trim());
        }

        Database.tempconstr = characters; // getalllog's answer writes the punches there
        WebSocketLoader.getalllog(srno);

        // A fixed 30-second wait before the query gives the log download time to write punches;
        // nothing checks that it finished.
        System.Threading.Thread.Sleep(30000);


        // The offsets assume char1 is dd/mm/yyyy; it becomes yyyymmdd, the same as style 112 in
        // the query, so the string BETWEEN compares dates in order.
        fromdate = char1.Substring(6, 4) + char1.Substring(3, 2) + char1.Substring(0, 2);
        todate = char2.Substring(6, 4) + char2.Substring(3, 2) + char2.Substring(0, 2);

        strSQL = "Select t1.Cardno,CONVERT(VARCHAR(26), PunchDateTime, 109) as PunchDateTime from " + " dbo.Tran_MachineRawPunch t1 where " + "  " + "  convert(char(8),PunchDateTime,112)  between '" + fromdate.Trim().Replace("'", "''") + "' and '" + todate.Trim().Replace("'", "''") + "'  order by  t1.PunchDateTime";
       


        myData = Database.ExecuteTextDataTable(characters, strSQL);

        // TableName becomes the element name of each row in the XML.
        myData.TableName = "jordan";
        string xmlString = string.Empty;

        using (StringWriter writer = new StringWriter())
        {
            myData.WriteXml(writer);
            xmlString = writer.ToString();
        }

        Sendxml = xmlString;
        return Sendxml;
    }

    private static string ReplaceConnectionValue(string connectionString, string placeholder, string value)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
        // The keys are copied first because assigning builder[key] inside a foreach over Keys
        // would change the collection being enumerated.
        string[] keys = new string[builder.Keys.Count];
        builder.Keys.CopyTo(keys, 0);
        foreach (string key in keys)
        {
            object current;
            if (builder.TryGetValue(key, out current) && current is string && ((string)current).Contains(placeholder))
            {
                builder[key] = ((string)current).Replace(placeholder, value);
            }
        }
        return builder.ConnectionString;
    }
}
