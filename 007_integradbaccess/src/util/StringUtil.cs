using System;
using System.Windows.Forms;
using System.Drawing;
using System.Web;
using IntegraReport;
using IntegraReport.RTFReport;
using System.Text;
using integradbaccess.Domain;

namespace integradbaccess.util
{
    /// <summary>
    /// Static helpers for input checks, pixel-width text fitting and RTF output; the instance
    /// constructor holds no state.
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StringUtil"/> class.
        /// </summary>
        public StringUtil() { }

        /// <summary>
        /// Comprova si el email té la sintaxi correcta
        /// </summary>
        /// <param name="inputEmail">el string a comprovar</param>
        /// <returns><c>true</c> if [is email syntax] [the specified input email]; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException">if the inputTExt is null</exception>
        public static bool isEmailSyntax(string inputEmail)
        {
            //regular expression a comprobar
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            // The regex is built on every call; a null input makes IsMatch throw
            // ArgumentNullException.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);
            if (re.IsMatch(inputEmail))
            {
                return true; //valor correcto: mail correcto   
            }
            else
            {
                return false; // valor incorrecto s'ha de mostrar el missatge      
            }
        }
           
        /// <summary>
        /// Comprova si el string tiene syntaxi correcta de numérico entero
        /// </summary>
        /// <param name="inputText">El texto a analizar</param>
        /// <returns></returns>
        public static bool isInteger(string inputText)
        {
            //regular expression a comprobar
            string strRegex = "^([0-9]+)$";
            // Only ASCII digits match, so a sign, spaces or an empty string give false; any length
            // is accepted, even one beyond the range of int.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);
            if (re.IsMatch(inputText))
            {
                return true; //valor correcto: número entero   
            }
            else
            {
                return false; // valor incorrecto s'ha de mostrar el missatge      
            }   
        }

        public static bool isDoubleSimple(string inputText)
        {
            // Accepts exactly one digit, a comma and one or two digits, e.g. "3,5" or "3,25";
            // "3.5", "12,5" and "3" are rejected.
            string strRegex = "^((\\d{1},\\d{1,2}){1})$";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);
            if (re.IsMatch(inputText))
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Calcula la longitud d'una cadena
        /// </summary>
        /// <param name="name">La cadena a calcular</param> 
        /// <param name="fontToFit">La font que portará la cadena</param>
        /// <returns></returns>
        public static Size lengthRenderString(string name, Font fontToFit)
        {
            // Size in pixels as TextRenderer would draw the text, so it depends on the font and
            // not on the character count.
            return TextRenderer.MeasureText(name, fontToFit);
        }

        /// <summary>
        /// Divideix un string amb la longitud determinada
        /// </summary>
        /// <param name="name">La cadena a dividir</param>
        /// <param name="fontToFit">La font que portará el string</param>
        /// <param name="fitSize">La longitud marcada en píxels</param>
        /// <returns>El string resultant</returns>
        public static string fitString(string name, Font fontToFit, int fitSize)
        {
            // Greedy word wrap: words are added to stringCalc until adding the next one would pass
            // fitSize.
            string result = "";
            string[] wordSeparate = name.Split(' ');
            string stringCalc = "";
            int i = 1;
            foreach (string word in wordSeparate)
            {
                // Width is measured with a leading space even for the first word, so a line is
                // judged slightly wider than it is drawn.
                if (TextRenderer.MeasureText(stringCalc + " " + word, fontToFit).Width > fitSize)
                {
                    // The word that overflows still goes on the current line, so an emitted line
                    // can be wider than fitSize.
                    result += stringCalc + " " + word;
                    // No newline after the last word, so the result never ends with "\n".
                    if (i < wordSeparate.Length)
                        result += "\n";
                    stringCalc = "";
                }
                else
                {
                    // Starting without a space keeps a new line from beginning with a blank.
                    if (stringCalc.Length == 0)
                        stringCalc = word;
                    else
                        stringCalc = stringCalc + " " + word;
                    // Pending words are flushed only at the last word; when the last word
                    // overflows they were already written on line 104.
                    if (i == wordSeparate.Length)
                        result += stringCalc;
                }
                i++;
            }
            return result;
        }
        /// <summary>
        /// Divideix un string amb la longitud determinada
        /// </summary>
        /// <param name="name">La cadena a dividir</param>
        /// <param name="fontToFit">La font que portará el string</param>
        /// <param name="fitSize">La longitud marcada en píxels</param>
        /// <returns>El string resultant</returns>
        public static string fitStringByChar(string name, Font fontToFit, int fitSize)
        {
            // Keeps the default of cutting at the first newline.
            return fitStringByChar(name, fontToFit, fitSize, true);
        }
        /// <summary>
        /// Divideix un string amb la longitud determinada
        /// </summary>
        /// <param name="name">La cadena a dividir</param>
        /// <param name="fontToFit">La font que portará el string</param>
        /// <param name="fitSize">La longitud marcada en píxels</param>
        /// <param name="checkEndOfLine">Indica si cal comprovar els \n</param>
        /// <returns>El string resultant</returns>
        public static string fitStringByChar(string name, Font fontToFit, int fitSize, Boolean checkEndOfLine)
        {
            // Null or empty input comes back unchanged.
            string result = name;
            if (!String.IsNullOrEmpty(name))
            {
                Size sz = TextRenderer.MeasureText(name, fontToFit);
                // Text is cut when it is too wide, or when newlines are checked and it holds one.
                if (sz.Width > fitSize || (checkEndOfLine && name.Contains("\n")))
                {
                    System.IO.StringReader readText = new System.IO.StringReader(name);
                    char[] charNext = { ' ' };
                    // Initialize has no effect on a char array, and charNext keeps the ' ' it was
                    // created with.
                    charNext.Initialize();
                    sz.Width = 0;
                    result = "";
                    // Reads one character at a time and stops at end of text, once the width
                    // reaches fitSize, or right after a "\n" when newlines are checked; the
                    // character that reaches the limit and the "\n" are both kept.
                    while  (readText.Peek() > -1 && sz.Width < fitSize && !(checkEndOfLine && (charNext[0].ToString() == "\n")))
                    {
                        readText.Read(charNext, 0, 1);
                        result += charNext[0].ToString();
                        sz = TextRenderer.MeasureText(result, fontToFit);
                    }
                    // The ellipsis is added only when something was cut, and it is added after the
                    // width check, so the result can be wider than fitSize.
                    if (result != name)
                        result += "...";
                }
            }
            return result;
        }

        /// <summary>
        /// Trims the text string from the input text string
        /// </summary>
        /// <param name="inputText">The input text. if it is null, the instance is returned</param>
        /// <param name="trimString">The string to trim. If it is null or empty, the inputText is returned</param>
        /// <returns></returns>
        public static string trim(string inputText, string trimString)
        {
            // Removes every repeated copy from the end, e.g. trim("a--", "-") gives "a"; the start
            // of the text is left alone.
            string tmp = inputText;

            if (tmp != null)
                while (!String.IsNullOrEmpty(trimString) && tmp.EndsWith(trimString))
                    tmp = tmp.Substring(0, tmp.Length - trimString.Length);

            return tmp;
        }

        /// <summary>
        /// Elimina els dos últims decimals d'un double per poder visualitzar-lo sense les
        /// dues posicions, només s'eliminen els zeros, si no només s'eliminen los dos últims decimals
        /// </summary>
        /// <param name="number">El double del qual en volem eliminar els decimals</param>
        /// <returns>El número amb o sense els dos últims decimals</returns>
        public static string fitDecimalsOnDoubleNumbers(double number)
        {
            // "#.00" uses the current culture; the comma checks assume a comma as decimal
            // separator, so with a dot culture nothing is removed. Zero gives ",00" and then an
            // empty string.
            String strNumber = number.ToString("#.00");
            // Example with a comma culture: 5 gives "5,00" then "5", 5.5 gives "5,50" then "5,5",
            // and 5.25 stays "5,25".
            if (strNumber.EndsWith(",00"))
                strNumber = strNumber.Substring(0, strNumber.Length - 3);
            else if (strNumber.Contains(",") && strNumber.EndsWith("0"))
                strNumber = strNumber.Substring(0, strNumber.Length - 1);
            return strNumber;
        }
        
        /// <summary>
        /// Converteix un string a codi RTF
        /// </summary>
        /// <param name="s">El string</param>
        /// <returns></returns>
        public static string RTFEncode(string s)
        {
            // UTF-16 little-endian, so buffer[0] is the low byte of the character.
            UnicodeEncoding enc = new UnicodeEncoding();
            // Backslashes are doubled before the loop, so the added escapes are not doubled again.
            s = s.Replace(@"\", @"\\");
            StringBuilder sb = new StringBuilder();
            foreach (char c in s.ToCharArray())
            {
                // The range '0'..'z' passes braces and most punctuation through unchanged;
                // characters below '0' other than space, tab, CR and LF are hex-escaped.
                if (c >= '0' && c <= 'z' || c == '\n' || c == ' ' || c == '\t' || c == '\r')
                    sb.Append(c);
                else
                {
                    // convert your character to a string
                    if (c == 0x20AC) {
                        // The euro sign and the right single quote are mapped to fixed byte codes;
                        // the low UTF-16 byte would not give them.
                        sb.Append("\\'80");
                    } else if (c == 0x2019) {
                        sb.Append("\\'92");
                    } else {
                        // For other characters only the low byte is written, so characters above
                        // 0xFF lose their high byte.
                        byte[] buffer = enc.GetBytes(new char[] { c });
                        string hex = @"\'" + ToHexString(buffer[0]);
                        sb.Append(hex);
                    }
                }
            }
            // return the final string replacing the newlines with /par
            return sb.ToString().Replace("\r\n", "\\par ").Replace("\n", "\\par ");
        }

        /// <summary>
        /// Genera un element RTF que serveix per la llista d'entrades d'un CV
        /// </summary>
        /// <param name="s">Entrada del CV</param>
        /// <returns></returns>
        private static String RTFtabbeedItem(String s)
        {
            // This fragment closes the open group and opens a hanging-indent paragraph with a tab
            // and a dash. It leaves a group open, so the caller must close it.
            String result = "\\par }\\pard \\qj \\fi-720\\li720\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin720\\itap0\\pararsid3170717 {\\f1\\fs20\\insrsid9338474\\charrsid8402481 \\tab - <SOMEITEM>}{\\f1\\fs20\\insrsid10954417\\charrsid8402481";
            // The item text is escaped, so a backslash in s cannot break the markup.
            result = result.Replace("<SOMEITEM>", RTFEncode(s));
            return result;
        }

        /// <summary>
        /// Start, style, text and end must run in this order for every cell.
        /// </summary>
        private static void FillCell(IReport report, String style, int row, int column, String text)
        {
            report.StartCellBlock(row, column);
            report.SetFontStyle(style);
            report.SetCellBlockText(text);
            report.EndCellBlock(row, column);
        }

        /// <summary>
        /// Genera un RTF basandoes a l'objecte Xml i l'objecte employee donats
        /// </summary>
        /// <param name="employee">L'empleat</param>
        /// <param name="xml">L'Xml</param>
        /// <returns></returns>
        public static String RTFPersonCV(Orh_Emp_Employee employee, IntegraDBAccess.Spec.SYREREN.SyrerenXMLReadings xml,
            String lblEducation, String lblInterest, String lblBiography, String lblPublications)
        {
            //"Education", "Areas of Interest", "Work history", "Research and Teaching Experience"
            StringBuilder result = new StringBuilder(
                "\\par }\\pard \\qj \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid3170717 {\\b\\f1\\insrsid10954417\\charrsid7410888 <NAMEANDSURENAME>}{\\f1\\insrsid7021569\\charrsid7410888" + RTFEncode("\n"));
            // The table holds the photo cell on the left and the titles and contacts cell on the
            // right.
            RTFReport rtf = new RTFReport(true);
            StringBuilder leftCell = new StringBuilder();
            StringBuilder rightCell = new StringBuilder();
            // This bold group is closed on line 273.
            rightCell.Append(@"{\b\f1\fs20\insrsid10954417\charrsid8402481");
            //Primera linea en negrita amb primer títol
            if (xml.MainTitle != null)
                rightCell.Append(RTFEncode(xml.MainTitle + "\n"));
            foreach (String s in xml.SecondTitles)
                rightCell.AppendLine(RTFEncode(s + "\n"));
            // Lines 274 to 283 use AppendLine, so their line breaks pass through RTFEncode and
            // become \par.
            rightCell.AppendLine(@"}\pard\par");
            // Email is added without a null check, unlike the fields after it.
            leftCell.AppendLine(xml.Email);
            if (xml.Phone != null)
                leftCell.AppendLine("Tel: " + xml.Phone);
            if (xml.Fax != null)
                leftCell.AppendLine("Fax: " + xml.Fax);
            if (xml.Street != null)
                leftCell.AppendLine(xml.Street);
            if (xml.PostalCode != null)
                leftCell.AppendLine(xml.PostalCode + " " + xml.Province);
            // The contact block is escaped as a whole after it is built, so "Tel:" and the values
            // are escaped too.
            rightCell.AppendLine(RTFEncode(leftCell.ToString()));

            // Stays empty if the download or decoding fails, and then the whole table is left out.
            String imgCode = "";
            try {
                // Any error while fetching or decoding is swallowed; neither the response nor the
                // stream is disposed.
                System.Net.WebRequest request = System.Net.WebRequest.Create(xml.PictureUrl);
                System.IO.Stream s = request.GetResponse().GetResponseStream();
                System.Drawing.Bitmap image = new Bitmap(s);

                // 128 is the size passed for the embedded picture.
                imgCode = rtf.GetImageCode(image, 128);
            } catch (Exception) { }
            // Column widths as percentages: 20 for the photo and 80 for the text.
            int[] widths = {20 , 80};
            rtf.CreateTable(1, 2);
            rtf.SetTableWidthPercentage(100);
            rtf.SetCellWidths(widths);
            rtf.SetCellTransparent(0, 0);
            rtf.SetFontStyle("arial-12-normal-#000000");
            // The image code is already RTF and goes in as it is.
            FillCell(rtf, "arial-12-normal-#000000", 0, 0, imgCode);
            FillCell(rtf, "arial-12-normal-#000000", 0, 1, rightCell.ToString());
            // Check if picture exists
            if (imgCode.Length > 0)
                result.Append(rtf.GetTableCode());

            // Replaced after the table is appended, so the name placeholder is filled in the
            // header only.
            result = result.Replace("<NAMEANDSURENAME>", RTFEncode(employee.Name + " " + employee.Surname + "\n"));

            // Insert education part if exists
            if (xml.AcademicBackground.Length > 0)
            {
                result.Append(@"\par }{\f1\fs20\insrsid10954417\charrsid8402481 \tab }{\b\f1\fs20\insrsid10954417\charrsid8402481 <EDUCATION>");
                // The placeholder is replaced right after each heading is appended, before any
                // item text that could contain it is added.
                result = result.Replace("<EDUCATION>", RTFEncode(lblEducation));
                foreach (String s in xml.AcademicBackground)
                    result.Append(RTFtabbeedItem(s));
            }
            // Insert areas of interest part if exists
            if (xml.AreasOfInterest.Length > 0)
            {
                result.Append(
                    "\\par }{\\b\\f1\\insrsid1853203\\charrsid7410888  \r\n\t\t\t\t\t\\par }\\pard \\qj \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid1853203 {\\f1\\fs20\\insrsid1853203\\charrsid8402481 \\tab }{\\b\\f1\\fs20\\insrsid1853203\\charrsid8402481 <INTEREST>");
                result = result.Replace("<INTEREST>", RTFEncode(lblInterest));
                foreach (String s in xml.AreasOfInterest)
                    result.Append(RTFtabbeedItem(s));
            }
            // Insert work history if exists
            if (xml.CareerHistory.Length > 0)
            {
                result.Append("\\par }{\\b\\f1\\insrsid1853203\\charrsid7410888  \r\n\t\t\t\t\t\\par }\\pard \\qj \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid1853203 {\\f1\\fs20\\insrsid1853203\\charrsid8402481 \\tab }{\\b\\f1\\fs20\\insrsid1853203\\charrsid8402481 <BIOGRAPHY>");
                result = result.Replace("<BIOGRAPHY>", RTFEncode(lblBiography));
                String item = "\\par }\\pard \\qj \\fi-720\\li720\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin720\\itap0\\pararsid13377660 {\\f1\\fs20\\insrsid13377660\\charrsid8402481 \\tab \\tab <BIOGRAPHYITEM>";
                // CareerHistory is one string split into lines, while the other sections are
                // arrays.
                String[] items = xml.CareerHistory.Split('\n');
                foreach (String s in items)
                {
                    result.Append(item.Replace("<BIOGRAPHYITEM>", RTFEncode(s)));
                }
            }
            // Insert publications if exists
            if (xml.Publications.Length > 0)
            {
                result.Append(
                    "\\par }{\\b\\f1\\insrsid1853203\\charrsid7410888  \r\n\t\t\t\t\t\\par }\\pard \\qj \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0\\pararsid1853203 {\\f1\\fs20\\insrsid1853203\\charrsid8402481 \\tab }{\\b\\f1\\fs20\\insrsid1853203\\charrsid8402481 <PUBLICATIONS>");
                result = result.Replace("<PUBLICATIONS>", RTFEncode(lblPublications));
                foreach (String s in xml.Publications)
                    result.Append(RTFtabbeedItem(s));
            }
            // Closes the last open group and ends in a left-aligned paragraph. The result is a
            // fragment that leaves one group open, not a complete RTF document.
            result.Append(@"\par }\pard \ql \li0\ri0\widctlpar\aspalpha\aspnum\faauto\adjustright\rin0\lin0\itap0\pararsid2900437 {\insrsid10954417\charrsid2900437");
            

            return result.ToString();
        }

        /// <summary>
        /// Converteix un byte en dos caràcters hexadecimals (eg. $05  à  "05")
        /// </summary>
        /// <param name="Byte"></param>
        /// <returns></returns>
        private static string ToHexString(byte Byte)
        {
            // Upper-case hex pair for a byte, e.g. 0xE9 gives "E9"; high nibble first.
            char[] Digit =
            {
                        '0', '1', '2', '3', '4', '5',
                        '6', '7', '8', '9', 'A', 'B',
                        'C', 'D', 'E', 'F'
                        };

            //convert the byte to an integer
            //(so we can perform the shift and bitwise opertations)
            int i = Byte;

            //shift and mask to get the first character
            //and store it in the first position of the string
            string hs = Digit[i >> 4].ToString();
            //shift and mask to get the second character
            //and store it in the second position of the string
            hs += Digit[i & 0x0F].ToString();

            //return the string
            return hs;
        }
    }
}
