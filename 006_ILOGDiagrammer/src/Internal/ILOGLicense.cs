using System.ComponentModel;

using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Internal
{
	// We gave our class the modifier internal, since we don't want the outside world to be able
	// to instantiate it. This class roles up all of the license info (Key, etc.) 
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class ILOGLicense : License 	// Abstract base class for licenses.
	{
		private ILOGLicenseProvider _owner; 
		private string _cryptedKey;
		
		private Key _key;
		
		// The internal modifier ensures that the class can not be instantiated
		// by code outside of the assembly.
		internal ILOGLicense( ILOGLicenseProvider owner, string licenseKey, Key key )
		{
			_owner = owner;
			_cryptedKey = licenseKey;
			_key = key;
			// The key text is only test-decrypted here and the result is discarded. Any exception
			// leaves Key null instead of failing construction.
			try
			{
			CryptUtil.DecryptKey( licenseKey );
			}
			catch( System.Exception )
			{
				_key = null;
			}

		}

		public Key Key 
		{
			get { return _key; }
		}

		/// <summary>
		/// IsEval and ExpirationDate read through Key, so they need a key that survived decryption.
		/// </summary>
		public bool IsEval
		{
			get { return _key.IsEvaluation; }
		}

		public System.DateTime ExpirationDate
		{
			get { return _key.ExpirationDate; }
		}

		/// <summary>
		/// Returns the encrypted text exactly as passed in, not the decrypted key.
		/// </summary>
		public override string LicenseKey 
		{
			get { return _cryptedKey; }
		}
	
		#region IDisposable Members

		//Because License implements IDisposable, we must provide a Dispose method for
		//our implementation.  This method should release any references held by our license.
		public override void Dispose()
		{
		}

		#endregion
	}
}
