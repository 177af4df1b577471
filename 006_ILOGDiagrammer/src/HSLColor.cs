using System;
using System.Drawing;
using System.Globalization;

namespace ILOG.Diagrammer
{
    /// <summary>A color as alpha, hue, saturation and lightness, each between 0 and 1.</summary>
    [Serializable]
    public struct HSLColor
    {
        private readonly float _a, _h, _s, _l;

        private HSLColor(float a, float h, float s, float l)
        {
            _a = a; _h = h; _s = s; _l = l;
        }

        public float A { get { return _a; } }
        public float H { get { return _h; } }
        public float S { get { return _s; } }
        public float L { get { return _l; } }

        public static HSLColor FromAhsl(float a, float h, float s, float l)
        {
            return new HSLColor(Clamp(a), Clamp(h), Clamp(s), Clamp(l));
        }

        public static HSLColor FromColor(Color c)
        {
            float r = c.R / 255f, g = c.G / 255f, b = c.B / 255f;
            float max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            float l = (max + min) / 2f, h = 0f, s = 0f;
            if (max != min)
            {
                float d = max - min;
                s = l > 0.5f ? d / (2f - max - min) : d / (max + min);
                h = HSBColor.Hue(r, g, b, max, d);
            }
            return new HSLColor(c.A / 255f, h, s, l);
        }

        public Color ToColor()
        {
            return ToColor(_a, _h, _s, _l);
        }

        public static Color ToColor(float a, float h, float s, float l)
        {
            float r, g, b;
            if (s == 0f)
                r = g = b = l;
            else
            {
                float q = l < 0.5f ? l * (1f + s) : l + s - l * s;
                float p = 2f * l - q;
                r = HueToRgb(p, q, h + 1f / 3f);
                g = HueToRgb(p, q, h);
                b = HueToRgb(p, q, h - 1f / 3f);
            }
            return Color.FromArgb(ToByte(a), ToByte(r), ToByte(g), ToByte(b));
        }

        private static float HueToRgb(float p, float q, float t)
        {
            if (t < 0f) t += 1f;
            if (t > 1f) t -= 1f;
            if (t < 1f / 6f) return p + (q - p) * 6f * t;
            if (t < 0.5f) return q;
            if (t < 2f / 3f) return p + (q - p) * (2f / 3f - t) * 6f;
            return p;
        }

        /// <summary>Reads "a, h, s, l" as written by <see cref="ToString"/>.</summary>
        public static HSLColor Parse(string text)
        {
            float[] v = HSBColor.ParseFour(text);
            return FromAhsl(v[0], v[1], v[2], v[3]);
        }

        public bool Equals(HSLColor other)
        {
            return _a == other._a && _h == other._h && _s == other._s && _l == other._l;
        }

        public override bool Equals(object obj)
        {
            return obj is HSLColor && Equals((HSLColor)obj);
        }

        public override int GetHashCode()
        {
            return _a.GetHashCode() ^ (_h.GetHashCode() << 3) ^ (_s.GetHashCode() << 7) ^ (_l.GetHashCode() << 11);
        }

        public override string ToString()
        {
            return HSBColor.FormatFour(_a, _h, _s, _l);
        }

        internal static float Clamp(float v)
        {
            return v < 0f ? 0f : (v > 1f ? 1f : v);
        }

        internal static int ToByte(float v)
        {
            return (int)Math.Round(Clamp(v) * 255f);
        }
    }

    /// <summary>A color as alpha, hue, saturation and brightness, each between 0 and 1.</summary>
    [Serializable]
    public struct HSBColor
    {
        private readonly float _a, _h, _s, _b;

        private HSBColor(float a, float h, float s, float b)
        {
            _a = a; _h = h; _s = s; _b = b;
        }

        public float A { get { return _a; } }
        public float H { get { return _h; } }
        public float S { get { return _s; } }
        public float B { get { return _b; } }

        public static HSBColor FromAhsb(float a, float h, float s, float b)
        {
            return new HSBColor(HSLColor.Clamp(a), HSLColor.Clamp(h), HSLColor.Clamp(s), HSLColor.Clamp(b));
        }

        public static HSBColor FromColor(Color c)
        {
            float r = c.R / 255f, g = c.G / 255f, b = c.B / 255f;
            float max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            float d = max - min;
            float s = max == 0f ? 0f : d / max;
            float h = d == 0f ? 0f : Hue(r, g, b, max, d);
            return new HSBColor(c.A / 255f, h, s, max);
        }

        internal static float Hue(float r, float g, float b, float max, float d)
        {
            float h;
            if (max == r) h = (g - b) / d + (g < b ? 6f : 0f);
            else if (max == g) h = (b - r) / d + 2f;
            else h = (r - g) / d + 4f;
            return h / 6f;
        }

        public Color ToColor()
        {
            return Color.FromArgb(HSLColor.ToByte(_a), Color.FromArgb(HSBtoRGB(_h, _s, _b)));
        }

        /// <summary>The opaque ARGB value of a hue, saturation and brightness.</summary>
        public static int HSBtoRGB(float hue, float saturation, float brightness)
        {
            float r, g, b;
            if (saturation == 0f)
                r = g = b = brightness;
            else
            {
                float h = (hue - (float)Math.Floor(hue)) * 6f;
                int i = (int)Math.Floor(h);
                float f = h - i;
                float p = brightness * (1f - saturation);
                float q = brightness * (1f - saturation * f);
                float t = brightness * (1f - saturation * (1f - f));
                switch (i)
                {
                    case 0: r = brightness; g = t; b = p; break;
                    case 1: r = q; g = brightness; b = p; break;
                    case 2: r = p; g = brightness; b = t; break;
                    case 3: r = p; g = q; b = brightness; break;
                    case 4: r = t; g = p; b = brightness; break;
                    default: r = brightness; g = p; b = q; break;
                }
            }
            return unchecked((int)0xFF000000) | (HSLColor.ToByte(r) << 16) | (HSLColor.ToByte(g) << 8) | HSLColor.ToByte(b);
        }

        public static HSBColor Parse(string text)
        {
            float[] v = ParseFour(text);
            return FromAhsb(v[0], v[1], v[2], v[3]);
        }

        internal static float[] ParseFour(string text)
        {
            string[] parts = text.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 4) throw new FormatException("Four components expected: " + text);
            float[] v = new float[4];
            for (int i = 0; i < 4; i++) v[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
            return v;
        }

        internal static string FormatFour(float a, float b, float c, float d)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", a, b, c, d);
        }

        public bool Equals(HSBColor other)
        {
            return _a == other._a && _h == other._h && _s == other._s && _b == other._b;
        }

        public override bool Equals(object obj)
        {
            return obj is HSBColor && Equals((HSBColor)obj);
        }

        public override int GetHashCode()
        {
            return _a.GetHashCode() ^ (_h.GetHashCode() << 3) ^ (_s.GetHashCode() << 7) ^ (_b.GetHashCode() << 11);
        }

        public override string ToString()
        {
            return FormatFour(_a, _h, _s, _b);
        }
    }
}
