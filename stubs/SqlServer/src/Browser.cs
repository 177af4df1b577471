// Stands in for the SQL Server Browser: tells SqlClient the port of a named instance.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Answers the question SqlClient asks for a server written as host\instance: a CLNT_UCAST_INST
    /// datagram on UDP 1434 (0x04 and the instance name) gets SVR_RESP (0x05, the length of the text,
    /// the text "ServerName;...;InstanceName;...;tcp;port;;") with the stand-in's own TCP port, as the
    /// stand-in serves every instance name.
    /// </summary>
    public static class Browser
    {
        public const int Port = 1434;

        public static void Run(IPAddress host, int tcpPort)
        {
            using (var udp = new UdpClient(new IPEndPoint(host, Port)))
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udp.Receive(ref from);
                    if (request.Length < 2 || request[0] != 0x04)
                        continue;
                    string instance = Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0');
                    byte[] text = Encoding.ASCII.GetBytes("ServerName;" + Dns.GetHostName() + ";InstanceName;" + instance
                        + ";IsClustered;No;Version;15.0.2000.0;tcp;" + tcpPort + ";;");
                    byte[] answer = new byte[3 + text.Length];
                    answer[0] = 0x05;
                    answer[1] = (byte)text.Length;
                    answer[2] = (byte)(text.Length >> 8);
                    Buffer.BlockCopy(text, 0, answer, 3, text.Length);
                    udp.Send(answer, answer.Length, from);
                }
            }
        }
    }
}
