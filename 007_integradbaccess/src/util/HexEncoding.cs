using System;
using System.Text;

namespace integradbaccess.util
{
    /// <summary>
    /// Convierte bytes en texto hexadecimal y al revés.
    /// </summary>
    public class HexEncoding
    {
        public static string ToString(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
                hex.Append(b.ToString("X2"));
            return hex.ToString();
        }

        /// <summary>
        /// Lee los pares de dígitos hexadecimales; los demás caracteres se descartan y se cuentan
        /// en discarded. Un dígito suelto al final también se descarta. Sin texto (null) no hay bytes.
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            StringBuilder digits = new StringBuilder();
            discarded = 0;
            foreach (char c in hexString ?? "")
            {
                if (Uri.IsHexDigit(c))
                    digits.Append(c);
                else
                    discarded++;
            }
            if (digits.Length % 2 != 0)
            {
                discarded++;
                digits.Length--;
            }
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            return bytes;
        }
    }
}
