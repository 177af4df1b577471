using System.Linq;
using integradbaccess.util;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Xunit;

namespace IntegraDBAccess.Tests
{
    public class LogTests
    {
        [Fact]
        public void WritesThroughLog4netAtTheGivenLevel()
        {
            MemoryAppender appender = new MemoryAppender();
            BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(Log).Assembly), appender);

            Log.Write("aviso de prueba", Log.WARN);
            Log.Write("traza de prueba");
            Log.Write("info de prueba", Level.Info);

            LoggingEvent[] events = appender.GetEvents();
            Assert.Contains(events, e => e.Level == Level.Warn && e.RenderedMessage.EndsWith("aviso de prueba") && e.LoggerName == "Log");
            Assert.Contains(events, e => e.Level == Level.Debug && e.RenderedMessage.EndsWith("traza de prueba"));
            Assert.Contains(events, e => e.Level == Level.Debug && e.RenderedMessage.EndsWith("info de prueba"));
            Assert.All(events, e => Assert.Contains("AppUser: ", e.RenderedMessage));
        }
    }
}
