/*
 * Renders an image property as display text naming, in parentheses, the runtime type of the
 * image's graphic object; other conversions go to the base converter.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;

using ILOG.Diagrammer.Graphic;  // used by VectorImageConverter

namespace ILOG.Diagrammer.Design
{
	internal class VectorImageConverter : TypeConverter
    {
   		public override bool CanConvertTo(ITypeDescriptorContext context,
										  Type destinationType) 
		{
			if( destinationType == typeof(string) )
				return true;
	   		return base.CanConvertTo(context, destinationType);
		}

   		public override object ConvertTo(ITypeDescriptorContext context,
										 CultureInfo culture,
										 object value,
										 Type destinationType)
		{
			if( destinationType == typeof(string) )
			{		
				if (value != null)
				{
					// Reads the graphic object from context.Instance, which must be an Image,
					// rather than from the value itself; a null value or null graphic object gives
					// an empty string.
					GraphicObject obj = ((ILOG.Diagrammer.Graphic.Image)context.Instance).GraphicObject;
					if (obj != null)
						return "(" + obj.GetType().Name + ")";
				}
				return "";
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
    }
}
