// Stand-in for SQL Server (which cannot run here): TDS encoding and decoding for the listener that hands every request on to MariaDB.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Little-endian output buffer for TDS tokens.</summary>
sealed class TdsBuf
{
    public readonly MemoryStream Ms = new MemoryStream();
    public long Length => Ms.Length;
    public void B(byte v) => Ms.WriteByte(v);
    public void U16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); Ms.Write(s); }
    public void I32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); Ms.Write(s); }
    public void U32(uint v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(s, v); Ms.Write(s); }
    public void I64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); Ms.Write(s); }
    public void U64(ulong v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(s, v); Ms.Write(s); }
    public void Bytes(ReadOnlySpan<byte> b) => Ms.Write(b);
    public void Ucs2(string s) => Ms.Write(Encoding.Unicode.GetBytes(s));
    public void BVarChar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); B((byte)s.Length); Ucs2(s); }
    public void UsVarChar(string s) { s ??= ""; U16(s.Length); Ucs2(s); }
}

/// <summary>Reader over a reassembled TDS message.</summary>
sealed class TdsIn
{
    public readonly byte[] D; public int P;
    public TdsIn(byte[] d, int p = 0) { D = d; P = p; }
    public bool End => P >= D.Length;
    public byte B() => D[P++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(D.AsSpan(P)); P += 2; return v; }
    public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(D.AsSpan(P)); P += 4; return v; }
    public uint U32() { var v = BinaryPrimitives.ReadUInt32LittleEndian(D.AsSpan(P)); P += 4; return v; }
    public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(D.AsSpan(P)); P += 8; return v; }
    public ulong U64() { var v = BinaryPrimitives.ReadUInt64LittleEndian(D.AsSpan(P)); P += 8; return v; }
    public byte[] Take(int n) { var r = D.AsSpan(P, n).ToArray(); P += n; return r; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(D, P, chars * 2); P += chars * 2; return s; }
    public string BVarChar() => Ucs2(B());
    public string UsVarChar() => Ucs2(U16());

    /// <summary>Reads a TYPE_INFO followed by its value (RPC parameter) and returns the .NET value (DBNull for NULL).</summary>
    public object ReadTypedValue()
    {
        byte t = B();
        switch (t)
        {
            case 0x1F: return DBNull.Value;                          // NULLTYPE
            case 0x30: return B();                                   // INT1
            case 0x32: return B() != 0;                              // BIT
            case 0x34: return (short)U16();                          // INT2
            case 0x38: return I32();                                 // INT4
            case 0x7F: return I64();                                 // INT8
            case 0x3B: return BitConverter.Int32BitsToSingle(I32()); // FLT4
            case 0x3E: return BitConverter.Int64BitsToDouble(I64()); // FLT8
            case 0x3D: return Tds.ReadDateTime(this, 8);             // DATETIME
            case 0x3A: return Tds.ReadDateTime(this, 4);             // DATETIM4
            case 0x3C: return Tds.ReadMoney(this, 8);                // MONEY
            case 0x7A: return Tds.ReadMoney(this, 4);                // MONEY4
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                B(); // max length
                int len = B();
                if (len == 0) return DBNull.Value;
                switch (t)
                {
                    case 0x26: return len switch { 1 => (object)B(), 2 => (short)U16(), 4 => I32(), _ => I64() };
                    case 0x68: return B() != 0;
                    case 0x6D: return len == 4 ? BitConverter.Int32BitsToSingle(I32()) : (object)BitConverter.Int64BitsToDouble(I64());
                    case 0x6E: return Tds.ReadMoney(this, len);
                    case 0x6F: return Tds.ReadDateTime(this, len);
                    default: return new Guid(Take(16)).ToString();
                }
            }
            case 0x6A: case 0x6C: // DECIMALN / NUMERICN
            {
                B(); B(); byte scale = B();
                int len = B();
                if (len == 0) return DBNull.Value;
                bool pos = B() == 1;
                var mag = new BigInteger(D.AsSpan(P, len - 1), isUnsigned: true, isBigEndian: false); P += len - 1;
                if (!pos) mag = -mag;
                return Tds.ToDecimal(mag, scale);
            }
            case 0x28: // DATEN
            {
                int len = B(); if (len == 0) return DBNull.Value;
                int days = D[P] | D[P + 1] << 8 | D[P + 2] << 16; P += 3;
                return DateTime.MinValue.AddDays(days);
            }
            case 0x29: case 0x2A: case 0x2B: // TIMEN, DATETIME2N, DATETIMEOFFSETN
            {
                byte scale = B();
                int len = B(); if (len == 0) return DBNull.Value;
                int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                ulong units = 0;
                for (int i = 0; i < tlen; i++) units |= (ulong)D[P + i] << (8 * i);
                P += tlen;
                long ticks = (long)units * (long)Math.Pow(10, 7 - scale);
                if (t == 0x29) return new TimeSpan(ticks);
                int days = D[P] | D[P + 1] << 8 | D[P + 2] << 16; P += 3;
                var dt = DateTime.MinValue.AddDays(days).AddTicks(ticks);
                // The offset is added to the stored UTC time and then dropped, so a DATETIMEOFFSET
                // comes back as a plain DateTime, whereas SQL Server keeps the offset with the
                // value.
                if (t == 0x2B) { short off = (short)U16(); dt = dt.AddMinutes(off); }
                return dt;
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD: // var/char types
            {
                int max = U16();
                bool text = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                if (text) P += 5; // collation
                byte[] raw;
                if (max == 0xFFFF) raw = ReadPlp();
                else { int len = U16(); raw = len == 0xFFFF ? null : Take(len); }
                if (raw == null) return DBNull.Value;
                if (!text) return raw;
                // Non-Unicode text is always decoded as code page 1252, and the collation bytes
                // skipped above are ignored, unlike SQL Server, which reads such text by the code
                // page of the collation sent with it.
                return unicode ? Encoding.Unicode.GetString(raw) : Tds.Ansi.GetString(raw);
            }
            case 0x23: case 0x63: case 0x22: // TEXT, NTEXT, IMAGE
            {
                I32();
                if (t != 0x22) P += 5;
                int len = I32();
                if (len == -1) return DBNull.Value;
                var raw = Take(len);
                return t == 0x22 ? raw : t == 0x63 ? Encoding.Unicode.GetString(raw) : (object)Tds.Ansi.GetString(raw);
            }
            case 0xF1: // XML
            {
                if (B() != 0) { BVarChar(); BVarChar(); UsVarChar(); }
                var raw = ReadPlp();
                return raw == null ? DBNull.Value : Encoding.Unicode.GetString(raw);
            }
            case 0x62: // SQL_VARIANT: read the inner base type
            {
                I32();
                int len = I32();
                if (len == 0) return DBNull.Value;
                int end = P + len;
                byte bt = B(); int props = B();
                // Only int, bigint, nchar/nvarchar and char/varchar base types are read; any other
                // sql_variant base type becomes NULL in this stub, while SQL Server accepts all of
                // them.
                object v = bt switch
                {
                    0x38 => BinaryPrimitives.ReadInt32LittleEndian(D.AsSpan(P + props)),
                    0x7F => BinaryPrimitives.ReadInt64LittleEndian(D.AsSpan(P + props)),
                    0xE7 or 0xEF => Encoding.Unicode.GetString(D, P + props, len - 2 - props),
                    0xA7 or 0xAF => Tds.Ansi.GetString(D, P + props, len - 2 - props),
                    _ => DBNull.Value,
                };
                P = end;
                return v;
            }
            default:
                // Other parameter types, such as table-valued parameters, throw here, while SQL
                // Server accepts them.
                throw new NotSupportedException($"TDS parameter type 0x{t:X2} is not supported by the stand-in");
        }
    }

    byte[] ReadPlp()
    {
        ulong total = U64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int chunk = I32();
            if (chunk == 0) break;
            ms.Write(D, P, chunk); P += chunk;
        }
        return ms.ToArray();
    }
}

enum K { Bit, TinyInt, SmallInt, Int, BigInt, Real, Float, Decimal, DateTime, Time, NVarChar, NVarCharMax, VarBinary, VarBinaryMax, Guid }

sealed class Col
{
    public string Name; public K Kind; public byte Prec = 38, Scale;
}

static class Tds
{
    public static Encoding Ansi => Encoding.GetEncoding(1252);
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

    public static DateTime ReadDateTime(TdsIn r, int len)
    {
        if (len == 4) { int d = r.U16(); int m = r.U16(); return Base1900.AddDays(d).AddMinutes(m); }
        int days = r.I32(); uint t = r.U32();
        return Base1900.AddDays(days).AddTicks((long)Math.Round(t * (TimeSpan.TicksPerSecond / 300.0)));
    }

    public static decimal ReadMoney(TdsIn r, int len)
    {
        if (len == 4) return r.I32() / 10000m;
        long hi = r.I32(); uint lo = r.U32();
        return ((hi << 32) | lo) / 10000m;
    }

    public static object ToDecimal(BigInteger v, int scale)
    {
        var a = BigInteger.Abs(v);
        if (a < (BigInteger.One << 96) && scale <= 28)
        {
            var bytes = new byte[12];
            a.TryWriteBytes(bytes, out _, isUnsigned: true, isBigEndian: false);
            return new decimal(BitConverter.ToInt32(bytes, 0), BitConverter.ToInt32(bytes, 4), BitConverter.ToInt32(bytes, 8), v.Sign < 0, (byte)scale);
        }
        return (double)v / Math.Pow(10, scale);
    }

    /// <summary>The unscaled integer of a decimal at a given scale.</summary>
    public static BigInteger Mantissa(decimal d, int scale)
    {
        if (d.Scale > scale) d = Math.Round(d, scale, MidpointRounding.AwayFromZero);
        int[] bits = decimal.GetBits(d);
        var m = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
        int cur = (bits[3] >> 16) & 0xFF;
        if (cur < scale) m *= BigInteger.Pow(10, scale - cur);
        return bits[3] < 0 ? -m : m;
    }

    public static void WriteTypeInfo(TdsBuf o, Col c)
    {
        switch (c.Kind)
        {
            case K.Bit: o.B(0x68); o.B(1); break;
            case K.TinyInt: o.B(0x26); o.B(1); break;
            case K.SmallInt: o.B(0x26); o.B(2); break;
            case K.Int: o.B(0x26); o.B(4); break;
            case K.BigInt: o.B(0x26); o.B(8); break;
            case K.Real: o.B(0x6D); o.B(4); break;
            case K.Float: o.B(0x6D); o.B(8); break;
            // Every decimal column is declared with length 17 and sent with 16 magnitude bytes
            // whatever its precision, whereas SQL Server uses 5, 9, 13 or 17 bytes depending on
            // the precision.
            case K.Decimal: o.B(0x6A); o.B(17); o.B(c.Prec); o.B(c.Scale); break;
            case K.DateTime: o.B(0x6F); o.B(8); break;
            case K.Time: o.B(0x29); o.B(7); break;
            case K.NVarChar: o.B(0xE7); o.U16(8000); o.Bytes(Collation); break;
            case K.NVarCharMax: o.B(0xE7); o.U16(0xFFFF); o.Bytes(Collation); break;
            case K.VarBinary: o.B(0xA5); o.U16(8000); break;
            case K.VarBinaryMax: o.B(0xA5); o.U16(0xFFFF); break;
            case K.Guid: o.B(0x24); o.B(16); break;
        }
    }

    public static void WriteValue(TdsBuf o, Col c, object v)
    {
        bool isNull = v == null || v is DBNull;
        switch (c.Kind)
        {
            case K.Bit: if (isNull) o.B(0); else { o.B(1); o.B((byte)(Convert.ToBoolean(v) ? 1 : 0)); } break;
            case K.TinyInt: if (isNull) o.B(0); else { o.B(1); o.B(unchecked((byte)Convert.ToInt64(v))); } break;
            case K.SmallInt: if (isNull) o.B(0); else { o.B(2); o.U16(unchecked((ushort)Convert.ToInt64(v))); } break;
            case K.Int: if (isNull) o.B(0); else { o.B(4); o.I32(unchecked((int)Convert.ToInt64(v))); } break;
            case K.BigInt: if (isNull) o.B(0); else { o.B(8); o.I64(v is ulong u ? unchecked((long)u) : Convert.ToInt64(v)); } break;
            case K.Real: if (isNull) o.B(0); else { o.B(4); o.I32(BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); } break;
            case K.Float: if (isNull) o.B(0); else { o.B(8); o.I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); } break;
            case K.Decimal:
                if (isNull) { o.B(0); break; }
                {
                    var m = v is decimal d ? Mantissa(d, c.Scale) : v is ulong ul ? new BigInteger(ul) : Mantissa(Convert.ToDecimal(v), c.Scale);
                    o.B(17); o.B((byte)(m.Sign < 0 ? 0 : 1));
                    var bytes = new byte[16];
                    BigInteger.Abs(m).TryWriteBytes(bytes, out _, isUnsigned: true, isBigEndian: false);
                    o.Bytes(bytes);
                }
                break;
            case K.DateTime:
            {
                DateTime dt = isNull ? default : v is DateTimeOffset dto ? dto.DateTime : v is DateOnly don ? don.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v);
                if (isNull || dt.Year < 1753) { o.B(0); break; }
                int days = (dt.Date - Base1900).Days;
                long t300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                if (t300 >= 300L * 86400) { days++; t300 -= 300L * 86400; }
                o.B(8); o.I32(days); o.U32((uint)t300);
                break;
            }
            case K.Time:
            {
                if (isNull || v is not TimeSpan ts || ts < TimeSpan.Zero || ts >= TimeSpan.FromDays(1)) { o.B(0); break; }
                o.B(5); long t = ts.Ticks;
                for (int i = 0; i < 5; i++) o.B((byte)(t >> (8 * i)));
                break;
            }
            case K.NVarChar:
                if (isNull) o.U16(0xFFFF); else { var b = Encoding.Unicode.GetBytes(AsString(v)); o.U16(b.Length); o.Bytes(b); }
                break;
            case K.VarBinary:
                if (isNull) o.U16(0xFFFF); else { var b = (byte[])v; o.U16(b.Length); o.Bytes(b); }
                break;
            case K.NVarCharMax: case K.VarBinaryMax:
                if (isNull) { o.U64(ulong.MaxValue); break; }
                {
                    var b = c.Kind == K.VarBinaryMax ? (byte[])v : Encoding.Unicode.GetBytes(AsString(v));
                    o.U64((ulong)b.Length);
                    if (b.Length > 0) { o.I32(b.Length); o.Bytes(b); }
                    o.I32(0);
                }
                break;
            case K.Guid:
                if (isNull) o.B(0); else { o.B(16); o.Bytes(((Guid)v).ToByteArray()); }
                break;
        }
    }

    public static string AsString(object v) => v switch
    {
        string s => s,
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF"),
        IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };

    // ---- tokens ----
    public static void Done(TdsBuf o, byte token, int status, int curCmd, long rows)
    {
        o.B(token); o.U16(status); o.U16(curCmd); o.I64(rows);
    }

    public static void Error(TdsBuf o, int number, string msg, byte cls = 16, string proc = "", int line = 1)
    {
        if (msg.Length > 4000) msg = msg.Substring(0, 4000);
        // Every error carries this fixed server name and a state of 1, unlike SQL Server, which
        // sends its own server name and the error's actual state.
        string srv = "SQLSTANDIN";
        if (proc.Length > 128) proc = proc.Substring(0, 128);
        o.B(0xAA);
        o.U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + srv.Length * 2 + 1 + proc.Length * 2 + 4);
        o.I32(number); o.B(1); o.B(cls);
        o.UsVarChar(msg); o.BVarChar(srv); o.BVarChar(proc); o.I32(line);
    }

    public static void EnvString(TdsBuf o, byte type, string nv, string ov)
    {
        o.B(0xE3); o.U16(1 + 1 + nv.Length * 2 + 1 + ov.Length * 2);
        o.B(type); o.BVarChar(nv); o.BVarChar(ov);
    }

    public static void EnvBytes(TdsBuf o, byte type, byte[] nv, byte[] ov)
    {
        o.B(0xE3); o.U16(1 + 1 + nv.Length + 1 + ov.Length);
        o.B(type); o.B((byte)nv.Length); o.Bytes(nv); o.B((byte)ov.Length); o.Bytes(ov);
    }

    public static void ColMetadata(TdsBuf o, List<Col> cols)
    {
        o.B(0x81); o.U16(cols.Count);
        foreach (var c in cols)
        {
            o.U32(0);        // user type
            // Every column is flagged nullable with user type 0, whatever the source column
            // allows, unlike SQL Server, which reports each column's real nullability.
            o.U16(0x0009);   // nullable, updateable-unknown
            WriteTypeInfo(o, c);
            o.BVarChar(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
        }
    }
}
