using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using IntegraDBAccess.Core;
using Neo;
using Neo.classes.application;
using Neo.classes.orh.user;
using Xunit;

namespace Neo.Forms.Tests
{
    /// <summary>
    /// What Program's Integra route has set by the time MDIMain opens a job: the connection, the
    /// company and application names, and the logged-in user (the seeded administrator).
    /// </summary>
    public static class TestSession
    {
        private static bool _started;

        public static void Start()
        {
            if (_started) return;
            NeoAppConfig.SetActualConnectionStringByName("raldavo");
            Program.CompanyName = Program.GetSystemOption("COMPANY_NAME");
            Program.AppName = Program.GetSystemOption("WEB_SYS_APPLICATIONNAME");
            NeoUser user = new NeoUser();
            using (new NHSession())
            {
                Assert.True(user.LoadByLogin("admin"));
            }
            typeof(Program).GetField("_oUser", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, user);
            CallContext.SetData("UserLogin", user.User.Login);
            _started = true;
        }
    }

    /// <summary>The forms share Program's static state and one display: run their tests one at a time.</summary>
    [CollectionDefinition("Neo")]
    public class NeoCollection { }
}
