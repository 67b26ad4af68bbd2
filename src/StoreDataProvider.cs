/*
 * Forwards store, consumption, core, mold, outward, inward and stock-breakup report queries to one
 * StoreRepository and returns its results unchanged. Arguments keep their order and values.
 * Several methods take runs of same-typed parameters, so reorderings compile silently. Two methods
 * accept a StockRequestContext object instead of loose filters. The last two return tasks that
 * they await, so repository exceptions reach the awaiting caller. The constructor is internal, so
 * only code in the DAL assembly creates instances.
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
    public sealed class StoreDataProvider : BaseDataProvider
    {
        /// <summary>
        /// Set by the constructor. Every method reads it, with or without the "this." prefix; both
        /// forms refer to the same field.
        /// </summary>
        StoreRepository storeRepository;

        #region Constructors
        /// <summary>
        /// Stores the given repository without a null check.
        /// </summary>
        internal StoreDataProvider(StoreRepository storeRepository)
        {
            this.storeRepository = storeRepository;
        }
        #endregion
        /// <summary>
        /// rateType and parameter are both ints, and inwardBatchWise is a bool between them. Each
        /// is forwarded without validation.
        /// </summary>
        public DataTable GetConsuptionReport(DateTime startDate, DateTime endDate, Guid purchaseItemId, Guid itemGroup, Guid itemSubGroup, int rateType, bool inwardBatchWise, int parameter, int entityId, string plantId)
        {
            return storeRepository.GetConsuptionReport(startDate, endDate, purchaseItemId, itemGroup, itemSubGroup, rateType, inwardBatchWise, parameter, entityId, plantId);
        }

        /// <summary>
        /// Gets the core stock report.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="castingId">The casting identifier.</param>
        /// <param name="coreBoxId">The core box identifier.</param>
        /// <returns></returns>
        public DataTable GetCoreStockReport(int parameter, DateTime startDate, DateTime endDate, Guid castingId, Guid coreBoxId, int entityId, string plantId,bool UsedFor)
        {
            // UsedFor is the trailing bool. entityId, plantId and UsedFor are forwarded even
            // though the XML comment above lists only five parameters.
            return storeRepository.GetCoreStockReport(parameter, startDate, endDate, castingId, coreBoxId, entityId, plantId, UsedFor);
        }

        public DataTable GetAllOutwardData(Guid customerId, Guid purchaseItemId, Guid purchaseOrderId, int entityId, string plantIdString)
        {
            // plantIdString is the plant filter in string form, forwarded unchanged.
            return storeRepository.GetAllOutwardData(customerId, purchaseItemId, purchaseOrderId, entityId, plantIdString);
        }

        public DataSet GetInhouseVsPurchaseCastingStock(Guid castingId, int entityId, string plantId)
        {
            // Returns a DataSet rather than a DataTable, so the caller may receive several tables
            // from one call.
            return storeRepository.GetInhouseVsPurchaseCastingStock(castingId, entityId, plantId);
        }

        public DataTable GetLastEntryDeialOfStore(Guid itemId, bool isInwardBatchWise, int entityId)
        {
            return this.storeRepository.GetLastEntryDeialOfStore(itemId, isInwardBatchWise, entityId);
        }

        public DataTable GetAllPendingInwardForStoreSummary(Guid itemId, DateTime startDate, DateTime endDate, int isInward)
        {
            // isInward is an int, not a bool, so any integer value is forwarded.
            return this.storeRepository.GetAllPendingInwardForStoreSummary(itemId, startDate, endDate, isInward);
        }

        public DataTable GetMaterialInwardForStoreSummary(Guid itemId, DateTime startDate, DateTime endDate)
        {
            return this.storeRepository.GetMaterialInwardForStoreSummary(itemId, startDate, endDate);
        }

        public DataTable GetMaterialIssueForStoreSummary(Guid itemId, DateTime startDate, DateTime endDate)
        {
            return this.storeRepository.GetMaterialIssueForStoreSummary(itemId, startDate, endDate);
        }

        public DataTable GetRawMaterialRejectionStoreSummary(Guid itemId, DateTime startDate, DateTime endDate)
        {
            return this.storeRepository.GetRawMaterialRejectionStoreSummary(itemId, startDate, endDate);
        }

        /// <summary>
        /// Gets the stock register.
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="isStockDeduct">if set to <c>true</c> [is stock deduct].</param>
        /// <returns></returns>
        public DataTable GetStockRegister(Guid itemId, DateTime startDate, DateTime endDate, bool isStockDeduct,int entityId)
        {
            // entityId is forwarded after isStockDeduct, matching the repository's order.
            return storeRepository.GetStockRegister(itemId, startDate, endDate, isStockDeduct,entityId);
        }

        /// <summary>
        /// Gets the month wise register.
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="isStockDeduct">if set to <c>true</c> [is stock deduct].</param>
        /// <returns></returns>
        public DataTable GetMonthWiseRegister(Guid itemId, DateTime startDate, DateTime endDate, bool isStockDeduct,int entityId)
        {
            // Takes the same parameters in the same order as GetStockRegister, but calls a
            // different repository method.
            return storeRepository.GetMonthWiseRegister(itemId, startDate, endDate, isStockDeduct, entityId);
        }

        /// <summary>
        /// Gets the top5 materials.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns></returns>
        public DataTable GetTop5SalesInventoryItems(string unit, int entityId, string plantId)
        {
            // unit is forwarded as a string without checks.
            return storeRepository.GetTop5SalesInventoryItems(unit, entityId, plantId);
        }

        public DataTable GetInventoryDetails(bool includeZero, Guid purchaseItemId, Guid itemType, Guid itemGroup, Guid itemSubGroup, int entityId, string plantId,string PageType, string castingName)
        {
            // PageType and castingName are adjacent strings, so passing them in the wrong order
            // would compile.
            return storeRepository.GetInventoryDetails(includeZero, purchaseItemId, itemType, itemGroup, itemSubGroup, entityId, plantId, PageType, castingName);
        }

        public DataTable GetItemInventoryDetailsRMDownload(bool includeZero, Guid purchaseItemId, Guid itemType, Guid itemGroup, 
            Guid itemSubGroup, int entityId, string plantId, string PageType, string castingName)
        {
            // Same parameters and order as GetInventoryDetails, but calls a separate repository
            // method.
            return storeRepository.GetItemInventoryDetailsRMDownload(includeZero, purchaseItemId, itemType, itemGroup, itemSubGroup, 
                entityId, plantId, PageType, castingName);
        }

        public DataTable GetInventoryDetailsFG(bool includeZero, bool isHNSWise, Guid castingId, Guid customerId,string itemName, Guid customerCategoryId, Guid customerTypeId, int entityId, string plantId)
        {
            // castingId and customerId are adjacent Guids, as are customerCategoryId and
            // customerTypeId. Keep them in this order.
            return storeRepository.GetInventoryDetailsFG(includeZero, isHNSWise, castingId,customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId);
        }
        public DataTable GetInventoryDetailsFGDownload(bool includeZero, bool isHNSWise, bool gradeWise, bool flagForCus, bool active, Guid castingId, Guid customerId, string itemName, Guid customerCategoryId, Guid customerTypeId, int entityId, string plantId)
        {
            // Five bools come first (includeZero, isHNSWise, gradeWise, flagForCus, active). Their
            // positions must match the repository exactly, since any swap compiles.
            return storeRepository.GetInventoryDetailsFGDownload(includeZero, isHNSWise, gradeWise, flagForCus, active, castingId, customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId);
        }

        public DataTable GetUnmappedStock(DAL.Models.StockRequestContext stockRequestContext)
        {
            // The context object is passed on as the same reference. GetBatchWiseStockBreakup
            // takes the same StockRequestContext type.
            return storeRepository.GetUnmappedStock(stockRequestContext);
        }

        public DataTable GetPendingTransferForInward(int entityId, string plantId, int fromPlantId)
        {
            // This method and the two after it share one signature (entityId, plantId,
            // fromPlantId). Only the repository method they call differs.
            return storeRepository.GetPendingTransferForInward(entityId, plantId, fromPlantId);
        }

        public DataTable GetPendingMoldForInward(int entityId, string plantId, int fromPlantId)
        {
            return storeRepository.GetPendingMoldForInward(entityId, plantId, fromPlantId);
        }

        public DataTable GetPendingCoreForInward(int entityId, string plantId, int fromPlantId)
        {
            return storeRepository.GetPendingCoreForInward(entityId, plantId, fromPlantId);
        }
        public DataTable GetMoldingReport(DateTime startDate, DateTime endDate, Guid patternID, long operatorId, bool includeZero, bool availableStock,Guid customerID ,int entityID, string plantId)
        {
            // operatorId is a long, unlike the int and Guid identifiers elsewhere in this class.
            return storeRepository.GetMoldingReport(startDate,endDate,patternID,operatorId,includeZero, availableStock, customerID, entityID, plantId);
        }
        public DataTable PendingReturnReport(Guid customerId, Guid issueId, DateTime dateFrom, DateTime dateTo, string isSandOrDie)
        {
            // isSandOrDie is a string, not a bool, and goes through as given.
            return storeRepository.PendingReturnReport(customerId, issueId, dateFrom, dateTo, isSandOrDie);
        }

        public DataTable GetMoldRequiredForProduction(Guid patternId,Guid castingId, DateTime startDate, DateTime endDate, bool isPlan, int entityID, string plantId)
        {
            // patternId comes before castingId here, matching the repository call.
            return storeRepository.GetMoldRequiredForProduction(patternId, castingId, startDate, endDate, isPlan, entityID, plantId);
        }
       
        public DataTable FetchDieRetificationData(Guid dieId,string dieName,  int entityID)
        {
            return storeRepository.FetchDieRetificationData(dieId, dieName, entityID);
        }

        /// <summary>
        /// Get the fill the Mold and old the days.
        /// </summary>
        /// <returns></returns>
        public DataTable GetFillitemolderDaysGetdata()
        {
            // Takes no filters; the repository decides what rows to return.
            return storeRepository.GetFillitemolderDaysGetdata();
        }

        public DataTable GetWIPolderdays()
        {
            // Also takes no arguments and returns the repository's table as is.
            return storeRepository.GetWIPolderdays();
        }

        public DataTable Investment_castingReport(Guid castingID, string PlantIdString)
        {
            // PlantIdString is a string plant filter, forwarded unchanged.
            return storeRepository.Investment_castingReport(castingID, PlantIdString);
        }


        public DataTable GetPurchaseItemWiseStockBreakup(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, bool isFloorStockDisplay, int PlantId)
        {
            // PlantId here is an int, while most methods in this class take a string plantId.
            return storeRepository.GetPurchaseItemWiseStockBreakup(itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, isFloorStockDisplay, PlantId);
        }

        public DataTable GetPurchaseItemWiseFloorStockBreakup(Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, DateTime startDate, DateTime endDate, bool isIncludeZero, int PlantId)
        {
            // Like the method above, but without the isFloorStockDisplay flag.
            return storeRepository.GetPurchaseItemWiseFloorStockBreakup(itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero,PlantId);
        }

        public async Task<DataTable> GetBatchWiseStockBreakup(DAL.Models.StockRequestContext obj)
        {
            // Awaits the repository task. The context object reaches the repository as the same
            // reference.
            return await storeRepository.GetBatchWiseStockBreakup(obj);
        }

        public async Task<DataSet> GetJobOutBreakUpByCastingId(Guid castingId)
        {
            // Returns a DataSet, so a single call can hold several tables.
            return await storeRepository.GetJobOutBreakUpByCastingId(castingId);
        }
    }
}
