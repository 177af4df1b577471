/*
 * Reads network facts about the running machine: the physical address of the first interface that
 * is up, the address an outside HTTP service reports for this machine, and the first address the
 * host name resolves to. Each method is independent and keeps no state.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;

namespace JallaRa.Network
{
    public static class Network
    {
        /// <summary>
        /// Metodo para obtener la direccion Mac de la primera interfaz de red activa del equipo.
        /// Si no se encuentra ninguna se devuelve una lista vacia.
        /// </summary>
        public static List<string> GetMacAddresses()
        {
            var computerMacs = new List<string>();
            var nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface item in nics)
            {
                // Only the first interface whose status is Up is taken, so the list holds at most
                // one entry. That entry is written as hex digits with no separators.
                if (item.OperationalStatus == OperationalStatus.Up)
                {
                    computerMacs.Add(item.GetPhysicalAddress().ToString());
                    break;
                }
            }
            return computerMacs;
        }
        /// <summary>
        /// Metodo para obtener el IP de la conexion al exterior
        /// </summary>
        public static string GetExternalIP()
        {
            string ip = "";
            // The address service comes from the appSetting "externalIPUrl" when it is set.
            string url = System.Configuration.ConfigurationManager.AppSettings["externalIPUrl"];
            // When the setting is missing or empty, a built-in address is used instead.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(string.IsNullOrEmpty(url) ? "http://www.whatismyip.com/automation/n09230945.asp" : url);

            request.ContentType = "text/html; charset=utf-8";
            HttpWebResponse response;

            try
            {
                // Any failure to get a response, including error status codes that GetResponse
                // raises as exceptions, returns the empty string.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch
            {
                return ip;
            }
            if (response.StatusCode == HttpStatusCode.OK)
            {
                Stream receiveStream = response.GetResponseStream();
                StreamReader readStream = new StreamReader(receiveStream);
                // The whole body is returned as it is, so any whitespace or markup the service
                // adds stays in the result.
                ip = readStream.ReadToEnd();
            }
            return ip;
        }
        /// <summary>
        /// Metodo para obtener el Ip
        /// </summary>
        public static string GetIP()
        {
            string hostName;
            hostName = Dns.GetHostName(); // Obtenemos el nombre de equipo
            // Returns the first address the resolver lists, which can be IPv6 or a loopback
            // address depending on the machine. An empty address list throws.
            return Dns.GetHostEntry(hostName).AddressList[0].ToString(); // Obtenemos la direccion IP
        }
    }
}
