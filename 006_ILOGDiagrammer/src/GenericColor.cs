/*
 * Holds one color in RGB, HSL and HSB at once and records which of the three it was built from.
 * Each private constructor takes one representation and derives the other two, so the getters and
 * implicit conversions only read cached fields. The recorded space drives equality, hashing, text
 * output and how a hue change is applied. SetColorComponent returns a new value rather than
 * changing this one. Parse reads the text ToString writes, and also plain color names understood
 * by ColorConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;

namespace ILOG.Diagrammer
{
    // Internals ------------------------------------

    internal struct GenericColor
    {
        /// <summary>
        /// HSL and HSB are both derived from the same Color, so the three fields describe one color
        /// from the moment the value is built.
        /// </summary>
        private GenericColor(Color rgb)
        {
            _rgb = rgb;
            _hsl = HSLColor.FromColor(rgb);
            _hsb = HSBColor.FromColor(rgb);
            _type = ColorSpaceType.RGB;
        }

        private GenericColor(HSBColor hsb)
        {
            // The RGB value is computed first because the HSL form is derived from it, not from
            // the HSB input.
            _rgb = hsb.ToColor();
            _hsl = HSLColor.FromColor(_rgb);
            _hsb = hsb;
            _type = ColorSpaceType.HSB;
        }

        private GenericColor(HSLColor hsl)
        {
            _rgb = hsl.ToColor();
            _hsl = hsl;
            _hsb = HSBColor.FromColor(_rgb);
            _type = ColorSpaceType.HSL;

        }

        // Factory methods:
        static public GenericColor FromColor(Color rgb)
        {
            return new GenericColor(rgb);
        }

        static public GenericColor FromHSBColor(HSBColor hsb)
        {
            return new GenericColor(hsb);
        }

        static public GenericColor FromHSLColor(HSLColor hsl)
        {
            return new GenericColor(hsl);
        }

        // Properties
        public ColorSpaceType ColorSpaceType
        {
            get { return _type; }
        }


        // Operators
        static public implicit operator Color(GenericColor color)
        {
            return color.ToColor();
        }

        static public implicit operator HSLColor(GenericColor color)
        {
            return color.ToHSLColor();
        }

        static public implicit operator HSBColor(GenericColor color)
        {
            return color.ToHSBColor();
        }

        public HSLColor ToHSLColor()
        {
            return _hsl;
        }

        public HSBColor ToHSBColor()
        {
            return _hsb;
        }

        public Color ToColor()
        {
            return _rgb;
        }

        // Methods

        public float GetColorComponent(ColorComponentType type)
        {
            // RGB channels come back scaled to 0..1, so R = 128 gives 128 / 255 ≈ 0.502. Alpha and
            // hue are always read from the HSL form, even for an HSB-typed color. An unknown
            // component yields 0 rather than an exception.
            float result;

            switch (type)
            {
                case ColorComponentType.Red:
                    result = ((float)this.ToColor().R) / 255.0f;
                    break;
                case ColorComponentType.Green:
                    result = ((float)this.ToColor().G) / 255.0f;
                    break;
                case ColorComponentType.Blue:
                    result = ((float)this.ToColor().B) / 255.0f;
                    break;
                case ColorComponentType.Alpha:
                    result = this.ToHSLColor().A;
                    break;
                case ColorComponentType.Hue:
                    result = this.ToHSLColor().H;
                    break;
                case ColorComponentType.HSLSaturation:
                    result = this.ToHSLColor().S;
                    break;
                case ColorComponentType.Luminance:
                    result = this.ToHSLColor().L;
                    break;
                case ColorComponentType.HSBSaturation:
                    result = this.ToHSBColor().S;
                    break;
                case ColorComponentType.Brightness:
                    result = this.ToHSBColor().B;
                    break;
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// v is expected in the same scale GetColorComponent returns, 0..1 for the RGB channels.
        /// Each case rebuilds the color from the space that owns that component, so the result's
        /// ColorSpaceType can differ from this one's.
        /// </summary>
        public GenericColor SetColorComponent(ColorComponentType type, float v)
        {
            switch (type)
            {
                case ColorComponentType.Red:
                    {
                        Color copy = this.ToColor();
                        // The value is truncated, not rounded, so v = 0.5 gives 127. A v outside
                        // 0..1 gives a channel outside 0..255, which Color.FromArgb rejects with
                        // an ArgumentException.
                        return GenericColor.FromColor(Color.FromArgb((int)copy.A, (int)(v * 255), (int)copy.G, (int)copy.B));
                    }
                case ColorComponentType.Green:
                    {
                        Color copy = this.ToColor();
                        return GenericColor.FromColor(Color.FromArgb((int)copy.A, (int)copy.R, (int)(v * 255), (int)copy.B));
                    }
                case ColorComponentType.Blue:
                    {
                        Color copy = this.ToColor();
                        return GenericColor.FromColor(Color.FromArgb((int)copy.A, (int)copy.R, (int)copy.G, (int)(v * 255)));
                    }
                case ColorComponentType.Alpha:
                    {
                        HSLColor copy = this.ToHSLColor();
                        // Changing alpha always yields an HSL-typed color, whatever space this one
                        // was built from.
                        return GenericColor.FromHSLColor(HSLColor.FromAhsl(v, copy.H, copy.S, copy.L));
                    }
                case ColorComponentType.Hue:
                    // Hue is shared by HSL and HSB, so an HSL color stays HSL. An RGB or HSB color
                    // is rebuilt through HSB, which turns an RGB color into an HSB one.
                    if (this.ColorSpaceType == ColorSpaceType.HSL)
                    {
                        HSLColor copy = this.ToHSLColor();
                        return GenericColor.FromHSLColor(HSLColor.FromAhsl(copy.A, v, copy.S, copy.L));
                    }
                    else
                    {
                        HSBColor copy = this.ToHSBColor();
                        return GenericColor.FromHSBColor(HSBColor.FromAhsb(copy.A, v, copy.S, copy.B));
                    }
                case ColorComponentType.HSLSaturation:
                    {
                        HSLColor copy = this.ToHSLColor();
                        return GenericColor.FromHSLColor(HSLColor.FromAhsl(copy.A, copy.H, v, copy.L));
                    }
                case ColorComponentType.Luminance:
                    {
                        HSLColor copy = this.ToHSLColor();
                        return GenericColor.FromHSLColor(HSLColor.FromAhsl(copy.A, copy.H, copy.S, v));
                    }
                case ColorComponentType.HSBSaturation:
                    {
                        HSBColor copy = this.ToHSBColor();
                        return GenericColor.FromHSBColor(HSBColor.FromAhsb(copy.A, copy.H, v, copy.B));
                    }
                case ColorComponentType.Brightness:
                    {
                        HSBColor copy = this.ToHSBColor();
                        return GenericColor.FromHSBColor(HSBColor.FromAhsb(copy.A, copy.H, copy.S, v));
                    }
                default:
                    // Unlike GetColorComponent, an unknown component here is an error rather than
                    // a silent default.
                    throw new ArgumentException("Bad Color Component");
            }
        }

        public bool Equals(GenericColor color)
        {
            // Colors built from different spaces are unequal even if their RGB values match. Only
            // the field of the recorded space is compared, so small rounding differences in the
            // derived fields do not matter.
            if (_type != color.ColorSpaceType) return false;
            switch (_type)
            {
                case ColorSpaceType.RGB:
                    return _rgb.Equals(color._rgb);
                case ColorSpaceType.HSL:
                    return _hsl.Equals(color._hsl);
                case ColorSpaceType.HSB:
                    return _hsb.Equals(color._hsb);
                default:
                    return false;
            }
        }

        public override bool Equals(object o)
        {
            if (!(o is GenericColor)) return false;
            return Equals((GenericColor)o);
        }

        /// <summary>
        /// Hashes the same field that Equals compares, so two equal colors give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            switch (_type)
            {
                case ColorSpaceType.RGB:
                    return _rgb.GetHashCode();
                case ColorSpaceType.HSL:
                    return _hsl.GetHashCode();
                case ColorSpaceType.HSB:
                    return _hsb.GetHashCode();
                default:
                    return 0;
            }
        }

        /// <summary>
        /// An RGB color is written by ColorConverter with no braces. HSL and HSB colors are written
        /// as a header and braced body, such as "HSL { ... }", which is the form Parse splits
        /// apart.
        /// </summary>
        public override string ToString()
        {
            if (_type == ColorSpaceType.RGB)
            {
                TypeConverter converter = new ColorConverter();
                return converter.ConvertToString(_rgb);
            }
            string result;
            string color;

            if (_type == ColorSpaceType.HSL)
            {
                result = "HSL";
                color = _hsl.ToString();
            }
            else if (_type == ColorSpaceType.HSB)
            {
                result = "HSB";
                color = _hsb.ToString();
            }
            else return "Unknown Color Model";
            return result + " { " + color + " }";
        }

        // Parsing
        public static GenericColor Parse(string value)
        {
            // A null value throws NullReferenceException here, before any of the conversion paths
            // run.
            string text = value.ToString().Trim();
            int i = 0;

            try
            {
                // Scans for '{'. If there is none, indexing past the end throws, and the whole
                // text is treated as something ColorConverter can read, such as "Red".
                for (; text[i] != '{'; i++) ;
            }
            catch (System.IndexOutOfRangeException)
            {
                TypeConverter converter = new ColorConverter();
                Object ret = converter.ConvertFrom(text);
                if (ret is Color)
                    return GenericColor.FromColor((Color)ret);
                throw new System.ArgumentException("Cannot convert to a GenericColor object");
            }
            // For "HSB { body }", the header is "HSB". The index is then moved past the brace so
            // the body starts after it.
            string header = text.Substring(0, i).Trim();
            i++;
            int j = i;
            try
            {
                // A '{' with no matching '}' cannot be parsed, so this fails with
                // ArgumentException instead of falling back to ColorConverter. Any text after the
                // first '}' is ignored.
                for (; text[j] != '}'; j++) ;
            }
            catch (System.IndexOutOfRangeException)
            {
                throw new System.ArgumentException("Cannot convert to a GenericColor object");
            }
            string color = text.Substring(i, j - i).Trim();
            // The header match is case-sensitive and exact after trimming. For "HSL { body }",
            // only the trimmed body is handed to HSLColor.Parse.
            switch (header)
            {
                case "HSL":
                    return GenericColor.FromHSLColor(HSLColor.Parse(color));
                case "HSB":
                    return GenericColor.FromHSBColor(HSBColor.Parse(color));
            }
            // Any other header, including an empty one, sends just the braced body to
            // ColorConverter.
            TypeConverter converter2 = new ColorConverter();
            Object ret2 = converter2.ConvertFrom(color);
            if (ret2 is Color)
                return GenericColor.FromColor((Color)ret2);
            throw new System.ArgumentException("Cannot convert to a GenericColor object");
        }

        // implementation
        private System.Drawing.Color _rgb;
        private HSLColor _hsl;
        private HSBColor _hsb;
        /// <summary>
        /// Records which representation was supplied, while the other two fields are derived from
        /// it. Equals, GetHashCode, ToString and the hue setter all branch on it.
        /// </summary>
        private ColorSpaceType _type;
    }
}
