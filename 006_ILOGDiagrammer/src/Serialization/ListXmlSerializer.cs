/*
 * Extends the object serializer so that an IList is written as its ordinary properties followed by
 * one child element per item, and read back the same way. In both directions each item goes to the
 * serializer the manager returns for its type, under a pushed context with no property descriptor.
 * On reading, items are collected first. They are then added in one call to an AddRange that takes
 * an array of the indexer's type; if that is unavailable, they are added one at a time through the
 * public Add method.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Reflection;
using System.Xml;
namespace ILOG.Diagrammer.Serialization {
	// --------------------------------------------------------------------------
	/// <summary>
	/// A list may have properties so we need to serialize them as well as the list.
	/// Hence we are overriding the default implementation to serialize more XML nodes.
	/// </summary>
	internal class ListXmlSerializer : ObjectXmlSerializer {
		// --------------------------------------------------------------------------
		internal ListXmlSerializer() : base() {
		}
		// --------------------------------------------------------------------------
		protected override void SerializeProperties(XmlSerializationManager manager, Object instance, XmlDocument document, XmlElement parent) {
			// Regular properties are written first, so the item elements follow them inside
			// parent.
			base.SerializeProperties(manager, instance, document, parent);

			IList list = instance as IList;
			if (list != null) {
				((IDesignerSerializationManager) manager).Context.Push(new XmlSerializerContext(null, instance, XmlSerializationScopes.Full));

				for (int i = 0, count = list.Count; i < count; i++) {
					Object item = list[i];
					// Null items become null markers so that later items keep their positions;
					// items with no serializer are dropped.
					if (item == null) { 
						XmlUtilities.SerializeNullValue(manager, document, parent);
						continue;
					}
					ObjectXmlSerializerBase listSerializer = (ObjectXmlSerializerBase) manager.GetSerializer(null, item.GetType());
					if (listSerializer != null)
						listSerializer.Serialize(manager, item, document, parent);
				}
				((IDesignerSerializationManager) manager).Context.Pop();
			}
		}
		// --------------------------------------------------------------------------
		protected override void DeserializeProperties(XmlSerializationManager manager, XmlDocument document, Object instance, XmlElement objectElement) {
			base.DeserializeProperties(manager, document, instance, objectElement);
			IList list = instance as IList;
			// Clearing first keeps items already in the list from being doubled by the restored
			// ones.
			list.Clear();

			ArrayList itemsToAdd = new ArrayList();
			((IDesignerSerializationManager) manager).Context.Push(new XmlSerializerContext(null, instance, XmlSerializationScopes.Full));
			foreach (XmlNode e in objectElement.ChildNodes) { 		
				if (e.NodeType == XmlNodeType.Element) {
					XmlElement element = (XmlElement) e;
					if (XmlSerializationManager.IsNullElement(element)) {
						itemsToAdd.Add(null);
					}
					else {
						// Unlike array items, a list item of unknown type stops the whole read.
						Type childType = manager.ResolveType(element);
						if (childType == null)
							throw new System.ArgumentException("Cannot resolve type : " + element.LocalName); 

						ObjectXmlSerializerBase serializer = (ObjectXmlSerializerBase) manager.GetSerializer(null, childType);
						if (serializer != null) {
							Object item = serializer.Deserialize(manager, null, document, element);
							itemsToAdd.Add(item);
						}
					}
				}
			}
			((IDesignerSerializationManager) manager).Context.Pop();
			// Add as a range to preserve original sequencing.
			MethodInfo addRangeMethod = null;
			// try to find generic AddRange 
			try {
				// The Item indexer's type gives the element type. If several indexers exist,
				// GetProperty throws and the catch falls back to Add.
				PropertyInfo indexProp = instance.GetType().GetProperty("Item");
				if (indexProp != null) {
					Type itemType = indexProp.PropertyType;
					Type arrayType = itemType.MakeArrayType();
					addRangeMethod = instance.GetType().GetMethod("AddRange", new Type[] { arrayType });
					if (addRangeMethod != null) {
						// ToArray throws if an item can't be stored as itemType, which also leads
						// to the Add fallback.
						Array array = itemsToAdd.ToArray(itemType);
						// AddRange declared on a generic type is called through reflection; on any
						// other type it goes through the fast invoker.
						if (addRangeMethod.DeclaringType.IsGenericType) {
							addRangeMethod.Invoke(instance, new Object[] { array });
						}
						else {
							FastInvokeHandler invoker = GetMethodInvoker(addRangeMethod);
							invoker(instance, new Object[] { array });
						}
					}
				}
			}catch(Exception){
				// Any failure in the AddRange path is treated as if no AddRange existed.
				addRangeMethod = null;
			}
			if (addRangeMethod == null) {
				MethodInfo addMethod = instance.GetType().GetMethod("Add", BindingFlags.Public | BindingFlags.Instance);
				if (addMethod == null)
					throw new InvalidOperationException("Type : " + instance.GetType() + 
						" Cannot find any Add or AddRange public methods on type: " + instance.GetType() + ".");
				FastInvokeHandler invoker = GetMethodInvoker(addMethod);
				// One argument array is reused for every Add call.
				Object[] o = new Object[1];
				foreach (Object item in itemsToAdd) {
					o[0] = item;
					invoker(instance, o);
				}

			}
		}
	}
}
