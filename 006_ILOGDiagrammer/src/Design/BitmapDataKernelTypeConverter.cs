/*
 * Lets designer serialization rebuild a Kernel as a constructor call taking width, height and
 * values. Any other value or target type goes to the base TypeConverter.
 */
namespace ILOG.Diagrammer.Design
{
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design.Serialization;
  using System.Globalization;
  using System.Reflection;
  using ILOG.Diagrammer.Filters;

  /// <summary>
  /// Converts <see cref="Kernel"/> objects to and from string representations.
  /// </summary>
  internal class BitmapDataKernelTypeConverter : TypeConverter
  {
    #region CanConvertTo
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      if (destinationType == typeof(InstanceDescriptor))
        return true;

      return base.CanConvertTo(context, destinationType);
    }
    #endregion

    #region ConvertTo
    public override object ConvertTo(ITypeDescriptorContext context,
      CultureInfo culture, object value, Type destinationType)
    {
      if (value is Kernel)
      {
        Kernel kernel = (Kernel)value;
        if (destinationType == typeof(InstanceDescriptor))
        {
          // The lookup needs the exact (int, int, float[]) signature. If it is not found,
          // conversion falls through to the base.
          Type[] ctorParams = new Type[] { typeof(int), typeof(int), typeof(float[]) };
          ConstructorInfo ctor = typeof(Kernel).GetConstructor(ctorParams);
          if (ctor != null)
          {
            object[] ctorArgs = new object[] { kernel.Width, kernel.Height, kernel.Values };
            return new InstanceDescriptor(ctor, ctorArgs);
          }
        }
      }
      // This is reached for values that are not Kernel, for targets other than InstanceDescriptor,
      // and when the constructor is missing.
      return base.ConvertTo(context, culture, value, destinationType);
    }
    #endregion
  }
}
