using System;
using System.Text;
using System.Globalization;

namespace ILOG.Diagrammer.Internal
{
	/// <summary>
	/// utility for encrypting and decrypting license keys
	/// </summary>
	sealed internal class CryptUtil
	{

		/// <summary>
		/// encrypt the message given by inverting each byte of its unicode form
		/// and writing the bytes in hex notation separated by spaces
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>		
		static internal string EncryptKey(string message)
		{
			// get the byte array that represents this message
			byte[] key = System.Text.Encoding.Unicode.GetBytes(message);
			// convert the array of bytes into hex notation separated by spaces
			StringBuilder sb = new StringBuilder();
			foreach (byte b in key)
			{
				// Each byte is replaced by its complement, for example 0x41 becomes 0xbe;
				// DecryptKey undoes this the same way.
				byte ub = (byte) (255 - b);
				// Hex is written without padding, so bytes below 0x10 give a single digit; this is
				// why DecryptKey splits on spaces and does not rely on fixed widths.
				sb.Append(ub.ToString("x"));
				sb.Append(" ");				
			}
			// Trim drops the trailing separator added after the last byte.
			return sb.ToString().Trim();

		}
		/// <summary>
		/// decrypt the given key, reversing the scheme used by EncryptKey.
		/// The key is assumed to be encoded in unicode format.
		/// </summary>
		/// <param name="key">encrypted key - should have been encrypted with encryptkey</param>
		/// <returns>decrypted plaintext</returns>		
		static internal string DecryptKey(string key)
		{
			// get the array of bytes that is encrypted in the string
			string[] hexList = key.Split(new Char[]{' '});
			// An empty key gives one empty token, and parsing that token throws a FormatException.
			int i=0;						
			byte[] unb = new byte[hexList.Length];
			foreach (string h in hexList)
			{				
				
				string s = h;
				// Every token must be valid hex that fits in a byte; otherwise a FormatException
				// or OverflowException is thrown.
				byte b = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
				unb[i++] = (byte) (255-b);
			}
			// Decoded as UTF-16 to match the Unicode encoding used in EncryptKey.
			return System.Text.Encoding.Unicode.GetString(unb);

		}

	}
}
