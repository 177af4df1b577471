/*
 * Stores a SubDiagramIcon's Image string in XML, inlining it as base64 when the icon's inlineIvn
 * flag is set, and reads it back after the base deserializer has built the icon. Other properties
 * go through the base ObjectXmlSerializer unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Xml;
using ILOG.Diagrammer.Serialization;
using ILOG.Diagrammer.Graphic;

namespace ILOG.Diagrammer.Design
{	
	class SubDiagramIconXmlSerializer : ObjectXmlSerializer
	{
		protected override void SerializeProperty (XmlSerializationManager manager, 
			object instance, 
			XmlDocument document, 
			XmlElement parent, 
			PropertyDescriptor pdesc)
		{
			if (pdesc.Name == "Image")
			{
				// if we have already serialized this property with a reference, 
				// this will cause our problematic
				if(parent.GetElementsByTagName("Image", parent.NamespaceURI).Count > 0)
				{
					return;
				}
				SubDiagramIcon icon = instance as SubDiagramIcon;
				if(icon != null && icon.Image != null && icon.inlineIvn)
				{
					// The string is UTF-8 encoded and then base64 encoded, e.g. "abc" becomes
					// "YWJj", and is written as the text of an Image element in the parent's
					// prefix and namespace.
					string ivnst = Convert.ToBase64String(Encoding.UTF8.GetBytes(icon.Image));

					XmlText txt = document.CreateTextNode(ivnst);
					XmlElement tmp = document.CreateElement(parent.Prefix, "Image", parent.NamespaceURI);
					tmp.AppendChild(txt);
					parent.AppendChild(tmp);
					return;
				}
			}
			
			base.SerializeProperty(manager, instance, document, parent, pdesc);
		}

		public override object Deserialize(XmlSerializationManager manager, 
			object instance, 
			XmlDocument document, 
			XmlElement element)			
		{
			object value = base.Deserialize(manager, instance, document, element);
			if(value is SubDiagramIcon)
			{
				// Only the first Image descendant is read, and its text must be valid base64 or
				// FromBase64String throws FormatException.
				XmlNodeList tmp = element.GetElementsByTagName("Image", element.NamespaceURI); 
				if(tmp.Count > 0)
				{
					XmlElement el = tmp[0] as XmlElement;
					if(el != null)
					{
						byte [] data = Convert.FromBase64String(el.InnerText);
						string ivnst = Encoding.UTF8.GetString(data);
						((SubDiagramIcon)value).Image = ivnst;
					}
				}
			}
			return value;
		}
	}
}
