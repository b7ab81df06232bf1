// Stand-in for SQL Server (an outside server that cannot be had here): turns T-SQL queries and
// expressions, parsed by ScriptDom, into SQLite SQL, keeping SQL Server's types where it can.
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>
/// Translates parsed T-SQL queries, predicates and scalar expressions into SQLite SQL text, and
/// tracks an approximate SQL Server type for each value. Each SELECT pushes a scope of row sources.
/// TableRef fills that scope from the FROM items, and Resolve searches the scopes from the
/// innermost outward, so correlated references reach outer queries. E, B and Func each return SQL
/// text together with its type. Align and the tsql_ helper calls supply conversions that SQLite
/// does not do itself. Variables met during translation are collected in Params for binding.
/// </summary>
class Col
{
    public string Name; public SqlType Type;
    public string Expr; // set when the column is reached through an expression (TVF, APPLY)
    public Col(string n, SqlType t, string e = null) { Name = n; Type = t; Expr = e; }
}

class Translator
{
    readonly Session s;
    readonly Frame frame;
    public readonly HashSet<string> Params = new(StringComparer.OrdinalIgnoreCase);
    public List<string> AssignVars; // SELECT @v = ... targets, in order
    readonly List<List<Src>> scopes = new();
    int counter;

    class Src { public string Alias; public string Table; public List<Col> Cols; public bool Known; }

    public Translator(Session s, Frame f) { this.s = s; frame = f; }

    static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
    public static string Lit(string v) => v == null ? "NULL" : "'" + v.Replace("'", "''") + "'";
    static SqlError Unsupported(TSqlFragment f) => new(102, $"Incorrect syntax near '{(f == null ? "" : f.GetType().Name)}' (not supported by this server).", 15);

    public static string TableName(SchemaObjectName n)
    {
        string b = n.BaseIdentifier.Value;
        string schema = n.SchemaIdentifier?.Value;
        if (schema != null && (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("information_schema", StringComparison.OrdinalIgnoreCase)))
            return schema.ToLowerInvariant() + "_" + b.ToLowerInvariant();
        return b;
    }

    public static SqlType DataType(DataTypeReference d)
    {
        if (d is SqlDataTypeReference sd)
        {
            var t = new SqlType(sd.SqlDataTypeOption.ToString());
            var ps = sd.Parameters;
            if (ps.Count > 0)
            {
                if (t.Kind == TypeKind.Decimal) { t.Prec = int.Parse(ps[0].Value); t.Scale = ps.Count > 1 ? int.Parse(ps[1].Value) : 0; }
                else if (t.Kind is TypeKind.String or TypeKind.Binary) t.Len = ps[0] is MaxLiteral ? -1 : int.Parse(ps[0].Value);
            }
            return t;
        }
        if (d is UserDataTypeReference ud)
        {
            var n = ud.Name.BaseIdentifier.Value.ToLowerInvariant();
            if (n == "sysname") return new SqlType("nvarchar") { Len = 128 };
            // A type name that SqlType.Parse does not resolve falls back to nvarchar here, whereas
            // SQL Server raises an error for a data type it cannot find.
            return SqlType.Parse(n) ?? new SqlType("nvarchar");
        }
        // The xml type becomes nvarchar(max) in this stub, so there are no XML methods and no
        // well-formedness check as SQL Server's xml type has.
        if (d is XmlDataTypeReference) return new SqlType("nvarchar") { Len = -1 };
        return new SqlType("nvarchar");
    }

    // ---------- scopes ----------
    Col Resolve(MultiPartIdentifier id, out string sql)
    {
        var ids = id.Identifiers;
        string col = ids[^1].Value;
        string qual = ids.Count >= 2 ? ids[^2].Value : null;
        for (int i = scopes.Count - 1; i >= 0; i--)
        {
            Col found = null; Src fsrc = null; int hits = 0;
            foreach (var src in scopes[i])
            {
                if (qual != null && !src.Alias.Equals(qual, StringComparison.OrdinalIgnoreCase)) continue;
                var c = src.Cols.FirstOrDefault(x => x.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
                if (c != null) { if (found == null) { found = c; fsrc = src; } hits++; }
                else if (qual != null && !src.Known) { found = new Col(col, null); fsrc = src; hits++; }
            }
            if (found != null && (hits == 1 || qual != null))
            {
                sql = found.Expr ?? Q(fsrc.Alias) + "." + Q(col);
                return found;
            }
            if (hits > 1) { sql = Q(col); return found; }
        }
        sql = qual != null ? Q(qual) + "." + Q(col) : Q(col);
        return null;
    }

    // ---------- queries ----------
    public string Query(QueryExpression q, out List<Col> cols)
    {
        switch (q)
        {
            case QuerySpecification qs: return Spec(qs, out cols, false);
            case QueryParenthesisExpression qp:
                {
                    string inner = Query(qp.QueryExpression, out cols);
                    if (qp.OrderByClause == null && qp.OffsetClause == null) return inner;
                    return "SELECT * FROM (" + inner + ")" + OrderOffset(qp, true);
                }
            case BinaryQueryExpression bq:
                {
                    string a = Part(bq.FirstQueryExpression, out cols);
                    string b = Part(bq.SecondQueryExpression, out _);
                    string op = bq.BinaryQueryExpressionType switch
                    {
                        BinaryQueryExpressionType.Union => bq.All ? " UNION ALL " : " UNION ",
                        BinaryQueryExpressionType.Except => " EXCEPT ",
                        _ => " INTERSECT "
                    };
                    return a + op + b + OrderOffset(bq, true);
                }
        }
        throw Unsupported(q);
    }

    string Part(QueryExpression q, out List<Col> cols)
    {
        string sql = Query(q, out cols);
        bool wrap = q is QuerySpecification qs ? qs.TopRowFilter != null || qs.OrderByClause != null
            : q is QueryParenthesisExpression || q.OrderByClause != null;
        return wrap ? "SELECT * FROM (" + sql + ")" : sql;
    }

    string OrderOffset(QueryExpression q, bool compound, string top = null)
    {
        string r = "";
        if (q.OrderByClause != null)
            r += " ORDER BY " + string.Join(", ", q.OrderByClause.OrderByElements.Select(o =>
                (compound && o.Expression is ColumnReferenceExpression cr ? Q(cr.MultiPartIdentifier.Identifiers[^1].Value) : OrderExpr(o.Expression))
                + (o.SortOrder == SortOrder.Descending ? " DESC" : "")));
        if (q.OffsetClause != null)
            r += " LIMIT " + E(q.OffsetClause.FetchExpression).sql + " OFFSET " + E(q.OffsetClause.OffsetExpression).sql;
        else if (top != null) r += " LIMIT " + top;
        return r;
    }

    List<Col> currentSelect;
    string OrderExpr(ScalarExpression e)
    {
        if (e is ColumnReferenceExpression cr && cr.MultiPartIdentifier.Identifiers.Count == 1 && currentSelect != null
            && currentSelect.Any(c => c.Name.Equals(cr.MultiPartIdentifier.Identifiers[0].Value, StringComparison.OrdinalIgnoreCase)))
            return Q(cr.MultiPartIdentifier.Identifiers[0].Value);
        return E(e).sql;
    }

    string Spec(QuerySpecification q, out List<Col> cols, bool forXmlInner)
    {
        scopes.Add(new List<Src>());
        try
        {
            string from = q.FromClause != null ? " FROM " + string.Join(", ", q.FromClause.TableReferences.Select(TableRef)) : "";
            cols = new List<Col>();
            var items = new List<string>();
            int i = 0;
            foreach (var el in q.SelectElements)
            {
                switch (el)
                {
                    case SelectScalarExpression se:
                        {
                            var (sql, t) = E(se.Expression);
                            string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular ? cr.MultiPartIdentifier.Identifiers[^1].Value : "");
                            string alias = name == "" ? "__c" + i : name;
                            items.Add(sql + " AS " + Q(alias));
                            cols.Add(new Col(name, t));
                            break;
                        }
                    case SelectStarExpression st:
                        {
                            var scope = scopes[^1];
                            string qual = st.Qualifier?.Identifiers[^1].Value;
                            var srcs = scope.Where(x => qual == null || x.Alias.Equals(qual, StringComparison.OrdinalIgnoreCase)).ToList();
                            if (srcs.Any(x => x.Cols.Any(c => c.Expr != null)) || srcs.Count == 0)
                            {
                                foreach (var src in srcs) foreach (var c in src.Cols) { items.Add((c.Expr ?? Q(src.Alias) + "." + Q(c.Name)) + " AS " + Q(c.Name)); cols.Add(c); }
                            }
                            else
                            {
                                items.Add(qual == null ? "*" : Q(srcs[0].Alias) + ".*");
                                foreach (var src in srcs) cols.AddRange(src.Cols);
                            }
                            break;
                        }
                    case SelectSetVariable sv:
                        {
                            var (sql, t) = E(sv.Expression);
                            AssignVars ??= new List<string>();
                            AssignVars.Add(sv.Variable.Name);
                            items.Add(sql + " AS " + Q("__v" + i));
                            cols.Add(new Col(sv.Variable.Name, t));
                            break;
                        }
                    default: throw Unsupported(el);
                }
                i++;
            }
            currentSelect = cols;
            string distinct = q.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            string where = q.WhereClause != null ? " WHERE " + B(q.WhereClause.SearchCondition) : "";
            string group = q.GroupByClause != null ? " GROUP BY " + string.Join(", ", q.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? E(eg.Expression).sql : throw Unsupported(g))) : "";
            string having = q.HavingClause != null ? " HAVING " + B(q.HavingClause.SearchCondition) : "";
            // TOP turns into a plain LIMIT of its expression, so PERCENT and WITH TIES are ignored
            // here, unlike SQL Server, which honours both.
            string top = q.TopRowFilter != null ? E(q.TopRowFilter.Expression).sql : null;
            if (q.ForClause is XmlForClause xf && !forXmlInner)
            {
                // FOR XML PATH(''): the rows' values joined into one text
                var parts = new List<string>();
                foreach (var el in q.SelectElements.OfType<SelectScalarExpression>())
                {
                    var (sql, t) = E(el.Expression);
                    if (t?.Kind == TypeKind.Binary) sql = "tsql_base64(" + sql + ")";
                    string nm = el.ColumnName?.Value;
                    // Values are concatenated without XML escaping, and a NULL column still yields
                    // an empty element. SQL Server's FOR XML entitizes characters such as < and &,
                    // and it leaves out the element for a NULL value.
                    parts.Add(nm == null || nm == "*" || nm.StartsWith("text()", StringComparison.OrdinalIgnoreCase) || nm == "data()" ? "ifnull(" + sql + ",'')" : $"'<{nm}>' || ifnull({sql},'') || '</{nm}>'");
                }
                string order = q.OrderByClause != null ? " ORDER BY " + string.Join(", ", q.OrderByClause.OrderByElements.Select(o => E(o.Expression).sql + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))) : "";
                cols = new List<Col> { new Col("", new SqlType("nvarchar") { Len = -1 }) };
                // without FROM there is one row: an aggregate of outer columns would belong to the outer query
                if (q.FromClause == null) return $"SELECT {string.Join(" || ", parts)} AS \"__c0\"{where}";
                return $"SELECT group_concat({string.Join(" || ", parts)}, ''{order}) AS \"__c0\"{from}{where}{group}{having}";
            }
            return "SELECT " + distinct + string.Join(", ", items) + from + where + group + having + OrderOffset(q, false, top);
        }
        finally { scopes.RemoveAt(scopes.Count - 1); currentSelect = null; }
    }

    void AddSrc(string alias, List<Col> cols, bool known, string table = null) => scopes[^1].Add(new Src { Alias = alias, Cols = cols, Known = known, Table = table });

    string TableRef(TableReference t)
    {
        switch (t)
        {
            case NamedTableReference nt:
                {
                    string name = TableName(nt.SchemaObject);
                    string alias = nt.Alias?.Value ?? nt.SchemaObject.BaseIdentifier.Value;
                    var cols = s.TableColumns(name);
                    AddSrc(alias, cols ?? new List<Col>(), cols != null, name);
                    return Q(name) + " AS " + Q(alias);
                }
            case VariableTableReference vt:
                {
                    string name = s.TableVarName(frame, vt.Variable.Name);
                    string alias = vt.Alias?.Value ?? vt.Variable.Name;
                    var cols = s.TableColumns(name);
                    AddSrc(alias, cols ?? new List<Col>(), cols != null, name);
                    return Q(name) + " AS " + Q(alias);
                }
            case QualifiedJoin qj:
                {
                    string a = TableRef(qj.FirstTableReference);
                    string b = TableRef(qj.SecondTableReference);
                    string kind = qj.QualifiedJoinType switch
                    {
                        QualifiedJoinType.LeftOuter => " LEFT JOIN ",
                        QualifiedJoinType.RightOuter => " RIGHT JOIN ",
                        QualifiedJoinType.FullOuter => " FULL JOIN ",
                        _ => " JOIN "
                    };
                    return a + kind + b + " ON " + B(qj.SearchCondition);
                }
            case UnqualifiedJoin uj:
                {
                    string a = TableRef(uj.FirstTableReference);
                    if (uj.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin) return a + " CROSS JOIN " + TableRef(uj.SecondTableReference);
                    bool outer = uj.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply;
                    if (uj.SecondTableReference is QueryDerivedTable dt)
                    {
                        // APPLY of a sub-query: each of its columns becomes a correlated scalar sub-query
                        var qs = dt.QueryExpression as QuerySpecification ?? throw Unsupported(dt);
                        var cols = new List<Col>();
                        int n = qs.SelectElements.Count;
                        for (int i = 0; i < n; i++)
                        {
                            var el = qs.SelectElements[i] as SelectScalarExpression ?? throw Unsupported(qs.SelectElements[i]);
                            string sql;
                            List<Col> c1;
                            if (qs.FromClause == null && qs.ForClause == null) { var r = E(el.Expression); sql = r.sql; c1 = new List<Col> { new Col("", r.type) }; }
                            else
                            {
                                var saved = qs.SelectElements.ToList();
                                qs.SelectElements.Clear(); qs.SelectElements.Add(el);
                                // Every APPLY column is a scalar sub-query cut to one row, so each
                                // outer row yields exactly one row. A CROSS APPLY with no inner
                                // match keeps the outer row with NULLs, and several inner rows do
                                // not multiply it, unlike SQL Server.
                                try { sql = "(" + Spec(qs, out c1, false) + (qs.ForClause == null ? " LIMIT 1" : "") + ")"; }
                                finally { qs.SelectElements.Clear(); foreach (var x in saved) qs.SelectElements.Add(x); }
                            }
                            string name = dt.Columns.Count > i ? dt.Columns[i].Value : el.ColumnName?.Value ?? "";
                            cols.Add(new Col(name, c1[0].Type, sql));
                        }
                        AddSrc(dt.Alias?.Value ?? "__apply" + counter++, cols, true);
                        return a;
                    }
                    string b = TableRef(uj.SecondTableReference);
                    return a + (outer ? " LEFT JOIN " : " JOIN ") + b + (outer ? " ON 1" : "");
                }
            case JoinParenthesisTableReference jp: return "(" + TableRef(jp.Join) + ")";
            case QueryDerivedTable qd:
                {
                    string sql = Query(qd.QueryExpression, out var cols);
                    string alias = qd.Alias?.Value ?? "__d" + counter++;
                    if (qd.Columns.Count > 0)
                    {
                        var renamed = new List<Col>();
                        for (int i = 0; i < qd.Columns.Count; i++) renamed.Add(new Col(qd.Columns[i].Value, i < cols.Count ? cols[i].Type : null));
                        AddSrc(alias, renamed, true);
                        return "(WITH \"__w\"(" + string.Join(", ", renamed.Select(c => Q(c.Name))) + ") AS (" + sql + ") SELECT * FROM \"__w\") AS " + Q(alias);
                    }
                    AddSrc(alias, cols, true);
                    return "(" + sql + ") AS " + Q(alias);
                }
            case SchemaObjectFunctionTableReference ft:
                {
                    string fname = ft.SchemaObject.BaseIdentifier.Value;
                    var fcols = s.TvfColumns(fname) ?? throw new SqlError(208, $"Invalid object name '{fname}'.");
                    string alias = ft.Alias?.Value ?? fname;
                    string j = "__j" + counter++;
                    var args = string.Concat(ft.Parameters.Select(p => ", " + E(p).sql));
                    var cols = fcols.Select(c => new Col(c.Name, c.Type, $"json_extract({Q(j)}.value, '$.\"{c.Name}\"')")).ToList();
                    AddSrc(alias, cols, true);
                    return $"json_each(tsql_tvf({Lit(fname)}{args})) AS {Q(j)}";
                }
            case PivotedTableReference pv:
                {
                    scopes.Add(new List<Src>());
                    string inner = TableRef(pv.TableReference);
                    var src = scopes[^1][0];
                    string valueCol = pv.ValueColumns[0].MultiPartIdentifier.Identifiers[^1].Value;
                    string pivotCol = pv.PivotColumn.MultiPartIdentifier.Identifiers[^1].Value;
                    string agg = pv.AggregateFunctionIdentifier.Identifiers[^1].Value;
                    var groupCols = src.Cols.Where(c => !c.Name.Equals(valueCol, StringComparison.OrdinalIgnoreCase) && !c.Name.Equals(pivotCol, StringComparison.OrdinalIgnoreCase)).ToList();
                    var valType = src.Cols.FirstOrDefault(c => c.Name.Equals(valueCol, StringComparison.OrdinalIgnoreCase))?.Type;
                    scopes.RemoveAt(scopes.Count - 1);
                    string sa = Q(src.Alias);
                    var sel = groupCols.Select(c => sa + "." + Q(c.Name)).ToList();
                    foreach (var ic in pv.InColumns)
                        sel.Add($"{agg}(CASE WHEN {sa}.{Q(pivotCol)} = {Lit(ic.Value)} THEN {sa}.{Q(valueCol)} END) AS {Q(ic.Value)}");
                    string alias = pv.Alias?.Value ?? "__p" + counter++;
                    var cols = groupCols.Select(c => new Col(c.Name, c.Type)).Concat(pv.InColumns.Select(ic => new Col(ic.Value, valType))).ToList();
                    AddSrc(alias, cols, true);
                    string gb = groupCols.Count > 0 ? " GROUP BY " + string.Join(", ", groupCols.Select(c => sa + "." + Q(c.Name))) : "";
                    return $"(SELECT {string.Join(", ", sel)} FROM {inner}{gb}) AS {Q(alias)}";
                }
        }
        throw Unsupported(t);
    }

    // ---------- UPDATE / DELETE ----------
    (string table, string alias, List<Col> cols) Target(TableReference t)
    {
        switch (t)
        {
            case NamedTableReference nt:
                {
                    string name = TableName(nt.SchemaObject);
                    return (name, nt.SchemaObject.BaseIdentifier.Value, s.TableColumns(name));
                }
            case VariableTableReference vt:
                {
                    string name = s.TableVarName(frame, vt.Variable.Name);
                    return (name, vt.Variable.Name, s.TableColumns(name));
                }
        }
        throw Unsupported(t);
    }

    string SetValue(AssignmentSetClause sc, List<Col> cols, out string col)
    {
        if (sc.Column == null) throw Unsupported(sc);
        col = sc.Column.MultiPartIdentifier.Identifiers[^1].Value;
        string c = col;
        var ct = cols?.FirstOrDefault(x => x.Name.Equals(c, StringComparison.OrdinalIgnoreCase))?.Type;
        var (sql, _) = E(sc.NewValue);
        if (sc.AssignmentKind == AssignmentKind.AddEquals) sql = $"tsql_add({E(sc.Column).sql}, {sql})";
        else if (sc.AssignmentKind == AssignmentKind.SubtractEquals) sql = $"({E(sc.Column).sql} - {sql})";
        if (ct != null && ct.Kind is TypeKind.Date or TypeKind.Bit or TypeKind.Time) sql = $"tsql_coerce({sql}, '{ct}')";
        return sql;
    }

    public string Update(UpdateSpecification u)
    {
        var (tname, tref, tcols) = Target(u.Target);
        if (tcols == null) throw new SqlError(208, $"Invalid object name '{tname}'.");
        scopes.Add(new List<Src>());
        try
        {
            string where = "";
            if (u.FromClause == null)
            {
                AddSrc(tref, tcols, true, tname);
                var sets = u.SetClauses.Cast<AssignmentSetClause>().Select(sc => { var v = SetValue(sc, tcols, out var c); return Q(c) + " = " + v; }).ToList();
                if (u.WhereClause != null) where = " WHERE " + B(u.WhereClause.SearchCondition);
                return $"UPDATE {Q(tname)} AS {Q(tref)} SET {string.Join(", ", sets)}{where}";
            }
            string from = string.Join(", ", u.FromClause.TableReferences.Select(TableRef));
            var src = scopes[^1].FirstOrDefault(x => x.Alias.Equals(tref, StringComparison.OrdinalIgnoreCase));
            var same = scopes[^1].Where(x => tname.Equals(x.Table, StringComparison.OrdinalIgnoreCase)).ToList();
            if (src == null && same.Count == 1) src = same[0];
            if (src == null)
            {
                AddSrc(tref, tcols, true, tname);
                var sets = u.SetClauses.Cast<AssignmentSetClause>().Select(sc => { var v = SetValue(sc, tcols, out var c); return Q(c) + " = " + v; }).ToList();
                if (u.WhereClause != null) where = " WHERE " + B(u.WhereClause.SearchCondition);
                return $"UPDATE {Q(tname)} AS {Q(tref)} SET {string.Join(", ", sets)} FROM {from}{where}";
            }
            string real = src.Table ?? tname;
            var rcols = s.TableColumns(real) ?? tcols;
            var exprs = new List<string>(); var assigns = new List<string>();
            int i = 0;
            foreach (AssignmentSetClause sc in u.SetClauses)
            {
                var v = SetValue(sc, rcols, out var c);
                exprs.Add(v + " AS \"__v" + i + "\"");
                assigns.Add(Q(c) + " = \"__u\".\"__v" + i + "\"");
                i++;
            }
            if (u.WhereClause != null) where = " WHERE " + B(u.WhereClause.SearchCondition);
            return $"UPDATE {Q(real)} SET {string.Join(", ", assigns)} FROM (SELECT {Q(src.Alias)}._rowid_ AS \"__rid\", {string.Join(", ", exprs)} FROM {from}{where}) AS \"__u\" WHERE {Q(real)}._rowid_ = \"__u\".\"__rid\"";
        }
        finally { scopes.RemoveAt(scopes.Count - 1); }
    }

    public string Delete(DeleteSpecification d)
    {
        var (tname, tref, tcols) = Target(d.Target);
        if (tcols == null) throw new SqlError(208, $"Invalid object name '{tname}'.");
        scopes.Add(new List<Src>());
        try
        {
            string where = "";
            if (d.FromClause == null)
            {
                AddSrc(tref, tcols, true, tname);
                if (d.WhereClause != null) where = " WHERE " + B(d.WhereClause.SearchCondition);
                return $"DELETE FROM {Q(tname)} AS {Q(tref)}{where}";
            }
            string from = string.Join(", ", d.FromClause.TableReferences.Select(TableRef));
            var src = scopes[^1].FirstOrDefault(x => x.Alias.Equals(tref, StringComparison.OrdinalIgnoreCase));
            var same = scopes[^1].Where(x => tname.Equals(x.Table, StringComparison.OrdinalIgnoreCase)).ToList();
            if (src == null && same.Count == 1) src = same[0];
            if (src == null)
            {
                AddSrc(tref, tcols, true, tname);
                from = Q(tname) + " AS " + Q(tref) + ", " + from;
                src = scopes[^1][^1];
            }
            if (d.WhereClause != null) where = " WHERE " + B(d.WhereClause.SearchCondition);
            string real = src.Table ?? tname;
            return $"DELETE FROM {Q(real)} WHERE _rowid_ IN (SELECT {Q(src.Alias)}._rowid_ FROM {from}{where})";
        }
        finally { scopes.RemoveAt(scopes.Count - 1); }
    }

    // ---------- boolean expressions ----------
    public string B(BooleanExpression b)
    {
        switch (b)
        {
            case BooleanBinaryExpression bb:
                return "(" + B(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + B(bb.SecondExpression) + ")";
            case BooleanNotExpression bn: return "NOT (" + B(bn.Expression) + ")";
            case BooleanParenthesisExpression bp: return "(" + B(bp.Expression) + ")";
            case BooleanIsNullExpression isn: return E(isn.Expression).sql + (isn.IsNot ? " IS NOT NULL" : " IS NULL");
            case BooleanComparisonExpression bc:
                {
                    var a = E(bc.FirstExpression); var c = E(bc.SecondExpression);
                    (string x, string y) = Align(a, c, bc.FirstExpression, bc.SecondExpression);
                    string op = bc.ComparisonType switch
                    {
                        BooleanComparisonType.Equals => "=",
                        BooleanComparisonType.GreaterThan => ">",
                        BooleanComparisonType.LessThan => "<",
                        BooleanComparisonType.GreaterThanOrEqualTo => ">=",
                        BooleanComparisonType.LessThanOrEqualTo => "<=",
                        BooleanComparisonType.NotLessThan => ">=",
                        BooleanComparisonType.NotGreaterThan => "<=",
                        _ => "<>"
                    };
                    // SQLite's NOCASE folds only ASCII letters, so non-ASCII text still compares
                    // case-sensitively here, while SQL Server's case-insensitive collations fold
                    // those letters as well.
                    if (a.type?.IsString == true || c.type?.IsString == true) y += " COLLATE NOCASE"; // SQL Server's default collation ignores case
                    return x + " " + op + " " + y;
                }
            case BooleanTernaryExpression bt:
                {
                    var a = E(bt.FirstExpression); var lo = E(bt.SecondExpression); var hi = E(bt.ThirdExpression);
                    var (x, l) = Align(a, lo, bt.FirstExpression, bt.SecondExpression);
                    var (_, h) = Align(a, hi, bt.FirstExpression, bt.ThirdExpression);
                    return x + (bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + l + " AND " + h;
                }
            case InPredicate ip:
                {
                    var a = E(ip.Expression);
                    string list = ip.Subquery != null ? Query(ip.Subquery.QueryExpression, out _)
                        : string.Join(", ", ip.Values.Select(v => Align(a, E(v), ip.Expression, v).Item2));
                    if (a.type?.IsString == true && ip.Subquery == null && ip.Values.Any(v => E(v).type?.IsNumeric == true))
                        return "tsql_num(" + a.sql + ")" + (ip.NotDefined ? " NOT IN (" : " IN (") + list + ")";
                    return a.sql + (a.type?.IsString == true ? " COLLATE NOCASE" : "") + (ip.NotDefined ? " NOT IN (" : " IN (") + list + ")";
                }
            case LikePredicate lp:
                {
                    var a = E(lp.FirstExpression); var p = E(lp.SecondExpression);
                    if (lp.EscapeExpression == null && !(lp.SecondExpression is StringLiteral sl && !sl.Value.Contains('[')))
                        return (lp.NotDefined ? "NOT " : "") + "tsql_like(" + a.sql + ", " + p.sql + ")";
                    return a.sql + (lp.NotDefined ? " NOT LIKE " : " LIKE ") + p.sql + (lp.EscapeExpression != null ? " ESCAPE " + E(lp.EscapeExpression).sql : "");
                }
            case ExistsPredicate ep: return "EXISTS (" + Query(ep.Subquery.QueryExpression, out _) + ")";
        }
        throw Unsupported(b);
    }

    // SQL Server converts the text side of a comparison with a date or a number.
    (string, string) Align((string sql, SqlType type) a, (string sql, SqlType type) b, ScalarExpression ea, ScalarExpression eb)
    {
        string x = a.sql, y = b.sql;
        if (a.type?.Kind == TypeKind.Date && b.type?.Kind != TypeKind.Date) y = "tsql_dt(" + y + ")";
        else if (b.type?.Kind == TypeKind.Date && a.type?.Kind != TypeKind.Date) x = "tsql_dt(" + x + ")";
        else if (a.type != null && a.type.IsNumeric && eb is StringLiteral sl && double.TryParse(sl.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _)) y = sl.Value.Trim();
        else if (b.type != null && b.type.IsNumeric && ea is StringLiteral sl2 && double.TryParse(sl2.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _)) x = sl2.Value.Trim();
        else if (a.type?.IsString == true && b.type?.IsNumeric == true) x = "tsql_num(" + x + ")";
        else if (b.type?.IsString == true && a.type?.IsNumeric == true) y = "tsql_num(" + y + ")";
        return (x, y);
    }

    // ---------- scalar expressions ----------
    static readonly SqlType Int = new("int"), NVar = new("nvarchar") { Len = 4000 }, Dt = new("datetime"), Flt = new("float"), BigInt = new("bigint");

    public (string sql, SqlType type) E(ScalarExpression e)
    {
        switch (e)
        {
            case null: return ("NULL", null);
            // A literal above the int range is typed bigint in this stub, whereas SQL Server types
            // such an integer constant as decimal.
            case IntegerLiteral il: return (il.Value, long.Parse(il.Value) > int.MaxValue ? BigInt : Int);
            case NumericLiteral nl:
                {
                    int dot = nl.Value.IndexOf('.');
                    // Precision is fixed at 38 here, while SQL Server takes it from the literal's
                    // digits: 1.5 is decimal(2,1) there but decimal(38,1) here.
                    return (nl.Value, new SqlType("decimal") { Prec = 38, Scale = dot < 0 ? 0 : nl.Value.Length - dot - 1 });
                }
            case RealLiteral rl: return (rl.Value, Flt);
            case MoneyLiteral ml: return (ml.Value.TrimStart('$'), new SqlType("money"));
            case StringLiteral sl: return (Lit(sl.Value), new SqlType(sl.IsNational ? "nvarchar" : "varchar") { Len = Math.Max(1, sl.Value.Length) });
            case NullLiteral: return ("NULL", null);
            case BinaryLiteral bl: return ("X'" + (bl.Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? bl.Value[2..] : bl.Value) + "'", new SqlType("varbinary"));
            // DEFAULT always becomes NULL in this stub, whereas SQL Server uses the column's
            // defined default value.
            case DefaultLiteral: return ("NULL", null);
            case VariableReference vr:
                {
                    Params.Add(vr.Name);
                    return (vr.Name, frame?.Type(vr.Name));
                }
            case GlobalVariableExpression gv:
                {
                    string n = gv.Name.ToLowerInvariant();
                    switch (n)
                    {
                        case "@@rowcount": Params.Add("@__rowcount"); return ("@__rowcount", Int);
                        case "@@identity": Params.Add("@__identity"); return ("@__identity", new SqlType("numeric") { Prec = 38 });
                        case "@@error": Params.Add("@__error"); return ("@__error", Int);
                        case "@@trancount": Params.Add("@__trancount"); return ("@__trancount", Int);
                        // These values are fixed. @@FETCH_STATUS is always -1, while SQL Server
                        // reports the outcome of the last FETCH (0 on success). @@DATEFIRST stays
                        // 7 even after SET DATEFIRST, and @@SPID is always 51 regardless of the
                        // session.
                        case "@@fetch_status": return ("-1", Int);
                        case "@@spid": return ("51", Int);
                        case "@@servername": return ("'SQLSTANDIN'", NVar);
                        case "@@version": return ("'Microsoft SQL Server (stand-in on SQLite)'", NVar);
                        case "@@datefirst": return ("7", Int);
                    }
                    throw new SqlError(137, $"Must declare the scalar variable \"{gv.Name}\".", 15);
                }
            case ColumnReferenceExpression cr:
                {
                    if (cr.ColumnType != ColumnType.Regular || cr.MultiPartIdentifier == null) return ("*", null);
                    var c = Resolve(cr.MultiPartIdentifier, out var sql);
                    return (sql, c?.Type);
                }
            case ParenthesisExpression pe: { var r = E(pe.Expression); return ("(" + r.sql + ")", r.type); }
            case UnaryExpression ue:
                {
                    var r = E(ue.Expression);
                    return ue.UnaryExpressionType switch
                    {
                        UnaryExpressionType.Negative => ("-" + r.sql, r.type),
                        UnaryExpressionType.BitwiseNot => ("~" + r.sql, r.type),
                        _ => (r.sql, r.type)
                    };
                }
            case BinaryExpression be: return Binary(be);
            case ScalarSubquery sq:
                {
                    string sql = Query(sq.QueryExpression, out var cols);
                    return ("(" + sql + ")", cols.Count > 0 ? cols[0].Type : null);
                }
            case SearchedCaseExpression sc:
                {
                    SqlType t = null;
                    var parts = sc.WhenClauses.Select(w => { var th = E(w.ThenExpression); t ??= th.type; return " WHEN " + B(w.WhenExpression) + " THEN " + th.sql; }).ToList();
                    string el = "";
                    if (sc.ElseExpression != null) { var r = E(sc.ElseExpression); t ??= r.type; el = " ELSE " + r.sql; }
                    return ("(CASE" + string.Concat(parts) + el + " END)", t);
                }
            case SimpleCaseExpression sc:
                {
                    SqlType t = null;
                    var input = E(sc.InputExpression);
                    var parts = sc.WhenClauses.Select(w => { var th = E(w.ThenExpression); t ??= th.type; return " WHEN " + Align(input, E(w.WhenExpression), sc.InputExpression, w.WhenExpression).Item2 + " THEN " + th.sql; }).ToList();
                    string el = "";
                    if (sc.ElseExpression != null) { var r = E(sc.ElseExpression); t ??= r.type; el = " ELSE " + r.sql; }
                    return ("(CASE " + input.sql + string.Concat(parts) + el + " END)", t);
                }
            case CoalesceExpression ce:
                {
                    var rs = ce.Expressions.Select(E).ToList();
                    return ("coalesce(" + string.Join(", ", rs.Select(r => r.sql)) + ")", rs.Select(r => r.type).FirstOrDefault(t => t != null));
                }
            case NullIfExpression ni:
                {
                    var a = E(ni.FirstExpression); var b = E(ni.SecondExpression);
                    var (x, y) = Align(a, b, ni.FirstExpression, ni.SecondExpression);
                    return ("nullif(" + x + ", " + y + ")", a.type);
                }
            case IIfCall iif:
                {
                    var a = E(iif.ThenExpression); var b = E(iif.ElseExpression);
                    return ("(CASE WHEN " + B(iif.Predicate) + " THEN " + a.sql + " ELSE " + b.sql + " END)", a.type ?? b.type);
                }
            case CastCall cc: return Convert(DataType(cc.DataType), cc.Parameter, null);
            case ConvertCall cv: return Convert(DataType(cv.DataType), cv.Parameter, cv.Style);
            case TryCastCall tc: return Convert(DataType(tc.DataType), tc.Parameter, null);
            case TryConvertCall tcv: return Convert(DataType(tcv.DataType), tcv.Parameter, tcv.Style);
            case ParameterlessCall pc:
                // CURRENT_USER, SESSION_USER, SYSTEM_USER and USER all give the fixed text 'dbo'
                // here, instead of the caller's actual user or login name as in SQL Server.
                return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? ("getdate()", Dt) : ("'dbo'", NVar);
            case LeftFunctionCall lf: { var a = lf.Parameters.Select(E).ToList(); return ("tsql_left(" + a[0].sql + ", " + a[1].sql + ")", StrOf(a[0].type)); }
            case RightFunctionCall rf: { var a = rf.Parameters.Select(E).ToList(); return ("tsql_right(" + a[0].sql + ", " + a[1].sql + ")", StrOf(a[0].type)); }
            case FunctionCall fc: return Func(fc);
        }
        throw Unsupported(e);
    }

    static SqlType StrOf(SqlType t) => t != null && t.IsString ? t : NVar;

    (string, SqlType) Convert(SqlType target, ScalarExpression p, ScalarExpression style)
    {
        var a = E(p);
        string st = style != null ? E(style).sql : "0";
        // A cast of text to a string type of length 30 without a style is passed through
        // unchanged. SQL Server would cut longer text to 30 characters for a plain varchar or
        // nvarchar without a length.
        if (target.Kind == TypeKind.String && target.Len == 30 && style == null && a.type?.Kind == TypeKind.String) return (a.sql, target);
        return ($"tsql_convert({Lit(target.ToString())}, {a.sql}, {st}, {Lit(a.type?.ToString())})", target);
    }

    (string, SqlType) Binary(BinaryExpression be)
    {
        var a = E(be.FirstExpression); var b = E(be.SecondExpression);
        SqlType ta = a.type, tb = b.type;
        SqlType num = ta == null ? tb : tb == null ? ta : Wider(ta, tb);
        switch (be.BinaryExpressionType)
        {
            case BinaryExpressionType.Add:
                if (ta?.IsString == true && tb?.IsString == true) return ("(" + a.sql + " || " + b.sql + ")", new SqlType(ta.Name.StartsWith("n") || tb.Name.StartsWith("n") ? "nvarchar" : "varchar") { Len = ta.Len < 0 || tb.Len < 0 ? -1 : ta.Len + tb.Len });
                if (ta != null && tb != null && ta.IsNumeric && tb.IsNumeric) return ("(" + a.sql + " + " + b.sql + ")", num);
                if (ta?.Kind == TypeKind.Date && tb != null && tb.IsNumeric) return ("dateadd('dd', " + b.sql + ", " + a.sql + ")", ta);
                return ("tsql_add(" + a.sql + ", " + b.sql + ")", ta?.IsString == true || tb?.IsString == true ? (ta?.IsString == true && tb?.IsString == true ? NVar : (ta?.IsString == true ? tb : ta)) : num);
            case BinaryExpressionType.Subtract:
                if (ta?.Kind == TypeKind.Date && tb != null && tb.IsNumeric) return ("dateadd('dd', -(" + b.sql + "), " + a.sql + ")", ta);
                if (ta?.Kind == TypeKind.Date && tb?.Kind == TypeKind.Date) return ("datediff('dd', " + b.sql + ", " + a.sql + ")", Int);
                return ("(" + a.sql + " - " + b.sql + ")", num);
            case BinaryExpressionType.Multiply: return ("(" + a.sql + " * " + b.sql + ")", num);
            case BinaryExpressionType.Divide:
                if (ta != null && tb != null && (ta.Kind == TypeKind.Decimal || tb.Kind == TypeKind.Decimal) && ta.Kind != TypeKind.Float && tb.Kind != TypeKind.Float)
                    return ("(CAST(" + a.sql + " AS REAL) / " + b.sql + ")", new SqlType("decimal") { Prec = 38, Scale = 6 });
                return ("(" + a.sql + " / " + b.sql + ")", num);
            case BinaryExpressionType.Modulo: return ("(" + a.sql + " % " + b.sql + ")", num);
            case BinaryExpressionType.BitwiseAnd: return ("(" + a.sql + " & " + b.sql + ")", num);
            case BinaryExpressionType.BitwiseOr: return ("(" + a.sql + " | " + b.sql + ")", num);
            default: return ("((" + a.sql + " | " + b.sql + ") - (" + a.sql + " & " + b.sql + "))", num);
        }
    }

    static int Rank(SqlType t) => t.Kind switch { TypeKind.Float => 5, TypeKind.Decimal => 4, TypeKind.Int => t.Name == "bigint" ? 3 : 2, TypeKind.Bit => 1, _ => 0 };
    static SqlType Wider(SqlType a, SqlType b)
    {
        if (!a.IsNumeric) return b.IsNumeric ? b : a;
        if (!b.IsNumeric) return a;
        if (a.Kind == TypeKind.Decimal && b.Kind == TypeKind.Decimal) return new SqlType("decimal") { Prec = 38, Scale = Math.Max(a.Scale, b.Scale) };
        var w = Rank(a) >= Rank(b) ? a : b;
        return w.Kind == TypeKind.Bit ? Int : w;
    }

    static readonly Dictionary<string, (string name, string type)> Same = new(StringComparer.OrdinalIgnoreCase)
    {
        ["len"] = ("len", "int"), ["datalength"] = ("datalength", "int"), ["charindex"] = ("charindex", "int"), ["patindex"] = ("patindex", "int"),
        ["substring"] = ("substring", "s"), ["stuff"] = ("stuff", "nvarchar"), ["replicate"] = ("replicate", "nvarchar"), ["space"] = ("space", "nvarchar"),
        ["reverse"] = ("reverse", "s"), ["upper"] = ("upper", "s"), ["lower"] = ("lower", "s"), ["ltrim"] = ("ltrim", "s"), ["rtrim"] = ("rtrim", "s"),
        ["trim"] = ("trim", "s"), ["ascii"] = ("ascii", "int"), ["char"] = ("char", "varchar"), ["nchar"] = ("char", "nvarchar"), ["unicode"] = ("unicode", "int"),
        ["replace"] = ("tsql_replace", "s"), ["round"] = ("tsql_round", "a"), ["ceiling"] = ("ceiling", "a"), ["floor"] = ("floor", "a"), ["abs"] = ("abs", "a"),
        ["power"] = ("power", "float"), ["sqrt"] = ("sqrt", "float"), ["sign"] = ("sign", "int"), ["str"] = ("str", "varchar"),
        ["getdate"] = ("getdate", "datetime"), ["getutcdate"] = ("getutcdate", "datetime"), ["sysdatetime"] = ("sysdatetime", "datetime"),
        ["year"] = ("year", "int"), ["month"] = ("month", "int"), ["day"] = ("day", "int"), ["eomonth"] = ("eomonth", "date"),
        ["isdate"] = ("isdate", "int"), ["isnumeric"] = ("isnumeric", "int"), ["newid"] = ("newid", "uniqueidentifier"),
        ["concat"] = ("tsql_concat", "nvarchar"), ["format"] = ("format", "nvarchar"), ["coalesce"] = ("coalesce", "a"), ["nullif"] = ("nullif", "a"),
        ["isnull"] = ("ifnull", "a"), ["min"] = ("min", "a"), ["max"] = ("max", "a"), ["count"] = ("count", "int"), ["count_big"] = ("count", "bigint"),
        ["row_number"] = ("row_number", "bigint"), ["rank"] = ("rank", "bigint"), ["dense_rank"] = ("dense_rank", "bigint"), ["ntile"] = ("ntile", "bigint"),
        ["lag"] = ("lag", "a"), ["lead"] = ("lead", "a"), ["string_agg"] = ("group_concat", "nvarchar"), ["quotename"] = ("quotename", "nvarchar"),
    };

    (string, SqlType) Func(FunctionCall fc)
    {
        string name = fc.FunctionName.Value.ToLowerInvariant();
        var ps = fc.Parameters;
        string Over() => fc.OverClause == null ? "" : " OVER (" +
            (fc.OverClause.Partitions.Count > 0 ? "PARTITION BY " + string.Join(", ", fc.OverClause.Partitions.Select(p => E(p).sql)) + " " : "") +
            (fc.OverClause.OrderByClause != null ? "ORDER BY " + string.Join(", ", fc.OverClause.OrderByClause.OrderByElements.Select(o => E(o.Expression).sql + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))) : "") + ")";
        string PartArg(ScalarExpression p) => p is ColumnReferenceExpression c ? Lit(c.MultiPartIdentifier.Identifiers[^1].Value) : p is IdentifierLiteral il ? Lit(il.Value) : E(p).sql;
        bool udf = fc.CallTarget != null;
        if (!udf)
        {
            switch (name)
            {
                case "dateadd": { var d = E(ps[2]); return ($"dateadd({PartArg(ps[0])}, {E(ps[1]).sql}, {d.sql})", d.type?.Kind == TypeKind.Date ? d.type : Dt); }
                case "datediff": return ($"datediff({PartArg(ps[0])}, {E(ps[1]).sql}, {E(ps[2]).sql})", Int);
                case "datepart": return ($"datepart({PartArg(ps[0])}, {E(ps[1]).sql})", Int);
                case "datename": return ($"datename({PartArg(ps[0])}, {E(ps[1]).sql})", NVar);
                case "scope_identity": Params.Add("@__identity"); return ("@__identity", new SqlType("numeric") { Prec = 38 });
                case "ident_current": return ($"(SELECT last FROM _identity WHERE tbl = {E(ps[0]).sql} COLLATE NOCASE)", new SqlType("numeric") { Prec = 38 });
                case "error_message": Params.Add("@__errmsg"); return ("@__errmsg", NVar);
                case "error_number": Params.Add("@__errnum"); return ("@__errnum", Int);
                // ERROR_SEVERITY, ERROR_STATE and ERROR_LINE give constants, and ERROR_PROCEDURE
                // gives NULL, whatever error was caught. SQL Server reports the actual values of
                // the caught error.
                case "error_severity": return ("16", Int);
                case "error_state": return ("1", Int);
                case "error_line": return ("1", Int);
                case "error_procedure": return ("NULL", NVar);
                case "object_id": return ($"(SELECT o.object_id FROM sys_objects o WHERE o.object_id = tsql_objid({E(ps[0]).sql}))", Int);
                case "object_name": return ($"(SELECT o.name FROM sys_objects o WHERE o.object_id = {E(ps[0]).sql})", NVar);
                case "col_length": return ($"(SELECT c.max_length FROM sys_columns c WHERE c.object_id = tsql_objid({E(ps[0]).sql}) AND c.name = {E(ps[1]).sql})", Int);
                case "db_name": return (Lit(s.Database), NVar);
                // User and login names are always 'dbo', and the host name is always 'localhost'
                // in this stub, regardless of the connection, unlike SQL Server.
                case "user_name": case "suser_sname": case "suser_name": return ("'dbo'", NVar);
                case "host_name": return ("'localhost'", NVar);
                case "avg":
                    {
                        var a = E(ps[0]);
                        string d = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                        if (a.type?.Kind is TypeKind.Int or TypeKind.Bit) return ($"CAST(avg({d}{a.sql}){Over()} AS INTEGER)", a.type);
                        return ($"avg({d}{a.sql}){Over()}", a.type?.Kind == TypeKind.Decimal ? new SqlType("decimal") { Prec = 38, Scale = Math.Max(6, a.type.Scale) } : Flt);
                    }
                case "sum":
                    {
                        var a = E(ps[0]);
                        string d = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                        var t = a.type == null ? null : a.type.Kind is TypeKind.Int or TypeKind.Bit ? (a.type.Name == "bigint" ? BigInt : Int) : a.type.Kind == TypeKind.Decimal ? new SqlType("decimal") { Prec = 38, Scale = a.type.Scale } : a.type;
                        return ($"sum({d}{a.sql}){Over()}", t);
                    }
            }
            if (Same.TryGetValue(name, out var m))
            {
                var args = ps.Select(p => p is ColumnReferenceExpression c && c.ColumnType == ColumnType.Wildcard ? ("*", (SqlType)null) : E(p)).ToList();
                string d = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                if (name == "isnull" && args.Count == 2) { var al = Align(args[0], args[1], ps[0], ps[1]); args[1] = (al.Item2, args[1].Item2); }
                SqlType t = m.type switch
                {
                    "a" => args.Select(x => x.Item2).FirstOrDefault(x => x != null),
                    "s" => StrOf(args.Count > 0 ? args[0].Item2 : null),
                    _ => SqlType.Parse(m.type)
                };
                if (t?.Kind == TypeKind.String && t.Len == 30 && m.type != "s") t = NVar;
                return ($"{m.name}({d}{string.Join(", ", args.Select(x => x.Item1))}){Over()}", t);
            }
        }
        var fdef = s.ScalarFunction(fc.FunctionName.Value);
        if (fdef != null)
            return ($"udf_{fc.FunctionName.Value.ToLowerInvariant()}({string.Join(", ", ps.Select(p => E(p).sql))})", fdef);
        throw new SqlError(195, $"'{fc.FunctionName.Value}' is not a recognized built-in function name.", 15);
    }
}
