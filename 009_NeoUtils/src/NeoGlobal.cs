using System;

namespace NeoUtils
{
	public class NeoGlobal
	{        
        public static string GetTempDir()
        {
            return System.IO.Path.GetTempPath();
        }

        /// <summary>
        /// Prueba si se puede realizar una conexi n mediante una URL determinada intentando obtener el HTML de la URL que se le
        /// pase como par metro
        /// </summary>
        /// <param name="url">URL de la que se desea probar que el acceso es posible</param>
        /// <returns>Devuelve True si se puede acceder a la URL y False si no es posible el acceso.</returns>
        public static bool IsURLAvailable(string url)
        {
            try
            {
                System.Text.StringBuilder strBuffer = new System.Text.StringBuilder();
                byte[] downloadedData = new byte[8192];

                if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://"))
                {
                    url = "http://" + url;
                }

                System.Net.HttpWebRequest myHttpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                // Any failure, including non-success HTTP status, connection errors or a null url,
                // is caught and reported as false.
                System.Net.HttpWebResponse myHttpWebResponse = (System.Net.HttpWebResponse)myHttpWebRequest.GetResponse();
                System.IO.Stream strmResponse = myHttpWebResponse.GetResponseStream();
                string sData = null;
                int intnum = 0;

                // The whole body is read in 8192-byte chunks, so the check succeeds only if the
                // full response downloads.
                do
                {
                    intnum = strmResponse.Read(downloadedData, 0, downloadedData.Length);

                    if (intnum != 0)
                    {
                        // Bytes are decoded as ASCII only to fill the buffer; the text itself is
                        // never returned.
                        sData = System.Text.Encoding.ASCII.GetString(downloadedData, 0, intnum);
                        strBuffer.Append(sData);
                    }
                }
                while (intnum > 0);

                // Closing the response releases the connection; it is skipped if reading throws.
                myHttpWebResponse.Close();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
	}
}
