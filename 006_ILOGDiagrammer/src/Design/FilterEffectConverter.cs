/*
 * Lets filter effects be written out as code by describing each one as a call to its own
 * parameterless constructor; all other conversions fall to the base converter.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer.Design
{
	internal class FilterEffectConverter : TypeConverter
	{
		public FilterEffectConverter () : base ()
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
				// Uses the value's runtime type, so each effect subclass is recreated as its own
				// type rather than the base type.
				ConstructorInfo ctor = value.GetType ().GetConstructor (new Type [] { });
				return new InstanceDescriptor (ctor, null, false);
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
