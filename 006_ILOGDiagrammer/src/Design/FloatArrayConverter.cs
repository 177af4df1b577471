/*
 * Converts float arrays to and from comma-separated text for property editing, and to an
 * InstanceDescriptor so designer code can rebuild an array. Text output and parsing both use the
 * invariant culture, so a value written by ConvertTo, such as "0, 0.2, 0.8, 1", reads back through
 * ConvertFrom as the same four floats in any locale.
 */
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Linq;

namespace ILOG.Diagrammer.Design
{
	/// <summary>
	/// Diagrammer specific type converter for a float list. This is used for the dash pattern
	/// in the stroke class
	/// </summary>
	internal class FloatArrayConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if (destinationType == typeof(InstanceDescriptor) || destinationType == typeof(string)) {
				return true;
			}
			
			return base.CanConvertTo(context, destinationType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// If the ToArray method cannot be found, control falls through to the base converter.
			if (destinationType == typeof(InstanceDescriptor)) {
				// The code copies the values with Enumerable.ToArray, which gives a float array.
				MethodInfo info = typeof(Enumerable).GetMethod("ToArray").MakeGenericMethod(typeof(float));
				if (info != null) {
					return new InstanceDescriptor(info, new object[] { value });
				}
			}
			else if (destinationType == typeof(string)) {
				// A null value becomes the empty string, which ConvertFrom turns back into an
				// empty array.
				if (value == null) {
					return "";
				}
				if (value is float[]) {
					float[] v = (float[])value;
					string result = "";
					for (int i = 0; i < v.Length; i++)
						result += (i > 0 ? ", " : "") + v[i].ToString(CultureInfo.InvariantCulture);
					return result;
				}
				return value.ToString();
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			return (sourceType == typeof(string));
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			if (value is string) 
			{
				List<float> list = new List<float>();
				// Each match skips any run of spaces and commas, then captures the next token:
				// "1,2  3" yields 1, 2 and 3, and separators at either end add nothing.
				Regex regex = new Regex(@"[\s,]*(?<1>[^\s,]+)");
				for (Match match = regex.Match((string)value) ; match.Success ; match = match.NextMatch()) {
					string s = match.Groups[1].Value;
					// A token that is not a number makes float.Parse throw, so one bad entry fails
					// the whole conversion.
					float f = float.Parse(s, CultureInfo.InvariantCulture);
					list.Add(f);
				}
				return list.ToArray();
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
