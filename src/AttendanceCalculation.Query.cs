/*
 * Declares an empty, shared query string on the partial AttendanceCalculation class.
 */
using System.Data.SqlClient;
using System.Web.Configuration;

public static partial class AttendanceCalculation
{
    private static string query = "";
}
