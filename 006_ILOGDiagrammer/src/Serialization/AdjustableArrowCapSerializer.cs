namespace ILOG.Diagrammer.Serialization
{
    using System;
    using System.Xml;
    using System.Globalization;
    using System.ComponentModel.Design.Serialization;
    using System.Collections;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// This implementation of an <see cref="ObjectXmlSerializer" /> class handles serialization of
    /// an <see cref="AdjustableArrowCap" /> object.  We need this custom serializer in order to handle
    /// the constructor call.  Ideally the generic serializer should be able to invoke this.
    /// </summary>
    internal class AdjustableArrowCapSerializer : ObjectXmlSerializer {

        /// <summary>
        /// Controls whether our serializer is invoked.
        /// </summary>
        protected override bool ShouldSerialize(object instance, XmlSerializationManager manager, XmlDocument document, XmlSerializerContext context) {
            // The exact type test excludes subclasses of AdjustableArrowCap, which fall through to
            // whatever serializer matches them.
            return instance != null && instance.GetType() == typeof(AdjustableArrowCap);
        }
         
        /// <summary>
        /// By default, serialization calls the Serialize function, which must be overridden.  This function
        /// is called to create the declaration element which is used when the object is created.
        /// Our implementation adds the <see cref="AdjustableArrowCap.Height" /> and <see cref="AdjustableArrowCap.Width" />
        /// properties as attributes of the declaration element.
        /// </summary>
        protected override XmlElement SerializeDeclaration(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent, XmlElement refElt) {
            // The base declaration element is extended rather than replaced, so the width and
            // height attributes sit beside whatever the base serializer writes.
            XmlElement elt = base.SerializeDeclaration(manager, instance, document, parent, refElt);
            AdjustableArrowCap c = (AdjustableArrowCap) instance;

            XmlAttribute attr;

            // Invariant culture keeps the decimal separator fixed, so a file saved under one
            // locale loads under another.
            attr = document.CreateAttribute("width");
            attr.Value = c.Width.ToString(CultureInfo.InvariantCulture);
            elt.Attributes.Append(attr);

            attr = document.CreateAttribute("height");
            attr.Value = c.Height.ToString(CultureInfo.InvariantCulture);
            elt.Attributes.Append(attr);

            return elt;
        }

        /// <summary>
        /// Creates an instance of our arrow cap from the width and height attributes
        /// of the <see cref="XmlElement" />.
        /// </summary>
        protected override object CreateInstance(IDesignerSerializationManager manager, XmlDocument document, Type objType, string name, XmlElement objectElt) {
            // Now, build the cap
            string width = objectElt.GetAttribute("width");
            string height = objectElt.GetAttribute("height");
            // Both attributes are parsed with the invariant culture to match how
            // SerializeDeclaration wrote them; a missing attribute yields an empty string and
            // float.Parse throws.
            float w = float.Parse(width, CultureInfo.InvariantCulture);
            float h = float.Parse(height, CultureInfo.InvariantCulture);

            // The order width then height must match the AdjustableArrowCap(width, height)
            // constructor that the manager resolves from this argument list.
            ArrayList arguments = new ArrayList();
            arguments.Add(w);
            arguments.Add(h);
            return manager.CreateInstance(objType, arguments, name, false);
        }
    }
}
