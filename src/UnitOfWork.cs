/*
 * Runs a caller's action inside one transaction on a pooled connection. It commits on success, and
 * rolls back and rethrows on any exception.
 */
using System;

namespace DAL
{

    internal class UnitOfWork
    {
        private readonly DbContext dbContext;

        public UnitOfWork(DbContext dbContext)
        {
            this.dbContext = dbContext;
        }

        public void DoWork(Action<string> action)
        {
            ConnectionPool connectionPool = dbContext.CreateConnectionInPool();
            try
            {
                connectionPool.BeginTransaction();
                action(connectionPool.Id);
                connectionPool.CommitTransaction();
            }
            catch (Exception)
            {
                connectionPool.RollbackTransaction();
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so the connection is removed from the pool
                // even if the rollback throws.
                dbContext.RemoveConnectionFromPool(connectionPool.Id);
            }
        }
    }
}
