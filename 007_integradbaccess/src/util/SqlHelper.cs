using System.Data;
using System.Data.SqlClient;

namespace integradbaccess.util
{
    /// <summary>
    /// Ejecuta procedimientos almacenados de SQL Server. Los parámetros del procedimiento se
    /// obtienen del servidor y reciben los valores en el orden dado.
    /// </summary>
    public static class SqlHelper
    {
        public static DataSet ExecuteDataset(string connectionString, string spName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand command = CreateCommand(connection, spName, parameterValues);
                DataSet ds = new DataSet();
                new SqlDataAdapter(command).Fill(ds);
                return ds;
            }
        }

        public static int ExecuteNonQuery(string connectionString, string spName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return CreateCommand(connection, spName, parameterValues).ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string connectionString, string spName, params object[] parameterValues)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return CreateCommand(connection, spName, parameterValues).ExecuteScalar();
            }
        }

        /// <summary>
        /// Abre la conexión y prepara la llamada: el valor de retorno se salta y cada parámetro
        /// toma el valor de su misma posición (null pasa como DBNull).
        /// </summary>
        private static SqlCommand CreateCommand(SqlConnection connection, string spName, object[] parameterValues)
        {
            connection.Open();
            SqlCommand command = new SqlCommand(spName, connection);
            command.CommandType = CommandType.StoredProcedure;
            if (parameterValues != null && parameterValues.Length > 0)
            {
                SqlCommandBuilder.DeriveParameters(command);
                if (command.Parameters.Count > 0 && command.Parameters[0].Direction == ParameterDirection.ReturnValue)
                    command.Parameters.RemoveAt(0);
                if (command.Parameters.Count != parameterValues.Length)
                    throw new System.ArgumentException("Parameter count does not match Parameter Value count.");
                for (int i = 0; i < parameterValues.Length; i++)
                    command.Parameters[i].Value = parameterValues[i] ?? System.DBNull.Value;
            }
            return command;
        }
    }
}
