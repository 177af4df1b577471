using System;
using System.ComponentModel.Design.Serialization;
using System.Xml;

namespace ILOG.Diagrammer.Serialization
{
    /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="SerializationClasses.ObjectXmlSerializerBaseClass"]/description/content' />
    [DefaultSerializationProvider(typeof(XmlSerializationProvider))]
    public abstract class ObjectXmlSerializerBase
    {
        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="SerializationClasses.ObjectXmlSerializerBase.Serialize#ILOG.Diagrammer.Serialization.XmlSerializationManager#System.Object#System.Xml.XmlDocument#System.Xml.XmlElement"]/description/content' />
        public abstract void Serialize(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent);

        /// <include file='UserDocumentation.xml' path='descriptions/descriptor[@id="SerializationClasses.ObjectXmlSerializerBase.Deserialize#ILOG.Diagrammer.Serialization.XmlSerializationManager#System.Object#System.Xml.XmlDocument#System.Xml.XmlElement"]/description/content' />
        public abstract object Deserialize(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement element);
    }
}
