// TDS encoding for the SQL Server stand-in: the token writer, the reader of RPC parameter values,
// and the column types that results are sent with.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

public class TokenWriter
{
    private readonly MemoryStream data = new MemoryStream();

    public int Length => (int)data.Length;
    public byte[] ToArray() => data.ToArray();
    public TokenWriter Byte(byte b) { data.WriteByte(b); return this; }
    public TokenWriter Bytes(byte[] b) { data.Write(b); return this; }
    public TokenWriter UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
    public TokenWriter UShortBE(int v) => Byte((byte)(v >> 8)).Byte((byte)v);
    public TokenWriter Int(int v) => Bytes(BitConverter.GetBytes(v));
    public TokenWriter Long(long v) => Bytes(BitConverter.GetBytes(v));
    public TokenWriter BVarChar(string s) => Byte((byte)s.Length).Bytes(Encoding.Unicode.GetBytes(s));
    public TokenWriter UsVarChar(string s) => UShort(s.Length).Bytes(Encoding.Unicode.GetBytes(s));

    public TokenWriter EnvChange(byte type, string newValue, string oldValue)
    {
        var body = new TokenWriter().Byte(type).BVarChar(newValue).BVarChar(oldValue);
        return Byte(0xE3).UShort(body.Length).Bytes(body.ToArray());
    }

    public TokenWriter EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        var body = new TokenWriter().Byte(type).Byte((byte)newValue.Length).Bytes(newValue).Byte((byte)oldValue.Length).Bytes(oldValue);
        return Byte(0xE3).UShort(body.Length).Bytes(body.ToArray());
    }

    public TokenWriter Error(string message)
    {
        // SQL Server sends the real error number, state and severity of each error, but this token
        // always sends 50000, state 1 and class 16, so a client that branches on the error number
        // or the severity sees the same values for every error.
        var body = new TokenWriter().Int(50000).Byte(1).Byte(16).UsVarChar(message).BVarChar("").BVarChar("").Int(1);
        return Byte(0xAA).UShort(body.Length).Bytes(body.ToArray());
    }

    /// <summary>
    /// SQL Server puts the token of the statement that finished in CurCmd, but this token always
    /// sends 0xC1, whatever the statement was.
    /// </summary>
    public TokenWriter Done(int status, long count, byte token = 0xFD) => Byte(token).UShort(status).UShort(0xC1).Long(count);

    public TokenWriter ColMetadata(string[] names, ColumnType[] types, byte[] collation)
    {
        Byte(0x81).UShort(names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            // Every column gets user type 0 and flags 0x0001, which marks it nullable, even where
            // SQL Server would report NOT NULL.
            Int(0).UShort(0x0001);
            types[i].WriteTypeInfo(this, collation);
            BVarChar(names[i]);
        }
        return this;
    }
}

public class ColumnType
{
    private enum Kind { Int4, Int8, Bit, Float, Decimal, DateTime, NVarChar, VarBinary }
    private readonly Kind kind;
    private readonly byte scale;

    private ColumnType(Kind kind, byte scale = 0) { this.kind = kind; this.scale = scale; }

    /// <summary>The TDS type for a declared SQL type name, else for the first value of the column.</summary>
    public static ColumnType From(string typeName, object sample)
    {
        string t = (typeName ?? "").ToUpperInvariant();
        if (t.Contains("CHAR") || t.Contains("TEXT") || t.Contains("CLOB")) return new ColumnType(Kind.NVarChar);
        if (t.StartsWith("NUMERIC") || t.StartsWith("DECIMAL") || t.StartsWith("MONEY"))
            return new ColumnType(Kind.Decimal, (byte)(sample is double || (sample is string s && s.Contains('.')) ? 6 : 0));
        if (t.StartsWith("BIGINT")) return new ColumnType(Kind.Int8);
        if (t.Contains("INT")) return new ColumnType(sample is long l && (l > int.MaxValue || l < int.MinValue) ? Kind.Int8 : Kind.Int4);
        if (t.StartsWith("BIT")) return new ColumnType(Kind.Bit);
        if (t.Contains("DATE") || t.Contains("TIME")) return new ColumnType(Kind.DateTime);
        if (t.Contains("REAL") || t.Contains("FLOA") || t.Contains("DOUB")) return new ColumnType(Kind.Float);
        switch (sample)
        {
            case long l: return new ColumnType(l > int.MaxValue || l < int.MinValue ? Kind.Int8 : Kind.Int4);
            case double: return new ColumnType(Kind.Float);
            case byte[]: return new ColumnType(Kind.VarBinary);
            default: return new ColumnType(Kind.NVarChar);
        }
    }

    public void WriteTypeInfo(TokenWriter w, byte[] collation)
    {
        switch (kind)
        {
            case Kind.Int4: w.Byte(0x26).Byte(4); break;
            case Kind.Int8: w.Byte(0x26).Byte(8); break;
            case Kind.Bit: w.Byte(0x68).Byte(1); break;
            case Kind.Float: w.Byte(0x6D).Byte(8); break;
            // The precision is always 38. SQL Server declares the column's real precision, so only
            // the scale, 6 or 0 as chosen in From, varies here.
            case Kind.Decimal: w.Byte(0x6C).Byte(17).Byte(38).Byte(scale); break;
            case Kind.DateTime: w.Byte(0x6F).Byte(8); break;
            // A text column is always declared as NVARCHAR(MAX) with max length 0xFFFF, so its
            // values go out as PLP chunks in Write. SQL Server keeps the declared length of a
            // column such as nvarchar(50).
            case Kind.NVarChar: w.Byte(0xE7).UShort(0xFFFF).Bytes(collation); break;
            case Kind.VarBinary: w.Byte(0xA5).UShort(0xFFFF); break;
        }
    }

    public void Write(TokenWriter w, object value)
    {
        if (value == DBNull.Value) value = null;
        switch (kind)
        {
            case Kind.NVarChar:
            case Kind.VarBinary:
                if (value == null) { w.Long(-1); return; }
                byte[] bytes = value as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                w.Long(bytes.Length);
                if (bytes.Length > 0) w.Int(bytes.Length).Bytes(bytes);
                w.Int(0);
                return;
            case Kind.DateTime:
                DateTime? t = ToDateTime(value);
                if (t == null) { w.Byte(0); return; }
                var since = t.Value - new DateTime(1900, 1, 1);
                w.Byte(8).Int(since.Days).Int((int)Math.Round((since - TimeSpan.FromDays(since.Days)).TotalMilliseconds * 0.3));
                return;
        }
        decimal? number = ToDecimal(value);
        if (number == null) { w.Byte(0); return; }
        switch (kind)
        {
            case Kind.Int4: w.Byte(4).Int((int)number.Value); break;
            case Kind.Int8: w.Byte(8).Long((long)number.Value); break;
            case Kind.Bit: w.Byte(1).Byte((byte)(number.Value != 0 ? 1 : 0)); break;
            case Kind.Float: w.Byte(8).Bytes(BitConverter.GetBytes(value is double d ? d : (double)number.Value)); break;
            case Kind.Decimal:
                var magnitude = new BigInteger(Math.Abs(decimal.Round(number.Value, scale)) * (decimal)Math.Pow(10, scale));
                byte[] raw = magnitude.ToByteArray();
                byte[] sixteen = new byte[16];
                Array.Copy(raw, sixteen, Math.Min(raw.Length, 16));
                w.Byte(17).Byte((byte)(number.Value < 0 ? 0 : 1)).Bytes(sixteen);
                break;
        }
    }

    private static decimal? ToDecimal(object value)
    {
        switch (value)
        {
            case null: return null;
            case long l: return l;
            case double d: return (decimal)d;
            case string s: return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal v) ? v : null;
            default: return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }
    }

    private static readonly CultureInfo[] DateCultures = { CultureInfo.InvariantCulture, new CultureInfo("ru-RU"), new CultureInfo("en-US") };

    private static DateTime? ToDateTime(object value)
    {
        if (value is string s)
            foreach (var culture in DateCultures)
                if (DateTime.TryParse(s, culture, DateTimeStyles.None, out DateTime t)) return t;
        return null;
    }
}

/// <summary>Reads the parameters of an RPC request.</summary>
public class TdsReader
{
    private readonly byte[] data;
    private int position;

    public TdsReader(byte[] data, int position) { this.data = data; this.position = position; }

    public bool End => position >= data.Length;
    public byte Byte() => data[position++];
    public int UShort() { int v = BitConverter.ToUInt16(data, position); position += 2; return v; }
    public int Int() { int v = BitConverter.ToInt32(data, position); position += 4; return v; }
    public byte[] Take(int n) { byte[] b = data[position..(position + n)]; position += n; return b; }
    public string Unicode(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

    private byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(data, position);
        position += 8;
        if (total == ulong.MaxValue) return null;
        var buffer = new MemoryStream();
        for (int chunk = Int(); chunk != 0; chunk = Int()) buffer.Write(Take(chunk));
        return buffer.ToArray();
    }

    /// <summary>A TYPE_INFO and the value after it, as a CLR value (null for NULL).</summary>
    public object TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x1F: return null;
            case 0x30: return (long)Byte();
            case 0x34: return (long)BitConverter.ToInt16(Take(2));
            case 0x38: return (long)Int();
            case 0x7F: return BitConverter.ToInt64(Take(8));
            case 0x32: return Byte() != 0;
            case 0x3B: return (double)BitConverter.ToSingle(Take(4));
            case 0x3E: return BitConverter.ToDouble(Take(8));
            case 0x3D: return DateTimeValue(8);
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
            {
                Byte();
                int length = Byte();
                if (length == 0) return null;
                if (type == 0x68) return Byte() != 0;
                if (type == 0x6F) return DateTimeValue(length);
                if (type == 0x24) return new Guid(Take(16));
                byte[] b = Take(length);
                if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                return length switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b), 4 => (long)BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            }
            case 0x6A: case 0x6C: case 0x37: case 0x3F:
            {
                Byte(); Byte();
                int scale = Byte();
                int length = Byte();
                if (length == 0) return null;
                bool positive = Byte() == 1;
                var magnitude = new BigInteger(Take(length - 1), isUnsigned: true);
                decimal value = (decimal)magnitude / (decimal)Math.Pow(10, scale);
                return positive ? value : -value;
            }
            case 0x28:
            {
                int length = Byte();
                return length == 0 ? null : new DateTime(1, 1, 1).AddDays(Take(3).Select((b, i) => b << (8 * i)).Sum());
            }
            case 0x2A:
            {
                int scale = Byte();
                int length = Byte();
                if (length == 0) return null;
                byte[] b = Take(length);
                long time = 0;
                for (int i = length - 4; i >= 0; i--) time = (time << 8) | b[i];
                int days = b[length - 3] | (b[length - 2] << 8) | (b[length - 1] << 16);
                return new DateTime(1, 1, 1).AddDays(days).AddTicks(time * (long)Math.Pow(10, 7 - scale));
            }
            case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
            {
                int max = UShort();
                bool text = type != 0xA5 && type != 0xAD;
                if (text) Take(5);
                byte[] b;
                if (max == 0xFFFF) b = Plp();
                else { int length = UShort(); b = length == 0xFFFF ? null : Take(length); }
                if (b == null) return null;
                if (!text) return b;
                return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case 0x63: case 0x23: case 0x22:
            {
                Int();
                if (type != 0x22) Take(5);
                int length = Int();
                if (length == -1) return null;
                byte[] b = Take(length);
                return type == 0x63 ? Encoding.Unicode.GetString(b) : type == 0x23 ? Encoding.Latin1.GetString(b) : b;
            }
            default: throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
        }
    }

    private DateTime DateTimeValue(int length)
    {
        if (length == 4)
            return new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
        int days = Int();
        uint ticks = (uint)Int();
        return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
    }
}
