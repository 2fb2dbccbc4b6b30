// Execution side of the SQL Server stand-in: one SQLite file per database name, sessions with
// transactions and variables, T-SQL functions registered in SQLite, and result typing.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

sealed class Result
{
    public List<(string Name, SqlType Type)> Columns;
    public List<object[]> Rows;
    public long Count = -1; // -1: no DONE_COUNT
    public int CurCmd;
    public List<Action<TokenWriter>> Env = [];
}

sealed class RpcParam
{
    public string Name = "";
    public byte Status;
    public SqlType Type;
    public object Value;
    public bool Output => (Status & 1) != 0;
}

/// <summary>The databases: SQLite files in the data folder, created on first use; a seed file &lt;name&gt;.sql fills a new one.</summary>
sealed class Databases(string dataDir, bool verbose)
{
    public string DataDir { get; } = Path.GetFullPath(dataDir);
    public bool Verbose { get; } = verbose;
    static readonly object InitLock = new();
    static readonly ConcurrentDictionary<string, Regex> LikeCache = new();

    public static bool IsMaster(string db) => db.Equals("master", StringComparison.OrdinalIgnoreCase);
    string FileFor(string db)
    {
        if (db.Length == 0 || db.Length > 128 || db.Any(c => !(char.IsLetterOrDigit(c) || c is '_' or '-' or ' ' or '.')) || db.StartsWith('.'))
            throw new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.");
        return Path.Combine(DataDir, db.ToLowerInvariant() + ".db");
    }
    public bool Exists(string db) => IsMaster(db) || File.Exists(FileFor(db));
    public IEnumerable<string> Names() => new[] { "master" }.Concat(Directory.Exists(DataDir)
        ? Directory.GetFiles(DataDir, "*.db").Select(Path.GetFileNameWithoutExtension).Order() : []);

    public void Drop(string db)
    {
        var f = FileFor(db);
        if (!File.Exists(f)) throw new SqlError(3701, $"Cannot drop the database '{db}', because it does not exist or you do not have permission.");
        foreach (var x in new[] { f, f + "-wal", f + "-shm" }) File.Delete(x);
    }

    public (SqliteConnection Conn, Dictionary<string, Routine> Routines) Open(string db, Func<string> dbName)
    {
        SqliteConnection c;
        if (IsMaster(db))
        {
            // Master is a new in-memory SQLite database each time it is opened, so anything
            // created there lasts only as long as that connection, unlike SQL Server, where master
            // persists.
            c = new SqliteConnection("Data Source=:memory:");
            c.Open();
            Register(c, dbName);
        }
        else
        {
            var path = FileFor(db);
            lock (InitLock)
            {
                Directory.CreateDirectory(DataDir);
                bool isNew = !File.Exists(path);
                c = new SqliteConnection($"Data Source={path};Pooling=False");
                c.Open();
                Register(c, dbName);
                if (isNew)
                {
                    Exec(c, "PRAGMA journal_mode=WAL");
                    var seed = Path.Combine(AppContext.BaseDirectory, db.ToLowerInvariant() + ".sql");
                    if (File.Exists(seed))
                    {
                        try { Exec(c, "BEGIN;" + File.ReadAllText(seed) + ";COMMIT;"); }
                        catch { c.Dispose(); SqliteConnection.ClearAllPools(); foreach (var x in new[] { path, path + "-wal", path + "-shm" }) File.Delete(x); throw; }
                        Console.WriteLine($"created database {db} from {Path.GetFileName(seed)}");
                    }
                    else Console.WriteLine($"created database {db}");
                }
            }
        }
        Exec(c, "PRAGMA foreign_keys=ON;" + CatalogViews);
        var routines = new Dictionary<string, Routine>(StringComparer.OrdinalIgnoreCase);
        if (Scalar(c, "SELECT count(*) FROM sqlite_master WHERE name = 'sqlstub_routines'") is long n && n > 0)
        {
            using var cmd = c.CreateCommand();
            cmd.CommandText = "SELECT Name, Kind, Params, Body FROM sqlstub_routines";
            using var r = cmd.ExecuteReader();
            while (r.Read())
                routines[r.GetString(0)] = new Routine(r.GetString(0), r.GetString(1).ToLowerInvariant(),
                    r.IsDBNull(2) ? [] : r.GetString(2).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries), r.GetString(3));
        }
        return (c, routines);
    }

    // The parts of the SQL Server catalog that existence checks read (sys.X is rewritten to sys_X).
    const string CatalogViews = """
        CREATE TEMP VIEW sys_objects AS SELECT rowid AS object_id, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type,
          CASE type WHEN 'table' THEN 'USER_TABLE' ELSE 'VIEW' END AS type_desc, 1 AS schema_id, 0 AS is_ms_shipped, 0 AS parent_object_id
          FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name NOT LIKE 'sqlstub%';
        CREATE TEMP VIEW sys_tables AS SELECT * FROM sys_objects WHERE type = 'U';
        CREATE TEMP VIEW sys_views AS SELECT * FROM sys_objects WHERE type = 'V';
        CREATE TEMP VIEW sys_schemas AS SELECT 1 AS schema_id, 'dbo' AS name;
        CREATE TEMP VIEW sys_extended_properties AS SELECT 0 AS class, 0 AS major_id, 0 AS minor_id, '' AS name, '' AS value WHERE 0;
        CREATE TEMP VIEW sys_columns AS SELECT o.object_id, p.name, p.cid + 1 AS column_id, p."notnull" = 0 AS is_nullable FROM sys_objects o JOIN pragma_table_info(o.name) p;
        CREATE TEMP VIEW sys_indexes AS SELECT o.object_id, i.name, i.seq + 1 AS index_id, i."unique" AS is_unique FROM sys_tables o JOIN pragma_index_list(o.name) i;
        CREATE TEMP VIEW INFORMATION_SCHEMA_TABLES AS SELECT db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
          CASE type WHEN 'U' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM sys_objects;
        CREATE TEMP VIEW INFORMATION_SCHEMA_COLUMNS AS SELECT db_name() AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME, p.name AS COLUMN_NAME,
          p.cid + 1 AS ORDINAL_POSITION, lower(p.type) AS DATA_TYPE, CASE WHEN p."notnull" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE
          FROM sys_objects o JOIN pragma_table_info(o.name) p;
        CREATE TEMP TABLE sys_databases (name nvarchar(128), database_id int, state int, compatibility_level int, collation_name nvarchar(128));
        """;

    public static void Exec(SqliteConnection c, string sql)
    {
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    static object Scalar(SqliteConnection c, string sql)
    {
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        return cmd.ExecuteScalar();
    }

    /// <summary>T-SQL functions and semantics SQLite lacks: dates, NEWID, CAST/CONVERT, LIKE with [..] classes, catalog functions.</summary>
    static void Register(SqliteConnection c, Func<string> dbName)
    {
        static string Now(DateTime d) => d.ToString(Values.DateFormat, CultureInfo.InvariantCulture);
        // getdate, sysdatetime and their UTC forms return the time as text in Values.DateFormat,
        // where SQL Server returns a datetime or datetime2 value.
        c.CreateFunction("getdate", () => Now(DateTime.Now));
        c.CreateFunction("sysdatetime", () => Now(DateTime.Now));
        c.CreateFunction("getutcdate", () => Now(DateTime.UtcNow));
        c.CreateFunction("sysutcdatetime", () => Now(DateTime.UtcNow));
        // newid returns an upper-case text string here, not a uniqueidentifier value as SQL Server
        // does.
        c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
        c.CreateFunction("db_name", () => dbName());
        // The edition, product version and collation returned here are fixed values, whatever the
        // host, not read from a running server.
        c.CreateFunction("serverproperty", (string p) => p?.ToLowerInvariant() switch
        {
            "engineedition" => 3L, "edition" => "Developer Edition (stand-in)", "productversion" => "16.0.1000.6", "collation" => "SQL_Latin1_General_CP1_CI_AS",
            _ => (object)DBNull.Value,
        });
        c.CreateFunction("tsql_convert", (string type, object v) => TsqlConvert(type, v, null), true);
        c.CreateFunction("tsql_convert", (string type, object v, object style) => TsqlConvert(type, v, style), true);
        c.CreateFunction("like", (object p, object v) => Like(p, v, null), true);
        c.CreateFunction("like", (object p, object v, object e) => Like(p, v, e), true);
    }

    static object Like(object pattern, object value, object escape)
    {
        if (pattern is null or DBNull || value is null or DBNull) return DBNull.Value;
        var p = Values.ToText(pattern);
        var esc = escape is string e && e.Length > 0 ? e[0] : '\0';
        var rx = LikeCache.GetOrAdd(p + "\u0001" + esc, _ =>
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < p.Length; i++)
            {
                char ch = p[i];
                if (esc != '\0' && ch == esc && i + 1 < p.Length) sb.Append(Regex.Escape(p[++i].ToString()));
                else if (ch == '%') sb.Append(".*");
                else if (ch == '_') sb.Append('.');
                else if (ch == '[' && p.IndexOf(']', i + 1) is int j && j > i + 1)
                {
                    var cls = p[(i + 1)..j];
                    bool neg = cls.StartsWith('^');
                    sb.Append('[').Append(neg ? "^" : "").Append((neg ? cls[1..] : cls).Replace("\\", "\\\\").Replace("[", "\\[")).Append(']');
                    i = j;
                }
                else sb.Append(Regex.Escape(ch.ToString()));
            }
            return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        });
        return rx.IsMatch(Values.ToText(value)) ? 1L : 0L;
    }

    /// <summary>CAST/CONVERT: dates become sortable text, bit/int/float numbers, GUIDs upper-case text; styles 112, 23, 104, 103, 108, 120, 121, 126.</summary>
    static object TsqlConvert(string type, object v, object style)
    {
        if (v is null or DBNull) return DBNull.Value;
        var t = type.ToLowerInvariant().Replace(" ", "");
        int p = t.IndexOf('(');
        var bare = p < 0 ? t : t[..p];
        int len = p >= 0 && int.TryParse(t[(p + 1)..].TrimEnd(')').Split(',')[0], out var l) ? l : -1;
        var st = style is null or DBNull ? null : Values.ToText(style);
        switch (bare)
        {
            case "bit": return Values.ToBool(v) ? 1L : 0L;
            case "int" or "bigint" or "smallint" or "tinyint": return Values.ToLong(v);
            // Decimal, numeric and money conversions give a double here, so the exact decimal
            // precision and scale that SQL Server keeps are lost.
            case "float" or "real" or "decimal" or "numeric" or "money" or "smallmoney": return Values.ToDouble(v);
            case "datetime" or "smalldatetime" or "datetime2" or "datetimeoffset" or "date":
            {
                if (v is not string s || !Values.TryDate(s, out var dt, st)) throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                if (bare == "smalldatetime") dt = new DateTime(dt.Ticks - dt.Ticks % TimeSpan.TicksPerMinute);
                return bare == "date" ? dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : dt.ToString(Values.DateFormat, CultureInfo.InvariantCulture);
            }
            case "uniqueidentifier": return Values.ToGuid(v).ToString().ToUpperInvariant();
            case "varbinary" or "binary" or "image": return Values.ToBytes(v);
            default:
            {
                string s = Values.ToText(v);
                if (st != null && v is string ds && Values.TryDate(ds, out var d))
                    s = d.ToString(st switch
                    {
                        "112" => "yyyyMMdd", "23" => "yyyy-MM-dd", "104" => "dd.MM.yyyy", "103" => "dd/MM/yyyy", "108" => "HH:mm:ss",
                        "120" => "yyyy-MM-dd HH:mm:ss", "121" => "yyyy-MM-dd HH:mm:ss.fff", "126" => "yyyy-MM-ddTHH:mm:ss.fff", _ => Values.DateFormat,
                    }, CultureInfo.InvariantCulture);
                return len > 0 && s.Length > len ? s[..len] : s;
            }
        }
    }
}

/// <summary>One client connection: current database, open SQLite connections, transaction, SET NOCOUNT, variables.</summary>
sealed class Session(Databases dbs, string loginDb) : IDisposable
{
    static long nextTran;
    static readonly Regex DateText = new(@"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d{1,7})?)?)?$", RegexOptions.Compiled);
    readonly Dictionary<string, (SqliteConnection Conn, Dictionary<string, Routine> Routines)> open = new(StringComparer.OrdinalIgnoreCase);
    readonly string login = loginDb;
    public string Db { get; private set; }
    bool noCount;
    long rowCount;
    int tranCount;
    long tranId;
    Dictionary<string, object> vars = new(StringComparer.OrdinalIgnoreCase);

    (SqliteConnection Conn, Dictionary<string, Routine> Routines) Current
    {
        get
        {
            if (!open.TryGetValue(Db, out var c)) open[Db] = c = dbs.Open(Db, () => Db);
            return c;
        }
    }

    public void Open() { Db ??= login; _ = Current; }

    public void Reset()
    {
        if (tranCount > 0) { TryRollback(); tranCount = 0; }
        noCount = false;
        Db = login;
    }

    public void Dispose() { foreach (var c in open.Values) c.Conn.Dispose(); }

    // ------------------------------------------------------------ batches and procedures

    public void Execute(string sql, Dictionary<string, object> parameters, List<Result> results)
    {
        var saved = vars;
        vars = new(parameters, StringComparer.OrdinalIgnoreCase);
        try { foreach (var n in TSql.Parse(TSql.Tokenize(sql))) Exec(n, results); }
        finally
        {
            foreach (var k in parameters.Keys.ToList()) parameters[k] = vars[k];
            vars = saved;
        }
    }

    /// <summary>Runs an RPC: sp_executesql (id 10), a few system procedures, or a procedure of the database.</summary>
    public int Call(string name, List<RpcParam> ps, List<Result> results)
    {
        name = name.Split('.')[^1].Trim('[', ']');
        var named = ps.Where(p => p.Name.Length > 0).ToDictionary(p => p.Name.ToLowerInvariant(), p => p.Value is null ? DBNull.Value : p.Value);
        switch (name.ToLowerInvariant())
        {
            case "sp_executesql":
            {
                var args = ps.Skip(2).ToDictionary(p => p.Name.ToLowerInvariant(), p => p.Value ?? DBNull.Value);
                Execute(Values.ToText(ps[0].Value), args, results);
                foreach (var p in ps.Skip(2).Where(p => p.Output)) p.Value = args[p.Name.ToLowerInvariant()];
                return 0;
            }
            // These return 0 without taking or releasing any lock, whereas SQL Server grants an
            // application lock that makes other callers wait.
            case "sp_getapplock" or "sp_releaseapplock": return 0;
            case "sp_reset_connection": Reset(); return 0;
        }
        if (!Current.Routines.TryGetValue(name, out var proc) || proc.Kind != "procedure")
            throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        for (int i = 0; i < ps.Count && i < proc.Params.Length; i++) if (ps[i].Name.Length == 0) named[proc.Params[i].ToLowerInvariant()] = ps[i].Value;
        var saved = vars;
        vars = new(named, StringComparer.OrdinalIgnoreCase);
        try
        {
            var r = Run(TSql.Tokenize(proc.Body));
            foreach (var p in ps.Where(p => p.Output))
            {
                // An output parameter gets the first row's column named like the parameter in the
                // procedure's result, unlike SQL Server, which returns the value the procedure
                // assigned to the parameter.
                int c = r.Columns?.FindIndex(x => x.Name.Equals(p.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)) ?? -1;
                p.Value = c >= 0 && r.Rows.Count > 0 ? r.Rows[0][c] : DBNull.Value;
            }
        }
        finally { vars = saved; }
        // The return status is always 0, so a RETURN value in the procedure body never reaches the
        // caller as it would in SQL Server.
        return 0;
    }

    void Exec(Node n, List<Result> results)
    {
        switch (n)
        {
            case Block b: foreach (var x in b.Items) Exec(x, results); break;
            case IfNode f:
                if (Values.ToLong(Scalar([Tok.W("CASE"), Tok.W("WHEN"), .. f.Cond, Tok.W("THEN"), new(TK.Num, "1"), Tok.W("ELSE"), new(TK.Num, "0"), Tok.W("END")])) != 0) Exec(f.Then, results);
                else if (f.Else != null) Exec(f.Else, results);
                break;
            case Stmt s when s.T.Count > 0: results.Add(ExecStmt(s.T)); break;
        }
    }

    Result ExecStmt(List<Tok> t)
    {
        if (dbs.Verbose) Console.WriteLine($"  [{Db}] {TSql.Join(t)}");
        var w0 = t[0].Upper;
        var w1 = t.Count > 1 ? t[1].Upper : "";
        var res = new Result();
        switch (w0)
        {
            case "SET" when t.Count > 1 && t[1].K == TK.Var:
                vars[t[1].V] = Scalar(t.GetRange(3, t.Count - 3));
                return res;
            // SET options other than NOCOUNT, such as XACT_ABORT or ANSI_NULLS, are accepted and
            // ignored here, while SQL Server applies them to the session.
            case "SET":
                if (w1 == "NOCOUNT") noCount = t[2].Is("ON");
                return res;
            case "DECLARE":
                foreach (var d in TSql.SplitCommas(t, 1, t.Count))
                {
                    if (d.Count > 1 && d[1].Is("TABLE")) throw new SqlError(102, "Table variables are not supported by the stand-in.");
                    int eq = d.FindIndex(x => x.IsOp("="));
                    vars[d[0].V] = eq < 0 ? DBNull.Value : Scalar(d.GetRange(eq + 1, d.Count - eq - 1));
                }
                return res;
            case "BEGIN": Begin(res); return res;
            case "COMMIT": Commit(res); return res;
            case "ROLLBACK": Rollback(res, t.Count > 2 && t[2].IsName ? t[2].V : null); return res;
            case "SAVE": Databases.Exec(Current.Conn, $"SAVEPOINT \"{t[^1].V}\""); return res;
            // PRINT sends no message, WAITFOR does not wait and RETURN does not end the batch or
            // procedure, so later statements still run, unlike SQL Server.
            case "PRINT" or "WAITFOR" or "RETURN": return res;
            case "USE":
            {
                var old = Db;
                if (!dbs.Exists(t[1].V)) throw new SqlError(911, $"Database '{t[1].V}' does not exist. Make sure that the name is entered correctly.");
                Db = t[1].V;
                Open();
                res.Env.Add(w => w.EnvChange(1, Db, old));
                return res;
            }
            case "CREATE" when w1 == "DATABASE":
                if (dbs.Exists(t[2].V)) throw new SqlError(1801, $"Database '{t[2].V}' already exists. Choose a different database name.");
                dbs.Open(t[2].V, () => t[2].V).Conn.Dispose();
                return res;
            case "DROP" when w1 == "DATABASE":
                if (open.Remove(t[2].V, out var dropped)) dropped.Conn.Dispose();
                dbs.Drop(t[2].V);
                return res;
            // ALTER DATABASE is accepted and changes nothing, while SQL Server applies the
            // requested database settings.
            case "ALTER" when w1 == "DATABASE": return res;
            case "EXEC" or "EXECUTE": return ExecProc(t);
            case "MERGE":
            {
                var pre = Pre().PrePass(t);
                Result all = null;
                foreach (var ins in TSql.MergeToInserts(pre))
                {
                    var r = Run(ins);
                    if (all == null) all = r;
                    else { all.Rows?.AddRange(r.Rows); all.Count += Math.Max(r.Count, 0); }
                }
                rowCount = Math.Max(all?.Count ?? 0, 0);
                return all ?? res;
            }
            case "CREATE" when w1 == "TABLE": return Run(TSql.CreateTable(Pre().PrePass(t)));
            case "CREATE" or "DROP" when t.Take(5).Any(x => x.Is("INDEX")): return Run(TSql.Index(Pre().PrePass(t)));
            case "TRUNCATE": return Run([Tok.W("DELETE"), Tok.W("FROM"), .. t.Skip(2)]);
            default: return Run(t);
        }
    }

    /// <summary>EXEC [@ret =] name [@p =] value [OUTPUT], ...</summary>
    Result ExecProc(List<Tok> t)
    {
        int i = 1;
        string ret = null;
        if (t[i].K == TK.Var && t.Count > i + 1 && t[i + 1].IsOp("=")) { ret = t[i].V; i += 2; }
        var name = new StringBuilder();
        for (; i < t.Count && (t[i].IsName || t[i].IsOp(".")); i++) name.Append(t[i].K == TK.Op ? "." : t[i].V);
        var ps = new List<RpcParam>();
        var outVars = new Dictionary<RpcParam, string>();
        foreach (var a in TSql.SplitCommas(t, i, t.Count))
        {
            var p = new RpcParam();
            var e = a;
            if (a.Count > 2 && a[0].K == TK.Var && a[1].IsOp("=")) { p.Name = a[0].V; e = a.GetRange(2, a.Count - 2); }
            if (e.Count > 1 && (e[^1].Is("OUTPUT") || e[^1].Is("OUT"))) { p.Status = 1; e = e.GetRange(0, e.Count - 1); if (e.Count == 1 && e[0].K == TK.Var) outVars[p] = e[0].V; }
            p.Value = Scalar(e);
            ps.Add(p);
        }
        var results = new List<Result>();
        var status = Call(name.ToString(), ps, results);
        if (ret != null) vars[ret] = (long)status;
        foreach (var (p, v) in outVars) vars[v] = p.Value;
        return results.LastOrDefault(r => r.Columns != null) ?? new Result();
    }

    Rewriter Pre() => new(n => Current.Routines.GetValueOrDefault(n), rowCount, tranCount);

    object Scalar(List<Tok> expr)
    {
        var r = Run([Tok.W("SELECT"), .. expr]);
        return r.Rows.Count > 0 ? r.Rows[0][0] : DBNull.Value;
    }

    // ------------------------------------------------------------ transactions

    void Begin(Result res)
    {
        if (tranCount++ > 0) return;
        // BEGIN IMMEDIATE takes SQLite's write lock on the whole database file at once, so writers
        // in other sessions are held off for the entire transaction, where SQL Server locks only
        // the rows and pages it touches.
        Databases.Exec(Current.Conn, "BEGIN IMMEDIATE");
        tranId = Interlocked.Increment(ref nextTran);
        res.Env.Add(w => w.EnvChange(8, BitConverter.GetBytes(tranId), []));
    }

    void Commit(Result res, bool all = false)
    {
        if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (all) tranCount = 1;
        if (--tranCount > 0) return;
        Databases.Exec(Current.Conn, "COMMIT");
        var id = tranId;
        res.Env.Add(w => w.EnvChange(9, [], BitConverter.GetBytes(id)));
    }

    void Rollback(Result res, string savepoint)
    {
        if (savepoint != null && !savepoint.Equals("TRAN", StringComparison.OrdinalIgnoreCase) && !savepoint.Equals("TRANSACTION", StringComparison.OrdinalIgnoreCase))
        {
            Databases.Exec(Current.Conn, $"ROLLBACK TO \"{savepoint}\"");
            return;
        }
        if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        TryRollback();
        tranCount = 0;
        var id = tranId;
        res.Env.Add(w => w.EnvChange(10, [], BitConverter.GetBytes(id)));
    }

    void TryRollback()
    {
        try { Databases.Exec(Current.Conn, "ROLLBACK"); }
        catch (SqliteException) { } // SQLite already ended it (after some errors it rolls back by itself)
    }

    /// <summary>Transaction manager request (packet type 14), as sent by SqlConnection.BeginTransaction and SqlTransaction.</summary>
    public Result TransactionManager(TdsReader r)
    {
        var res = new Result();
        int req = r.UShort();
        switch (req)
        {
            case 5: Begin(res); break;
            case 7 or 8:
            {
                if (!r.Eof) r.BVarChar();
                byte flags = r.Eof ? (byte)0 : r.Byte();
                if (req == 7) Commit(res, true); else Rollback(res, null);
                if ((flags & 1) != 0) Begin(res);
                break;
            }
            case 9: Databases.Exec(Current.Conn, $"SAVEPOINT \"{r.BVarChar()}\""); break;
            default: throw new SqlError(8509, $"Transaction manager request {req} is not supported by the stand-in.");
        }
        return res;
    }

    // ------------------------------------------------------------ running a statement on SQLite

    Result Run(List<Tok> t)
    {
        var rw = Pre();
        var pre = rw.PrePass(t);
        var hints = TSql.SelectHints(pre);
        var sql = TSql.Join(rw.Rewrite(pre));
        if (dbs.Verbose) Console.WriteLine($"    sqlite: {sql}");
        var conn = Current.Conn;
        if (sql.Contains("sys_databases"))
        {
            // The database_id values follow the sorted order of names and state, compatibility
            // level and collation are fixed, so an id can change when a database is added, unlike
            // the stable ids SQL Server reports.
            Databases.Exec(conn, "DELETE FROM temp.sys_databases; " + string.Join(";", dbs.Names().Select((n, i) =>
                $"INSERT INTO temp.sys_databases VALUES ('{n.Replace("'", "''")}', {i + 1}, 0, 160, 'SQL_Latin1_General_CP1_CI_AS')")));
        }
        using var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (k, v) in vars) cmd.Parameters.AddWithValue(k.ToLowerInvariant(), Values.ToSqlite(v));
        var res = new Result { CurCmd = t[0].Upper switch { "SELECT" => 0xC1, "INSERT" or "MERGE" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 } };
        try
        {
            using var r = cmd.ExecuteReader();
            if (r.FieldCount > 0)
            {
                var decl = Enumerable.Range(0, r.FieldCount).Select(i => { try { return r.GetDataTypeName(i); } catch { return null; } }).ToArray();
                res.Rows = [];
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    r.GetValues(row);
                    res.Rows.Add(row);
                }
                res.Columns = Enumerable.Range(0, r.FieldCount)
                    .Select(i => (r.GetName(i), Infer(hints != null && i < hints.Length ? hints[i] : null, decl[i], res.Rows, i))).ToList();
                res.Count = res.Rows.Count;
            }
            else res.Count = Math.Max(r.RecordsAffected, 0);
        }
        catch (SqliteException e) { throw Translate(e); }
        rowCount = res.Count;
        if (noCount || res.CurCmd == 0) res.Count = -1;
        return res;
    }

    static SqlError Translate(SqliteException e)
    {
        var m = e.Message;
        Match x;
        if ((x = Regex.Match(m, "no such table: (?:main\\.)?([^\\s']+)")).Success) return new SqlError(208, $"Invalid object name '{x.Groups[1].Value}'.");
        if ((x = Regex.Match(m, "no such column: ([^\\s']+)")).Success) return new SqlError(207, $"Invalid column name '{x.Groups[1].Value.Split('.')[^1]}'.");
        if (m.Contains("UNIQUE constraint failed")) return new SqlError(2627, $"Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. ({m})");
        if (m.Contains("FOREIGN KEY constraint failed")) return new SqlError(547, $"The statement conflicted with a FOREIGN KEY constraint. ({m})");
        if (m.Contains("NOT NULL constraint failed")) return new SqlError(515, $"Cannot insert the value NULL into column. ({m})");
        if (m.Contains("already exists")) return new SqlError(2714, $"There is already an object with that name in the database. ({m})");
        // Any SQLite error not matched above comes back as number 50000, the number SQL Server
        // uses for user-raised errors, not the specific error SQL Server itself would raise.
        return new SqlError(50000, m);
    }

    /// <summary>A column's result type: a CAST/CONVERT in the select list, else the declared column type, else from the values.</summary>
    static SqlType Infer(string hint, string decl, List<object[]> rows, int i)
    {
        var undeclared = decl is null or "" || decl.Equals("INTEGER", StringComparison.OrdinalIgnoreCase) || decl.Equals("REAL", StringComparison.OrdinalIgnoreCase)
            || decl.Equals("TEXT", StringComparison.OrdinalIgnoreCase) || decl.Equals("BLOB", StringComparison.OrdinalIgnoreCase);
        var t = hint != null ? SqlType.FromName(hint) : undeclared ? null : SqlType.FromName(decl);
        var vals = rows.Select(r => r[i]).Where(v => v is not DBNull).ToList();
        if (t == null)
        {
            if (vals.Count == 0) t = decl is "TEXT" ? SqlType.NVarChar : SqlType.Int;
            else if (vals.All(v => v is long)) t = vals.All(v => (long)v is >= int.MinValue and <= int.MaxValue) ? SqlType.Int : SqlType.BigInt;
            else if (vals.All(v => v is long or double)) t = SqlType.Float;
            else if (vals.All(v => v is string s && DateText.IsMatch(s))) t = SqlType.DateTime2;
            else if (vals.All(v => v is byte[])) t = SqlType.VarBinaryMax;
            else t = SqlType.NVarChar;
        }
        if (t == SqlType.NVarChar && vals.Any(v => Values.ToText(v).Length > 4000)) t = SqlType.NVarCharMax;
        try { var w = new TokenWriter(); foreach (var v in vals) t.WriteValue(w, v); }
        catch (Exception) { t = vals.Any(v => Values.ToText(v).Length > 4000) ? SqlType.NVarCharMax : SqlType.NVarChar; }
        return t;
    }
}
