/*
 * Pairs an object with the XML element or attribute node that holds one of its property values;
 * the constructor rejects any other kind of node.
 */
using System;
using System.Xml;

namespace ILOG.Diagrammer.Serialization
{
  internal class ExtendedPropertyBinding
  {
    public ExtendedPropertyBinding(object extendee, XmlNode propertyNode)
    {
      if (propertyNode.NodeType != XmlNodeType.Element && propertyNode.NodeType != XmlNodeType.Attribute)
      {
        throw new ArgumentException("propertyNode must be either an XmlAttribute or an XmlElement.");
      }
      this.extendee = extendee;
      this.propertyNode = propertyNode;
    }
    public object extendee;
    public XmlNode propertyNode;
  }
}
