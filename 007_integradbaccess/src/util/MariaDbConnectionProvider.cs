using System.Collections.Generic;
using System.Text.RegularExpressions;
using NHibernate.Connection;

namespace integradbaccess.util
{
    /// <summary>
    /// NHibernate's connections (hibernate.cfg.xml) go to MariaDB through MySqlConnector, with the
    /// connection strings SqlClient reads. A server written as host\instance (a SQL Server named
    /// instance, which SqlClient finds through the Browser) is a host name MySqlConnector cannot
    /// resolve, so the instance is left out: MariaDB is reached on the host alone.
    /// </summary>
    public class MariaDbConnectionProvider : DriverConnectionProvider
    {
        protected override string GetNamedConnectionString(IDictionary<string, string> settings)
        {
            string connectionString = base.GetNamedConnectionString(settings);
            return connectionString == null ? null : Regex.Replace(connectionString, @"(server=[^;\\]*)\\[^;]*", "$1", RegexOptions.IgnoreCase);
        }
    }
}
