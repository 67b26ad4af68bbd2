/*
 * Maps each store, casting and item stock call onto one stored procedure through the DbContext,
 * handing the arguments over as an anonymous object whose member names become the "@"-prefixed
 * parameter names. Most calls are synchronous and block the caller for the whole round trip; the
 * few returning Task run the same work on the thread pool. Each call opens and disposes its own
 * connection and none passes a connection id, so no two calls share a transaction. Multi-result
 * procedures come back as a DataSet, the rest as the first result table or, for writes, an
 * affected-row count.
 */
using System;
using System.Data;
using System.Threading.Tasks;

namespace DAL
{
    /// <summary>
    /// Runs every call of the casting stock, item stock and store providers as the stored
    /// procedure of the same name.
    /// </summary>
    internal class StoreRepository
    {
        /// <summary>
        /// The same DbContext instance the factory gives WhatsappAPIRepository; it is this
        /// repository's only state, so concurrent calls share nothing but that context.
        /// </summary>
        private readonly DbContext dbContext;

        public StoreRepository(DbContext dbContext)
        {
            this.dbContext = dbContext;
        }

        /// <summary>
        /// Synchronous: the adapter's Fill opens the closed connection itself and closes it
        /// afterwards, and every result set lands in the DataSet as Table, Table1 and so on.
        /// </summary>
        public DataSet GetRejAndJobOutQtyForCastingTransactionReport(Guid castingId, int metalId)
        {
            return dbContext.GetDataSet("GetRejAndJobOutQtyForCastingTransactionReport", new { castingId, metalId });
        }

        /// <summary>
        /// Runs on the thread pool, so a database error surfaces when the task is awaited, not at
        /// the call; the DateTime values are sent exactly as passed.
        /// </summary>
        public Task<DataSet> GetCastingTransectionReport(Guid castingId, int metalId, DateTime startDate, DateTime endDate, bool isTransection)
        {
            return dbContext.GetDataSetAsync("GetCastingTransectionReport", new { castingId, metalId, startDate, endDate, isTransection });
        }

        public Int32 UpdateWIPDays(int Days)
        {
            return dbContext.ExecuteNonQuery("UpdateWIPDays", new { Days });
        }

        /// <summary>
        /// Fifteen properties become fifteen parameters in declaration order, named after the
        /// arguments, so renaming one here changes what is sent; castingName, plantId and heatCode
        /// become DBNull when null.
        /// </summary>
        public DataSet GetInventoryReport(Guid castingId, string castingName, Guid customerId, int metalId, int batchId, bool showHeatWise, bool isKg, bool showHeatCodeWise, int entityId, string plantId, string heatCode, int isMachineShop, int days, bool iscustomerwise, Guid customerGroupId)
        {
            return dbContext.GetDataSet("GetInventoryReport", new { castingId, castingName, customerId, metalId, batchId, showHeatWise, isKg, showHeatCodeWise, entityId, plantId, heatCode, isMachineShop, days, iscustomerwise, customerGroupId });
        }

        /// <summary>
        /// Only the first result set is returned; later ones are discarded, and a procedure that
        /// returns none throws IndexOutOfRangeException here.
        /// </summary>
        public DataTable GetWipProcessCost(Guid castingId, string castingName, int entityId, Guid processId, int metalId, bool ispendingcost)
        {
            return dbContext.GetDataTable("GetWipProcessCost", new { castingId, castingName, entityId, processId, metalId, ispendingcost });
        }

        public DataSet GetInventoryReportValueWise(Guid castingId, string castingName, Guid customerId, int metalId, int entityId, string plantId, Guid customerGroupId)
        {
            return dbContext.GetDataSet("GetInventoryReportValueWise", new { castingId, castingName, customerId, metalId, entityId, plantId, customerGroupId });
        }

        /// <summary>
        /// Guid and bool arguments are value types and always carry a value; only null strings such
        /// as castingName or plantId are replaced by DBNull.
        /// </summary>
        public DataTable GetCustomerWiseStockBreakup(DateTime startDate, DateTime endDate, Guid castingId, string castingName, Guid customerId, Guid customerOrderId, bool active, bool isProductionDate, bool isUOM, int entityId, string plantId)
        {
            return dbContext.GetDataTable("GetCustomerWiseStockBreakup", new { startDate, endDate, castingId, castingName, customerId, customerOrderId, active, isProductionDate, isUOM, entityId, plantId });
        }

        public DataTable GetStockTransferBreakUp(Guid customerId, DateTime startDate, DateTime endDate)
        {
            return dbContext.GetDataTable("GetStockTransferBreakUp", new { customerId, startDate, endDate });
        }

        public DataTable GetCustomerwiseCastingwiseStockBreakup(DateTime startDate, DateTime endDate, Guid castingId, Guid patternId, string castingName, Guid customerId, Guid customerGroupId, int metalId, bool isProductionDate, int entityId, string plantId, int pageType, int plantIdInt, bool OrderApprovalRequire)
        {
            return dbContext.GetDataTable("GetCustomerwiseCastingwiseStockBreakup", new { startDate, endDate, castingId, patternId, castingName, customerId, customerGroupId, metalId, isProductionDate, entityId, plantId, pageType, plantIdInt, OrderApprovalRequire });
        }

        public DataTable GetHeatWiseInventory(Guid castingId, int batchId)
        {
            return dbContext.GetDataTable("GetHeatWiseInventory", new { castingId, batchId });
        }

        /// <summary>
        /// Same ten arguments as GetExcessStockReportGradeWise below; the two differ only in the
        /// procedure called.
        /// </summary>
        public DataTable GetExcessStockReportTotalStockWise(Guid dieId, Guid castingId, string itemName, Guid customerId, int metalId, string metalType, bool isShowAll, bool isIncludeSaftyStock, int entityId, string plantId)
        {
            return dbContext.GetDataTable("GetExcessStockReportTotalStockWise", new { dieId, castingId, itemName, customerId, metalId, metalType, isShowAll, isIncludeSaftyStock, entityId, plantId });
        }

        public DataTable GetExcessStockReportGradeWise(Guid dieId, Guid castingId, string itemName, Guid customerId, int metalId, string metalType, bool isShowAll, bool isIncludeSaftyStock, int entityId, string plantId)
        {
            return dbContext.GetDataTable("GetExcessStockReportGradeWise", new { dieId, castingId, itemName, customerId, metalId, metalType, isShowAll, isIncludeSaftyStock, entityId, plantId });
        }

        /// <summary>
        /// dataXML is sent as an ordinary string parameter whose type the provider infers from the
        /// value; the XML inside is not checked here.
        /// </summary>
        public int Insert_ProcessRate(string dataXML, int uomId)
        {
            return dbContext.ExecuteNonQuery("Insert_ProcessRate", new { dataXML, uomId });
        }

        /// <summary>
        /// Four Guid filters and two bools; none can arrive as DBNull, so the procedure always
        /// receives concrete values for them.
        /// </summary>
        public DataTable GetRawMaterialDetailsWithExpiryCard(DateTime startDate, DateTime endDate, Guid itemId, Guid itemTypeId, Guid itemCategoryId, Guid itemGroupId, bool checkExpired, bool shelfLife)
        {
            return dbContext.GetDataTable("GetRawMaterialDetailsWithExpiryCard", new { startDate, endDate, itemId, itemTypeId, itemCategoryId, itemGroupId, checkExpired, shelfLife });
        }

        public DataTable GetStockTransactionReport(DateTime startDate, DateTime endDate, Guid castingId, bool isTransection, int entityId, bool withBatchDetails)
        {
            return dbContext.GetDataTable("GetStockTransactionReport", new { startDate, endDate, castingId, isTransection, entityId, withBatchDetails });
        }

        public DataTable GetItemBalancedStockDteWise(bool isStockDeduct, DateTime startDate, DateTime endDate, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, bool isIncludeZero, bool isFloorStockDisplay, int entityId)
        {
            return dbContext.GetDataTable("GetItemBalancedStockDteWise", new { isStockDeduct, startDate, endDate, itemId, groupId, subGroupId, typeId, isIncludeZero, isFloorStockDisplay, entityId });
        }

        public DataTable GetDeadInventoryDetails(int Days, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, bool isDeadItemList)
        {
            return dbContext.GetDataTable("GetDeadInventoryDetails", new { Days, itemId, groupId, subGroupId, typeId, entityId, isDeadItemList });
        }

        /// <summary>
        /// Returns the provider's affected-row count; under ADO.NET's rules a procedure that
        /// reports no count yields -1 rather than 0.
        /// </summary>
        public Int32 UpdateDeadInventoryDays(int Days, int parameter)
        {
            return dbContext.ExecuteNonQuery("UpdateDeadInventoryDays", new { Days, parameter });
        }

        public DataTable GetGRNWiseStock(DateTime startDate, DateTime endDate, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId)
        {
            return dbContext.GetDataTable("GetGRNWiseStock", new { startDate, endDate, itemId, groupId, subGroupId, typeId, entityId });
        }

        /// <summary>
        /// Thirteen parameters; the command text GetTopInvemtoryByStore is sent exactly as spelled,
        /// so the stored procedure must carry that same name.
        /// </summary>
        public DataTable GetTopInvemtoryByStore(DateTime startDate, DateTime endDate, bool isCasting, bool isInwardBatchWise, Guid castingId, Guid customerId, string castingName, Guid itemGroupId, Guid itemSubGroupId, Guid itemtypeId, int entityId, string plantId, int stockFlag)
        {
            return dbContext.GetDataTable("GetTopInvemtoryByStore", new { startDate, endDate, isCasting, isInwardBatchWise, castingId, customerId, castingName, itemGroupId, itemSubGroupId, itemtypeId, entityId, plantId, stockFlag });
        }

        public DataTable GetGRNWiseInventoryValue(Guid itemid, Guid itemGroupId, Guid itemSubGroupId, Guid itemtypeId, int entityId, string plantId, int stockFlag)
        {
            return dbContext.GetDataTable("GetGRNWiseInventoryValue", new { itemid, itemGroupId, itemSubGroupId, itemtypeId, entityId, plantId, stockFlag });
        }

        /// <summary>
        /// System.Guid is the same type as Guid; ItemID, ItemName, ItemGroup, ItemCategory and
        /// Itemtype are sent with that casing.
        /// </summary>
        public DataTable GetStockOutItemList(int entityId, string plantId, System.Guid ItemID, string ItemName, System.Guid ItemGroup, System.Guid ItemCategory, System.Guid Itemtype)
        {
            return dbContext.GetDataTable("GetStockOutItemList", new { entityId, plantId, ItemID, ItemName, ItemGroup, ItemCategory, Itemtype });
        }

        public DataTable GetConsuptionReport(DateTime startDate, DateTime endDate, Guid purchaseItemId, Guid itemGroup, Guid itemSubGroup, int rateType, bool inwardBatchWise, int parameter, int entityId, string plantId)
        {
            return dbContext.GetDataTable("GetConsuptionReport", new { startDate, endDate, purchaseItemId, itemGroup, itemSubGroup, rateType, inwardBatchWise, parameter, entityId, plantId });
        }

        public DataTable GetCoreStockReport(int parameter, DateTime startDate, DateTime endDate, Guid castingId, Guid coreBoxId, int entityId, string plantId, bool UsedFor)
        {
            return dbContext.GetDataTable("GetCoreStockReport", new { parameter, startDate, endDate, castingId, coreBoxId, entityId, plantId, UsedFor });
        }

        public DataTable GetAllOutwardData(Guid customerId, Guid purchaseItemId, Guid purchaseOrderId, int entityId, string plantIdString)
        {
            return dbContext.GetDataTable("GetAllOutwardData", new { customerId, purchaseItemId, purchaseOrderId, entityId, plantIdString });
        }

        /// <summary>
        /// Returns every result set, unlike the DataTable calls around it.
        /// </summary>
        public DataSet GetInhouseVsPurchaseCastingStock(Guid castingId, int entityId, string plantId)
        {
            return dbContext.GetDataSet("GetInhouseVsPurchaseCastingStock", new { castingId, entityId, plantId });
        }

        public DataTable GetLastEntryDeialOfStore(Guid itemId, bool isInwardBatchWise, int entityId)
        {
            return dbContext.GetDataTable("GetLastEntryDeialOfStore", new { itemId, isInwardBatchWise, entityId });
        }

        /// <summary>
        /// isInward is an int parameter, unlike the bool flags elsewhere.
        /// </summary>
        public DataTable GetAllPendingInwardForStoreSummary(Guid itemId, DateTime startDate, DateTime endDate, int isInward)
        {
            return dbContext.GetDataTable("GetAllPendingInwardForStoreSummary", new { itemId, startDate, endDate, isInward });
        }

        public DataTable GetMaterialInwardForStoreSummary(Guid itemId, DateTime startDate, DateTime endDate)
        {
            return dbContext.GetDataTable("GetMaterialInwardForStoreSummary", new { itemId, startDate, endDate });
        }

        public DataTable GetMaterialIssueForStoreSummary(Guid itemId, DateTime startDate, DateTime endDate)
        {
            return dbContext.GetDataTable("GetMaterialIssueForStoreSummary", new { itemId, startDate, endDate });
        }

        public DataTable GetRawMaterialRejectionStoreSummary(Guid itemId, DateTime startDate, DateTime endDate)
        {
            return dbContext.GetDataTable("GetRawMaterialRejectionStoreSummary", new { itemId, startDate, endDate });
        }

        /// <summary>
        /// GetMonthWiseRegister below sends the same five parameters to a different procedure.
        /// </summary>
        public DataTable GetStockRegister(Guid itemId, DateTime startDate, DateTime endDate, bool isStockDeduct, int entityId)
        {
            return dbContext.GetDataTable("GetStockRegister", new { itemId, startDate, endDate, isStockDeduct, entityId });
        }

        public DataTable GetMonthWiseRegister(Guid itemId, DateTime startDate, DateTime endDate, bool isStockDeduct, int entityId)
        {
            return dbContext.GetDataTable("GetMonthWiseRegister", new { itemId, startDate, endDate, isStockDeduct, entityId });
        }

        /// <summary>
        /// A string unit filter and a string plantId; either left null reaches the procedure as
        /// DBNull.
        /// </summary>
        public DataTable GetTop5SalesInventoryItems(string unit, int entityId, string plantId)
        {
            return dbContext.GetDataTable("GetTop5SalesInventoryItems", new { unit, entityId, plantId });
        }

        /// <summary>
        /// Same nine arguments as GetItemInventoryDetailsRMDownload below; only the procedure
        /// differs.
        /// </summary>
        public DataTable GetInventoryDetails(bool includeZero, Guid purchaseItemId, Guid itemType, Guid itemGroup, Guid itemSubGroup, int entityId, string plantId, string PageType, string castingName)
        {
            return dbContext.GetDataTable("GetInventoryDetails", new { includeZero, purchaseItemId, itemType, itemGroup, itemSubGroup, entityId, plantId, PageType, castingName });
        }

        public DataTable GetItemInventoryDetailsRMDownload(bool includeZero, Guid purchaseItemId, Guid itemType, Guid itemGroup, Guid itemSubGroup, int entityId, string plantId, string PageType, string castingName)
        {
            return dbContext.GetDataTable("GetItemInventoryDetailsRMDownload", new { includeZero, purchaseItemId, itemType, itemGroup, itemSubGroup, entityId, plantId, PageType, castingName });
        }

        /// <summary>
        /// GetInventoryDetailsFGDownload below takes these filters plus gradeWise, flagForCus and
        /// active.
        /// </summary>
        public DataTable GetInventoryDetailsFG(bool includeZero, bool isHNSWise, Guid castingId, Guid customerId, string itemName, Guid customerCategoryId, Guid customerTypeId, int entityId, string plantId)
        {
            return dbContext.GetDataTable("GetInventoryDetailsFG", new { includeZero, isHNSWise, castingId, customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId });
        }

        public DataTable GetInventoryDetailsFGDownload(bool includeZero, bool isHNSWise, bool gradeWise, bool flagForCus, bool active, Guid castingId, Guid customerId, string itemName, Guid customerCategoryId, Guid customerTypeId, int entityId, string plantId)
        {
            return dbContext.GetDataTable("GetInventoryDetailsFGDownload", new { includeZero, isHNSWise, gradeWise, flagForCus, active, castingId, customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId });
        }

        /// <summary>
        /// The context's four properties are read while the anonymous object is built, so a null
        /// stockRequestContext throws NullReferenceException before any database work.
        /// </summary>
        public DataTable GetUnmappedStock(DAL.Models.StockRequestContext stockRequestContext)
        {
            return dbContext.GetDataTable("GetUnmappedStock", new { stockRequestContext.CastingId, stockRequestContext.CustomerId, stockRequestContext.EntityId, stockRequestContext.PlantId });
        }

        /// <summary>
        /// This and the two methods after it take the same three parameters and differ only in the
        /// procedure they run.
        /// </summary>
        public DataTable GetPendingTransferForInward(int entityId, string plantId, int fromPlantId)
        {
            return dbContext.GetDataTable("GetPendingTransferForInward", new { entityId, plantId, fromPlantId });
        }

        public DataTable GetPendingMoldForInward(int entityId, string plantId, int fromPlantId)
        {
            return dbContext.GetDataTable("GetPendingMoldForInward", new { entityId, plantId, fromPlantId });
        }

        public DataTable GetPendingCoreForInward(int entityId, string plantId, int fromPlantId)
        {
            return dbContext.GetDataTable("GetPendingCoreForInward", new { entityId, plantId, fromPlantId });
        }

        /// <summary>
        /// operatorId is a long, so the provider gets a 64-bit integer parameter; entityID and
        /// customerID keep their casing.
        /// </summary>
        public DataTable GetMoldingReport(DateTime startDate, DateTime endDate, Guid patternID, long operatorId, bool includeZero, bool availableStock, Guid customerID, int entityID, string plantId)
        {
            return dbContext.GetDataTable("GetMoldingReport", new { startDate, endDate, patternID, operatorId, includeZero, availableStock, customerID, entityID, plantId });
        }

        public DataTable PendingReturnReport(Guid customerId, Guid issueId, DateTime dateFrom, DateTime dateTo, string isSandOrDie)
        {
            return dbContext.GetDataTable("PendingReturnReport", new { customerId, issueId, dateFrom, dateTo, isSandOrDie });
        }

        public DataTable GetMoldRequiredForProduction(Guid patternId, Guid castingId, DateTime startDate, DateTime endDate, bool isPlan, int entityID, string plantId)
        {
            return dbContext.GetDataTable("GetMoldRequiredForProduction", new { patternId, castingId, startDate, endDate, isPlan, entityID, plantId });
        }

        /// <summary>
        /// Both dieId and dieName are sent; a null dieName becomes DBNull while dieId always
        /// carries a Guid.
        /// </summary>
        public DataTable FetchDieRetificationData(Guid dieId, string dieName, int entityID)
        {
            return dbContext.GetDataTable("FetchDieRetificationData", new { dieId, dieName, entityID });
        }

        /// <summary>
        /// The empty anonymous object yields a command with no parameters; an object is still
        /// required because CreateCommand calls GetType on it and would throw on null.
        /// </summary>
        public DataTable GetFillitemolderDaysGetdata()
        {
            return dbContext.GetDataTable("GetFillitemolderDaysGetdata", new { });
        }

        public DataTable GetWIPolderdays()
        {
            return dbContext.GetDataTable("GetWIPolderdays", new { });
        }

        public DataTable Investment_castingReport(Guid castingID, string PlantIdString)
        {
            return dbContext.GetDataTable("Investment_castingReport", new { castingID, PlantIdString });
        }

        /// <summary>
        /// PlantId is an int here, while most methods above pass plantId as a string.
        /// </summary>
        public DataTable GetPurchaseItemWiseStockBreakup(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, bool isFloorStockDisplay, int PlantId)
        {
            return dbContext.GetDataTable("GetPurchaseItemWiseStockBreakup", new { itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, isFloorStockDisplay, PlantId });
        }

        /// <summary>
        /// Same filters as the breakup above minus isFloorStockDisplay, sent to a separate
        /// procedure.
        /// </summary>
        public DataTable GetPurchaseItemWiseFloorStockBreakup(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, int PlantId)
        {
            return dbContext.GetDataTable("GetPurchaseItemWiseFloorStockBreakup", new { itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, PlantId });
        }

        /// <summary>
        /// The asynchronous form of the same four-property flattening as GetUnmappedStock: a null
        /// obj throws from the call itself, while database errors fault the returned task.
        /// </summary>
        public Task<DataTable> GetBatchWiseStockBreakup(DAL.Models.StockRequestContext obj)
        {
            return dbContext.GetDataTableAsync("GetBatchWiseStockBreakup", new { obj.CastingId, obj.CustomerId, obj.EntityId, obj.PlantId });
        }

        /// <summary>
        /// Task.Run wraps the synchronous Fill, so the task occupies a thread-pool thread for the
        /// whole query.
        /// </summary>
        public Task<DataSet> GetJobOutBreakUpByCastingId(Guid castingId)
        {
            return dbContext.GetDataSetAsync("GetJobOutBreakUpByCastingId", new { castingId });
        }
    }
}
