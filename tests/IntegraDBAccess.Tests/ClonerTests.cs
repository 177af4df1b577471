using integradbaccess.Domain;
using IntegraDBAccess.Util;
using Xunit;

namespace IntegraDBAccess.Tests
{
    public class ClonerTests
    {
        [Fact]
        public void CloneIsADeepCopy()
        {
            Gen_SystemOption option = new Gen_SystemOption("COMPANY_NAME");
            option.Value = "Empresa";
            Gen_SystemOption copy = (Gen_SystemOption)Cloner.Clone(option);
            Assert.NotSame(option, copy);
            Assert.Equal("COMPANY_NAME", copy.ID);
            copy.Value = "Otra";
            Assert.Equal("Empresa", option.Value);
        }
    }
}
