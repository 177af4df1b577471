/*
 * Writes a Kernel as a single XML element whose width, height and values attributes hold all its
 * state, and rebuilds it from those attributes. When writing, SerializeDeclaration adds the
 * attributes to the element the base class creates, and SerializeProperties writes nothing else.
 * When reading, CreateInstance parses the attributes and passes them as constructor arguments, so
 * DeserializeProperties has nothing left to restore. The origins are not written, because the
 * constructor derives them from the width and height.
 */
#region Using directives
using System;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Xml;
using ILOG.Diagrammer.Serialization;
#endregion Using directives

namespace ILOG.Diagrammer.Filters
{
    internal class KernelSerializer : ObjectXmlSerializer
    {
        /// <summary>
        /// Joins the row-major weights in one attribute, so a 2x2 kernel of 1, 0.5, 0, -1 is
        /// written as "1;0.5;0;-1".
        /// </summary>
        const char ValueSeparator = ';';

        protected override bool ShouldSerialize(object obj, 
            XmlSerializationManager manager, XmlDocument document, XmlSerializerContext context)
        {
            return obj != null && obj.GetType() == typeof(Kernel);
        }

        protected override XmlElement SerializeDeclaration(XmlSerializationManager manager,
            object obj, XmlDocument document, XmlElement parent, XmlElement refElt)
        {
            XmlElement declareElt = base.SerializeDeclaration(manager, obj, document, parent, refElt);

            Kernel kernel = (Kernel)obj;
            XmlAttribute att;
            att = document.CreateAttribute("width");
            // The invariant culture makes the text the same on every machine, so CreateInstance,
            // which parses with the same culture, reads back the same numbers.
            att.Value = kernel.Width.ToString(CultureInfo.InvariantCulture);
            declareElt.Attributes.Append(att);
            att = document.CreateAttribute("height");
            att.Value = kernel.Height.ToString(CultureInfo.InvariantCulture);
            declareElt.Attributes.Append(att);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < kernel.Values.Length; i++)
            {
                if (i > 0) sb.Append(ValueSeparator); 
                sb.Append(kernel.Values[i].ToString(CultureInfo.InvariantCulture));
            }
            att = document.CreateAttribute("values");
            att.Value = sb.ToString();
            declareElt.Attributes.Append(att);
            return declareElt;
        }

        protected override void SerializeProperties(XmlSerializationManager manager,
            object obj, XmlDocument document, XmlElement parent)
        {
            return;
        }

        protected override object CreateInstance(IDesignerSerializationManager manager,
            XmlDocument document, Type objType, string name, XmlElement objectElt)
        {
            string width = objectElt.GetAttribute("width");
            string height = objectElt.GetAttribute("height");
            string values = objectElt.GetAttribute("values");

            int intwidth = Int32.Parse(width, CultureInfo.InvariantCulture);
            int intheight = Int32.Parse(height, CultureInfo.InvariantCulture);
            // An empty values attribute splits into one empty string, which Single.Parse rejects
            // with a FormatException.
            string[] strfloatValues = values.Split(ValueSeparator);
            float[] floatValues = new float[strfloatValues.Length];
            for (int i = 0; i < floatValues.Length; i++)
                floatValues[i] = Single.Parse(strfloatValues[i],CultureInfo.InvariantCulture);

            // The arguments follow the public Kernel(width, height, values) constructor, which
            // copies width*height weights and sets each origin to (size-1)>>1, so a 3x3 kernel
            // gets origin 1,1.
            ArrayList args = new ArrayList();
            args.Add(intwidth);
            args.Add(intheight);
            args.Add(floatValues);

            return manager.CreateInstance(objType, args, name, false);
        }

        protected override void DeserializeProperties(XmlSerializationManager manager, 
            XmlDocument document, object instance, XmlElement elt)
        {
            return;
        }
    }
}
