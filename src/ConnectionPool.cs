using System;
using System.Data.Common;

namespace DAL
{
    /// <summary>
    /// One pooled connection, kept under its Id, and the transaction that runs on it.
    /// </summary>
    internal class ConnectionPool
    {
        public ConnectionPool(DbConnection connection)
        {
            Id = Guid.NewGuid().ToString();
            Connection = connection;
        }

        public string Id { get; }

        public DbConnection Connection { get; }

        public DbTransaction Transaction { get; private set; }

        /// <summary>
        /// Opens the connection and begins its transaction.
        /// </summary>
        public void BeginTransaction()
        {
            Connection.Open();
            Transaction = Connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            Transaction.Commit();
        }

        public void RollbackTransaction()
        {
            Transaction.Rollback();
        }
    }
}
