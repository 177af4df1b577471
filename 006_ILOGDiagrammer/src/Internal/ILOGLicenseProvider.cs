/*
 * Validates license keys for the product described by GetProductInfo. At design time it reads keys
 * from the user license database, or else the machine one, and joins and encrypts them into one
 * string. Whatever string CustomLicenseProvider settles on comes back through CreateLicense, which
 * decrypts it, splits it into Key objects two lines at a time, orders them by preference for the
 * mode, and accepts the first that passes ValidateILMKey. The two concrete subclasses supply the
 * Diagrammer product info, and the web one makes runtime keys require a webApplication option.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Permissions;
using Microsoft.Win32;

namespace ILOG.Diagrammer.Internal
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal abstract class ILOGLicenseProvider : CustomLicenseProvider
	{
		/// <summary>
		/// Gets a value to determine if it is a Web Application.
		/// </summary>
		public virtual bool IsAWebApplication
		{
			get { return false; }
		}
		
		public abstract ProductInfo GetProductInfo(Type type);
	
		/// <summary>
		/// Lower values are tried first; 1000 only pushes a key to the end, it is still validated.
		/// Runtime order: RTNODE 0, RUNTIME 1, EVAL 2, NODE 3, SITE 1000; design time: SITE 0, NODE
		/// 1, EVAL 2, RTNODE and RUNTIME 1000; unknown types 1000.
		/// </summary>
		private int GetKeySortValue(Key key, bool runtime)
		{
			switch(key.Type.ToUpper())
			{
				case "RTNODE": return runtime ? 0 : 1000;
				case "RUNTIME": return runtime ? 1 : 1000;
				case "EVAL": return runtime ? 2 : 2;
				case "NODE": return runtime ? 3 : 1;
				case "SITE": return runtime ? 1000 : 0;
			}
			return 1000;
		}
	
		private void SortKeys(Key[] keys, bool runtime)
		{
			System.Comparison<Key> sorter = new System.Comparison<Key>(
				delegate(Key x, Key y)
				{
					int xSort = GetKeySortValue(x, runtime);
					int ySort = GetKeySortValue(y, runtime);
					return xSort.CompareTo(ySort);
				}
			);
			// Sorts the caller's array in place; Array.Sort is not stable, so keys with equal
			// values may be tried in any order.
			Array.Sort(keys, sorter);
		}
	
		public Key ValidateILMKeys(Type type, Key[] keys, bool runtime)
		{
			StringBuilder diags = new StringBuilder();
	
			// Sort so as to try keys in order site > node > eval > runtime
			SortKeys(keys, runtime);

			// at least one of the Keys we got back must be valid
			Key goodKey = null;
	
			// Stops at the first key that validates; each rejected key's message is collected,
			// newline-separated, for the exception thrown when none passes, including for an empty
			// array.
			foreach(Key key in keys)
			{
				try
				{
					ValidateILMKey(type, key, runtime);
					goodKey = key;
				}
				catch(Exception ex)
				{
					if(diags.Length != 0)
						diags.Append("\n");
					diags.Append(ex.Message);
					continue;
				}
				break;
			}
			
			if(goodKey == null)
			{ // bummer, we never found a valid key
				throw new LicenseException(type, null, "No valid key found : \n" + diags.ToString());
			}
			return goodKey;
		}
		
		public void ValidateILMKey(Type type, Key key, bool runtime)
		{
			if(DebugLicense)
				Trace.WriteLine("Entering ILOGLicenseProvider.ValidateILMKey", "Licensing");
			try
			{
				// Checks run in order and the first failure throws a LicenseException whose
				// message starts with the product title.
				ProductInfo info = GetProductInfo(type);
	
				// check the product's name
				if(!key.Product.Equals(info.Name))
				{
					throw new LicenseException(type, null,
						info.Title + " : Key not valid for this product.");
				}
	
				// check the product's version
				if(key.ProductVersion < info.Version)
				{
					throw new LicenseException(type, null,
						info.Title + " : Key not valid for this version.");
				}
	
				if (key.IsEvaluation)
				{
					int d;
					// Evaluation keys carrying a duration option are rejected outright; the rest
					// are checked only for expiry, never for host ID.
					if (key.HasOption("duration", out d))
	                { // it is evaluation (time based, not supported)
						throw new LicenseException(type, null,
							info.Title + " : Not a valid key.");
					}

					if (key.Expired)
					{
						throw new LicenseException(type, null,
							info.Title + " : Key has expired.");
					}
				}
				else
				{
					if (!runtime)
					{
						// design time
						
						if (key.Expired)
						{
							throw new LicenseException(type, null,
								info.Title + " : Key has expired.");
						}
	
						// For non-runtime licenses, check the host ID
						if (!key.ValidHostID)
						{
							throw new LicenseException(type, null,
								info.Title + " : Hostname is not valid.");
						}
					}
					else
					{
						// runtime
	
						if (key.IsRuntime || key.IsRuntimeNode) // sitre runtime or node runtime
						{
							// For runtime licenses, check for valid Web app
							int ret;
							// Runtime and runtime-node keys skip the expiry check; the node
							// variant must also match the host ID.
							if (IsAWebApplication && !key.HasOption("webApplication", out ret))
							{
								throw new LicenseException(type, null,
									info.Title + " : Key not valid for web applications.");
							}
							if (key.IsRuntimeNode)
							{
								if (!key.ValidHostID)
								{
									throw new LicenseException(type, null,
										info.Title + " : Hostname is not valid.");
								}
							}
						} // else site ; we don't need to check the hostname nor expiry
						else
						{
							// design time turned into runtime license because of valid cookie
							int deploymentEnabled;
							// Any other key reaching runtime rules, such as a design-time key
							// found in a calling assembly, skips the expiry and host checks only
							// when it has a deploymentEnabled option.
							if(!key.HasOption("deploymentEnabled", out deploymentEnabled))
							{
								if (key.Expired)
								{
									throw new LicenseException(type, null,
										info.Title + " : Key has expired.");
								}
								if (!key.ValidHostID)
								{
									throw new LicenseException(type, null,
										info.Title + " : Hostname is not valid.");
								}
							}
						}
					}
				}
			}
			finally
			{
				if(DebugLicense)
					Trace.WriteLine("Leaving ILOGLicenseProvider.ValidateILMKey", "Licensing");
			}
		}

		[RegistryPermission(SecurityAction.Assert, Unrestricted = true)]
		override protected string GetDesignTimeLicenseKey(LicenseContext context, Type type)
		{
			if(DebugLicense)
				Trace.WriteLine("Entering ILOGLicenseProvider.GetDesignTimeLicenseKey", "Licensing");
			try
			{
				ProductInfo info = GetProductInfo(type);

				if(DebugLicense)
				{
					Trace.WriteLine("Product : " + info.Name, "Licensing");
					Trace.WriteLine("Version : " + info.Version.ToString(), "Licensing");
				}
				if(DebugLicense)
					Trace.WriteLine("Searching into user registry.");

				// First, search keys in USER registry
				LicenseDatabase database = new LicenseDatabase(false);
		        
				string keys = null;
				Key[] rKeys = database.GetLicenses(info.Name, info.Version);

				if(DebugLicense)
					Trace.WriteLineIf(rKeys.Length != 0, "License found into user registry.", "Licensing");

				// The machine registry is read only when the user registry has no key for this
				// name and version, so keys from the two are never merged.
				if (rKeys.Length == 0)
				{ // We didn't find any appropriate license in USER registry
					if(DebugLicense)
						Trace.WriteLine("Searching into machine registry.");
					// Then, search keys in MACHINE registry
					LicenseDatabase mDatabase = new LicenseDatabase(true);
					rKeys = mDatabase.GetLicenses(info.Name, info.Version);
					
					if(DebugLicense)
					Trace.WriteLineIf(rKeys.Length != 0, "License found into machine registry.", "Licensing");

					if (rKeys.Length != 0)
					{ // We found some licenses in MACHINE registry !
						keys = KeysToString(rKeys, mDatabase);
					}
				}
				else
				{ // We found some licenses in USER registry !
					keys = KeysToString(rKeys, database);
				}
	
				if(DebugLicense)
					Trace.WriteLineIf(keys == null, "No license found in registry.", "Licensing");
				// Null when neither registry had keys; otherwise the encrypted string that
				// ValidateLicenseKey later decrypts.
				return keys == null ? null : CryptUtil.EncryptKey(keys);
			}
			finally
			{
				if(DebugLicense)
					Trace.WriteLine("Leaving ILOGLicenseProvider.GetDesignTimeLicenseKey", "Licensing");
			}
		}

	    // Only useful for GetDesignTimeLicenseKey
		public static string KeysToString(Key[] keys, LicenseDatabase database)
		{
			// Each Key is turned into its stored text by the database it came from; StringToKeys
			// expects every key to span exactly two lines.
			string[] skeys = database.GetLicenseKeys(keys);
			StringBuilder result = new StringBuilder();
			foreach (string key in skeys)
			{
				if (result.Length != 0)
					result.Append("\n");
				result.Append(key);
			}
			return result.ToString();
		}

		public static Key[] StringToKeys(string str)
		{
			List<Key> list = new List<Key>();
			string[] lines = str.Split('\n');

			for (int i = 0; i < lines.Length; i += 2)
			{
				Key key = new Key(lines[i] + "\n" + lines[i + 1]);				
				list.Add(key);
			}
			return list.ToArray();
		}
		
		protected Key ValidateLicenseKey(Type type, string licenseKey, bool runtime)
		{
			string keys = null;
			try
			{
				// A decryption failure is swallowed so it yields the same message as an empty
				// result.
				keys = CryptUtil.DecryptKey(licenseKey);
			}
			catch (Exception)
			{}
	
			if (string.IsNullOrEmpty(keys))
			{
				throw new LicenseException(type, null,
										   GetProductInfo(type).Title + " : Not a valid key.");
			}
	
			Key[] ilmKeys;
			try
			{
				ilmKeys = StringToKeys(keys);
			}
			catch (Exception)
			{
				throw new LicenseException(type, null,
										   GetProductInfo(type).Title + " : Not a valid key.");
			}
	
			return ValidateILMKeys(type, ilmKeys, runtime);
		}

		override protected License CreateLicense(Type type, string licenseKey, bool runtime)
		{
			Key key = ValidateLicenseKey(type, licenseKey, runtime);
			// The license keeps the provider, the encrypted key string and the Key that passed
			// validation.
			return new ILOGLicense(this, licenseKey, key);
		}

		public struct ProductInfo
		{
			public string Title;
			public string Name;
			public float Version;

			public ProductInfo(string title, string name, float version)
			{
				Title = title;
				Name = name;
				Version = version;
			}
		}
	}
	

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class ILOGDiagrammerLicenseProvider : ILOGLicenseProvider
	{
		public override ProductInfo GetProductInfo(Type type)
		{
			// Parsed with the invariant culture so "5.0" reads the same under every locale; a
			// non-numeric string throws FormatException.
			float version = float.Parse(DiagrammerProductInfo.ProductVersion, CultureInfo.InvariantCulture);
			return new ProductInfo(DiagrammerProductInfo.ProductTitle, DiagrammerProductInfo.ProductName, version);
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class ILOGDiagrammerWebLicenseProvider : ILOGDiagrammerLicenseProvider
	{
		public override bool IsAWebApplication
		{
			// Makes runtime validation of RUNTIME and RTNODE keys require the webApplication
			// option.
			get { return true; }
		}
	}
}
