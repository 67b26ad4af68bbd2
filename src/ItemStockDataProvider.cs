/*
 * Forwards item-level stock queries (expiry, transaction, balance, dead-inventory, GRN-wise and
 * stock-out lists) to a shared StoreRepository. Each call passes its arguments through in the same
 * order and returns the repository's DataTable or count unchanged. The optional parameters below
 * supply their default values explicitly to the repository when a caller omits them.
 */
using System;
using System.Data;

namespace DAL
{
    /// <summary>
    /// Provides access to data on a SQL database.
    /// </summary>
    public sealed class ItemStockDataProvider : BaseDataProvider
    {
        /// <summary>
        /// Assigned only in the constructor and used by every method. A null here surfaces only
        /// when a method is first called.
        /// </summary>
        StoreRepository storeRepository;

        #region Constructors
        internal ItemStockDataProvider(StoreRepository storeRepository)
        {
            this.storeRepository = storeRepository;
        }
        #endregion
        /// <summary>
        /// Casting Expiry Report
        /// </summary> 
        /// <returns></returns>
        public DataTable GetRawMaterialDetailsWithExpiryCard(DateTime startDate, DateTime endDate, Guid itemId, Guid itemTypeId, Guid itemCategoryId, Guid itemGroupId, bool checkExpired, bool shelfLife)
        {
            // checkExpired and shelfLife are adjacent bools at the end of the list, so swapping
            // them would compile without warning.
            return storeRepository.GetRawMaterialDetailsWithExpiryCard(startDate, endDate, itemId, itemTypeId, itemCategoryId, itemGroupId, checkExpired, shelfLife);
        }

        public DataTable GetStockTransactionReport(DateTime startDate, DateTime endDate, Guid castingId, bool isTransection, int entityId, bool withBatchDetails)
        {
            // withBatchDetails is forwarded last, after entityId, matching the repository's
            // parameter order.
            return storeRepository.GetStockTransactionReport(startDate, endDate, castingId, isTransection,entityId, withBatchDetails);
        }

        public DataTable GetItemBalancedStockDteWise(bool isStockDeduct, DateTime startDate, DateTime endDate, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, bool isIncludeZero, bool isFloorStockDisplay, int entityId)
        {
            return storeRepository.GetItemBalancedStockDteWise(isStockDeduct, startDate, endDate, itemId, groupId, subGroupId, typeId, isIncludeZero, isFloorStockDisplay,entityId);
        }
        /// <summary>
        /// When a caller omits isDeadItemList, false is what the repository receives.
        /// </summary>
        public DataTable GetDeadInventoryDetails(int Days, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId, bool isDeadItemList = false)
        {
            return storeRepository.GetDeadInventoryDetails(Days, itemId, groupId, subGroupId, typeId, entityId, isDeadItemList);
        }
        /// <summary>
        /// parameter defaults to 2 when omitted. The value is passed straight through, and this
        /// wrapper gives it no meaning of its own.
        /// </summary>
        public Int32 UpdateDeadInventoryDays(int Days, int parameter = 2)
        {
            return storeRepository.UpdateDeadInventoryDays(Days, parameter);
        }

        public DataTable GetGRNWiseStock(DateTime startDate, DateTime endDate, Guid itemId, Guid groupId, Guid subGroupId, Guid typeId, int entityId)
        {
            return storeRepository.GetGRNWiseStock(startDate, endDate, itemId, groupId, subGroupId, typeId, entityId);
        }

        /// <summary>
        /// stockFlag defaults to 0 when omitted. castingName and plantId are strings, while the
        /// other identifiers are Guids or the int entityId.
        /// </summary>
        public DataTable GetTopInvemtoryByStore(DateTime startDate, DateTime endDate, bool isCasting, bool isInwardBatchWise, Guid castingId, Guid customerId, string castingName, Guid itemGroupId, Guid itemSubGroupId, Guid itemtypeId, int entityId, string plantId, int stockFlag = 0)
        {
            return storeRepository.GetTopInvemtoryByStore(startDate, endDate, isCasting, isInwardBatchWise, castingId, customerId, castingName, itemGroupId, itemSubGroupId, itemtypeId, entityId, plantId, stockFlag);
        }

        public DataTable GetGRNWiseInventoryValue(Guid itemid, Guid itemGroupId, Guid itemSubGroupId, Guid itemtypeId, int entityId, string plantId, int stockFlag = 0)
        {
            // Shares the same default stockFlag of 0 as the store-wise method above.
            return storeRepository.GetGRNWiseInventoryValue(itemid, itemGroupId, itemSubGroupId, itemtypeId, entityId, plantId, stockFlag);
        }

        /// <summary>
        /// Stock out item list helper
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="plantId"></param>
        /// <param name="ItemID"></param>
        /// <param name="ItemName"></param>
        /// <param name="ItemGroup"></param>
        /// <param name="ItemCategory"></param>
        /// <param name="Itemtype"></param>
        /// <returns></returns>
        public DataTable GetStockOutItemList(int entityId, string plantId, System.Guid ItemID, string ItemName, System.Guid ItemGroup, System.Guid ItemCategory, System.Guid Itemtype)
        {
            // The Guid filters are forwarded as given. Any meaning for Guid.Empty is decided by
            // the repository, not here.
            return storeRepository.GetStockOutItemList(entityId, plantId, ItemID, ItemName, ItemGroup, ItemCategory, Itemtype);
        }


    }
}
