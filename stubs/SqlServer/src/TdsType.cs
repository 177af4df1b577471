// Stands in for SQL Server: the TDS data types, their TYPE_INFO and their values, both ways.
using System;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One TDS data type as it stands in COLMETADATA, RETURNVALUE and RPC parameters.</summary>
    public class TdsType
    {
        public const byte IntN = 0x26;
        public const byte BitN = 0x68;
        public const byte FloatN = 0x6D;
        public const byte MoneyN = 0x6E;
        public const byte DateTimeN = 0x6F;
        public const byte DecimalN = 0x6A;
        public const byte NumericN = 0x6C;
        public const byte GuidN = 0x24;
        public const byte DateN = 0x28;
        public const byte TimeN = 0x29;
        public const byte DateTime2N = 0x2A;
        public const byte DateTimeOffsetN = 0x2B;
        public const byte BigVarBinary = 0xA5;
        public const byte BigBinary = 0xAD;
        public const byte BigVarChar = 0xA7;
        public const byte BigChar = 0xAF;
        public const byte NVarChar = 0xE7;
        public const byte NChar = 0xEF;
        public const byte Image = 0x22;
        public const byte Text = 0x23;
        public const byte NText = 0x63;

        /// <summary>Latin1_General_CI_AS, the collation announced at login and on every string.</summary>
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private const int Plp = 0xFFFF;
        private static readonly DateTime DateTimeBase = new DateTime(1900, 1, 1);
        private static Encoding _singleByte;

        public byte Code;
        public int MaxLength;
        public byte Precision;
        public byte Scale;
        public byte[] Collation;

        public TdsType(byte code, int maxLength)
        {
            Code = code;
            MaxLength = maxLength;
            if (IsCharacter)
                Collation = DefaultCollation;
        }

        private bool IsCharacter
        {
            get { return Code == NVarChar || Code == NChar || Code == BigVarChar || Code == BigChar || Code == Text || Code == NText; }
        }

        private bool IsUShortLength
        {
            get { return Code == NVarChar || Code == NChar || Code == BigVarChar || Code == BigChar || Code == BigVarBinary || Code == BigBinary; }
        }

        private bool IsLongLength
        {
            get { return Code == Image || Code == Text || Code == NText; }
        }

        private static Encoding SingleByte
        {
            get
            {
                if (_singleByte == null)
                {
                    try { _singleByte = Encoding.GetEncoding(1252); }
                    catch (Exception) { _singleByte = Encoding.GetEncoding("iso-8859-1"); }
                }
                return _singleByte;
            }
        }

        public static TdsType Decimal(byte precision, byte scale)
        {
            var type = new TdsType(DecimalN, 17);
            type.Precision = precision;
            type.Scale = scale;
            return type;
        }

        public static TdsType String(int characters)
        {
            return new TdsType(NVarChar, characters > 0 && characters <= 4000 ? characters * 2 : Plp);
        }

        public static TdsType Binary(int length)
        {
            return new TdsType(BigVarBinary, length > 0 && length <= 8000 ? length : Plp);
        }

        /// <summary>
        /// The type that SQL Server gives a result column of this .NET type. MariaDB widens integer
        /// expressions (COUNT, arithmetic) to BIGINT where SQL Server keeps INT, so a computed
        /// 64-bit column goes back as int.
        /// </summary>
        public static TdsType ForColumn(Type dataType, int size, int precision, int scale, bool computed)
        {
            if (dataType == typeof(bool)) return new TdsType(BitN, 1);
            if (dataType == typeof(byte)) return new TdsType(IntN, 1);
            if (dataType == typeof(sbyte) || dataType == typeof(short)) return new TdsType(IntN, 2);
            if (dataType == typeof(ushort) || dataType == typeof(int)) return new TdsType(IntN, 4);
            if (dataType == typeof(uint) || dataType == typeof(long) || dataType == typeof(ulong))
                return new TdsType(IntN, computed ? 4 : 8);
            if (dataType == typeof(float)) return new TdsType(FloatN, 4);
            if (dataType == typeof(double)) return new TdsType(FloatN, 8);
            if (dataType == typeof(decimal))
            {
                byte p = (byte)Math.Max(1, Math.Min(38, precision));
                return Decimal(p, (byte)Math.Max(0, Math.Min(p, scale)));
            }
            if (dataType == typeof(DateTime)) return new TdsType(DateTimeN, 8);
            if (dataType == typeof(TimeSpan))
            {
                var time = new TdsType(TimeN, 5);
                time.Scale = 7;
                return time;
            }
            if (dataType == typeof(Guid)) return new TdsType(GuidN, 16);
            if (dataType == typeof(byte[])) return Binary(size);
            return String(size);
        }

        /// <summary>Reads a TYPE_INFO, as it stands before an RPC parameter's value.</summary>
        public static TdsType Read(TdsReader reader)
        {
            byte code = reader.Byte();
            int fixedSize = FixedSize(code);
            if (fixedSize >= 0)
                return new TdsType(code, fixedSize);

            var type = new TdsType(code, 0);
            switch (code)
            {
                case DateN:
                    type.MaxLength = 3;
                    break;
                case TimeN:
                case DateTime2N:
                case DateTimeOffsetN:
                    type.Scale = reader.Byte();
                    break;
                case DecimalN:
                case NumericN:
                    type.MaxLength = reader.Byte();
                    type.Precision = reader.Byte();
                    type.Scale = reader.Byte();
                    break;
                case Image:
                case Text:
                case NText:
                    type.MaxLength = reader.Int();
                    break;
                default:
                    if (type.IsUShortLength)
                        type.MaxLength = reader.UShort();
                    else if (code == IntN || code == BitN || code == FloatN || code == MoneyN || code == DateTimeN || code == GuidN)
                        type.MaxLength = reader.Byte();
                    else
                        throw new NotSupportedException("TDS type 0x" + code.ToString("X2") + " is not supported by the SQL Server stand-in");
                    break;
            }
            if (type.IsCharacter)
                type.Collation = reader.Bytes(5);
            return type;
        }

        /// <summary>Size of the fixed-length types (INT4, DATETIME...); -1 for the others.</summary>
        private static int FixedSize(byte code)
        {
            switch (code)
            {
                case 0x1F: return 0;
                case 0x30: case 0x32: return 1;
                case 0x34: return 2;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: return 4;
                case 0x7F: case 0x3C: case 0x3D: case 0x3E: return 8;
                default: return -1;
            }
        }

        /// <summary>Reads a value of this type; NULL comes back as DBNull.</summary>
        public object ReadValue(TdsReader reader)
        {
            int fixedSize = FixedSize(Code);
            if (fixedSize >= 0)
                return fixedSize == 0 ? (object)DBNull.Value : Decode(Code, reader.Bytes(fixedSize));

            if (IsUShortLength && MaxLength == Plp)
                return DecodeVariable(ReadPlp(reader));
            if (IsUShortLength)
            {
                int length = reader.UShort();
                return length == 0xFFFF ? DBNull.Value : DecodeVariable(reader.Bytes(length));
            }
            if (IsLongLength)
            {
                int length = reader.Int();
                return length < 0 ? DBNull.Value : DecodeVariable(reader.Bytes(length));
            }

            int size = reader.Byte();
            return size == 0 ? (object)DBNull.Value : Decode(Code, reader.Bytes(size));
        }

        private static byte[] ReadPlp(TdsReader reader)
        {
            ulong total = reader.ULong();
            if (total == ulong.MaxValue)
                return null;
            var data = new System.IO.MemoryStream();
            while (true)
            {
                int chunk = reader.Int();
                if (chunk == 0)
                    break;
                byte[] bytes = reader.Bytes(chunk);
                data.Write(bytes, 0, bytes.Length);
            }
            return data.ToArray();
        }

        private object DecodeVariable(byte[] bytes)
        {
            if (bytes == null)
                return DBNull.Value;
            switch (Code)
            {
                case NVarChar:
                case NChar:
                case NText:
                    return Encoding.Unicode.GetString(bytes);
                case BigVarChar:
                case BigChar:
                case Text:
                    return SingleByte.GetString(bytes);
                default:
                    return bytes;
            }
        }

        private object Decode(byte code, byte[] b)
        {
            switch (code)
            {
                case IntN:
                case 0x30:
                case 0x34:
                case 0x38:
                case 0x7F:
                    switch (b.Length)
                    {
                        case 1: return b[0];
                        case 2: return BitConverter.ToInt16(b, 0);
                        case 4: return BitConverter.ToInt32(b, 0);
                        default: return BitConverter.ToInt64(b, 0);
                    }
                case BitN:
                case 0x32:
                    return b[0] != 0;
                case FloatN:
                case 0x3B:
                case 0x3E:
                    return b.Length == 4 ? (object)BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case MoneyN:
                case 0x3C:
                case 0x7A:
                    if (b.Length == 4)
                        return BitConverter.ToInt32(b, 0) / 10000m;
                    return (((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                case DateTimeN:
                case 0x3A:
                case 0x3D:
                    if (b.Length == 4)
                        return DateTimeBase.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return DateTimeBase.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                case DecimalN:
                case NumericN:
                    return ToDecimal(b, Scale);
                case GuidN:
                    return new Guid(b).ToString();
                case DateN:
                    return DateFromBytes(b, 0);
                case TimeN:
                    return new TimeSpan(TimeTicks(b, 0, b.Length));
                case DateTime2N:
                    return DateFromBytes(b, b.Length - 3).AddTicks(TimeTicks(b, 0, b.Length - 3));
                case DateTimeOffsetN:
                    DateTime utc = DateFromBytes(b, b.Length - 5).AddTicks(TimeTicks(b, 0, b.Length - 5));
                    return utc.AddMinutes(BitConverter.ToInt16(b, b.Length - 2));
                default:
                    throw new NotSupportedException("TDS type 0x" + code.ToString("X2") + " is not supported by the SQL Server stand-in");
            }
        }

        private static DateTime DateFromBytes(byte[] b, int offset)
        {
            int days = b[offset] | (b[offset + 1] << 8) | (b[offset + 2] << 16);
            return new DateTime(1, 1, 1).AddDays(days);
        }

        private long TimeTicks(byte[] b, int offset, int length)
        {
            long units = 0;
            for (int i = length - 1; i >= 0; i--)
                units = (units << 8) | b[offset + i];
            for (int i = Scale; i < 7; i++)
                units *= 10;
            return units;
        }

        private static decimal ToDecimal(byte[] b, byte scale)
        {
            var magnitude = new byte[b.Length];
            Array.Copy(b, 1, magnitude, 0, b.Length - 1);
            var integer = new BigInteger(magnitude);
            decimal value = (decimal)integer;
            for (int i = 0; i < scale; i++)
                value /= 10m;
            return b[0] == 1 ? value : -value;
        }

        /// <summary>Writes the TYPE_INFO of COLMETADATA and RETURNVALUE.</summary>
        public void WriteTypeInfo(TdsWriter writer)
        {
            writer.Byte(Code);
            switch (Code)
            {
                case DateN:
                    break;
                case TimeN:
                case DateTime2N:
                    writer.Byte(Scale);
                    break;
                case DecimalN:
                case NumericN:
                    writer.Byte((byte)MaxLength);
                    writer.Byte(Precision);
                    writer.Byte(Scale);
                    break;
                default:
                    if (IsUShortLength)
                        writer.UShort(MaxLength);
                    else
                        writer.Byte((byte)MaxLength);
                    break;
            }
            if (Collation != null)
                writer.Bytes(Collation);
        }

        /// <summary>Writes one value of this type; null and DBNull become the TDS NULL.</summary>
        public void WriteValue(TdsWriter writer, object value)
        {
            bool isNull = value == null || value is DBNull;
            if (IsUShortLength)
            {
                if (MaxLength == Plp)
                {
                    if (isNull)
                    {
                        writer.Long(-1);
                        return;
                    }
                    byte[] data = EncodeVariable(value);
                    writer.Long(data.Length);
                    if (data.Length > 0)
                    {
                        writer.Int(data.Length);
                        writer.Bytes(data);
                    }
                    writer.Int(0);
                    return;
                }
                if (isNull)
                {
                    writer.UShort(0xFFFF);
                    return;
                }
                byte[] bytes = EncodeVariable(value);
                writer.UShort(bytes.Length);
                writer.Bytes(bytes);
                return;
            }
            if (isNull)
            {
                writer.Byte(0);
                return;
            }
            byte[] encoded = Encode(value);
            writer.Byte((byte)encoded.Length);
            writer.Bytes(encoded);
        }

        private byte[] EncodeVariable(object value)
        {
            if (Code == BigVarBinary || Code == BigBinary)
            {
                var bytes = value as byte[];
                return bytes ?? Encoding.UTF8.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            string text = value is byte[] ? Encoding.UTF8.GetString((byte[])value) : Convert.ToString(value, CultureInfo.InvariantCulture);
            return Code == NVarChar || Code == NChar ? Encoding.Unicode.GetBytes(text) : SingleByte.GetBytes(text);
        }

        private byte[] Encode(object value)
        {
            switch (Code)
            {
                case IntN:
                    long integer = Convert.ToInt64(value, CultureInfo.InvariantCulture);
                    switch (MaxLength)
                    {
                        case 1: return new[] { checked((byte)integer) };
                        case 2: return BitConverter.GetBytes(checked((short)integer));
                        case 4: return BitConverter.GetBytes(checked((int)integer));
                        default: return BitConverter.GetBytes(integer);
                    }
                case BitN:
                    return new[] { Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? (byte)1 : (byte)0 };
                case FloatN:
                    return MaxLength == 4
                        ? BitConverter.GetBytes(Convert.ToSingle(value, CultureInfo.InvariantCulture))
                        : BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                case DecimalN:
                case NumericN:
                    return FromDecimal(Convert.ToDecimal(value, CultureInfo.InvariantCulture), Scale);
                case DateTimeN:
                    DateTime date = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                    int days = (date.Date - DateTimeBase).Days;
                    uint ticks = (uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3);
                    var result = new byte[8];
                    BitConverter.GetBytes(days).CopyTo(result, 0);
                    BitConverter.GetBytes(ticks).CopyTo(result, 4);
                    return result;
                case TimeN:
                    long units = ((TimeSpan)value).Ticks;
                    for (int i = Scale; i < 7; i++)
                        units /= 10;
                    int length = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                    var time = new byte[length];
                    Array.Copy(BitConverter.GetBytes(units), time, length);
                    return time;
                case GuidN:
                    return (value is Guid ? (Guid)value : new Guid(value.ToString())).ToByteArray();
                default:
                    throw new NotSupportedException("TDS type 0x" + Code.ToString("X2") + " is not written by the SQL Server stand-in");
            }
        }

        private static byte[] FromDecimal(decimal value, byte scale)
        {
            value = Math.Round(value, scale, MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(value);
            int valueScale = (bits[3] >> 16) & 0xFF;
            var magnitude = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
            magnitude *= BigInteger.Pow(10, scale - valueScale);
            var result = new byte[17];
            result[0] = value < 0 ? (byte)0 : (byte)1;
            byte[] bytes = magnitude.ToByteArray();
            Array.Copy(bytes, 0, result, 1, Math.Min(16, bytes.Length));
            return result;
        }

        /// <summary>The type a value is sent back in when the client declared a type the stand-in does not write.</summary>
        public TdsType ForReturn()
        {
            switch (Code)
            {
                case 0x30: return new TdsType(IntN, 1);
                case 0x34: return new TdsType(IntN, 2);
                case 0x38: return new TdsType(IntN, 4);
                case 0x7F: return new TdsType(IntN, 8);
                case 0x32: return new TdsType(BitN, 1);
                case 0x3B: return new TdsType(FloatN, 4);
                case 0x3E: return new TdsType(FloatN, 8);
                case 0x3A:
                case 0x3D:
                case DateN:
                case DateTime2N:
                case DateTimeOffsetN:
                    return new TdsType(DateTimeN, 8);
                case DateTimeN:
                    return new TdsType(DateTimeN, 8);
                case MoneyN:
                case 0x3C:
                case 0x7A:
                    return Decimal(19, 4);
                case NText:
                case Text:
                    return String(0);
                case Image:
                    return Binary(0);
                default:
                    return this;
            }
        }
    }
}
