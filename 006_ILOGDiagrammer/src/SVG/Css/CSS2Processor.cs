using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace ILOG.Diagrammer.SVG.Css
{
    /// <summary>
    /// The CSS level 2 property table that the style engine uses: which properties are read from
    /// presentation attributes, their initial values, and which are inherited. Values are built by
    /// the processor's <see cref="CSS2ValueFactory"/>.
    /// </summary>
    internal abstract class CSS2Processor
    {
        public const string CSS_AUTO_VALUE = "auto";
        public const string CSS_BUTT_VALUE = "butt";
        public const string CSS_CLIP_PATH_PROPERTY = "clip-path";
        public const string CSS_CLIP_PROPERTY = "clip";
        public const string CSS_CLIP_RULE_PROPERTY = "clip-rule";
        public const string CSS_COLOR_INTERPOLATION_PROPERTY = "color-interpolation";
        public const string CSS_FILL_OPACITY_PROPERTY = "fill-opacity";
        public const string CSS_FILL_RULE_PROPERTY = "fill-rule";
        public const string CSS_FILTER_PROPERTY = "filter";
        public const string CSS_FLOOD_COLOR_PROPERTY = "flood-color";
        public const string CSS_FLOOD_OPACITY_PROPERTY = "flood-opacity";
        public const string CSS_IMAGE_RENDERING_PROPERTY = "image-rendering";
        public const string CSS_LETTER_SPACING_PROPERTY = "letter-spacing";
        public const string CSS_LIGHTING_COLOR_PROPERTY = "lighting-color";
        public const string CSS_MARKER_END_PROPERTY = "marker-end";
        public const string CSS_MARKER_MID_PROPERTY = "marker-mid";
        public const string CSS_MARKER_START_PROPERTY = "marker-start";
        public const string CSS_MASK_PROPERTY = "mask";
        public const string CSS_MITER_VALUE = "miter";
        public const string CSS_NONE_VALUE = "none";
        public const string CSS_NONZERO_VALUE = "nonzero";
        public const string CSS_NORMAL_VALUE = "normal";
        public const string CSS_OPACITY_PROPERTY = "opacity";
        public const string CSS_SHAPE_RENDERING_PROPERTY = "shape-rendering";
        public const string CSS_START_VALUE = "start";
        public const string CSS_STOP_COLOR_PROPERTY = "stop-color";
        public const string CSS_STOP_OPACITY_PROPERTY = "stop-opacity";
        public const string CSS_STROKE_DASHARRAY_PROPERTY = "stroke-dasharray";
        public const string CSS_STROKE_DASHOFFSET_PROPERTY = "stroke-dashoffset";
        public const string CSS_STROKE_LINECAP_PROPERTY = "stroke-linecap";
        public const string CSS_STROKE_LINEJOIN_PROPERTY = "stroke-linejoin";
        public const string CSS_STROKE_MITERLIMIT_PROPERTY = "stroke-miterlimit";
        public const string CSS_STROKE_OPACITY_PROPERTY = "stroke-opacity";
        public const string CSS_STROKE_WIDTH_PROPERTY = "stroke-width";
        public const string CSS_TEXT_ANCHOR_PROPERTY = "text-anchor";
        public const string CSS_TEXT_RENDERING_PROPERTY = "text-rendering";
        public const string CSS_VISIBILITY_PROPERTY = "visibility";
        public const string CSS_VISIBLE_VALUE = "visible";

        internal string[] _attributes;
        internal string[] _unknownAttributes;
        private readonly Hashtable _defaults = new Hashtable();
        private readonly CSS2ValueFactory _factory;

        /// <summary>Properties that do not inherit from the parent element.</summary>
        private static readonly string[] NotInherited = {
            CSS_CLIP_PROPERTY, CSS_CLIP_PATH_PROPERTY, CSS_FILTER_PROPERTY, CSS_FLOOD_COLOR_PROPERTY,
            CSS_FLOOD_OPACITY_PROPERTY, CSS_LIGHTING_COLOR_PROPERTY, CSS_MASK_PROPERTY, CSS_OPACITY_PROPERTY,
            CSS_STOP_COLOR_PROPERTY, CSS_STOP_OPACITY_PROPERTY, "display", "overflow", "text-decoration" };

        protected CSS2Processor()
        {
            _factory = CreateValueFactory();
            ArrayList list = new ArrayList();
            InitAttributesList(list);
            _attributes = (string[])list.ToArray(typeof(string));
            list.Clear();
            InitUnknownAttributesList(list);
            _unknownAttributes = (string[])list.ToArray(typeof(string));
            InitDefaults(_defaults);
        }

        protected virtual CSS2ValueFactory CreateValueFactory()
        {
            return new CSS2ValueFactory();
        }

        /// <summary>The CSS 2 presentation attributes: color and the font properties.</summary>
        protected virtual void InitAttributesList(IList list)
        {
            list.Add("color");
            list.Add("font-family");
            list.Add("font-size");
            list.Add("font-style");
            list.Add("font-weight");
            list.Add("display");
        }

        protected virtual void InitUnknownAttributesList(IList list)
        {
        }

        protected virtual void InitDefaults(Hashtable defaults)
        {
            defaults.Add("color", GetCSSValue("color", "black"));
            defaults.Add("font-family", GetCSSValue("font-family", "Arial"));
            defaults.Add("font-size", GetCSSValue("font-size", "12"));
            defaults.Add("font-style", GetCSSValue("font-style", CSS_NORMAL_VALUE));
            defaults.Add("font-weight", GetCSSValue("font-weight", CSS_NORMAL_VALUE));
            defaults.Add("display", GetCSSValue("display", "inline"));
        }

        public virtual bool IsInherited(string propertyName)
        {
            return Array.IndexOf(NotInherited, propertyName) < 0;
        }

        public CSSValue DefaultCSSValue(string propertyName)
        {
            return (CSSValue)_defaults[propertyName];
        }

        public CSSValue GetCSSValue(string propertyName, string value)
        {
            return _factory.CreateCSSValue(propertyName, value);
        }
    }

    /// <summary>The kinds of primitive CSS values (the same numbers as the constants of PrimitiveValue).</summary>
    internal enum CSSPrimitiveType : short
    {
        CSS_UNKNOWN = 0,
        CSS_NUMBER = 1,
        CSS_PERCENTAGE = 2,
        CSS_EMS = 3,
        CSS_EXS = 4,
        CSS_PX = 5,
        CSS_CM = 6,
        CSS_MM = 7,
        CSS_IN = 8,
        CSS_PT = 9,
        CSS_PC = 10,
        CSS_DEG = 11,
        CSS_RAD = 12,
        CSS_GRAD = 13,
        CSS_MS = 14,
        CSS_S = 15,
        CSS_HZ = 16,
        CSS_KHZ = 17,
        CSS_DIMENSION = 18,
        CSS_STRING = 19,
        CSS_URI = 20,
        CSS_IDENT = 21,
        CSS_ATTR = 22,
        CSS_COUNTER = 23,
        CSS_RECT = 24,
        CSS_RGBCOLOR = 25
    }

    /// <summary>A style rule: its selectors and its declarations.</summary>
    internal sealed class Rule
    {
        private readonly ArrayList _selectors = new ArrayList(1);
        private readonly ArrayList _declarations = new ArrayList(4);

        public void AddSelector(Selector selector)
        {
            _selectors.Add(selector);
        }

        public void AddDeclaration(Declaration declaration)
        {
            declaration.ParentRule = this;
            _declarations.Add(declaration);
        }

        public ArrayList GetSelectors()
        {
            return _selectors;
        }

        public ArrayList GetDeclarations()
        {
            return _declarations;
        }

        /// <summary>Ends the building of the selectors.</summary>
        public void Cleanup()
        {
            foreach (Selector s in _selectors)
                s.Cleanup();
        }

        /// <summary>
        /// CSS specificity of the most specific selector: 100 per id, 10 per class, attribute or
        /// pseudo-class, 1 per element name. An id (inline style) selector counts 1000.
        /// </summary>
        public int GetSpecificity()
        {
            int best = 0;
            foreach (Selector s in _selectors)
            {
                int v;
                if (s._isID)
                    v = 1000;
                else
                {
                    v = (s._id != null ? 100 : 0)
                        + 10 * ((s._classes != null ? s._classes.Count : 0) + (s._attributes != null ? s._attributes.Length : 0) + (s._pseudo != null ? s._pseudo.Length : 0))
                        + (s._root != null && s._root != "*" ? 1 : 0);
                }
                if (v > best)
                    best = v;
            }
            return best;
        }
    }

    /// <summary>
    /// Splits a character stream into words, numbers, quoted strings and single characters, as
    /// the java.io tokenizer that the CSS parser was written against does, with the character
    /// class table that the parser saves and restores.
    /// </summary>
    internal sealed class StreamTokenizer
    {
        public const int TT_EOF = -1;
        public const int TT_EOL = '\n';
        public const int TT_NUMBER = -2;
        public const int TT_WORD = -3;

        private const byte CT_WHITESPACE = 1;
        private const byte CT_DIGIT = 2;
        private const byte CT_ALPHA = 4;
        private const byte CT_QUOTE = 8;
        private const byte CT_COMMENT = 16;

        private readonly TextReader _reader;
        private byte[] _ctype = new byte[256];
        private int _peek = -2;
        private int _lineno = 1;

        public string sval;
        public double nval;
        public int ttype = -4;

        public StreamTokenizer(TextReader reader)
        {
            _reader = reader;
            wordChars('a', 'z');
            wordChars('A', 'Z');
            wordChars(160, 255);
            whitespaceChars(0, ' ');
            _ctype['/'] = CT_COMMENT;
            _ctype['"'] = CT_QUOTE;
            _ctype['\''] = CT_QUOTE;
            for (int c = '0'; c <= '9'; c++)
                _ctype[c] |= CT_DIGIT;
            _ctype['.'] |= CT_DIGIT;
            _ctype['-'] |= CT_DIGIT;
        }

        public void resetSyntax()
        {
            Array.Clear(_ctype, 0, _ctype.Length);
        }

        public void wordChars(int low, int high)
        {
            for (int c = Math.Max(0, low); c <= Math.Min(255, high); c++)
                _ctype[c] |= CT_ALPHA;
        }

        public void whitespaceChars(int low, int high)
        {
            for (int c = Math.Max(0, low); c <= Math.Min(255, high); c++)
                _ctype[c] = CT_WHITESPACE;
        }

        public byte[] getCharTypes()
        {
            return (byte[])_ctype.Clone();
        }

        public void setCharTypes(byte[] types)
        {
            _ctype = (byte[])types.Clone();
        }

        public int lineno()
        {
            return _lineno;
        }

        private int Read()
        {
            if (_peek != -2)
            {
                int p = _peek;
                _peek = -2;
                return p;
            }
            return _reader.Read();
        }

        private byte TypeOf(int c)
        {
            return c < 0 ? (byte)0 : c < 256 ? _ctype[c] : CT_ALPHA;
        }

        public int nextToken()
        {
            sval = null;
            int c = Read();
            // White space (line ends are counted).
            while (c >= 0 && (TypeOf(c) & CT_WHITESPACE) != 0)
            {
                if (c == '\n')
                    _lineno++;
                c = Read();
            }
            if (c < 0)
                return ttype = TT_EOF;
            byte ct = TypeOf(c);
            if ((ct & CT_DIGIT) != 0 && (ct & CT_ALPHA) == 0)
            {
                StringBuilder num = new StringBuilder();
                bool seenDigit = false;
                while (c >= 0 && (TypeOf(c) & CT_DIGIT) != 0 && (num.Length == 0 || c != '-'))
                {
                    if (c >= '0' && c <= '9') seenDigit = true;
                    num.Append((char)c);
                    c = Read();
                }
                _peek = c;
                if (!seenDigit)
                {
                    // A lone '-' or '.' is an ordinary character.
                    if (num.Length == 1)
                        return ttype = num[0];
                }
                double v;
                double.TryParse(num.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
                nval = v;
                return ttype = TT_NUMBER;
            }
            if ((ct & CT_ALPHA) != 0)
            {
                StringBuilder word = new StringBuilder();
                while (c >= 0 && (TypeOf(c) & (CT_ALPHA | CT_DIGIT)) != 0)
                {
                    word.Append((char)c);
                    c = Read();
                }
                _peek = c;
                sval = word.ToString();
                return ttype = TT_WORD;
            }
            if ((ct & CT_QUOTE) != 0)
            {
                StringBuilder s = new StringBuilder();
                int d = Read();
                while (d >= 0 && d != c && d != '\n')
                {
                    if (d == '\\')
                    {
                        d = Read();
                        if (d < 0) break;
                    }
                    s.Append((char)d);
                    d = Read();
                }
                sval = s.ToString();
                return ttype = c;
            }
            if ((ct & CT_COMMENT) != 0)
            {
                int d = Read();
                if (d == '*')
                {
                    // A block comment is skipped.
                    int prev = 0;
                    d = Read();
                    while (d >= 0 && !(prev == '*' && d == '/'))
                    {
                        if (d == '\n') _lineno++;
                        prev = d;
                        d = Read();
                    }
                    return nextToken();
                }
                _peek = d;
            }
            return ttype = c;
        }
    }
}

namespace ILOG.Diagrammer.SVG
{
    /// <summary>
    /// Base of the small SVG attribute parsers: reads characters one at a time (currentChar is -1
    /// at the end) and numbers, the subclass telling which characters belong to a value.
    /// </summary>
    internal abstract class SimpleParser
    {
        protected const short ParseValueCommand = 3;
        private readonly TextReader _reader;
        protected int currentChar = -2;

        protected SimpleParser(TextReader reader)
        {
            _reader = reader;
        }

        public abstract void Parse();

        /// <summary>Classifies currentChar: 3 when it continues a value, anything else ends it.</summary>
        protected abstract short ParseCommand();

        protected void ReadChar()
        {
            currentChar = _reader.Read();
        }

        protected void SkipSpaces()
        {
            while (currentChar == ' ' || currentChar == '\t' || currentChar == '\r' || currentChar == '\n')
                ReadChar();
        }

        /// <summary>Skips white space and one comma.</summary>
        private void SkipSeparators()
        {
            SkipSpaces();
            if (currentChar == ',')
            {
                ReadChar();
                SkipSpaces();
            }
        }

        /// <summary>Reads a number at the current position and the separators after it.</summary>
        protected float ParseFloat()
        {
            SkipSeparators();
            StringBuilder sb = new StringBuilder();
            while (currentChar != -1 && ParseCommand() == ParseValueCommand)
            {
                // A sign starts a new number unless it follows an exponent.
                if ((currentChar == '-' || currentChar == '+') && sb.Length > 0 && char.ToLower(sb[sb.Length - 1]) != 'e')
                    break;
                sb.Append((char)currentChar);
                ReadChar();
            }
            SkipSeparators();
            if (sb.Length == 0)
                throw new FormatException("A number was expected.");
            return float.Parse(sb.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The state of an SVG reading that lengths depend on: the resolution, the current viewport,
    /// and the font size of an element (from its style).
    /// </summary>
    internal class SVGReader
    {
        private float _dpiX = 96;
        private float _dpiY = 96;
        private readonly Stack _viewPorts = new Stack();
        private Css.CSSEngine _engine;
        private const float DefaultFontSize = 12;

        public SVGReader() { }

        public float DpiX { get { return _dpiX; } set { _dpiX = value; } }

        public float DpiY { get { return _dpiY; } set { _dpiY = value; } }

        internal Css.CSSEngine CSSEngine { get { return _engine; } set { _engine = value; } }

        /// <summary>The innermost viewport (empty before the outermost svg element).</summary>
        public Rectangle2D CurrentViewPort
        {
            get { return _viewPorts.Count > 0 ? (Rectangle2D)_viewPorts.Peek() : Rectangle2D.Empty; }
        }

        public void PushViewPort(Rectangle2D viewPort)
        {
            _viewPorts.Push(viewPort);
        }

        public void PopViewPort()
        {
            _viewPorts.Pop();
        }

        /// <summary>The font size of an element in user units: its font-size property, else the default.</summary>
        public float GetFontSize(XmlElement element)
        {
            if (_engine != null)
            {
                Css.CSSValue v = _engine.GetCSSValue(element, "font-size");
                float f;
                if (v != null && float.TryParse(v.CssText.Replace("px", "").Replace("pt", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                    return f;
            }
            return DefaultFontSize;
        }

        /// <summary>The x-height as a fraction of the font size.</summary>
        public float GetXHeight(XmlElement element)
        {
            return 0.5f;
        }

        /// <summary>Splits on any of the separators, dropping empty parts.</summary>
        public static string[] Split(string value, char[] separators)
        {
            return value.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
