// Stands in for SQL Server: hands every statement of one session to MariaDB through MySqlConnector.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// Runs what one TDS session asks on its own MariaDB connection and writes MariaDB's answer
    /// back as TDS tokens: result sets, row counts, errors, output parameters and return status.
    /// </summary>
    public class MariaDbBridge : IDisposable
    {
        private const int SpExecuteSql = 10;

        // What only SQL Server itself does: its extended and configuration procedures, and
        // BACKUP/RESTORE DATABASE.
        private static readonly Regex ExecutedProcedure = new Regex(@"\bEXEC(?:UTE)?\s+(?:@\w+\s*=\s*)?([\w\.\[\]]+)", RegexOptions.IgnoreCase);
        private static readonly Regex BackupOrRestore = new Regex(@"\b(BACKUP|RESTORE)\s+DATABASE\b", RegexOptions.IgnoreCase);

        private readonly MySqlConnection _connection;

        public MariaDbBridge(string host, int port, string user, string password, string database)
        {
            var builder = new MySqlConnectionStringBuilder();
            builder.Server = host;
            builder.Port = (uint)port;
            builder.UserID = user;
            builder.Password = password;
            builder.Database = database;
            builder.AllowUserVariables = true;
            builder.GuidFormat = MySqlGuidFormat.None;
            builder.ConvertZeroDateTime = true;
            builder.DefaultCommandTimeout = 0;
            builder.Pooling = false;
            _connection = new MySqlConnection(builder.ConnectionString);
            _connection.Open();
        }

        public string Database
        {
            get { return _connection.Database; }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }

        /// <summary>A SQL batch: the text goes to MariaDB as it is.</summary>
        public void ExecuteBatch(string text, TdsWriter response)
        {
            if (!RejectSqlServerOnly(text, response, 0xFD))
            {
                using (var command = new MySqlCommand(text, _connection))
                    Run(command, response, 0xFD);
            }
            response.Done(0xFD, TdsWriter.DoneFinal, 0, 0);
        }

        /// <summary>An RPC request: sp_executesql, DeriveParameters' query, or a stored procedure by name.</summary>
        public void ExecuteRpc(TdsReader reader, TdsWriter response)
        {
            int nameLength = reader.UShort();
            string name = null;
            int procedureId = 0;
            if (nameLength == 0xFFFF)
                procedureId = reader.UShort();
            else
                name = reader.Unicode(nameLength);
            reader.UShort();

            var parameters = new List<RpcParameter>();
            while (!reader.AtEnd)
            {
                var parameter = new RpcParameter();
                parameter.Name = reader.BVarChar();
                parameter.Output = (reader.Byte() & 0x01) != 0;
                parameter.Type = TdsType.Read(reader);
                parameter.Value = parameter.Type.ReadValue(reader);
                parameters.Add(parameter);
            }

            string[] parts = name == null ? new string[0] : SplitName(name);
            string procedure = MariaDbName(parts.Length == 0 ? "" : parts[parts.Length - 1]);
            string catalog = parts.Length >= 3 && parts[parts.Length - 3].Length > 0 ? parts[parts.Length - 3] : null;

            if (procedureId == SpExecuteSql || string.Equals(procedure, "sp_executesql", StringComparison.OrdinalIgnoreCase))
                ExecuteSql(parameters, response);
            else if (procedureId != 0)
                Error(response, 0xFF, 2812, "Could not find stored procedure with id " + procedureId + ".", "");
            else if (string.Equals(procedure, "sp_procedure_params_100_managed", StringComparison.OrdinalIgnoreCase)
                || string.Equals(procedure, "sp_procedure_params_managed", StringComparison.OrdinalIgnoreCase))
                ProcedureParameters(catalog, parameters, response);
            else if (IsSqlServerOnly(procedure))
                Error(response, 0xFF, 2812, "Could not find stored procedure '" + name + "'.", "");
            else
                CallProcedure(catalog, procedure, parameters, response);

            response.ReturnStatus(0);
            response.Done(0xFE, TdsWriter.DoneFinal, 0, 0);
        }

        /// <summary>sp_executesql: the statement with its parameters, which MySqlConnector binds by name.</summary>
        private void ExecuteSql(List<RpcParameter> parameters, TdsWriter response)
        {
            string statement = Convert.ToString(parameters[0].Value);
            if (RejectSqlServerOnly(statement, response, 0xFF))
                return;
            using (var command = new MySqlCommand(statement, _connection))
            {
                for (int i = 2; i < parameters.Count; i++)
                    command.Parameters.AddWithValue(parameters[i].Name, parameters[i].Value);
                Run(command, response, 0xFF);
            }
        }

        /// <summary>
        /// What SqlCommandBuilder.DeriveParameters reads: SQL Server's @RETURN_VALUE row, then one
        /// row a parameter, from MariaDB's information_schema.
        /// </summary>
        private void ProcedureParameters(string catalog, List<RpcParameter> parameters, TdsWriter response)
        {
            string procedure = "";
            foreach (RpcParameter parameter in parameters)
            {
                if (string.Equals(parameter.Name, "@procedure_name", StringComparison.OrdinalIgnoreCase))
                    procedure = MariaDbName(Convert.ToString(parameter.Value).Split(';')[0]);
            }

            var columns = new List<TdsColumn>
            {
                new TdsColumn("PROCEDURE_CATALOG", TdsType.String(128)),
                new TdsColumn("PROCEDURE_SCHEMA", TdsType.String(128)),
                new TdsColumn("PROCEDURE_NAME", TdsType.String(128)),
                new TdsColumn("PARAMETER_NAME", TdsType.String(128)),
                new TdsColumn("ORDINAL_POSITION", new TdsType(TdsType.IntN, 2)),
                new TdsColumn("PARAMETER_TYPE", new TdsType(TdsType.IntN, 2)),
                new TdsColumn("MANAGED_DATA_TYPE", new TdsType(TdsType.IntN, 2)),
                new TdsColumn("CHARACTER_MAXIMUM_LENGTH", new TdsType(TdsType.IntN, 4)),
                new TdsColumn("NUMERIC_PRECISION", new TdsType(TdsType.IntN, 2)),
                new TdsColumn("NUMERIC_SCALE", new TdsType(TdsType.IntN, 2)),
                new TdsColumn("TYPE_CATALOG_NAME", TdsType.String(128)),
                new TdsColumn("TYPE_SCHEMA_NAME", TdsType.String(128)),
                new TdsColumn("TYPE_NAME", TdsType.String(128)),
                new TdsColumn("XMLSCHEMACOLLECTION_CATALOG_NAME", TdsType.String(128)),
                new TdsColumn("XMLSCHEMACOLLECTION_SCHEMA_NAME", TdsType.String(128)),
                new TdsColumn("XMLSCHEMACOLLECTION_NAME", TdsType.String(128)),
            };

            List<ProcedureParameter> found;
            try
            {
                found = FindProcedure(catalog, procedure);
            }
            catch (MySqlException exception)
            {
                Error(response, 0xFF, exception.Number, exception.Message, "");
                return;
            }

            response.ColumnMetadata(columns);
            int rows = 0;
            if (found != null)
            {
                string database = catalog ?? Database;
                response.Row(columns, new object[] { database, "dbo", procedure, "@RETURN_VALUE", (short)0, (short)4, (short)SqlDbType.Int, null, (short)10, (short)0, null, null, "int", null, null, null });
                rows++;
                foreach (ProcedureParameter parameter in found)
                {
                    SqlDbType type = parameter.SqlType;
                    response.Row(columns, new object[]
                    {
                        database, "dbo", procedure, "@" + parameter.Name, (short)parameter.Ordinal,
                        (short)(parameter.Mode == "IN" ? 1 : 2), (short)type,
                        parameter.CharacterLength, (short)Math.Min(38, parameter.Precision), (short)Math.Min(38, parameter.Scale),
                        null, null, type.ToString().ToLowerInvariant(), null, null, null,
                    });
                    rows++;
                }
            }
            response.Done(0xFF, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CommandSelect, rows);
        }

        /// <summary>
        /// A stored procedure by name: its parameters are matched by name (or in order when the
        /// request names none), the ones it leaves out pass NULL, and OUT/INOUT values come back
        /// as RETURNVALUE tokens.
        /// </summary>
        private void CallProcedure(string catalog, string procedure, List<RpcParameter> parameters, TdsWriter response)
        {
            List<ProcedureParameter> declared;
            try
            {
                declared = FindProcedure(catalog, procedure);
            }
            catch (MySqlException exception)
            {
                Error(response, 0xFF, exception.Number, exception.Message, procedure);
                return;
            }
            if (declared == null)
            {
                Error(response, 0xFF, 2812, "Could not find stored procedure '" + procedure + "'.", "");
                return;
            }

            bool named = parameters.Exists(p => p.Name.Length > 0);
            var bound = new Dictionary<RpcParameter, MySqlParameter>();
            using (var command = new MySqlCommand(catalog == null ? procedure : catalog + "." + procedure, _connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                for (int i = 0; i < declared.Count; i++)
                {
                    ProcedureParameter parameter = declared[i];
                    RpcParameter given = named
                        ? parameters.Find(p => string.Equals(p.Name.TrimStart('@'), parameter.Name, StringComparison.OrdinalIgnoreCase))
                        : (i < parameters.Count ? parameters[i] : null);
                    var value = new MySqlParameter("@" + parameter.Name, given == null ? DBNull.Value : given.Value);
                    value.Direction = parameter.Mode == "IN" ? ParameterDirection.Input
                        : parameter.Mode == "OUT" ? ParameterDirection.Output : ParameterDirection.InputOutput;
                    command.Parameters.Add(value);
                    if (given != null)
                        bound[given] = value;
                }

                foreach (RpcParameter given in parameters)
                {
                    if (!bound.ContainsKey(given))
                    {
                        Error(response, 0xFF, 8145, given.Name + " is not a parameter for procedure " + procedure + ".", procedure);
                        return;
                    }
                }

                if (!Run(command, response, 0xFF))
                    return;
            }

            for (int i = 0; i < parameters.Count; i++)
            {
                RpcParameter given = parameters[i];
                if (given.Output)
                    response.ReturnValue(i, given.Name, given.Type.ForReturn(), bound[given].Value);
            }
        }

        /// <summary>
        /// The parameters of a MariaDB procedure from information_schema, in order; null when the
        /// procedure does not exist.
        /// </summary>
        private List<ProcedureParameter> FindProcedure(string catalog, string procedure)
        {
            const string sql =
                "SELECT p.PARAMETER_NAME, p.PARAMETER_MODE, p.DATA_TYPE, p.CHARACTER_MAXIMUM_LENGTH, p.NUMERIC_PRECISION, p.NUMERIC_SCALE, p.DTD_IDENTIFIER, p.ORDINAL_POSITION " +
                "FROM information_schema.ROUTINES r LEFT JOIN information_schema.PARAMETERS p " +
                "ON p.SPECIFIC_SCHEMA = BINARY r.ROUTINE_SCHEMA AND p.SPECIFIC_NAME = r.ROUTINE_NAME AND p.ROUTINE_TYPE = r.ROUTINE_TYPE AND p.ORDINAL_POSITION > 0 " +
                "WHERE r.ROUTINE_SCHEMA = BINARY COALESCE(@catalog, DATABASE()) AND r.ROUTINE_NAME = @procedure AND r.ROUTINE_TYPE = 'PROCEDURE' " +
                "ORDER BY p.ORDINAL_POSITION";
            using (var command = new MySqlCommand(sql, _connection))
            {
                command.Parameters.AddWithValue("@catalog", (object)catalog ?? DBNull.Value);
                command.Parameters.AddWithValue("@procedure", procedure);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    List<ProcedureParameter> result = null;
                    while (reader.Read())
                    {
                        if (result == null)
                            result = new List<ProcedureParameter>();
                        if (reader.IsDBNull(0))
                            continue;
                        var parameter = new ProcedureParameter();
                        parameter.Name = reader.GetString(0);
                        parameter.Mode = reader.GetString(1).ToUpperInvariant();
                        parameter.DataType = reader.GetString(2).ToLowerInvariant();
                        parameter.MariaLength = reader.IsDBNull(3) ? 0 : Convert.ToInt64(reader.GetValue(3));
                        parameter.Precision = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader.GetValue(4));
                        parameter.Scale = reader.IsDBNull(5) ? 0 : Convert.ToInt32(reader.GetValue(5));
                        parameter.Definition = reader.IsDBNull(6) ? "" : reader.GetString(6).ToLowerInvariant();
                        parameter.Ordinal = Convert.ToInt32(reader.GetValue(7));
                        result.Add(parameter);
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// Runs a command and writes each result set (COLMETADATA, ROWs, DONE with its count) and
        /// the rows it changed; a MariaDB error becomes a TDS error. False when it failed.
        /// </summary>
        private bool Run(MySqlCommand command, TdsWriter response, byte doneToken)
        {
            try
            {
                int affected;
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0)
                            continue;
                        List<TdsColumn> columns = Columns(reader);
                        response.ColumnMetadata(columns);
                        var values = new object[columns.Count];
                        long rows = 0;
                        while (reader.Read())
                        {
                            for (int i = 0; i < values.Length; i++)
                                values[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                            response.Row(columns, values);
                            rows++;
                        }
                        response.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CommandSelect, rows);
                    }
                    while (reader.NextResult());
                    affected = reader.RecordsAffected;
                }
                if (affected >= 0)
                    response.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, 0, affected);
                return true;
            }
            catch (MySqlException exception)
            {
                Error(response, doneToken, exception.Number, exception.Message, "");
                return false;
            }
            catch (Exception exception) when (exception is OverflowException || exception is InvalidCastException || exception is NotSupportedException || exception is FormatException)
            {
                Error(response, doneToken, 50000, exception.Message, "");
                return false;
            }
        }

        /// <summary>The TDS column of each MariaDB result column, from the reader's schema.</summary>
        private static List<TdsColumn> Columns(MySqlDataReader reader)
        {
            var columns = new List<TdsColumn>();
            DataTable schema = reader.GetSchemaTable();
            foreach (DataRow row in schema.Rows)
            {
                int size = row.IsNull("ColumnSize") ? 0 : Convert.ToInt32(row["ColumnSize"]);
                int precision = row.IsNull("NumericPrecision") ? 0 : Convert.ToInt32(row["NumericPrecision"]);
                int scale = row.IsNull("NumericScale") ? 0 : Convert.ToInt32(row["NumericScale"]);
                bool computed = row.IsNull("BaseTableName") || Convert.ToString(row["BaseTableName"]).Length == 0;
                var type = (Type)row["DataType"];
                // BIT(1) is SQL Server's bit; MySqlConnector reads it as a number.
                if (type == typeof(ulong) && size == 1 && Convert.ToInt32(row["ProviderType"]) == (int)MySqlDbType.Bit)
                    type = typeof(bool);
                columns.Add(new TdsColumn(Convert.ToString(row["ColumnName"]), TdsType.ForColumn(type, size, precision, scale, computed)));
            }
            return columns;
        }

        private static void Error(TdsWriter response, byte doneToken, int number, string message, string procedure)
        {
            response.Error(number, 1, 16, message, procedure);
            response.Done(doneToken, TdsWriter.DoneError | TdsWriter.DoneMore, 0, 0);
        }

        /// <summary>The SQL Server error for a batch that asks what only SQL Server itself does.</summary>
        private static bool RejectSqlServerOnly(string text, TdsWriter response, byte doneToken)
        {
            Match backup = BackupOrRestore.Match(text);
            if (backup.Success)
            {
                Error(response, doneToken, 3013, backup.Groups[1].Value.ToUpperInvariant() + " DATABASE is terminating abnormally.", "");
                return true;
            }
            foreach (Match executed in ExecutedProcedure.Matches(text))
            {
                string[] parts = SplitName(executed.Groups[1].Value);
                if (IsSqlServerOnly(parts[parts.Length - 1]))
                {
                    Error(response, doneToken, 2812, "Could not find stored procedure '" + executed.Groups[1].Value + "'.", "");
                    return true;
                }
            }
            return false;
        }

        /// <summary>SQL Server takes names of up to 128 characters, MariaDB 64: a longer procedure name
        /// is created in the database script as its first 55 characters, '_' and the first 8 hex digits
        /// of the MD5 of the whole name, so that names alike in their first 64 characters stay apart.</summary>
        private static string MariaDbName(string name)
        {
            if (name.Length <= 64)
                return name;
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.ASCII.GetBytes(name));
                return name.Substring(0, 55) + "_" + BitConverter.ToString(hash, 0, 4).Replace("-", "").ToLowerInvariant();
            }
        }

        private static bool IsSqlServerOnly(string procedure)
        {
            return procedure.StartsWith("xp_", StringComparison.OrdinalIgnoreCase)
                || string.Equals(procedure, "sp_configure", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Splits a multi-part name such as [db].[sys].[name] or db..name, without the brackets.</summary>
        private static string[] SplitName(string name)
        {
            var parts = new List<string>();
            var current = new System.Text.StringBuilder();
            bool bracket = false;
            foreach (char c in name)
            {
                if (bracket)
                {
                    if (c == ']')
                        bracket = false;
                    else
                        current.Append(c);
                }
                else if (c == '[')
                    bracket = true;
                else if (c == '.')
                {
                    parts.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(c);
            }
            parts.Add(current.ToString());
            return parts.ToArray();
        }

        private class RpcParameter
        {
            public string Name;
            public bool Output;
            public TdsType Type;
            public object Value;
        }

        private class ProcedureParameter
        {
            public string Name;
            public string Mode;
            public string DataType;
            public string Definition;
            public long MariaLength;
            public int Precision;
            public int Scale;
            public int Ordinal;

            /// <summary>The SqlDbType SQL Server would report for this MariaDB type.</summary>
            public SqlDbType SqlType
            {
                get
                {
                    switch (DataType)
                    {
                        case "int": case "integer": case "mediumint": return SqlDbType.Int;
                        case "bigint": return SqlDbType.BigInt;
                        case "smallint": case "year": return SqlDbType.SmallInt;
                        case "tinyint": return Definition.StartsWith("tinyint(1)") ? SqlDbType.Bit : SqlDbType.SmallInt;
                        case "bit": case "bool": case "boolean": return SqlDbType.Bit;
                        case "decimal": case "numeric": return SqlDbType.Decimal;
                        case "float": return SqlDbType.Real;
                        case "double": case "real": return SqlDbType.Float;
                        case "datetime": case "timestamp": return SqlDbType.DateTime;
                        case "date": return SqlDbType.Date;
                        case "time": return SqlDbType.Time;
                        case "binary": case "varbinary": case "tinyblob": case "blob": case "mediumblob": case "longblob": return SqlDbType.VarBinary;
                        default: return SqlDbType.NVarChar;
                    }
                }
            }

            /// <summary>Characters or bytes for string and binary types, 0 for MAX, null for the others.</summary>
            public object CharacterLength
            {
                get
                {
                    SqlDbType type = SqlType;
                    if (type != SqlDbType.NVarChar && type != SqlDbType.VarBinary)
                        return null;
                    long limit = type == SqlDbType.NVarChar ? 4000 : 8000;
                    return MariaLength > 0 && MariaLength <= limit ? (int)MariaLength : 0;
                }
            }
        }
    }
}
