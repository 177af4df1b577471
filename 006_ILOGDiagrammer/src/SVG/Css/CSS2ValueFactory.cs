/*
 * Turns CSS property name and value pairs into CSSValue objects. CreateCSSValue maps the exact
 * text "inherit" to one shared value first. CreateCSSValueImp then dispatches on the property name
 * to a builder: colors go to CreateColor, sizes and spacing go to CreateLength or CreateIdentifier
 * by their first character, and comma lists go to CreateListOfIdendifiers. Builders fill a
 * PrimitiveValue's type code, text and parsed data. Unhandled properties and unrecognized colors
 * yield null.
 */
using System;
using System.Collections;
using System.Drawing;

namespace ILOG.Diagrammer.SVG.Css
{
    internal class CSS2ValueFactory
    {
        private static string INHERIT_STR = "inherit";
        /// <summary>
        /// Single instance returned for every "inherit" value; its CssText is read-only.
        /// </summary>
        private static CSSValue INHERIT = new aCSSValue();

        protected static Hashtable _colors;
        private static readonly System.Globalization.NumberFormatInfo _format = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// Fills the keyword table once, before the class is first used. Keys must be lowercase
        /// because CreateCSSValueImp lowercases color values before the lookup.
        /// </summary>
        static CSS2ValueFactory() {
            _colors = new Hashtable(50);
            _colors.Add("black", Color.Black);
            _colors.Add("silver", Color.FromArgb(192, 192, 192));
            _colors.Add("gray", Color.Gray);
            _colors.Add("white", Color.White);
            _colors.Add("maroon", Color.FromArgb(128, 0, 0));
            _colors.Add("red", Color.Red);
            _colors.Add("purple", Color.FromArgb(128, 0, 128));
            _colors.Add("green", Color.FromArgb(0, 128, 0));
            _colors.Add("lime", Color.FromArgb(0, 255, 0));
            _colors.Add("olive", Color.FromArgb(128, 128, 0));
            _colors.Add("yellow", Color.FromArgb(255, 255, 0));
            _colors.Add("navy", Color.FromArgb(0, 0, 128));
            _colors.Add("blue", Color.Blue);
            _colors.Add("teal", Color.FromArgb(0, 128, 128));
            _colors.Add("aqua", Color.FromArgb(0, 255, 255));
        }

        public CSSValue CreateCSSValue(Declaration pair) {
            return CreateCSSValue(pair.PropertyName, pair.PropertyValue);
        }

        /// <summary>
        /// The "inherit" test is an exact, case-sensitive match made before the property dispatch,
        /// so it applies to every property, including ones CreateCSSValueImp does not handle.
        /// </summary>
        public virtual CSSValue CreateCSSValue(string propertyName, string propertyValue) {
            if (propertyValue.Equals(INHERIT_STR)) {
                return INHERIT;
            }
            return CreateCSSValueImp(propertyName, propertyValue);
        }

        /// <summary>
        /// Property names are matched exactly, and any name not listed returns null. Color values
        /// are lowercased and interned, so keyword lookup ignores case.
        /// </summary>
        protected virtual CSSValue CreateCSSValueImp(string propertyName, string propertyValue) {
            if (propertyName == "color") {
                return CreateColor(string.Intern(propertyValue.ToLower(System.Globalization.CultureInfo.InvariantCulture)));
            }

            if (propertyName == "font-family") {
                return CreateListOfIdendifiers(propertyValue);
            }

            if (propertyName == "font-size") {
                return CreateFontSize(propertyValue);
            }

            if (propertyName == "font-stretch") {
                return CreateIdentifier(propertyValue);
            }

            if (propertyName == "font-style") {
                return CreateIdentifier(propertyValue);
            }

            if (propertyName == "font-variant") {
                return CreateIdentifier(propertyValue);
            }

            if (propertyName == "text-decoration") {
                return CreateIdentifier(propertyValue);
            }

            if (propertyName == "font-weight") {
                return CreateIdentifier(propertyValue);
            }

            if (propertyName == "letter-spacing") {
                return CreateLetterSpacing(propertyValue);
            }

            // Cursor and the font shorthand are kept as raw strings, with no case change or
            // parsing.
            if (propertyName == "cursor"
                || propertyName == "font") {
                return CreateString(propertyValue);
            }

            return null;
        }

        /// <summary>
        /// Converts a percentage, given without its '%' sign, to a channel from 0 to 255. It clamps
        /// values outside 0..100 and rounds down, e.g. "50" gives floor(255*50/100) = floor(127.5)
        /// = 127. Parsing uses the invariant culture, so '.' is the decimal separator.
        /// </summary>
        private static int GetColorValue(string per) {
            float percentage = float.Parse(per, _format);
            if (percentage < 0F) {
                return 0;
            }
            if (percentage > 100F) {
                return 255;
            }
            return (int) Math.Floor((255F * percentage) / 100F);
        }

        /// <summary>
        /// Tries six-digit hex, then three-digit hex, then rgb(...) notation, then the keyword
        /// table, in that order; anything else returns null. Reading propertyValue[0] requires a
        /// non-empty value.
        /// </summary>
        protected virtual CSSValue CreateColor(string propertyValue) {
            object color = null;
            PrimitiveValue value = null;
            int len = propertyValue.Length;
            if (propertyValue[0] == '#' && len == 7) {
                color = Color.FromArgb(
                    int.Parse(propertyValue.Substring(1, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(propertyValue.Substring(3, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(propertyValue.Substring(5, 2), System.Globalization.NumberStyles.HexNumber));
                value = new PrimitiveValue();
                value._color = (Color) color;
                value._type = (short) CSSPrimitiveType.CSS_RGBCOLOR;
                value._cssText = propertyValue;
                return value;
            }
            // Each short-hex digit is doubled, e.g. "#f80" becomes ff, 88, 00, giving 255, 136, 0.
            if (propertyValue[0] == '#' && len == 4) {
                string rgb = null;
                rgb = propertyValue.Substring(1, 1);
                int r = int.Parse(rgb + rgb, System.Globalization.NumberStyles.HexNumber);
                rgb = propertyValue.Substring(2, 1);
                int g = int.Parse(rgb + rgb, System.Globalization.NumberStyles.HexNumber);
                rgb = propertyValue.Substring(3, 1);
                int b = int.Parse(rgb + rgb, System.Globalization.NumberStyles.HexNumber);

                value = new PrimitiveValue();
                value._color = Color.FromArgb(r, g, b);
                value._type = (short) CSSPrimitiveType.CSS_RGBCOLOR;
                value._cssText = propertyValue;
                return value;
            }

            if (propertyValue.StartsWith("rgb")) {
                int r, g, b;

                // Splits on parentheses, spaces and commas. Entry 0 is taken as the function name
                // and the next three as red, green and blue.
                string[] colors = SVGReader.Split(propertyValue, new char[] { '(', ')', ' ', ',' });
                int count = 0;
                count++; // skip rgb
                string rgb = colors[count++];
                // A component without '%' is parsed as an integer and clamped to 0..255. A
                // component with '%' has its last character dropped and is scaled by
                // GetColorValue; green and blue follow the same rule.
                if (rgb.IndexOf('%') == -1) {
                    r = int.Parse(rgb);
                    if (r > 255) r = 255;
                    else if (r < 0) r = 0;
                } else {
                    r = GetColorValue(rgb.Substring(0, rgb.Length - 1));
                }
                rgb = colors[count++];
                if (rgb.IndexOf('%') == -1) {
                    g = int.Parse(rgb);
                    if (g > 255) g = 255;
                    else if (g < 0) g = 0;
                } else {
                    g = GetColorValue(rgb.Substring(0, rgb.Length - 1));
                }
                rgb = colors[count++];
                if (rgb.IndexOf('%') == -1) {
                    b = int.Parse(rgb);
                    if (b > 255) b = 255;
                    else if (b < 0) b = 0;
                } else {
                    b = GetColorValue(rgb.Substring(0, rgb.Length - 1));
                }
                value = new PrimitiveValue();
                value._color = Color.FromArgb(r, g, b);
                value._type = (short) CSSPrimitiveType.CSS_RGBCOLOR;
                value._cssText = propertyValue;
                return value;
            }
            // The Hashtable indexer returns null for a missing key, which falls through to the
            // null result.
            color = _colors[propertyValue];
            if (color != null) {
                value = new PrimitiveValue();
                value._color = (Color) color;
                value._type = (short) CSSPrimitiveType.CSS_RGBCOLOR;
                value._cssText = propertyValue;
                return value;
            }
            return null;
        }

        /// <summary>
        /// The stored string is lowercased and interned for comparisons, while _cssText keeps the
        /// text as written.
        /// </summary>
        protected CSSValue CreateIdentifier(string propertyValue) {
            return new PrimitiveValue()
            {
                _type = (short) CSSPrimitiveType.CSS_IDENT,
                _str = string.Intern(propertyValue.ToLower(System.Globalization.CultureInfo.InvariantCulture)),
                _cssText = propertyValue
            };
        }

        protected CSSValue CreateString(string propertyValue) {
            return new PrimitiveValue()
            {
                _type = (short) CSSPrimitiveType.CSS_STRING,
                _str = propertyValue,
                _cssText = propertyValue
            };
        }

        /// <summary>
        /// The result is always typed CSS_NUMBER, with the text kept in _str. _value is set only
        /// when the whole text parses as an invariant-culture number. A value with a unit, such as
        /// "12px", fails TryParse and leaves _value as PrimitiveValue initializes it.
        /// </summary>
        protected CSSValue CreateLength(string propertyValue) {
            PrimitiveValue result = new PrimitiveValue();
            result._type = (short) CSSPrimitiveType.CSS_NUMBER;
            result._str = propertyValue;
            result._cssText = propertyValue;
            float f;
            if (float.TryParse(propertyValue, System.Globalization.NumberStyles.Float, _format, out f)) {
                result._value = f;
            }
            return result;
        }

        protected CSSValue CreateNumber(string propertyValue) {
            return CreateLength(propertyValue);
        }

        /// <summary>
        /// A leading digit, minus sign or dot means a length, e.g. "-0.5". Anything else, such as
        /// "normal", becomes an identifier.
        /// </summary>
        protected CSSValue CreateLetterSpacing(string propertyValue) {
            if (char.IsDigit(propertyValue[0]) || propertyValue[0] == '-' || propertyValue[0] == '.') {
                return CreateLength(propertyValue);
            } else {
                return CreateIdentifier(propertyValue);
            }
        }

        /// <summary>
        /// Unlike letter-spacing, a leading '-' is not accepted here, so "-2" becomes an identifier
        /// rather than a length.
        /// </summary>
        protected CSSValue CreateFontSize(string propertyValue) {
            if (char.IsDigit(propertyValue[0]) || propertyValue[0] == '.') {
                return CreateLength(propertyValue);
            }
            return CreateIdentifier(propertyValue);
        }

        /// <summary>
        /// A value without a comma yields a single identifier, not a one-item list. Otherwise each
        /// comma-separated part becomes a lowercased identifier, and the list keeps the full
        /// original text.
        /// </summary>
        protected CSSValue CreateListOfIdendifiers(string propertyValue) {
            if (propertyValue.IndexOf(',') == -1) {
                return CreateIdentifier(propertyValue);
            }

            string[] values = SVGReader.Split(propertyValue, new char[] { ',' });
            ValueList list = new ValueList();
            list._cssText = propertyValue;
            for (int i = 0; i < values.Length; i++) {
                list.AddItem(CreateIdentifier(values[i]));
            }

            return list;
        }

        /// <summary>
        /// The "inherit" value: CssText always reads "inherit", setting it throws, and its type is
        /// CSS_INHERIT.
        /// </summary>
        private class aCSSValue : CSSValue
        {
            public override string CssText {
                get {
                    return INHERIT_STR;
                }
                set {
                    throw new NotSupportedException();
                }
            }

            public override short CSSValueType {
                get {
                    return CSS_INHERIT;
                }
            }
        }
    }

}
