/*
 * Encrypts and decrypts strings and files with Rijndael, using a 32-byte key derived from a
 * passphrase through PasswordDeriveBytes with no salt. Each encryption generates a fresh IV and
 * returns the IV followed by the ciphertext, and decryption splits that layout back apart. String
 * results travel as hex text written and parsed by HexEncoding, and the overloads without a key
 * use the constant PK_DES. Exceptions thrown inside the crypto steps are caught, so byte results
 * come back null and decrypted strings come back empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.IO;


namespace integradbaccess.util
{
    /// <summary>
    /// Motor de encriptación/desencriptación de Rijndael
    /// </summary>
    public class RijndaelMethod
    {
        public const string PK_DES = "YOUR_ENCRYPTION_KEY";
        /// <summary>
        /// Encrypts the UTF-8 bytes of the text with a new IV. With the default 16-byte block, a
        /// 5-byte string pads to one block, giving 16 IV bytes plus 16 ciphertext bytes, 32 in all.
        /// </summary>
        private static byte[] Encrypt(string strEncriptar, byte[] bytPK)
        {
            Rijndael cifrado = Rijndael.Create();

            byte[] datos = null;
            byte[] returnBytes = null;

            try
            {
                cifrado.Key = bytPK;
                cifrado.GenerateIV();

                byte[] bytesOriginales = System.Text.Encoding.UTF8.GetBytes(strEncriptar);

                datos = cifrado.CreateEncryptor().TransformFinalBlock(bytesOriginales, 0, bytesOriginales.Length);

                // The IV goes first so that Decrypt can read it back from the first IV.Length
                // bytes.
                returnBytes = new byte[cifrado.IV.Length + datos.Length];

                cifrado.IV.CopyTo(returnBytes, 0);
                datos.CopyTo(returnBytes, cifrado.IV.Length);
            }
            catch
            {
                //do nothing
            }
            finally
            {
                cifrado.Clear();
            }



            return returnBytes;

        }

        public static byte[] EncryptFile(string path, string strPK)
        {
            Rijndael cifrado = Rijndael.Create();

            byte[] readBytes = null;
            byte[] datos = null;
            byte[] returnBytes = null;

            // The file is read outside the try, so a missing or unreadable file throws to the
            // caller instead of producing null.
            readBytes = File.ReadAllBytes(path);

            // You can now easily generate a key of a certain length (based on the passphrase 
            // and salt) using the GetBytes() method. For example, to generate a 32 byte key you could use: 
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(strPK, null);
            // Requesting 32 bytes gives a 256-bit key. With a null salt, the same passphrase
            // always derives the same key, which the decrypt methods depend on.
            byte[] bytPK = pdb.GetBytes(32);            

            try
            {
                cifrado.Key = bytPK;
                cifrado.GenerateIV();

                datos = cifrado.CreateEncryptor().TransformFinalBlock(readBytes, 0, readBytes.Length);

                returnBytes = new byte[cifrado.IV.Length + datos.Length];

                cifrado.IV.CopyTo(returnBytes, 0);
                datos.CopyTo(returnBytes, cifrado.IV.Length);
            }
            catch
            {
                //do nothing
            }
            finally
            {
                cifrado.Clear();
            }



            return returnBytes;

        }

        /// <summary>
        /// Reverses the private Encrypt: the first IV.Length bytes become the IV and the remaining
        /// bytes are the ciphertext. Input no longer than the IV, or any exception during
        /// decryption, leaves the result as an empty string.
        /// </summary>
        private static string Decrypt(byte[] bytDesEncriptar, byte[] bytPK)
        {
            Rijndael cifrado = Rijndael.Create();

            string returnValue = string.Empty;

            if (bytDesEncriptar.Length - cifrado.IV.Length > 0)
            {
                byte[] cifradoIV = new byte[cifrado.IV.Length];
                byte[] cifradoDatos = new byte[bytDesEncriptar.Length - cifrado.IV.Length];

                try
                {
                    cifrado.Key = bytPK;
                    Array.Copy(bytDesEncriptar, cifradoIV, cifradoIV.Length);
                    Array.Copy(bytDesEncriptar, cifradoIV.Length, cifradoDatos, 0, cifradoDatos.Length);

                    cifrado.IV = cifradoIV;

                    returnValue = System.Text.Encoding.UTF8.GetString(cifrado.CreateDecryptor().TransformFinalBlock(cifradoDatos, 0, cifradoDatos.Length));
                }
                catch
                {
                    //do nothing
                }

                finally
                {
                    cifrado.Clear();
                }
            }


            return returnValue;
        }

        public static byte[] DecryptFile(string path, string strPK)
        {
            Rijndael cifrado = Rijndael.Create();

            byte[] bytDesEncriptar = File.ReadAllBytes(path);

            // You can now easily generate a key of a certain length (based on the passphrase 
            // and salt) using the GetBytes() method. For example, to generate a 32 byte key you could use: 
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(strPK, null);
            byte[] bytPK = pdb.GetBytes(32);
            

            byte[] cifradoIV = new byte[cifrado.IV.Length];
            // A file shorter than the IV produces a negative array size here, which throws outside
            // the try.
            byte[] cifradoDatos = new byte[bytDesEncriptar.Length - cifrado.IV.Length];

            byte[] bValorRetorno = null;

            try
            {
                cifrado.Key = bytPK;
                Array.Copy(bytDesEncriptar, cifradoIV, cifradoIV.Length);
                Array.Copy(bytDesEncriptar, cifradoIV.Length, cifradoDatos, 0, cifradoDatos.Length);

                cifrado.IV = cifradoIV;

                bValorRetorno = cifrado.CreateDecryptor().TransformFinalBlock(cifradoDatos, 0, cifradoDatos.Length);
            }
            catch
            {
                //do nothing
            }

            finally
            {
                cifrado.Clear();
            }


            return bValorRetorno;
        }

        /// <summary>
        /// Encrypt con la clave de la clase, PK_DES.
        /// </summary>
        public static string Encrypt(string strEncriptar)
        {
            // Uses PK_DES as the passphrase, so the result can only be decrypted with that same
            // constant.
            return Encrypt(strEncriptar, PK_DES);
        }

        /// <summary>
        /// Decrypt con la clave de la clase, PK_DES.
        /// </summary>
        public static string Decrypt(string bytDesEncriptar)
        {
            return Decrypt(bytDesEncriptar, PK_DES);
        }

        public static string Encrypt(string strEncriptar, string strPK)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(strPK, null);
            byte[] bytPK = pdb.GetBytes(32);

            // Hex-encodes the bytes, IV first, so the string form can be handed to Decrypt.
            return HexEncoding.ToString(Encrypt(strEncriptar, bytPK));
        }

        public static string Decrypt(string bytDesEncriptar, string strPK)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(strPK, null);
            byte[] bytPK = pdb.GetBytes(32);

            int outLength = 0;

            // HexEncoding.GetBytes turns the hex text back into bytes, and its outLength output is
            // not used. A round trip only works with the passphrase that was used to encrypt.
            return Decrypt(HexEncoding.GetBytes(bytDesEncriptar, out outLength), bytPK);
        }


    }
}
