/*
 * Writes a Cursor to XML either as the name of a matching standard cursor in Cursors or, failing
 * that, as a base64 "data" child holding the bytes from the cursor's type converter.
 * CreateInstance reverses this, trying the Cursors attribute first and the data element second,
 * and throws when neither yields a cursor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using System.Reflection;

namespace ILOG.Diagrammer.Serialization
{
	internal class CursorSerializer :  ObjectXmlSerializer
	{
		static CursorConverter Converter = (CursorConverter)TypeDescriptor.GetConverter(typeof(Cursor));
		protected override bool ShouldSerialize(object obj, XmlSerializationManager manager, XmlDocument document, XmlSerializerContext context) 
		{
			if (obj == null)
				return false;
			// Exact type check, so subclasses of Cursor are not handled here.
			return (obj.GetType() == typeof(Cursor));
		}

		protected override XmlElement SerializeDeclaration(XmlSerializationManager manager, object obj, XmlDocument document, XmlElement parent, XmlElement refElt) 
		{
			XmlElement element = base.SerializeDeclaration(manager, obj, document, parent, refElt);
			
			// Every public static property of Cursors is read and compared with the object; the
			// first match is stored by name and ends the method.
			PropertyInfo[] infos = typeof(Cursors).GetProperties(BindingFlags.Static | BindingFlags.Public);
			for (int i = 0; i < infos.Length; i++) 
			{
				Cursor cursor = (Cursor)infos[i].GetValue(null, null);
				if (cursor == (Cursor)obj) 
				{
					string cursorName = infos[i].Name;
					XmlAttribute att = document.CreateAttribute("Cursors");
					att.Value = cursorName;
					element.Attributes.Append(att);
					return element;
				}
			}
			
			XmlElement dataElt = document.CreateElement(element.Prefix, "data", element.NamespaceURI);
			// Only reached for cursors that match no standard one.
			byte[] bytes = (byte[])Converter.ConvertTo(obj, typeof(byte[]));
			string data = System.Convert.ToBase64String(bytes);
			XmlText text = document.CreateTextNode(data);
			dataElt.AppendChild(text);	
			element.AppendChild(dataElt);
			return element;
		}

		protected override object CreateInstance(IDesignerSerializationManager manager, XmlDocument document, Type objType, string name, XmlElement objectElt) 
		{
			// A Cursors attribute takes precedence over any data element; an unknown name throws
			// rather than falling back to the data.
			if (objectElt.HasAttribute("Cursors")) 
			{
				string cursorName = objectElt.GetAttribute("Cursors");
				PropertyInfo prop = typeof(Cursors).GetProperty(cursorName, BindingFlags.Public | BindingFlags.Static);
				if (prop != null) 
				{
					return prop.GetValue(null, null);
				}
				else 
				{
					throw new InvalidOperationException("Cannot resolve cursor " + cursorName);
				}
			}
			XmlNode data = objectElt.FirstChild;
			// Skips other child nodes until one with local name "data" is found.
			while (data != null && !data.LocalName.Equals("data"))
				data = data.NextSibling;
			if (data != null) 
			{
				XmlElement dataElt = (XmlElement)data;
				string content = ((XmlText)dataElt.FirstChild).Value;
				content = XmlUtilities.FixBase64ForImage(content);
				// Empty content after cleanup falls through to the exception below.
				if (content.Length > 0) 
				{
					byte[] bytes = new byte[content.Length];
					bytes = Convert.FromBase64String(content);
					Cursor value = (Cursor)Converter.ConvertFrom(bytes);
					return value;
				}
			}
			throw new ArgumentException("Cannot create Cursor from XmlElement: " + objectElt + ".");
		}		
	}
}
