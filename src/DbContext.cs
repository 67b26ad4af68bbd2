using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Threading.Tasks;

namespace DAL
{
    /// <summary>
    /// Runs stored procedures on the database. Every connection, command and adapter comes from
    /// the provider factory, so the same calls run on any ADO.NET provider.
    /// </summary>
    internal class DbContext
    {
        private readonly string connectionString;
        private readonly DbProviderFactory providerFactory;
        private readonly ConcurrentDictionary<string, ConnectionPool> connectionPools = new ConcurrentDictionary<string, ConnectionPool>();

        public DbContext(string connectionString, DbProviderFactory providerFactory)
        {
            this.connectionString = connectionString;
            this.providerFactory = providerFactory;
        }

        /// <summary>
        /// Every result set of the procedure, one table each.
        /// </summary>
        public DataSet GetDataSet(string procedureName, object parameters)
        {
            using (DbConnection connection = CreateConnection())
            using (DbDataAdapter adapter = providerFactory.CreateDataAdapter())
            {
                adapter.SelectCommand = CreateCommand(connection, procedureName, parameters);
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        /// <summary>
        /// The first result set of the procedure.
        /// </summary>
        public DataTable GetDataTable(string procedureName, object parameters)
        {
            return GetDataSet(procedureName, parameters).Tables[0];
        }

        /// <summary>
        /// Returns the rows affected. With a connectionId, the procedure runs on that pooled
        /// connection, inside its transaction.
        /// </summary>
        public int ExecuteNonQuery(string procedureName, object parameters, string connectionId = null)
        {
            if (connectionId != null)
            {
                ConnectionPool connectionPool = connectionPools[connectionId];
                using (DbCommand command = CreateCommand(connectionPool.Connection, procedureName, parameters))
                {
                    command.Transaction = connectionPool.Transaction;
                    return command.ExecuteNonQuery();
                }
            }
            using (DbConnection connection = CreateConnection())
            using (DbCommand command = CreateCommand(connection, procedureName, parameters))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string procedureName, object parameters)
        {
            using (DbConnection connection = CreateConnection())
            using (DbCommand command = CreateCommand(connection, procedureName, parameters))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        // A data adapter has no asynchronous Fill, so the Async forms run the calls above on the
        // thread pool.
        public Task<DataSet> GetDataSetAsync(string procedureName, object parameters)
        {
            return Task.Run(() => GetDataSet(procedureName, parameters));
        }

        public Task<DataTable> GetDataTableAsync(string procedureName, object parameters)
        {
            return Task.Run(() => GetDataTable(procedureName, parameters));
        }

        public Task<int> ExecuteNonQueryAsync(string procedureName, object parameters)
        {
            return Task.Run(() => ExecuteNonQuery(procedureName, parameters));
        }

        public Task<object> ExecuteScalarAsync(string procedureName, object parameters)
        {
            return Task.Run(() => ExecuteScalar(procedureName, parameters));
        }

        /// <summary>
        /// Makes a new connection and keeps it under its Id until it is removed.
        /// </summary>
        public ConnectionPool CreateConnectionInPool()
        {
            ConnectionPool connectionPool = new ConnectionPool(CreateConnection());
            connectionPools[connectionPool.Id] = connectionPool;
            return connectionPool;
        }

        public void RemoveConnectionFromPool(string id)
        {
            if (connectionPools.TryRemove(id, out ConnectionPool connectionPool))
            {
                connectionPool.Connection.Dispose();
            }
        }

        private DbConnection CreateConnection()
        {
            DbConnection connection = providerFactory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        /// <summary>
        /// Each public property of parameters becomes a parameter named "@" + its name; null
        /// becomes DBNull.
        /// </summary>
        private DbCommand CreateCommand(DbConnection connection, string procedureName, object parameters)
        {
            DbCommand command = providerFactory.CreateCommand();
            command.Connection = connection;
            command.CommandText = procedureName;
            command.CommandType = CommandType.StoredProcedure;
            foreach (PropertyInfo property in parameters.GetType().GetProperties())
            {
                DbParameter parameter = providerFactory.CreateParameter();
                parameter.ParameterName = "@" + property.Name;
                parameter.Value = property.GetValue(parameters) ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
