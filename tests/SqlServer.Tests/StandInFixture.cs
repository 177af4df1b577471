using System;
using System.Data.SqlClient;

namespace SqlServer.Tests
{
    /// <summary>
    /// The SQL Server stand-in that stubs/SqlServer/start.sh has started (test.sh starts it after
    /// MariaDB), reached with a connection string of the program's form. SQLSERVER_TEST_CONNECTION
    /// overrides it. Creates the table and procedures the tests call and drops them afterwards.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public readonly string ConnectionString =
            Environment.GetEnvironmentVariable("SQLSERVER_TEST_CONNECTION") ?? "server=127.0.0.1;database=raldaVo;uid=neo;pwd=neo";

        public StandInFixture()
        {
            Dispose();
            Execute("CREATE TABLE SqlServerTests_Person (pk_PersonID INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50), Born DATETIME, Salary DECIMAL(10,2), Active TINYINT(1))");
            Execute("INSERT INTO SqlServerTests_Person (Name, Born, Salary, Active) VALUES ('Ana', '1980-05-17 08:30:00', 1500.25, 1), ('Luis', '1995-01-02 00:00:00', NULL, 0), ('Eva', '2001-11-30 00:00:00', 900.00, 1)");
            Execute("CREATE PROCEDURE SqlServerTests_ListPersons(IN pBornBefore DATETIME, IN pName VARCHAR(50))\n" +
                    "BEGIN\n  SELECT pk_PersonID, Name, Born, Salary, Active FROM SqlServerTests_Person\n" +
                    "  WHERE Born < pBornBefore AND (pName IS NULL OR Name = pName) ORDER BY pk_PersonID;\nEND");
            Execute("CREATE PROCEDURE SqlServerTests_CountActive(IN pActive TINYINT(1))\n" +
                    "BEGIN\n  SELECT COUNT(*) FROM SqlServerTests_Person WHERE Active = pActive;\nEND");
            Execute("CREATE PROCEDURE SqlServerTests_RaiseSalaries(IN pAmount DECIMAL(10,2))\n" +
                    "BEGIN\n  UPDATE SqlServerTests_Person SET Salary = Salary + pAmount WHERE Salary IS NOT NULL;\nEND");
        }

        /// <summary>Runs one statement the way DBUpdate runs its script's batches.</summary>
        public void Execute(string sql)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                new SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Execute("DROP PROCEDURE IF EXISTS SqlServerTests_ListPersons");
            Execute("DROP PROCEDURE IF EXISTS SqlServerTests_CountActive");
            Execute("DROP PROCEDURE IF EXISTS SqlServerTests_RaiseSalaries");
            Execute("DROP TABLE IF EXISTS SqlServerTests_Person");
        }
    }
}
