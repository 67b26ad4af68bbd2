using DAL;
using MySqlConnector;
using System;

namespace DAL.Tests
{
    /// <summary>
    /// Builds the providers on the stand-in database that stubs/start-database loads.
    /// </summary>
    internal static class TestDatabase
    {
        public static DataProviderFactory Factory()
        {
            string connectionString = Environment.GetEnvironmentVariable("BACKEND_DB") ?? "Server=localhost;Database=backend;User ID=backend;Password=backend";
            return new DataProviderFactory(connectionString, MySqlConnectorFactory.Instance);
        }
    }
}
