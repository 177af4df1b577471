/*
 * Writes arrays to XML and reads them back, choosing where the array's content goes from the
 * XmlSerializerContext on top of the manager's context stack. Serialize writes arrays of primitive
 * elements as one comma-separated text node. Other arrays get one child element per item, each
 * written by the serializer the manager returns for that item's type. Deserialize reverses both
 * forms, gathering values in an ArrayList before copying them into a new or supplied array. Around
 * the per-item work, both methods push a context with no property descriptor and pop it
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Collections;
using System.Text;
using System.Xml;
namespace ILOG.Diagrammer.Serialization {
	// --------------------------------------------------------------------------
	/// <summary>
	/// Arrays are serialized differently depending on where they are in the hierarchy.
	/// This handles all of those cases.
	/// </summary>
	internal class ArrayXmlSerializer : ObjectXmlSerializer {
		// --------------------------------------------------------------------------
		internal ArrayXmlSerializer() : base() {
		}
		// --------------------------------------------------------------------------
		public override void Serialize(XmlSerializationManager manager, Object instance, XmlDocument document, XmlElement parent) {
			// The context may be absent; whether it exists, and what it holds, decides the target
			// element below.
			XmlSerializerContext context = ((IDesignerSerializationManager) manager).Context[typeof(XmlSerializerContext)] as XmlSerializerContext;
			if (instance == null)
			{
				XmlUtilities.SerializeNullInstance(manager, document, context, parent);
				return;
			}
			Type instanceType = instance.GetType();
			if (instanceType.IsArray == false)
				throw new System.InvalidOperationException("ArrayXmlSerializer invoked on : " + instanceType);
			// We need to determine the type of collection we are serializing to determine the element name
			Type elementType = instance.GetType().GetElementType();
			// typeElement wraps the array in a class element and propertyElement names it after
			// the property; arrayElement is whichever one receives the content.
			XmlElement typeElement = null, propertyElement = null, arrayElement = null;
			// First we determine if the array is a top level array or 
			// a class level array.
			if (context == null)
			{
				// Cannot be a class level array as their is no context, so it must be a root level array node.
				arrayElement = parent;
			}
			else if (context != null && context.PropertyDescriptor != null)
			{
				// This is a property array array... Need to create a PropertyElement for this array.
				propertyElement = document.CreateElement(parent.Prefix, XmlConvert.EncodeLocalName(context.PropertyDescriptor.Name), parent.NamespaceURI);
				arrayElement = propertyElement;
			}
			// A class element takes precedence as the content target; later it is nested inside
			// the property element when both exist.
			if (context != null && context.SerializeClass) {
				typeElement = manager.CreateClassElement(document, instanceType);
				arrayElement = typeElement;
			}
			// This is reached when a context exists but has neither a property descriptor nor
			// class serialization set.
			if (arrayElement == null)
				throw new System.ArgumentException("Cannot find an XmlElement to create for object: " + instance);
			Array array = (Array) instance;
			int rank = array.Rank;
			// Arrays of other ranks get no content, though their elements are still attached
			// below.
			if (rank == 1)
			{ // Only support rank 1 arrays. Supporting multi dimensional may be too hard to deserialize.
				// Primitive items become invariant-culture text joined by commas; for example, an
				// int array {1, 2, 3} gives "1,2,3".
				if (elementType.IsArray == false && elementType.IsPrimitive == true) {
					TypeConverter converter = TypeDescriptor.GetConverter(elementType);
					StringBuilder stringArray = new StringBuilder();
					int count = 0;
					foreach (Object element in array) {
						string text = (string) converter.ConvertTo(
							context, CultureInfo.InvariantCulture, element, typeof(string));
						// The separator goes before every item after the first, so no trailing
						// comma is written.
						if (++count > 1)
							stringArray.Append(",");
						stringArray.Append(text);
					}
					XmlText xmlText = document.CreateTextNode(stringArray.ToString());
					arrayElement.AppendChild(xmlText);
				} else {
					((IDesignerSerializationManager) manager).Context.Push(
						new XmlSerializerContext(null, instance, XmlSerializationScopes.Full));
                    foreach (Object element in array) {
                        if (element == null) {
							XmlUtilities.SerializeNullValue(manager, document, arrayElement);
						} else {
							// Each item uses the serializer for its own runtime type. Items with
							// no serializer are left out, so they are missing when the array is
							// read back.
							ObjectXmlSerializerBase elementSerializer = (ObjectXmlSerializerBase) manager.GetSerializer(null, element.GetType());
							if (elementSerializer != null)
								elementSerializer.Serialize(manager, element, document, arrayElement);
						}
					}
					((IDesignerSerializationManager) manager).Context.Pop();
				}
			}
			// Elements are attached only after their content is written. With no context the
			// content already went straight into parent, so nothing is attached.
			if (propertyElement != null) {
				if (typeElement != null)
					propertyElement.AppendChild(typeElement);
				parent.AppendChild(propertyElement);
			} else {
				if (typeElement != null)
					parent.AppendChild(typeElement);
			}
		}
		// --------------------------------------------------------------------------
		public override object Deserialize(XmlSerializationManager manager, Object instance, XmlDocument document, XmlElement objectElement) {
			// A null marker reads back as null whatever the declared type.
			if (XmlSerializationManager.IsNullElement(objectElement))
				return null;
			Type type;
			XmlSerializerContext context = ((IDesignerSerializationManager) manager).Context[typeof(XmlSerializerContext)] as XmlSerializerContext;
			string name;
			// Inside a property the declared property type is used. Otherwise the type comes from
			// the element itself, and failing to resolve it is an error.
			if (context != null && context.PropertyDescriptor != null) {
				type = context.PropertyDescriptor.PropertyType;
			} else {
				name = XmlConvert.DecodeName(objectElement.LocalName);
				type = manager.ResolveType(objectElement);
				if (type == null)
					throw new System.ArgumentException("Cannot resolve type :" + name);
			}

			ArrayList array = new ArrayList();
			Type elementType = type.GetElementType();
			if (elementType.IsArray == false && elementType.IsPrimitive == true) {
				// Only the first text child is read; if there is none, the result is an empty
				// array.
				XmlNode childNode = objectElement.FirstChild;
				while (childNode != null && childNode.NodeType != XmlNodeType.Text) {
					childNode = childNode.NextSibling;
				}
				if (childNode != null) {
					string text = childNode.Value;
					// Each comma-separated piece is converted back with the invariant culture,
					// matching how Serialize wrote it.
					string[] split = text.Split(new Char[] { ',' });
					TypeConverter converter = TypeDescriptor.GetConverter(elementType);
					for (int i = 0; i < split.Length; i++) {
						array.Add(converter.ConvertFrom(context,
							CultureInfo.InvariantCulture, split[i]));
					} 
				}
			} else {
				((IDesignerSerializationManager) manager).Context.Push(
					new XmlSerializerContext(null, instance, XmlSerializationScopes.Full));
				foreach (XmlNode element in objectElement.ChildNodes) {
					if (element.NodeType == XmlNodeType.Element) {
						XmlElement childElement = (XmlElement) element;
						if (XmlSerializationManager.IsNullElement(childElement)) {
							array.Add(null);
						}
						else {
							name = XmlConvert.DecodeName(
								childElement.LocalName);
							Type childType = manager.ResolveType(childElement);
							// Children whose type can't be resolved, or that have no serializer,
							// are skipped, so the array can hold fewer items than were written.
							if (childType == null)
								continue;
							ObjectXmlSerializerBase serializer = (ObjectXmlSerializerBase) manager.GetSerializer(null, childType);
							if (serializer != null) {
								Object arrayObject =
									serializer.Deserialize(manager, null, document, childElement);
								array.Add(arrayObject);
							}
						}
					}
				}
				((IDesignerSerializationManager) manager).Context.Pop();
			}
			// With no array supplied, one sized to the collected count is created. A supplied
			// array must have at least that many slots, or CopyTo throws.
			if (instance == null)
				instance = Array.CreateInstance(
					type.GetElementType(), array.Count);
			// BeginInit and EndInit bracket the copy only when the instance implements
			// ISupportInitialize.
			ISupportInitialize si = instance as ISupportInitialize;
			if (si != null)
				si.BeginInit();
			Array newArray = (Array) instance;
			array.CopyTo(newArray);
			if (si != null)
				si.EndInit();
			return instance;
		}
	}
}
