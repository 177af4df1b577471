/*
 * Converts scale values, held as floats, to and from strings for design-time editing. Parsing
 * accepts a plain number, a time of day or a full date, and turns dates into seconds counted from
 * DateTime ticks. Formatting writes a date only when the ScaleBase being edited has DateTime
 * labels; otherwise the base number conversion is used.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Globalization;
using System.CodeDom;

using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Graphic;

namespace ILOG.Diagrammer.Design
{
    internal class ScaleValueConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                float testFloat;
                // A plain number is tried first, e.g. "12.5" returns 12.5f; group separators of
                // the given culture are accepted.
                bool ok = float.TryParse((string)value, NumberStyles.Float | NumberStyles.AllowThousands, culture, out testFloat);
                if (ok) 
                    return testFloat;
                DateTime testDate;
                // The "T" long-time pattern with a null provider follows the current culture; a
                // match is rebased onto 1 January of year 1 so that only its time of day is kept.
                ok = DateTime.TryParseExact((string)value, "T", null, DateTimeStyles.None, out testDate);
                if (ok)
                    testDate = new DateTime(1, 1, 1, testDate.Hour, testDate.Minute, testDate.Second, testDate.Millisecond, DateTimeKind.Unspecified);
                else
                {
                    ok = DateTime.TryParse((string)value, out testDate);
                    if (!ok)
                        throw new Exception("Could not parse scale value " + value);
                }
                // DateTime ticks are 100-nanosecond units, so dividing by 1e7 yields seconds since
                // year 1; e.g. "00:01:30" becomes 900,000,000 ticks and returns 90f.
                return (float) (testDate.Ticks / 1e7);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Strings are date-formatted only for DateTime scales, known from the context's
            // ScaleBase instance; without a context (saving to XML) the value stays a number.
            if (destinationType == typeof(string) && context != null && ((ScaleBase)context.Instance).LabelType == ScaleLabelType.DateTime)
            {
                // Reverses ConvertFrom by multiplying seconds by 1e7 to get ticks. A result on 1
                // January of year 1 is a pure time of day and is written with the "T" pattern, so
                // 90 comes back as the culture's form of 00:01:30; any other date uses the default
                // full format.
                DateTime date = new DateTime((long) ((float) value * 1e7));
                if (date.Year == 1 && date.Month == 1 && date.Day == 1)
                    return date.ToString("T");
                else
                    return date.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
