/*
 * Converts between objects and strings by running a DiagramXmlSerializer, so an object can be
 * stored or edited as UTF-8 XML text. ConvertTo serializes the value into an in-memory stream and
 * decodes the bytes as UTF-8; ConvertFrom encodes the string as UTF-8 bytes and deserializes them
 * back into an object. Every other source or destination type goes to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.IO;

using System.Text;
using System.Globalization;
using ILOG.Diagrammer.Serialization;

namespace ILOG.Diagrammer.Design
{

public class XmlObjectConverter : TypeConverter
{
	
	public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
	{
		if (sourceType == typeof(string))
		{
			return true;
		} 
		return base.CanConvertFrom(context, sourceType);
	}

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }
	
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        // Only an actual string takes the XML path; null and any other value go to the base
        // conversion.
        if (value != null && value.GetType() == typeof(string))
        {
            object property = null;
            DiagramXmlSerializer ser = new DiagramXmlSerializer();
            string contents = (string)value;
            Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(contents));
            // The string must be a complete document the serializer can read, because the whole
            // text is handed to Deserialize at once.
            property = ser.Deserialize(stream, Encoding.UTF8, null);
            return property;
        }
        return base.ConvertFrom(context, culture, value);
    }
	
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
        Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            string result = null;
            MemoryStream stream = new MemoryStream();
            DiagramXmlSerializer ser = new DiagramXmlSerializer();
            try
            {
                ser.Serialize(value, (Stream)stream, Encoding.UTF8, null);
                // ToArray copies the whole written buffer whatever the stream position, so the
                // result is the full XML text.
                result = Encoding.UTF8.GetString(stream.ToArray());
            }
            finally
            {
                // Runs even when Serialize throws, so the memory stream is closed on both the
                // success and the failure path.
                stream.Close();
            }
            return result;
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}

}
