// T-SQL to SQLite translation for the SQL Server stand-in: a tokenizer, a statement splitter that
// understands IF/ELSE and BEGIN..END, and a rewriter for the T-SQL forms the program and EF Core send.
using System.Text;

namespace SqlServerStub;

enum TK { Word, Quoted, Str, Num, Var, Op }

sealed record Tok(TK K, string V)
{
    public bool Is(string w) => K == TK.Word && V.Equals(w, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string o) => K == TK.Op && V == o;
    public bool IsName => K is TK.Word or TK.Quoted;
    public string Upper => K == TK.Word ? V.ToUpperInvariant() : "";
    public override string ToString() => K switch
    {
        TK.Quoted => "\"" + V.Replace("\"", "\"\"") + "\"",
        TK.Str => "'" + V.Replace("'", "''") + "'",
        _ => V,
    };
    public static Tok W(string v) => new(TK.Word, v);
    public static Tok O(string v) => new(TK.Op, v);
}

abstract record Node;
sealed record Stmt(List<Tok> T) : Node;
sealed record Block(List<Node> Items) : Node;
sealed record IfNode(List<Tok> Cond, Node Then, Node Else) : Node;

/// <summary>A table function or procedure of a database, stored as SQLite SQL in its sqlstub_routines table.</summary>
sealed record Routine(string Name, string Kind, string[] Params, string Body);

static class TSql
{
    static readonly HashSet<string> StmtStart = ["SELECT", "INSERT", "UPDATE", "DELETE", "MERGE", "CREATE", "ALTER", "DROP", "EXEC",
        "EXECUTE", "BEGIN", "SET", "DECLARE", "IF", "PRINT", "RETURN", "COMMIT", "ROLLBACK", "SAVE", "USE", "TRUNCATE", "THROW", "RAISERROR"];
    static readonly HashSet<string> SelectEnd = ["FROM", "WHERE", "GROUP", "ORDER", "UNION", "EXCEPT", "INTERSECT", "INTO", "HAVING", "OPTION", "FOR"];
    public static readonly HashSet<string> TableHints = ["NOLOCK", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "PAGLOCK",
        "READCOMMITTED", "READUNCOMMITTED", "REPEATABLEREAD", "SERIALIZABLE", "SNAPSHOT", "NOWAIT", "XLOCK", "INDEX", "FORCESEEK", "NOEXPAND"];

    public static List<Tok> Tokenize(string s)
    {
        var t = new List<Tok>();
        int i = 0;
        char At(int k) => k < s.Length ? s[k] : '\0';
        while (i < s.Length)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && At(i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && At(i + 1) == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? s.Length : e + 2; continue; }
            if ((c == 'N' || c == 'n') && At(i + 1) == '\'') { i++; c = '\''; }
            // Double-quoted text is always an identifier here, as with QUOTED_IDENTIFIER ON. SQL
            // Server reads it as a string when that option is OFF.
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c;
                var sb = new StringBuilder();
                for (i++; i < s.Length; i++)
                {
                    if (s[i] == close) { if (At(i + 1) == close) { sb.Append(close); i++; continue; } break; }
                    sb.Append(s[i]);
                }
                i++;
                t.Add(new Tok(c == '\'' ? TK.Str : TK.Quoted, sb.ToString()));
                continue;
            }
            int j = i + 1;
            if (c == '@')
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@' or '#' or '$')) j++;
                t.Add(new Tok(TK.Var, s[i..j]));
            }
            else if (c == '0' && (At(i + 1) == 'x' || At(i + 1) == 'X'))
            {
                for (j = i + 2; j < s.Length && Uri.IsHexDigit(s[j]); j++) { }
                var hex = s[(i + 2)..j];
                t.Add(new Tok(TK.Num, "X'" + (hex.Length % 2 == 1 ? "0" + hex : hex) + "'"));
            }
            else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(i + 1))))
            {
                while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                if (j < s.Length && (s[j] is 'e' or 'E') && (char.IsDigit(At(j + 1)) || (At(j + 1) is '+' or '-' && char.IsDigit(At(j + 2))))) for (j += 2; j < s.Length && char.IsDigit(s[j]); j++) { }
                t.Add(new Tok(TK.Num, s[i..j]));
            }
            else if (char.IsLetter(c) || c is '_' or '#')
            {
                while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '#' or '$' or '@')) j++;
                t.Add(new Tok(TK.Word, s[i..j]));
            }
            else
            {
                var two = s.Substring(i, Math.Min(2, s.Length - i));
                if (two is "<>" or "!=" or "<=" or ">=" or "||" or "!<" or "!>") j = i + 2;
                t.Add(new Tok(TK.Op, s[i..j]));
            }
            i = j;
        }
        return t;
    }

    public static string Join(IEnumerable<Tok> toks)
    {
        var sb = new StringBuilder();
        Tok prev = null;
        foreach (var t in toks)
        {
            bool tight = prev == null || prev.IsOp("(") || prev.IsOp(".") || t.IsOp(",") || t.IsOp(")") || t.IsOp(".") || (t.IsOp("(") && prev.IsName);
            if (!tight) sb.Append(' ');
            sb.Append(t);
            prev = t;
        }
        return sb.ToString();
    }

    public static int Match(List<Tok> t, int open)
    {
        for (int d = 0, i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")") && --d == 0) return i;
        }
        throw new SqlError(102, "Incorrect syntax: unbalanced parentheses.");
    }

    /// <summary>Splits t[from..to) at commas on the top level.</summary>
    public static List<List<Tok>> SplitCommas(List<Tok> t, int from, int to)
    {
        var parts = new List<List<Tok>>();
        int start = from, d = 0;
        for (int i = from; i < to; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) d--;
            else if (d == 0 && t[i].IsOp(",")) { parts.Add(t.GetRange(start, i - start)); start = i + 1; }
        }
        if (to > start) parts.Add(t.GetRange(start, to - start));
        return parts;
    }

    public static int IndexOfWord(List<Tok> t, int from, params string[] words)
    {
        for (int i = from, d = 0; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) d--;
            else if (d == 0 && words.Contains(t[i].Upper)) return i;
        }
        return -1;
    }

    // ---------------------------------------------------------------- statements

    public static List<Node> Parse(List<Tok> t)
    {
        int i = 0;
        return ParseList(t, ref i, false);
    }

    static List<Node> ParseList(List<Tok> t, ref int i, bool untilEnd)
    {
        var list = new List<Node>();
        while (i < t.Count)
        {
            if (t[i].IsOp(";")) { i++; continue; }
            if (untilEnd && t[i].Is("END")) { i++; return list; }
            list.Add(ParseOne(t, ref i));
        }
        return list;
    }

    static Node ParseOne(List<Tok> t, ref int i)
    {
        if (t[i].Is("IF"))
        {
            int start = ++i;
            for (int d = 0; i < t.Count && !(d == 0 && i > start && StmtStart.Contains(t[i].Upper)); i++)
                d += t[i].IsOp("(") ? 1 : t[i].IsOp(")") ? -1 : 0;
            var cond = t.GetRange(start, i - start);
            var then = ParseOne(t, ref i);
            int j = i;
            while (j < t.Count && t[j].IsOp(";")) j++;
            Node els = null;
            if (j < t.Count && t[j].Is("ELSE")) { i = j + 1; els = ParseOne(t, ref i); }
            return new IfNode(cond, then, els);
        }
        if (t[i].Is("BEGIN") && !(i + 1 < t.Count && (t[i + 1].Is("TRAN") || t[i + 1].Is("TRANSACTION") || t[i + 1].Is("DISTRIBUTED"))))
        {
            i++;
            return new Block(ParseList(t, ref i, true));
        }
        int s = i, depth = 0, cases = 0;
        for (; i < t.Count; i++)
        {
            var k = t[i];
            if (k.IsOp("(")) depth++;
            else if (k.IsOp(")")) depth--;
            else if (k.Is("CASE")) cases++;
            else if (k.Is("END")) { if (cases > 0) cases--; else if (depth == 0) break; }
            else if (depth == 0 && (k.IsOp(";") || (k.Is("ELSE") && cases == 0))) break;
        }
        if (i == s) i++; // a stray ELSE or END: skip it
        return new Stmt(t.GetRange(s, i - s));
    }

    // ---------------------------------------------------------------- result typing

    /// <summary>The T-SQL type of each item of a SELECT list written as CAST/CONVERT (or CASE .. THEN CAST ..), else null.</summary>
    public static string[] SelectHints(List<Tok> t)
    {
        if (t.Count == 0 || !t[0].Is("SELECT")) return null;
        int i = 1;
        if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
        if (i < t.Count && t[i].Is("TOP")) i = (i + 1 < t.Count && t[i + 1].IsOp("(")) ? Match(t, i + 1) + 1 : i + 2;
        int end = IndexOfWord(t, i, [.. SelectEnd]);
        var items = SplitCommas(t, i, end < 0 ? t.Count : end);
        if (items.Any(x => x.Count == 0 || x[^1].IsOp("*"))) return null;
        return items.Select(ItemHint).ToArray();
    }

    static string ItemHint(List<Tok> x)
    {
        int k = 0;
        if (x[0].Is("CASE")) k = x.FindIndex(y => y.Is("THEN")) + 1;
        if (k <= 0 && !x[0].Is("CAST") && !x[0].Is("CONVERT")) return null;
        return k < x.Count - 1 && x[k + 1].IsOp("(") ? CastType(x, k) : null;
    }

    /// <summary>The type written in CAST(e AS type) or CONVERT(type, e) starting at t[i].</summary>
    static string CastType(List<Tok> t, int i)
    {
        int m = Match(t, i + 1);
        if (t[i].Is("CONVERT")) return Join(SplitCommas(t, i + 2, m)[0]);
        if (!t[i].Is("CAST")) return null;
        int a = LastAs(t, i + 2, m);
        return a < 0 ? null : Join(t.GetRange(a + 1, m - a - 1));
    }

    static int LastAs(List<Tok> t, int from, int to)
    {
        int found = -1;
        for (int i = from, d = 0; i < to; i++)
        {
            if (t[i].IsOp("(")) d++;
            else if (t[i].IsOp(")")) d--;
            else if (d == 0 && t[i].Is("AS")) found = i;
        }
        return found;
    }

    // ---------------------------------------------------------------- DDL and MERGE

    /// <summary>CREATE TABLE: IDENTITY becomes INTEGER PRIMARY KEY AUTOINCREMENT, (max) becomes (-1), text columns compare case-insensitively.</summary>
    public static List<Tok> CreateTable(List<Tok> t)
    {
        int p = t.FindIndex(x => x.IsOp("("));
        int m = Match(t, p);
        var items = SplitCommas(t, p + 1, m);
        // Only the first IDENTITY column counts, and it always becomes an autoincrementing INTEGER
        // key. The seed and step written in IDENTITY(seed, step), which SQL Server honours, are
        // dropped with the rest of that column's definition.
        var identity = items.FirstOrDefault(x => x.Any(y => y.Is("IDENTITY")))?[0].V;
        var o = t.GetRange(0, p + 1);
        bool first = true;
        foreach (var item in items)
        {
            List<Tok> n;
            if (item[0].Is("CONSTRAINT") || item[0].Is("PRIMARY") || item[0].Is("FOREIGN") || item[0].Is("UNIQUE") || item[0].Is("CHECK"))
            {
                var pk = item.FindIndex(x => x.Is("PRIMARY"));
                if (pk >= 0 && identity != null)
                {
                    var open = item.FindIndex(pk, x => x.IsOp("("));
                    var cols = SplitCommas(item, open + 1, Match(item, open));
                    if (cols.Count == 1 && cols[0][0].V.Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
                }
                n = item.Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).ToList();
            }
            else if (item[0].V == identity)
                n = [item[0], Tok.W("INTEGER"), Tok.W("PRIMARY"), Tok.W("KEY"), Tok.W("AUTOINCREMENT"), Tok.W("NOT"), Tok.W("NULL")];
            else
            {
                n = [item[0], item[1]];
                int k = 2;
                if (k < item.Count && item[k].IsOp("("))
                {
                    int e = Match(item, k);
                    n.AddRange(item.GetRange(k, e - k + 1).Select(x => x.Is("max") ? new Tok(TK.Num, "-1") : x));
                    k = e + 1;
                }
                var type = item[1].Upper;
                // SQLite's NOCASE folds only the ASCII letters A to Z, whereas SQL Server's
                // case-insensitive collations also match other letters, so 'É' and 'é' compare as
                // different here.
                if (type.Contains("CHAR") || type.Contains("TEXT") || type == "UNIQUEIDENTIFIER" || type == "SYSNAME") n.AddRange([Tok.W("COLLATE"), Tok.W("NOCASE")]);
                for (; k < item.Count; k++)
                {
                    if (item[k].Is("DEFAULT") && k + 2 < item.Count && item[k + 1].K == TK.Word && item[k + 2].IsOp("("))
                    {
                        int e = Match(item, k + 2);
                        n.Add(item[k]); n.Add(Tok.O("(")); n.AddRange(item.GetRange(k + 1, e - k)); n.Add(Tok.O(")"));
                        k = e;
                    }
                    else if (!item[k].Is("ROWGUIDCOL") && !item[k].Is("SPARSE") && !item[k].Is("CLUSTERED") && !item[k].Is("NONCLUSTERED")) n.Add(item[k]);
                }
            }
            if (!first) o.Add(Tok.O(","));
            o.AddRange(n);
            first = false;
        }
        o.Add(Tok.O(")"));
        return o;
    }

    /// <summary>CREATE INDEX / DROP INDEX without the SQL Server-only options.</summary>
    public static List<Tok> Index(List<Tok> t)
    {
        var o = new List<Tok>();
        bool create = t[0].Is("CREATE");
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED")) continue;
            if ((k.Is("INCLUDE") || k.Is("WITH")) && i + 1 < t.Count && t[i + 1].IsOp("(")) { i = Match(t, i + 1); continue; }
            if (k.Is("ON") && (!create || o.Any(x => x.IsOp(")")))) break; // DROP INDEX x ON t / ON [PRIMARY]
            o.Add(k);
        }
        return o;
    }

    /// <summary>
    /// EF Core's batched insert (MERGE t USING (VALUES (..),(..)) AS i (cols) ON 1=0 WHEN NOT MATCHED THEN
    /// INSERT (..) VALUES (i.x, ..) OUTPUT INSERTED.x, i._Position) as one INSERT .. OUTPUT per source row.
    /// </summary>
    public static List<List<Tok>> MergeToInserts(List<Tok> t)
    {
        int i = t[1].Is("INTO") ? 2 : 1;
        var target = t[i++];
        if (!t[i].Is("USING") || !t[i + 1].IsOp("(") || !t[i + 2].Is("VALUES")) throw new SqlError(102, "Only MERGE .. USING (VALUES ..) is supported by the stand-in.");
        int m = Match(t, i + 1);
        var rows = SplitCommas(t, i + 3, m).Select(r => SplitCommas(r, 1, r.Count - 1)).ToList();
        i = m + 1;
        if (t[i].Is("AS")) i++;
        var alias = t[i++].V;
        var cols = SplitCommas(t, i + 1, Match(t, i)).Select(c => c[0].V).ToList();
        int ins = IndexOfWord(t, i, "INSERT");
        int colsEnd = Match(t, ins + 1);
        int valOpen = colsEnd + 2;
        int valEnd = Match(t, valOpen);
        int output = IndexOfWord(t, valEnd + 1, "OUTPUT");
        var result = new List<List<Tok>>();
        foreach (var row in rows)
        {
            List<Tok> Subst(List<Tok> src, bool alias2)
            {
                var o = new List<Tok>();
                for (int k = 0; k < src.Count; k++)
                {
                    if (src[k].IsName && src[k].V.Equals(alias, StringComparison.OrdinalIgnoreCase) && k + 2 < src.Count && src[k + 1].IsOp("."))
                    {
                        var name = src[k + 2].V;
                        var idx = cols.FindIndex(c => c.Equals(name, StringComparison.OrdinalIgnoreCase));
                        o.Add(Tok.O("(")); o.AddRange(row[idx]); o.Add(Tok.O(")"));
                        if (alias2 && (k + 3 == src.Count || src[k + 3].IsOp(","))) { o.Add(Tok.W("AS")); o.Add(new Tok(TK.Quoted, name)); }
                        k += 2;
                    }
                    else o.Add(src[k]);
                }
                return o;
            }
            var stmt = new List<Tok> { Tok.W("INSERT"), Tok.W("INTO"), target };
            stmt.AddRange(t.GetRange(ins + 1, colsEnd - ins));
            stmt.Add(Tok.W("VALUES"));
            stmt.AddRange(Subst(t.GetRange(valOpen, valEnd - valOpen + 1), false));
            if (output >= 0) stmt.AddRange(Subst(t.GetRange(output, t.Count - output), true));
            result.Add(stmt);
        }
        return result;
    }
}

/// <summary>Rewrites one T-SQL statement into SQLite SQL.</summary>
sealed class Rewriter(Func<string, Routine> routines, long rowCount, int tranCount)
{
    /// <summary>
    /// These SQLite functions differ from the T-SQL ones they replace. length counts trailing
    /// spaces, which LEN ignores, and counts characters where DATALENGTH gives bytes.
    /// last_insert_rowid reports the connection's last insert into any table, where SCOPE_IDENTITY
    /// is limited to the current scope and gives NULL when no identity value was made there.
    /// </summary>
    static readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase)
    {
        ["ISNULL"] = "ifnull", ["LEN"] = "length", ["DATALENGTH"] = "length", ["SUBSTRING"] = "substr", ["SCOPE_IDENTITY"] = "last_insert_rowid",
    };

    /// <summary>Name-level rewrites: dbo./sys./INFORMATION_SCHEMA. prefixes, hints, COLLATE, @@ variables, OBJECT_ID, table functions.</summary>
    public List<Tok> PrePass(List<Tok> t)
    {
        var o = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            bool dotNext = i + 2 < t.Count && t[i + 1].IsOp(".");
            if (k.IsName && dotNext && k.V.Equals("dbo", StringComparison.OrdinalIgnoreCase)) { i++; continue; }
            if (k.IsName && dotNext && (k.V.Equals("sys", StringComparison.OrdinalIgnoreCase) || k.V.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
            {
                o.Add(Tok.W(k.V.ToLowerInvariant() == "sys" ? "sys_" + t[i + 2].V : "INFORMATION_SCHEMA_" + t[i + 2].V.ToUpperInvariant()));
                i += 2;
                continue;
            }
            // COLLATE and the collation name after it are dropped, so an explicit collation in a
            // query has no effect; comparisons use the SQLite column's own collation.
            if (k.Is("COLLATE")) { i++; continue; }
            // Table hints are removed, so NOLOCK, UPDLOCK and the like neither take nor skip locks
            // as SQL Server would.
            if (k.Is("WITH") && i + 2 < t.Count && t[i + 1].IsOp("(") && TableHintsContains(t[i + 2])) { i = TSql.Match(t, i + 1); continue; }
            if (k.K == TK.Var)
            {
                switch (k.V.ToUpperInvariant())
                {
                    case "@@ROWCOUNT": o.Add(new Tok(TK.Num, rowCount.ToString())); break;
                    case "@@TRANCOUNT": o.Add(new Tok(TK.Num, tranCount.ToString())); break;
                    case "@@IDENTITY": o.AddRange([Tok.W("last_insert_rowid"), Tok.O("("), Tok.O(")")]); break;
                    // Every session reports 51, unlike SQL Server, which gives each session its
                    // own id.
                    case "@@SPID": o.Add(new Tok(TK.Num, "51")); break;
                    case "@@VERSION": o.Add(new Tok(TK.Str, "Microsoft SQL Server stand-in (SQLite)")); break;
                    case "@@SERVERNAME": o.Add(new Tok(TK.Str, "SqlServerStub")); break;
                    default: o.Add(new Tok(TK.Var, k.V.ToLowerInvariant())); break;
                }
                continue;
            }
            if (k.K == TK.Word && i + 1 < t.Count && t[i + 1].IsOp("("))
            {
                int m = TSql.Match(t, i + 1);
                var args = TSql.SplitCommas(t, i + 2, m);
                // OBJECT_ID gives the rowid of the table's or view's row in sqlite_master, not a
                // SQL Server object id. It drops any schema or database part of the name, finds no
                // procedures or other objects, and is rewritten only when its first argument is a
                // single string literal.
                if (k.Is("OBJECT_ID") && args.Count > 0 && args[0].Count == 1 && args[0][0].K == TK.Str)
                {
                    var name = args[0][0].V.Split('.')[^1].Trim('[', ']', '"');
                    o.AddRange(TSql.Tokenize($"(SELECT rowid FROM main.sqlite_master WHERE type IN ('table','view') AND lower(name) = lower('{name.Replace("'", "''")}'))"));
                    i = m;
                    continue;
                }
                if (routines(k.V) is { Kind: "function" } fn)
                {
                    var body = TSql.Tokenize(fn.Body);
                    var inner = PrePass(t.GetRange(i + 2, m - i - 2));
                    var innerArgs = TSql.SplitCommas(inner, 0, inner.Count);
                    o.Add(Tok.O("("));
                    foreach (var b in body)
                    {
                        int a = Array.FindIndex(fn.Params, p => p.Equals(b.V, StringComparison.OrdinalIgnoreCase));
                        if (b.K == TK.Var && a >= 0) { o.Add(Tok.O("(")); o.AddRange(innerArgs[a]); o.Add(Tok.O(")")); }
                        else o.Add(b);
                    }
                    o.Add(Tok.O(")"));
                    i = m;
                    continue;
                }
            }
            o.Add(k);
        }
        return o;
    }

    static bool TableHintsContains(Tok t) => TSql.TableHints.Contains(t.Upper);

    /// <summary>Full rewrite of a pre-passed statement: OUTPUT becomes RETURNING, then expression-level rewrites.</summary>
    public List<Tok> Rewrite(List<Tok> t)
    {
        t = AliasFrom(t);
        List<Tok> returning = null;
        if (t.Count > 0 && (t[0].Is("INSERT") || t[0].Is("UPDATE") || t[0].Is("DELETE")))
        {
            int o = -1, e = t.Count;
            for (int i = 0, d = 0; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) d++;
                else if (t[i].IsOp(")")) d--;
                else if (d == 0 && o < 0 && t[i].Is("OUTPUT")) o = i;
                else if (d == 0 && o >= 0 && (t[i].Is("VALUES") || t[i].Is("SELECT") || t[i].Is("DEFAULT") || t[i].Is("WHERE") || t[i].Is("FROM"))) { e = i; break; }
                else if (d == 0 && o >= 0 && t[i].Is("INTO")) throw new SqlError(102, "OUTPUT .. INTO is not supported by the stand-in.");
            }
            if (o >= 0)
            {
                returning = [Tok.W("RETURNING")];
                for (int i = o + 1; i < e; i++)
                {
                    // Dropping the INSERTED. and DELETED. prefixes means that in an UPDATE,
                    // DELETED.x returns the new value, since SQLite's RETURNING shows the row
                    // after the change, where SQL Server gives the old one.
                    if ((t[i].Is("INSERTED") || t[i].Is("DELETED")) && i + 1 < e && t[i + 1].IsOp(".")) { i++; continue; }
                    returning.Add(t[i]);
                }
                t = [.. t.GetRange(0, o), .. t.GetRange(e, t.Count - e)];
            }
        }
        var r = Seq(t, 0, t.Count);
        if (returning != null) r.AddRange(Seq(returning, 0, returning.Count));
        return r;
    }

    /// <summary>UPDATE a SET a.x = .. FROM T AS a WHERE .. (EF's ExecuteUpdate) and DELETE FROM a FROM T AS a: one table only.</summary>
    static List<Tok> AliasFrom(List<Tok> t)
    {
        bool upd = t.Count > 4 && t[0].Is("UPDATE") && t[2].Is("SET"), del = t.Count > 4 && t[0].Is("DELETE") && t[1].Is("FROM") && t[3].Is("FROM");
        if (!upd && !del) return t;
        var alias = upd ? t[1] : t[2];
        int from = upd ? TSql.IndexOfWord(t, 3, "FROM") : 3, where = from < 0 ? -1 : TSql.IndexOfWord(t, from + 1, "WHERE"), end = where < 0 ? t.Count : where;
        if (from < 0 || end - from - 1 is not (2 or 3) || !t[end - 1].V.Equals(alias.V, StringComparison.OrdinalIgnoreCase)) return t;
        var o = upd ? new List<Tok> { t[0], t[from + 1], Tok.W("AS"), alias, t[2] } : [t[0], t[1], t[from + 1], Tok.W("AS"), alias];
        for (int i = 3; upd && i < from; i++)
        {
            if (t[i].IsName && t[i].V.Equals(alias.V, StringComparison.OrdinalIgnoreCase) && t[i + 1].IsOp(".") && (t[i - 1].Is("SET") || t[i - 1].IsOp(","))) { i++; continue; }
            o.Add(t[i]);
        }
        o.AddRange(t.GetRange(end, t.Count - end));
        return o;
    }

    /// <summary>One parenthesis level: CAST/CONVERT, TOP and OFFSET/FETCH (to LIMIT), renamed functions, string +.</summary>
    List<Tok> Seq(List<Tok> t, int from, int to)
    {
        var o = new List<Tok>();
        List<Tok> limit = null, offset = null;
        Tok Next(int i) => i < to ? t[i] : null;
        for (int i = from; i < to; i++)
        {
            var k = t[i];
            if (k.IsOp("("))
            {
                int m = TSql.Match(t, i);
                o.Add(k); o.AddRange(Seq(t, i + 1, m)); o.Add(t[m]);
                i = m;
                continue;
            }
            if ((k.Is("CAST") || k.Is("CONVERT")) && Next(i + 1)?.IsOp("(") == true)
            {
                int m = TSql.Match(t, i + 1);
                List<Tok> type, expr, style = null;
                if (k.Is("CAST"))
                {
                    int a = -1;
                    for (int j = i + 2, d = 0; j < m; j++) { d += t[j].IsOp("(") ? 1 : t[j].IsOp(")") ? -1 : 0; if (d == 0 && t[j].Is("AS")) a = j; }
                    type = t.GetRange(a + 1, m - a - 1);
                    expr = t.GetRange(i + 2, a - i - 2);
                }
                else
                {
                    var parts = TSql.SplitCommas(t, i + 2, m);
                    (type, expr) = (parts[0], parts[1]);
                    if (parts.Count > 2) style = parts[2];
                }
                o.AddRange([Tok.W("tsql_convert"), Tok.O("("), new Tok(TK.Str, TSql.Join(type)), Tok.O(",")]);
                o.AddRange(Seq(expr, 0, expr.Count));
                if (style != null) { o.Add(Tok.O(",")); o.AddRange(Seq(style, 0, style.Count)); }
                o.Add(Tok.O(")"));
                i = m;
                continue;
            }
            if (k.Is("TOP") && Next(i + 1) != null)
            {
                if (t[i + 1].IsOp("(")) { int m = TSql.Match(t, i + 1); limit = Seq(t, i + 2, m); i = m; }
                else { limit = [t[i + 1]]; i++; }
                if (Next(i + 1)?.Is("PERCENT") == true) throw new SqlError(102, "TOP .. PERCENT is not supported by the stand-in.");
                // WITH TIES is skipped, so ties beyond the limit are left out, where SQL Server
                // would return them.
                if (Next(i + 1)?.Is("WITH") == true && Next(i + 2)?.Is("TIES") == true) i += 2;
                continue;
            }
            if (k.Is("OFFSET") && o.Any(x => x.Is("ORDER")))
            {
                int j = i + 1;
                while (j < to && !t[j].Is("ROWS") && !t[j].Is("ROW")) j++;
                offset = Seq(t, i + 1, j);
                i = j;
                if (Next(i + 1)?.Is("FETCH") == true)
                {
                    j = i + 3;
                    int s = j;
                    while (j < to && !t[j].Is("ROWS") && !t[j].Is("ROW")) j++;
                    limit = Seq(t, s, j);
                    i = j + 1; // ROWS ONLY
                }
                continue;
            }
            if (k.K == TK.Word && Next(i + 1)?.IsOp("(") == true && Renames.TryGetValue(k.V, out var ren)) { o.Add(Tok.W(ren)); continue; }
            // + turns into || only beside a string literal. Between two string columns or
            // variables it stays +, which SQLite treats as numeric addition where SQL Server
            // concatenates.
            if (k.IsOp("+") && ((o.Count > 0 && o[^1].K == TK.Str) || Next(i + 1)?.K == TK.Str)) { o.Add(Tok.O("||")); continue; }
            o.Add(k);
        }
        if (limit != null || offset != null)
        {
            o.Add(Tok.W("LIMIT"));
            o.AddRange(limit ?? [new Tok(TK.Num, "-1")]);
            if (offset != null) { o.Add(Tok.W("OFFSET")); o.AddRange(offset); }
        }
        return o;
    }
}

sealed class SqlError(int number, string message) : Exception(message)
{
    public int Number { get; } = number;
}
