/*
 * Turns SVG presentation property names and their string values into typed CSS values, and passes
 * any property it does not list to the CSS2 base factory. The value string is read as a paint,
 * color, number, length, identifier, URL, plain string or number list, depending on the property.
 * A static constructor fills three color tables once per process: more names go into the inherited
 * _colors table, and two private tables hold further named colors (_othercol) and names bound to
 * the platform's KnownColor system colors (_syscol). CreateCSSValueImp is the entry point, and
 * paint properties go through CreatePaint, which tries a url reference first and then falls back
 * to CreateColor. CreateColor asks the base first and reads the private tables only when the base
 * returns null; its comparisons use lowercase keys, so callers lowercase the value beforehand.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Collections;

namespace ILOG.Diagrammer.SVG.Css
{
    using ILOG.Diagrammer.Util;

	/// <summary>
	/// Adds SVG handling to CSS2ValueFactory by overriding CreateCSSValueImp and CreateColor. All
	/// color state is static, so every instance shares the same tables, and after the static
	/// constructor has run nothing in this class writes to them.
	/// </summary>
	internal class SVGValueFactory : CSS2ValueFactory
    {
        /// <summary>
        /// Holds lowercase color names read only by CreateColor in this class, and only after the
        /// base lookup has returned null. The 100 is just a starting capacity for the entries added
        /// below.
        /// </summary>
        static Hashtable _othercol = new Hashtable(100);
        /// <summary>
        /// Maps lowercase names to KnownColor system colors; CreateColor reads it after _othercol.
        /// </summary>
        static Hashtable _syscol = new Hashtable(30);

        /// <summary>
        /// Runs once, before the type is first used. Hashtable.Add throws ArgumentException on a
        /// repeated key, so adding a name twice to the same table would make type initialization
        /// fail and leave the factory unusable. Spelling variants such as darkgray and darkgrey are
        /// separate keys with the same channels. The first block writes into _colors, which is not
        /// declared in this class.
        /// </summary>
        static SVGValueFactory()
        {
            // Setup colors.
            _colors.Add("azure", Color.FromArgb(240,255,255));
            _colors.Add("beige", Color.FromArgb(245,245,220));
            _colors.Add("aliceblue", Color.FromArgb(250,248,255));
            _colors.Add("antiquewhite", Color.FromArgb(250,235,215));
            _colors.Add("aquamarine", Color.FromArgb(127,255,212));
            _colors.Add("darkblue", Color.FromArgb(0,0,139));
            _colors.Add("darkcyan", Color.FromArgb(0,139,139));
            _colors.Add("darkgray", Color.FromArgb(169,169,169));
            _colors.Add("darkgreen", Color.FromArgb(0,100,0));
            _colors.Add("darkgrey", Color.FromArgb(169,169,169));
            _colors.Add("darkred", Color.FromArgb(139,0,0));
            // Color.Cyan and Color.Gray (used for grey below) are named known colors, while the
            // other entries here come from FromArgb. System.Drawing's Color equality also compares
            // that naming, so such a value need not be == to a FromArgb color with the same
            // channels.
            _colors.Add("cyan", Color.Cyan);
            _colors.Add("coral", Color.FromArgb(255,127,80));
            _colors.Add("gold", Color.FromArgb(255,215,0));
            _colors.Add("grey", Color.Gray);
            _colors.Add("lightyellow", Color.FromArgb(255,255,224));
            _colors.Add("lightcoral", Color.FromArgb(240,128,128));
            _colors.Add("lightblue", Color.FromArgb(173,216,230));
            _colors.Add("lightcyan", Color.FromArgb(224,255,255));
            _colors.Add("lightgray", Color.FromArgb(211,211,211));
            _colors.Add("lightgreen", Color.FromArgb(144,238,144));
            _colors.Add("lightgrey", Color.FromArgb(211,211,211));
            _colors.Add("magenta", Color.FromArgb(255,0,255));
            _colors.Add("pink", Color.FromArgb(255,192,203));
            _colors.Add("salmon", Color.FromArgb(250,128,114));
            _colors.Add("brown", Color.FromArgb(165,42,42));
            _colors.Add("orange", Color.FromArgb(255,165,0));
            _colors.Add("turquoise", Color.FromArgb(64,224,208));
            _colors.Add("violet", Color.FromArgb(238,130,238));
            _colors.Add("wheat", Color.FromArgb(245,222,179));
            _colors.Add("bisque", Color.FromArgb(255,228,196));
            _colors.Add("indigo", Color.FromArgb(75,0,130));
            _colors.Add("ivory", Color.FromArgb(255,255,240));
            _colors.Add("khaki", Color.FromArgb(240,230,140));

            // Entries here are reached only through the fallback in CreateColor. Some names share
            // channels with an entry in another table, such as fuchsia here and magenta in
            // _colors, both 255,0,255, yet they stay separate keys in separate tables.
            _othercol.Add("blanchedalmond", Color.FromArgb(255,235,205));
            _othercol.Add("blueviolet", Color.FromArgb(138,42,226));
            _othercol.Add("burlywood", Color.FromArgb(222,184,135));
            _othercol.Add("cadetblue", Color.FromArgb(95,158,160));
            _othercol.Add("chartreuse", Color.FromArgb(127,255,0));
            _othercol.Add("chocolate", Color.FromArgb(210,105,30));
            _othercol.Add("cornflowerblue", Color.FromArgb(100,149,237));
            _othercol.Add("cornsilk", Color.FromArgb(255,248,220));
            _othercol.Add("crimson", Color.FromArgb(220,20,60));
            _othercol.Add("darkgoldenrod", Color.FromArgb(184,134,11));
            _othercol.Add("darkkhaki", Color.FromArgb(189,183,107));
            _othercol.Add("darkmagenta", Color.FromArgb(139,0,139));
            _othercol.Add("darkolivegreen", Color.FromArgb(85,107,47));
            _othercol.Add("darkorange", Color.FromArgb(255,140,0));
            _othercol.Add("darkorchid", Color.FromArgb(153,50,204));
            _othercol.Add("darksalmon", Color.FromArgb(233,150,122));
            _othercol.Add("darkseagreen", Color.FromArgb(143,188,143));
            _othercol.Add("darkslateblue", Color.FromArgb(72,61,139));
            _othercol.Add("darkslategray", Color.FromArgb(47,79,79));
            _othercol.Add("darkslategrey", Color.FromArgb(47,79,79));
            _othercol.Add("darkturquoise", Color.FromArgb(0,206,209));
            _othercol.Add("darkviolet", Color.FromArgb(148,0,211));
            _othercol.Add("deeppink", Color.FromArgb(255,20,147));
            _othercol.Add("deepskyblue", Color.FromArgb(0,191,255));
            _othercol.Add("dimgray", Color.FromArgb(105,105,105));
            _othercol.Add("dimgrey", Color.FromArgb(105,105,105));
            _othercol.Add("dodgerblue", Color.FromArgb(30,144,255));
            _othercol.Add("firebrick", Color.FromArgb(178,34,34));
            _othercol.Add("floralwhite", Color.FromArgb(255,250,240));
            _othercol.Add("forestgreen", Color.FromArgb(34,139,34));
            _othercol.Add("fuchsia", Color.FromArgb(255,0,255));
            _othercol.Add("gainsboro", Color.FromArgb(220,220,220));
            _othercol.Add("ghostwhite", Color.FromArgb(248,248,255));
            _othercol.Add("goldenrod", Color.FromArgb(218,165,32));
            _othercol.Add("greenyellow", Color.FromArgb(173,255,47));
            _othercol.Add("honeydew", Color.FromArgb(240,255,240));
            _othercol.Add("hotpink", Color.FromArgb(255,105,180));
            _othercol.Add("indianred", Color.FromArgb(205,92,92));
            _othercol.Add("lavender", Color.FromArgb(230,230,250));
            _othercol.Add("lavenderblush", Color.FromArgb(255,240,245));
            _othercol.Add("lawngreen", Color.FromArgb(124,252,0));
            _othercol.Add("lemonchiffon", Color.FromArgb(255,250,205));
            _othercol.Add("lightgoldenrodyellow", Color.FromArgb(250,250,210));
            _othercol.Add("lightpink", Color.FromArgb(255,182,193));
            _othercol.Add("lightsalmon", Color.FromArgb(255,160,122));
            _othercol.Add("lightseagreen", Color.FromArgb(32,178,170));
            _othercol.Add("lightskyblue", Color.FromArgb(135,206,250));
            _othercol.Add("lightslategray", Color.FromArgb(119,136,153));
            _othercol.Add("lightslategrey", Color.FromArgb(119,136,153));
            _othercol.Add("lightsteelblue", Color.FromArgb(176,196,222));
            _othercol.Add("limegreen", Color.FromArgb(50,205,50));
            _othercol.Add("linen", Color.FromArgb(250,240,230));
            _othercol.Add("mediumaquamarine", Color.FromArgb(102,205,170));
            _othercol.Add("mediumblue", Color.FromArgb(0,0,205));
            _othercol.Add("mediumorchid", Color.FromArgb(186,85,211));
            _othercol.Add("mediumpurple", Color.FromArgb(147,112,219));
            _othercol.Add("mediumseagreen", Color.FromArgb(60,179,113));
            _othercol.Add("mediumslateblue", Color.FromArgb(123,104,238));
            _othercol.Add("mediumspringgreen", Color.FromArgb(0,250,154));
            _othercol.Add("mediumturquoise", Color.FromArgb(72,209,204));
            _othercol.Add("mediumvioletred", Color.FromArgb(199,21,133));
            _othercol.Add("midnightblue", Color.FromArgb(25,25,112));
            _othercol.Add("mintcream", Color.FromArgb(245,255,250));
            _othercol.Add("mistyrose", Color.FromArgb(255,228,225));
            _othercol.Add("moccasin", Color.FromArgb(255,228,181));
            _othercol.Add("navajowhite", Color.FromArgb(255,222,173));
            _othercol.Add("oldlace", Color.FromArgb(253,245,230));
            _othercol.Add("olivedrab", Color.FromArgb(107,142,35));
            _othercol.Add("orangered", Color.FromArgb(255,69,0));
            _othercol.Add("orchid", Color.FromArgb(218,112,214));
            _othercol.Add("palegoldenrod", Color.FromArgb(238,232,170));
            _othercol.Add("palegreen", Color.FromArgb(152,251,152));
            _othercol.Add("paleturquoise", Color.FromArgb(175,238,238));
            _othercol.Add("palevioletred", Color.FromArgb(219,112,147));
            _othercol.Add("papayawhip", Color.FromArgb(255,239,213));
            _othercol.Add("peachpuff", Color.FromArgb(255,218,185));
            _othercol.Add("peru", Color.FromArgb(205,133,63));
            _othercol.Add("plum", Color.FromArgb(221,160,221));
            _othercol.Add("powderblue", Color.FromArgb(176,224,230));
            _othercol.Add("rosybrown", Color.FromArgb(188,143,143));
            _othercol.Add("royalblue", Color.FromArgb(65,105,225));
            _othercol.Add("saddlebrown", Color.FromArgb(139,69,19));
            _othercol.Add("sandybrown", Color.FromArgb(244,164,96));
            _othercol.Add("seagreen", Color.FromArgb(46,139,87));
            _othercol.Add("seashell", Color.FromArgb(255,245,238));
            _othercol.Add("sienna", Color.FromArgb(160,82,45));
            _othercol.Add("skyblue", Color.FromArgb(135,206,235));
            _othercol.Add("slateblue", Color.FromArgb(106,90,205));
            _othercol.Add("slategray", Color.FromArgb(112,128,144));
            _othercol.Add("slategrey", Color.FromArgb(112,128,144));
            _othercol.Add("snow", Color.FromArgb(255,250,250));
            _othercol.Add("springgreen", Color.FromArgb(0,255,127));
            _othercol.Add("steelblue", Color.FromArgb(70,130,180));
            _othercol.Add("tan", Color.FromArgb(210,180,140));
            _othercol.Add("thistle", Color.FromArgb(216,191,216));
            _othercol.Add("tomato", Color.FromArgb(255,99,71));
            _othercol.Add("whitesmoke", Color.FromArgb(245,245,245));
            _othercol.Add("yellowgreen", Color.FromArgb(154,205,50));
            

            // system colors
            _syscol.Add("activeborder", Color.FromKnownColor(KnownColor.ActiveBorder));
            // Several CSS names share one KnownColor. buttonface and threedface both use Control,
            // and buttonshadow, threeddarkshadow and threedshadow all use ControlDark, so they
            // always resolve alike.
            _syscol.Add("activecaption", Color.FromKnownColor(KnownColor.ActiveCaption));
            _syscol.Add("appworkspace", Color.FromKnownColor(KnownColor.AppWorkspace));
            // The CSS name background is bound to KnownColor.Desktop, so a lookup of background
            // returns the desktop system color.
            _syscol.Add("background", Color.FromKnownColor(KnownColor.Desktop));
            _syscol.Add("buttonface", Color.FromKnownColor(KnownColor.Control));
            _syscol.Add("buttonhighlight", Color.FromKnownColor(KnownColor.ControlLight));
            _syscol.Add("buttonshadow",Color.FromKnownColor(KnownColor.ControlDark));
            _syscol.Add("buttontext",Color.FromKnownColor(KnownColor.ControlText));
            _syscol.Add("captiontext",Color.FromKnownColor(KnownColor.ActiveCaptionText));
            _syscol.Add("graytext", Color.FromKnownColor(KnownColor.InactiveCaptionText));
            _syscol.Add("highlight", Color.FromKnownColor(KnownColor.Highlight));
            _syscol.Add("highlighttext",Color.FromKnownColor(KnownColor.HighlightText));
            _syscol.Add("inactiveborder",Color.FromKnownColor(KnownColor.InactiveBorder));
            _syscol.Add("inactivecaption",Color.FromKnownColor(KnownColor.InactiveCaption));
            _syscol.Add("inactivecaptiontext",Color.FromKnownColor(KnownColor.InactiveCaptionText));
            _syscol.Add("infobackground",Color.FromKnownColor(KnownColor.Info));
            _syscol.Add("infotext",Color.FromKnownColor(KnownColor.InfoText));
            _syscol.Add("menu",Color.FromKnownColor(KnownColor.Menu));
            _syscol.Add("menutext",Color.FromKnownColor(KnownColor.MenuText));
            _syscol.Add("scrollbar", Color.FromKnownColor(KnownColor.ScrollBar));
            _syscol.Add("threeddarkshadow",Color.FromKnownColor(KnownColor.ControlDark));
            _syscol.Add("threedface",Color.FromKnownColor(KnownColor.Control));
            _syscol.Add("threedhighlight",Color.FromKnownColor(KnownColor.ControlLight));
            _syscol.Add("threedlightshadow",Color.FromKnownColor(KnownColor.Highlight));
            _syscol.Add("threedshadow", Color.FromKnownColor(KnownColor.ControlDark));
            _syscol.Add("window", Color.FromKnownColor(KnownColor.Window));
            _syscol.Add("windowframe", Color.FromKnownColor(KnownColor.WindowFrame));
            _syscol.Add("windowtext", Color.FromKnownColor(KnownColor.WindowText));

        }
        
        /// <summary>
        /// Create a CSSValue given the string values of a property name and a
        /// value.
        /// </summary>
        protected override CSSValue CreateCSSValueImp(string propertyName, string propertyValue)
        {
            // The property name is matched exactly and with case, and the first matching branch
            // decides the value type. The color-only properties (flood-color, lighting-color,
            // stop-color) lowercase the value with the invariant culture and intern it before
            // calling CreateColor, because that method compares against lowercase keys; for
            // example, "Gold" becomes "gold". fill and stroke pass the raw text to CreatePaint,
            // which lowercases only after its URL check.
            if (propertyName == "fill")
                return this.CreatePaint(propertyValue);
            else if (propertyName == "fill-opacity")
                return this.CreateNumber(propertyValue);
            else if (propertyName == "fill-rule" || propertyName == "clip-rule")
                return this.CreateIdentifier(propertyValue);
            else if (propertyName == "flood-color")
                return this.CreateColor(string.Intern(propertyValue.ToLower(CultureInfo.InvariantCulture)));
            else if (propertyName == "lighting-color")
                return this.CreateColor(string.Intern(propertyValue.ToLower(CultureInfo.InvariantCulture)));
            else if (propertyName == "flood-opacity")
                return this.CreateNumber(propertyValue);
            else if (propertyName == "stop-color")
                return this.CreateColor(string.Intern(propertyValue.ToLower(CultureInfo.InvariantCulture)));
            else if (propertyName == "stop-opacity")
                return this.CreateNumber(propertyValue);
            else if (propertyName == "stroke")
                return this.CreatePaint(propertyValue);
            else if (propertyName == "stroke-dasharray")
                return this.CreateListOfNumbers(propertyValue);
            else if (propertyName == "stroke-dashoffset")
                return this.CreateNumber(propertyValue);
            else if (propertyName == "stroke-linecap")
                return this.CreateIdentifier(propertyValue);
            else if (propertyName == "stroke-linejoin")
                return this.CreateIdentifier(propertyValue);
            else if (propertyName == "stroke-miterlimit")
                return this.CreateNumber(propertyValue);
            else if (propertyName == "stroke-opacity")
                return this.CreateNumber(propertyValue);
            else if (propertyName == "opacity")
                return this.CreateNumber(propertyValue);
            else if (propertyName == "stroke-width")
                return this.CreateLength(propertyValue);
            else if (propertyName == "text-anchor")
                return this.CreateIdentifier(propertyValue);
            else if (propertyName == "visibility")
                return this.CreateIdentifier(propertyValue);
            else if (propertyName == "clip-path") 
                return this.CreateURL(propertyValue);
            else if (propertyName == "marker-start" || 
                     propertyName == "marker-mid" || 
                     propertyName == "marker-end")
            {
                // "none" in any case becomes the identifier none. Any other value goes to
                // CreateURL, which returns null unless the text starts with url or URL, so in that
                // case this method returns null.
                if (propertyValue.ToLower().Equals("none"))
                    return this.CreateIdentifier("none");
                return this.CreateURL(propertyValue);
            }
            else if (propertyName == "filter" || 
                     propertyName == "clip" ||
                     propertyName == "mask")
                return this.CreateString(propertyValue);
            else if (propertyName == "shape-rendering" || 
                     propertyName == "image-rendering" ||
                     propertyName == "text-rendering" ||
                     propertyName == "color-interpolation")
                return this.CreateIdentifier(propertyValue);
            // Every property not matched above, including ones the base handles, is resolved by
            // the CSS2 factory with the same arguments.
            return base.CreateCSSValueImp(propertyName, propertyValue);
        }
        /// <summary>
        /// Expects an already lowercased name. All callers in this class lowercase first, and a
        /// mixed-case value such as "Tomato" would match neither the special words nor the table
        /// keys here.
        /// </summary>
        protected override CSSValue CreateColor(string propertyValue)
        {
            // Returns the identifier with the text "currentColor" even though the match was on the
            // lowercase "currentcolor".
            if (propertyValue == "currentcolor")
                return this.CreateIdentifier("currentColor");
            else if (propertyValue == "none")
                return this.CreateIdentifier("none");
            // The base result takes precedence. The two private tables are read only when the base
            // returns null, so a name the base already resolves never reaches them.
            CSSValue val = base.CreateColor(propertyValue);
            if (val == null)
            {
                // _othercol is checked before _syscol, but the two key sets have no names in
                // common, so the order does not change which color is found.
                Object o = _othercol[propertyValue];
                if (o != null)
                    return new PrimitiveValue() { _color = (Color)o, _type = 25, _cssText = propertyValue };

                o = _syscol[propertyValue];
                if (o != null)
                    return new PrimitiveValue() { _color = (Color)o, _type = 25, _cssText = propertyValue };
            }
            // The result is null when neither the base nor either table knows the name, and
            // callers such as CreateCSSValueImp pass that null on unchanged.
            return val;
        }
        /// <summary>
        /// Builds a paint value: a url reference when there is one, otherwise a color. For example,
        /// "url(#grad)" gives a URL value with its case kept, while "Red" becomes
        /// CreateColor("red").
        /// </summary>
        protected CSSValue CreatePaint(string propertyValue)
        {
            // The URL test runs on the raw text so that a reference keeps its original case.
            // Lowercasing happens only on the color path below.
            CSSValue val = this.CreateURL(propertyValue);
            // Interning gives repeated color names one shared string instance before the table
            // lookups.
            if (val == null)
                val = this.CreateColor(string.Intern(propertyValue.ToLower(CultureInfo.InvariantCulture)));
            return val;
        }
        /// <summary>
        /// Treats text as a reference only when it begins with url or URL. The whole string,
        /// including the url prefix and its parentheses, is kept unparsed as both _str and
        /// _cssText, with type code 20.
        /// </summary>
        protected CSSValue CreateURL(string propertyValue)
        {
            if (propertyValue.StartsWith("url") || 
                propertyValue.StartsWith("URL"))
                return new PrimitiveValue() { _type = 20, _str = propertyValue, _cssText = propertyValue };
            // Null means "not a URL". CreatePaint then tries a color, while the marker branch
            // returns this null as it is.
            return null;
        }
        /// <summary>
        /// Parses a number list such as a dash array. "none" in any case becomes the identifier
        /// none; otherwise the text is split on commas and spaces and each piece becomes a number
        /// in its original order. For example, "5,3" gives a list holding 5 and then 3.
        /// </summary>
        protected CSSValue CreateListOfNumbers(string propertyValue)
        {
            if (propertyValue.ToLower(CultureInfo.InvariantCulture).Equals("none"))
                return this.CreateIdentifier("none");
            // The pieces come from SVGReader.Split, so how runs of separators or empty pieces are
            // treated depends on that method.
            string[] numbers = SVGReader.Split(propertyValue, new char[]{',', ' '});
            int index = 0;
            ValueList valueList = new ValueList();
            // The list's cssText is the whole original string, not a string rebuilt from the
            // parsed items.
            valueList._cssText = propertyValue;
            // Each piece is passed to CreateNumber in turn, keeping the list order. If a piece
            // does not parse, CreateNumber decides what item gets added.
            while (index < numbers.Length)
            {
                valueList.AddItem(this.CreateNumber(numbers[index++]));
            }
            // If Split returns no pieces, the ValueList is returned with no items but still
            // carries the original text.
            return valueList;
        }
	}
}
