// TDS (Tabular Data Stream, the SQL Server wire protocol) pieces of the SQL Server stand-in:
// packet framing, token writing, and the SQL types used for parameters and result columns.
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStub;

/// <summary>Reads client messages (packets joined up to EOM) and writes replies split into packets.</summary>
sealed class TdsStream(Stream s)
{
    public int PacketSize = 4096;

    public async Task<(byte Type, byte Status, byte[] Data)?> ReadMessageAsync()
    {
        var ms = new MemoryStream();
        var hdr = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!await ReadExactAsync(hdr)) return null;
            int len = (hdr[2] << 8) | hdr[3];
            if (len < 8) throw new InvalidDataException("bad TDS packet length");
            var body = new byte[len - 8];
            if (!await ReadExactAsync(body)) return null;
            if (first) { type = hdr[0]; status = hdr[1]; }
            ms.Write(body);
            if ((hdr[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    async Task<bool> ReadExactAsync(byte[] buf)
    {
        for (int off = 0; off < buf.Length;)
        {
            int n = await s.ReadAsync(buf.AsMemory(off));
            if (n == 0) return false;
            off += n;
        }
        return true;
    }

    public async Task WriteMessageAsync(byte type, byte[] data)
    {
        int max = PacketSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            // Only the type, status, length and packet id are set, so bytes 4 and 5 (SPID) and
            // byte 7 (window) stay zero in every reply packet, while a real SQL Server puts the
            // session's SPID in its reply headers.
            var pkt = new byte[n + 8];
            pkt[0] = type;
            pkt[1] = (byte)(off + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(pkt.AsSpan(2), (ushort)(n + 8));
            pkt[6] = id++;
            Buffer.BlockCopy(data, off, pkt, 8, n);
            await s.WriteAsync(pkt);
            off += n;
        } while (off < data.Length);
        await s.FlushAsync();
    }
}

/// <summary>Little-endian reader over a message payload.</summary>
sealed class TdsReader(byte[] d, int pos = 0)
{
    public int Pos = pos;
    public bool Eof => Pos >= d.Length;
    public byte Byte() => d[Pos++];
    public byte Peek() => d[Pos];
    public ushort UShort() { var v = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(Pos)); Pos += 2; return v; }
    public int Int() { var v = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); Pos += 4; return v; }
    public uint UInt() => (uint)Int();
    public long Long() { var v = BinaryPrimitives.ReadInt64LittleEndian(d.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = d.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BVarChar() => Unicode(Byte());
    public string UsVarChar() => Unicode(UShort());
    public void SkipAllHeaders() { int total = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); Pos += total; }
    public string Rest() => Encoding.Unicode.GetString(d, Pos, d.Length - Pos);
}

/// <summary>Builds a reply's token stream.</summary>
sealed class TokenWriter
{
    public const byte DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // Latin1 general, case-insensitive
    readonly MemoryStream ms = new();
    public int PacketData = 4088; // payload bytes per packet of the reply
    public long Position => ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void Byte(int b) => ms.WriteByte((byte)b);
    public void Raw(ReadOnlySpan<byte> b) => ms.Write(b);
    public void UShort(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); ms.Write(b); }
    public void Int(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); ms.Write(b); }
    public void Long(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); ms.Write(b); }
    public void BVarChar(string s) { s ??= ""; Byte(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { UShort(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(int type, string newValue, string oldValue)
    {
        Byte(0xE3); UShort(3 + 2 * (newValue.Length + oldValue.Length)); Byte(type); BVarChar(newValue); BVarChar(oldValue);
    }

    public void EnvChange(int type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3); UShort(3 + newValue.Length + oldValue.Length); Byte(type);
        Byte(newValue.Length); Raw(newValue); Byte(oldValue.Length); Raw(oldValue);
    }

    public void LoginAck()
    {
        const string prog = "Microsoft SQL Server";
        // Every login gets the same fixed interface byte, TDS version bytes, program name and
        // server version bytes, whatever the client asked for, whereas a real SQL Server reports
        // its own version and the TDS version it negotiated.
        Byte(0xAD); UShort(1 + 4 + 1 + prog.Length * 2 + 4);
        Byte(1); Raw([0x74, 0x00, 0x00, 0x04]); BVarChar(prog); Raw([16, 0, 0x03, 0xE8]);
    }

    public void Done(byte token, int status, int curCmd, long count) { Byte(token); UShort(status); UShort(curCmd); Long(count); }

    public void Error(int number, string message, byte cls = 16)
    {
        var body = new TokenWriter();
        body.Int(number); body.Byte(1); body.Byte(cls); body.UsVarChar(message); body.BVarChar("SqlServerStub"); body.BVarChar(""); body.Int(1);
        var b = body.ToArray();
        Byte(0xAA); UShort(b.Length); Raw(b);
    }

    public void ColMetadata(IReadOnlyList<(string Name, SqlType Type)> cols)
    {
        Byte(0x81); UShort(cols.Count);
        // Each column is sent with user type 0 and flags that mark it only as nullable, whereas
        // SQL Server sends each column's own flags (nullability, identity, updatability).
        foreach (var (name, type) in cols) { Int(0); UShort(0x0001); type.WriteTypeInfo(this); BVarChar(name); }
    }

    public void Row(IReadOnlyList<(string Name, SqlType Type)> cols, object[] row)
    {
        Byte(0xD1);
        for (int i = 0; i < cols.Count; i++) cols[i].Type.WriteValue(this, row[i]);
    }

    public void ReturnValue(int ordinal, string name, SqlType type, object value)
    {
        // The status byte 1 (output parameter), user type 0 and nullable-only flags are fixed
        // here, not taken from the parameter's declaration as SQL Server does.
        Byte(0xAC); UShort(ordinal); BVarChar(name); Byte(1); Int(0); UShort(0x0001);
        type.WriteTypeInfo(this); type.WriteValue(this, value);
    }
}

/// <summary>
/// A TDS data type (the TYPE_INFO of a column or parameter): reads parameter values sent by the client
/// and writes result values. Values are held as long, double, decimal, bool, string, byte[], DateTime,
/// Guid or DBNull.
/// </summary>
sealed record SqlType(byte Tds, int Len = 0, byte Prec = 0, byte Scale = 0)
{
    public static readonly SqlType Int = new(0x26, 4), BigInt = new(0x26, 8), Bit = new(0x68, 1), Float = new(0x6D, 8),
        NVarChar = new(0xE7, 8000), NVarCharMax = new(0xE7, 0xFFFF), VarBinaryMax = new(0xA5, 0xFFFF),
        DateTime = new(0x6F, 8), DateTime2 = new(0x2A, 0, 0, 7), Date = new(0x28), Guid = new(0x24, 16);

    static readonly Dictionary<byte, int> FixedLen = new()
    {
        [0x30] = 1, [0x32] = 1, [0x34] = 2, [0x38] = 4, [0x7F] = 8, [0x3B] = 4, [0x3E] = 8,
        [0x3A] = 4, [0x3D] = 8, [0x3C] = 8, [0x7A] = 4, [0x1F] = 0,
    };
    bool IsChar => Tds is 0xE7 or 0xEF or 0xA7 or 0xAF;
    bool IsBinary => Tds is 0xA5 or 0xAD;
    bool IsPlp => (IsChar || IsBinary) && Len == 0xFFFF;

    /// <summary>Maps a T-SQL type name (as declared, or as written in CAST/CONVERT) to a result type.</summary>
    public static SqlType FromName(string name)
    {
        var n = name.ToLowerInvariant();
        var p = n.IndexOf('(');
        var bare = (p >= 0 ? n[..p] : n).Trim();
        // Unlike SQL Server, which reports the declared type with its length, precision and scale,
        // this stub maps the following names to other types. decimal, numeric, money and real all
        // come back as float. smalldatetime comes back as 8-byte datetime, and datetimeoffset as
        // datetime2 with no offset. Any other name, including varchar, char, xml and
        // nvarchar(max), comes back as nvarchar of 8000 bytes.
        return bare switch
        {
            "int" or "integer" => Int,
            "bigint" => BigInt,
            "smallint" => new SqlType(0x26, 2),
            "tinyint" => new SqlType(0x26, 1),
            "bit" => Bit,
            "float" or "real" or "double" or "decimal" or "numeric" or "money" or "smallmoney" => Float,
            "datetime" or "smalldatetime" => DateTime,
            "datetime2" or "datetimeoffset" => DateTime2,
            "date" => Date,
            "uniqueidentifier" => Guid,
            "varbinary" or "binary" or "image" or "blob" or "rowversion" or "timestamp" => VarBinaryMax,
            _ => NVarChar,
        };
    }

    public static SqlType ReadTypeInfo(TdsReader r)
    {
        byte t = r.Byte();
        if (FixedLen.TryGetValue(t, out var fl)) return new SqlType(t, fl);
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: return new SqlType(t, r.Byte());
            case 0x6A: case 0x6C: { int len = r.Byte(); byte prec = r.Byte(), scale = r.Byte(); return new SqlType(t, len, prec, scale); }
            case 0x28: return new SqlType(t);
            case 0x29: case 0x2A: case 0x2B: return new SqlType(t, 0, 0, r.Byte());
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: { int len = r.UShort(); r.Bytes(5); return new SqlType(t, len); }
            case 0xA5: case 0xAD: return new SqlType(t, r.UShort());
            // Parameters of type text, ntext, image, xml, sql_variant, user-defined or
            // table-valued types end here with NotSupportedException, though SQL Server accepts
            // them.
            default: throw new NotSupportedException($"parameter type 0x{t:X2} is not supported by the stand-in");
        }
    }

    public void WriteTypeInfo(TokenWriter w)
    {
        w.Byte(Tds);
        if (FixedLen.ContainsKey(Tds) || Tds == 0x28) return;
        if (Tds is 0x29 or 0x2A or 0x2B) { w.Byte(Scale); return; }
        if (Tds is 0x6A or 0x6C) { w.Byte(Len); w.Byte(Prec); w.Byte(Scale); return; }
        if (IsChar) { w.UShort(Len); w.Raw(TokenWriter.Collation); return; }
        if (IsBinary) { w.UShort(Len); return; }
        w.Byte(Len);
    }

    public object ReadValue(TdsReader r)
    {
        if (IsPlp)
        {
            if ((ulong)r.Long() == ulong.MaxValue) return DBNull.Value;
            var ms = new MemoryStream();
            for (uint n; (n = r.UInt()) != 0;) ms.Write(r.Bytes((int)n));
            return Decode(ms.ToArray());
        }
        int len;
        if (FixedLen.TryGetValue(Tds, out var fl)) len = fl;
        else if (IsChar || IsBinary) { len = r.UShort(); if (len == 0xFFFF) return DBNull.Value; }
        else { len = r.Byte(); if (len == 0) return DBNull.Value; }
        return Decode(r.Bytes(len));
    }

    object Decode(byte[] b)
    {
        if (Tds is 0xE7 or 0xEF) return Encoding.Unicode.GetString(b);
        if (Tds is 0xA7 or 0xAF) return Encoding.Latin1.GetString(b);
        if (IsBinary) return b;
        var s = b.AsSpan();
        switch (Tds)
        {
            case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                return b.Length switch { 1 => (long)b[0], 2 => BinaryPrimitives.ReadInt16LittleEndian(s), 4 => BinaryPrimitives.ReadInt32LittleEndian(s), _ => BinaryPrimitives.ReadInt64LittleEndian(s) };
            case 0x32: case 0x68: return b[0] != 0;
            case 0x3B: case 0x3E: case 0x6D: return b.Length == 4 ? BinaryPrimitives.ReadSingleLittleEndian(s) : BinaryPrimitives.ReadDoubleLittleEndian(s);
            case 0x3C: case 0x7A: case 0x6E:
                return b.Length == 4 ? BinaryPrimitives.ReadInt32LittleEndian(s) / 10000m
                    : (((long)BinaryPrimitives.ReadInt32LittleEndian(s) << 32) | BinaryPrimitives.ReadUInt32LittleEndian(s[4..])) / 10000m;
            case 0x3A: case 0x3D: case 0x6F:
                if (b.Length == 4) return new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(s)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(s[2..]));
                return new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(s)).AddTicks((long)Math.Round(BinaryPrimitives.ReadUInt32LittleEndian(s[4..]) * (10_000_000 / 300.0)));
            case 0x24: return new Guid(b);
            case 0x28: return System.DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16);
            case 0x29: return new TimeSpan(TimeTicks(b));
            case 0x2A: case 0x2B:
            {
                int tl = b.Length - 3 - (Tds == 0x2B ? 2 : 0);
                var dt = System.DateTime.MinValue.AddDays(b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16).AddTicks(TimeTicks(b[..tl]));
                return Tds == 0x2B ? dt.AddMinutes(BinaryPrimitives.ReadInt16LittleEndian(s[(tl + 3)..])) : dt;
            }
            case 0x6A: case 0x6C:
            {
                var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
                var d = (decimal)mag / (decimal)BigInteger.Pow(10, Scale);
                return b[0] == 0 ? -d : d;
            }
        }
        throw new NotSupportedException($"type 0x{Tds:X2}");
    }

    long TimeTicks(byte[] t)
    {
        long v = 0;
        for (int i = t.Length - 1; i >= 0; i--) v = (v << 8) | t[i];
        for (int i = Scale; i < 7; i++) v *= 10;
        return v;
    }

    public void WriteValue(TokenWriter w, object v)
    {
        bool isNull = v is null or DBNull;
        if (IsPlp)
        {
            if (isNull) { w.Long(-1); return; }
            var b = IsChar ? Encoding.Unicode.GetBytes(Values.ToText(v)) : Values.ToBytes(v);
            w.Long(b.Length);
            // Each chunk ends at a packet end (as SQL Server does): SqlClient fails at random on
            // nvarchar(max) data that runs on across a packet boundary within one chunk.
            for (int off = 0, n; off < b.Length; off += n)
            {
                long start = w.Position + 4;
                n = (int)Math.Min(b.Length - off, w.PacketData - start % w.PacketData);
                w.Int(n); w.Raw(b.AsSpan(off, n));
            }
            w.Int(0);
            return;
        }
        if (IsChar || IsBinary)
        {
            if (isNull) { w.UShort(0xFFFF); return; }
            var b = Tds is 0xA7 or 0xAF ? Encoding.Latin1.GetBytes(Values.ToText(v)) : IsChar ? Encoding.Unicode.GetBytes(Values.ToText(v)) : Values.ToBytes(v);
            w.UShort(b.Length); w.Raw(b);
            return;
        }
        if (isNull) { w.Byte(0); return; }
        switch (Tds)
        {
            case 0x26: w.Byte(Len); var l = Values.ToLong(v); for (int i = 0; i < Len; i++) w.Byte((int)(l >> (8 * i))); break;
            case 0x68: w.Byte(1); w.Byte(Values.ToBool(v) ? 1 : 0); break;
            case 0x6D: w.Byte(8); w.Long(BitConverter.DoubleToInt64Bits(Values.ToDouble(v))); break;
            case 0x6F:
            {
                var dt = Values.ToDateTime(v);
                var days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                var ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / 10_000_000);
                if (ticks >= 25_920_000) { days++; ticks = 0; }
                if (Len == 4) { w.Byte(4); w.UShort(days); w.UShort((int)dt.TimeOfDay.TotalMinutes); break; }
                w.Byte(8); w.Int(days); w.Int((int)ticks);
                break;
            }
            case 0x2A:
            {
                var dt = Values.ToDateTime(v);
                int tb = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                w.Byte(tb + 3); WriteTicks(w, dt.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale), tb); WriteTicks(w, (dt.Date - System.DateTime.MinValue).Days, 3);
                break;
            }
            case 0x28: { var dt = Values.ToDateTime(v); w.Byte(3); WriteTicks(w, (dt.Date - System.DateTime.MinValue).Days, 3); break; }
            case 0x24: w.Byte(16); w.Raw(Values.ToGuid(v).ToByteArray()); break;
            // Results of type decimal, numeric, money, time, datetimeoffset or any fixed-length
            // type throw here, whereas SQL Server returns all of them.
            default: throw new NotSupportedException($"cannot return type 0x{Tds:X2}");
        }
    }

    static void WriteTicks(TokenWriter w, long v, int bytes) { for (int i = 0; i < bytes; i++) w.Byte((int)(v >> (8 * i))); }
}

/// <summary>Tolerant conversions between SQLite values (long, double, string, byte[]) and result types.</summary>
static class Values
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";
    static readonly string[] Formats = ["yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK"];

    public static string ToText(object v) => v switch
    {
        string s => s,
        double d => d.ToString("R", CultureInfo.InvariantCulture),
        byte[] b => Convert.ToHexString(b),
        DateTime dt => dt.ToString(DateFormat, CultureInfo.InvariantCulture),
        bool b => b ? "1" : "0",
        _ => Convert.ToString(v, CultureInfo.InvariantCulture),
    };

    public static long ToLong(object v) => v switch
    {
        long l => l,
        bool b => b ? 1 : 0,
        double d => (long)d,
        string s => long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) ? l : (long)double.Parse(s, CultureInfo.InvariantCulture),
        _ => Convert.ToInt64(v, CultureInfo.InvariantCulture),
    };

    public static bool ToBool(object v) => v switch
    {
        bool b => b,
        string s when bool.TryParse(s, out var b) => b,
        _ => ToLong(v) != 0,
    };

    public static double ToDouble(object v) => v is string s ? double.Parse(s, CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);

    public static byte[] ToBytes(object v) => v as byte[] ?? Encoding.UTF8.GetBytes(ToText(v));

    public static Guid ToGuid(object v) => v is byte[] b && b.Length == 16 ? new Guid(b) : Guid.Parse(ToText(v));

    public static DateTime ToDateTime(object v) => v switch
    {
        DateTime dt => dt,
        string s when TryDate(s, out var dt) => dt,
        _ => throw new InvalidCastException($"'{v}' is not a date"),
    };

    public static bool TryDate(string s, out DateTime dt, string style = null)
    {
        var fmt = style switch { "104" => "dd.MM.yyyy", "103" => "dd/MM/yyyy", "101" => "MM/dd/yyyy", _ => null };
        if (fmt != null && System.DateTime.TryParseExact(s.Trim(), fmt, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) return true;
        return System.DateTime.TryParseExact(s.Trim(), Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
            || System.DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
    }

    /// <summary>Turns a parameter value into what SQLite stores: dates as sortable text, GUIDs as upper-case text.</summary>
    public static object ToSqlite(object v) => v switch
    {
        null => DBNull.Value,
        bool b => b ? 1L : 0L,
        DateTime dt => dt.ToString(DateFormat, CultureInfo.InvariantCulture),
        TimeSpan ts => ts.ToString("c", CultureInfo.InvariantCulture),
        Guid g => g.ToString().ToUpperInvariant(),
        decimal m => (double)m,
        float f => (double)f,
        _ => v,
    };
}
