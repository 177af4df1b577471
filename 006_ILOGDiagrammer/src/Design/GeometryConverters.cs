using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace ILOG.Diagrammer.Design
{
    /// <summary>Converts a value made of a few floats to and from a list separated by the culture's list separator.</summary>
    public abstract class FloatListConverter : TypeConverter
    {
        protected abstract int Count { get; }
        protected abstract float[] ToFloats(object value);
        protected abstract object FromFloats(float[] values);

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;
            if (s == null) return base.ConvertFrom(context, culture, value);
            if (culture == null) culture = CultureInfo.CurrentCulture;
            string[] parts = s.Split(culture.TextInfo.ListSeparator[0]);
            if (parts.Length != Count) throw new ArgumentException("Expected " + Count + " values: " + s);
            float[] v = new float[Count];
            for (int i = 0; i < Count; i++) v[i] = ParseFloat(parts[i].Trim(), culture);
            return FromFloats(v);
        }

        private static float ParseFloat(string s, CultureInfo culture)
        {
            if (s == "Infinity") return float.PositiveInfinity;
            if (s == "-Infinity") return float.NegativeInfinity;
            if (s == "NaN") return float.NaN;
            return float.Parse(s, NumberStyles.Float, culture);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value != null && destinationType == typeof(string))
            {
                if (culture == null) culture = CultureInfo.CurrentCulture;
                float[] v = ToFloats(value);
                string[] parts = new string[v.Length];
                for (int i = 0; i < v.Length; i++) parts[i] = v[i].ToString("R", culture);
                return string.Join(culture.TextInfo.ListSeparator + " ", parts);
            }
            if (value != null && destinationType == typeof(InstanceDescriptor))
            {
                Type[] types = new Type[Count];
                object[] args = new object[Count];
                float[] v = ToFloats(value);
                for (int i = 0; i < Count; i++) { types[i] = typeof(float); args[i] = v[i]; }
                ConstructorInfo ctor = value.GetType().GetConstructor(types);
                if (ctor != null) return new InstanceDescriptor(ctor, args);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(value, attributes);
        }
    }

    public class Point2DConverter : FloatListConverter
    {
        protected override int Count { get { return 2; } }
        protected override float[] ToFloats(object value) { Point2D p = (Point2D)value; return new float[] { p.X, p.Y }; }
        protected override object FromFloats(float[] v) { return new Point2D(v[0], v[1]); }
    }

    public class Size2DConverter : FloatListConverter
    {
        protected override int Count { get { return 2; } }
        protected override float[] ToFloats(object value) { Size2D s = (Size2D)value; return new float[] { s.Width, s.Height }; }
        protected override object FromFloats(float[] v) { return new Size2D(v[0], v[1]); }
    }

    public class Rectangle2DConverter : FloatListConverter
    {
        protected override int Count { get { return 4; } }
        protected override float[] ToFloats(object value) { Rectangle2D r = (Rectangle2D)value; return new float[] { r.X, r.Y, r.Width, r.Height }; }
        protected override object FromFloats(float[] v) { return new Rectangle2D(v[0], v[1], v[2], v[3]); }
    }

    /// <summary>A point converter that shows the "unspecified" point (infinite coordinates) as an empty text.</summary>
    public class Point2DConverterWithUnspecified : Point2DConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;
            if (s != null && s.Trim().Length == 0) return new Point2D(float.NegativeInfinity, float.PositiveInfinity);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is Point2D && destinationType == typeof(string) && float.IsInfinity(((Point2D)value).X)) return string.Empty;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>A rectangle converter that shows the "unspecified" rectangle (negative size) as an empty text.</summary>
    public class Rectangle2DConverterWithUnspecified : Rectangle2DConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;
            if (s != null && s.Trim().Length == 0) return new Rectangle2D(0, 0, -1, -1);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is Rectangle2D && destinationType == typeof(string) && ((Rectangle2D)value).Width < 0) return string.Empty;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
