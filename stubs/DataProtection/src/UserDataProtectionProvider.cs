// Stand-in for Windows' Data Protection API (DPAPI), which the configuration provider
// "DataProtectionConfigurationProvider" uses and Mono does not implement: Neo.exe.config names this
// class under that provider name. As DPAPI's user scope does, it encrypts a configuration section
// with a key that belongs to the user: a random AES-256 key kept in a file only the user can read
// (DATAPROTECTION_KEYFILE, default ~/.config/neo/dataprotection.key), made on first use.
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DataProtection
{
    public class UserDataProtectionProvider : ProtectedConfigurationProvider
    {
        public override XmlNode Encrypt(XmlNode node)
        {
            byte[] plain = Encoding.UTF8.GetBytes(node.OuterXml);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                aes.GenerateIV();
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, all, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, all, aes.IV.Length, cipher.Length);

                XmlDocument document = new XmlDocument();
                XmlElement data = document.CreateElement("EncryptedData");
                XmlElement value = document.CreateElement("CipherValue");
                value.InnerText = Convert.ToBase64String(all);
                data.AppendChild(value);
                document.AppendChild(data);
                return document.DocumentElement;
            }
        }

        public override XmlNode Decrypt(XmlNode encryptedNode)
        {
            XmlNode value = encryptedNode.SelectSingleNode("descendant-or-self::CipherValue");
            byte[] all = Convert.FromBase64String(value.InnerText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(all, 0, iv, 0, iv.Length);
                aes.IV = iv;
                byte[] plain;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    plain = decryptor.TransformFinalBlock(all, iv.Length, all.Length - iv.Length);

                XmlDocument document = new XmlDocument();
                document.PreserveWhitespace = true;
                document.LoadXml(Encoding.UTF8.GetString(plain));
                return document.DocumentElement;
            }
        }

        private static byte[] Key()
        {
            string path = Environment.GetEnvironmentVariable("DATAPROTECTION_KEYFILE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config/neo/dataprotection.key");
            if (File.Exists(path))
                return Convert.FromBase64String(File.ReadAllText(path).Trim());

            byte[] key = new byte[32];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, Convert.ToBase64String(key));
            try { System.Diagnostics.Process.Start("chmod", "600 \"" + path + "\"").WaitForExit(); }
            catch { }
            return key;
        }
    }
}
