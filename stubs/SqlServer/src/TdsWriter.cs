// Stands in for SQL Server: writes the TDS tokens that SqlClient reads (results, errors, login).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Builds the payload of one TDS response message.</summary>
    public class TdsWriter
    {
        public const ushort DoneFinal = 0x00;
        public const ushort DoneMore = 0x01;
        public const ushort DoneError = 0x02;
        public const ushort DoneCount = 0x10;
        public const ushort DoneAttention = 0x20;

        public const ushort CommandSelect = 0xC1;

        private readonly MemoryStream _stream = new MemoryStream();

        public byte[] ToArray()
        {
            return _stream.ToArray();
        }

        public void Byte(byte value)
        {
            _stream.WriteByte(value);
        }

        public void Bytes(byte[] value)
        {
            _stream.Write(value, 0, value.Length);
        }

        public void UShort(int value)
        {
            Byte((byte)value);
            Byte((byte)(value >> 8));
        }

        public void Int(int value)
        {
            Bytes(BitConverter.GetBytes(value));
        }

        public void Long(long value)
        {
            Bytes(BitConverter.GetBytes(value));
        }

        /// <summary>B_VARCHAR: a one-byte character count, then UCS-2.</summary>
        public void BVarChar(string value)
        {
            value = value ?? "";
            Byte((byte)value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>US_VARCHAR: a two-byte character count, then UCS-2.</summary>
        public void UsVarChar(string value)
        {
            value = value ?? "";
            UShort(value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        public void Done(byte token, ushort status, ushort command, long rowCount)
        {
            Byte(token);
            UShort(status);
            UShort(command);
            Long(rowCount);
        }

        public void Error(int number, byte state, byte severity, string message, string procedure)
        {
            var body = new TdsWriter();
            body.Int(number);
            body.Byte(state);
            body.Byte(severity);
            body.UsVarChar(message);
            body.BVarChar("SqlServerStandIn");
            body.BVarChar(procedure ?? "");
            body.Int(1);
            byte[] bytes = body.ToArray();
            Byte(0xAA);
            UShort(bytes.Length);
            Bytes(bytes);
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var body = new TdsWriter();
            body.Byte(type);
            body.BVarChar(newValue);
            body.BVarChar(oldValue);
            byte[] bytes = body.ToArray();
            Byte(0xE3);
            UShort(bytes.Length);
            Bytes(bytes);
        }

        public void EnvChangeCollation(byte[] collation)
        {
            Byte(0xE3);
            UShort(3 + collation.Length);
            Byte(7);
            Byte((byte)collation.Length);
            Bytes(collation);
            Byte(0);
        }

        public void LoginAck(string programName, byte[] version)
        {
            var body = new TdsWriter();
            body.Byte(1);
            // TDS 7.4, written high byte first as the protocol asks.
            body.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            body.BVarChar(programName);
            body.Bytes(version);
            byte[] bytes = body.ToArray();
            Byte(0xAD);
            UShort(bytes.Length);
            Bytes(bytes);
        }

        public void ColumnMetadata(IList<TdsColumn> columns)
        {
            Byte(0x81);
            UShort(columns.Count);
            foreach (TdsColumn column in columns)
            {
                Int(0);
                // Nullable, read/write unknown.
                UShort(0x09);
                column.Type.WriteTypeInfo(this);
                BVarChar(column.Name);
            }
        }

        public void Row(IList<TdsColumn> columns, object[] values)
        {
            Byte(0xD1);
            for (int i = 0; i < columns.Count; i++)
                columns[i].Type.WriteValue(this, values[i]);
        }

        public void ReturnStatus(int value)
        {
            Byte(0x79);
            Int(value);
        }

        public void ReturnValue(int ordinal, string name, TdsType type, object value)
        {
            Byte(0xAC);
            UShort(ordinal);
            BVarChar(name);
            Byte(0x01);
            Int(0);
            UShort(0x09);
            type.WriteTypeInfo(this);
            type.WriteValue(this, value);
        }
    }

    /// <summary>A result column: its name and its TDS type.</summary>
    public class TdsColumn
    {
        public TdsColumn(string name, TdsType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }

        public TdsType Type { get; private set; }
    }
}
