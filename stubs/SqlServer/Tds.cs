// Stand-in for SQL Server: reading and writing TDS packets, tokens and typed values.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>One whole TDS message (all its packets joined).</summary>
sealed record TdsMessage(byte Type, byte Status, byte[] Data)
{
    public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
    public bool ResetConnection => (Status & 0x08) != 0;

    /// <summary>Reads packets until the end-of-message bit; null when the client has gone.</summary>
    public static async Task<TdsMessage> ReadAsync(Stream stream)
    {
        var header = new byte[8];
        var data = new MemoryStream();
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!await FillAsync(stream, header)) return null;
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            var body = new byte[length - 8];
            if (!await FillAsync(stream, body)) return null;
            data.Write(body);
            if (first) { type = header[0]; status = header[1]; }
            if ((header[1] & 0x01) != 0) return new TdsMessage(type, status, data.ToArray());
        }
    }

    static async Task<bool> FillAsync(Stream stream, byte[] buffer)
    {
        try { await stream.ReadExactlyAsync(buffer); return true; }
        catch (EndOfStreamException) { return false; }
        catch (IOException) { return false; }
    }
}

/// <summary>Reads little-endian TDS fields from a message body.</summary>
sealed class TdsReader(byte[] data, int position = 0)
{
    public int Position = position;
    public bool AtEnd => Position >= data.Length;
    public byte Byte() => data[Position++];
    public ushort UShort() { var v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(Position)); Position += 2; return v; }
    public int Int() { var v = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(Position)); Position += 4; return v; }
    public uint UInt() => (uint)Int();
    public ulong ULong() { var v = BinaryPrimitives.ReadUInt64LittleEndian(data.AsSpan(Position)); Position += 8; return v; }
    public byte[] Bytes(int n) { var v = data.AsSpan(Position, n).ToArray(); Position += n; return v; }
    public string Unicode(int chars) { var v = Encoding.Unicode.GetString(data, Position, chars * 2); Position += chars * 2; return v; }
    public string BVarChar() => Unicode(Byte());
    public string UsVarChar() => Unicode(UShort());

    /// <summary>Skips the ALL_HEADERS block that starts SQL batches and RPC requests.</summary>
    public void SkipAllHeaders() => Position += BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(Position));
}

/// <summary>Builds the tokens of one reply and sends them as packets.</summary>
sealed class TdsWriter
{
    readonly MemoryStream buffer = new();
    public void Byte(byte v) => buffer.WriteByte(v);
    public void UShort(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); buffer.Write(b); }
    public void Int(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); buffer.Write(b); }
    public void Long(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); buffer.Write(b); }
    public void Bytes(ReadOnlySpan<byte> v) => buffer.Write(v);
    public void Unicode(string s) => buffer.Write(Encoding.Unicode.GetBytes(s));
    public void BVarChar(string s) { Byte((byte)s.Length); Unicode(s); }
    public void UsVarChar(string s) { UShort(s.Length); Unicode(s); }
    public int Length => (int)buffer.Length;

    /// <summary>Writes a token whose body starts with a 2-byte length.</summary>
    public void Sized(byte token, Action<TdsWriter> body)
    {
        var inner = new TdsWriter();
        body(inner);
        Byte(token); UShort(inner.Length); Bytes(inner.buffer.ToArray());
    }

    public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
    public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    public const ushort CmdSelect = 0xC1;

    public void DoneToken(byte token, ushort status, ushort command = 0, long rows = 0)
    {
        Byte(token); UShort(status); UShort(command); Long(rows);
    }

    public void Error(int number, string message, string server, string proc = "")
    {
        Sized(0xAA, w =>
        {
            w.Int(number); w.Byte(1); w.Byte(16);
            w.UsVarChar(message.Length > 4000 ? message[..4000] : message);
            w.BVarChar(server); w.BVarChar(proc); w.Int(1);
        });
    }

    public void EnvChange(byte type, string newValue, string oldValue) =>
        Sized(0xE3, w => { w.Byte(type); w.BVarChar(newValue); w.BVarChar(oldValue); });

    public void Clear() => buffer.SetLength(0);

    /// <summary>Sends what was written as one reply message, split into packets.</summary>
    public async Task SendAsync(Stream stream, int packetSize)
    {
        var data = buffer.ToArray();
        buffer.SetLength(0);
        int chunk = packetSize - 8, offset = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(chunk, data.Length - offset);
            var packet = new byte[n + 8];
            packet[0] = TdsMessage.Reply;
            packet[1] = (byte)(offset + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(n + 8));
            // Bytes 4 and 5 stay zero, whereas SQL Server puts the session's SPID there.
            packet[6] = id++;
            data.AsSpan(offset, n).CopyTo(packet.AsSpan(8));
            await stream.WriteAsync(packet);
            offset += n;
        } while (offset < data.Length);
        await stream.FlushAsync();
    }
}

/// <summary>A TDS data type (TYPE_INFO): how a column, parameter or return value is described and encoded.</summary>
sealed class TdsType
{
    public const byte Guid = 0x24, IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FloatN = 0x6D, MoneyN = 0x6E,
        DateTimeN = 0x6F, VarBinary = 0xA5, VarChar = 0xA7, Binary = 0xAD, Char = 0xAF, NVarChar = 0xE7, NChar = 0xEF,
        Image = 0x22, Text = 0x23, NText = 0x63;

    public byte Type;
    public int Length;          // bytes of the value (fixed and byte-length types) or max bytes (0xFFFF = max, sent in chunks; -1 = text/ntext/image)
    public byte Precision, Scale;

    /// <summary>The collation sent with character types and in the login: Latin1_General, case-insensitive (code page 1252).</summary>
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    static readonly Encoding Ansi = Encoding.GetEncoding(1252);
    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    bool IsUShortLength => Type is VarBinary or VarChar or Binary or Char or NVarChar or NChar;
    bool IsChunked => IsUShortLength && Length == 0xFFFF;
    bool HasCollation => Type is VarChar or Char or NVarChar or NChar;
    bool IsUnicode => Type is NVarChar or NChar;

    /// <summary>Picks the type a MariaDB column (or value) is sent as.</summary>
    public static TdsType ForColumn(Type clr, int size, int precision, int scale)
    {
        if (clr == typeof(bool)) return new() { Type = BitN, Length = 1 };
        if (clr == typeof(sbyte) || clr == typeof(byte)) return new() { Type = IntN, Length = 1 };
        if (clr == typeof(short)) return new() { Type = IntN, Length = 2 };
        if (clr == typeof(ushort) || clr == typeof(int)) return new() { Type = IntN, Length = 4 };
        if (clr == typeof(uint) || clr == typeof(long) || clr == typeof(ulong)) return new() { Type = IntN, Length = 8 };
        if (clr == typeof(float)) return new() { Type = FloatN, Length = 4 };
        if (clr == typeof(double)) return new() { Type = FloatN, Length = 8 };
        if (clr == typeof(decimal))
        {
            precision = Math.Clamp(precision, 1, 38);
            return new() { Type = DecimalN, Length = 17, Precision = (byte)precision, Scale = (byte)Math.Clamp(scale, 0, precision) };
        }
        // Every date and time goes out as the old datetime type, so it loses anything finer than
        // 1/300 second. SQL Server sends date, time, datetime2 and datetimeoffset as their own
        // types.
        if (clr == typeof(DateTime) || clr == typeof(DateOnly) || clr == typeof(DateTimeOffset)) return new() { Type = DateTimeN, Length = 8 };
        if (clr == typeof(System.Guid)) return new() { Type = Guid, Length = 16 };
        if (clr == typeof(byte[])) return new() { Type = VarBinary, Length = size is > 0 and <= 8000 ? size : 0xFFFF };
        return new() { Type = NVarChar, Length = size is > 0 and <= 4000 ? size * 2 : 0xFFFF };
    }

    /// <summary>Reads a TYPE_INFO as sent with an RPC parameter; fixed and legacy long types become their nullable/var forms.</summary>
    public static TdsType Read(TdsReader r)
    {
        byte type = r.Byte();
        switch (type)
        {
            case 0x30: return new() { Type = IntN, Length = 1 };
            case 0x32: return new() { Type = BitN, Length = 1 };
            case 0x34: return new() { Type = IntN, Length = 2 };
            case 0x38: return new() { Type = IntN, Length = 4 };
            case 0x7F: return new() { Type = IntN, Length = 8 };
            case 0x3B: return new() { Type = FloatN, Length = 4 };
            case 0x3E: return new() { Type = FloatN, Length = 8 };
            case 0x3C: return new() { Type = MoneyN, Length = 8 };
            case 0x7A: return new() { Type = MoneyN, Length = 4 };
            case 0x3A: return new() { Type = DateTimeN, Length = 4 };
            case 0x3D: return new() { Type = DateTimeN, Length = 8 };
            case Guid: case IntN: case BitN: case FloatN: case MoneyN: case DateTimeN:
                return new() { Type = type, Length = r.Byte() };
            case DecimalN: case NumericN:
                r.Byte(); // values are always written back with 16 bytes of magnitude
                return new() { Type = type, Length = 17, Precision = r.Byte(), Scale = r.Byte() };
            case VarBinary: case Binary:
                return new() { Type = type, Length = r.UShort() };
            case VarChar: case Char: case NVarChar: case NChar:
                var t = new TdsType { Type = type, Length = r.UShort() };
                r.Bytes(5);
                return t;
            case Image: case Text: case NText:
                r.Int();
                if (type != Image) r.Bytes(5);
                return new() { Type = type, Length = -1 };
            default:
                throw new NotSupportedException($"TDS parameter type 0x{type:X2} is not supported by the stand-in");
        }
    }

    /// <summary>Reads a parameter value of this type; DBNull for NULL.</summary>
    public object ReadValue(TdsReader r)
    {
        if (Length == -1) // text, ntext, image: 4-byte length then the bytes
        {
            int n = r.Int();
            return n < 0 ? DBNull.Value : Decode(r.Bytes(n));
        }
        if (IsChunked)
        {
            if (r.ULong() == ulong.MaxValue) return DBNull.Value;
            var all = new MemoryStream();
            for (uint n; (n = r.UInt()) != 0;) all.Write(r.Bytes((int)n));
            return Decode(all.ToArray());
        }
        if (IsUShortLength)
        {
            int n = r.UShort();
            return n == 0xFFFF ? DBNull.Value : Decode(r.Bytes(n));
        }
        int len = r.Byte();
        if (len == 0) return DBNull.Value;
        var b = r.Bytes(len);
        switch (Type)
        {
            case IntN: return len switch { 1 => (object)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case BitN: return b[0] != 0;
            case FloatN: return len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case Guid: return new System.Guid(b);
            case MoneyN:
                long money = len == 4 ? BitConverter.ToInt32(b) : ((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4);
                return money / 10000m;
            case DateTimeN:
                return len == 4
                    ? Epoch1900.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : Epoch1900.AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
            default: // decimal, numeric: sign byte, then the magnitude
                var magnitude = new BigInteger(b.AsSpan(1), isUnsigned: true);
                var value = (decimal)magnitude / (decimal)BigInteger.Pow(10, Scale);
                return b[0] == 0 ? -value : value;
        }
    }

    object Decode(byte[] bytes) => Type switch
    {
        VarBinary or Binary or Image => bytes,
        NVarChar or NChar or NText => Encoding.Unicode.GetString(bytes),
        _ => Ansi.GetString(bytes),
    };

    public void WriteInfo(TdsWriter w)
    {
        w.Byte(Type);
        if (IsUShortLength) w.UShort(Length); else w.Byte((byte)Length);
        if (Type is DecimalN or NumericN) { w.Byte(Precision); w.Byte(Scale); }
        if (HasCollation) w.Bytes(Collation);
    }

    /// <summary>Writes a value of this type, converting it from whatever MariaDB returned.</summary>
    public void WriteValue(TdsWriter w, object value)
    {
        if (value is DateTime dt && dt < new DateTime(1753, 1, 1) && Type == DateTimeN) value = null;
        if (value == null || value is DBNull)
        {
            if (IsChunked) w.Long(-1);
            else if (IsUShortLength) w.UShort(0xFFFF);
            else w.Byte(0);
            return;
        }
        if (IsUShortLength)
        {
            byte[] bytes = value as byte[] ?? (IsUnicode ? Encoding.Unicode : Type is VarChar or Char ? Ansi : Encoding.UTF8).GetBytes(AsString(value));
            if (IsChunked)
            {
                w.Long(bytes.Length);
                if (bytes.Length > 0) { w.Int(bytes.Length); w.Bytes(bytes); }
                w.Int(0);
            }
            else { w.UShort(bytes.Length); w.Bytes(bytes); }
            return;
        }
        w.Byte((byte)Length);
        switch (Type)
        {
            case IntN:
                long n = value is ulong u ? unchecked((long)u) : Convert.ToInt64(value);
                w.Bytes(BitConverter.GetBytes(n).AsSpan(0, Length));
                break;
            case BitN: w.Byte(Convert.ToBoolean(value) ? (byte)1 : (byte)0); break;
            case FloatN:
                if (Length == 4) w.Bytes(BitConverter.GetBytes(Convert.ToSingle(value))); else w.Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
                break;
            case Guid: w.Bytes((value is System.Guid g ? g : new System.Guid(AsString(value))).ToByteArray()); break;
            case MoneyN:
                long money = (long)Math.Round(Convert.ToDecimal(value) * 10000m);
                if (Length == 4) w.Int((int)money); else { w.Int((int)(money >> 32)); w.Int((int)money); }
                break;
            case DateTimeN:
                var d = ToDateTime(value);
                if (Length == 4) { w.UShort((d - Epoch1900).Days); w.UShort((int)d.TimeOfDay.TotalMinutes); break; }
                int days = (d.Date - Epoch1900).Days, ticks = (int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                if (ticks >= 300 * 86400) { days++; ticks = 0; }
                w.Int(days); w.Int(ticks);
                break;
            default: // decimal, numeric: sign byte and 16 bytes of magnitude at this type's scale
                var m = Math.Round(Convert.ToDecimal(value), Scale);
                w.Byte(m < 0 ? (byte)0 : (byte)1);
                var mag = new byte[16];
                ToScaled(m, Scale).TryWriteBytes(mag, out _, isUnsigned: true);
                w.Bytes(mag);
                break;
        }
    }

    static BigInteger ToScaled(decimal m, int scale)
    {
        var bits = decimal.GetBits(m);
        int current = (bits[3] >> 16) & 0xFF;
        var mag = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
        return current <= scale ? mag * BigInteger.Pow(10, scale - current) : mag / BigInteger.Pow(10, current - scale);
    }

    static DateTime ToDateTime(object v) => v switch
    {
        DateTime d => d,
        DateOnly d => d.ToDateTime(TimeOnly.MinValue),
        DateTimeOffset d => d.DateTime,
        _ => Convert.ToDateTime(v, System.Globalization.CultureInfo.InvariantCulture),
    };

    static string AsString(object v) => v switch
    {
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF").TrimEnd('.'),
        _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture),
    };
}
