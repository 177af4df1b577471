using System;
using System.CodeDom;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using ILOG.Diagrammer.Serialization;

namespace ILOG.Diagrammer
{
    /// <summary>The XML serializer of <see cref="Stroke"/>: a style, frozen again on load when it was written frozen.</summary>
    internal class StrokeSerializer : StyleBaseSerializer
    {
    }

    /// <summary>The code serializer of <see cref="Stroke"/>: a style, with its Freeze call when it is frozen.</summary>
    internal class StrokeCodeDomSerializer : StyleBaseCodeDomSerializer
    {
    }

    /// <summary>Writes a <see cref="PathData"/> as its geometry text and reads it back.</summary>
    internal class PathDataXmlSerializer : ObjectXmlSerializer
    {
        protected override void SerializeProperties(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent)
        {
            PathData data = (PathData)instance;
            parent.AppendChild(document.CreateTextNode(data.GetGeometry()));
        }

        protected override void DeserializeProperties(XmlSerializationManager manager, XmlDocument document, object instance, XmlElement objectElement)
        {
            ((PathData)instance).SetGeometry(objectElement.InnerText);
        }

        protected override object CreateInstance(IDesignerSerializationManager manager, XmlDocument document, Type objType, string name, XmlElement objectElt)
        {
            return new PathData();
        }
    }

    /// <summary>Writes a <see cref="PathData"/> in code as <c>new PathData()</c> followed by SetGeometry with its geometry text.</summary>
    internal class PathDataSerializer : CodeDomSerializer
    {
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            PathData data = value as PathData;
            if (data == null)
                return new CodePrimitiveExpression(null);
            CodeExpression target = GetExpression(manager, value);
            if (target == null)
                return new CodeObjectCreateExpression(typeof(PathData));
            CodeStatementCollection statements = new CodeStatementCollection();
            statements.Add(new CodeExpressionStatement(new CodeMethodInvokeExpression(target, "SetGeometry", new CodePrimitiveExpression(data.GetGeometry()))));
            return statements;
        }

        public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
        {
            CodeDomSerializer serializer = (CodeDomSerializer)manager.GetSerializer(typeof(object), typeof(CodeDomSerializer));
            return serializer.Deserialize(manager, codeObject);
        }
    }
}

namespace ILOG.Diagrammer.Design
{
    /// <summary>The XML serializer of graphic containers: the container's properties and its children.</summary>
    public class GraphicContainerXmlSerializer : ObjectXmlSerializer
    {
    }
}
