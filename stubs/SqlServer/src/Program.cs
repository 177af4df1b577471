// Stands in for SQL Server: a small TDS listener that hands every statement to MariaDB.
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Listens where SqlClient looks for SQL Server and serves each client on its own thread; the
    /// Browser answers on UDP 1434 of the same address for a named instance.
    /// Settings: appSettings Listen (host:port, default 127.0.0.1:1433) and MariaDB (host:port,
    /// default 127.0.0.1:3306); the environment variables SQLSERVER_LISTEN and SQLSERVER_MARIADB
    /// override them.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string listen = Setting("SQLSERVER_LISTEN", "Listen", "127.0.0.1:1433");
            string mariaDb = Setting("SQLSERVER_MARIADB", "MariaDB", "127.0.0.1:3306");

            string listenHost;
            int listenPort;
            SplitHostPort(listen, 1433, out listenHost, out listenPort);
            string mariaHost;
            int mariaPort;
            SplitHostPort(mariaDb, 3306, out mariaHost, out mariaPort);

            var listener = new TcpListener(IPAddress.Parse(listenHost), listenPort);
            listener.Start();
            var browser = new Thread(() => Browser.Run(IPAddress.Parse(listenHost), listenPort));
            browser.IsBackground = true;
            browser.Start();
            Console.WriteLine("SQL Server stand-in listening on " + listenHost + ":" + listenPort + ", MariaDB at " + mariaHost + ":" + mariaPort);

            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new TdsSession(client, mariaHost, mariaPort);
                var thread = new Thread(session.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        private static string Setting(string environmentName, string appSettingName, string defaultValue)
        {
            string value = Environment.GetEnvironmentVariable(environmentName);
            if (string.IsNullOrEmpty(value))
                value = ConfigurationManager.AppSettings[appSettingName];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        private static void SplitHostPort(string value, int defaultPort, out string host, out int port)
        {
            int colon = value.LastIndexOf(':');
            host = colon < 0 ? value : value.Substring(0, colon);
            port = colon < 0 ? defaultPort : int.Parse(value.Substring(colon + 1));
        }
    }
}
