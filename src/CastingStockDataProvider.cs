/*
 * Exposes casting stock, inventory, WIP-cost and excess-stock report queries to callers outside
 * the DAL assembly. Each method forwards its arguments, unchanged and in the same order, to one
 * StoreRepository held in a field, and returns the repository's result as is. No method adds
 * checks, caching or conversion, so empty results, nulls and exceptions all come straight from the
 * repository. Only code inside the assembly can build an instance, because the constructor is
 * internal.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace DAL
{
    /// <summary>
    /// Provides access to data on a SQL database.
    /// </summary>
    public sealed class CastingStockDataProvider : BaseDataProvider
    {
        /// <summary>
        /// Set once by the constructor and read by every method. It is not readonly, but nothing in
        /// this class reassigns it. A null passed to the constructor is stored as is and only
        /// fails, with a NullReferenceException, on the first forwarded call.
        /// </summary>
        StoreRepository storeRepository;

        #region Constructors
        /// <summary>
        /// Internal, so outside callers cannot choose the repository. They get an instance from
        /// code in the DAL assembly.
        /// </summary>
        internal CastingStockDataProvider(StoreRepository storeRepository)
        {
            this.storeRepository = storeRepository;
        }
        #endregion
        /// <summary>
        /// Synchronous, and returns a DataSet, so one call can hand back several result tables.
        /// castingId and metalId are the only filters passed on.
        /// </summary>
        public DataSet GetRejAndJobOutQtyForCastingTransactionReport(Guid castingId, int metalId)
        {
            return storeRepository.GetRejAndJobOutQtyForCastingTransactionReport(castingId, metalId);
        }

        /// <summary>
        /// Awaits the repository task, so a faulted task rethrows its exception to whoever awaits
        /// this method. Nothing here checks that startDate comes before endDate.
        /// </summary>
        public async Task<DataSet> GetCastingTransectionReport(Guid castingId, int metalId, DateTime startDate, DateTime endDate, bool isTransection)
        {
            return await storeRepository.GetCastingTransectionReport(castingId, metalId, startDate, endDate, isTransection);
        }

        /// <summary>
        /// Days is not range-checked here, so zero or negative values reach the repository
        /// unchanged. The Int32 it returns is passed back without interpretation.
        /// </summary>
        public Int32 UpdateWIPDays(int Days)
        {
            return storeRepository.UpdateWIPDays(Days);
        }

        /// <summary>
        /// All fifteen arguments are passed positionally. Keep their order matched to the
        /// repository's signature: showHeatWise, isKg and showHeatCodeWise are three adjacent
        /// bools, and metalId, batchId, entityId, isMachineShop and days are all ints, so a swap
        /// would still compile. Note that isMachineShop is an int, not a bool.
        /// </summary>
        public DataSet GetInventoryReport(Guid castingId, string castingName, Guid customerId, int metalId, int batchId, bool showHeatWise, bool isKg, bool showHeatCodeWise, int entityId, string plantId, string heatCode, int isMachineShop, int days, bool iscustomerwise,Guid customerGroupId)
        {
            return storeRepository.GetInventoryReport(castingId, castingName, customerId, metalId, batchId, showHeatWise, isKg, showHeatCodeWise, entityId, plantId, heatCode, isMachineShop, days, iscustomerwise, customerGroupId);
        }

        public DataTable GetWipProcessCost(Guid castingId, string castingName, int entityId, Guid processId, int metalId, bool ispendingcost)
        {
            return storeRepository.GetWipProcessCost(castingId, castingName, entityId, processId, metalId, ispendingcost);
        }

        public DataSet GetInventoryReportValueWise(Guid castingId, string castingName, Guid customerId, int metalId, int entityId, string plantId,Guid customerGroupId)
        {
            return storeRepository.GetInventoryReportValueWise(castingId, castingName, customerId, metalId, entityId, plantId, customerGroupId);
        }

        /// <summary>
        /// active, isProductionDate and isUOM are three adjacent bools. Reordering them, here or in
        /// the repository, compiles silently and changes the report.
        /// </summary>
        public DataTable GetCustomerWiseStockBreakup(DateTime startDate, DateTime endDate, Guid castingId, string castingName, Guid customerId, Guid customerOrderId, bool active, bool isProductionDate, bool isUOM, int entityId, string plantId)
        {
            return storeRepository.GetCustomerWiseStockBreakup(startDate, endDate, castingId, castingName, customerId, customerOrderId, active, isProductionDate,isUOM, entityId, plantId);
        }

        public DataTable GetStockTransferBreakUp(Guid customerId, DateTime startDate, DateTime endDate)
        {
            return storeRepository.GetStockTransferBreakUp(customerId, startDate, endDate);
        }

        /// <summary>
        /// Forwards both a string plantId and an int plantIdInt. patternId sits between castingId
        /// and castingName in both this signature and the repository call.
        /// </summary>
        public DataTable GetCustomerwiseCastingwiseStockBreakup(DateTime startDate, DateTime endDate, Guid castingId,Guid patternId, string castingName, Guid customerId, Guid customerGroupId, int metalId, bool isProductionDate, int entityId, string plantId, int pageType,int plantIdInt,bool OrderApprovalRequire)
        {
            return storeRepository.GetCustomerwiseCastingwiseStockBreakup(startDate, endDate, castingId,patternId, castingName, customerId, customerGroupId, metalId, isProductionDate, entityId, plantId, pageType, plantIdInt, OrderApprovalRequire);
        }

        public DataTable GetHeatWiseInventory(Guid castingId, int batchId)
        {
            return storeRepository.GetHeatWiseInventory(castingId, batchId);
        }

        /// <summary>
        /// Excess Stock Report
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public DataTable GetExcessStockReportTotalStockWise(Guid dieId, Guid castingId, string itemName, Guid customerId, int metalId, string metalType, bool isShowAll, bool isIncludeSaftyStock, int entityId, string plantId)
        {
            // The total-stock and grade-wise variants below take identical parameters. Only the
            // repository method they call differs.
            return storeRepository.GetExcessStockReportTotalStockWise(dieId, castingId, itemName, customerId, metalId, metalType, isShowAll, isIncludeSaftyStock, entityId, plantId);
        }

        /// <summary>
        /// Excess Stock Report
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public DataTable GetExcessStockReportGradeWise(Guid dieId, Guid castingId, string itemName, Guid customerId, int metalId, string metalType, bool isShowAll, bool isIncludeSaftyStock, int entityId, string plantId)
        {
            return storeRepository.GetExcessStockReportGradeWise(dieId, castingId, itemName, customerId, metalId, metalType, isShowAll, isIncludeSaftyStock, entityId, plantId);
        }

        /// <summary>
        /// dataXML is forwarded as a raw string, with no parsing or validation in this wrapper.
        /// </summary>
        public int Insert_ProcessRate(string dataXML, int uomId)
        {
            return storeRepository.Insert_ProcessRate(dataXML, uomId);
        }
    }
}
