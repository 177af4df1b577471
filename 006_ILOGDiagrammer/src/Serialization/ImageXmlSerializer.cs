/*
 * Converts Image objects to and from XML. On write, a shared ImageConverter turns the image into
 * bytes, which are Base64-encoded and stored as text in a "data" child of the declaration element.
 * On read, CreateInstance finds the first "data" child, passes its text through
 * XmlUtilities.FixBase64ForImage, decodes it, and builds the object through the overridable
 * CreateFromByte. BitmapXmlSerializer replaces only that last step, so it returns a Bitmap.
 * ShouldSerialize accepts only non-null objects whose type is Image or derives from it.
 */
namespace ILOG.Diagrammer.Serialization
{
	using System;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing;
	using System.Xml;
    using System.IO;
    using System.Reflection;

    /// <summary>
	/// Provides XML serialization support for the ImageConverter.
	/// </summary>
	internal class ImageXmlSerializer : ObjectXmlSerializer
	{
		/// <summary>
		/// Static, so every instance of both serializer classes shares this one converter.
		/// </summary>
		static ImageConverter converter = new ImageConverter();

        protected override bool ShouldSerialize(Object obj, XmlSerializationManager manager,
            XmlDocument document, XmlSerializerContext context) {
			return obj != null && typeof(Image).IsAssignableFrom(obj.GetType());
		}

		protected override XmlElement SerializeDeclaration(XmlSerializationManager manager, 
            Object obj, XmlDocument document, XmlElement parent, XmlElement refElt) {
			XmlElement declElt = base.SerializeDeclaration(manager, obj, document, parent, refElt);
			// The data child is added to the element the base class returned, so the image bytes
			// travel inside the object's own declaration.
			WriteInstanceDescriptorAttributes(manager, obj, document, declElt);
			return declElt;
		}

		protected virtual void WriteInstanceDescriptorAttributes(XmlSerializationManager manager, Object obj, 
            XmlDocument document, XmlElement objectElt) {
			// The element uses the parent's prefix and namespace, but CreateInstance matches it by
			// local name only.
			XmlElement dataElt = document.CreateElement(objectElt.Prefix, "data", objectElt.NamespaceURI );
			
			byte[] bitmapData = (byte[]) converter.ConvertTo(obj, typeof(byte[]));
			string val = Convert.ToBase64String(bitmapData);
            XmlText textNode = document.CreateTextNode(val);
			dataElt.AppendChild(textNode);
			objectElt.AppendChild(dataElt);
		}

		protected override Object CreateInstance(IDesignerSerializationManager manager,
            XmlDocument document, Type objType, string name,
            XmlElement objectElt) {
            Object obj = null;
            XmlNode n = objectElt.FirstChild;
            // Only the first sibling named "data" is used; if none exists, n ends as null and the
            // exception below is thrown.
            while (n != null && n.LocalName != "data") {
                n = n.NextSibling;
            }
            if (n != null) {
                XmlElement child = (XmlElement)n;
                // This cast requires the data element's first child to be a text node.
                string data = ((XmlText)child.FirstChild).Value;

                data = XmlUtilities.FixBase64ForImage(data);

                // Text that is empty after fixing falls through to the exception rather than
                // producing an empty image.
                if (data.Length > 0) {
                    byte[] bitmapData = new byte[data.Length];
                    bitmapData = Convert.FromBase64String(data);
                    obj = CreateFromByte(bitmapData);
                    // The name is registered only when both the name and the created object are
                    // non-null.
                    if (name != null && obj != null) {
                        manager.SetName(obj, name);
                    }
                    return obj;
                }
            }

			throw new ArgumentException("Cannot create Image from XmlElement: " + objectElt + ".");
		}

		protected virtual object CreateFromByte(byte[] bitmapData)
		{
			return converter.ConvertFrom(bitmapData);
		}
	}

	/// <summary>
	/// Provides XML serialization support for the BitmapConverter - deserializes to the Bitmap type
	/// instead of the Image type.
	/// </summary>
	internal class BitmapXmlSerializer : ImageXmlSerializer
	{
		protected override object CreateFromByte(byte[] bitmapData)
		{
			MemoryStream stream = new MemoryStream(bitmapData);
			return new Bitmap(stream);
		}
	}
}
