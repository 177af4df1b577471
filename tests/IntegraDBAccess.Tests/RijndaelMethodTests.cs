using System.IO;
using integradbaccess.util;
using Xunit;

namespace IntegraDBAccess.Tests
{
    public class RijndaelMethodTests
    {
        [Fact]
        public void StringRoundTripsWithTheGivenKeyAndWithTheClassKey()
        {
            string cipher = RijndaelMethod.Encrypt("Integra ñ€", "clave");
            Assert.NotEqual("Integra ñ€", cipher);
            Assert.Equal("Integra ñ€", RijndaelMethod.Decrypt(cipher, "clave"));
            Assert.Equal("raldaVo", RijndaelMethod.Decrypt(RijndaelMethod.Encrypt("raldaVo")));
        }

        [Fact]
        public void FileRoundTrips()
        {
            string plain = Path.GetTempFileName(), cipher = Path.GetTempFileName();
            byte[] data = { 0, 1, 2, 250, 255, 7, 7, 7, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 };
            File.WriteAllBytes(plain, data);
            File.WriteAllBytes(cipher, RijndaelMethod.EncryptFile(plain, "clave"));
            Assert.Equal(data, RijndaelMethod.DecryptFile(cipher, "clave"));
            File.Delete(plain);
            File.Delete(cipher);
        }

        [Fact]
        public void WrongKeyDoesNotGiveThePlainText()
        {
            string cipher = RijndaelMethod.Encrypt("secreto", "clave");
            Assert.NotEqual("secreto", RijndaelMethod.Decrypt(cipher, "otra"));
            Assert.NotEqual("secreto", RijndaelMethod.Decrypt(cipher));
        }
    }
}
