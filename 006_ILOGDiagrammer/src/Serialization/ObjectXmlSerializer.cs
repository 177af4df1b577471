using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace ILOG.Diagrammer.Serialization
{
    /// <summary>Calls a method on an instance with its arguments.</summary>
    public delegate object FastInvokeHandler(object target, object[] parameters);

    /// <summary>
    /// What a serializer is working on: the property being written or read (null at the root and
    /// for list items), the object that holds it, and which parts to handle.
    /// </summary>
    public class XmlSerializerContext : ITypeDescriptorContext
    {
        private readonly PropertyDescriptor _propertyDescriptor;
        private readonly object _instance;
        private readonly XmlSerializationScopes _scopes;
        private IExtenderProvider[] _extenderProviders;

        public XmlSerializerContext(PropertyDescriptor propertyDescriptor, object instance, XmlSerializationScopes scopes)
        {
            _propertyDescriptor = propertyDescriptor;
            _instance = instance;
            _scopes = scopes;
        }

        public PropertyDescriptor PropertyDescriptor { get { return _propertyDescriptor; } }

        public object Instance { get { return _instance; } }

        public XmlSerializationScopes Scopes { get { return _scopes; } }

        /// <summary>Whether the class element (the declaration) is written.</summary>
        public bool SerializeClass
        {
            get { return (_scopes & XmlSerializationScopes.Declaration) != 0; }
        }

        public bool SerializeProperties
        {
            get { return (_scopes & XmlSerializationScopes.Properties) != 0; }
        }

        public IExtenderProvider[] ExtenderProviders
        {
            get { return _extenderProviders; }
            set { _extenderProviders = value; }
        }

        // The context type converters receive while values are written or read: the property
        // and its owner, outside any designer container or service.
        IContainer ITypeDescriptorContext.Container { get { return null; } }

        bool ITypeDescriptorContext.OnComponentChanging() { return true; }

        void ITypeDescriptorContext.OnComponentChanged() { }

        object IServiceProvider.GetService(Type serviceType) { return null; }
    }

    /// <summary>Helpers shared by the XML serializers.</summary>
    public static class XmlUtilities
    {
        /// <summary>Writes a null value: under the property element when there is one, else as a bare null element.</summary>
        public static void SerializeNullInstance(XmlSerializationManager manager, XmlDocument document, XmlSerializerContext context, XmlElement parent)
        {
            XmlElement holder = parent;
            if (context != null && context.PropertyDescriptor != null)
            {
                holder = document.CreateElement(parent.Prefix, XmlConvert.EncodeLocalName(context.PropertyDescriptor.Name), parent.NamespaceURI);
                parent.AppendChild(holder);
            }
            holder.AppendChild(XmlSerializationManager.CreateNullElement(document));
        }

        public static void SerializeNullValue(XmlSerializationManager manager, XmlDocument document, XmlElement parent)
        {
            parent.AppendChild(XmlSerializationManager.CreateNullElement(document));
        }

        public static XmlElement GetFirstChildElement(XmlNode node)
        {
            for (XmlNode n = node.FirstChild; n != null; n = n.NextSibling)
                if (n.NodeType == XmlNodeType.Element)
                    return (XmlElement)n;
            return null;
        }

        /// <summary>Drops the whitespace and line breaks that pretty-printing puts into base64 text.</summary>
        public static string FixBase64ForImage(string image)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(image.Length);
            foreach (char c in image)
                if (!char.IsWhiteSpace(c))
                    sb.Append(c);
            return sb.ToString();
        }
    }

    /// <summary>Hands out <see cref="ObjectXmlSerializer"/> (or a list serializer for lists) for types that name no serializer.</summary>
    public class XmlSerializationProvider : IDesignerSerializationProvider
    {
        public object GetSerializer(IDesignerSerializationManager manager, object currentSerializer, Type objectType, Type serializerType)
        {
            if (serializerType != typeof(ObjectXmlSerializerBase) || currentSerializer != null)
                return currentSerializer;
            if (objectType == null)
                return null;
            if (objectType.IsArray)
                return new ArrayXmlSerializer();
            if (typeof(IList).IsAssignableFrom(objectType))
                return new ListXmlSerializer();
            return new ObjectXmlSerializer();
        }
    }

    /// <summary>
    /// Writes an object as an element named after its class, its simple properties (those a type
    /// converter turns into text) as attributes and the others as child elements named after the
    /// property; reads it back the same way. An object met a second time is written as a
    /// reference to the first element's definition name.
    /// </summary>
    public class ObjectXmlSerializer : ObjectXmlSerializerBase
    {
        private const string DefNamespace = "Definitions";

        public ObjectXmlSerializer() { }

        protected static XmlSerializerContext GetContext(XmlSerializationManager manager)
        {
            return ((IDesignerSerializationManager)manager).Context[typeof(XmlSerializerContext)] as XmlSerializerContext;
        }

        public override void Serialize(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent)
        {
            XmlSerializerContext context = GetContext(manager);
            if (instance == null)
            {
                XmlUtilities.SerializeNullInstance(manager, document, context, parent);
                return;
            }
            if (context != null && !ShouldSerialize(instance, manager, document, context))
                return;
            // The second pass of DiagramXmlSerializer (properties only, into the element the first
            // pass declared) adds only extender-provided properties; none are written here.
            if (context != null && !context.SerializeClass)
                return;
            XmlElement holder = parent;
            if (context != null && context.PropertyDescriptor != null)
            {
                holder = document.CreateElement(parent.Prefix, XmlConvert.EncodeLocalName(context.PropertyDescriptor.Name), parent.NamespaceURI);
                parent.AppendChild(holder);
            }
            XmlElement existing = instance.GetType().IsValueType ? null : manager.GetElement(instance);
            if (existing != null)
            {
                // Second meeting: a reference to the definition name of the first element.
                XmlElement refElt = manager.CreateClassElement(document, instance.GetType());
                XmlAttribute att = document.CreateAttribute("def", "Ref", DefNamespace);
                att.Value = manager.GetDefName(document, instance, true);
                refElt.Attributes.Append(att);
                holder.AppendChild(refElt);
                return;
            }
            XmlElement objectElement = SerializeDeclaration(manager, instance, document, holder, null);
            ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(null, instance, XmlSerializationScopes.Full));
            try
            {
                SerializeProperties(manager, instance, document, objectElement);
            }
            finally
            {
                ((IDesignerSerializationManager)manager).Context.Pop();
            }
        }

        protected virtual bool ShouldSerialize(object instance, XmlSerializationManager manager, XmlDocument document, XmlSerializerContext context)
        {
            return true;
        }

        /// <summary>Writes the class element under parent and records it for the instance.</summary>
        protected virtual XmlElement SerializeDeclaration(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent, XmlElement refElt)
        {
            XmlElement element = refElt ?? manager.CreateClassElement(document, instance.GetType());
            if (element.ParentNode == null)
                parent.AppendChild(element);
            if (!instance.GetType().IsValueType)
                manager.SetElement(instance, element);
            return element;
        }

        protected static bool IsSerializable(PropertyDescriptor pd, object instance)
        {
            if (pd.SerializationVisibility == DesignerSerializationVisibility.Hidden)
                return false;
            if (pd.IsReadOnly && pd.SerializationVisibility != DesignerSerializationVisibility.Content)
                return false;
            return pd.ShouldSerializeValue(instance);
        }

        protected virtual void SerializeProperties(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent)
        {
            TypeConverter own = TypeDescriptor.GetConverter(instance);
            if (IsText(own, instance.GetType()) && !(instance is IComponent))
            {
                // A value that its converter writes as text (a geometry struct, a color...) is its own text.
                parent.AppendChild(document.CreateTextNode(own.ConvertToInvariantString(instance)));
                return;
            }
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(instance, new Attribute[] { DesignOnlyAttribute.No }))
            {
                if (!IsSerializable(pd, instance))
                    continue;
                SerializeProperty(manager, instance, document, parent, pd);
            }
        }

        private static bool IsText(TypeConverter converter, Type type)
        {
            if (type == typeof(string) || type.IsPrimitive || type.IsEnum)
                return true;
            return converter != null && converter.GetType() != typeof(TypeConverter)
                && !(converter is ExpandableObjectConverter && !type.IsValueType)
                && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
        }

        protected virtual void SerializeProperty(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement parent, PropertyDescriptor pdesc)
        {
            object value;
            try
            {
                value = pdesc.GetValue(instance);
            }
            catch (Exception e)
            {
                manager.ReportError(e);
                return;
            }
            if (value != null && pdesc.SerializationVisibility != DesignerSerializationVisibility.Content)
            {
                TypeConverter converter = pdesc.Converter;
                Type valueType = value.GetType();
                if ((valueType == pdesc.PropertyType || valueType.IsValueType) && IsText(converter, valueType) && !(value is IComponent))
                {
                    try
                    {
                        XmlAttribute att = document.CreateAttribute(XmlConvert.EncodeLocalName(pdesc.Name));
                        att.Value = converter.ConvertToInvariantString(value);
                        parent.Attributes.Append(att);
                        return;
                    }
                    catch (NotSupportedException)
                    {
                    }
                }
            }
            ObjectXmlSerializerBase serializer = (ObjectXmlSerializerBase)manager.GetSerializer(pdesc, value != null ? value.GetType() : null);
            if (serializer == null)
                return;
            ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(pdesc, instance, XmlSerializationScopes.Full));
            try
            {
                if (pdesc.SerializationVisibility == DesignerSerializationVisibility.Content && value != null)
                {
                    // The content of a read-only collection: the items under the property element.
                    XmlElement holder = document.CreateElement(parent.Prefix, XmlConvert.EncodeLocalName(pdesc.Name), parent.NamespaceURI);
                    parent.AppendChild(holder);
                    ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(null, value, XmlSerializationScopes.Full));
                    try
                    {
                        IEnumerable items = value as IEnumerable;
                        if (items != null && !(value is string))
                        {
                            foreach (object item in items)
                            {
                                if (item == null)
                                {
                                    XmlUtilities.SerializeNullValue(manager, document, holder);
                                    continue;
                                }
                                ObjectXmlSerializerBase s = (ObjectXmlSerializerBase)manager.GetSerializer(null, item.GetType());
                                if (s != null)
                                    s.Serialize(manager, item, document, holder);
                            }
                        }
                        else
                            SerializeProperties(manager, value, document, holder);
                    }
                    finally
                    {
                        ((IDesignerSerializationManager)manager).Context.Pop();
                    }
                }
                else
                    serializer.Serialize(manager, value, document, parent);
            }
            finally
            {
                ((IDesignerSerializationManager)manager).Context.Pop();
            }
        }

        public override object Deserialize(XmlSerializationManager manager, object instance, XmlDocument document, XmlElement element)
        {
            XmlSerializerContext context = GetContext(manager);
            XmlElement objectElement = element;
            if (context != null && context.PropertyDescriptor != null)
            {
                // element is the property element: the value is its text or its one class element.
                objectElement = XmlUtilities.GetFirstChildElement(element);
                if (objectElement == null)
                {
                    string text = element.InnerText;
                    TypeConverter converter = context.PropertyDescriptor.Converter;
                    return converter.ConvertFromInvariantString(text);
                }
            }
            if (XmlSerializationManager.IsNullElement(objectElement))
                return null;
            if (objectElement.HasAttribute("Ref", DefNamespace))
                return ResolveReference(manager, objectElement.GetAttribute("Ref", DefNamespace));
            if (instance == null)
            {
                ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(null, null, XmlSerializationScopes.Declaration));
                try
                {
                    instance = DeserializeDeclaration(manager, document, objectElement);
                }
                finally
                {
                    ((IDesignerSerializationManager)manager).Context.Pop();
                }
            }
            if (instance == null)
                return null;
            if (!instance.GetType().IsValueType)
                manager.SetElement(instance, objectElement);
            ISupportInitialize init = instance as ISupportInitialize;
            if (init != null)
                init.BeginInit();
            try
            {
                ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(null, instance, XmlSerializationScopes.Full));
                try
                {
                    DeserializeProperties(manager, document, instance, objectElement);
                }
                finally
                {
                    ((IDesignerSerializationManager)manager).Context.Pop();
                }
            }
            finally
            {
                if (init != null && manager.EndsSupportInitalizeSession)
                    init.EndInit();
            }
            return instance;
        }

        private static object ResolveReference(XmlSerializationManager manager, string name)
        {
            XmlElement element = manager.DefNameMapping[name] as XmlElement;
            object o = element != null ? manager.GetInstance(element) : null;
            if (o == null)
                throw new InvalidOperationException("Unknown reference: " + name);
            return o;
        }

        /// <summary>Creates the instance that the class element declares.</summary>
        protected virtual object DeserializeDeclaration(XmlSerializationManager manager, XmlDocument document, XmlElement objectElement)
        {
            Type type = manager.ResolveType(objectElement);
            if (type == null)
                throw new ArgumentException("Cannot resolve type: " + objectElement.LocalName);
            return CreateInstance(manager, document, type, objectElement.GetAttribute("Name", DefNamespace), objectElement);
        }

        protected virtual object CreateInstance(IDesignerSerializationManager manager, XmlDocument document, Type objType, string name, XmlElement objectElt)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(objType);
            XmlElement child = XmlUtilities.GetFirstChildElement(objectElt);
            if (child == null && IsText(converter, objType) && objectElt.InnerText.Length > 0)
                return converter.ConvertFromInvariantString(objectElt.InnerText);
            if (objType.IsValueType && objType.GetConstructor(Type.EmptyTypes) == null)
                return Activator.CreateInstance(objType);
            return Activator.CreateInstance(objType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, null, CultureInfo.InvariantCulture);
        }

        protected virtual void DeserializeProperties(XmlSerializationManager manager, XmlDocument document, object instance, XmlElement objectElement)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(instance);
            foreach (XmlAttribute att in objectElement.Attributes)
            {
                if (att.Prefix == "xmlns" || att.NamespaceURI == DefNamespace || att.Name == "xmlns")
                    continue;
                PropertyDescriptor pd = props[XmlConvert.DecodeName(att.LocalName)];
                if (pd == null || pd.IsReadOnly)
                    continue;
                try
                {
                    object value;
                    TypeConverter converter = pd.Converter;
                    if (converter != null && converter.CanConvertFrom(typeof(string)))
                        value = converter.ConvertFromInvariantString(att.Value);
                    else
                    {
                        ObjectXmlSerializerBase s = (ObjectXmlSerializerBase)manager.GetSerializer(pd, null);
                        if (s == null)
                            continue;
                        ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(pd, instance, XmlSerializationScopes.Full));
                        try
                        {
                            value = s.Deserialize(manager, null, document, objectElement);
                        }
                        finally
                        {
                            ((IDesignerSerializationManager)manager).Context.Pop();
                        }
                    }
                    pd.SetValue(instance, value);
                }
                catch (Exception e)
                {
                    manager.ReportError(e);
                }
            }
            foreach (XmlNode node in objectElement.ChildNodes)
            {
                XmlElement propElt = node as XmlElement;
                if (propElt == null)
                    continue;
                PropertyDescriptor pd = props[XmlConvert.DecodeName(propElt.LocalName)];
                if (pd == null)
                    continue;
                try
                {
                    if (pd.SerializationVisibility == DesignerSerializationVisibility.Content)
                        DeserializeContent(manager, document, pd.GetValue(instance), propElt);
                    else
                    {
                        ObjectXmlSerializerBase s = (ObjectXmlSerializerBase)manager.GetSerializer(pd, null);
                        XmlElement valueElt = XmlUtilities.GetFirstChildElement(propElt);
                        if (valueElt != null && !XmlSerializationManager.IsNullElement(valueElt) && !valueElt.HasAttribute("Ref", DefNamespace))
                        {
                            Type actual = manager.ResolveType(valueElt);
                            if (actual != null && actual != pd.PropertyType)
                                s = (ObjectXmlSerializerBase)manager.GetSerializer(null, actual) ?? s;
                        }
                        if (s == null)
                            continue;
                        object value;
                        ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(pd, instance, XmlSerializationScopes.Full));
                        try
                        {
                            value = s.Deserialize(manager, null, document, propElt);
                        }
                        finally
                        {
                            ((IDesignerSerializationManager)manager).Context.Pop();
                        }
                        if (!pd.IsReadOnly)
                            pd.SetValue(instance, value);
                    }
                }
                catch (Exception e)
                {
                    manager.ReportError(e);
                }
            }
        }

        /// <summary>Reads the items of a content property and adds them to its collection.</summary>
        private void DeserializeContent(XmlSerializationManager manager, XmlDocument document, object target, XmlElement holder)
        {
            if (target == null)
                return;
            IList list = target as IList;
            if (list == null)
            {
                DeserializeProperties(manager, document, target, holder);
                return;
            }
            list.Clear();
            ((IDesignerSerializationManager)manager).Context.Push(new XmlSerializerContext(null, target, XmlSerializationScopes.Full));
            try
            {
                foreach (XmlNode node in holder.ChildNodes)
                {
                    XmlElement itemElt = node as XmlElement;
                    if (itemElt == null)
                        continue;
                    if (XmlSerializationManager.IsNullElement(itemElt))
                    {
                        list.Add(null);
                        continue;
                    }
                    Type t = itemElt.HasAttribute("Ref", DefNamespace) ? typeof(object) : manager.ResolveType(itemElt);
                    if (t == null)
                        continue;
                    ObjectXmlSerializerBase s = (ObjectXmlSerializerBase)manager.GetSerializer(null, t);
                    if (s == null)
                        continue;
                    object item = s.Deserialize(manager, null, document, itemElt);
                    list.Add(item);
                }
            }
            finally
            {
                ((IDesignerSerializationManager)manager).Context.Pop();
            }
        }

        /// <summary>An invoker for a method found by reflection.</summary>
        protected static FastInvokeHandler GetMethodInvoker(MethodInfo method)
        {
            return delegate(object target, object[] parameters) { return method.Invoke(target, parameters); };
        }
    }
}
