using System;
using System.Data;
using System.Data.SqlClient;
using integradbaccess.util;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>Mono's SqlClient and the data-access SqlHelper against the SQL Server stand-in.</summary>
    public class SqlServerStandInTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture _fixture;

        public SqlServerStandInTests(StandInFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void SqlHelperExecuteDatasetDerivesTheParametersAndReturnsTheRows()
        {
            DataSet ds = SqlHelper.ExecuteDataset(_fixture.ConnectionString, "SqlServerTests_ListPersons", new DateTime(2000, 1, 1), null);

            DataTable table = ds.Tables[0];
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("Ana", table.Rows[0]["Name"]);
            Assert.Equal(new DateTime(1980, 5, 17, 8, 30, 0), table.Rows[0]["Born"]);
            Assert.Equal(1500.25m, table.Rows[0]["Salary"]);
            Assert.Equal(true, table.Rows[0]["Active"]);
            Assert.IsType<int>(table.Rows[0]["pk_PersonID"]);
            Assert.Equal(DBNull.Value, table.Rows[1]["Salary"]);
        }

        [Fact]
        public void SqlHelperExecuteScalarOfACountIsAnIntAsTheDaosCastIt()
        {
            int active = (int)SqlHelper.ExecuteScalar(_fixture.ConnectionString, "SqlServerTests_CountActive", true);

            Assert.Equal(2, active);
        }

        [Fact]
        public void SqlHelperExecuteNonQueryReturnsTheRowsTheProcedureChanged()
        {
            int changed = SqlHelper.ExecuteNonQuery(_fixture.ConnectionString, "SqlServerTests_RaiseSalaries", 0m);

            Assert.Equal(2, changed);
        }

        [Fact]
        public void ParameterisedCommandTakesANullAndADate()
        {
            using (var connection = new SqlConnection(_fixture.ConnectionString))
            {
                connection.Open();
                var command = new SqlCommand("SELECT Name FROM SqlServerTests_Person WHERE Born > @born AND (@name IS NULL OR Name = @name)", connection);
                command.Parameters.AddWithValue("@born", new DateTime(1990, 1, 1));
                command.Parameters.AddWithValue("@name", DBNull.Value);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("Luis", reader.GetString(0));
                    Assert.True(reader.Read());
                    Assert.Equal("Eva", reader.GetString(0));
                    Assert.False(reader.Read());
                }
            }
        }

        [Fact]
        public void AnErrorFromMariaDbArrivesAsASqlException()
        {
            using (var connection = new SqlConnection(_fixture.ConnectionString))
            {
                connection.Open();
                var command = new SqlCommand("SELECT SysOptionValue FROM SqlServerTests_Missing", connection);

                SqlException error = Assert.Throws<SqlException>(() => command.ExecuteReader());

                Assert.Equal(1146, error.Number);
                Assert.Contains("SqlServerTests_Missing", error.Message);
            }
        }

        [Fact]
        public void WhatOnlySqlServerDoesIsRefusedWithASqlServerError()
        {
            using (var connection = new SqlConnection(_fixture.ConnectionString))
            {
                connection.Open();
                // DBUpdate's query for the backup folder.
                var command = new SqlCommand(" DECLARE @sRegistryValue nvarchar(4000), @RC int  EXEC @RC=master.dbo.xp_regread N'HKEY_LOCAL_MACHINE', @sRegistryKey, N'SQLPath', @sRegistryValue OUT, N'no output'  SELECT @sRegistryValue", connection);
                command.Parameters.AddWithValue("@sRegistryKey", @"SOFTWARE\Microsoft\Microsoft SQL Server\NEO\SETUP");

                SqlException error = Assert.Throws<SqlException>(() => command.ExecuteScalar());

                Assert.Equal(2812, error.Number);
            }
        }

        [Fact]
        public void ALoginMariaDbRefusesFailsToOpen()
        {
            var builder = new SqlConnectionStringBuilder(_fixture.ConnectionString);
            builder.Password = builder.Password + "-wrong";
            using (var connection = new SqlConnection(builder.ConnectionString + ";Timeout=5"))
            {
                SqlException error = Assert.Throws<SqlException>(() => connection.Open());

                Assert.Equal(18456, error.Number);
            }
        }
    }
}
