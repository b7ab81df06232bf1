using System;

/// <summary>Common conversions of the report helpers (clsServices).</summary>
public static class clsCommon
{
    /// <summary>A session or data value as text; null and DBNull give "".</summary>
    public static string getString(object value)
    {
        return value == null || value == DBNull.Value ? "" : value.ToString();
    }
}
