/*
 * Wires ASP.NET controls to the client-side Tip and UnTip script calls. AddTooltip sets
 * onmouseover to call Tip with the escaped text and sets onmouseout to call UnTip. Each option
 * helper returns a 'NAME,value' fragment, and the params overloads append these fragments after
 * the text, each with a leading comma. For example, AddTooltip(c, "Hi", WIDTH(200), STICKY(true))
 * yields Tip('Hi',WIDTH,200,STICKY,true);. String values pass through EncodeJsString so they stay
 * inside single-quoted script literals.
 */
namespace integradbaccess.util
{
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class ToolTipUtil
    {
        public static void AddTooltip(WebControl control, string text)
        {
            control.Attributes.Add("onmouseover", "Tip('" + EncodeJsString(text) + "');");
            control.Attributes.Add("onmouseout", "UnTip();");
        }
        public static void AddTooltip(HtmlControl control, string text)
        {
            control.Attributes.Add("onmouseover", "Tip('" + EncodeJsString(text) + "');");
            control.Attributes.Add("onmouseout", "UnTip();");
        }
        /// <summary>
        /// The parameters are inserted as raw script without escaping, so they are meant to come
        /// from the helpers below. An empty params array produces the same output as the
        /// two-argument overload.
        /// </summary>
        public static void AddTooltip(WebControl control, string text, params string[] parameters)
        {
            string newParams = "";
            foreach (string param in parameters)
            {
                // The leading comma also separates the first fragment from the quoted text.
                newParams += "," + param;
            }
            control.Attributes.Add("onmouseover", "Tip('" + EncodeJsString(text) + "'" + newParams + ");");
            control.Attributes.Add("onmouseout", "UnTip();");
        }
        public static void AddTooltip(HtmlControl control, string text, params string[] parameters)
        {
            string newParams = "";
            foreach (string param in parameters)
            {
                newParams += "," + param;
            }
            control.Attributes.Add("onmouseover", "Tip('" + EncodeJsString(text) + "'" + newParams + ");");
            control.Attributes.Add("onmouseout", "UnTip();");
        }

        /// <summary>
        /// Escapes backslash, both quote characters, CR, LF and the two Unicode line separators so
        /// the value stays within a single-quoted literal on one line. For example, it's becomes
        /// it\'s. A null value becomes an empty string.
        /// </summary>
        private static string EncodeJsString(string value)
        {
            if (value == null)
                return "";

            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    // The backslash is doubled so that an existing backslash does not start an
                    // escape in the output.
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    // U+2028 and U+2029 end a line inside older JavaScript string literals, so
                    // they are written as escapes as well.
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Numeric options are appended without quotes or escaping, so WIDTH(200) gives WIDTH,200.
        /// </summary>
        public static string WIDTH(int width)
        {
            return "WIDTH," + width;
        }

        public static string HEIGHT(int height)
        {
            return "HEIGHT," + height;
        }

        public static string BGCOLOR(string bgColor)
        {
            return "BGCOLOR,'" + EncodeJsString(bgColor) + "'";
        }

        public static string BGIMG(string bgImgPath)
        {
            return "BGIMG,'" + EncodeJsString(bgImgPath) + "'";
        }

        /// <summary>
        /// Boolean options emit the lowercase script literal true or false.
        /// </summary>
        public static string CLICKCLOSE(bool clickClose)
        {
            if (clickClose)
                return "CLICKCLOSE,true";
            else
                return "CLICKCLOSE,false";

        }

        public static string CLICKSTICKY(bool clickSticky)
        {
            if (clickSticky)
                return "CLICKSTICKY,true";
            else
                return "CLICKSTICKY,false";
        }

        public static string CLOSEBTN(bool closeBtn)
        {
            if (closeBtn)
                return "CLOSEBTN,true";
            else
                return "CLOSEBTN,false";
        }

        public static string FONTCOLOR(string color)
        {
            return "FONTCOLOR,'" + EncodeJsString(color) + "'";
        }

        public static string TITLEFONTCOLOR(string color)
        {
            return "TITLEFONTCOLOR,'" + EncodeJsString(color) + "'";
        }

        public static string TITLEBGCOLOR(string color)
        {
            return "TITLEBGCOLOR,'" + EncodeJsString(color) + "'";
        }

        public static string FONTFACE(string font)
        {
            return "FONTFACE,'" + EncodeJsString(font) + "'";
        }

        /// <summary>
        /// The size is wrapped as a quoted pixel string: FONTSIZE(12) gives FONTSIZE,'12px'.
        /// </summary>
        public static string FONTSIZE(int size)
        {
            return "FONTSIZE,'" + size + "px'";
        }

        public static string TITLEFONTFACE(string font)
        {
            return "TITLEFONTFACE,'" + EncodeJsString(font) + "'";
        }

        public static string TITLEFONTSIZE(int size)
        {
            return "TITLEFONTSIZE,'" + size + "px'";
        }

        public static string FONTWEIGHT(bool isBold)
        {
            if (isBold)
                return "FONTWEIGHT,'bold'";
            else
                return "FONTWEIGHT,'normal'";
        }

        public static string STICKY(bool sticky)
        {
            if (sticky)
                return "STICKY,true";
            else
                return "STICKY,false";
        }

        /// <summary>
        /// The value is emitted unquoted: DURATION(3000) gives DURATION,3000.
        /// </summary>
        public static string DURATION(int miliseconds)
        {
            return "DURATION," + miliseconds;
        }

        //align = left | right | center | justify 
        public static string TEXTALIGN(string align)
        {
            return "TEXTALIGN,'" + EncodeJsString(align) + "'";
        }

        /// <summary>
        /// The int title is quoted, so TITLE(5) gives TITLE,'5', which passes a string argument.
        /// </summary>
        public static string TITLE(int title)
        {
            return "TITLE,'" + title + "'";
        }
        // align = left | right | center
        public static string TITLEALIGN(string align)
        {
            return "TITLEALIGN,'" + EncodeJsString(align) + "'";
        }
        public static string FOLLOWMOUSE(bool followMouse)
        {
            if (followMouse)
                return "FOLLOWMOUSE,true";
            else
                return "FOLLOWMOUSE,false";
        }

        /// <summary>
        /// The value is passed as a bare number, and no range is enforced here.
        /// </summary>
        public static string OPACITY(int opacity)
        {
            return "OPACITY," + opacity;
        }
    }
}
