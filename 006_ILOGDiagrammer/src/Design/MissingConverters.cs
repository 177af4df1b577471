using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace ILOG.Diagrammer.Design
{
    /// <summary>Converts a <see cref="CornerRadius"/> to and from its four radii.</summary>
    public class CornerRadiusConverter : FloatListConverter
    {
        protected override int Count { get { return 4; } }
        protected override float[] ToFloats(object value) { CornerRadius r = (CornerRadius)value; return new float[] { r.TopLeft, r.TopRight, r.BottomLeft, r.BottomRight }; }
        protected override object FromFloats(float[] v) { return new CornerRadius(v[0], v[1], v[2], v[3]); }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A single number sets the four radii.
            string s = value as string;
            float f;
            if (s != null && float.TryParse(s.Trim(), NumberStyles.Float, culture ?? CultureInfo.CurrentCulture, out f))
                return new CornerRadius(f);
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>Shows an opacity (0 to 1) as a percentage and reads it back from "50%" or "0.5".</summary>
    public class OpacityConverter : SingleConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;
            if (s != null)
            {
                s = s.Trim();
                if (culture == null) culture = CultureInfo.CurrentCulture;
                if (s.EndsWith("%"))
                    return float.Parse(s.Substring(0, s.Length - 1).Trim(), NumberStyles.Float, culture) / 100f;
                return float.Parse(s, NumberStyles.Float, culture);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is float)
                return ((float)value * 100f).ToString("0.##", culture ?? CultureInfo.CurrentCulture) + "%";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Shows a <see cref="TextAppearance"/> as its expandable properties.</summary>
    public class TextAppearanceTypeConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is TextAppearance)
                return "(TextAppearance)";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Shows a custom line cap by its kind; "(none)" when there is none.</summary>
    public class CustomLineCapConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value == null)
                    return "(none)";
                AdjustableArrowCap cap = value as AdjustableArrowCap;
                if (cap != null)
                    return "Arrow " + cap.Width.ToString(culture) + " x " + cap.Height.ToString(culture);
                return value.GetType().Name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Shows a layout's node/link provider by its type name, expandable to its parameters.</summary>
    public class GraphLayoutGenericProviderConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return value == null ? "(none)" : value.GetType().Name;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
