using System.Web;

namespace integradbaccess.util
{
    /// <summary>
    /// Prepara texto para los cuerpos HTML de los correos.
    /// </summary>
    public class StringParser
    {
        /// <param name="text">Texto a convertir.</param>
        /// <param name="isHtml">true si el texto ya es HTML y no se debe codificar.</param>
        /// <returns>El texto con los saltos de línea como &lt;br/&gt;; null pasa a "".</returns>
        public static string parseTextToHtml(string text, bool isHtml)
        {
            if (text == null)
                return "";
            if (!isHtml)
                text = HttpUtility.HtmlEncode(text);
            return text.Replace("\r\n", "<br/>").Replace("\n", "<br/>");
        }
    }
}
