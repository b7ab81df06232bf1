using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

/// <summary>
/// The data-access class every page and BusinessObject calls: text commands and stored procedures
/// on the connection string they are given, a cache of procedure parameter lists, and the
/// process-wide values the pages share.
/// </summary>
public class Database
{
    public static string _WF_APPLICATION;
    public static string _WF_APPLICATION1;
    public static string tempconstr;
    public static int result1;
    public static int result2;
    public static string menutype;
    public static string colorcss;
    public static string color_te, color_tae, color_tle, color_tpe;
    public static string color_icon_te, color_icon_tae, color_icon_tle, color_icon_tpe;
    public static decimal tax;
    public static TimeSpan tcp;
    public static byte[] Picdata;
    public static string FingerDevicePort;
    public static string FaceDevicePort;
    public static int temp_Alert;
    public static DateTime fromdate;
    public static DateTime todate;

    private static readonly Hashtable parameterCache = Hashtable.Synchronized(new Hashtable());

    /// <summary>Runs a text command and returns its first result set.</summary>
    public static DataTable ExecuteTextDataTable(string connectionString, string sqlText)
    {
        return Fill(connectionString, sqlText, CommandType.Text, null);
    }

    /// <summary>Runs a text command with parameters and returns its first result set.</summary>
    public static DataTable ExecuteTextDataTable(string connectionString, string sqlText, params SqlParameter[] parameters)
    {
        return Fill(connectionString, sqlText, CommandType.Text, parameters);
    }

    /// <summary>Runs a text command and returns the rows it affected.</summary>
    public static int ExecuteText(string connectionString, string sqlText)
    {
        return Execute(connectionString, sqlText, CommandType.Text, null);
    }

    /// <summary>Runs a stored procedure and returns its first result set.</summary>
    public static DataTable ExecuteDataTable(string connectionString, string procedureName)
    {
        return Fill(connectionString, procedureName, CommandType.StoredProcedure, null);
    }

    public static DataTable ExecuteDataTable(string connectionString, string procedureName, SqlParameter[] parameters)
    {
        return Fill(connectionString, procedureName, CommandType.StoredProcedure, parameters);
    }

    /// <summary>Runs a stored procedure; its output parameters are read back from the array.</summary>
    public static int ExecuteNonQuery(string connectionString, string procedureName)
    {
        return Execute(connectionString, procedureName, CommandType.StoredProcedure, null);
    }

    public static int ExecuteNonQuery(string connectionString, string procedureName, SqlParameter[] parameters)
    {
        return Execute(connectionString, procedureName, CommandType.StoredProcedure, parameters);
    }

    public static SqlParameter[] GetCacheParameter(string cacheKey)
    {
        // each caller gets its own copy, so two requests never fill the same parameters
        SqlParameter[] cached = (SqlParameter[])parameterCache[cacheKey];
        return cached == null ? null : Array.ConvertAll(cached, p => (SqlParameter)((ICloneable)p).Clone());
    }

    public static void CacheParameters(string cacheKey, SqlParameter[] parameters)
    {
        parameterCache[cacheKey] = parameters;
    }

    public static SqlParameter MakeInParameter(string name, SqlDbType type, int size)
    {
        return MakeParameter(name, type, size, ParameterDirection.Input);
    }

    public static SqlParameter MakeOutParameter(string name, SqlDbType type, int size)
    {
        return MakeParameter(name, type, size, ParameterDirection.Output);
    }

    private static SqlParameter MakeParameter(string name, SqlDbType type, int size, ParameterDirection direction)
    {
        SqlParameter parameter = size > 0 ? new SqlParameter(name, type, size) : new SqlParameter(name, type);
        parameter.Direction = direction;
        return parameter;
    }

    /// <summary>Turns a Persian (solar) date into a Gregorian date written in the given format.</summary>
    public static string getEnglishDate(string year, string month, string day, string format)
    {
        DateTime date = new PersianCalendar().ToDateTime(int.Parse(year), int.Parse(month), int.Parse(day), 0, 0, 0, 0);
        return date.ToString(format, CultureInfo.InvariantCulture);
    }

    /// <summary>Writes a Gregorian date as a Persian date, yyyy/MM/dd.</summary>
    public static string getPersianDate(DateTime date)
    {
        PersianCalendar calendar = new PersianCalendar();
        return calendar.GetYear(date).ToString("0000") + "/" + calendar.GetMonth(date).ToString("00") + "/" + calendar.GetDayOfMonth(date).ToString("00");
    }

    public static string getPersianDateTime(DateTime value)
    {
        return getPersianDate(value) + " " + value.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
    }

    private static DataTable Fill(string connectionString, string commandText, CommandType type, SqlParameter[] parameters)
    {
        using (SqlConnection connection = new SqlConnection(connectionString))
        using (SqlCommand command = MakeCommand(connection, commandText, type, parameters))
        {
            // Named as a DataSet fill names its table, so that a web method can answer it (XML needs the name).
            DataTable table = new DataTable("Table");
            try
            {
                new SqlDataAdapter(command).Fill(table);
            }
            finally
            {
                command.Parameters.Clear();
            }
            return table;
        }
    }

    private static int Execute(string connectionString, string commandText, CommandType type, SqlParameter[] parameters)
    {
        using (SqlConnection connection = new SqlConnection(connectionString))
        using (SqlCommand command = MakeCommand(connection, commandText, type, parameters))
        {
            connection.Open();
            try
            {
                return command.ExecuteNonQuery();
            }
            finally
            {
                command.Parameters.Clear();
            }
        }
    }

    private static SqlCommand MakeCommand(SqlConnection connection, string commandText, CommandType type, SqlParameter[] parameters)
    {
        SqlCommand command = new SqlCommand(commandText, connection);
        command.CommandType = type;
        command.CommandTimeout = 300;
        if (parameters != null)
        {
            foreach (SqlParameter parameter in parameters)
            {
                if (parameter.Direction == ParameterDirection.Input && parameter.Value == null)
                    parameter.Value = DBNull.Value;
                command.Parameters.Add(parameter);
            }
        }
        return command;
    }
}

/// <summary>An error of the data layer, wrapping the database's own exception.</summary>
public class DatabaseException : Exception
{
    public DatabaseException(string message, Exception innerException) : base(message, innerException)
    {
    }
}

/// <summary>The attendance engine's name for Database.</summary>
public class DalrevoDatabase : Database
{
}

/// <summary>The attendance engine's name for DatabaseException.</summary>
public class DalrevoDatabaseException : DatabaseException
{
    public DalrevoDatabaseException(string message, Exception innerException) : base(message, innerException)
    {
    }
}

namespace TelreVo
{
    /// <summary>Database as the pages that name it TelreVo.Database reach it.</summary>
    public class Database : global::Database
    {
    }
}
