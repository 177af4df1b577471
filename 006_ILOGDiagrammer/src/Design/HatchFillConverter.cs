/*
 * Describes a hatch fill as a constructor call for designer code generation, choosing a HatchFill
 * constructor by the fill's state. Immutable fills use the parameterless constructor. Mutable ones
 * pass style, fore color and back color, and add opacity only when it differs from 1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer.Design
{
	internal class HatchFillConverter : TypeConverter
	{
		public HatchFillConverter () : base ()
		{ }

		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof (InstanceDescriptor))
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo (ITypeDescriptorContext context,
			CultureInfo culture,
			object value,
			Type destinationType)
		{
			if (destinationType == typeof (InstanceDescriptor))
			{
				// The cast throws for any value that is not a HatchFill, since no type check comes
				// before it.
				HatchFill hf = (HatchFill) value;
				if (!hf.Mutable)
				{
					ConstructorInfo ctor = typeof (HatchFill).GetConstructor (new Type [] { });
					if (ctor != null)
						return new InstanceDescriptor (ctor, new object [] { }, false);
				}
				else
				{
					// Example: opacity 0.5 selects the four-argument constructor; opacity exactly
					// 1 uses the three-argument one. Both descriptors are marked complete.
					if (hf.Opacity != 1f)
					{
						ConstructorInfo ctor = typeof (HatchFill).GetConstructor (new Type [] { typeof (HatchStyle), typeof (Color), typeof (Color), typeof (float) });
						if (ctor != null)
							return new InstanceDescriptor (ctor, new object [] { hf.HatchStyle, hf.ForeColor, hf.BackColor, hf.Opacity }, true); ;
					}
					else
					{
						ConstructorInfo ctor = typeof (HatchFill).GetConstructor (new Type [] { typeof (HatchStyle), typeof (Color), typeof (Color) });
						if (ctor != null)
							return new InstanceDescriptor (ctor, new object [] { hf.HatchStyle, hf.ForeColor, hf.BackColor }, true);
					}
				}
			}
			// Reached for other destination types, or when a constructor lookup returns null.
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
