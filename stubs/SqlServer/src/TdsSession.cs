// Stands in for SQL Server: one client connection, from PRELOGIN to the last request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Speaks TDS 7.4 with one SqlClient connection: PRELOGIN (no encryption), LOGIN7 (the login's
    /// database, user and password open the MariaDB connection), SQL batches, RPC requests and
    /// attentions. Each request is answered by a MariaDbBridge.
    /// </summary>
    public class TdsSession
    {
        private const byte SqlBatchPacket = 0x01;
        private const byte RpcPacket = 0x03;
        private const byte TabularResultPacket = 0x04;
        private const byte AttentionPacket = 0x06;
        private const byte Login7Packet = 0x10;
        private const byte PreloginPacket = 0x12;

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly string _mariaHost;
        private readonly int _mariaPort;
        private int _packetSize = 4096;
        private MariaDbBridge _bridge;

        public TdsSession(TcpClient client, string mariaHost, int mariaPort)
        {
            _client = client;
            _stream = client.GetStream();
            _mariaHost = mariaHost;
            _mariaPort = mariaPort;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type;
                    byte[] payload = ReadMessage(out type);
                    if (payload == null)
                        break;
                    if (!Handle(type, payload))
                        break;
                }
            }
            catch (IOException)
            {
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine("SQL Server stand-in: " + exception);
            }
            finally
            {
                if (_bridge != null)
                    _bridge.Dispose();
                _client.Close();
            }
        }

        private bool Handle(byte type, byte[] payload)
        {
            var response = new TdsWriter();
            switch (type)
            {
                case PreloginPacket:
                    WriteMessage(Prelogin());
                    return true;
                case Login7Packet:
                    bool loggedIn = Login(payload, response);
                    WriteMessage(response.ToArray());
                    return loggedIn;
                case SqlBatchPacket:
                    var batch = new TdsReader(payload, 0);
                    batch.SkipAllHeaders();
                    string text = Encoding.Unicode.GetString(payload, batch.Position, payload.Length - batch.Position);
                    _bridge.ExecuteBatch(text, response);
                    break;
                case RpcPacket:
                    var rpc = new TdsReader(payload, 0);
                    rpc.SkipAllHeaders();
                    _bridge.ExecuteRpc(rpc, response);
                    break;
                case AttentionPacket:
                    response.Done(0xFD, TdsWriter.DoneAttention, 0, 0);
                    break;
                default:
                    response.Error(40000, 1, 16, "The SQL Server stand-in does not answer TDS message type 0x" + type.ToString("X2") + ".", "");
                    response.Done(0xFD, TdsWriter.DoneError, 0, 0);
                    break;
            }
            WriteMessage(response.ToArray());
            return true;
        }

        /// <summary>The PRELOGIN answer: a server version, encryption not supported, no MARS.</summary>
        private static byte[] Prelogin()
        {
            var options = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0x00, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }),
                new KeyValuePair<byte, byte[]>(0x01, new byte[] { 0x02 }),
                new KeyValuePair<byte, byte[]>(0x02, new byte[] { 0x00 }),
                new KeyValuePair<byte, byte[]>(0x03, new byte[0]),
                new KeyValuePair<byte, byte[]>(0x04, new byte[] { 0x00 }),
            };
            var header = new MemoryStream();
            var data = new MemoryStream();
            int offset = options.Count * 5 + 1;
            foreach (KeyValuePair<byte, byte[]> option in options)
            {
                header.WriteByte(option.Key);
                header.WriteByte((byte)((offset + data.Length) >> 8));
                header.WriteByte((byte)(offset + data.Length));
                header.WriteByte((byte)(option.Value.Length >> 8));
                header.WriteByte((byte)option.Value.Length);
                data.Write(option.Value, 0, option.Value.Length);
            }
            header.WriteByte(0xFF);
            data.WriteTo(header);
            return header.ToArray();
        }

        /// <summary>
        /// Reads LOGIN7 and opens the MariaDB connection with its user, password and database; a
        /// refusal from MariaDB comes back as SQL Server's login errors.
        /// </summary>
        private bool Login(byte[] payload, TdsWriter response)
        {
            var reader = new TdsReader(payload, 8);
            int packetSize = reader.Int();
            string user = LoginString(payload, 40, false);
            string password = LoginString(payload, 44, true);
            string database = LoginString(payload, 68, false);

            try
            {
                _bridge = new MariaDbBridge(_mariaHost, _mariaPort, user, password, database);
            }
            catch (Exception exception)
            {
                var mariaError = exception as MySqlConnector.MySqlException;
                bool unknownDatabase = mariaError != null && mariaError.Number == 1049;
                if (unknownDatabase)
                    response.Error(4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.", "");
                response.Error(18456, 1, 14, "Login failed for user '" + user + "'. " + exception.Message, "");
                response.Done(0xFD, TdsWriter.DoneError, 0, 0);
                return false;
            }

            if (packetSize >= 512 && packetSize <= 32767)
                _packetSize = packetSize;
            response.EnvChange(1, _bridge.Database, "master");
            response.EnvChangeCollation(TdsType.DefaultCollation);
            response.EnvChange(4, _packetSize.ToString(), "4096");
            response.LoginAck("SqlServerStandIn", new byte[] { 15, 0, 0x07, 0xD0 });
            response.Done(0xFD, TdsWriter.DoneFinal, 0, 0);
            return true;
        }

        /// <summary>A LOGIN7 string from its offset/length pair; the password is unscrambled as TDS asks.</summary>
        private static string LoginString(byte[] payload, int position, bool password)
        {
            int offset = BitConverter.ToUInt16(payload, position);
            int length = BitConverter.ToUInt16(payload, position + 2);
            var bytes = new byte[length * 2];
            Array.Copy(payload, offset, bytes, 0, bytes.Length);
            if (password)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i] ^ 0xA5;
                    bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
            }
            return Encoding.Unicode.GetString(bytes);
        }

        /// <summary>Reads packets up to the end of a message; null when the client has gone.</summary>
        private byte[] ReadMessage(out byte type)
        {
            type = 0;
            var message = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 8))
                    return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                var body = new byte[length - 8];
                if (!ReadExactly(body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                    return message.ToArray();
            }
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }

        /// <summary>Sends a tabular-result message in packets of the negotiated size.</summary>
        private void WriteMessage(byte[] payload)
        {
            int chunk = _packetSize - 8;
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(chunk, payload.Length - offset);
                bool last = offset + length >= payload.Length;
                var packet = new byte[length + 8];
                packet[0] = TabularResultPacket;
                packet[1] = last ? (byte)0x01 : (byte)0x00;
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Array.Copy(payload, offset, packet, 8, length);
                _stream.Write(packet, 0, packet.Length);
                offset += length;
            }
            while (offset < payload.Length);
            _stream.Flush();
        }
    }
}
