using System.Drawing;
using integradbaccess.util;
using Xunit;

namespace IntegraDBAccess.Tests
{
    public class StringUtilTests
    {
        [Fact]
        public void ChecksEmailSyntax()
        {
            Assert.True(StringUtil.isEmailSyntax("ana.perez@empresa.es"));
            Assert.False(StringUtil.isEmailSyntax("ana.perez@empresa"));
            Assert.False(StringUtil.isEmailSyntax("ana perez@empresa.es"));
        }

        [Fact]
        public void ChecksIntegerAndSimpleDouble()
        {
            Assert.True(StringUtil.isInteger("0042"));
            Assert.False(StringUtil.isInteger("-3"));
            Assert.True(StringUtil.isDoubleSimple("3,25"));
            Assert.False(StringUtil.isDoubleSimple("3.5"));
            Assert.False(StringUtil.isDoubleSimple("12,5"));
        }

        [Fact]
        public void FitStringWrapsWordsWithoutLosingThem()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 10);
            string text = "uno dos tres cuatro cinco seis siete ocho";
            string fitted = StringUtil.fitString(text, font, 60);
            Assert.Contains("\n", fitted);
            Assert.Equal(text.Replace(" ", ""), fitted.Replace("\n", "").Replace(" ", ""));
        }

        [Fact]
        public void RTFEncodeEscapesBackslashesBracesAccentsAndNewLines()
        {
            Assert.Equal(@"a\\b\'7Bx\'7D \'E9\par ", StringUtil.RTFEncode("a\\b{x} é\n"));
        }
    }
}
