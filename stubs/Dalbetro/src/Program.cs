// Stand-in for the Dalbetro web service (the maker's account and sign-in service, which can't be had).
// A plain HTTP server on 127.0.0.1 answering the GET actions that Neo's DalbetroIntegration sends
// to the system option CALNEREN_DALBETROINTEGRATIONURL, in the form DalbetroIntegration parses.
// Usage: mono Dalbetro.exe [--port N] [--data FILE] [--user ID,MAIL,PASSWORD]...
using System;
using System.Net;
using System.Text;

namespace Dalbetro
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int port = 8085;
            string dataFile = "dalbetro-users.txt";
            DalbetroService service = null;
            System.Collections.Generic.List<string[]> users = new System.Collections.Generic.List<string[]>();

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
                else if (args[i] == "--data" && i + 1 < args.Length) dataFile = args[++i];
                else if (args[i] == "--user" && i + 1 < args.Length) users.Add(args[++i].Split(new char[] { ',' }, 3));
                else
                {
                    Console.Error.WriteLine("usage: Dalbetro.exe [--port N] [--data FILE] [--user ID,MAIL,PASSWORD]...");
                    return 2;
                }
            }

            service = new DalbetroService(dataFile);
            foreach (string[] u in users)
                if (u.Length == 3) service.AddUser(u[0], u[1], u[2]);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Dalbetro stand-in listening on http://127.0.0.1:" + port + "/");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    string contentType;
                    string body = service.Answer(context.Request.Url.Query, out contentType);
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.StatusCode = 200;
                    context.Response.ContentType = contentType;
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }
    }
}
