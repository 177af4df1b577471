// Stands in for SQL Server: reads the parts of the TDS requests that SqlClient sends.
using System;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads little-endian values from the payload of one TDS request message.</summary>
    public class TdsReader
    {
        private readonly byte[] _data;

        public TdsReader(byte[] data, int position)
        {
            _data = data;
            Position = position;
        }

        public int Position { get; set; }

        public bool AtEnd
        {
            get { return Position >= _data.Length; }
        }

        public byte Byte()
        {
            return _data[Position++];
        }

        public byte[] Bytes(int count)
        {
            var result = new byte[count];
            Array.Copy(_data, Position, result, 0, count);
            Position += count;
            return result;
        }

        public ushort UShort()
        {
            ushort value = BitConverter.ToUInt16(_data, Position);
            Position += 2;
            return value;
        }

        public int Int()
        {
            int value = BitConverter.ToInt32(_data, Position);
            Position += 4;
            return value;
        }

        public uint UInt()
        {
            uint value = BitConverter.ToUInt32(_data, Position);
            Position += 4;
            return value;
        }

        public ulong ULong()
        {
            ulong value = BitConverter.ToUInt64(_data, Position);
            Position += 8;
            return value;
        }

        public string Unicode(int characters)
        {
            string value = Encoding.Unicode.GetString(_data, Position, characters * 2);
            Position += characters * 2;
            return value;
        }

        public string BVarChar()
        {
            return Unicode(Byte());
        }

        /// <summary>Skips ALL_HEADERS, which opens every SQL batch and RPC request.</summary>
        public void SkipAllHeaders()
        {
            int totalLength = BitConverter.ToInt32(_data, Position);
            Position += totalLength;
        }
    }
}
