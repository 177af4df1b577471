/*
 * Converts an object graph to and from an XML document whose root element also carries assembly
 * and namespace mappings, with optional gzip compression on output and compression detected from
 * the header on input. The stream overloads funnel into the XmlDocument overloads, which each open
 * a session on the shared manager and push a serializer context around every
 * ObjectXmlSerializerBase call, popping it in finally. Serialization makes a main pass over the
 * object, then a properties pass with extender providers over every serialized instance of an
 * unsited component. Deserialization loads mapped assemblies, reads the Definitions element, then
 * the root object, then extended properties, and ends by calling EndInit in reverse order.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Text;
using System.Collections;
using System.ComponentModel; 
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;

namespace ILOG.Diagrammer.Serialization
{
	/// <summary>
	/// The XmlSerializer for all diagram based model.
	/// </summary>
	[System.Security.Permissions.ReflectionPermissionAttribute(System.Security.Permissions.SecurityAction.Assert , Unrestricted=true )]
	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Assert, Unrestricted=true)]
	public class DiagramXmlSerializer
	{
		/// <summary>
		/// The name of the root element of serialization, which 
		/// contains the complete diagram.
		/// </summary>
		private const string GrapherElementName = "idn:grapher";

		/// <summary>
		/// The name of the element which contains the
		/// definition of all non-visible objects.
		/// </summary>
		private const string DefinitionsElementName = "idn:Definitions";

		/// <summary>
		/// The XML namespace of all diagram serialization tags.
		/// </summary>
		private const string nsUrn = "www.ilog.com/diagramnet";

		/// <summary>
		/// Compared against the first two input bytes taken low byte first, so a stream starting
		/// with bytes 0x1f then 0x8b gives (0x8b &lt;&lt; 8) | 0x1f = 0x8b1f, the standard gzip
		/// header, and is read through a GZipStream.
		/// </summary>
		private const ushort GZIP_MAGIC = 0x8b1f;

		/// <summary>
		/// All lookups, contexts, instance bookkeeping, definitions and assembly mappings go
		/// through this manager; each public Serialize or Deserialize on a document opens its own
		/// session on it.
		/// </summary>
		private XmlSerializationManager _manager;
		/// <summary>
		/// False by default, so output is plain XML unless UseCompression is set; it has no effect
		/// on input, where compression is detected from the bytes.
		/// </summary>
		private bool _compress;

		/// <summary>
		/// Static re-entrancy flag for CurrentDomain_AssemblyResolve, shared by every instance;
		/// while one resolve is in progress any nested request returns null.
		/// </summary>
		private static bool _resolvingAssembly;

		//===================================================================
		//	Constructors
		//===================================================================
		/// <summary>
		/// Initializes a <see cref="DiagramXmlSerializer"/> instance.
		/// </summary>
		public DiagramXmlSerializer() : this(new XmlSerializationManager())
		{ 
		}
		/// <summary>
		/// Applied to the XmlTextWriter when saving; output is indented unless Formatting is
		/// changed.
		/// </summary>
		private Formatting _formatting = Formatting.Indented;
		/// <summary>
		/// Initializes a <see cref="DiagramXmlSerializer"/> 
		/// instance with an instance of <see cref="XmlSerializationManager"/>.
		/// </summary>
		/// <param name="manager">An instance of XmlSerializationManager.</param>
		public DiagramXmlSerializer(XmlSerializationManager manager)
		{
			// Every member dereferences the manager, so a manager must be supplied.
			_manager = manager;
		}

		/// <summary>
		/// Initializes a <see cref="DiagramXmlSerializer"/> 
		/// instance with an implementation of <see cref="IServiceProvider"/>.
		/// </summary>
		/// <param name="provider">An instance of IServiceProvider.</param>
		public DiagramXmlSerializer(IServiceProvider provider) : this(new XmlSerializationManager(provider))
		{ 
		}

		/// <summary>
		/// The container of the designer with objects to serialize.
		/// </summary>
		internal IContainer Container
		{
			get
			{
				// Backed by the manager, not by a field of this class.
				return _manager.Container;
			}
			set
			{
				_manager.Container = value;
			}
		}

		/// <summary>
		/// Returns the serialization manager that is used by this DiagramXmlSerializer.
		/// </summary>
		public XmlSerializationManager SerializationManager
		{
			get
			{
				return _manager;
			}
		}

		//===================================================================
		//	Method: Serialize
		/// <summary>
		/// Serializes the specified instance into the output stream.
		/// It open a session.
		/// </summary>
		/// <param name="obj">The instance to serialize. Usually it is <see cref="Grapher"/> </param>
		/// <param name="output">The output stream</param>
		//===================================================================
		public void Serialize(object obj, Stream output)
		{
			// The cast picks the serializer overload; a null serializer makes the document
			// overload look one up from the object's runtime type.
			Serialize(obj, output, (ObjectXmlSerializerBase)null);
		}
		
		//===================================================================
		//	Method: Serialize
		/// <summary>
		/// Serializes the specified instance into the output stream
		/// with <see cref="UTF8"/> encoding.
		/// </summary>
		/// <param name="obj">The instance to serialize</param>
		/// <param name="output">The output stream </param>
		/// <param name="serializer">An <see cref="ObjectXmlSerializerBase"/> 
		/// that will be used to serialize the specified instance</param>
		//===================================================================
		public void Serialize(object obj, Stream output, ObjectXmlSerializerBase serializer)
		{
			// UTF8 is the encoding used by the stream overloads that take none.
			Serialize(obj, output, Encoding.UTF8, serializer);
		}

		/// <summary>
		/// Serializes the specified instance into the output stream.
		/// </summary>
		/// <param name="obj">The instance to serialize</param>
		/// <param name="output">The output stream</param>
		/// <param name="encoding">The encoding of the output stream</param>
		/// <param name="serializer">An <see cref="ObjectXmlSerializerBase"/> 
		/// that will be used to serialize the specified instance</param>
		public void Serialize(object obj, Stream output, Encoding encoding, ObjectXmlSerializerBase serializer)
		{
			if (output == null)
			{
				throw new ArgumentNullException("output");
			}

			// The whole graph is built in memory first, so an exception from a serializer is
			// thrown before anything is written to the output stream.
			XmlDocument document = new XmlDocument();
			Serialize(obj, document, serializer);
			
			if (UseCompression)
			{
				// leaveOpen is true, so closing this GZipStream below does not close the caller's
				// stream; from here on the local variable refers to the compressing wrapper.
				output = new GZipStream(output, CompressionMode.Compress, true);
			}

			XmlTextWriter writer = null;
			try
			{
				// The writer, StreamWriter and BufferedStream are flushed but never closed, so
				// without compression the caller's stream is left open.
				writer = new XmlTextWriter(new StreamWriter(new BufferedStream(output), encoding));
				writer.Formatting = _formatting;
				document.Save(writer);
			}
			finally
			{
				if (writer != null)
				{
					// Flush also runs when Save throws, pushing whatever was already written
					// through the buffers to the target stream.
					writer.Flush();
				}
				if (UseCompression)
				{
					// Closing the GZipStream writes the remaining compressed data and the gzip
					// trailer, which a flush alone does not finish; the caller's stream stays open
					// because of leaveOpen.
					output.Close();
				}
			}
		}

		/// <summary>
		/// Serializes the specified instance into a <see cref="XmlDocument"/> instance.
		/// </summary>
		/// <param name="obj">The instance to serialize</param>
		/// <param name="document">The <see cref="XmlDocument"/> to save the serialization output to</param>
		/// <param name="serializer">An <see cref="ObjectXmlSerializerBase"/> 
		/// that will be used to serialize the specified instance</param>
		public void Serialize(object obj, XmlDocument document, ObjectXmlSerializerBase serializer)
		{
			// The session spans both serialization passes and the writing of the mapping
			// attributes, and is disposed in finally even when a serializer throws.
			IDisposable session = _manager.CreateSession();
			try
			{
				// PrepareDocument appends the comment and root element, so the document passed in
				// must not already have a document element.
				XmlElement grapherElement = PrepareDocument(document);
				
				// Serialize objects
				XmlSerializerContext _rootContext = new XmlSerializerContext(null, obj, XmlSerializationScopes.Full);

				// The Full-scope root context is the current context for the main pass; popping it
				// in finally keeps a failed serializer from leaving it on the manager's stack.
				_manager.Context.Push(_rootContext);
				try
				{
					if (serializer == null)
					{
						// Looked up from the runtime type, not from a declared type.
						serializer = (ObjectXmlSerializerBase)_manager.GetSerializer(obj.GetType(), typeof(ObjectXmlSerializerBase));
					}
					
					if (serializer == null)
					{				
						throw new ArgumentException("Cannot find a serializer for type: " + obj.GetType());
					}
					// Output goes under the grapher element; the second pass below reads back the
					// manager's SerializedInstances and the element GetElement returns for each of
					// them.
					serializer.Serialize(_manager, obj, document, grapherElement);
				}
				finally
				{
					_manager.Context.Pop();
				}

				IComponent comp = obj as IComponent;
				// The second pass runs only for an IComponent whose Site is null; a sited
				// component, or an object that is not a component, gets only the main pass.
				if (comp != null && comp.Site == null)
				{
					// Serialize additional properties in a second pass...
					LinkedList<object> instances = _manager.SerializedInstances;
					// Providers are gathered once from all serialized instances and shared by
					// every properties-pass context, so any instance can receive extender
					// properties from any provider in the graph.
					IExtenderProvider[] providers = GetExtenderProviders(instances);
					foreach (object instance in instances)
					{
						XmlElement instanciateElement = _manager.GetElement(instance);
						// A fresh context per instance uses Properties scope and the shared
						// providers, and the serializer writes into the element already recorded
						// for that instance rather than into the grapher element.
						_rootContext = new XmlSerializerContext(null, instance, XmlSerializationScopes.Properties);
						_rootContext.ExtenderProviders = providers;
					    
						_manager.Context.Push(_rootContext);
						try
						{
							serializer = (ObjectXmlSerializerBase)_manager.GetSerializer(instance.GetType(), typeof(ObjectXmlSerializerBase));
							
							if (serializer == null)
							{
								throw new ArgumentException("Cannot find a serializer for type: " + obj.GetType());
							}
							serializer.Serialize(_manager, instance, document, instanciateElement);
						}
						finally
						{
							_manager.Context.Pop();
						}
					}
				} 

				// The unprefixed xmlns attribute holds the default assembly's full name;
				// Deserialize reads it back and loads it through LoadMappingAssembly.
				if (_manager.DefaultAssembly != null)
				{
					XmlAttribute attribute = document.CreateAttribute("xmlns");
					attribute.Value = _manager.DefaultAssembly.FullName;
					grapherElement.Attributes.Append(attribute);
				}                

				// Serialize ns assembly mappings for prefixes.
				IEnumerator enumerator = _manager.GetAssemblyMappingEnumerator();
				// Runs after both passes, so every mapping the manager holds at that point is
				// written as an xmlns:prefix attribute on the root element.
				while (enumerator.MoveNext())
				{
					AssemblyMapping assemblyMapping = (AssemblyMapping)enumerator.Current;

					if (assemblyMapping.prefix != null && (assemblyMapping.prefix.Length>0)) /* namespace mapping requires a prefix */
					{
						String attributeName = "xmlns:" + assemblyMapping.prefix;
						XmlAttribute attribute = document.CreateAttribute(attributeName);
						attribute.Value = assemblyMapping.XmlnsValue;
						grapherElement.Attributes.Append(attribute);
					}
					// else "ns attribute" is ignored when prefix is not present
				}
			}
			finally
			{
				if (session != null)
				{
					session.Dispose();
				}
			}
		}

		/// <summary>
		/// Scans the original nodes to restore all mapping between the def definition name and the corresponding
        /// Xml element nodes.
		/// </summary>
		/// <param name="defToElement">The mapping</param>
		/// <param name="parent">The parent of the nodes</param>
		private static void BuildDefNameMapping(XmlNode parent, Hashtable defToElement)
		{
			// Only element nodes are inspected and descended into; text and comment nodes end the
			// recursion.
			if (parent.NodeType == XmlNodeType.Element)
			{
				XmlElement element = (XmlElement)parent;
				if (element.HasAttribute("def:Name"))
				{
					// A later element with the same def:Name overwrites the earlier entry, so for
					// two elements both named n1 the one visited last in document order remains in
					// the table.
					defToElement[element.GetAttribute("def:Name")] = parent;
				}
				foreach (XmlNode child in parent.ChildNodes)
				{
					BuildDefNameMapping(child, defToElement);
				}
			}
		}

		/// <summary>
		/// Gets all objects that provide properties to an instance collection.
		/// </summary>
		/// <param name="instances">The instances to be scanned</param>
		/// <returns>An array of <see cref="IExtenderProvider"/></returns>
		private static IExtenderProvider[] GetExtenderProviders(ICollection instances)
		{
			// Order follows the collection's enumeration; an empty collection, or one without
			// providers, gives an empty array, never null.
			List<IExtenderProvider> providers = new List<IExtenderProvider>();
			foreach (object instance in instances)
			{
				IExtenderProvider p = instance as IExtenderProvider;
				if (p != null)
				{
					providers.Add(p);
				}
			}
			return providers.ToArray();
		}
		/// <summary>
		/// Prepares the <see cref="XmlDocument"/> to contain the serialization output.
		/// </summary>
		/// <param name="document">The <see cref="XmlDocument"/> to prepare</param>
		private static XmlElement PrepareDocument(XmlDocument document)
		{
			// The comment is placed before the root element; if the document already has a
			// document element, XmlDocument rejects the second one.
			document.AppendChild(document.CreateComment("ILOG Diagram for .Net file"));
			// Created in the diagram namespace with its qualified name, which is the exact name
			// Deserialize searches for among the top-level nodes.
			XmlElement grapherElement = document.CreateElement(GrapherElementName, nsUrn);

			XmlAttribute attribute;
			// The def and ref prefixes are declared here; Deserialize skips them, together with
			// idn, when it turns xmlns declarations into assembly mappings.
			attribute = document.CreateAttribute("xmlns:def");
			attribute.Value = "Definitions";
			grapherElement.Attributes.Append(attribute);
			attribute = document.CreateAttribute("xmlns:ref");
			attribute.Value = "References";
			grapherElement.Attributes.Append(attribute);
			document.AppendChild(grapherElement);
			return grapherElement;
		}

		//===================================================================
		//	Method: Deserialize
		/// <summary>
		/// Deserializes from  an input stream.
		/// It opens a deserialization session, which will be closed
		/// when the deserialization is done.
		/// </summary>
		/// <param name="input">The input stream</param>
		/// <returns>The deserialized object</returns> 
		//===================================================================
		public object Deserialize(Stream input)
		{			
			// A null serializer makes the document overload resolve the root element's type and
			// look up its serializer.
			return Deserialize(input, (ObjectXmlSerializerBase)null);			
		}

		//===================================================================
		//	Method:	Deserialize
		/// <summary>
		/// Deserializes from  an input stream with <see cref="UTF8"/>
		/// encoding.
		/// </summary>
		/// <param name="input">The input stream</param>
		/// <param name="serializer">An <see cref="ObjectXmlSerializerBase"/>
		/// that should be use to deserialize the input</param>
		/// <returns>The deserialized object</returns>
		//===================================================================
		public object Deserialize(Stream input, ObjectXmlSerializerBase serializer)
		{
			return Deserialize(input, Encoding.UTF8, serializer);			
		}
		
		//===================================================================
		//	Method:	Deserialize
		/// <summary>
		/// Deserializes from  an input stream.
		/// </summary>
		/// <param name="input">The input stream</param>
		/// <param name="encoding">The encoding of the input stream</param>
		/// <param name="serializer">An <see cref="ObjectXmlSerializerBase"/> 
		/// that should be use to deserialize the input</param>
		/// <returns>The deserialized object</returns>
		//===================================================================
		public object Deserialize(Stream input, Encoding encoding, ObjectXmlSerializerBase serializer)
		{
			if (input == null)
			{
				throw new ArgumentNullException("input");
			}

			// Only seekable streams are probed, because the two peeked bytes are restored by
			// resetting Position; a non-seekable stream is always read as plain XML.
			if (input.CanSeek)
			{
				long pos = input.Position;
				byte[] buf = new byte[2];
				// An empty stream, or one holding a single byte, fails here with
				// EndOfStreamException before any XML is parsed.
				int b = input.ReadByte();
				if (b == -1)
					throw new EndOfStreamException("Invalid stream length.");
				buf[0] = (byte)b;
				b = input.ReadByte();
				if (b == -1)
					throw new EndOfStreamException("Invalid stream length.");
				buf[1] = (byte)b;
				// Restores the position so the XML reader or the GZipStream starts at the first
				// byte.
				input.Position = pos;
				if ((((buf[1] << 8) | buf[0]) == unchecked((int)GZIP_MAGIC)))
				{
					// leaveOpen is true, so when the reader chain is closed below it stops at this
					// GZipStream and the caller's stream stays open.
					input = new GZipStream(input, CompressionMode.Decompress, true);
				}
			}

			XmlTextReader xmlReader = new XmlTextReader(new StreamReader(new BufferedStream(input), encoding));
			// With no resolver, external resources referenced by the input, such as DTDs or
			// external entities, are not fetched.
			xmlReader.XmlResolver = null;

			XmlDocument document = new XmlDocument();				
			// Namespace processing splits attribute names into Prefix and LocalName, which the
			// xmlns:prefix scan in the document overload depends on.
			xmlReader.Namespaces = true;
			try
			{
				document.Load(xmlReader);
			}
			finally
			{
				// Closing the reader also closes the StreamReader and BufferedStream under it,
				// even when Load throws.
				xmlReader.Close();
			}
			
			return Deserialize(document, serializer);
		}

		//===================================================================
		//	Method: Deserialize
		/// <summary>
		/// Deserializes the contents of a <see cref="XmlDocument"/> instance.
		/// It opens a deserialization session, which will be closed
		/// when the deserialization is completed.
		/// </summary>
		/// <param name="document">The <see cref="XmlDocument"/> containing the 
		/// serialization content.</param>
		/// <returns></returns>
		//===================================================================
		public object Deserialize(XmlDocument document)
		{
			return Deserialize(document, (ObjectXmlSerializerBase)null);	
		}
		
		//===================================================================
		//	Method: Deserialize
		/// <summary>
		/// Deserializes the contents of a <see cref="XmlDocument"/> instance.
		/// It opens a deserialization session, which will be closed
		/// when the deserialization is completed.
		/// </summary>
		/// <param name="document">The <see cref="XmlDocument"/> containing the
		/// serialization content.</param>
		/// <param name="serializer">An <see cref="ObjectXmlSerializerBase"/> 
		/// that should be used to deserialize the object from the document.</param>
		/// <returns>The deserialized object</returns>
		//===================================================================
		public object Deserialize(XmlDocument document, ObjectXmlSerializerBase serializer)
		{
			if (document == null)
			{
				throw new ArgumentException("document should not be null", "document");
			}
			// The session covers the definitions, the root object, the extended properties and the
			// EndInit pass, and is disposed even when any of them throws.
			IDisposable session = _manager.CreateSession();
			try
			{
				object instance = null;
				// Attached for this call only and removed in the inner finally; removing a new
				// delegate works because delegates for the same instance and method compare equal.
				AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
				try
				{
					// final verification if the format of the document is correct:
					XmlNode node = document.FirstChild;
					// Only top-level siblings are searched, by qualified name, so the grapher
					// element must carry exactly that prefix; leading comments or declarations are
					// skipped over.
					while (node != null && !GrapherElementName.Equals(node.Name))
					{
						node = node.NextSibling;
					}

					if (node == null)
					{
						throw new ArgumentException("The specified xml does not contain a grapher node.");
					}

					XmlAttributeCollection c = node.Attributes;
					// Finds the attribute named plain xmlns that Serialize writes with the default
					// assembly's full name.
					XmlAttribute defaultAssemblyAttribute = c["xmlns"];
					if (defaultAssemblyAttribute != null)
					{
						if (string.IsNullOrEmpty(defaultAssemblyAttribute.Prefix))
						{
							string fullName = defaultAssemblyAttribute.Value;
							Assembly asm = null;
							try
							{
								// A load failure is passed to the manager's ReportError and then
								// rethrown, so deserialization stops.
								asm = LoadMappingAssembly(fullName);
							}
							catch (Exception exc)
							{
								_manager.ReportError(exc);
								throw;
							}

							if (asm != null)
							{
								// Set before any element is resolved further down.
								_manager.DefaultAssembly = asm;
                            }
						}
					}

					foreach (XmlAttribute attribute in c)
					{
						// Every xmlns:prefix declaration except ref, def and idn becomes an
						// assembly mapping, with the manager splitting the value into an assembly
						// part and a namespace part.
						if ((attribute.Prefix == "xmlns") &&
							(attribute.LocalName != "ref") &&
							(attribute.LocalName != "def") &&
							(attribute.LocalName != "idn")
							)
						{ 
							AssemblyMapping assemblyMapping = new AssemblyMapping(
								attribute.LocalName,
								XmlSerializationManager.GetAssemblyFromXmlns(attribute.Value),
								XmlSerializationManager.GetNamespaceFromXmlns(attribute.Value));
							_manager.RegisterAssemblyMapping(assemblyMapping.prefix, assemblyMapping);
						}
					}

					// The table covers the whole grapher subtree, Definitions included, so
					// extended properties can later find their provider element by def:Name.
					BuildDefNameMapping(node, _manager.DefNameMapping);

					_manager.EndsSupportInitalizeSession = false;
					
					XmlNode childNode = node.FirstChild;
					// Only the first direct child of the grapher element with the Definitions name
					// is read.
					while (childNode != null && !DefinitionsElementName.Equals(childNode.Name))
					{
						childNode = childNode.NextSibling;
					}

					if (childNode != null) // there is a definition
					{
						ObjectXmlSerializerBase definitionSerializer = null;
						foreach (XmlNode child in childNode.ChildNodes)
						{
							// Comments and other non-element children are skipped.
							if (child.NodeType == XmlNodeType.Element)
							{
								XmlElement element = (XmlElement)child;
								Type defType = _manager.ResolveType(element);
								if (defType == null)
								{
									throw new ArgumentException("Cannot resolve type: " + defType);
								}
								// Each definition gets its own Full-scope context with no owner or
								// instance, which is popped even if its serializer throws.
								XmlSerializerContext _defContext = new XmlSerializerContext(null, null, XmlSerializationScopes.Full);
								_manager.Context.Push(_defContext);
								object result = null;
								try
								{
									definitionSerializer = (ObjectXmlSerializerBase)_manager.GetSerializer(defType, typeof(ObjectXmlSerializerBase));
									if (definitionSerializer == null)
									{
										throw new ArgumentException("Cannot find a serializer for root.");
									}
									result = definitionSerializer.Deserialize(_manager, null, document, element);
								}
								finally
								{
									_manager.Context.Pop();
								}
								// A definition that deserializes to null is not registered with
								// the manager.
								if (result != null)
								{
									_manager.AddDefinition(result, document, element);
								}
							}
						}
					}
					
					childNode = node.FirstChild;
					// The root object is the first element child of the grapher element that is
					// not Definitions, whether it comes before or after Definitions; any later
					// element children are not read here.
					while (childNode != null && (childNode.NodeType != XmlNodeType.Element || DefinitionsElementName.Equals(childNode.Name)))
					{
						childNode = childNode.NextSibling;
					}
					
					if (childNode == null)
					{
						throw new ArgumentException("The grapher node does not contain any valid XmlElement.");
					}
					XmlElement rootElement = childNode as XmlElement;
					if (rootElement != null)
					{
						XmlSerializerContext context = new XmlSerializerContext(null, null, XmlSerializationScopes.Full);
						_manager.Context.Push(context);
						try
						{
						// Without a caller serializer, the type is resolved from the root element
						// and its serializer looked up; a caller serializer is used as is, with no
						// type check.
						if (serializer == null)
						{
							Type rootType = _manager.ResolveType(rootElement);
							if (rootType == null)
							{
								throw new ArgumentException("Cannot resolve type: " + rootType);
							}						
							serializer = (ObjectXmlSerializerBase)_manager.GetSerializer(rootType, typeof(ObjectXmlSerializerBase));
						}
						
						if (serializer == null)
						{
							throw new ArgumentException("Cannot find a serializer for root.");
						}
						// If the serializer returns null, instance stays null, yet the passes
						// below still run and null is returned.
						instance = serializer.Deserialize(_manager, null, document, rootElement);
						}
						finally
						{
							_manager.Context.Pop();
						}

						// Deserialize additional properties in a second pass...
						foreach (ExtendedPropertyBinding epb in _manager.ExtendedProperties)
						{
							string objName = null;
							string propName = null;
							XmlElement valueNode = null;
							if (epb.propertyNode.NodeType == XmlNodeType.Attribute && epb.extendee is IComponent)
							{
								XmlAttribute dynamicAttr = (XmlAttribute)epb.propertyNode;
								int iIndex = dynamicAttr.Name.IndexOf('.');
								if (iIndex == -1)
								{
									continue;
								}
								objName = dynamicAttr.Name.Substring(0, iIndex);
								propName=dynamicAttr.Name.Substring(iIndex+1);
								// For an attribute, the value is deserialized from the element
								// that owns the attribute.
								valueNode = dynamicAttr.OwnerElement;
							}
							else if (epb.propertyNode.NodeType == XmlNodeType.Element && epb.extendee is IComponent)
							{
								XmlElement dynamicAttrNode = epb.propertyNode as XmlElement;
								string strtmp = dynamicAttrNode.LocalName;
								int iIndex = strtmp.IndexOf('.');
								if (iIndex == -1)
								{
									continue;
								}
								objName = strtmp.Substring(0, iIndex);
								propName = strtmp.Substring(iIndex + 1);
								// For an element, the value is the first child element returned by
								// XmlUtilities.GetFirstChildElement.
								valueNode = XmlUtilities.GetFirstChildElement(dynamicAttrNode);
							}
							if(!string.IsNullOrEmpty( objName) && !string.IsNullOrEmpty(propName) && valueNode != null)
							{		
								// A name with no def:Name match is skipped without error; a match
								// whose instance is missing or is not an IExtenderProvider throws.
								XmlElement objNode = (XmlElement)_manager.DefNameMapping[objName];
								if (objNode != null)
								{
									IExtenderProvider objInstance = _manager.GetInstance(objNode) as IExtenderProvider;
									if (objInstance == null)
									{
										throw new InvalidOperationException("Unresolved reference: " + objName);
									}
									IComponent component = (IComponent)(epb.extendee);
									PropertyDescriptorCollection props = TypeDescriptor.GetProperties(component);
									PropertyDescriptor findPropDesc = null;
									// The first property on the component with the wanted name
									// whose ComponentType is assignable from the provider's type
									// is chosen.
									foreach (PropertyDescriptor pd in props)
									{
										if (pd.Name.Equals(propName) && pd.ComponentType.IsAssignableFrom(objInstance.GetType()))
										{
											findPropDesc = pd;
											break;
										}
									}

									if (findPropDesc != null) // Only deserialize properties if a corresponding propertydescriptor is found
									{
										// The descriptor is wrapped with the provider's name and
										// pushed as the context for the component, so the value's
										// serializer runs under that extended property.
										ExtendedPropertyDescriptor desc = new ExtendedPropertyDescriptor(findPropDesc, objName);
										context = new XmlSerializerContext(desc, component, XmlSerializationScopes.Full);
										object result = null;
										_manager.Context.Push(context);
										try
										{

											// The serializer is chosen from the property's
											// declared type.
											serializer = (ObjectXmlSerializerBase)_manager.GetSerializer(
												findPropDesc.PropertyType,
												typeof(ObjectXmlSerializerBase)
												);

											if (serializer == null)
											{
												throw new ArgumentException(
													"Cannot find a serializer for type: " + instance.GetType()
													);
											}
											result = serializer.Deserialize(
												_manager,
												null,
												document,
												valueNode
												);
										}
										finally
										{
											_manager.Context.Pop();
										}
										// A null result leaves the property unchanged.
										if (result != null)
										{
											findPropDesc.SetValue(component, result);
										}
									}
									else
									{
										// A missing descriptor is only traced as a warning, so an
										// unknown extended property does not fail the load.
										Trace.TraceWarning("Cannot find PropertyDescriptor for extended property: " + objName + "." + propName);
									}
								}
							}
						}

						// Finally call EndInit on all objects that implement ISupportInitialize.
						LinkedList<object> instances = _manager.SerializedInstances;
						if (instances.Count > 0)
						{
							// EndInit runs from the last serialized instance back to the first, so
							// instances later in SerializedInstances finish initializing before
							// earlier ones.
							for (LinkedListNode<object> ins = instances.Last; ins != null; ins = ins.Previous)
							{
								object instance2 = ins.Value;
								ISupportInitialize si = instance2 as ISupportInitialize;
								if (si != null)
								{
									si.EndInit();
								}
							}
						}
                    }
				}
				finally
				{
					// Removed even when deserialization throws, so the handler never outlives this
					// call.
					AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(CurrentDomain_AssemblyResolve);
				}
                
				return instance;
			}
			finally
			{
				if (session != null)
				{
					session.Dispose();
				}
			}			
		}

		/// <summary>
		/// <para>
		/// Loads the assembly given by its name and make a final override when a new version number of the framework
		/// is used..
		/// </para>
		/// </summary>
		/// <param name="assemblyName">Name or AssemblyQualifiedName<see cref="Assembly.GetName "/> for explanation.</param>
		/// <returns>that assembly</returns>
		internal static Assembly LoadMappingAssembly(string assemblyName)
		{
			// A malformed name makes the AssemblyName constructor throw. When the simple name
			// starts with the tested prefix, compared after ToUpper, the version it carries is
			// replaced with this assembly's version, so a file that names any other version loads
			// against the running one.
			AssemblyName requiredAssemblyName = new AssemblyName(assemblyName);
			Version diagrammerVersion = typeof(DiagramXmlSerializer).Assembly.GetName().Version;
			if (requiredAssemblyName.Name.ToUpper().StartsWith("ILOG.DIAGRAMMER"))
			{
				requiredAssemblyName.Version = diagrammerVersion;
			}

			// Assembly.Load throws when the assembly cannot be found; Deserialize reports that
			// exception to the manager and rethrows it.
			Assembly result = Assembly.Load(requiredAssemblyName);

			return result;
		}

		/// <summary>
		/// <para>
		/// This event handler is added in the beginning of the deserialization and removed after deserialization.
		/// This event handler will resolve all ILOG.Diagrammer assemblies to the same version as currently running.
		/// This means that graphs from previous versions of ILOG.Diagrammer can be possible to open in a new version.
		/// </para>
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="args">AssemblyResolve eventargs containing the full name of the requested assembly</param>
		/// <returns>an assembly or null based on the full name of the requested assembly</returns>
		private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			if (_resolvingAssembly) // Avoid endless loop in case something goes wrong with the Load(assemblyname) call below.
			{
				return null;
			}

			// Set before Assembly.Load, so a resolve request raised while that load runs returns
			// null instead of re-entering.
			_resolvingAssembly = true;

			try
			{
				string fullName = args.Name;
				AssemblyName assemblyName = new AssemblyName(fullName);
				if (assemblyName.Name.ToUpper().StartsWith("ILOG.DIAGRAMMER"))
				{
					AssemblyName currentAssemblyInfo = GetType().Assembly.GetName();
					// Only the version is replaced; the other parts of the requested name are kept
					// as parsed.
					assemblyName.Version = currentAssemblyInfo.Version;
					return Assembly.Load(assemblyName);
				}
			}
			finally
			{
				// Cleared in finally, so a failed load does not block later resolve requests.
				_resolvingAssembly = false;
			}

			// Names without the prefix get null, which leaves resolution to other handlers or lets
			// the load fail.
			return null;
		}

		//===================================================================
		//	Property:	UseCompression
		/// <summary>
		/// Gets or sets a boolean value indicating whether to compress the
		/// serialized output. 
		/// </summary>
		//===================================================================
		public bool UseCompression
		{
			get
			{
				return _compress;
			}
			set
			{
				_compress = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating how the output should be formatted.
		/// </summary>
		[DefaultValue(Formatting.Indented)]
		public Formatting Formatting
		{
			get
			{
				return _formatting;
			}
			set
			{
				_formatting = value;
			}
		}
	}
}
