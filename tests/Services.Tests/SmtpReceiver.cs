using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Services.Tests
{
    /// <summary>
    /// A small SMTP server for the tests on 127.0.0.1: it accepts every message (AUTH LOGIN/PLAIN
    /// included) and keeps what it receives.
    /// </summary>
    public sealed class SmtpReceiver : IDisposable
    {
        public class Message
        {
            public string From, Login, Password, Data;
            public List<string> To = new List<string>();

            /// <summary>Data, with quoted-printable soft breaks and escapes undone where it is so encoded.</summary>
            public string Text
            {
                get
                {
                    if (!Data.Contains("Content-Transfer-Encoding: quoted-printable"))
                        return Data;
                    string text = Data.Replace("=\r\n", "");
                    return Regex.Replace(text, "=([0-9A-F]{2})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
                }
            }
        }

        readonly TcpListener listener;
        readonly List<Message> received = new List<Message>();

        public SmtpReceiver(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public List<Message> Received
        {
            get { lock (received) return new List<Message>(received); }
        }

        public void Clear()
        {
            lock (received) received.Clear();
        }

        void Accept()
        {
            try
            {
                while (true)
                    using (TcpClient client = listener.AcceptTcpClient())
                        Talk(client.GetStream());
            }
            catch (Exception) { }
        }

        void Talk(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            Message message = new Message();
            writer.WriteLine("220 127.0.0.1 SMTP test receiver");
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant();
                if (verb == "EHLO" || verb == "HELO")
                    writer.WriteLine("250-127.0.0.1\r\n250 AUTH LOGIN PLAIN");
                else if (line.StartsWith("AUTH LOGIN", StringComparison.OrdinalIgnoreCase))
                {
                    writer.WriteLine("334 VXNlcm5hbWU6");
                    message.Login = Decode(reader.ReadLine());
                    writer.WriteLine("334 UGFzc3dvcmQ6");
                    message.Password = Decode(reader.ReadLine());
                    writer.WriteLine("235 Authenticated");
                }
                else if (line.StartsWith("AUTH PLAIN", StringComparison.OrdinalIgnoreCase))
                {
                    string[] parts = Decode(line.Substring(11)).Split('\0');
                    message.Login = parts[1];
                    message.Password = parts[2];
                    writer.WriteLine("235 Authenticated");
                }
                else if (verb == "MAIL")
                {
                    message.From = Address(line);
                    writer.WriteLine("250 OK");
                }
                else if (verb == "RCPT")
                {
                    message.To.Add(Address(line));
                    writer.WriteLine("250 OK");
                }
                else if (verb == "DATA")
                {
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    StringBuilder data = new StringBuilder();
                    while ((line = reader.ReadLine()) != null && line != ".")
                        data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    message.Data = data.ToString();
                    lock (received) received.Add(message);
                    message = new Message();
                    writer.WriteLine("250 OK");
                }
                else if (verb == "QUIT")
                {
                    writer.WriteLine("221 Bye");
                    return;
                }
                else
                    writer.WriteLine("250 OK");
            }
        }

        static string Decode(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64.Trim()));
        }

        static string Address(string line)
        {
            return Regex.Match(line, "<([^>]*)>").Groups[1].Value;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
