using System;
using System.Text;
using log4net.Appender;
using log4net.Core;

namespace Procedures.Time.Tests
{
    /// <summary>
    /// What the DAOs log at WARN and above while it is open: they turn a SqlException into a log
    /// entry and a null or false result, so the entry is what tells a failed procedure apart.
    /// </summary>
    public sealed class LoggedErrors : IDisposable
    {
        private readonly MemoryAppender _appender = new MemoryAppender();

        public LoggedErrors()
        {
            _appender.Threshold = Level.Warn;
            log4net.Config.BasicConfigurator.Configure(_appender);
        }

        /// <summary>The entries logged since the last call, one line each; empty when none.</summary>
        public string Take()
        {
            StringBuilder text = new StringBuilder();
            foreach (LoggingEvent entry in _appender.PopAllEvents())
                text.Append(entry.RenderedMessage.Split('\n')[0].Trim()).Append(' ');
            return text.ToString().Trim();
        }

        public void Dispose()
        {
            log4net.LogManager.GetRepository().ResetConfiguration();
        }
    }
}
