using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Xml;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;

using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Serialization
{
    /// <summary>
    /// DesignerSerializationManager to be used by all the serializers, 
    /// to share the context: naming,references...
    /// This class maintains the context during the serialization and deserialization
    /// operation, so it cannot be used safely by multiple threads without the use of
    /// locks, and it is recommended that it only be used to serialize one object graph
    /// at a time, unless you are using it for its error reporting features.
    /// </summary>
    public class XmlSerializationManager : DesignerSerializationManager
    {
        /// <summary>
        /// Element name written for a null value; IsNullElement compares only the local name, so
        /// the namespace of such an element is ignored.
        /// </summary>
        private const string NullTag = "null";

        private Hashtable _prefix = new Hashtable();
        private IDictionary _assemblyMapping = new HybridDictionary();

        /// <summary>
        /// The default assembly for types without namespace information in their names. 
        /// Should be set via DefaultAssembly.
        /// </summary>
        private Assembly _defaultAssembly;
        
        private Hashtable _elementsToObj = new Hashtable();
        private Hashtable _references = new Hashtable();
        private LinkedList<object> _instances = new LinkedList<object>();
        private Hashtable _nameToDefTypes;
        private HashSet _defaultTypes;
        
        private Hashtable _names = new Hashtable();
        private Hashtable _defNameMapping = new Hashtable();
        
        private ArrayList _definitions;

        private bool _inSession;
        private bool _endsSupportInitSession = true;

        // This class ensures that we cannot have two instance of the same key in the hash by using source + namespace
        private sealed class MappingKey
        {
            Assembly assembly;
            string ns;

            public MappingKey(Assembly assembly, string ns)
            {
                this.assembly = assembly;
                this.ns = ns == null ? String.Empty : ns;
            }

            public override int GetHashCode()
            {
                return (assembly.GetHashCode() ^ ns.GetHashCode());
            }

            public override bool Equals(object obj)
            {
                MappingKey key = obj as MappingKey;
                if (key != null)
                {
                    return ((key.assembly == assembly) &&
                        ((key.ns == null) ? (ns == null) : key.ns.Equals(ns)));
                }
                return false;
            }
        }

        /// <summary>
        /// Wraps an object so that _references compares keys by reference: two distinct but
        /// Equals-equal objects get separate elements. The hash still comes from the object's own
        /// GetHashCode.
        /// </summary>
        private sealed class RefKey
        {
            public object key;

            public RefKey(object key)
            {
                this.key = key;
            }

            public override int GetHashCode()
            {
                return key.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                RefKey refKey = obj as RefKey;
                if (refKey == null)
                    return false;

                return key == refKey.key;
            }
        }

        /// <summary>
        /// Fallback container used when the service provider offers no IContainer. Each added
        /// component gets an ExtenderSite, so extender-provided properties can be resolved against
        /// it. CleanInternals disposes only this kind of container.
        /// </summary>
        private class ComponentContainer : IContainer
        {
            private HashSet _contents = new HashSet();
            private Hashtable _names = new Hashtable();

            void IContainer.Add(IComponent component, string name)
            {
                if (name != null && _names.ContainsValue(name))
                {
                    throw new ArgumentException("A component with the same name has already been added to this container.");
                }

                _names.Add(component, name);

                ((IContainer)this).Add(component);
            }

            /// <summary>
            /// The site is assigned before the component is stored, so code that runs while the
            /// site is being set already sees a sited component.
            /// </summary>
            void IContainer.Add(IComponent component)
            {
                // Must immediately give the component a site, as components
                // are allowed to get this when they are added during
                // the addition process.
                ExtenderSite site = new ExtenderSite(component, this);
                component.Site = site;

                _contents.Add(component);
            }

            void IContainer.Remove(IComponent comp)
            {
                _contents.Remove(comp);
                _names.Remove(comp);
                comp.Site = null;
            }

            ComponentCollection IContainer.Components
            {
                get
                {
                    IComponent[] array = new IComponent[_contents.Count];
                    _contents.CopyTo(array, 0);
                    return new ComponentCollection(array);
                }
            }

            /// <summary>
            /// Clears the sites so that components are not left pointing at a container that no
            /// longer tracks them.
            /// </summary>
            public void Dispose()
            {
                _names.Clear();
                foreach (IComponent comp in _contents)
                {
                    comp.Site = null;
                }
                _contents.Clear();
            }
        }

        /// <summary>
        /// Creates an SerializationManager.
        /// </summary>
        public XmlSerializationManager()
        {
            // Mono's manager does not read the DefaultSerializationProvider attribute of
            // ObjectXmlSerializerBase, so its provider is added to every manager here.
            ((IDesignerSerializationManager)this).AddSerializationProvider(new XmlSerializationProvider());
            DefaultAssembly = Assembly.GetAssembly(GetType());
            Container = new ComponentContainer();
        }

        /// <summary>
        /// Creates an SerializationManager.
        /// </summary>
        /// <param name="provider">The service provider. Can be null</param>
        public XmlSerializationManager(IServiceProvider provider) : base(provider)
        {
            ((IDesignerSerializationManager)this).AddSerializationProvider(new XmlSerializationProvider());
            // Setting DefaultAssembly also builds the short-name type table used by GetType and
            // CreateClassElement.
            DefaultAssembly = Assembly.GetAssembly(GetType());

            IContainer container = null;
            if (provider != null)
            {
                container = (IContainer)provider.GetService(typeof(IContainer));
            }

            // A container taken from the provider is used as is and is never disposed by
            // CleanInternals. Only the fallback ComponentContainer is disposed.
            if (container == null)
            {
                Container = new ComponentContainer();
            }
            else
            {
                Container = container;
            }
        }

        internal bool EndsSupportInitalizeSession
        {
            get { return _endsSupportInitSession; }
            set { _endsSupportInitSession = value; }
        }

        internal bool IsDefaultContainer
        {
            get { return (Container is XmlSerializationManager.ComponentContainer); }
        }

        /// <summary>
        /// Called when a serialization session has been created. We track session
        /// state in this object. This method calls the sessionCreated event.
        /// </summary>
        protected override void OnSessionCreated(EventArgs e)
        {
            _inSession = true;
            base.OnSessionCreated(e);
        }

        /// <summary>
        /// Called when a serialization session is disposed. We track session
        /// state in this object. This method calls the sessionDisposed event.
        /// Before disposing this object cleans its internals.
        /// </summary>        
        protected override void OnSessionDisposed(EventArgs e)
        {
            // The flag is cleared before the cleanup, so any guarded member called during or after
            // disposal throws instead of seeing half-cleared state.
            _inSession = false;
            CleanInternals();
            base.OnSessionDisposed(e);
        }       

        /// <summary>
        /// Resets the serialization manager to its initial state. Can only be used outside serialization
        /// </summary>
        public void Reset()
        {
            // This resets the default assembly to the one holding DiagramView, which rebuilds the
            // short-name table when that assembly differs from the current one.
            DefaultAssembly = Assembly.GetAssembly(typeof(Windows.Forms.DiagramView));
            CleanInternals();            
        }

        /// <summary>
        /// Drops every per-session table: references, mappings, prefix and id counters, definitions
        /// and extender bindings. A later session therefore starts prefixes at "abc" again and ids
        /// at "name1" again.
        /// </summary>
        private void CleanInternals()
        {
            _references.Clear();
            _assemblyMapping.Clear();
            _elementsToObj.Clear();
            _instances.Clear();
            _names.Clear();
            _prefix.Clear();
            _defNameMapping.Clear();
            if (_extendedProperties != null)
            {
                _extendedProperties.Clear();
            }
            if (_definitions != null)
            {
                _definitions.Clear();
            }

            if ((Container != null) && IsDefaultContainer)
            {
                Container.Dispose();
            }
        }


        /// <summary>
        /// For compactness type names without assembly info are serialized with a default name
        /// This method will resolve these kind of names.
        /// If the name cannot be resolved here we ask the base class to resolve it,
        /// which will also handle fully qualified type names
        /// </summary>
        /// <param name="typeName">the name to solve</param>
        /// <returns>a Type that matches the name, or null if it cannot be resolved</returns>
        protected override Type GetType(string typeName)
        {
            // Short names from the default assembly may carry array ranks, e.g. "Node[][]". The
            // base name "Node" is looked up once and then one array rank is added for each "[]".
            // So "Node[][]" becomes Node[][].
            string baseType = typeName;
            int indexOfBrackets = typeName.IndexOf("[]", 0);
            // A "[]" at index 0 leaves the base name unchanged, so the lookup misses and the base
            // class gets the name.
            if (indexOfBrackets > 0)
            {
                baseType = baseType.Substring(0, indexOfBrackets);
            }
            Type type = (Type)_nameToDefTypes[baseType];
            if (type != null)
            {
                // handle arrays
                if (indexOfBrackets != -1)
                {
                    type = type.MakeArrayType();
                    while (indexOfBrackets < typeName.Length)
                    {
                        // The search restarts just past the previous match, so every following
                        // "[]" adds one more rank.
                        indexOfBrackets = typeName.IndexOf("[]", indexOfBrackets + 1);
                        if (indexOfBrackets != -1)
                        {
                            type = type.MakeArrayType();
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                return type;
            }
            // Names that are not short names of the default assembly, including assembly-qualified
            // names, fall through to the base resolution, which may return null.
            return base.GetType(typeName);
        }

        /// <summary>
        /// Stores an extender provided property to deserialize it later. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        /// <param name="target">The extended target object.</param>
        /// <param name="propertyNode">The XmlNode of the property that needs to be stored for
        /// later processing.</param>
        public void AddExtenderProvidedProperty(object target, XmlNode propertyNode)
        {
            // Bindings are kept until the session ends, so extender properties can be applied
            // after all targets exist. They are cleared by CleanInternals.
            if (!_inSession) {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");                
            }

            if (_extendedProperties == null)
            {
                _extendedProperties = new ArrayList();
            }
            
            _extendedProperties.Add(new ExtendedPropertyBinding(target, propertyNode));
        }

        private ArrayList _extendedProperties;

        internal IList ExtendedProperties
        {
            get
            {
                if (!_inSession)
                {
                    throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
                }
                
                if (_extendedProperties == null)
                {
                    _extendedProperties = new ArrayList();
                }
                return _extendedProperties;
            }
        }

        /// <summary>
        /// Store the XmlElement that has been created for a given object, for
        /// future references. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        public void SetElement(object obj, XmlElement element)
        {
            // Records the object in both directions (object to element and element to object) and
            // in creation order. Calling this twice for the same object overwrites both maps but
            // lists the object twice in _instances.
            XmlSerializationManager.RefKey key = new XmlSerializationManager.RefKey(obj);
            if (!_inSession) {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
            }

            _references[key] = element;
            _elementsToObj[element] = obj;
            _instances.AddLast(obj);
        }

        /// <summary>
        /// Get all the object that have been serialized in the last serialization session
        /// </summary>
        internal LinkedList<object> SerializedInstances
        {
            get { return _instances; }
        }

        /// <summary>
        /// Get the XmlElement that has been created for a given object. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        public XmlElement GetElement(object obj)
        {
            XmlSerializationManager.RefKey key = new XmlSerializationManager.RefKey(obj);
            if (!_inSession) {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");                
            }

            return (XmlElement)_references[key];
        }

        /// <summary>
        /// Get the instance associated with the XmlElement containing its definition.
        /// </summary>
        /// <param name="element">The XmlElement to use as the key</param>
        /// <returns>The instance</returns>
        public object GetInstance(XmlElement element)
        {
            if (!_inSession)
            {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
            }
            return _elementsToObj[element];
        }
      
        /// <summary>
        /// Adds an XmlNode that was added to the DOM as an ID containing a serialized property.
        /// Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        public void AddDefinition(object obj, XmlDocument document, XmlElement element)
        {
            if (!_inSession) {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
            }

            if (_definitions == null)
            {
                _definitions = new ArrayList();
            }
            
            // An existing def:Name is kept, so an element that already has a name is never
            // renamed. The attribute goes into the "Definitions" namespace under the "def" prefix.
            if (!element.HasAttribute("def:Name")) {
                XmlAttribute attib = document.CreateAttribute("def", "Name", "Definitions");

                string defname = GenerateId(obj);
                attib.Value = defname;
                element.Attributes.Append(attib);
            }

            // Definitions are kept in insertion order, and GetDefinitionsEnumerator returns them
            // in that order. Adding the same element twice lists it twice.
            _definitions.Add(element);
        }

        /// <summary>
        /// Remove the node that was added to the DOM as an ID containing a defined property.
        /// Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        public void RemoveDefinition(XmlElement element)
        {
            if (!_inSession) {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
            }

            if (_definitions != null)
            {
                // Removes only the first occurrence. The def:Name attribute stays on the element.
                _definitions.Remove(element);
            }
        }

        /// <summary>
        /// Retrieve if an XmlNode is containing a serialized property that was added to
        /// the DOM as a definition. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        public bool IsDefinition(XmlElement element)
        {
            if (!_inSession) {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
            }

            // A null element and a session with no definitions yet both report false.
            if (element != null)
            {
                if (_definitions == null)
                {
                    return false;
                }
                return _definitions.Contains(element);
            }
            return false;
        }

        /// <summary>
        /// Retrieves a custom enumerator that enumerates the nodes that were added as definitions.
        /// When constructing the XmlDocument for the diagram this method should be called after
        /// we have serialized all the diagram objects and their properties, so we can be sure we
        /// have all the definitions. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        public IEnumerator GetDefinitionsEnumerator()
        {
            IEnumerator enumerator;
            if (!_inSession) {
                throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
            }

            // The list is created here so callers get an empty enumerator rather than null.
            // Modifying definitions while enumerating invalidates the enumerator.
            if (_definitions == null)
            {
                _definitions = new ArrayList();
            }
            enumerator = _definitions.GetEnumerator();
            return enumerator;
        }

        /// <summary>
        /// Number of definitions we have generated for this session. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        public int DefinitionsCount
        {
            get
            {
                if (!_inSession) {
                    throw new InvalidOperationException("This method cannot be called outside of a serialization session.");
                }

                if (_definitions == null)
                {
                    return 0;
                }
                else
                {
                    return _definitions.Count;
                }
            }
        }

        /// <summary>
        /// Creates an XmlElement for an object of the specified type.
        /// </summary>
        /// <param name="document">The XmlNode to use as the factory.</param>
        /// <param name="objectType">The Type of object whose name and namespace
        /// should be used to create this node.</param>
        /// <returns>An XmlNode with the appropriate name and attributes.</returns>
        public XmlElement CreateClassElement(XmlDocument document, Type objectType)
        {
            string name = objectType.Name;
            Type T = objectType;
            Type original = objectType;

            // Array element types are unwrapped only when the default-type table exists, so that
            // Node[] is checked for membership under Node. The element name still comes from the
            // array type's own Name, e.g. "Node[]".
            if (_nameToDefTypes != null)
            {
                while (T.IsArray)
                {
                        T = T.GetElementType();
                }
                original = T;
            }
            // Nested types are written with their declaring chain, e.g. "Outer+Inner". This
            // matches the keys built in DefaultAssembly, so the name resolves back through
            // GetType.
            if (T.DeclaringType != null)
            {
                StringBuilder builder = new StringBuilder(4*name.Length);
                builder.Append(objectType.Name);
                while (T != null && T.DeclaringType != null)
                {
                    builder.Insert(0, "+").Insert(0, T.DeclaringType.Name);
                    T = T.DeclaringType;
                }
                name = builder.ToString();
            }

            // Types from the default assembly are written without a prefix, with the assembly full
            // name as the namespace URI. ResolveType recognises that URI and resolves the bare
            // local name. Any other type gets a prefixed mapping, which is created on first use.
            if (_defaultTypes.Contains(original))
            {
                return document.CreateElement(XmlConvert.EncodeLocalName(name), _defaultAssembly.FullName);
            }
            else
            {
                // Get the name from the type
                AssemblyMapping mapping = GetAssemblyMapping(objectType, true);
                // EncodeLocalName escapes characters such as '+' and '[' that are not allowed in
                // XML names. ResolveType decodes them again.
                return document.CreateElement(mapping.prefix, XmlConvert.EncodeLocalName(name), mapping.XmlnsValue);
            }
        }

        public static XmlElement CreateNullElement(XmlDocument document)
        {
            XmlElement nullElement = document.CreateElement(NullTag);
            return nullElement;
        }


        public static bool IsNullElement(XmlElement element)
        {
            return NullTag.Equals(element.LocalName);
        }


        /// <summary>
        /// Creates a prefix from a Type. Some nodes need custom prefixes, such as def:. A prefix
        /// is derived by using the Type's name to fill up to 3 characters. If two prefixes
        /// conflict, an incremental number is placed after the prefix; i.e -- ilo, ilo1, etc. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        /// <param name="type">The Type to use as the basis for the prefix.</param>
        protected string GetPrefix(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }


            // The prefix comes from the namespace, or from the type name when there is no
            // namespace. Results are lower-cased and numbered per session.
            StringBuilder sb = new StringBuilder();

            string name = type.Namespace;
            if (name == null)
            {
                name = type.Name;
            }

            // The split is capped at 3 parts, so at most 3 letters are taken.
            // "System.Windows.Forms" gives "swf", and "A.B.C.D" splits into "A", "B", "C.D" and
            // gives "abc".
            string[] words = name.Split(new char[] { '.' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 1)
            {
                // Use the first letter of the name spaces e.g. If the namespace is Ilog.Diagrammer.Serializers
                // the prefix would be ids.
                for (int i = 0; i < words.Length; i++)
                {
                    sb.Append(words[i][0]);
                }
            }
            else
            {
                // If there is only one part in the assembly name, we try to upper-case letters to build a prefix
                char[] chars = name.ToCharArray();
                // A single word takes its first letter plus later upper-case letters, up to 3.
                // "DiagramView" gives "dv", and "MyDataSet" gives "mds".
                for (int i = 0; i < chars.Length; i++)
                {
                    if (sb.Length >= 3)
                        break;
                    if (i == 0)
                    {
                        sb.Append(chars[i]);
                    }
                    else if (Char.IsUpper(chars[i]))
                    {
                        sb.Append(chars[i]);
                    }
                }
                // If not upper-case letter was present we use the first lower-case + the second as a prefix
                if (sb.Length == 1 && name.Length > 1)
                {
                    sb.Append(name.Substring(1, name.Length > 2 ? 2 : 1));
                }
            }
            name = sb.ToString().ToLower();

            // XML reserves names beginning with "xml", so such a prefix is pushed off it: "xml"
            // becomes "xxml".
            if(name.StartsWith("xml"))
                name = "x" + name;

            // The first use of a prefix stays bare and later uses are numbered from 2. Two types
            // giving "swf" become "swf" and "swf2".
            int count = 1;
            if (_prefix[name] == null)
            {
                _prefix[name] = 1;
            }
            else
            {
                count = (int)_prefix[name];
                count++;
                _prefix[name] = count;
            }
            if (count > 1)
            {
                name += count;
            }
            return name;
        }

        /// <summary>
        /// Creates a Type from a classElement and the namespace. Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        /// <param name="classElement">The classElement to use as the source for the Type.</param>
        public Type ResolveType(XmlElement classElement)
        {
            Type type = null;
            string typeName = null;
            // A prefixed element is looked up by its prefix string, so a mapping must have been
            // registered under that prefix (RegisterAssemblyMapping(string, ...)). An unknown
            // prefix throws.
            if (classElement.Prefix != null && classElement.Prefix.Length > 0)
            {
                AssemblyMapping mapping = (AssemblyMapping)_assemblyMapping[classElement.Prefix];
                if (mapping == null)
                {
                    throw new ArgumentException("Cannot resolve mapping: "+classElement.Name);
                }
                Assembly loadedAssembly = DiagramXmlSerializer.LoadMappingAssembly(mapping.assembly);

                if(String.IsNullOrEmpty(mapping.ns))
                {
                    typeName = classElement.LocalName;
                }
                else 
                {
                    typeName = mapping.ns + "." + classElement.LocalName;
                }
                // Types are read straight from the mapping's assembly, so a name not found there
                // yields null rather than an exception.
                type = loadedAssembly.GetType(XmlConvert.DecodeName(typeName));
            } 
            else if (String.IsNullOrEmpty(classElement.Prefix) && !String.IsNullOrEmpty(classElement.NamespaceURI))
            {
                
                if(classElement.NamespaceURI.Equals(_defaultAssembly.FullName))
                {
                    typeName = classElement.LocalName;
                } 
                else 
                {
                    string ns = GetNamespaceFromXmlns(classElement.NamespaceURI);
                    if (ns != null)
                    {
                        typeName = ns + "." + classElement.LocalName;
                    }   
                    else 
                    {
                        typeName = classElement.LocalName;
                    }
                }
                // Goes through the overridden GetType, so short names and array suffixes are
                // handled the same way as above. With no prefix and no namespace URI the result
                // stays null.
                type = GetType(XmlConvert.DecodeName(typeName));
            }
            return type;
        }

        /// <summary>
        /// Retrieve the assembly qualified name from an Xmlns attribute
        /// </summary>
        /// <param name="xmlns">The Xmlns attribute value</param>
        /// <returns>The assembly name</returns>
        public static string GetAssemblyFromXmlns(string xmlns)
        {
            // An xmlns value is either a full assembly name or "namespace, " followed by one. A
            // full assembly name in the standard "Name, Version=.., Culture=.., PublicKeyToken=.."
            // form has 3 commas, so 3 or fewer means the whole value is the assembly. With more
            // commas, the text after the first comma is the assembly.
            int comaIndex = xmlns.IndexOf(',');
            if ((comaIndex == -1) || (comaIndex == (xmlns.Length -1)))
            {
                // No comma, or only a trailing one, returns the input untrimmed.
                return xmlns;
            }
			int count = Regex.Matches(xmlns, ",").Count;
			if (count <= 3)
			{
				return xmlns.Trim();
			}
            return xmlns.Substring(comaIndex + 1).Trim();
        }

        /// <summary>
        /// Retrieve the namespace from an Xmlns attribute
        /// </summary>
        /// <param name="xmlns">The Xmlns attribute value</param>
        /// <returns>The namespace of null</returns>
        public static string GetNamespaceFromXmlns(string xmlns)
        {
            // Mirrors GetAssemblyFromXmlns: a namespace exists only when there are more than 3
            // commas. It is the text before the first comma. "Diagram.Shapes, Asm, Version=1.0,
            // Culture=neutral, PublicKeyToken=null" gives "Diagram.Shapes".
            int comaIndex = xmlns.IndexOf(',');
            if ((comaIndex != -1) && (comaIndex < (xmlns.Length -1)))
            {
				int count = Regex.Matches(xmlns, ",").Count;
				if (count <= 3)
				{
					return null;
				}
				return xmlns.Substring(0, comaIndex).Trim();
            }
            return null;
        }

        /// <summary>
        /// Retrieves the definition of an instance.
        /// Can only be used
        /// by code executed from a serializer during the course of serialization or deserialization.
        /// </summary>
        /// <param name="document">the document we are working on</param>
        /// <param name="obj">The object instance to get its definition</param>
        /// <param name="createAttribute">if <c>true</c> we create the def:Name attribute for the object if missing</param>
        /// <returns>returns the value of the def:Name attribute of the XmlElement assigned to this object, <c>null</c> if not found.</returns>
        public string GetDefName(XmlDocument document, object obj, bool createAttribute)
        {
            // Only objects registered through SetElement have a name. Unregistered objects return
            // null even when createAttribute is true.
            XmlElement element = GetElement(obj);
            if(element ==null) {
                return null;
            }
            if (element.HasAttribute("def:Name"))
            {
                return element.GetAttribute("def:Name");
            }
            else if (createAttribute)
            {
                string defname = "";
                XmlAttribute attrib = document.CreateAttribute("def", "Name", "Definitions");

                defname = GenerateId(obj);
                attrib.Value = defname;
                element.Attributes.Append(attrib);
               
                return defname;
            }
            return null;
        }

        /// <summary>
        /// Generates a unique name for an instance.
        /// </summary>
        /// <param name="obj">the object to use as the basis for the name.</param>
        public string GenerateId(object obj)
        {
            // Ids are the lower-cased type name plus a per-name counter that runs for the whole
            // session. Two Rectangle objects get "rectangle1" and "rectangle2". Types with the
            // same Name from different namespaces share one counter.
            int num = 1;
            string name = obj.GetType().Name;
            if (_names[name] == null)
            {
                _names[name] = 1;
            }
            else
            {
                num = (int)this._names[name];
                num++;
                this._names[name] = num;
            }
            string defname = name.ToLower() + num;
            return defname;
        }

        internal AssemblyMapping GetAssemblyMapping(Type type, bool create)
        {
            // Mappings are keyed by assembly and namespace, so every type in one namespace of one
            // assembly shares a single prefix. A new mapping also consumes a prefix number in
            // GetPrefix.
            Assembly assembly = Assembly.GetAssembly(type);
            MappingKey key = new MappingKey(assembly, type.Namespace);
            AssemblyMapping mapping = (AssemblyMapping)_assemblyMapping[key];
            if (mapping == null)
            {
                if (create)
                {
                    // construct a new one.
                    string prefix = GetPrefix(type);
                    mapping = new AssemblyMapping(prefix, assembly.GetName().FullName, type.Namespace);
                    _assemblyMapping[key] = mapping;
                }
            }
            return mapping;
        } 

        internal void RegisterAssemblyMapping(AssemblyMapping mapping)
        {
            // The assembly is loaded so the key matches the one GetAssemblyMapping builds from a
            // Type.
            Assembly assembly = DiagramXmlSerializer.LoadMappingAssembly(mapping.assembly);
            MappingKey key = new MappingKey(assembly, mapping.ns);
            _assemblyMapping[key] = mapping;
        }

        internal void RegisterAssemblyMapping(string key, AssemblyMapping mapping)
        {
            _assemblyMapping[key] = mapping;
        }

        internal IEnumerator GetAssemblyMappingEnumerator()
        {
            return _assemblyMapping.Values.GetEnumerator();
        }


        /// <summary>
        /// The default Assembly to search for types.
        /// </summary>
        public Assembly DefaultAssembly
        {
            get
            {
                return this._defaultAssembly;
            }
            // Rebuilding happens only when the assembly changes. Setting the same assembly again
            // keeps the current tables.
            set
            {
                if (_defaultAssembly != value)
                {
                    if (_nameToDefTypes != null)
                    {
                        _nameToDefTypes.Clear();
                    }
                    if (_defaultTypes != null)
                    {
                        _defaultTypes.Clear();
                    }
                    _defaultAssembly = value;
                    if (_defaultAssembly != null)
                    {
                        Type[] types = _defaultAssembly.GetExportedTypes();

                        if (_nameToDefTypes == null)
                        {
                            _nameToDefTypes = new Hashtable();
                        }
                        if (_defaultTypes == null)
                        {
                            _defaultTypes = new HashSet();
                        }

                        HashSet conflitingNames = new HashSet();
                        // Only exported types are indexed, by their short name ("Outer+Inner" when
                        // nested).
                        for (int i = 0; i < types.Length; i++)
                        {
                            string name = types[i].Name;
                            if (types[i].DeclaringType != null)
                            {
                                StringBuilder builder = new StringBuilder(4*name.Length);
                                builder.Append(name);
                                Type T = types[i];
                                while (T != null  && T.DeclaringType != null)
                                {
                                    builder.Insert(0, "+").Insert(0, T.DeclaringType.Name);
                                    T = T.DeclaringType;
                                }
                                name = builder.ToString();
                            }

                            // A name seen twice is dropped from both tables and remembered as
                            // conflicting, so a third type with that name is not added back
                            // either. Such types fall back to a prefixed mapping.
                            if (!conflitingNames.Contains(name))
                            {
                                if (!_nameToDefTypes.Contains(name))
                                {
                                    // We ensure that this type is not present in multiple assemblies 
                                    _nameToDefTypes.Add(name, types[i]);
                                    _defaultTypes.Add(types[i]);
                                }
                                else
                                {
                                    Type conflictingType = (Type) _nameToDefTypes[name]; 
                                    _nameToDefTypes.Remove(name);
                                    _defaultTypes.Remove(conflictingType);
                                    conflitingNames.Add(name); 
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>The context stack that the serializers share.</summary>
        public new ContextStack Context
        {
            get { return ((IDesignerSerializationManager)this).Context; }
        }

        /// <summary>Records a problem met while reading or writing, and goes on.</summary>
        public void ReportError(object errorInformation)
        {
            ((IDesignerSerializationManager)this).ReportError(errorInformation);
        }

        public object GetSerializer(PropertyDescriptor descriptor, Type customType)
        {
            ObjectXmlSerializerBase baseSerializer = null; 
            // A PropertyDesignerSerializerAttribute whose base type is ObjectXmlSerializerBase
            // takes priority. Its serializer type needs a public parameterless constructor.
            if (descriptor != null)
            {
                PropertyDesignerSerializerAttribute attrib = (PropertyDesignerSerializerAttribute)
                    descriptor.Attributes[typeof(PropertyDesignerSerializerAttribute)];
                if (attrib != null && attrib.BaseSerializerType == typeof(ObjectXmlSerializerBase))
                {
                    baseSerializer = (ObjectXmlSerializerBase) Activator.CreateInstance(attrib.SerializerType);
                }
            }
            if (baseSerializer == null)
            {
                // Otherwise the lookup is by customType when it is given, and by the property type
                // when it is not. With neither, the result is null.
                Type serializationType = null;
                if (customType != null)
                    serializationType = customType;
                else if (descriptor != null)
                    serializationType = descriptor.PropertyType;

                if (serializationType != null)
                    baseSerializer = (ObjectXmlSerializerBase)GetSerializer(serializationType, typeof(ObjectXmlSerializerBase));
            }

            return baseSerializer;
        }
        
        // Gets the mapping between definition names used in the serialized file and the newly
        // generated ones
        internal Hashtable DefNameMapping
        {
            get 
            {
                if (!_inSession)
                {
                    throw new InvalidOperationException("This property cannot be called outside of a serialization session.");
                }
                return _defNameMapping;
            }
        }
    }


    /// <summary>
    /// Describes how one assembly and namespace pair is written: its prefix and its xmlns value.
    /// </summary>
    internal class AssemblyMapping
    {
        public string prefix;
        public string assembly;
        public string ns;

        private string _xmlns;

        public AssemblyMapping(string prefix, string assembly, string ns)
        {
            this.prefix = prefix;
            this.assembly = assembly;
            this.ns = ns;
        }

        /// <summary>
        /// Built as "namespace, assembly", or just the assembly when the namespace is empty. This
        /// is the form GetNamespaceFromXmlns and GetAssemblyFromXmlns split. It is cached on first
        /// read, so later changes to the fields are not reflected.
        /// </summary>
        public string XmlnsValue
        {
            get 
            {
                if (_xmlns == null)
                {
                    StringBuilder builder = new StringBuilder();
                    if(ns != null && ns.Length > 0)
                    {
                        builder.Append(ns).Append(", ");
                    } 
                    builder.Append(assembly);
                    _xmlns = builder.ToString();
                }
                return _xmlns;
            }
        }
    }

    /// <summary>
    /// Site given to components in ComponentContainer. It always reports design mode, has no name,
    /// and answers IExtenderListService only when providers were supplied.
    /// </summary>
    internal class ExtenderSite : IServiceProvider, ISite, IExtenderListService
    {

        private IExtenderProvider[] _providers;
        private IComponent _component;
        private IContainer _container;
        private ServiceContainer _serviceContainer = new ServiceContainer();

        public ExtenderSite(IComponent component, IContainer container) : this(component, container, null)
        {
        }

        public ExtenderSite(IComponent component, IContainer container, IExtenderProvider[] providers)
        {
            _component = component;
            _providers = providers;
            _container = container;
        }

        IComponent ISite.Component
        {
            get
            {
                return _component;
            }
        }

        IContainer ISite.Container
        {
            get
            {
                return _container;
            }
        }

        bool ISite.DesignMode
        {
            get
            {
                return true;
            }
        }

        string ISite.Name
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public object GetService(Type serviceType)
        {
            // Without providers the request goes to the empty service container, which returns
            // null for it.
            if (serviceType == typeof(IExtenderListService))
            {
                if (_providers != null)
                {
                    return this;
                }
            }
            return _serviceContainer.GetService(serviceType);
        }


        IExtenderProvider[] IExtenderListService.GetExtenderProviders()
        {
            return _providers;
        }
    }

    /// <summary>
    /// Wraps a property descriptor under the name "provider.Property" and passes every operation
    /// through to the wrapped descriptor.
    /// </summary>
    internal class ExtendedPropertyDescriptor : PropertyDescriptor
    {
        PropertyDescriptor _pdesc;
        public ExtendedPropertyDescriptor(PropertyDescriptor pdesc, string providerName)
            : base(providerName + "." + pdesc.Name, null)
        {
            _pdesc = pdesc;
        }

        public override bool CanResetValue(object component)
        {
            return _pdesc.CanResetValue(component);
        }

        public override System.ComponentModel.AttributeCollection Attributes
        {
            get
            {
                return _pdesc.Attributes;
            }
        }

        public override Type ComponentType
        {
            get
            {
                return _pdesc.ComponentType;
            }
        }

        public override object GetValue(object component)
        {
            return _pdesc.GetValue(component);
        }

        public override bool IsReadOnly
        {
            get
            {
                return _pdesc.IsReadOnly;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return _pdesc.PropertyType;
            }
        }

        public override void ResetValue(object component)
        {
            _pdesc.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            _pdesc.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return _pdesc.ShouldSerializeValue(component);
        }

    }

}
