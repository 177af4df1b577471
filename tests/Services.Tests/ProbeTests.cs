using System;
using System.Net;
using System.Text;
using System.Threading;
using NeoUtils;
using Xunit;

namespace Services.Tests
{
    /// <summary>
    /// NeoGlobal.IsURLAvailable and JallaRa's GetExternalIP against an HTTP server the test runs on
    /// 127.0.0.1 (GetExternalIP's address comes from the appSetting externalIPUrl in App.config).
    /// </summary>
    public class ProbeTests
    {
        /// <summary>Serves one prefix on 127.0.0.1: the body for "ok", 404 for anything else.</summary>
        static HttpListener Serve(string prefix, string body)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] bytes = Encoding.ASCII.GetBytes(body);
                        if (context.Request.Url.AbsolutePath.EndsWith("/missing"))
                            context.Response.StatusCode = 404;
                        else
                            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static int FreePort()
        {
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void URLIsAvailableOnlyWhenItsWholePageDownloads()
        {
            int port = FreePort();
            HttpListener listener = Serve("http://127.0.0.1:" + port + "/", new string('x', 20000));
            try
            {
                Assert.True(NeoGlobal.IsURLAvailable("127.0.0.1:" + port + "/page"));
                Assert.True(NeoGlobal.IsURLAvailable("http://127.0.0.1:" + port + "/page"));
                Assert.False(NeoGlobal.IsURLAvailable("http://127.0.0.1:" + port + "/missing"));
            }
            finally { listener.Close(); }
            Assert.False(NeoGlobal.IsURLAvailable("http://127.0.0.1:" + port + "/page"));
        }

        [Fact]
        public void ExternalIPIsReadFromTheAddressServiceOfTheSetting()
        {
            // Without the setting the code would ask the outside service it names.
            Assert.Equal("http://127.0.0.1:18089/ip/", System.Configuration.ConfigurationManager.AppSettings["externalIPUrl"]);
            HttpListener listener = Serve("http://127.0.0.1:18089/ip/", "203.0.113.7");
            try
            {
                Assert.Equal("203.0.113.7", JallaRa.Network.Network.GetExternalIP());
            }
            finally { listener.Close(); }
            Assert.Equal("", JallaRa.Network.Network.GetExternalIP());
        }
    }
}
