using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Procedures.People.Tests
{
    /// <summary>
    /// The database of App.config's "conn" (raldaVo, reached through the SQL Server stand-in).
    /// The procedures come with the database script that setup-mariadb.sh loads; this deletes the
    /// rows the tests inserted when they are done.
    /// </summary>
    public class PeopleDatabase : IDisposable
    {
        public readonly string ConnectionString = ConfigurationManager.AppSettings["conn"];
        private readonly List<string> _cleanup = new List<string>();

        public void Execute(string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                return Command(connection, sql, values).ExecuteScalar();
            }
        }

        /// <summary>Inserts one row and returns its new id; the row is deleted at the end.</summary>
        public int Insert(string table, string idColumn, string columns, params object[] values)
        {
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++) names[i] = "@p" + i;
            int id;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                Command(connection, "INSERT INTO " + table + " (" + columns + ") VALUES (" + string.Join(", ", names) + ")", values).ExecuteNonQuery();
                id = Convert.ToInt32(Command(connection, "SELECT LAST_INSERT_ID()").ExecuteScalar());
            }
            DeleteAtEnd("DELETE FROM " + table + " WHERE " + idColumn + " = " + id);
            return id;
        }

        public void DeleteAtEnd(string sql)
        {
            _cleanup.Insert(0, sql);
        }

        private static SqlCommand Command(SqlConnection connection, string sql, params object[] values)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        public void Dispose()
        {
            foreach (string sql in _cleanup)
                Execute(sql);
        }
    }

    [CollectionDefinition("people")]
    public class PeopleCollection : ICollectionFixture<PeopleDatabase> { }
}
