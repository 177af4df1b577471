using System;
using System.Data.SqlClient;
using System.Configuration;
using Xunit;
using ZalnoTra;

namespace ZalnoTra.Tests
{
    // NeoListBoxAdminItem against the database that setup-mariadb.sh loads.
    public class AdminItemListTests
    {
        static void Sql(string text, string type)
        {
            using (var connection = new SqlConnection(ConfigurationManager.AppSettings["conn"]))
            using (var command = new SqlCommand(text, connection))
            {
                command.Parameters.AddWithValue("@type", type);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void LoadsTheItemsOfOneTypeOnly()
        {
            string type = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sql("INSERT INTO Gen_AdministrationParameterType (pk_AdministrationParameterTypeID, Name) VALUES (@type, @type)", type);
            Sql("INSERT INTO Gen_AdministrationItem (Name, OrderCode, fk_AdmParTypeID) VALUES ('Beta', 2, @type), ('Alfa', 1, @type), ('Other', 0, 'ZZ')", type);
            try
            {
                var list = new NeoListBoxAdminItem();
                list.Initialize(type);
                Assert.Equal(2, list.ItemCount());
            }
            finally
            {
                Sql("DELETE FROM Gen_AdministrationItem WHERE fk_AdmParTypeID IN (@type, 'ZZ')", type);
                Sql("DELETE FROM Gen_AdministrationParameterType WHERE pk_AdministrationParameterTypeID = @type", type);
            }
        }
    }
}
