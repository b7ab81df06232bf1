// Stand-in for SQL Server (an outside server that cannot be had here): SQL Server's types, its
// conversions and date formats, and its built-in functions, registered as SQLite functions.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

enum TypeKind { Int, Bit, Decimal, Float, Date, Time, Guid, Binary, String }

class SqlType
{
    public string Name;
    public int Len = -1, Prec = 18, Scale = 0;
    public SqlType(string name)
    {
        Name = name.ToLowerInvariant();
        if (Name == "money" || Name == "smallmoney") { Prec = 19; Scale = 4; }
        if (Name == "char" || Name == "nchar" || Name == "varchar" || Name == "nvarchar" || Name == "binary" || Name == "varbinary") Len = 30;
    }
    public TypeKind Kind => Name switch
    {
        "int" or "bigint" or "smallint" or "tinyint" => TypeKind.Int,
        "bit" => TypeKind.Bit,
        "decimal" or "numeric" or "money" or "smallmoney" => TypeKind.Decimal,
        "float" or "real" => TypeKind.Float,
        "datetime" or "smalldatetime" or "date" or "datetime2" or "datetimeoffset" => TypeKind.Date,
        "time" => TypeKind.Time,
        "uniqueidentifier" => TypeKind.Guid,
        "binary" or "varbinary" or "image" or "timestamp" or "rowversion" => TypeKind.Binary,
        _ => TypeKind.String
    };
    public int IntSize => Name switch { "bigint" => 8, "smallint" => 2, "tinyint" => 1, _ => 4 };
    public bool IsString => Kind == TypeKind.String;
    public bool IsNumeric => Kind is TypeKind.Int or TypeKind.Bit or TypeKind.Decimal or TypeKind.Float;

    static readonly Regex Decl = new(@"^\s*\[?(\w+)\]?\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.Compiled);
    // Reads a declared type as SQLite keeps it ("nvarchar(50)", "decimal(18,2)"); null for SQLite's own names.
    public static SqlType Parse(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        var m = Decl.Match(decl);
        if (!m.Success) return null;
        string n = m.Groups[1].Value.ToLowerInvariant();
        if (n is "integer" or "text" or "real" or "blob" or "num" or "numeric_" or "any") return null;
        var t = new SqlType(n);
        if (m.Groups[2].Success)
        {
            if (t.Kind == TypeKind.Decimal) { t.Prec = int.TryParse(m.Groups[2].Value, out var p) ? p : 18; t.Scale = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0; }
            else t.Len = m.Groups[2].Value.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.TryParse(m.Groups[2].Value, out var l) && l < int.MaxValue ? l : -1;
        }
        return t;
    }
    // the type as written in SQLite's CREATE TABLE, which takes no "(max)"
    public string Ddl() => Len < 0 && ToString().EndsWith("(max)") ? Name + "(2147483647)" : ToString();
    public override string ToString()
    {
        if (Kind == TypeKind.Decimal && Name is "decimal" or "numeric") return $"{Name}({Prec},{Scale})";
        if (Name is "char" or "nchar" or "varchar" or "nvarchar" or "binary" or "varbinary") return Len < 0 ? Name + "(max)" : $"{Name}({Len})";
        return Name;
    }
}

class SqlError : Exception
{
    public int Number; public byte Class;
    public SqlError(int number, string msg, byte cls = 16) : base(msg) { Number = number; Class = cls; Last = this; }
    [ThreadStatic] public static SqlError Last; // raised inside a SQLite function call, to be found again
}

static class Fn
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly string[] Months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };

    public static string FormatDate(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

    static readonly Regex TimeRx = new(@"^(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.:](\d{1,7}))?)?\s*([AaPp][Mm])?$", RegexOptions.Compiled);
    static readonly Regex IsoRx = new(@"^(\d{4})-(\d{1,2})-(\d{1,2})(?:[T ]+(.*))?$", RegexOptions.Compiled);
    static readonly Regex YmdRx = new(@"^(\d{4})(\d{2})(\d{2})(?:\s+(.*))?$", RegexOptions.Compiled);
    static readonly Regex NumRx = new(@"^(\d{1,4})[/\-.](\d{1,2})[/\-.](\d{2,4})(?:\s+(.*))?$", RegexOptions.Compiled);
    static readonly Regex DMonRx = new(@"^(\d{1,2})[ \-/]+([A-Za-z]{3,})[ \-/,]+(\d{4})(?:\s+(.*))?$", RegexOptions.Compiled);
    static readonly Regex MonDRx = new(@"^([A-Za-z]{3,})[ \-]+(\d{1,2})[ ,\-]+(\d{4})(?:\s+(.*))?$", RegexOptions.Compiled);
    static readonly Regex TailTime = new(@"^(.*\d{4})\s*(\d{1,2}:\d{2}.*)$", RegexOptions.Compiled);

    static int Month(string s)
    {
        for (int i = 0; i < 12; i++) if (Months[i].StartsWith(s.Length >= 3 ? s.Substring(0, 3) : s, StringComparison.OrdinalIgnoreCase)) return i + 1;
        return 0;
    }

    static bool Time(string s, out TimeSpan t)
    {
        t = TimeSpan.Zero;
        if (string.IsNullOrWhiteSpace(s)) return true;
        var m = TimeRx.Match(s.Trim());
        if (!m.Success) return false;
        int h = int.Parse(m.Groups[1].Value), mi = int.Parse(m.Groups[2].Value), se = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
        double frac = m.Groups[4].Success ? double.Parse("0." + m.Groups[4].Value, Inv) : 0;
        if (m.Groups[5].Success)
        {
            bool pm = char.ToUpperInvariant(m.Groups[5].Value[0]) == 'P';
            if (h == 12) h = 0;
            if (pm) h += 12;
        }
        if (h > 23 || mi > 59 || se > 59) return false;
        t = new TimeSpan(0, h, mi, se).Add(TimeSpan.FromMilliseconds(Math.Round(frac * 1000)));
        return true;
    }

    static DateTime? Make(int y, int mo, int d, string time)
    {
        if (y < 100) y += y < 50 ? 2000 : 1900;
        if (mo < 1 || mo > 12 || d < 1 || y < 1 || y > 9999 || d > DateTime.DaysInMonth(y, mo)) return null;
        if (!Time(time, out var t)) return null;
        return new DateTime(y, mo, d).Add(t);
    }

    // Reads text as SQL Server reads a date (language us_english, DATEFORMAT mdy), or by CONVERT style.
    public static DateTime? ParseDate(string s, int style = 0)
    {
        if (s == null) return null;
        s = s.Trim();
        if (s.Length == 0) return new DateTime(1900, 1, 1);
        Match m;
        if ((m = IsoRx.Match(s)).Success) return Make(I(m, 1), I(m, 2), I(m, 3), m.Groups[4].Value);
        if ((m = YmdRx.Match(s)).Success) return Make(I(m, 1), I(m, 2), I(m, 3), m.Groups[4].Value);
        if ((m = NumRx.Match(s)).Success)
        {
            int a = I(m, 1), b = I(m, 2), c = I(m, 3);
            if (m.Groups[1].Value.Length == 4) return Make(a, b, c, m.Groups[4].Value);
            bool dmy = style is 3 or 103 or 4 or 104 or 5 or 105;
            return dmy ? Make(c, b, a, m.Groups[4].Value) : Make(c, a, b, m.Groups[4].Value);
        }
        var tt = TailTime.Match(s);
        string datePart = s, timePart = "";
        if (tt.Success && s.Contains(':')) { datePart = tt.Groups[1].Value; timePart = tt.Groups[2].Value; }
        if ((m = DMonRx.Match(datePart)).Success && Month(m.Groups[2].Value) > 0)
            return Make(I(m, 3), Month(m.Groups[2].Value), I(m, 1), m.Groups[4].Success && m.Groups[4].Value != "" ? m.Groups[4].Value : timePart);
        if ((m = MonDRx.Match(datePart)).Success && Month(m.Groups[1].Value) > 0)
            return Make(I(m, 3), Month(m.Groups[1].Value), I(m, 2), m.Groups[4].Success && m.Groups[4].Value != "" ? m.Groups[4].Value : timePart);
        if (Time(s, out var t)) return new DateTime(1900, 1, 1).Add(t);
        return null;
    }
    static int I(Match m, int g) => int.Parse(m.Groups[g].Value);

    public static DateTime? ToDateOrNull(object v)
    {
        switch (v)
        {
            case null: case DBNull: return null;
            case DateTime d: return d;
            case string s: return ParseDate(s);
            case long l: return new DateTime(1900, 1, 1).AddDays(l);
            case double f: return new DateTime(1900, 1, 1).AddDays(f);
            default: return null;
        }
    }

    static DateTime DateArg(object v)
    {
        var d = ToDateOrNull(v);
        if (d == null) throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        return d.Value;
    }

    public static long? ToLongOrNull(object v)
    {
        switch (v)
        {
            case null: case DBNull: return null;
            case long l: return l;
            case int i: return i;
            case double d: return (long)Math.Truncate(d);
            case bool b: return b ? 1 : 0;
            case string s:
                s = s.Trim();
                if (long.TryParse(s, NumberStyles.Integer, Inv, out var x)) return x;
                if (double.TryParse(s, NumberStyles.Float, Inv, out var y)) return (long)Math.Truncate(y);
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1;
                if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0;
                if (s == "") return 0;
                throw new SqlError(245, $"Conversion failed when converting the nvarchar value '{s}' to data type int.");
            default: return Convert.ToInt64(v, Inv);
        }
    }

    public static double? ToDoubleOrNull(object v)
    {
        switch (v)
        {
            case null: case DBNull: return null;
            case long l: return l;
            case double d: return d;
            case string s:
                s = s.Trim();
                if (double.TryParse(s, NumberStyles.Float, Inv, out var y)) return y;
                if (s == "") return 0;
                throw new SqlError(8114, $"Error converting data type nvarchar to numeric.");
            default: return Convert.ToDouble(v, Inv);
        }
    }

    public static string ToStr(object v) => v switch
    {
        null or DBNull => null,
        string s => s,
        double d => d.ToString("0.############", Inv),
        byte[] b => Encoding.UTF8.GetString(b),
        DateTime dt => FormatStyle(dt, 0),
        _ => Convert.ToString(v, Inv)
    };

    static bool LooksStoredDate(string s) => s.Length == 23 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[19] == '.';

    public static string FormatStyle(DateTime d, int style)
    {
        string H12() => (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString().PadLeft(2);
        string AmPm = d.Hour < 12 ? "AM" : "PM";
        string mon = Months[d.Month - 1].Substring(0, 3);
        return style switch
        {
            1 => d.ToString("MM/dd/yy", Inv),
            101 => d.ToString("MM/dd/yyyy", Inv),
            2 => d.ToString("yy.MM.dd", Inv),
            102 => d.ToString("yyyy.MM.dd", Inv),
            3 => d.ToString("dd/MM/yy", Inv),
            103 => d.ToString("dd/MM/yyyy", Inv),
            4 => d.ToString("dd.MM.yy", Inv),
            104 => d.ToString("dd.MM.yyyy", Inv),
            5 => d.ToString("dd-MM-yy", Inv),
            105 => d.ToString("dd-MM-yyyy", Inv),
            106 => d.ToString("dd ", Inv) + mon + d.ToString(" yyyy", Inv),
            107 => mon + d.ToString(" dd, yyyy", Inv),
            8 or 108 or 24 => d.ToString("HH:mm:ss", Inv),
            9 or 109 => $"{mon} {d.Day,2} {d.Year} {H12()}:{d:mm}:{d:ss}:{d:fff}{AmPm}",
            10 => d.ToString("MM-dd-yy", Inv),
            110 => d.ToString("MM-dd-yyyy", Inv),
            11 => d.ToString("yy/MM/dd", Inv),
            111 => d.ToString("yyyy/MM/dd", Inv),
            12 => d.ToString("yyMMdd", Inv),
            112 => d.ToString("yyyyMMdd", Inv),
            13 or 113 => d.ToString("dd ", Inv) + mon + d.ToString(" yyyy HH:mm:ss:fff", Inv),
            14 or 114 => d.ToString("HH:mm:ss:fff", Inv),
            20 or 120 => d.ToString("yyyy-MM-dd HH:mm:ss", Inv),
            21 or 121 or 25 => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv),
            23 => d.ToString("yyyy-MM-dd", Inv),
            126 or 127 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv),
            _ => $"{mon} {d.Day,2} {d.Year} {H12()}:{d:mm}{AmPm}",
        };
    }

    // CAST/CONVERT: target type, value, style, and the source's SQL Server type when known.
    public static object Convert_(string target, object v, long style, string src)
    {
        if (v == null || v is DBNull) return null;
        var t = SqlType.Parse(target) ?? new SqlType("nvarchar");
        var st = SqlType.Parse(src);
        switch (t.Kind)
        {
            case TypeKind.String:
                {
                    string s;
                    bool srcDate = st != null ? st.Kind == TypeKind.Date || st.Kind == TypeKind.Time : v is string vs && LooksStoredDate(vs);
                    if (srcDate && v is string ds && ParseDate(ds) is DateTime d) s = st?.Kind == TypeKind.Time && style == 0 ? d.ToString("HH:mm:ss", Inv) : FormatStyle(d, (int)style);
                    else if (st != null && st.Kind == TypeKind.Decimal && ToDoubleOrNull(v) is double dv) s = ((decimal)dv).ToString("F" + st.Scale, Inv);
                    else if (st != null && st.Kind == TypeKind.Bit) s = ToLongOrNull(v) != 0 ? "1" : "0";
                    else s = ToStr(v);
                    int len = t.Len;
                    if (len > 0 && s.Length > len) s = s.Substring(0, len);
                    return s;
                }
            case TypeKind.Date:
                {
                    if (v is string s) { var d = ParseDate(s, (int)style); if (d == null) throw new SqlError(241, "Conversion failed when converting date and/or time from character string."); return FormatDate(t.Name == "date" ? d.Value.Date : d.Value); }
                    var dd = ToDateOrNull(v); return dd == null ? null : FormatDate(t.Name == "date" ? dd.Value.Date : dd.Value);
                }
            case TypeKind.Time:
                { var d = ToDateOrNull(v); return d?.ToString("HH:mm:ss", Inv); }
            case TypeKind.Int:
                {
                    if (v is string s && s.Trim().Contains('.') ) throw new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type int.");
                    if (v is string s2 && st == null && LooksStoredDate(s2)) return (long)(ParseDate(s2).Value - new DateTime(1900, 1, 1)).TotalDays;
                    return ToLongOrNull(v);
                }
            case TypeKind.Bit: return ToLongOrNull(v) is long b ? (b != 0 ? 1L : 0L) : null;
            case TypeKind.Decimal: return ToDoubleOrNull(v) is double x ? Math.Round(x, t.Scale, MidpointRounding.AwayFromZero) : null;
            case TypeKind.Float: return ToDoubleOrNull(v);
            case TypeKind.Binary: return v is byte[] ? v : v is string bs ? Encoding.Unicode.GetBytes(bs) : BitConverter.GetBytes(ToLongOrNull(v) ?? 0);
            default: return ToStr(v);
        }
    }

    // Value stored into a column or variable of a type.
    public static object Coerce(object v, SqlType t)
    {
        if (v == null || v is DBNull || t == null) return v is DBNull ? null : v;
        switch (t.Kind)
        {
            case TypeKind.Date: { var d = ToDateOrNull(v); if (d == null) throw new SqlError(241, "Conversion failed when converting date and/or time from character string."); return FormatDate(t.Name == "date" ? d.Value.Date : d.Value); }
            case TypeKind.Time: return ToDateOrNull(v)?.ToString("HH:mm:ss", Inv);
            case TypeKind.Bit: return v is string s && s.Trim() == "" ? 0L : ToLongOrNull(v) is long b ? (b != 0 ? 1L : 0L) : null;
            case TypeKind.Int: return ToLongOrNull(v is string si ? si.Trim() : v);
            case TypeKind.Decimal: return ToDoubleOrNull(v) is double x ? Math.Round(x, t.Scale, MidpointRounding.AwayFromZero) : null;
            case TypeKind.Float: return ToDoubleOrNull(v);
            case TypeKind.String:
                {
                    var str = v is string vs ? vs : v is byte[] ? ToStr(v) : Convert_(t.ToString(), v, 0, null) as string;
                    return t.Len > 0 && str.Length > t.Len ? str.Substring(0, t.Len) : str;
                }
            default: return v;
        }
    }

    static string Part(object p) => (Convert.ToString(p) ?? "").Trim().ToLowerInvariant();

    public static object DateAdd(object part, object n, object d)
    {
        if (n == null || d == null) return null;
        var dt = DateArg(d); double k = ToDoubleOrNull(n) ?? 0; int ki = (int)Math.Truncate(k);
        dt = Part(part) switch
        {
            "year" or "yy" or "yyyy" => dt.AddYears(ki),
            "quarter" or "qq" or "q" => dt.AddMonths(3 * ki),
            "month" or "mm" or "m" => dt.AddMonths(ki),
            "day" or "dd" or "d" or "dayofyear" or "dy" or "y" or "weekday" or "dw" or "w" => dt.AddDays(ki),
            "week" or "wk" or "ww" => dt.AddDays(7 * ki),
            "hour" or "hh" => dt.AddHours(ki),
            "minute" or "mi" or "n" => dt.AddMinutes(ki),
            "second" or "ss" or "s" => dt.AddSeconds(ki),
            "millisecond" or "ms" => dt.AddMilliseconds(ki),
            _ => throw new SqlError(155, $"'{part}' is not a recognized dateadd option.")
        };
        return FormatDate(dt);
    }

    public static object DateDiff(object part, object a, object b)
    {
        if (a == null || b == null) return null;
        var x = DateArg(a); var y = DateArg(b);
        return Part(part) switch
        {
            "year" or "yy" or "yyyy" => (long)(y.Year - x.Year),
            "quarter" or "qq" or "q" => (long)((y.Year * 4 + (y.Month - 1) / 3) - (x.Year * 4 + (x.Month - 1) / 3)),
            "month" or "mm" or "m" => (long)(y.Year * 12 + y.Month - x.Year * 12 - x.Month),
            "day" or "dd" or "d" or "dayofyear" or "dy" or "y" => (long)(y.Date - x.Date).TotalDays,
            "week" or "wk" or "ww" => (long)Math.Floor(((y.Date - x.Date).TotalDays + (int)x.DayOfWeek - (int)y.DayOfWeek) / 7.0 + 0.0001),
            "hour" or "hh" => (long)((y.Date - x.Date).TotalHours + y.Hour - x.Hour),
            "minute" or "mi" or "n" => (long)((y.Date - x.Date).TotalMinutes + (y.Hour * 60 + y.Minute) - (x.Hour * 60 + x.Minute)),
            "second" or "ss" or "s" => (long)((new DateTime(y.Year, y.Month, y.Day, y.Hour, y.Minute, y.Second) - new DateTime(x.Year, x.Month, x.Day, x.Hour, x.Minute, x.Second)).TotalSeconds),
            "millisecond" or "ms" => (long)(y - x).TotalMilliseconds,
            _ => throw new SqlError(155, $"'{part}' is not a recognized datediff option.")
        };
    }

    public static object DatePart(object part, object d)
    {
        if (d == null) return null;
        var x = DateArg(d);
        return Part(part) switch
        {
            "year" or "yy" or "yyyy" => (long)x.Year,
            "quarter" or "qq" or "q" => (long)((x.Month - 1) / 3 + 1),
            "month" or "mm" or "m" => (long)x.Month,
            "dayofyear" or "dy" or "y" => (long)x.DayOfYear,
            "day" or "dd" or "d" => (long)x.Day,
            "week" or "wk" or "ww" => (long)((x.DayOfYear + (int)new DateTime(x.Year, 1, 1).DayOfWeek - 1) / 7 + 1),
            "weekday" or "dw" or "w" => (long)((int)x.DayOfWeek + 1),
            "hour" or "hh" => (long)x.Hour,
            "minute" or "mi" or "n" => (long)x.Minute,
            "second" or "ss" or "s" => (long)x.Second,
            "millisecond" or "ms" => (long)x.Millisecond,
            _ => throw new SqlError(155, $"'{part}' is not a recognized datepart option.")
        };
    }

    public static object DateName(object part, object d)
    {
        if (d == null) return null;
        var x = DateArg(d);
        return Part(part) switch
        {
            "month" or "mm" or "m" => Months[x.Month - 1],
            "weekday" or "dw" or "w" => x.DayOfWeek.ToString(),
            _ => Convert.ToString(DatePart(part, d), Inv)
        };
    }

    // SQL Server's '+': numbers add, strings join, a date plus a number adds days.
    public static object Add(object a, object b)
    {
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb)
            return sa + sb;
        if (a is string da && LooksStoredDate(da) && b is not string) return FormatDate(DateArg(da).AddDays(ToDoubleOrNull(b).Value));
        if (b is string db && LooksStoredDate(db) && a is not string) return FormatDate(DateArg(db).AddDays(ToDoubleOrNull(a).Value));
        if (a is byte[] || b is byte[]) return ToStr(a) + ToStr(b);
        object na = a is string ? Num((string)a) : a, nb = b is string ? Num((string)b) : b;
        if (na is long x && nb is long y) return x + y;
        return ToDoubleOrNull(na).Value + ToDoubleOrNull(nb).Value;
    }
    static object Num(string s, bool strict = true)
    {
        s = s.Trim();
        if (long.TryParse(s, NumberStyles.Integer, Inv, out var l)) return l;
        if (double.TryParse(s, NumberStyles.Float, Inv, out var d)) return d;
        if (!strict) return null;
        throw new SqlError(245, $"Conversion failed when converting the varchar value '{s}' to data type int.");
    }

    public static object Substring(object s, object start, object len)
    {
        if (s == null || start == null || len == null) return null;
        string str = ToStr(s); long st = ToLongOrNull(start).Value, ln = ToLongOrNull(len).Value;
        if (ln < 0) throw new SqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
        long from = Math.Max(st, 1), to = Math.Min(st + ln, str.Length + 1);
        return to <= from ? "" : str.Substring((int)from - 1, (int)(to - from));
    }

    public static object CharIndex(object find, object s, object start)
    {
        if (find == null || s == null) return null;
        string f = ToStr(find), str = ToStr(s);
        int st = (int)Math.Max((ToLongOrNull(start) ?? 1) - 1, 0);
        if (f.Length == 0 || st > str.Length) return 0L;
        return (long)(str.IndexOf(f, st, StringComparison.OrdinalIgnoreCase) + 1);
    }

    public static object Stuff(object s, object start, object len, object repl)
    {
        if (s == null || start == null || len == null) return null;
        string str = ToStr(s); int st = (int)ToLongOrNull(start).Value, ln = (int)ToLongOrNull(len).Value;
        if (st < 1 || st > str.Length || ln < 0) return null;
        ln = Math.Min(ln, str.Length - st + 1);
        return str.Substring(0, st - 1) + (ToStr(repl) ?? "") + str.Substring(st - 1 + ln);
    }

    public static object IsNumeric(object v)
    {
        if (v == null) return 0L;
        if (v is long or double) return 1L;
        var s = ToStr(v).Trim();
        return s != "" && double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, Inv, out _) ? 1L : 0L;
    }

    public static object Round(object v, object n, object trunc)
    {
        if (v == null) return null;
        int k = (int)(ToLongOrNull(n) ?? 0);
        double x = ToDoubleOrNull(v).Value;
        double f = Math.Pow(10, k);
        double r = trunc != null && ToLongOrNull(trunc) != 0 ? Math.Truncate(x * f) / f : Math.Round(x * f, MidpointRounding.AwayFromZero) / f;
        return v is long && k >= 0 ? (object)(long)r : r;
    }

    public static void Register(SqliteConnection c)
    {
        // SQL Server's default collation ignores case and trailing spaces when it compares strings
        c.CreateCollation("NOCASE", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
        c.CreateFunction("getdate", () => FormatDate(DateTime.Now));
        c.CreateFunction("getutcdate", () => FormatDate(DateTime.UtcNow));
        c.CreateFunction("sysdatetime", () => FormatDate(DateTime.Now));
        c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
        c.CreateFunction<object>("tsql_add", a => Add(a[0], a[1]));
        c.CreateFunction<object>("tsql_convert", a => Convert_(ToStr(a[0]), a[1], ToLongOrNull(a[2]) ?? 0, a.Length > 3 ? ToStr(a[3]) : null));
        c.CreateFunction<object>("tsql_coerce", a => Coerce(a[0], SqlType.Parse(ToStr(a[1]))));
        c.CreateFunction<object>("tsql_num", a => a[0] is string s ? (s.Trim() == "" ? 0L : Num(s, false) ?? s) : a[0]); // text compared with a number
        c.CreateFunction<object>("tsql_dt", a => a[0] is string s ? (ParseDate(s) is DateTime d ? FormatDate(d) : s) : a[0]);
        c.CreateFunction<object>("dateadd", a => DateAdd(a[0], a[1], a[2]));
        c.CreateFunction<object>("datediff", a => DateDiff(a[0], a[1], a[2]));
        c.CreateFunction<object>("datepart", a => DatePart(a[0], a[1]));
        c.CreateFunction<object>("datename", a => DateName(a[0], a[1]));
        c.CreateFunction<object>("year", a => DatePart("yy", a[0]));
        c.CreateFunction<object>("month", a => DatePart("mm", a[0]));
        c.CreateFunction<object>("day", a => DatePart("dd", a[0]));
        c.CreateFunction<object>("eomonth", a => a[0] == null ? null : FormatDate(new DateTime(DateArg(a[0]).Year, DateArg(a[0]).Month, 1).AddMonths(1 + (int)(a.Length > 1 ? ToLongOrNull(a[1]) ?? 0 : 0)).AddDays(-1)));
        c.CreateFunction<object>("isdate", a => a[0] is string s && ParseDate(s) != null ? 1L : 0L);
        c.CreateFunction<object>("isnumeric", a => IsNumeric(a[0]));
        c.CreateFunction<object>("len", a => a[0] == null ? null : (object)(long)ToStr(a[0]).TrimEnd(' ').Length);
        c.CreateFunction<object>("datalength", a => a[0] == null ? null : a[0] is byte[] b ? b.Length : (object)(long)(a[0] is string s ? s.Length * 2 : 8));
        c.CreateFunction<object>("substring", a => Substring(a[0], a[1], a[2]));
        c.CreateFunction<object>("charindex", a => CharIndex(a[0], a[1], a.Length > 2 ? a[2] : null));
        c.CreateFunction<object>("patindex", a => a[0] == null || a[1] == null ? null : (object)(long)(Regex.Match(ToStr(a[1]), "^" + Regex.Escape(ToStr(a[0]).Trim('%')).Replace("_", ".")) is var m && ToStr(a[0]).StartsWith("%") ? (ToStr(a[1]).IndexOf(ToStr(a[0]).Trim('%'), StringComparison.OrdinalIgnoreCase) + 1) : (m.Success ? 1 : 0)));
        c.CreateFunction<object>("tsql_left", a => a[0] == null || a[1] == null ? null : Substring(a[0], 1L, a[1]));
        c.CreateFunction<object>("tsql_right", a => { if (a[0] == null || a[1] == null) return null; var s = ToStr(a[0]); int n = (int)Math.Min(ToLongOrNull(a[1]).Value, s.Length); return s.Substring(s.Length - n); });
        c.CreateFunction<object>("stuff", a => Stuff(a[0], a[1], a[2], a[3]));
        c.CreateFunction<object>("replicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(ToStr(a[0]), (int)Math.Max(0, ToLongOrNull(a[1]).Value))));
        c.CreateFunction<object>("space", a => a[0] == null ? null : new string(' ', (int)Math.Max(0, ToLongOrNull(a[0]).Value)));
        c.CreateFunction<object>("reverse", a => a[0] == null ? null : new string(ToStr(a[0]).Reverse().ToArray()));
        c.CreateFunction<object>("tsql_replace", a => a[0] == null || a[1] == null || a[2] == null ? null : ToStr(a[1]) == "" ? ToStr(a[0]) : Regex.Replace(ToStr(a[0]), Regex.Escape(ToStr(a[1])), ToStr(a[2]).Replace("$", "$$"), RegexOptions.IgnoreCase));
        c.CreateFunction<object>("ceiling", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Ceiling(ToDoubleOrNull(a[0]).Value));
        c.CreateFunction<object>("floor", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Floor(ToDoubleOrNull(a[0]).Value));
        c.CreateFunction<object>("tsql_round", a => Round(a[0], a.Length > 1 ? a[1] : 0L, a.Length > 2 ? a[2] : null));
        c.CreateFunction<object>("power", a => a[0] == null || a[1] == null ? null : Math.Pow(ToDoubleOrNull(a[0]).Value, ToDoubleOrNull(a[1]).Value));
        c.CreateFunction<object>("sqrt", a => a[0] == null ? null : Math.Sqrt(ToDoubleOrNull(a[0]).Value));
        c.CreateFunction<object>("sign", a => a[0] == null ? null : (object)(long)Math.Sign(ToDoubleOrNull(a[0]).Value));
        c.CreateFunction<object>("str", a => a[0] == null ? null : (ToDoubleOrNull(a[0]).Value.ToString("F" + (a.Length > 2 ? ToLongOrNull(a[2]) : 0), Inv)).PadLeft((int)(a.Length > 1 ? ToLongOrNull(a[1]) ?? 10 : 10)));
        c.CreateFunction<object>("ascii", a => a[0] == null || ToStr(a[0]).Length == 0 ? null : (object)(long)ToStr(a[0])[0]);
        c.CreateFunction<object>("tsql_concat", a => string.Concat(a.Select(x => ToStr(x) ?? "")));
        c.CreateFunction<object>("tsql_objid", a => a[0] == null ? null : (object)(long)(ObjId(ToStr(a[0]))));
        c.CreateFunction<object>("tsql_like", a => a[0] == null || a[1] == null ? null : Like(ToStr(a[0]), ToStr(a[1])) ? 1L : 0L);
        c.CreateFunction<object>("format", a => a[0] == null ? null : ToDateOrNull(a[0]) is DateTime d && a[0] is string ? d.ToString(ToStr(a[1]), Inv) : (ToDoubleOrNull(a[0]) ?? 0).ToString(ToStr(a[1]), Inv));
    }

    public static int ObjId(string name)
    {
        name = name.Trim().Trim('[', ']');
        int i = name.LastIndexOf('.'); if (i >= 0) name = name[(i + 1)..].Trim('[', ']');
        int h = 17; foreach (char ch in name.ToLowerInvariant()) h = unchecked(h * 31 + ch);
        return (h & 0x3fffffff) + 1000;
    }

    // LIKE with [] character classes, case-insensitive.
    public static bool Like(string s, string p)
    {
        var sb = new StringBuilder("^");
        for (int i = 0; i < p.Length; i++)
        {
            char ch = p[i];
            if (ch == '%') sb.Append(".*");
            else if (ch == '_') sb.Append('.');
            else if (ch == '[') { int j = p.IndexOf(']', i + 1); if (j < 0) { sb.Append("\\["); continue; } var cls = p.Substring(i + 1, j - i - 1); sb.Append('[').Append(cls.StartsWith("^") ? "^" + Regex.Escape(cls[1..]).Replace("\\-", "-") : Regex.Escape(cls).Replace("\\-", "-")).Append(']'); i = j; }
            else sb.Append(Regex.Escape(ch.ToString()));
        }
        return Regex.IsMatch(s, sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
    }
}
