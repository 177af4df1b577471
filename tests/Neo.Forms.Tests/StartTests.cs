using Xunit;

namespace Neo.Forms.Tests
{
    [Collection("Neo")]
    public class StartTests
    {
        [Fact]
        public void TheSeededAdministratorIsLoggedInWithHisEmployee()
        {
            TestSession.Start();
            Assert.Equal("admin", Program.User.User.Login);
        }
    }
}
