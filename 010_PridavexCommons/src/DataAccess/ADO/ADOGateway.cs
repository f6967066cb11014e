using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Pridavex.Commons.Utility.ConnectionString;

namespace Pridavex.Commons.DataAccess.ADO
{
    /// <summary>
    /// Plain ADO.NET access to the product database over SqlClient. Every call opens its own
    /// connection with the connection string of ConnectionInfoBuilder and closes it before
    /// returning; values travel as parameters made by CreateParameter.
    /// </summary>
    public static class ADOGateway
    {
        private static IConnectionInfoBuilder connectionInfoBuilder = new ConnectionInfoBuilder();

        /// <summary>
        /// The source of the connection string; ConnectionInfoBuilder (configuration) unless set.
        /// </summary>
        public static IConnectionInfoBuilder ConnectionInfoBuilder
        {
            get { return connectionInfoBuilder; }
            set { connectionInfoBuilder = value ?? new ConnectionInfoBuilder(); }
        }

        /// <summary>
        /// A name without the leading "@" gets one, so "PartitionId" and "@PartitionId" are the same
        /// parameter.
        /// </summary>
        public static DbParameter CreateParameter(string name, DbType dbType, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Parameter name cannot be null or empty!", "name");
            }
            var parameter = new SqlParameter();
            parameter.ParameterName = name.StartsWith("@", StringComparison.Ordinal) ? name : "@" + name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        public static DbParameter CreateParameter(string name, DbType dbType, int size, object value)
        {
            DbParameter parameter = CreateParameter(name, dbType, value);
            parameter.Size = size;
            return parameter;
        }

        public static int ExecuteNonQuery(string sql, params DbParameter[] parameters)
        {
            return Execute(sql, CommandType.Text, parameters, command => command.ExecuteNonQuery());
        }

        public static int ExecuteNonQuerySProc(string procedureName, params DbParameter[] parameters)
        {
            return Execute(procedureName, CommandType.StoredProcedure, parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// The first column of the first row as an int; no row or NULL gives 0.
        /// </summary>
        public static int ExecuteScalarInt(string sql, params DbParameter[] parameters)
        {
            return ToInt(Execute(sql, CommandType.Text, parameters, command => command.ExecuteScalar()));
        }

        public static int ExecuteScalarIntSProc(string procedureName, params DbParameter[] parameters)
        {
            return ToInt(Execute(procedureName, CommandType.StoredProcedure, parameters, command => command.ExecuteScalar()));
        }

        /// <summary>
        /// The first column of the first row as a string; no row or NULL gives an empty string.
        /// </summary>
        public static string ExecuteScalarString(string sql, params DbParameter[] parameters)
        {
            return Convert.ToString(Execute(sql, CommandType.Text, parameters, command => command.ExecuteScalar()));
        }

        public static string ExecuteScalarStringSProc(string procedureName, params DbParameter[] parameters)
        {
            return Convert.ToString(Execute(procedureName, CommandType.StoredProcedure, parameters, command => command.ExecuteScalar()));
        }

        public static DataTable FillDataTable(string sql, params DbParameter[] parameters)
        {
            return Execute(sql, CommandType.Text, parameters, Fill);
        }

        public static DataTable FillDataTableSProc(string procedureName, params DbParameter[] parameters)
        {
            return Execute(procedureName, CommandType.StoredProcedure, parameters, Fill);
        }

        private static DataTable Fill(SqlCommand command)
        {
            var table = new DataTable();
            using (var adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(table);
            }
            return table;
        }

        private static int ToInt(object value)
        {
            return (value == null || value is DBNull) ? 0 : Convert.ToInt32(value);
        }

        private static T Execute<T>(string commandText, CommandType commandType, DbParameter[] parameters, Func<SqlCommand, T> work)
        {
            if (string.IsNullOrEmpty(commandText))
            {
                throw new ArgumentException("Command text cannot be null or empty!", "commandText");
            }
            using (var connection = new SqlConnection(connectionInfoBuilder.ConnectionString))
            using (var command = connection.CreateCommand())
            {
                command.CommandText = commandText;
                command.CommandType = commandType;
                if (parameters != null)
                {
                    foreach (DbParameter parameter in parameters)
                    {
                        command.Parameters.Add(parameter);
                    }
                }
                connection.Open();
                try
                {
                    return work(command);
                }
                finally
                {
                    // The parameters go back free, so a caller can pass the same array again.
                    command.Parameters.Clear();
                }
            }
        }
    }
}
