/*
 * Reads the connection string from the BACKEND_DB environment variable, builds the providers over
 * MySqlConnector, then runs one synchronous and one awaited report and writes every cell of each
 * returned table to the console.
 */
using DAL;
using MySqlConnector;
using System;
using System.Data;

// Builds the providers on the stand-in database and prints two reports for made-up filters.
string connectionString = Environment.GetEnvironmentVariable("BACKEND_DB") ?? "Server=localhost;Database=backend;User ID=backend;Password=backend";
DataProviderFactory factory = new DataProviderFactory(connectionString, MySqlConnectorFactory.Instance);

Print("GetHeatWiseInventory", factory.CastingStockDataProvider.GetHeatWiseInventory(Guid.NewGuid(), 42));
Print("PendingJobWorkStatus", await factory.WhatsappAPIDataProvider.PendingJobWorkStatus(1, Guid.NewGuid()));

static void Print(string report, DataTable table)
{
    Console.WriteLine(report + ":");
    foreach (DataRow row in table.Rows)
    {
        foreach (DataColumn column in table.Columns)
        {
            // A DBNull cell prints as an empty value, since DBNull converts to an empty string.
            Console.WriteLine($"  {column.ColumnName} = {row[column]}");
        }
    }
}
