/*
 * Converts Margins to and from text and to an InstanceDescriptor, and rebuilds it from
 * sub-property values, so the expandable property editor and designer serialization can handle it.
 * Text uses the culture's list separator and number format, or the invariant culture when none is
 * given. ConvertFrom, ConvertTo and the InstanceDescriptor arguments all use the order Left,
 * Right, Top, Bottom, so changing one means changing the others.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace ILOG.Diagrammer
{
    internal class MarginsConverter : ExpandableObjectConverter
    {
        public MarginsConverter() {}

        public override bool CanConvertFrom(ITypeDescriptorContext context,
                                            Type sourceType)
        {
            // Accepting strings lets the editor take typed text; other source types go to the base
            // converter.
            if (sourceType == typeof (string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context,
                                            Type destinationType)
        {
            if (destinationType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        // Overrides the ConvertFrom method of TypeConverter.
        public override object ConvertFrom(ITypeDescriptorContext context, 
                                                CultureInfo culture, 
                                                object value) 
        {
            if (value is string) 
            {
                if (culture == null) 
                {
                    culture = CultureInfo.InvariantCulture;
                }
                // Splitting uses only the first character of the list separator; with the
                // invariant culture, "1,2,3,4" splits into four parts.
                char[] sep = {culture.TextInfo.ListSeparator[0]};
                string[] substrs = ((string)value).Split(sep);
                System.Globalization.NumberFormatInfo numForm = culture.NumberFormat;
                // A single number goes to the one-argument Margins constructor. Two or three parts
                // match neither branch and fall through to the base converter, which does not
                // accept strings.
                if (substrs.Length == 1)
                {
                    float lrtb = float.Parse(substrs[0], numForm);
                    return new Margins(lrtb);
                }
                if (substrs.Length == 4) 
                {
                    float left = float.Parse(substrs[0], numForm);
                    float right = float.Parse(substrs[1], numForm);
                    float top = float.Parse(substrs[2], numForm);
                    float bottom = float.Parse(substrs[3], numForm);
                    return new Margins(left, right, top, bottom);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
        
        // Overrides the ConvertTo method of TypeConverter.
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (value is Margins) {
                Margins ma = (Margins)value;
                if (destinationType == typeof(string)) {
                    if (culture == null) 
                        culture = CultureInfo.InvariantCulture;
                    string sep = culture.TextInfo.ListSeparator;
                    System.Globalization.NumberFormatInfo numForm = culture.NumberFormat;
                    // This order matches the four-part parse, so with the invariant culture
                    // "1,2,3,4" converts back to the same Left, Right, Top and Bottom.
                    return ma.Left.ToString(numForm) + sep + ma.Right.ToString(numForm) + sep + ma.Top.ToString(numForm) + sep + ma.Bottom.ToString(numForm);
                }
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) {
                    Type[] param = {typeof(float), typeof(float), typeof(float), typeof(float)};
                    // The constructor is found by its four float parameters; if it is missing,
                    // conversion falls to the base, which cannot produce an InstanceDescriptor.
                    ConstructorInfo aCtor = typeof(Margins).GetConstructor(param);
                    if (aCtor != null) {
                        object[] args = {ma.Left, ma.Right, ma.Top, ma.Bottom};
                        return new InstanceDescriptor(aCtor, args);
                    }
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
        
        // Overrides the CreateInstance method of TypeConverter.
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues) 
        {
            // Each entry is unboxed straight to float, so the dictionary must hold all four keys
            // with float values.
            return new Margins((float)propertyValues["Left"], 
                               (float)propertyValues["Right"],			                  
                               (float)propertyValues["Top"], 
                               (float)propertyValues["Bottom"]);
         }

        // Overrides the GetCreateInstanceSupported method of TypeConverter.
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) {
            // Returning true makes the property grid build a new Margins through CreateInstance
            // whenever one sub-property is edited.
            return true;
        }
    }
}
