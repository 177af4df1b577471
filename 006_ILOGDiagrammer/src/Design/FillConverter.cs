/*
 * Converts fills for the designer, to display text and to InstanceDescriptor for code generation,
 * by dispatching on the fill's runtime type. Solid and hatch fills go to the shared
 * SolidFillConverter and HatchFillConverter instances. Cases not handled here fall to the base
 * TypeConverter.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer.Design
{
	internal class FillConverter : TypeConverter
	{
		public FillConverter () : base ()
		{ }

		static SolidFillConverter _solidFillConverter = new SolidFillConverter ();
		static HatchFillConverter _hatchFillConverter = new HatchFillConverter ();

		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof (string))
				return true;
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
				if (value is SolidFill)
					return _solidFillConverter.ConvertTo (context, culture, value, destinationType);
				if (value is HatchFill)
					return _hatchFillConverter.ConvertTo (context, culture, value, destinationType);
				// Any other non-null fill is described as its own type's parameterless
				// constructor, marked incomplete so property assignments can follow it.
				if (value != null)
				{
					ConstructorInfo ctor = value.GetType ().GetConstructor (new Type [] { });
					return new InstanceDescriptor (ctor, null, false);
				}
			}

			if (destinationType == typeof (string))
			{
				if (value == null)
					return "(none)";
				// Only solid fills get custom text; hatch and other fills fall through to the base
				// converter.
				if (value is SolidFill)
					return _solidFillConverter.ConvertTo (context, culture, value, destinationType);
			}
			return base.ConvertTo (context, culture, value, destinationType);
        }
    }
}
