// Stand-in for SQL Server (an outside server that cannot be had here): one connection's session.
// Runs T-SQL statement by statement on the database's SQLite file: queries and DML are translated
// to SQLite, control flow (DECLARE, SET, IF, WHILE, TRY/CATCH, EXEC, RETURN) is interpreted here,
// procedures and functions are kept as T-SQL text in the table _procs.
using System.Collections.Concurrent;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

class Var { public SqlType Type; public object Value; public string Table; }

class Frame
{
    static int next;
    public readonly int Id = Interlocked.Increment(ref next);
    public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public readonly List<string> Tables = new();
    public bool Proc; // a procedure's frame: its #temp tables go when it ends
    public SqlType Type(string name) => Vars.TryGetValue(name, out var v) ? v.Type : null;
}

class ProcArg { public string Name; public SqlType Type; public object Value; public bool Output; }

class ReturnSignal : Exception { public object Value; public ReturnSignal(object v) { Value = v; } }
class BreakSignal : Exception { }
class ContinueSignal : Exception { }

class Server
{
    public string DataDir;
    public readonly object Lock = new();
    public readonly ConcurrentDictionary<string, int> SchemaVersion = new(StringComparer.OrdinalIgnoreCase);
    public string PathOf(string db) => Path.Combine(DataDir, db.ToLowerInvariant() + ".db");
    public bool DatabaseExists(string db) => db.Equals("master", StringComparison.OrdinalIgnoreCase) || File.Exists(PathOf(db));
    public void Bump(string db) => SchemaVersion.AddOrUpdate(db, 1, (_, v) => v + 1);
}

class Session : IDisposable
{
    readonly Server server;
    IOutput output;
    public string Database;
    SqliteConnection conn;
    bool noCount;
    long rowCount, lastError, errNum;
    object identity;
    int tranCount;
    string errMsg;
    int depth;
    readonly Dictionary<string, List<Col>> colCache = new(StringComparer.OrdinalIgnoreCase);
    int cacheVersion = -1;
    readonly HashSet<string> registered = new(StringComparer.OrdinalIgnoreCase);
    static readonly ConcurrentDictionary<string, TSqlFragment> parsed = new();

    public Session(Server server, string db, IOutput output) { this.server = server; this.output = output; Open(db); }
    public void Dispose() { try { conn?.Dispose(); } catch { } }

    // ---------- database files ----------
    public static void InitFile(string path)
    {
        using var c = new SqliteConnection("Data Source=" + path + ";Pooling=False");
        c.Open();
        Run(c, "PRAGMA journal_mode=WAL;" +
            "CREATE TABLE IF NOT EXISTS _procs (name TEXT PRIMARY KEY COLLATE NOCASE, kind TEXT, def TEXT);" +
            "CREATE TABLE IF NOT EXISTS _identity (tbl TEXT PRIMARY KEY COLLATE NOCASE, col TEXT, seed INTEGER, incr INTEGER, last INTEGER);");
    }

    static void Run(SqliteConnection c, string sql) { using var cmd = c.CreateCommand(); cmd.CommandText = sql; cmd.ExecuteNonQuery(); }

    void Open(string db)
    {
        string path = server.PathOf(db);
        lock (server.Lock) if (!File.Exists(path)) InitFile(path);
        conn?.Dispose();
        conn = new SqliteConnection("Data Source=" + path + ";Pooling=False;Default Timeout=30");
        conn.Open();
        Database = db;
        registered.Clear(); colCache.Clear();
        Run(conn, "PRAGMA busy_timeout=20000; PRAGMA case_sensitive_like=OFF;");
        try { Run(conn, "SELECT count(*) FROM sqlite_master"); }
        catch (SqliteException e) when (e.Message.Contains("malformed database schema"))
        {
            // a file whose ALTER COLUMN once wrote "(max)", which SQLite cannot read: write it as SQLite takes it
            Run(conn, "PRAGMA writable_schema=ON; UPDATE sqlite_master SET sql = replace(replace(sql, 'varchar(max)', 'varchar(2147483647)'), 'varbinary(max)', 'varbinary(2147483647)') WHERE type = 'table'; PRAGMA writable_schema=OFF");
            BumpSchemaVersion();
        }
        Fn.Register(conn);
        conn.CreateFunction<object>("tsql_tvf", a => CallTvf(Fn.ToStr(a[0]), a.Skip(1).ToArray()));
        conn.CreateFunction<object>("tsql_base64", a => a[0] == null ? null : Convert.ToBase64String(a[0] as byte[] ?? Encoding.UTF8.GetBytes(Fn.ToStr(a[0]))));
        conn.CreateFunction<object>("quotename", a => a[0] == null ? null : "[" + Fn.ToStr(a[0]).Replace("]", "]]") + "]");
        Run(conn, @"
CREATE TEMP VIEW sys_objects AS
 SELECT name, tsql_objid(name) AS object_id, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type,
  CASE type WHEN 'table' THEN 'USER_TABLE' ELSE 'VIEW' END AS type_desc, 1 AS schema_id, 0 AS parent_object_id
 FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\_%' ESCAPE '\' AND name NOT LIKE 'sqlite%'
 UNION ALL SELECT name, tsql_objid(name), kind, CASE kind WHEN 'P' THEN 'SQL_STORED_PROCEDURE' WHEN 'FN' THEN 'SQL_SCALAR_FUNCTION'
  WHEN 'IF' THEN 'SQL_INLINE_TABLE_VALUED_FUNCTION' ELSE 'SQL_TABLE_VALUED_FUNCTION' END, 1, 0 FROM main._procs;
CREATE TEMP VIEW sys_tables AS SELECT * FROM sys_objects WHERE type = 'U';
CREATE TEMP VIEW sys_views AS SELECT * FROM sys_objects WHERE type = 'V';
CREATE TEMP VIEW sys_procedures AS SELECT * FROM sys_objects WHERE type = 'P';
CREATE TEMP VIEW sys_columns AS SELECT tsql_objid(m.name) AS object_id, p.name AS name, p.cid + 1 AS column_id, -1 AS max_length,
  CASE p.""notnull"" WHEN 0 THEN 1 ELSE 0 END AS is_nullable
 FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view') AND m.name NOT LIKE '\_%' ESCAPE '\';
CREATE TEMP VIEW information_schema_tables AS SELECT 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
  CASE type WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM sys_objects WHERE type IN ('U','V');
CREATE TEMP VIEW information_schema_columns AS SELECT 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME,
  p.cid + 1 AS ORDINAL_POSITION, p.type AS DATA_TYPE FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view');
CREATE TEMP VIEW information_schema_routines AS SELECT 'dbo' AS ROUTINE_SCHEMA, name AS ROUTINE_NAME,
  CASE kind WHEN 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END AS ROUTINE_TYPE FROM main._procs;");
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT name FROM _procs WHERE kind = 'FN'";
        using var r = cmd.ExecuteReader();
        while (r.Read()) RegisterUdf(r.GetString(0));
    }

    void RegisterUdf(string name)
    {
        if (!registered.Add(name)) return;
        conn.CreateFunction<object>("udf_" + name.ToLowerInvariant(), a => CallScalar(name, a));
    }

    // ---------- schema look-ups ----------
    void CheckCache()
    {
        int v = server.SchemaVersion.GetValueOrDefault(Database);
        if (v != cacheVersion) { colCache.Clear(); cacheVersion = v; }
    }
    void SchemaChanged() { server.Bump(Database); colCache.Clear(); }

    public List<Col> TableColumns(string table)
    {
        CheckCache();
        if (colCache.TryGetValue(table, out var cols)) return cols;
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT name, type FROM pragma_table_info(@t, 'main') UNION ALL SELECT name, type FROM pragma_table_info(@t, 'temp')";
        cmd.Parameters.AddWithValue("@t", table);
        using (var r = cmd.ExecuteReader())
        {
            cols = new List<Col>();
            while (r.Read()) cols.Add(new Col(r.GetString(0), SqlType.Parse(r.IsDBNull(1) ? null : r.GetString(1))));
        }
        if (cols.Count == 0) cols = null;
        if (cols != null) colCache[table] = cols;
        return cols;
    }

    string IdentityColumn(string table)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT col FROM _identity WHERE tbl = @t";
        cmd.Parameters.AddWithValue("@t", table);
        return cmd.ExecuteScalar() as string;
    }

    (string kind, TSqlFragment def) LoadRoutine(string name)
    {
        int i = name.LastIndexOf('.');
        // The schema part of the name is dropped, so routines of the same name in two schemas are
        // one routine here; SQL Server keeps them apart by schema.
        if (i >= 0) name = name[(i + 1)..];
        name = name.Trim('[', ']');
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT kind, def FROM _procs WHERE name = @n";
        cmd.Parameters.AddWithValue("@n", name);
        using var r = cmd.ExecuteReader();
        if (!r.Read()) return (null, null);
        string kind = r.GetString(0), text = r.GetString(1);
        var frag = parsed.GetOrAdd(text, t => Parse(t).Batches[0].Statements[0]);
        return (kind, frag);
    }

    public SqlType ScalarFunction(string name)
    {
        var (kind, def) = LoadRoutine(name);
        if (kind != "FN") return null;
        RegisterUdf(((FunctionStatementBody)def).Name.BaseIdentifier.Value);
        return def is FunctionStatementBody fb && fb.ReturnType is ScalarFunctionReturnType sr ? Translator.DataType(sr.DataType) : null;
    }

    public List<Col> TvfColumns(string name)
    {
        var (kind, def) = LoadRoutine(name);
        if (def is not FunctionStatementBody fb) return null;
        if (fb.ReturnType is TableValuedFunctionReturnType tv)
            return tv.DeclareTableVariableBody.Definition.ColumnDefinitions.Select(c => new Col(c.ColumnIdentifier.Value, c.DataType == null ? null : Translator.DataType(c.DataType))).ToList();
        if (fb.ReturnType is SelectFunctionReturnType sf)
        {
            var f = new Frame();
            foreach (var p in fb.Parameters) f.Vars[p.VariableName.Value] = new Var { Type = Translator.DataType(p.DataType) };
            new Translator(this, f).Query(sf.SelectStatement.QueryExpression, out var cols);
            return cols;
        }
        return null;
    }

    public string TableVarName(Frame f, string var)
    {
        if (f != null && f.Vars.TryGetValue(var, out var v) && v.Table != null) return v.Table;
        throw new SqlError(1087, $"Must declare the table variable \"{var}\".", 15);
    }

    // ---------- parsing ----------
    public static TSqlScript Parse(string sql)
    {
        var parser = new TSql160Parser(true);
        var frag = parser.Parse(new StringReader(sql), out IList<ParseError> errors);
        if (errors.Count > 0)
            throw new SqlError(102, errors[0].Message + " (line " + errors[0].Line + ")", 15);
        return (TSqlScript)frag;
    }

    static string TextOf(TSqlFragment f)
    {
        var sb = new StringBuilder();
        for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
        return sb.ToString();
    }

    // ---------- entry points ----------
    public void ExecuteBatch(string sql, Frame f)
    {
        f ??= new Frame();
        try { RunScript(sql, f); }
        finally { DropFrameTables(f); }
    }

    void RunScript(string sql, Frame f)
    {
        var script = Parse(sql);
        foreach (var b in script.Batches)
            foreach (var st in b.Statements)
                Exec(st, f);
    }

    public int ExecuteSql(string sql, List<ProcArg> args)
    {
        var f = new Frame();
        foreach (var a in args) f.Vars[a.Name] = new Var { Type = a.Type, Value = Fn.Coerce(a.Value, a.Type) };
        try { RunScript(sql, f); }
        catch (ReturnSignal) { }
        finally { DropFrameTables(f); }
        foreach (var a in args) if (a.Output) a.Value = f.Vars[a.Name].Value;
        return 0;
    }

    public int ExecuteProcedure(string name, List<ProcArg> args)
    {
        if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".sp_executesql", StringComparison.OrdinalIgnoreCase))
            return ExecuteSql(Fn.ToStr(args[0].Value), args.Skip(2).ToList());
        var (kind, def) = LoadRoutine(name);
        if (def is not ProcedureStatementBody pb) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        if (++depth > 32) { depth = 0; throw new SqlError(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32)."); }
        var f = new Frame { Proc = true };
        try
        {
            BindParameters(pb.ProcedureReference.Name.BaseIdentifier.Value, pb.Parameters, args, f);
            bool savedNoCount = noCount;
            int status = 0;
            try { foreach (var st in pb.StatementList?.Statements ?? new List<TSqlStatement>()) Exec(st, f); }
            catch (ReturnSignal r) { status = (int)(Fn.ToLongOrNull(r.Value) ?? 0); }
            finally { noCount = savedNoCount; }
            for (int i = 0; i < args.Count; i++)
            {
                if (!args[i].Output) continue;
                var p = MatchParam(pb.Parameters, args, i);
                if (p != null) args[i].Value = f.Vars[p.VariableName.Value].Value;
            }
            return status;
        }
        finally { depth--; DropFrameTables(f); }
    }

    static ProcedureParameter MatchParam(IList<ProcedureParameter> ps, List<ProcArg> args, int i)
    {
        var a = args[i];
        if (!string.IsNullOrEmpty(a.Name)) return ps.FirstOrDefault(p => p.VariableName.Value.Equals(a.Name, StringComparison.OrdinalIgnoreCase));
        return i < ps.Count ? ps[i] : null;
    }

    void BindParameters(string routine, IList<ProcedureParameter> ps, List<ProcArg> args, Frame f)
    {
        for (int i = 0; i < ps.Count; i++)
        {
            var p = ps[i];
            var t = Translator.DataType(p.DataType);
            string n = p.VariableName.Value;
            var a = args.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(n, StringComparison.OrdinalIgnoreCase));
            if (a == null && i < args.Count && string.IsNullOrEmpty(args[i].Name)) a = args[i];
            object v;
            // An argument that is a bare NULL literal, given to a parameter that has a default,
            // takes the default here; SQL Server passes NULL and uses the default only for the
            // DEFAULT keyword or an omitted argument.
            if (a != null && !(a.Value == null && a.Output == false && a.Type == null && p.Value != null)) v = a.Value;
            else if (p.Value != null) v = Eval(p.Value, f).v;
            else if (p.Modifier == ParameterModifier.Output) v = null;
            else throw new SqlError(201, $"Procedure or function '{routine}' expects parameter '{n}', which was not supplied.");
            f.Vars[n] = new Var { Type = t, Value = Fn.Coerce(v, t) };
        }
        foreach (var a in args)
            if (!string.IsNullOrEmpty(a.Name) && !ps.Any(p => p.VariableName.Value.Equals(a.Name, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(8145, $"{a.Name} is not a parameter for procedure {routine}.");
        if (args.Count(a => string.IsNullOrEmpty(a.Name)) > ps.Count)
            throw new SqlError(8144, $"Procedure or function {routine} has too many arguments specified.");
    }

    object CallScalar(string name, object[] a)
    {
        var (kind, def) = LoadRoutine(name);
        var fb = (FunctionStatementBody)def;
        var f = new Frame();
        inCall++;
        var args = a.Select(x => new ProcArg { Value = x is DBNull ? null : x }).ToList();
        var rt = Translator.DataType(((ScalarFunctionReturnType)fb.ReturnType).DataType);
        try
        {
            BindParameters(name, fb.Parameters, args, f);
            foreach (var st in fb.StatementList.Statements) Exec(st, f);
            return null;
        }
        catch (ReturnSignal r) { return Fn.Coerce(r.Value, rt); }
        finally { DropFrameTables(f); inCall--; }
    }

    string CallTvf(string name, object[] a)
    {
        var (kind, def) = LoadRoutine(name);
        var fb = def as FunctionStatementBody ?? throw new SqlError(208, $"Invalid object name '{name}'.");
        var f = new Frame();
        var args = a.Select(x => new ProcArg { Value = x is DBNull ? null : x }).ToList();
        List<string> names; List<object[]> rows;
        inCall++;
        try
        {
            BindParameters(name, fb.Parameters, args, f);
            if (fb.ReturnType is SelectFunctionReturnType sf)
                (names, _, rows) = RunQuery(sf.SelectStatement.QueryExpression, f, out _);
            else
            {
                var tv = (TableValuedFunctionReturnType)fb.ReturnType;
                DeclareTable(tv.DeclareTableVariableBody.VariableName.Value, tv.DeclareTableVariableBody.Definition, f);
                try { foreach (var st in fb.StatementList.Statements) Exec(st, f); } catch (ReturnSignal) { }
                (names, _, rows) = Select($"SELECT * FROM \"{f.Vars[tv.DeclareTableVariableBody.VariableName.Value].Table}\"", null, null, null);
            }
        }
        finally { DropFrameTables(f); inCall--; }
        var list = rows.Select(r => { var d = new Dictionary<string, object>(); for (int i = 0; i < names.Count; i++) d[names[i]] = r[i] is byte[] b ? Convert.ToBase64String(b) : r[i]; return d; });
        return JsonSerializer.Serialize(list);
    }

    // A table cannot be dropped while a statement reads (a function runs inside one): those wait.
    int inCall;
    readonly List<string> pendingDrops = new();
    void DropFrameTables(Frame f)
    {
        pendingDrops.AddRange(f.Tables);
        f.Tables.Clear();
        if (inCall > 0) return;
        foreach (var t in pendingDrops) try { Run(conn, $"DROP TABLE IF EXISTS temp.\"{t}\""); } catch { }
        pendingDrops.Clear();
    }

    // ---------- running SQL ----------
    static readonly bool trace = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";
    void Bind(SqliteCommand cmd, IEnumerable<string> names, Frame f)
    {
        if (trace) Console.Error.WriteLine("sqlite> " + cmd.CommandText);
        foreach (var p in names)
        {
            object v;
            switch (p.ToLowerInvariant())
            {
                case "@__rowcount": v = rowCount; break;
                case "@__identity": v = identity; break;
                case "@__error": v = lastError; break;
                case "@__trancount": v = (long)tranCount; break;
                case "@__errmsg": v = errMsg; break;
                case "@__errnum": v = errNum; break;
                default:
                    if (f == null || !f.Vars.TryGetValue(p, out var var) || var.Table != null)
                        throw new SqlError(137, $"Must declare the scalar variable \"{p}\".", 15);
                    v = var.Value; break;
            }
            cmd.Parameters.AddWithValue(p, v ?? DBNull.Value);
        }
    }

    int NonQuery(string sql, Translator tr, Frame f)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        Bind(cmd, tr?.Params ?? new HashSet<string>(), f);
        return cmd.ExecuteNonQuery();
    }

    (string sql, SqlType t) Scalar(ScalarExpression e, Frame f, out Translator tr)
    {
        tr = new Translator(this, f);
        return tr.E(e);
    }

    (object v, SqlType t) Eval(ScalarExpression e, Frame f)
    {
        if (e is IntegerLiteral il) return (long.Parse(il.Value), new SqlType("int"));
        if (e is StringLiteral sl) return (sl.Value, new SqlType("nvarchar"));
        if (e is NullLiteral) return (null, null);
        if (e is VariableReference vr && f.Vars.TryGetValue(vr.Name, out var vv) && vv.Table == null) return (vv.Value, vv.Type);
        var (sql, t) = Scalar(e, f, out var tr);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT " + sql;
        Bind(cmd, tr.Params, f);
        var v = cmd.ExecuteScalar();
        return (v is DBNull ? null : v, t);
    }

    bool Test(BooleanExpression b, Frame f)
    {
        var tr = new Translator(this, f);
        string sql = tr.B(b);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT CASE WHEN " + sql + " THEN 1 ELSE 0 END";
        Bind(cmd, tr.Params, f);
        return Convert.ToInt64(cmd.ExecuteScalar()) == 1;
    }

    (List<string>, List<SqlType>, List<object[]>) RunQuery(QueryExpression q, Frame f, out Translator tr)
    {
        tr = new Translator(this, f);
        string sql = tr.Query(q, out var cols);
        return Select(sql, tr, f, cols);
    }

    (List<string>, List<SqlType>, List<object[]>) Select(string sql, Translator tr, Frame f, List<Col> cols)
    {
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        Bind(cmd, tr?.Params ?? new HashSet<string>(), f);
        using var r = cmd.ExecuteReader();
        int n = r.FieldCount;
        var names = new List<string>(); var types = new List<SqlType>(); var rows = new List<object[]>();
        var decl = new string[n];
        for (int i = 0; i < n; i++)
        {
            string nm = r.GetName(i);
            names.Add(nm.StartsWith("__c") || nm.StartsWith("__v") ? "" : nm);
            try { decl[i] = r.GetDataTypeName(i); } catch { }
        }
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
            rows.Add(row);
        }
        for (int i = 0; i < n; i++)
        {
            SqlType t = cols != null && cols.Count == n ? cols[i].Type : null;
            t ??= SqlType.Parse(decl[i]);
            t = Check(t, rows, i);
            types.Add(t);
        }
        return (names, types, rows);
    }

    // Picks a type from the values when none is known, and falls back to text when the values do not fit.
    static SqlType Check(SqlType t, List<object[]> rows, int i)
    {
        if (t != null)
        {
            bool ok = true;
            foreach (var r in rows)
            {
                var v = r[i];
                if (v == null) continue;
                switch (t.Kind)
                {
                    case TypeKind.Int or TypeKind.Bit or TypeKind.Decimal or TypeKind.Float:
                        if (v is string s && !double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _)) ok = false;
                        else if (v is byte[]) ok = false;
                        else if (t.Kind == TypeKind.Int && v is double d && (d != Math.Floor(d) || Math.Abs(d) > long.MaxValue)) t = new SqlType("float");
                        else if (t.Kind == TypeKind.Int && t.IntSize < 8 && Fn.ToLongOrNull(v) is long l && (l > int.MaxValue || l < int.MinValue)) t = new SqlType("bigint");
                        break;
                    case TypeKind.Date or TypeKind.Time:
                        if (v is string ds && Fn.ParseDate(ds) == null) ok = false;
                        else if (v is byte[]) ok = false;
                        break;
                    case TypeKind.Guid:
                        if (!Guid.TryParse(Fn.ToStr(v), out _)) ok = false; break;
                }
                if (!ok) break;
            }
            if (ok) return t;
            // A column whose values do not fit its known type is reported to the client as
            // nvarchar here; SQL Server always reports the column's declared type.
            return new SqlType("nvarchar") { Len = -1 };
        }
        bool anyLong = false, anyDouble = false, anyText = false, anyBlob = false; long max = 0;
        foreach (var r in rows)
        {
            switch (r[i])
            {
                case long l: anyLong = true; max = Math.Max(max, Math.Abs(l)); break;
                case double: anyDouble = true; break;
                case string: anyText = true; break;
                case byte[]: anyBlob = true; break;
            }
        }
        if (anyText || (anyBlob && (anyLong || anyDouble))) return new SqlType("nvarchar") { Len = -1 };
        if (anyBlob) return new SqlType("varbinary") { Len = -1 };
        if (anyDouble) return new SqlType("float");
        if (anyLong) return new SqlType(max > int.MaxValue ? "bigint" : "int");
        // A column with no rows, or only nulls, and no known type is reported as int here; SQL
        // Server reports the real type of the expression.
        return new SqlType("int");
    }

    static SqlError Map(SqliteException e)
    {
        string m = e.Message;
        if (SqlError.Last != null && m.Contains(SqlError.Last.Message)) return SqlError.Last;
        var mm = Regex.Match(m, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
        if (mm.Success) m = mm.Groups[1].Value;
        Match x;
        if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?(.*)")).Success) return new SqlError(208, $"Invalid object name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, @"no such column: (.*)")).Success) return new SqlError(207, $"Invalid column name '{x.Groups[1].Value.Split('.').Last()}'.");
        if ((x = Regex.Match(m, @"(?:table|index|view|trigger) (.*) already exists")).Success) return new SqlError(2714, $"There is already an object named '{x.Groups[1].Value.Trim('"')}' in the database.");
        if ((x = Regex.Match(m, @"duplicate column name: (.*)")).Success) return new SqlError(2705, $"Column names in each table must be unique. Column name '{x.Groups[1].Value}' in table is specified more than once.");
        // Every unique violation is reported as 2627 with PRIMARY KEY text here; SQL Server names
        // a UNIQUE KEY constraint for unique constraints and uses 2601 for unique indexes.
        if ((x = Regex.Match(m, @"UNIQUE constraint failed: (\w+)\.")).Success) return new SqlError(2627, $"Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object 'dbo.{x.Groups[1].Value}'.", 14);
        if ((x = Regex.Match(m, @"NOT NULL constraint failed: (\w+)\.(\w+)")).Success) return new SqlError(515, $"Cannot insert the value NULL into column '{x.Groups[2].Value}', table '{x.Groups[1].Value}'; column does not allow nulls. INSERT fails.");
        // Any other SQLite error becomes number 50000 carrying SQLite's own text, where SQL Server
        // raises its own number and message.
        return new SqlError(50000, m);
    }

    // ---------- statements ----------
    void Exec(TSqlStatement st, Frame f)
    {
        try { ExecInner(st, f); }
        catch (SqliteException e) { lastError = 1; throw Map(e); }
        catch (SqlError) { lastError = 1; throw; }
    }

    void Done(long count, byte cmd) { if (!noCount && inCall == 0) output.Done(count, true, cmd); } // a function's statements count nothing

    void ExecInner(TSqlStatement st, Frame f)
    {
        lastError = 0;
        switch (st)
        {
            case SelectStatement sel: DoSelect(sel, f); return;
            case InsertStatement ins: DoInsert(ins.InsertSpecification, f); return;
            case UpdateStatement upd:
                {
                    var tr = new Translator(this, f);
                    string sql = tr.Update(upd.UpdateSpecification);
                    rowCount = NonQuery(sql, tr, f);
                    Done(rowCount, 0xC5); return;
                }
            case DeleteStatement del:
                {
                    var tr = new Translator(this, f);
                    string sql = tr.Delete(del.DeleteSpecification);
                    rowCount = NonQuery(sql, tr, f);
                    Done(rowCount, 0xC4); return;
                }
            case DeclareVariableStatement dv:
                foreach (var d in dv.Declarations)
                {
                    var t = Translator.DataType(d.DataType);
                    f.Vars[d.VariableName.Value] = new Var { Type = t, Value = d.Value == null ? null : Fn.Coerce(Eval(d.Value, f).v, t) };
                }
                return;
            case DeclareTableVariableStatement dt: DeclareTable(dt.Body.VariableName.Value, dt.Body.Definition, f); return;
            case SetVariableStatement sv:
                {
                    if (!f.Vars.TryGetValue(sv.Variable.Name, out var var)) throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".", 15);
                    var (v, _) = Eval(sv.Expression, f);
                    v = sv.AssignmentKind switch
                    {
                        AssignmentKind.AddEquals => Fn.Add(var.Value, v),
                        AssignmentKind.SubtractEquals => var.Value == null || v == null ? null : Fn.ToDoubleOrNull(var.Value) - Fn.ToDoubleOrNull(v),
                        AssignmentKind.MultiplyEquals => var.Value == null || v == null ? null : Fn.ToDoubleOrNull(var.Value) * Fn.ToDoubleOrNull(v),
                        _ => v
                    };
                    var.Value = Fn.Coerce(v, var.Type);
                    rowCount = 1;
                    return;
                }
            case IfStatement ifs:
                if (Test(ifs.Predicate, f)) Exec(ifs.ThenStatement, f);
                else if (ifs.ElseStatement != null) Exec(ifs.ElseStatement, f);
                return;
            case WhileStatement ws:
                while (Test(ws.Predicate, f))
                {
                    try { Exec(ws.Statement, f); }
                    catch (BreakSignal) { break; }
                    catch (ContinueSignal) { }
                }
                return;
            case BeginEndBlockStatement be: foreach (var s in be.StatementList.Statements) Exec(s, f); return;
            case BreakStatement: throw new BreakSignal();
            case ContinueStatement: throw new ContinueSignal();
            case ReturnStatement rs: throw new ReturnSignal(rs.Expression == null ? null : Eval(rs.Expression, f).v);
            case TryCatchStatement tc:
                try { foreach (var s in tc.TryStatements.Statements) Exec(s, f); }
                catch (SqlError e)
                {
                    errMsg = e.Message; errNum = e.Number;
                    foreach (var s in tc.CatchStatements.Statements) Exec(s, f);
                }
                return;
            case ExecuteStatement es: DoExec(es.ExecuteSpecification, f); return;
            case BeginTransactionStatement:
                if (tranCount++ == 0) Run(conn, "BEGIN");
                return;
            case CommitTransactionStatement:
                // COMMIT with no open transaction silently does nothing here; SQL Server raises
                // error 3902.
                if (tranCount > 0 && --tranCount == 0) Run(conn, "COMMIT");
                return;
            case RollbackTransactionStatement:
                // A ROLLBACK naming a savepoint still undoes the whole transaction here; SQL
                // Server rolls back only to that savepoint and keeps the transaction open.
                if (tranCount > 0) { tranCount = 0; Run(conn, "ROLLBACK"); }
                else throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                return;
            // SAVE TRANSACTION creates no savepoint here, unlike SQL Server.
            case SaveTransactionStatement: return;
            case PredicateSetStatement ps:
                // Only NOCOUNT is honoured. Other predicate SET options, such as XACT_ABORT, have
                // no effect here, while SQL Server applies them. With XACT_ABORT on, for example,
                // SQL Server rolls back the transaction on an error.
                if ((ps.Options & SetOptions.NoCount) != 0) noCount = ps.IsOn;
                return;
            // SET IDENTITY_INSERT is ignored, so explicit values into an identity column are
            // always accepted; SQL Server refuses them unless it is ON. PRINT sends no message,
            // WAITFOR returns at once, and isolation levels are not applied.
            case SetIdentityInsertStatement: case SetTransactionIsolationLevelStatement: case SetOnOffStatement:
            case PrintStatement: case WaitForStatement: case SetCommandStatement:
                return;
            case RaiseErrorStatement re:
                {
                    string msg = Fn.ToStr(Eval(re.FirstParameter, f).v) ?? "";
                    long sev = Fn.ToLongOrNull(Eval(re.SecondParameter, f).v) ?? 16;
                    foreach (var op in re.OptionalParameters)
                    {
                        var v = Fn.ToStr(Eval(op, f).v) ?? "(null)";
                        var m = Regex.Match(msg, "%[-+ #0]*\\d*[sdiuxX]");
                        if (m.Success) msg = msg.Substring(0, m.Index) + v + msg.Substring(m.Index + m.Length);
                    }
                    // A severity of 10 or less sends nothing to the client here, where SQL Server
                    // sends an informational message. A severity above 18 is reported as 18.
                    if (sev > 10) throw new SqlError(50000, msg, (byte)Math.Min(sev, 18));
                    return;
                }
            case ThrowStatement th:
                // A THROW without arguments rethrows the last caught error's number and message
                // anywhere here. SQL Server allows it only inside a CATCH block.
                if (th.ErrorNumber == null) throw new SqlError((int)errNum, errMsg ?? "");
                throw new SqlError((int)(Fn.ToLongOrNull(Eval(th.ErrorNumber, f).v) ?? 50000), Fn.ToStr(Eval(th.Message, f).v), 16);
            case CreateTableStatement ct: CreateTable(ct, f); return;
            case AlterTableAddTableElementStatement at:
                {
                    string t = Translator.TableName(at.SchemaObjectName);
                    var tr = new Translator(this, f);
                    // Only column definitions are added. Constraints in ALTER TABLE ADD are
                    // ignored here, while SQL Server creates and enforces them.
                    foreach (var cd in at.Definition.ColumnDefinitions)
                    {
                        string def = ColumnSql(cd, tr, out _, addColumn: true);
                        Run(conn, $"ALTER TABLE \"{t}\" ADD COLUMN {def}");
                    }
                    SchemaChanged();
                    return;
                }
            case AlterTableAlterColumnStatement ac:
                {
                    string t = Translator.TableName(ac.SchemaObjectName);
                    var cols = TableColumns(t) ?? throw new SqlError(4902, $"Cannot find the object \"{t}\" because it does not exist or you do not have permissions.");
                    if (!cols.Any(c => c.Name.Equals(ac.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)))
                        throw new SqlError(4924, $"ALTER TABLE ALTER COLUMN failed because column '{ac.ColumnIdentifier.Value}' does not exist in table '{t}'.");
                    // Only the declared type changes. A NULL or NOT NULL in ALTER COLUMN is
                    // ignored and stored values are not converted; SQL Server converts existing
                    // data and applies the nullability.
                    if (ac.DataType != null) AlterColumnType(t, ac.ColumnIdentifier.Value, Translator.DataType(ac.DataType));
                    return;
                }
            case AlterTableDropTableElementStatement ad:
                {
                    string t = Translator.TableName(ad.SchemaObjectName);
                    foreach (var el in ad.AlterTableDropTableElements)
                        if (el.TableElementType == TableElementType.Column) Run(conn, $"ALTER TABLE \"{t}\" DROP COLUMN \"{el.Name.Value}\"");
                    SchemaChanged();
                    return;
                }
            // ADD, CHECK and NOCHECK CONSTRAINT and ALTER TABLE SET have no effect here, unlike
            // SQL Server.
            case AlterTableConstraintModificationStatement: case AlterTableSetStatement: return;
            case DropTableStatement drt:
                foreach (var o in drt.Objects)
                {
                    string t = Translator.TableName(o);
                    if (TableColumns(t) == null)
                    {
                        if (drt.IsIfExists) continue;
                        throw new SqlError(3701, $"Cannot drop the table '{t}', because it does not exist or you do not have permission.");
                    }
                    Run(conn, $"DROP TABLE \"{t}\"");
                    using var cmd = conn.CreateCommand();
                    cmd.CommandText = "DELETE FROM _identity WHERE tbl = @t"; cmd.Parameters.AddWithValue("@t", t); cmd.ExecuteNonQuery();
                    SchemaChanged();
                }
                return;
            case DropViewStatement dvw:
                foreach (var o in dvw.Objects) Run(conn, $"DROP VIEW {(dvw.IsIfExists ? "IF EXISTS " : "")}\"{o.BaseIdentifier.Value}\"");
                SchemaChanged();
                return;
            case DropProcedureStatement dp: DropRoutines(dp.Objects, dp.IsIfExists, "procedure"); return;
            case DropFunctionStatement df: DropRoutines(df.Objects, df.IsIfExists, "function"); return;
            case DropIndexStatement di:
                foreach (var c in di.DropIndexClauses)
                    if (c is DropIndexClause dic) Run(conn, $"DROP INDEX IF EXISTS \"{Translator.TableName(dic.Object)}_{dic.Index.Value}\"");
                return;
            case CreateIndexStatement ci:
                {
                    string t = Translator.TableName(ci.OnName);
                    // INCLUDE columns and a filter's WHERE clause are ignored. A filtered UNIQUE
                    // index therefore enforces uniqueness over all rows here, and SQL Server only
                    // over the filtered rows.
                    string cols = string.Join(", ", ci.Columns.Select(c => "\"" + c.Column.MultiPartIdentifier.Identifiers[^1].Value + "\"" + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));
                    try { Run(conn, $"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX \"{t}_{ci.Name.Value}\" ON \"{t}\" ({cols})"); }
                    catch (SqliteException e) when (e.Message.Contains("already exists"))
                    { throw new SqlError(1913, $"The operation failed because an index or statistics with name '{ci.Name.Value}' already exists on table '{t}'."); }
                    return;
                }
            case TruncateTableStatement tt:
                {
                    string t = Translator.TableName(tt.TableName);
                    if (TableColumns(t) == null) throw new SqlError(4701, $"Cannot find the object \"{t}\" because it does not exist or you do not have permissions.");
                    Run(conn, $"DELETE FROM \"{t}\"");
                    using var cmd = conn.CreateCommand();
                    cmd.CommandText = "UPDATE _identity SET last = seed - incr WHERE tbl = @t"; cmd.Parameters.AddWithValue("@t", t); cmd.ExecuteNonQuery();
                    return;
                }
            case ProcedureStatementBody pb:
                StoreRoutine(pb.ProcedureReference.Name.BaseIdentifier.Value, "P", st, pb is AlterProcedureStatement);
                return;
            case FunctionStatementBody fb:
                {
                    string kind = fb.ReturnType is ScalarFunctionReturnType ? "FN" : fb.ReturnType is SelectFunctionReturnType ? "IF" : "TF";
                    StoreRoutine(fb.Name.BaseIdentifier.Value, kind, st, fb is AlterFunctionStatement);
                    if (kind == "FN") { registered.Remove(fb.Name.BaseIdentifier.Value); RegisterUdf(fb.Name.BaseIdentifier.Value); }
                    return;
                }
            case ViewStatementBody vb:
                {
                    string name = vb.SchemaObjectName.BaseIdentifier.Value;
                    var tr = new Translator(this, null);
                    string sql = tr.Query(vb.SelectStatement.QueryExpression, out _);
                    if (vb is AlterViewStatement || vb is CreateOrAlterViewStatement) Run(conn, $"DROP VIEW IF EXISTS \"{name}\"");
                    string colList = vb.Columns.Count > 0 ? "(" + string.Join(", ", vb.Columns.Select(c => "\"" + c.Value + "\"")) + ")" : "";
                    Run(conn, $"CREATE VIEW \"{name}\"{colList} AS {sql}");
                    SchemaChanged();
                    return;
                }
            // CREATE TRIGGER is accepted but nothing is stored and the trigger never fires; SQL
            // Server runs it on each matching statement.
            case TriggerStatementBody: case LabelStatement: return;
            case UseStatement us: Use(us.DatabaseName.Value); return;
            case CreateDatabaseStatement cd:
                {
                    string name = cd.DatabaseName.Value;
                    lock (server.Lock)
                    {
                        if (server.DatabaseExists(name)) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
                        InitFile(server.PathOf(name));
                    }
                    return;
                }
            case DropDatabaseStatement ddb:
                foreach (var d in ddb.Databases)
                {
                    if (d.Value.Equals(Database, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, $"Cannot drop database \"{d.Value}\" because it is currently in use.");
                    SqliteConnection.ClearAllPools();
                    foreach (var ext in new[] { "", "-wal", "-shm" }) File.Delete(server.PathOf(d.Value) + ext);
                }
                return;
            case BackupDatabaseStatement bd:
                {
                    string db = bd.DatabaseName.Value ?? Fn.ToStr(Eval(bd.DatabaseName.ValueExpression, f).v);
                    string path = Fn.ToStr(Eval(bd.Devices[0].PhysicalDevice, f).v).Replace('\\', '/');
                    if (!server.DatabaseExists(db)) throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                        if (File.Exists(path)) File.Delete(path);
                        using var c = new SqliteConnection("Data Source=" + server.PathOf(db) + ";Pooling=False");
                        c.Open();
                        using var cmd = c.CreateCommand();
                        // The backup is a SQLite copy of the database file and only the first
                        // device is written. SQL Server writes its own backup format to every
                        // listed device.
                        cmd.CommandText = "VACUUM INTO @p"; cmd.Parameters.AddWithValue("@p", path); cmd.ExecuteNonQuery();
                    }
                    catch (Exception e) when (e is IOException or UnauthorizedAccessException or SqliteException)
                    { throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error: {e.Message}"); }
                    return;
                }
        }
        throw new SqlError(102, $"Incorrect syntax: the statement {st.GetType().Name} is not supported by this server.", 15);
    }

    void Use(string db)
    {
        if (!server.DatabaseExists(db)) throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        string old = Database;
        Open(db);
        output.DatabaseChanged(old, db);
    }

    void StoreRoutine(string name, string kind, TSqlStatement st, bool alter)
    {
        string text = TextOf(st);
        // kept as CREATE text so it parses alone later
        text = Regex.Replace(text, @"^\s*(create\s+or\s+alter|alter)\b", "CREATE", RegexOptions.IgnoreCase);
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "INSERT OR REPLACE INTO _procs (name, kind, def) VALUES (@n, @k, @d)";
        cmd.Parameters.AddWithValue("@n", name); cmd.Parameters.AddWithValue("@k", kind); cmd.Parameters.AddWithValue("@d", text);
        cmd.ExecuteNonQuery();
        SchemaChanged();
    }

    void DropRoutines(IList<SchemaObjectName> objs, bool ifExists, string what)
    {
        foreach (var o in objs)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = "DELETE FROM _procs WHERE name = @n"; cmd.Parameters.AddWithValue("@n", o.BaseIdentifier.Value);
            if (cmd.ExecuteNonQuery() == 0 && !ifExists)
                throw new SqlError(3701, $"Cannot drop the {what} '{o.BaseIdentifier.Value}', because it does not exist or you do not have permission.");
        }
        SchemaChanged();
    }

    void DoSelect(SelectStatement sel, Frame f)
    {
        var tr = new Translator(this, f);
        string sql = tr.Query(sel.QueryExpression, out var cols);
        if (sel.Into != null)
        {
            string t = Translator.TableName(sel.Into);
            var (names, types, _) = Select("SELECT * FROM (" + sql + ") LIMIT 0", tr, f, cols);
            bool temp = t.StartsWith("#");
            // The new table carries no identity property and no NOT NULL. SQL Server's SELECT INTO
            // copies a source column's identity and nullability.
            var defs = names.Select((n, i) => $"\"{(n == "" ? "Column" + (i + 1) : n)}\" {types[i].Ddl()}{(types[i].IsString ? " COLLATE NOCASE" : "")}");
            Run(conn, $"CREATE {(temp ? "TEMP " : "")}TABLE \"{t}\" ({string.Join(", ", defs)})");
            if (temp && f.Proc) f.Tables.Add(t);
            SchemaChanged();
            rowCount = NonQuery($"INSERT INTO \"{t}\" {sql}", tr, f);
            Done(rowCount, 0xC1);
            return;
        }
        var (nm, ty, rows) = Select(sql, tr, f, cols);
        if (tr.AssignVars != null)
        {
            foreach (var row in rows)
                for (int i = 0; i < tr.AssignVars.Count; i++)
                {
                    if (!f.Vars.TryGetValue(tr.AssignVars[i], out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{tr.AssignVars[i]}\".", 15);
                    v.Value = Fn.Coerce(row[i], v.Type);
                }
            rowCount = rows.Count;
            return;
        }
        rowCount = rows.Count;
        output.Result(nm, ty, rows);
    }

    void DoInsert(InsertSpecification spec, Frame f)
    {
        string t = spec.Target switch
        {
            NamedTableReference nt => Translator.TableName(nt.SchemaObject),
            VariableTableReference vt => TableVarName(f, vt.Variable.Name),
            _ => throw new SqlError(102, "Incorrect syntax near INSERT target.", 15)
        };
        var tcols = TableColumns(t) ?? throw new SqlError(208, $"Invalid object name '{t}'.");
        string ident = IdentityColumn(t);
        var names = spec.Columns.Count > 0 ? spec.Columns.Select(c => c.MultiPartIdentifier.Identifiers[^1].Value).ToList()
            : tcols.Where(c => !c.Name.Equals(ident, StringComparison.OrdinalIgnoreCase)).Select(c => c.Name).ToList();
        var types = names.Select(n => tcols.FirstOrDefault(c => c.Name.Equals(n, StringComparison.OrdinalIgnoreCase))?.Type
            ?? throw new SqlError(207, $"Invalid column name '{n}'.")).ToList();
        string colList = "(" + string.Join(", ", names.Select(n => "\"" + n + "\"")) + ")";
        var tr = new Translator(this, f);
        string sql;
        static bool NeedsCoerce(SqlType ty) => ty != null && ty.Kind is TypeKind.Date or TypeKind.Bit or TypeKind.Time;
        string Wrap(string e, SqlType ty) => NeedsCoerce(ty) ? $"tsql_coerce({e}, '{ty}')" : e;
        switch (spec.InsertSource)
        {
            case ValuesInsertSource vs when vs.IsDefaultValues: sql = $"INSERT INTO \"{t}\" DEFAULT VALUES"; break;
            case ValuesInsertSource vs:
                {
                    var rows = vs.RowValues.Select(rv =>
                    {
                        if (rv.ColumnValues.Count != names.Count) throw new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                        return "(" + string.Join(", ", rv.ColumnValues.Select((v, i) => Wrap(tr.E(v).sql, types[i]))) + ")";
                    });
                    sql = $"INSERT INTO \"{t}\" {colList} VALUES {string.Join(", ", rows)}";
                    break;
                }
            case SelectInsertSource ss:
                {
                    string q = tr.Query(ss.Select, out var qcols);
                    if (types.Any(NeedsCoerce))
                    {
                        var w = names.Select((_, i) => "\"__i" + i + "\"").ToList();
                        sql = $"INSERT INTO \"{t}\" {colList} SELECT {string.Join(", ", w.Select((x, i) => Wrap(x, types[i])))} FROM (WITH \"__w\"({string.Join(", ", w)}) AS ({q}) SELECT * FROM \"__w\")";
                    }
                    else sql = $"INSERT INTO \"{t}\" {colList} {q}";
                    break;
                }
            case ExecuteInsertSource ei:
                {
                    var cap = new Capture();
                    var saved = output; output = cap;
                    try { DoExec(ei.Execute, f); } finally { output = saved; }
                    long n = 0;
                    foreach (var row in cap.Rows)
                    {
                        using var cmd = conn.CreateCommand();
                        cmd.CommandText = $"INSERT INTO \"{t}\" {colList} VALUES ({string.Join(", ", names.Select((_, i) => "@p" + i))})";
                        for (int i = 0; i < names.Count; i++) cmd.Parameters.AddWithValue("@p" + i, Fn.Coerce(i < row.Length ? row[i] : null, types[i]) ?? DBNull.Value);
                        n += cmd.ExecuteNonQuery();
                    }
                    rowCount = n;
                    Done(n, 0xC3);
                    return;
                }
            default: throw new SqlError(102, "Incorrect syntax near INSERT.", 15);
        }
        rowCount = NonQuery(sql, tr, f);
        if (ident != null && rowCount > 0)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = $"SELECT \"{ident}\" FROM \"{t}\" WHERE _rowid_ = last_insert_rowid()";
            identity = cmd.ExecuteScalar();
        }
        Done(rowCount, 0xC3);
    }

    class Capture : IOutput
    {
        public List<object[]> Rows = new();
        public void Result(List<string> names, List<SqlType> types, List<object[]> rows) => Rows.AddRange(rows);
        public void Done(long count, bool hasCount, byte curCmd) { }
        public void DatabaseChanged(string o, string n) { }
    }

    void DoExec(ExecuteSpecification spec, Frame f)
    {
        switch (spec.ExecutableEntity)
        {
            case ExecutableStringList sl:
                {
                    string text = string.Concat(sl.Strings.Select(s => Fn.ToStr(Eval(s, f).v)));
                    // The inner frame is not a procedure frame, so #temp tables created by the
                    // string outlive it here. SQL Server drops them when the dynamic batch ends.
                    var inner = new Frame();
                    try { RunScript(text, inner); } finally { DropFrameTables(inner); }
                    return;
                }
            case ExecutableProcedureReference pr:
                {
                    string name = pr.ProcedureReference.ProcedureReference?.Name.BaseIdentifier.Value
                        ?? Fn.ToStr(Eval(pr.ProcedureReference.ProcedureVariable, f).v);
                    var args = new List<ProcArg>();
                    foreach (var p in pr.Parameters)
                    {
                        var (v, t) = Eval(p.ParameterValue, f);
                        args.Add(new ProcArg { Name = p.Variable?.Name, Value = v, Type = t, Output = p.IsOutput });
                    }
                    int status;
                    if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    {
                        string sql = Fn.ToStr(args[0].Value);
                        var rest = args.Skip(2).ToList();
                        if (args.Count > 1 && args[1].Value is string decl && decl.Trim() != "")
                        {
                            var ds = Parse("DECLARE " + Regex.Replace(decl, @"\b(OUTPUT|OUT)\b", "", RegexOptions.IgnoreCase)).Batches[0].Statements[0] as DeclareVariableStatement;
                            for (int i = 0; i < rest.Count && ds != null; i++)
                            {
                                var d = string.IsNullOrEmpty(rest[i].Name) ? (i < ds.Declarations.Count ? ds.Declarations[i] : null)
                                    : ds.Declarations.FirstOrDefault(x => x.VariableName.Value.Equals(rest[i].Name, StringComparison.OrdinalIgnoreCase));
                                if (d != null) { rest[i].Name = d.VariableName.Value; rest[i].Type = Translator.DataType(d.DataType); }
                            }
                        }
                        status = ExecuteSql(sql, rest);
                        args = args.Take(2).Concat(rest).ToList();
                    }
                    else status = ExecuteProcedure(name, args);
                    for (int i = 0; i < pr.Parameters.Count; i++)
                    {
                        var p = pr.Parameters[i];
                        if (p.IsOutput && p.ParameterValue is VariableReference vr && f.Vars.TryGetValue(vr.Name, out var var))
                            var.Value = Fn.Coerce(args[i].Value, var.Type);
                    }
                    if (spec.Variable != null && f.Vars.TryGetValue(spec.Variable.Name, out var rv)) rv.Value = (long)status;
                    return;
                }
        }
        throw new SqlError(102, "Incorrect syntax near EXEC.", 15);
    }

    // ---------- tables ----------
    string ColumnSql(ColumnDefinition cd, Translator tr, out (long seed, long incr)? identity, bool addColumn = false)
    {
        identity = null;
        var type = cd.DataType != null ? Translator.DataType(cd.DataType) : new SqlType("nvarchar") { Len = -1 };
        var sb = new StringBuilder($"\"{cd.ColumnIdentifier.Value}\" {type.Ddl()}");
        if (type.IsString) sb.Append(" COLLATE NOCASE");
        if (cd.IdentityOptions != null)
        {
            identity = (Fn.ToLongOrNull(cd.IdentityOptions.IdentitySeed == null ? 1L : Eval(cd.IdentityOptions.IdentitySeed, null).v) ?? 1,
                        Fn.ToLongOrNull(cd.IdentityOptions.IdentityIncrement == null ? 1L : Eval(cd.IdentityOptions.IdentityIncrement, null).v) ?? 1);
            // Returning here drops any PRIMARY KEY, NOT NULL or DEFAULT written on an identity
            // column. In SQL Server such a column can be the table's key, and it never allows
            // NULL.
            return sb.ToString();
        }
        bool notNull = false;
        foreach (var c in cd.Constraints)
        {
            if (c is NullableConstraintDefinition nc && !nc.Nullable) notNull = true;
            // PRIMARY KEY and UNIQUE on a column added by ALTER TABLE are dropped here. NOT NULL
            // on such a column is kept only with a constant default. SQL Server enforces all of
            // them.
            if (c is UniqueConstraintDefinition uc && !addColumn) sb.Append(uc.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE");
        }
        string dflt = null;
        if (cd.DefaultConstraint != null)
        {
            var e = cd.DefaultConstraint.Expression;
            while (e is ParenthesisExpression pe) e = pe.Expression;
            if (e is Literal || e is UnaryExpression { Expression: Literal })
            {
                // a constant default is written as a literal (SQLite's ADD COLUMN takes no other)
                var v = Fn.Coerce(Eval(e, null).v, type);
                dflt = v switch { null => "NULL", string sv => Translator.Lit(sv), double d => d.ToString(System.Globalization.CultureInfo.InvariantCulture), byte[] => "NULL", _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) };
            }
            else if (addColumn) dflt = null; // SQLite cannot add a column with a computed default
            else
            {
                var (sql, _) = tr.E(e);
                dflt = type.Kind is TypeKind.Date or TypeKind.Bit ? $"tsql_coerce({sql}, '{type}')" : sql;
            }
            if (dflt != null) sb.Append(" DEFAULT (" + dflt + ")");
        }
        if (notNull && (!addColumn || dflt != null)) sb.Append(" NOT NULL");
        return sb.ToString();
    }

    void CreateTable(CreateTableStatement ct, Frame f)
    {
        string t = Translator.TableName(ct.SchemaObjectName);
        bool temp = t.StartsWith("#");
        var tr = new Translator(this, f);
        var defs = new List<string>();
        string identCol = null; (long seed, long incr) idv = (1, 1);
        foreach (var cd in ct.Definition.ColumnDefinitions)
        {
            defs.Add(ColumnSql(cd, tr, out var id));
            if (id != null) { identCol = cd.ColumnIdentifier.Value; idv = id.Value; }
        }
        foreach (var tc in ct.Definition.TableConstraints)
            if (tc is UniqueConstraintDefinition uc && uc.Columns.Count > 0)
                defs.Add((uc.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", uc.Columns.Select(c => "\"" + c.Column.MultiPartIdentifier.Identifiers[^1].Value + "\"")) + ")");
        Run(conn, $"CREATE {(temp ? "TEMP " : "")}TABLE \"{t}\" ({string.Join(", ", defs)})");
        if (identCol != null) AddIdentity(t, identCol, idv.seed, idv.incr, temp);
        if (temp && f.Proc) f.Tables.Add(t);
        SchemaChanged();
    }

    void AddIdentity(string t, string col, long seed, long incr, bool temp)
    {
        using (var cmd = conn.CreateCommand())
        {
            cmd.CommandText = "INSERT OR REPLACE INTO main._identity (tbl, col, seed, incr, last) VALUES (@t, @c, @s, @i, @s - @i)";
            cmd.Parameters.AddWithValue("@t", t); cmd.Parameters.AddWithValue("@c", col); cmd.Parameters.AddWithValue("@s", seed); cmd.Parameters.AddWithValue("@i", incr);
            cmd.ExecuteNonQuery();
        }
        string lit = Translator.Lit(t), tmp = temp ? "TEMP " : "";
        Run(conn, $@"CREATE {tmp}TRIGGER ""_ident_{t}"" AFTER INSERT ON ""{t}"" FOR EACH ROW WHEN NEW.""{col}"" IS NULL BEGIN
 UPDATE _identity SET last = last + incr WHERE tbl = {lit};
 UPDATE ""{t}"" SET ""{col}"" = (SELECT last FROM _identity WHERE tbl = {lit}) WHERE _rowid_ = NEW._rowid_;
END;
CREATE {tmp}TRIGGER ""_identx_{t}"" AFTER INSERT ON ""{t}"" FOR EACH ROW WHEN NEW.""{col}"" IS NOT NULL BEGIN
 UPDATE _identity SET last = max(last, NEW.""{col}"") WHERE tbl = {lit};
END;");
    }

    void AlterColumnType(string t, string col, SqlType type)
    {
        // SQLite keeps the declared type in the table's CREATE text: rewrite that column's type there.
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t";
        cmd.Parameters.AddWithValue("@t", t);
        if (cmd.ExecuteScalar() is not string sql) return;
        var rx = new Regex("(\"" + Regex.Escape(col) + "\"\\s+)(\\w+(?:\\s*\\([^)]*\\))?)(\\s+COLLATE NOCASE)?(?=\\s*(,|\\)$| NOT NULL| DEFAULT| PRIMARY| UNIQUE))", RegexOptions.IgnoreCase);
        string ns = rx.Replace(sql, m => m.Groups[1].Value + type.Ddl() + (type.IsString ? " COLLATE NOCASE" : ""), 1);
        if (ns == sql) return;
        Run(conn, "PRAGMA writable_schema=ON");
        try
        {
            using var up = conn.CreateCommand();
            up.CommandText = "UPDATE sqlite_master SET sql = @s WHERE type = 'table' AND name = @t";
            up.Parameters.AddWithValue("@s", ns); up.Parameters.AddWithValue("@t", t);
            up.ExecuteNonQuery();
        }
        finally { Run(conn, "PRAGMA writable_schema=OFF"); }
        BumpSchemaVersion();
        SchemaChanged();
    }

    void BumpSchemaVersion()
    {
        using var sv = conn.CreateCommand();
        sv.CommandText = "PRAGMA schema_version";
        long v = (long)sv.ExecuteScalar();
        Run(conn, "PRAGMA writable_schema=ON; PRAGMA schema_version=" + (v + 1) + "; PRAGMA writable_schema=OFF");
    }

    void DeclareTable(string var, TableDefinition def, Frame f)
    {
        string t = var.TrimStart('@') + "_tv" + f.Id;
        var tr = new Translator(this, f);
        var defs = new List<string>();
        string identCol = null; (long, long) idv = (1, 1);
        foreach (var cd in def.ColumnDefinitions) { defs.Add(ColumnSql(cd, tr, out var id)); if (id != null) { identCol = cd.ColumnIdentifier.Value; idv = id.Value; } }
        Run(conn, $"CREATE TEMP TABLE \"{t}\" ({string.Join(", ", defs)})");
        if (identCol != null) AddIdentity(t, identCol, idv.Item1, idv.Item2, true);
        f.Vars[var] = new Var { Table = t };
        f.Tables.Add(t);
        colCache.Remove(t);
    }
}
