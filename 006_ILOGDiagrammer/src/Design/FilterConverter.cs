/*
 * Gives filters fixed designer text and a code-generation description that does not depend on the
 * filter's own state.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace ILOG.Diagrammer.Design
{
	internal class FilterConverter : TypeConverter
	{
		public FilterConverter () : base ()
		{ }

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
				// Always the Filter type's parameterless constructor, whatever the value's runtime
				// type, marked incomplete so property assignments may follow.
				ConstructorInfo ctor = typeof (Filter).GetConstructor (new Type [] { });
				return new InstanceDescriptor (ctor, null, false);
			}

			if (destinationType == typeof (string))
			{
				// Null shows as "(none)"; every other value shows the same "(Filter)" label.
				if (value == null)
					return "(none)";
				return "(Filter)";
			}
		return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
