/*
 * Supplies the text a property grid shows for a graph layout value, while keeping the expandable
 * sub-properties of ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Properties;
using System.Resources;

namespace ILOG.Diagrammer.Design
{
    ////////////////////////////////////////////////
    /// Class GraphLayoutConverter
    ///
    ///   This class handles the conversion to string for the property editor
    internal class GraphLayoutConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture, object value, Type destinationType)
        {
            // Only string targets are handled here: a layout shows its Name, and any other value,
            // null included, shows the localized "none" text. Other targets go to the base
            // converter.
            if (destinationType == typeof(string)) {
                ILOG.Diagrammer.GraphLayout.GraphLayout lay = value as ILOG.Diagrammer.GraphLayout.GraphLayout;
                if (lay != null) {
                    return lay.Name;
                } else {
                    return Resources.ResourceManager.GetString("GraphLayoutConverter_None", culture);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
