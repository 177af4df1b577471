/*
 * Converts solid fills to and from display text, and to InstanceDescriptor for designer code
 * generation. The text is the color's ColorConverter text, followed by " opacity=" and an
 * invariant-culture number when opacity is not 1. ConvertFrom parses that same form back, so text
 * produced here can be read again. The ColorConverter is one static instance shared by all
 * conversions.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer.Design
{
	internal class SolidFillConverter : TypeConverter
	{
		public SolidFillConverter () : base ()
		{ }

		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof (InstanceDescriptor))
				return true;
			if (destinationType == typeof (string))
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof (string))
			{
				return true;
			}
			return base.CanConvertFrom( context, sourceType);
		}

		static ColorConverter _ColorConverter = new ColorConverter ();

		public override object ConvertTo (ITypeDescriptorContext context,
			CultureInfo culture,
			object value,
			Type destinationType)
		{
			// Every ConvertTo call, whatever the destination, requires a SolidFill and throws
			// InvalidCastException otherwise, null included.
			SolidFill sf = value as SolidFill;
			if (sf == null)
			{
				throw new InvalidCastException ("SolidFillConverter must be set on SolidFill objects.");
			}
			if (destinationType == typeof (InstanceDescriptor))
			{
				if (sf != null)
				{
					// Immutable fills become the parameterless constructor; mutable ones pass
					// their color, plus opacity only when it is not 1, and are complete
					// descriptors.
					if (!sf.Mutable)
					{
						ConstructorInfo ctor = typeof (SolidFill).GetConstructor (new Type [] { });
						if (ctor != null)
							return new InstanceDescriptor (ctor, new object [] { }, false);
					}
					else
					{
						if ( sf.Opacity != 1f)
						{
							ConstructorInfo ctor = typeof (SolidFill).GetConstructor (new Type [] { typeof (Color), typeof(float) });
							if (ctor != null)
								return new InstanceDescriptor (ctor, new object [] { sf.Color, sf.Opacity }, true);
						}
						else
						{
							ConstructorInfo ctor = typeof (SolidFill).GetConstructor (new Type [] { typeof (Color) });
							if (ctor != null)
								return new InstanceDescriptor (ctor, new object [] { sf.Color }, true);
						}
					}
				}
				else
					return null;
			}
			else if (destinationType == typeof (String))
			{
				// Example: a fill whose color text is Red with opacity 0.5 gives "Red
				// opacity=0.5"; with opacity 1 it gives just "Red".
				if (sf.Opacity == 1.0f)
					return _ColorConverter.ConvertToString (context, culture, sf.Color);
				else
					return _ColorConverter.ConvertToString (context, culture, sf.Color) +
						" opacity=" + sf.Opacity.ToString (CultureInfo.InvariantCulture);
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}

		public override object ConvertFrom (ITypeDescriptorContext context, 
			CultureInfo culture, 
			object value)
		{
			if (value is string)
			{
				string name = value as string;
				// The last "opacity=" splits the text: for "Red opacity=0.5" the tail "0.5" is
				// parsed in invariant culture and "Red " is left for the color converter. Without
				// the marker, opacity stays 1.
				int i = name.LastIndexOf ("opacity=");
				float opacity = 1f;
				if (i  != -1)
				{
					string opacityString = name.Substring (i + "opacity=".Length);
					name = name.Substring (0, i);
					try
					{
						opacity = float.Parse ( opacityString, CultureInfo.InvariantCulture );
					}
					catch
					{
						// Any failure to parse the opacity surfaces as FormatException instead of
						// the parser's own exception.
						throw new System.FormatException("The format is not valid");
					}
				
				}
				object obj = _ColorConverter.ConvertFromString (context, culture, name);
				if (obj == null)
				{
					// A color text the ColorConverter turns into null is rejected the same way.
					throw new System.FormatException("The format is not valid");
				}
				return new SolidFill ((Color)obj) { Opacity = opacity };
			}
			return base.ConvertFrom (context, culture, value);
		}
    }
}
