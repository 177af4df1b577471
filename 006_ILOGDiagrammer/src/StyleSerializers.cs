/*
 * XML serializers for styles and fills that add to the base object serializer. For any style that
 * is not mutable, writing adds a Mutable="false" attribute, and reading it back freezes the style.
 * A fill serializer builds on this: a mutable, unshared solid fill written as the value of a
 * property becomes one attribute named after that property, holding its color. Reading looks for
 * that same attribute before falling back to the normal path.
 */
using System;
using ILOG.Diagrammer.Serialization;
using System.Xml;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.Drawing;

namespace ILOG.Diagrammer {
	class StyleBaseSerializer : ObjectXmlSerializer {
		#region implementations
		protected override void SerializeProperties(
		XmlSerializationManager manager, object instance,
		  XmlDocument document, XmlElement parent) {
			base.SerializeProperties(manager, instance, document, parent);
			StyleBase style = instance as StyleBase;
			if (style != null) {
				// Mutable styles write nothing extra, so a missing attribute on reading means the
				// style stays mutable.
				if (!style.Mutable) {
					XmlAttribute att = document.CreateAttribute("Mutable");
					att.Value = "false";
					parent.Attributes.Append(att);
				}
			}
		}
		protected override void DeserializeProperties(
		  XmlSerializationManager manager, XmlDocument document,
		  object instance, XmlElement objectElement) {
			base.DeserializeProperties(manager, document, instance, objectElement);
			StyleBase style = instance as StyleBase;
			if (style != null) {
				XmlAttribute att = objectElement.Attributes["Mutable"];
				if (att != null) {
					string v = att.Value;
					// The match ignores case, so "False" also freezes the style. Any other value
					// leaves it mutable.
					if (!string.IsNullOrEmpty(v) && v.ToLower().Equals("false")) {
						style.Freeze();
					}
				}
			}
		}
				#endregion
	}
	class FillSerializer : StyleBaseSerializer {
		#region Implementations
    private ColorConverter _ColorConverter = new ColorConverter();
		
    public override void Serialize(XmlSerializationManager manager,
      object instance, XmlDocument document, XmlElement parent)
    {
			SolidFill solidfill = instance as SolidFill;
			// Frozen or shared fills skip the compact form and go through the full object
			// serializer, which keeps their mutability and sharing.
			if (solidfill != null && solidfill.Mutable && !solidfill.IsShared) {
				XmlSerializerContext context =
				  (XmlSerializerContext)((IDesignerSerializationManager)manager).Context[typeof(XmlSerializerContext)];
				if (context != null && context.PropertyDescriptor != null) {
					string propertyName = context.PropertyDescriptor.Name;
					XmlAttribute att =
					  document.CreateAttribute(propertyName);
					att.Value = _ColorConverter.ConvertToInvariantString(solidfill.Color);
					parent.Attributes.Append(att);
					// Returning here skips the base serializer, so the parent gets only the color
					// attribute and no child element.
					return;
				}
			}
			base.Serialize(manager, instance, document, parent);
		}
		protected override object DeserializeDeclaration(XmlSerializationManager manager, XmlDocument document, System.Xml.XmlElement objectElement) {
			XmlSerializerContext context = (XmlSerializerContext)((IDesignerSerializationManager)manager).Context[typeof(XmlSerializerContext)];
			if (context != null && context.PropertyDescriptor != null) {
				string propertyName = context.PropertyDescriptor.Name;
				// This only matches output written in compact form for the same property. The
				// rebuilt SolidFill is not frozen, which fits, since only mutable fills are
				// written this way.
				if (objectElement.HasAttribute(propertyName)) {
					string value = objectElement.GetAttribute(propertyName);
          return new SolidFill((Color)_ColorConverter.ConvertFromInvariantString(value));
				}
			}
			return base.DeserializeDeclaration(manager, document, objectElement);
		}

		#endregion
	}
}
