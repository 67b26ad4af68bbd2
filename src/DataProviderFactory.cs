using DAL.Repositories;
using System.Data.Common;

namespace DAL
{
    /// <summary>
    /// The library's entry: builds the four data providers on one database. Pass
    /// SqlClientFactory.Instance as providerFactory for SQL Server.
    /// </summary>
    public class DataProviderFactory
    {
        public DataProviderFactory(string connectionString, DbProviderFactory providerFactory)
        {
            DbContext dbContext = new DbContext(connectionString, providerFactory);
            // The three store providers share one repository.
            StoreRepository storeRepository = new StoreRepository(dbContext);
            CastingStockDataProvider = new CastingStockDataProvider(storeRepository);
            ItemStockDataProvider = new ItemStockDataProvider(storeRepository);
            StoreDataProvider = new StoreDataProvider(storeRepository);
            WhatsappAPIDataProvider = new WhatsappAPIDataProvider(new WhatsappAPIRepository(dbContext));
        }

        public CastingStockDataProvider CastingStockDataProvider { get; }

        public ItemStockDataProvider ItemStockDataProvider { get; }

        public StoreDataProvider StoreDataProvider { get; }

        public WhatsappAPIDataProvider WhatsappAPIDataProvider { get; }
    }
}
