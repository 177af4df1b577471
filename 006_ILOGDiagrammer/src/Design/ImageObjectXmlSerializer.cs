/*
 * Writes an Image's vector image string to XML as one child element holding base64-encoded UTF-8
 * text, and restores it after normal deserialization. SerializeProperty catches the VectorImage
 * descriptor, adds that element at most once per parent, and passes every other property, or a
 * null vector image, to the base serializer. Deserialize lets the base build the object first,
 * then takes the first VectorImage element found under the element and decodes it back onto the
 * Image.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Serialization;


namespace ILOG.Diagrammer.Design {
    internal class ImageObjectXmlSerializer : ObjectXmlSerializer {

        // Image and VectorImage needs special handling since VectorImage is 
        // not a real property on the object and to prevent including both the 
        // Image and VectorImage properties.
        protected override void SerializeProperty(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent, PropertyDescriptor pdesc) {
            // we need to ignore the VectorImage descriptor
            if (pdesc.Name == "VectorImage") {
                // check if we already have a VectorImage entry
                if (parent.GetElementsByTagName("VectorImage", parent.NamespaceURI).Count > 0) {
                    // An existing VectorImage element means the value was already written, so the
                    // parent never holds two of them.
                    return;
                }

                // Handle VectorImage directly from the Image
                Image img = instance as Image;
                if (img != null) {
                    if (img.VectorImage != null) {
                        // Base64 turns arbitrary text into characters that need no XML escaping;
                        // for example "ab" becomes the bytes 97 and 98, then the text "YWI=".
                        string s = Convert.ToBase64String(Encoding.UTF8.GetBytes(img.VectorImage));
                        XmlText txtNode = document.CreateTextNode(s);
                        XmlElement vectorImgElement = document.CreateElement(parent.Prefix, "VectorImage", parent.NamespaceURI);
                        vectorImgElement.AppendChild(txtNode);
                        parent.AppendChild(vectorImgElement);
                        return;
                    }
                }
            }
            // Reached for every other property, and for VectorImage when the instance is not an
            // Image or its VectorImage is null.
            base.SerializeProperty(manager, instance, document, parent, pdesc);
        }

        public override object Deserialize(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement element) {
            object inst = base.Deserialize(manager, instance, document, element);
            if (inst is Image) {
                Image vectorImgInstance = inst as Image;
                if (vectorImgInstance != null) {
                    // GetElementsByTagName searches all descendants, not just direct children, and
                    // only the first match is decoded.
                    XmlNodeList lstNodes = element.GetElementsByTagName("VectorImage", element.NamespaceURI);
                    if (lstNodes.Count > 0) {
                        XmlElement vectorImgElement = lstNodes[0] as XmlElement;
                        if (vectorImgElement != null) {
                            // Malformed base64 makes Convert.FromBase64String throw
                            // FormatException, which leaves Deserialize.
                            byte[] base64 = Convert.FromBase64String(vectorImgElement.InnerText);
                            string vectorImg = Encoding.UTF8.GetString(base64);
                            vectorImgInstance.VectorImage = vectorImg;
                        }
                    }
                }
            }
            return inst;
        }
    }
}
