/*
 * Converts Stroke values for design-time use, either to an InstanceDescriptor that tells code
 * serialization how to rebuild the stroke, or to display text. The constructor described depends
 * on whether the stroke can be expressed by color and width alone. Text for solid-fill strokes
 * comes from a shared SolidFillConverter. Every case not handled here falls through to the base
 * TypeConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace ILOG.Diagrammer.Design
{
    internal class StrokeConverter : TypeConverter
    {

        /// <summary>
        /// One static instance is shared by all StrokeConverter objects and only formats a stroke's
        /// SolidFill as text.
        /// </summary>
        private static SolidFillConverter _solidFillConverter = new SolidFillConverter();


        public StrokeConverter()
        {
        }


        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor) ||
                destinationType == typeof(string))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor) &&
                value is Stroke)
            {
                Stroke stroke = value as Stroke;
                if (stroke.CanBeCreatedFromColorAndWidth())
                {
                    // A width of exactly 1 is described with the Color-only constructor; any other
                    // width, e.g. 2.5, uses the (Color, float) constructor with 2.5 as its second
                    // argument.
                    if (stroke.Width == 1)
                    {
                        Type[] argsTypes = new Type[] { typeof(System.Drawing.Color) };
                        System.Reflection.ConstructorInfo ctor = typeof(Stroke).GetConstructor(argsTypes);
                        // If the expected constructor is not found, control falls through to
                        // base.ConvertTo.
                        if (ctor != null)
                        {
                            object[] argsValues = new object[] { (stroke.Fill as SolidFill).Color };
                            return new InstanceDescriptor(ctor, argsValues);
                        }
                    }
                    else
                    {
                        Type[] argsTypes = new Type[] { typeof(System.Drawing.Color), typeof(float) };
                        System.Reflection.ConstructorInfo ctor = typeof(Stroke).GetConstructor(argsTypes);
                        if (ctor != null)
                        {
                            object[] argsValues = new object[] { (stroke.Fill as SolidFill).Color, stroke.Width };
                            return new InstanceDescriptor(ctor, argsValues);
                        }
                    }
                }
                else
                {
                    // isComplete is false, so a serializer must still write the stroke's
                    // properties after calling the parameterless constructor.
                    System.Reflection.ConstructorInfo ctor = typeof(Stroke).GetConstructor(new Type[] { });
                    if (ctor != null)
                        return new InstanceDescriptor(ctor, null, false);
                }
            }
            else if (destinationType == typeof(string))
            {
                Stroke stroke = value as Stroke;
                if (stroke == null)
                    return "(none)";
                // Strokes that do not support string conversion, or whose Fill is not a SolidFill,
                // get the base converter's text.
                if (stroke.SupportsStringConversion && stroke.Fill is SolidFill)
                    return _solidFillConverter.ConvertTo(context, culture, stroke.Fill, destinationType);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
}
