// SQL Server stand-in for local runs and tests. This is NOT a real SQL Server.
//
// A small TDS (SQL Server wire protocol) server that Microsoft.Data.SqlClient and EF Core's SQL Server
// provider can connect to without TLS (connection strings say Encrypt=False). Every database name is
// one SQLite file in the data folder, created on first use; a file <name>.sql beside the program
// (td45.sql) seeds a new database. Statements run on SQLite after rewriting the T-SQL forms the program
// and EF Core send (TSql.cs); results are typed for SqlDataReader (Engine.cs, Tds.cs).
//
//   dotnet run --project stubs/SqlServer -- --port 14330 --data <folder> [--verbose]
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using SqlServerStub;

int port = 14330;
string data = null;
bool verbose = false;
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--port": port = int.Parse(args[++i]); break;
        case "--data": data = args[++i]; break;
        case "--verbose": verbose = true; break;
        default: Console.Error.WriteLine("usage: SqlServer [--port 14330] [--data <folder>] [--verbose]"); return 2;
    }
}
data ??= DefaultDataFolder();
var dbs = new Databases(data, verbose);
var listener = new TcpListener(IPAddress.Loopback, port);
try { listener.Start(); }
catch (SocketException e) { Console.Error.WriteLine($"cannot listen on 127.0.0.1:{port}: {e.Message}"); return 1; }
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {dbs.DataDir}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Connection(dbs, client).RunAsync());
}

// stubs/SqlServer/data: found from the build output (bin/...) or the current folder.
static string DefaultDataFolder()
{
    for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
        if (File.Exists(Path.Combine(d.FullName, "SqlServer.csproj"))) return Path.Combine(d.FullName, "data");
    var fromRoot = Path.Combine(Environment.CurrentDirectory, "stubs", "SqlServer");
    return Path.Combine(Directory.Exists(fromRoot) ? fromRoot : Environment.CurrentDirectory, "data");
}

/// <summary>One client connection: PRELOGIN, LOGIN7, then SQL batches, RPCs, transaction requests and attentions.</summary>
sealed class Connection(Databases dbs, TcpClient client)
{
    readonly TdsStream tds = new(client.GetStream());
    Session session;

    public async Task RunAsync()
    {
        var remote = client.Client.RemoteEndPoint;
        try
        {
            while (await tds.ReadMessageAsync() is var (type, status, data))
            {
                var w = new TokenWriter { PacketData = tds.PacketSize - 8 };
                try
                {
                    if ((status & 0x18) != 0 && session != null) { session.Reset(); w.EnvChange(18, [], []); } // RESETCONNECTION: pooled connection reused
                    switch (type)
                    {
                        case 0x12: await tds.WriteMessageAsync(4, PreloginReply()); continue;
                        case 0x10: Login(data, w); break;
                        case 0x01: Batch(data, w); break;
                        case 0x03: Rpc(data, w); break;
                        case 0x0E: TransactionManager(data, w); break;
                        // An attention gets only a DONE with the attention flag. Nothing is
                        // cancelled, because each message is answered in full before the next is
                        // read, whereas SQL Server stops the running request.
                        case 0x06: w.Done(0xFD, TokenWriter.DoneAttn, 0, 0); break;
                        // Other packet types get error 50000 here, bulk load among them, though
                        // SQL Server serves them.
                        default: throw new SqlError(50000, $"TDS packet type {type} is not supported by the stand-in.");
                    }
                }
                catch (Exception e)
                {
                    w = new TokenWriter();
                    w.Error(e is SqlError se ? se.Number : 50000, e.Message);
                    w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                    if (dbs.Verbose || e is not SqlError) Console.WriteLine($"error: {e}");
                }
                await tds.WriteMessageAsync(4, w.ToArray());
                if (type == 0x10 && session != null) tds.PacketSize = loginPacketSize; // the login reply goes out in the old size
            }
        }
        catch (Exception e) when (e is IOException or SocketException or InvalidDataException) { }
        catch (Exception e) { Console.WriteLine($"connection {remote}: {e}"); }
        finally { session?.Dispose(); client.Dispose(); }
    }

    int loginPacketSize = 4096;

    static byte[] PreloginReply()
    {
        // VERSION, ENCRYPTION = NOT_SUP (login and all after stay plain), INSTOPT, THREADID, MARS = off
        (byte Token, byte[] Data)[] opts = [(0, [16, 0, 0x03, 0xE8, 0, 0]), (1, [2]), (2, [0]), (3, []), (4, [0])];
        var ms = new MemoryStream();
        int offset = opts.Length * 5 + 1;
        foreach (var (token, d) in opts)
        {
            ms.WriteByte(token);
            ms.Write([(byte)(offset >> 8), (byte)offset, (byte)(d.Length >> 8), (byte)d.Length]);
            offset += d.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var (_, d) in opts) ms.Write(d);
        return ms.ToArray();
    }

    void Login(byte[] d, TokenWriter w)
    {
        string Field(int at) => Encoding.Unicode.GetString(d, BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)), 2 * BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at + 2)));
        // No authentication is done: the password is never read and the user name, Field(40), is
        // only logged, so any credentials are accepted where SQL Server would reject bad ones with
        // error 18456.
        int requested = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(8));
        var db = Field(68);
        if (db.Length == 0) db = "master";
        var s = new Session(dbs, db);
        try { s.Open(); }
        catch (SqlError) { s.Dispose(); throw; }
        catch (Exception e) { s.Dispose(); throw new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. {e.Message}"); }
        session = s;
        loginPacketSize = requested is >= 512 and <= 32767 ? requested : 4096;
        if (dbs.Verbose) Console.WriteLine($"login {Field(40)} app '{Field(48)}' database {db}, packet size {loginPacketSize}");
        w.EnvChange(1, db, "master");
        w.EnvChange(7, TokenWriter.Collation, []);
        // The language is always reported as us_english, whatever language the login asked for.
        w.EnvChange(2, "us_english", "");
        w.EnvChange(4, loginPacketSize.ToString(), "4096");
        w.LoginAck();
        w.Done(0xFD, 0, 0, 0);
    }

    Session Need() => session ?? throw new SqlError(18456, "Login failed: no LOGIN7 received.");

    void Batch(byte[] d, TokenWriter w)
    {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        var results = new List<Result>();
        Exception err = null;
        try { Need().Execute(r.Rest(), [], results); }
        catch (Exception e) { err = e; }
        WriteResults(w, results, err, false);
    }

    void Rpc(byte[] d, TokenWriter w)
    {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        while (!r.Eof)
        {
            int nameLen = r.UShort();
            // Procedure ids other than 10 are refused here, while SQL Server also accepts the
            // other ids in its list, such as sp_prepare and sp_execute.
            string name = nameLen == 0xFFFF ? (r.UShort() switch { 10 => "sp_executesql", var id => throw new SqlError(50000, $"RPC procedure id {id} is not supported by the stand-in.") }) : r.Unicode(nameLen);
            r.UShort(); // option flags
            var ps = new List<RpcParam>();
            while (!r.Eof && r.Peek() is not (0x80 or 0xFF or 0xFE))
            {
                var p = new RpcParam { Name = r.BVarChar(), Status = r.Byte() };
                p.Type = SqlType.ReadTypeInfo(r);
                p.Value = p.Type.ReadValue(r);
                ps.Add(p);
            }
            if (!r.Eof) r.Byte(); // batch separator before the next RPC
            if (dbs.Verbose) Console.WriteLine($"rpc {name}({string.Join(", ", ps.Select(p => $"{p.Name}={Short(Values.ToText(p.Value ?? ""))}"))})");
            var results = new List<Result>();
            Exception err = null;
            int status = 0;
            try { status = Need().Call(name, ps, results); }
            catch (Exception e) { err = e; }
            WriteResults(w, results, err, true);
            if (err == null)
            {
                w.Byte(0x79); w.Int(status);
                for (int i = 0; i < ps.Count; i++) if (ps[i].Output) w.ReturnValue(i, ps[i].Name, ps[i].Type, ps[i].Value);
            }
            w.Done(0xFE, (r.Eof ? 0 : TokenWriter.DoneMore) | (err != null ? TokenWriter.DoneError : 0), 0, 0);
        }
    }

    static string Short(string s) => s.Length > 300 ? s[..300] + "..." : s;

    void TransactionManager(byte[] d, TokenWriter w)
    {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        var res = Need().TransactionManager(r);
        foreach (var e in res.Env) e(w);
        w.Done(0xFD, 0, 0, 0);
    }

    /// <summary>Result sets and DONE tokens (DONEINPROC inside an RPC), then the error if the batch stopped on one.</summary>
    void WriteResults(TokenWriter w, List<Result> results, Exception err, bool inProc)
    {
        for (int i = 0; i < results.Count; i++)
        {
            var res = results[i];
            foreach (var e in res.Env) e(w);
            if (res.Columns != null)
            {
                w.ColMetadata(res.Columns);
                foreach (var row in res.Rows) w.Row(res.Columns, row);
            }
            bool last = !inProc && err == null && i == results.Count - 1;
            w.Done(inProc ? (byte)0xFF : (byte)0xFD, (last ? 0 : TokenWriter.DoneMore) | (res.Count >= 0 ? TokenWriter.DoneCount : 0), res.CurCmd, Math.Max(res.Count, 0));
        }
        if (err != null)
        {
            w.Error(err is SqlError se ? se.Number : 50000, err.Message);
            if (!inProc) w.Done(0xFD, TokenWriter.DoneError, 0, 0);
            if (dbs.Verbose || err is not SqlError) Console.WriteLine($"error: {err.Message}");
        }
        else if (!inProc && results.Count == 0) w.Done(0xFD, 0, 0, 0);
    }
}
