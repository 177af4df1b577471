/*
 * Resolves a component's license by finding a license key string and handing it to the subclass
 * hooks that validate it and build the License. GetLicense, at runtime, first asks the
 * LicenseContext for a saved key, then walks the call stack and reads an embedded "<assembly file
 * name>.licenses" resource from each distinct calling assembly. If both fail, it asks the subclass
 * for a design-time key; at design time it falls back to the calling-assembly search too, and it
 * saves any key found into the context. Embedded resources are deserialized through a
 * type-restricting binder and cached per assembly in a shared static table, while a registry Debug
 * value, read once, turns on tracing everywhere.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Permissions;

namespace ILOG.Diagrammer.Internal
{
	/// <summary>
	/// A license provider based on ILOG standard licensing mechanism.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class CustomLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Tri-state cache: -1 means the registry has not been read yet; afterwards it holds the
		/// Debug value or 0.
		/// </summary>
		static int _DebugLicense = -1;
		/// <summary>
		/// Maps an Assembly to the key table read from its license resource. Only successful reads
		/// are stored, so an assembly without a usable resource is searched again on every call;
		/// static, so shared by all providers.
		/// </summary>
		static Hashtable _keys = new Hashtable();

		static internal bool DebugLicense
		{
			get
			{
				// The registry is read only on first access; later reads return the cached value.
				if(_DebugLicense == -1)
					try
					{
						string regkey = @"SOFTWARE\ILOG\Licenses";
						// The local machine value wins; the current user value is read only when
						// the machine has none.
						object value = RegistryUtil.GetRegistryValue(Microsoft.Win32.Registry.LocalMachine, regkey, "Debug");
						if(value == null)
							value = RegistryUtil.GetRegistryValue(Microsoft.Win32.Registry.CurrentUser, regkey, "Debug");
						// Any non-null value is converted to int, e.g. 1 enables tracing and 0 or
						// a negative number disables it.
						_DebugLicense = value != null
							? Convert.ToInt32(value)
							: 0;
					}
					catch(Exception)
					{
						// A failed read or conversion disables tracing instead of propagating, and
						// is cached so it is not retried.
						_DebugLicense = 0;
					}
				return _DebugLicense > 0;
			}
		}

		/// <summary>
		/// Restricts deserialization of license resources to the types a license file holds.
		/// </summary>
		private sealed class LicenseResourceBinder : SerializationBinder
		{
			/// <summary>
			/// Full type names, matched exactly; BindToType also requires them to come from
			/// mscorlib.
			/// </summary>
			static readonly string[] _allowedTypes = new string[]
			{
				"System.Object[]",
				"System.String",
				"System.Collections.Hashtable",
				"System.Collections.Comparer",
				"System.Collections.CaseInsensitiveComparer",
				"System.Collections.CaseInsensitiveHashCodeProvider",
				"System.Globalization.CompareInfo",
				"System.Globalization.CultureInfo",
				"System.OrdinalComparer",
				"System.CultureAwareComparer"
			};

			public override Type BindToType(string assemblyName, string typeName)
			{
				// Both the assembly simple name and the type name must match; anything else aborts
				// the whole deserialization with a SerializationException that propagates out of
				// Deserialize.
				if(new AssemblyName(assemblyName).Name == "mscorlib"
					&& Array.IndexOf(_allowedTypes, typeName) >= 0)
					return typeof(object).Assembly.GetType(typeName, true);
				throw new SerializationException("Unexpected type in license resource: " + typeName);
			}
		}

		/// <summary>
		/// Expects an object array whose first element equals cryptoKey and whose second is the key
		/// table; any other root object or a mismatched first element gives null.
		/// </summary>
		private static Hashtable Deserialize(Stream o, string cryptoKey) 
		{
			new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).PermitOnly();

			new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).Assert();
			object obj;
			try
			{
				IFormatter fmt = new BinaryFormatter();
				fmt.Binder = new LicenseResourceBinder();
				obj = fmt.Deserialize(o);
			}
			finally
			{
				// Reverted in finally so the permission changes end with this call even when
				// deserialization throws.
				CodeAccessPermission.RevertAssert();
				CodeAccessPermission.RevertPermitOnly();
			}
			if(obj is object[]) 
			{
				object[] stuff = (object[]) obj;
				// The comparison is case-sensitive; the caller passes the upper-cased file name,
				// so the resource must hold it in that form.
				if(!(stuff[0] is string)
					|| !(((string)stuff[0]).Equals(cryptoKey)))
					return null;
				
				return (Hashtable) stuff[1];
			}

			return null;
		}

		/// <summary>
		/// Turns a code-base URI into a local path, appending the fragment because Uri.LocalPath
		/// drops it, e.g. a path containing '#' would otherwise be cut short.
		/// </summary>
		private static string GetLocalPath(string fileName)
		{
			Uri uri = new Uri(Uri.EscapeUriString(fileName));

			string localPath = uri.LocalPath;

			return localPath + uri.Fragment; // So that DAVs work.
		}

		[ReflectionPermission(SecurityAction.Assert, Unrestricted = true)]
		static private string InternalGetSavedLicenseKey(Type type, Assembly assembly)
		{
			if(DebugLicense)
			{
				Trace.WriteLine("Entering CustomLicenseProvider.InternalGetSavedLicenseKey", "Licensing");
				Trace.WriteLine("Assembly : " + assembly.CodeBase, "Licensing");
			}
			try
			{
				// A cache hit skips the resource lookup and deserialization.
				Hashtable keys = _keys[assembly] as Hashtable;
				if(keys == null)
				{
					string assemblyName = GetLocalPath(assembly.EscapedCodeBase);
					// Keeps only the file name, e.g. ".../bin/App.exe" gives "App.exe", so the
					// resource sought is "App.exe.licenses".
					assemblyName = new System.IO.FileInfo(assemblyName).Name;
					string resourceKey = assemblyName + ".licenses";
					Stream stream = assembly.GetManifestResourceStream(resourceKey);

					if(stream == null)
					{
						// Try to locate the resource manually
						CompareInfo comparer = CultureInfo.InvariantCulture.CompareInfo;
						// Fallback for case differences: the first manifest resource equal to
						// resourceKey ignoring case is used.
						foreach(string name in assembly.GetManifestResourceNames())
						{
							if(comparer.Compare(name, resourceKey, CompareOptions.IgnoreCase) == 0)
							{
								resourceKey = name;
								break;
							}
						}
						if(resourceKey != null)
							stream = assembly.GetManifestResourceStream(resourceKey);
					}
					if(DebugLicense)
						Trace.WriteLineIf(stream == null, "No license resource in this assembly.", "Licensing");

					// no licenses.license resource at all
					if(stream != null)
					{
						// The expected crypto key is the file name upper-cased with the invariant
						// culture, e.g. "APP.EXE".
						keys = Deserialize(stream, assemblyName.ToUpper(CultureInfo.InvariantCulture));
		                
						if(keys != null)
							_keys[assembly] = keys;
					}
				}
				
				// The table is indexed by assembly-qualified name, so a key saved under another
				// version of the type does not match.
				return keys != null ? keys[type.AssemblyQualifiedName] as string : null;
			}
			finally
			{
				if(DebugLicense)
					Trace.WriteLine("Leaving CustomLicenseProvider.InternalGetSavedLicenseKey", "Licensing");
			}
		}

		[ReflectionPermission(SecurityAction.Assert, Unrestricted = true)]
		private string GetSavedLicenseKeyInCallingAssemblies(LicenseContext context, Type type)
		{
			// Tracks assemblies already searched so each one's resource is checked at most once
			// per call.
			Hashtable seenAssemblies = new Hashtable();
			StackTrace st = new StackTrace();
			// Frames run from this method outward to the outermost caller, so the provider's own
			// assembly is searched first and the first key found wins.
			for(int i = 0; i < st.FrameCount; i++)
			{
				StackFrame frame = st.GetFrame(i);
				if((frame != null) && (frame.GetMethod() != null) && (frame.GetMethod().DeclaringType != null))
				{
					Assembly assembly = frame.GetMethod().DeclaringType.Assembly;
					// Dynamic (emitted) assemblies are skipped before their code base and
					// resources are read.
					if(assembly is System.Reflection.Emit.AssemblyBuilder)
						continue;

					if(!seenAssemblies.Contains(assembly))
					{
						seenAssemblies.Add(assembly, true);
						string key = InternalGetSavedLicenseKey(type, assembly);
						if(key != null)
							return key;
					}
				}
			}
			return null;
		}

		[FileIOPermission(SecurityAction.Assert, Unrestricted = true)]
		override public License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if(DebugLicense)
				Trace.WriteLine("Entering CustomLicenseProvider.GetLicense", "Licensing");

			try
			{
				// Decides both the search order below and the flag passed to CreateLicense.
				bool runtime = (context.UsageMode == LicenseUsageMode.Runtime);
				if(DebugLicense)
				{
					Trace.WriteLine("Type : " + type.Name, "Licensing");
					Trace.WriteLine((runtime ? "Runtime" : "Design") + " mode", "Licensing");
				}

				//check for saved license key
				string key = null;

				if(runtime)
				{
					if(DebugLicense)
						Trace.WriteLine("Searching runtime license in executing assembly.", "Licensing");
					// Only runtime consults the key saved in the context first; design time goes
					// straight to GetDesignTimeLicenseKey.
					key = context.GetSavedLicenseKey(type, null);
					// If no key was saved by the principal assemblies,
					// loop over the list of calling assemblies;
					// searching for a matching license string.
					if(key == null)
					{
						if(DebugLicense)
						{
							Trace.WriteLine("License not found in executing assembly.", "Licensing");
							Trace.WriteLine("Searching runtime license in calling assemblies.", "Licensing");
						}
						key = GetSavedLicenseKeyInCallingAssemblies(context, type);
					}
					else if(DebugLicense)
						Trace.WriteLine("License found in executing assembly.", "Licensing");
				}

				if(key == null)
				{
					if(DebugLicense)
					{
						Trace.WriteLineIf(runtime, "Runtime license not found.", "Licensing");
						Trace.WriteLine("Searching design-time license.", "Licensing");
					}
					try
					{
						// We didnt find the saved license, check if we can generate one
						key = GetDesignTimeLicenseKey(context, type);
					}
					catch(Exception ex)
					{
						if(DebugLicense)
						{
							Trace.WriteLine("Exception occurred when looking for design-time license.", "Licensing");
							Trace.WriteLine(ex.Message, "Licensing");
						}
						// An exception from the design-time lookup becomes a corrupted-key
						// LicenseException when exceptions are allowed; otherwise the request
						// quietly yields null.
						if(allowExceptions)
							throw new LicenseException(type, instance, "A corrupted license key was located.", ex);
						else
							return null;
					}
					if(DebugLicense)
						Trace.WriteLineIf(key == null, "Design-time license not found.", "Licensing");
					// At design time a key embedded in a calling assembly is accepted, and runtime
					// is set so CreateLicense validates it with runtime rules.
					if(!runtime && (key == null))
					{
						if(DebugLicense)
							Trace.WriteLine("Searching design-time license in calling assemblies.", "Licensing");
						key = GetSavedLicenseKeyInCallingAssemblies(context, type);
						if(key != null)
							runtime = true;
					}
					// Saving the key lets a later runtime request in the same context find it
					// through GetSavedLicenseKey.
					if(key != null)
						context.SetSavedLicenseKey(type, key);
				}
				if(key == null)
				{
					if(DebugLicense)
						Trace.WriteLine("No license was found.", "Licensing");
					// if no key was able to be generated and we have been instructed to
					// throw, then give details of our failure to generate. Other wise
					// simply silently fail.
					if(allowExceptions)
						throw new LicenseException(type, instance, "No appropriate license key was located.");
					else
						return null;
				}
				if(DebugLicense)
					Trace.WriteLine("License found.", "Licensing");

				try
				{
					// Validation failures inside CreateLicense land in the catch below, so
					// allowExceptions decides between throwing and returning null.
					return CreateLicense(type, key, runtime);
				}
				catch(Exception ex)
				{
					if(DebugLicense)
					{
						Trace.WriteLine("Exception occurred when create the license.", "Licensing");
						Trace.WriteLine(ex.Message, "Licensing");
					}
					if(!allowExceptions)
						return null;
					throw new LicenseException(type, instance, "Cannot create the license.", ex);
				}
			}
			finally
			{
				// Flushing in finally writes the trace on every exit path, including thrown
				// exceptions.
				if(DebugLicense)
				{
					Trace.WriteLine("Leaving CustomLicenseProvider.GetLicense", "Licensing");
					Trace.Flush();
				}
			}
		}

		/// <summary>
		/// Returns a designtime license key.
		/// </summary>
		/// <param name="context">The LicenseContext.</param>
		/// <param name="type">A Type that represents the component requesting the license.</param>
		protected abstract string GetDesignTimeLicenseKey(LicenseContext context, Type type);

		/// <summary>
		/// Returns a License for licensed Type
		/// </summary>
		/// <param name="type">A Type that represents the licensed component.</param>
		/// <param name="licenseKey">The key used for the license.</param>
		/// <param name="runtime">True if regular (runtime) license; False if limited (design time) license.</param>
		protected abstract License CreateLicense(Type type, string licenseKey, bool runtime);
	}
}
