/*
 * Design-time type converters let a property grid show a SubDiagramIcon as an expandable node with
 * short type labels. Because SubDiagramIconConverter reports that it can create instances, each
 * edit of a sub-property rebuilds the whole icon through CreateInstance from the dictionary of
 * current property values. SubDiagramIconImageConverter labels the Image property by the type name
 * of the icon's GraphicObject rather than by the image value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace ILOG.Diagrammer.Design
{
	/// <summary>
	/// SubDiagramIconConverter is a TypeConverter for SubDiagramIcon.
	/// </summary>
	class SubDiagramIconConverter : ExpandableObjectConverter
	{		
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// Every value-type key must be present, because unboxing a missing entry throws, while a
		/// missing Image only gives null. GraphicObject is not read from the dictionary.
		/// </summary>
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// by default, we consider that Image and GraphicObject are properties
			// we will serialize through serializers.
			return new ILOG.Diagrammer.Graphic.SubDiagramIcon()
			{
				Image = (string)propertyValues["Image"],
				Dock = (ILOG.Diagrammer.Graphic.DockStyle)propertyValues["Dock"],
				HorizontalAlignment = (ILOG.Diagrammer.Graphic.HorizontalAlignment)propertyValues["HorizontalAlignment"],
				VerticalAlignment = (ILOG.Diagrammer.Graphic.VerticalAlignment)propertyValues["VerticalAlignment"],
				Margins = (ILOG.Diagrammer.Margins)propertyValues["Margins"],
				Size = (ILOG.Diagrammer.Size2D)propertyValues["Size"],
				Visible = (bool)propertyValues["Visible"],
				Color = (System.Drawing.Color)propertyValues["Color"]
			};
		}
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
			CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				if (value != null)
				{
					// A non-null icon shows as "(SubDiagramIcon)", or as its runtime type name in
					// parentheses for a derived type; null shows as an empty string.
					return "("+value.GetType().Name+")";
				}
				else
				{
					return "";
				}
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// SubDiagramIconImageConverter is a TypeConverter for the GraphicObject property.
	/// </summary>
	class SubDiagramIconImageConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}

			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
			CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				if(value != null)
				{
					// The label comes from the GraphicObject of the icon being edited, so context
					// and its Instance must be non-null and a SubDiagramIcon; value is only
					// checked for null.
					ILOG.Diagrammer.GraphicObject go = 
						((ILOG.Diagrammer.Graphic.SubDiagramIcon)context.Instance).GraphicObject;
					if(go != null)
					{
						return "(" + go.GetType().Name + ")";
					}
				}
				return "";
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
