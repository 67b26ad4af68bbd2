-- Stand-in for the product's SQL Server database, loaded into MariaDB by stubs/start-database.
-- The product's report logic is not rebuilt: every report procedure returns one row of the
-- parameters it received, named and ordered as the repositories pass them.
-- CREATE OR REPLACE throughout, so each load starts the database afresh.

CREATE OR REPLACE PROCEDURE GetRejAndJobOutQtyForCastingTransactionReport(castingId CHAR(36), metalId INT) SELECT castingId, metalId;
CREATE OR REPLACE PROCEDURE GetCastingTransectionReport(castingId CHAR(36), metalId INT, startDate DATETIME, endDate DATETIME, isTransection BOOL) SELECT castingId, metalId, startDate, endDate, isTransection;
CREATE OR REPLACE PROCEDURE GetInventoryReport(castingId CHAR(36), castingName TEXT, customerId CHAR(36), metalId INT, batchId INT, showHeatWise BOOL, isKg BOOL, showHeatCodeWise BOOL, entityId INT, plantId TEXT, heatCode TEXT, isMachineShop INT, days INT, iscustomerwise BOOL, customerGroupId CHAR(36)) SELECT castingId, castingName, customerId, metalId, batchId, showHeatWise, isKg, showHeatCodeWise, entityId, plantId, heatCode, isMachineShop, days, iscustomerwise, customerGroupId;
CREATE OR REPLACE PROCEDURE GetWipProcessCost(castingId CHAR(36), castingName TEXT, entityId INT, processId CHAR(36), metalId INT, ispendingcost BOOL) SELECT castingId, castingName, entityId, processId, metalId, ispendingcost;
CREATE OR REPLACE PROCEDURE GetInventoryReportValueWise(castingId CHAR(36), castingName TEXT, customerId CHAR(36), metalId INT, entityId INT, plantId TEXT, customerGroupId CHAR(36)) SELECT castingId, castingName, customerId, metalId, entityId, plantId, customerGroupId;
CREATE OR REPLACE PROCEDURE GetCustomerWiseStockBreakup(startDate DATETIME, endDate DATETIME, castingId CHAR(36), castingName TEXT, customerId CHAR(36), customerOrderId CHAR(36), active BOOL, isProductionDate BOOL, isUOM BOOL, entityId INT, plantId TEXT) SELECT startDate, endDate, castingId, castingName, customerId, customerOrderId, active, isProductionDate, isUOM, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetStockTransferBreakUp(customerId CHAR(36), startDate DATETIME, endDate DATETIME) SELECT customerId, startDate, endDate;
CREATE OR REPLACE PROCEDURE GetCustomerwiseCastingwiseStockBreakup(startDate DATETIME, endDate DATETIME, castingId CHAR(36), patternId CHAR(36), castingName TEXT, customerId CHAR(36), customerGroupId CHAR(36), metalId INT, isProductionDate BOOL, entityId INT, plantId TEXT, pageType INT, plantIdInt INT, OrderApprovalRequire BOOL) SELECT startDate, endDate, castingId, patternId, castingName, customerId, customerGroupId, metalId, isProductionDate, entityId, plantId, pageType, plantIdInt, OrderApprovalRequire;
CREATE OR REPLACE PROCEDURE GetHeatWiseInventory(castingId CHAR(36), batchId INT) SELECT castingId, batchId;
CREATE OR REPLACE PROCEDURE GetExcessStockReportTotalStockWise(dieId CHAR(36), castingId CHAR(36), itemName TEXT, customerId CHAR(36), metalId INT, metalType TEXT, isShowAll BOOL, isIncludeSaftyStock BOOL, entityId INT, plantId TEXT) SELECT dieId, castingId, itemName, customerId, metalId, metalType, isShowAll, isIncludeSaftyStock, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetExcessStockReportGradeWise(dieId CHAR(36), castingId CHAR(36), itemName TEXT, customerId CHAR(36), metalId INT, metalType TEXT, isShowAll BOOL, isIncludeSaftyStock BOOL, entityId INT, plantId TEXT) SELECT dieId, castingId, itemName, customerId, metalId, metalType, isShowAll, isIncludeSaftyStock, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetRawMaterialDetailsWithExpiryCard(startDate DATETIME, endDate DATETIME, itemId CHAR(36), itemTypeId CHAR(36), itemCategoryId CHAR(36), itemGroupId CHAR(36), checkExpired BOOL, shelfLife BOOL) SELECT startDate, endDate, itemId, itemTypeId, itemCategoryId, itemGroupId, checkExpired, shelfLife;
CREATE OR REPLACE PROCEDURE GetStockTransactionReport(startDate DATETIME, endDate DATETIME, castingId CHAR(36), isTransection BOOL, entityId INT, withBatchDetails BOOL) SELECT startDate, endDate, castingId, isTransection, entityId, withBatchDetails;
CREATE OR REPLACE PROCEDURE GetItemBalancedStockDteWise(isStockDeduct BOOL, startDate DATETIME, endDate DATETIME, itemId CHAR(36), groupId CHAR(36), subGroupId CHAR(36), typeId CHAR(36), isIncludeZero BOOL, isFloorStockDisplay BOOL, entityId INT) SELECT isStockDeduct, startDate, endDate, itemId, groupId, subGroupId, typeId, isIncludeZero, isFloorStockDisplay, entityId;
CREATE OR REPLACE PROCEDURE GetDeadInventoryDetails(Days INT, itemId CHAR(36), groupId CHAR(36), subGroupId CHAR(36), typeId CHAR(36), entityId INT, isDeadItemList BOOL) SELECT Days, itemId, groupId, subGroupId, typeId, entityId, isDeadItemList;
CREATE OR REPLACE PROCEDURE GetGRNWiseStock(startDate DATETIME, endDate DATETIME, itemId CHAR(36), groupId CHAR(36), subGroupId CHAR(36), typeId CHAR(36), entityId INT) SELECT startDate, endDate, itemId, groupId, subGroupId, typeId, entityId;
CREATE OR REPLACE PROCEDURE GetTopInvemtoryByStore(startDate DATETIME, endDate DATETIME, isCasting BOOL, isInwardBatchWise BOOL, castingId CHAR(36), customerId CHAR(36), castingName TEXT, itemGroupId CHAR(36), itemSubGroupId CHAR(36), itemtypeId CHAR(36), entityId INT, plantId TEXT, stockFlag INT) SELECT startDate, endDate, isCasting, isInwardBatchWise, castingId, customerId, castingName, itemGroupId, itemSubGroupId, itemtypeId, entityId, plantId, stockFlag;
CREATE OR REPLACE PROCEDURE GetGRNWiseInventoryValue(itemid CHAR(36), itemGroupId CHAR(36), itemSubGroupId CHAR(36), itemtypeId CHAR(36), entityId INT, plantId TEXT, stockFlag INT) SELECT itemid, itemGroupId, itemSubGroupId, itemtypeId, entityId, plantId, stockFlag;
CREATE OR REPLACE PROCEDURE GetStockOutItemList(entityId INT, plantId TEXT, ItemID CHAR(36), ItemName TEXT, ItemGroup CHAR(36), ItemCategory CHAR(36), Itemtype CHAR(36)) SELECT entityId, plantId, ItemID, ItemName, ItemGroup, ItemCategory, Itemtype;
CREATE OR REPLACE PROCEDURE GetConsuptionReport(startDate DATETIME, endDate DATETIME, purchaseItemId CHAR(36), itemGroup CHAR(36), itemSubGroup CHAR(36), rateType INT, inwardBatchWise BOOL, parameter INT, entityId INT, plantId TEXT) SELECT startDate, endDate, purchaseItemId, itemGroup, itemSubGroup, rateType, inwardBatchWise, parameter, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetCoreStockReport(parameter INT, startDate DATETIME, endDate DATETIME, castingId CHAR(36), coreBoxId CHAR(36), entityId INT, plantId TEXT, UsedFor BOOL) SELECT parameter, startDate, endDate, castingId, coreBoxId, entityId, plantId, UsedFor;
CREATE OR REPLACE PROCEDURE GetAllOutwardData(customerId CHAR(36), purchaseItemId CHAR(36), purchaseOrderId CHAR(36), entityId INT, plantIdString TEXT) SELECT customerId, purchaseItemId, purchaseOrderId, entityId, plantIdString;
CREATE OR REPLACE PROCEDURE GetInhouseVsPurchaseCastingStock(castingId CHAR(36), entityId INT, plantId TEXT) SELECT castingId, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetLastEntryDeialOfStore(itemId CHAR(36), isInwardBatchWise BOOL, entityId INT) SELECT itemId, isInwardBatchWise, entityId;
CREATE OR REPLACE PROCEDURE GetAllPendingInwardForStoreSummary(itemId CHAR(36), startDate DATETIME, endDate DATETIME, isInward INT) SELECT itemId, startDate, endDate, isInward;
CREATE OR REPLACE PROCEDURE GetMaterialInwardForStoreSummary(itemId CHAR(36), startDate DATETIME, endDate DATETIME) SELECT itemId, startDate, endDate;
CREATE OR REPLACE PROCEDURE GetMaterialIssueForStoreSummary(itemId CHAR(36), startDate DATETIME, endDate DATETIME) SELECT itemId, startDate, endDate;
CREATE OR REPLACE PROCEDURE GetRawMaterialRejectionStoreSummary(itemId CHAR(36), startDate DATETIME, endDate DATETIME) SELECT itemId, startDate, endDate;
CREATE OR REPLACE PROCEDURE GetStockRegister(itemId CHAR(36), startDate DATETIME, endDate DATETIME, isStockDeduct BOOL, entityId INT) SELECT itemId, startDate, endDate, isStockDeduct, entityId;
CREATE OR REPLACE PROCEDURE GetMonthWiseRegister(itemId CHAR(36), startDate DATETIME, endDate DATETIME, isStockDeduct BOOL, entityId INT) SELECT itemId, startDate, endDate, isStockDeduct, entityId;
CREATE OR REPLACE PROCEDURE GetTop5SalesInventoryItems(unit TEXT, entityId INT, plantId TEXT) SELECT unit, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetInventoryDetails(includeZero BOOL, purchaseItemId CHAR(36), itemType CHAR(36), itemGroup CHAR(36), itemSubGroup CHAR(36), entityId INT, plantId TEXT, PageType TEXT, castingName TEXT) SELECT includeZero, purchaseItemId, itemType, itemGroup, itemSubGroup, entityId, plantId, PageType, castingName;
CREATE OR REPLACE PROCEDURE GetItemInventoryDetailsRMDownload(includeZero BOOL, purchaseItemId CHAR(36), itemType CHAR(36), itemGroup CHAR(36), itemSubGroup CHAR(36), entityId INT, plantId TEXT, PageType TEXT, castingName TEXT) SELECT includeZero, purchaseItemId, itemType, itemGroup, itemSubGroup, entityId, plantId, PageType, castingName;
CREATE OR REPLACE PROCEDURE GetInventoryDetailsFG(includeZero BOOL, isHNSWise BOOL, castingId CHAR(36), customerId CHAR(36), itemName TEXT, customerCategoryId CHAR(36), customerTypeId CHAR(36), entityId INT, plantId TEXT) SELECT includeZero, isHNSWise, castingId, customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetInventoryDetailsFGDownload(includeZero BOOL, isHNSWise BOOL, gradeWise BOOL, flagForCus BOOL, active BOOL, castingId CHAR(36), customerId CHAR(36), itemName TEXT, customerCategoryId CHAR(36), customerTypeId CHAR(36), entityId INT, plantId TEXT) SELECT includeZero, isHNSWise, gradeWise, flagForCus, active, castingId, customerId, itemName, customerCategoryId, customerTypeId, entityId, plantId;
CREATE OR REPLACE PROCEDURE GetUnmappedStock(CastingId CHAR(36), CustomerId CHAR(36), EntityId INT, PlantId TEXT) SELECT CastingId, CustomerId, EntityId, PlantId;
CREATE OR REPLACE PROCEDURE GetPendingTransferForInward(entityId INT, plantId TEXT, fromPlantId INT) SELECT entityId, plantId, fromPlantId;
CREATE OR REPLACE PROCEDURE GetPendingMoldForInward(entityId INT, plantId TEXT, fromPlantId INT) SELECT entityId, plantId, fromPlantId;
CREATE OR REPLACE PROCEDURE GetPendingCoreForInward(entityId INT, plantId TEXT, fromPlantId INT) SELECT entityId, plantId, fromPlantId;
CREATE OR REPLACE PROCEDURE GetMoldingReport(startDate DATETIME, endDate DATETIME, patternID CHAR(36), operatorId BIGINT, includeZero BOOL, availableStock BOOL, customerID CHAR(36), entityID INT, plantId TEXT) SELECT startDate, endDate, patternID, operatorId, includeZero, availableStock, customerID, entityID, plantId;
CREATE OR REPLACE PROCEDURE PendingReturnReport(customerId CHAR(36), issueId CHAR(36), dateFrom DATETIME, dateTo DATETIME, isSandOrDie TEXT) SELECT customerId, issueId, dateFrom, dateTo, isSandOrDie;
CREATE OR REPLACE PROCEDURE GetMoldRequiredForProduction(patternId CHAR(36), castingId CHAR(36), startDate DATETIME, endDate DATETIME, isPlan BOOL, entityID INT, plantId TEXT) SELECT patternId, castingId, startDate, endDate, isPlan, entityID, plantId;
CREATE OR REPLACE PROCEDURE FetchDieRetificationData(dieId CHAR(36), dieName TEXT, entityID INT) SELECT dieId, dieName, entityID;
CREATE OR REPLACE PROCEDURE Investment_castingReport(castingID CHAR(36), PlantIdString TEXT) SELECT castingID, PlantIdString;
CREATE OR REPLACE PROCEDURE GetPurchaseItemWiseStockBreakup(itemId CHAR(36), groupId CHAR(36), subGroupId CHAR(36), typeId CHAR(36), entityId INT, startDate DATETIME, endDate DATETIME, isIncludeZero BOOL, isFloorStockDisplay BOOL, PlantId INT) SELECT itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, isFloorStockDisplay, PlantId;
CREATE OR REPLACE PROCEDURE GetPurchaseItemWiseFloorStockBreakup(itemId CHAR(36), groupId CHAR(36), subGroupId CHAR(36), typeId CHAR(36), entityId INT, startDate DATETIME, endDate DATETIME, isIncludeZero BOOL, PlantId INT) SELECT itemId, groupId, subGroupId, typeId, entityId, startDate, endDate, isIncludeZero, PlantId;
CREATE OR REPLACE PROCEDURE GetBatchWiseStockBreakup(CastingId CHAR(36), CustomerId CHAR(36), EntityId INT, PlantId TEXT) SELECT CastingId, CustomerId, EntityId, PlantId;
CREATE OR REPLACE PROCEDURE GetJobOutBreakUpByCastingId(castingId CHAR(36)) SELECT castingId;
CREATE OR REPLACE PROCEDURE YesterdaysProduction(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetPoDetails(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetDispatchDetailReport(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE WeeklyRejection(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE SalesPerfomance(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE PendingOrder(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE PendingInwardSupplier(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetContactDetailsUserForMessage(UserId INT) SELECT UserId;
CREATE OR REPLACE PROCEDURE GetUserList(whatsappConfigID INT, CustSuppId CHAR(36), UserId INT) SELECT whatsappConfigID, CustSuppId, UserId;
CREATE OR REPLACE PROCEDURE PendingInwardSupp(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetSupplierFilterData(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetCustomerFilterData(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetFilterData(WhatsappConfigID INT, EntityId INT, IsSupplierFilter BOOL, IsCustomerFilter BOOL, IsEmployeeFilter BOOL) SELECT WhatsappConfigID, EntityId, IsSupplierFilter, IsCustomerFilter, IsEmployeeFilter;
CREATE OR REPLACE PROCEDURE SearchData(isSupplierFilter BOOL, isCustomerFilter BOOL, isEmployeeFilter BOOL, search TEXT, whatsappConfigID INT, entityId INT) SELECT isSupplierFilter, isCustomerFilter, isEmployeeFilter, search, whatsappConfigID, entityId;
CREATE OR REPLACE PROCEDURE GetWhatasppTemplate(templateName TEXT, entityId INT, templateId TEXT) SELECT templateName, entityId, templateId;
CREATE OR REPLACE PROCEDURE GetAPIData(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetNotificationUserList(entityId INT, userId INT) SELECT entityId, userId;
CREATE OR REPLACE PROCEDURE GetPOInvoiceApprovalUserList(entityId INT, type INT) SELECT entityId, type;
CREATE OR REPLACE PROCEDURE CheckIsManualSend(templateName TEXT, entityId INT, templateId TEXT) SELECT templateName, entityId, templateId;
CREATE OR REPLACE PROCEDURE GetCount(entityId INT) SELECT entityId;
CREATE OR REPLACE PROCEDURE GetBreakdownDetailsById(entityId INT, breakdownId CHAR(36)) SELECT entityId, breakdownId;
CREATE OR REPLACE PROCEDURE PendingJobWorkStatus(entityId INT, supplierId CHAR(36)) SELECT entityId, supplierId;

-- Writes keep what they write, and their reads return it. A parameter shadows the column of
-- the same name, so columns are named through their table where a parameter shares the name.
CREATE OR REPLACE TABLE OlderDays(Parameter INT PRIMARY KEY, Days INT);
CREATE OR REPLACE PROCEDURE UpdateWIPDays(Days INT) INSERT INTO OlderDays VALUES (0, Days) ON DUPLICATE KEY UPDATE OlderDays.Days = Days;
CREATE OR REPLACE PROCEDURE UpdateDeadInventoryDays(Days INT, parameter INT) INSERT INTO OlderDays VALUES (parameter, Days) ON DUPLICATE KEY UPDATE OlderDays.Days = Days;
CREATE OR REPLACE PROCEDURE GetWIPolderdays() SELECT * FROM OlderDays WHERE Parameter = 0;
CREATE OR REPLACE PROCEDURE GetFillitemolderDaysGetdata() SELECT * FROM OlderDays;

CREATE OR REPLACE TABLE ProcessRate(DataXML TEXT, UomId INT);
CREATE OR REPLACE PROCEDURE Insert_ProcessRate(dataXML TEXT, uomId INT) INSERT INTO ProcessRate VALUES (dataXML, uomId);

CREATE OR REPLACE TABLE WhatsappSchedule(Id INT AUTO_INCREMENT PRIMARY KEY, ScheduleTemplate TEXT, WhatsappConfigID INT, EntityId INT);
CREATE OR REPLACE PROCEDURE CreateWhatsappSchedule(scheduleTemplate TEXT, whatsappConfigID INT, entityId INT) INSERT INTO WhatsappSchedule(ScheduleTemplate, WhatsappConfigID, EntityId) VALUES (scheduleTemplate, whatsappConfigID, entityId);
CREATE OR REPLACE PROCEDURE UpdateWhatsappSchedule(scheduleTemplate TEXT, whatsappConfigID INT, whtasappScheduleId INT, entityId INT) UPDATE WhatsappSchedule s SET s.ScheduleTemplate = scheduleTemplate, s.WhatsappConfigID = whatsappConfigID WHERE s.Id = whtasappScheduleId AND s.EntityId = entityId;
CREATE OR REPLACE PROCEDURE GetWhatsappSchedules(entityId INT, ID INT) SELECT * FROM WhatsappSchedule s WHERE s.EntityId = entityId AND (ID = 0 OR s.Id = ID);
CREATE OR REPLACE PROCEDURE GetNotificationForWhatsappMessage() SELECT * FROM WhatsappSchedule;

CREATE OR REPLACE TABLE WhatsappMessageLog(Id INT AUTO_INCREMENT PRIMARY KEY, PageName TEXT, MobileNo TEXT, UserName TEXT, Response TEXT, StatusCode INT, EntityId INT, TemplateId TEXT);
CREATE OR REPLACE PROCEDURE InsertWhatsappMessage_Log(pageName TEXT, mobileNo TEXT, userName TEXT, response TEXT, statusCode INT, entityId INT, templateId TEXT) INSERT INTO WhatsappMessageLog(PageName, MobileNo, UserName, Response, StatusCode, EntityId, TemplateId) VALUES (pageName, mobileNo, userName, response, statusCode, entityId, templateId);
CREATE OR REPLACE PROCEDURE GetWhatsappLogDetails(entityId INT) SELECT * FROM WhatsappMessageLog l WHERE l.EntityId = entityId;
CREATE OR REPLACE PROCEDURE GetCountSendMessage(entityId INT) SELECT COUNT(*) AS SendMessageCount FROM WhatsappMessageLog l WHERE l.EntityId = entityId;

CREATE OR REPLACE TABLE WhatsappUserMapping(WhatsappConfigID INT, EntityId INT, MappingType TEXT, MappedId TEXT NOT NULL, CCMobileNo TEXT, CCUserName TEXT);
CREATE OR REPLACE PROCEDURE DeleteWhatsappUserMapping(whatsappConfigID INT, entityId INT) DELETE FROM WhatsappUserMapping WHERE WhatsappUserMapping.WhatsappConfigID = whatsappConfigID AND WhatsappUserMapping.EntityId = entityId;
CREATE OR REPLACE PROCEDURE InsertWhatsappUserMapping(whatsappConfigID INT, entityId INT, mappingType TEXT, mappedId TEXT, ccMobileNo TEXT, ccUSerName TEXT) INSERT INTO WhatsappUserMapping VALUES (whatsappConfigID, entityId, mappingType, mappedId, ccMobileNo, ccUSerName);
CREATE OR REPLACE PROCEDURE CheckUserMapping(whatsappConfigID INT, entityId INT) SELECT * FROM WhatsappUserMapping m WHERE m.WhatsappConfigID = whatsappConfigID AND m.EntityId = entityId;
CREATE OR REPLACE PROCEDURE GetIndividualUser(whatsappConfigID INT, entityId INT) SELECT * FROM WhatsappUserMapping m WHERE m.WhatsappConfigID = whatsappConfigID AND m.EntityId = entityId AND m.MappingType = 'Individual';
DELIMITER //
CREATE OR REPLACE PROCEDURE BindGridUser_Supp_Cust(whatsappConfigID INT, entityId INT)
BEGIN
    SELECT * FROM WhatsappUserMapping m WHERE m.WhatsappConfigID = whatsappConfigID AND m.EntityId = entityId AND m.MappingType = 'User';
    SELECT * FROM WhatsappUserMapping m WHERE m.WhatsappConfigID = whatsappConfigID AND m.EntityId = entityId AND m.MappingType = 'Supplier';
    SELECT * FROM WhatsappUserMapping m WHERE m.WhatsappConfigID = whatsappConfigID AND m.EntityId = entityId AND m.MappingType = 'Customer';
END //
DELIMITER ;

CREATE OR REPLACE TABLE WhatsappManual(WhatsappConfigID INT, EntityId INT, IsEnable BOOL, Parameter INT, PRIMARY KEY (WhatsappConfigID, EntityId));
CREATE OR REPLACE PROCEDURE InsertUpdateWhatsappManual(whatsappConfigID INT, entityId INT, isEnable BOOL, parameter INT) INSERT INTO WhatsappManual VALUES (whatsappConfigID, entityId, isEnable, parameter) ON DUPLICATE KEY UPDATE WhatsappManual.IsEnable = isEnable, WhatsappManual.Parameter = parameter;
CREATE OR REPLACE PROCEDURE CheckEnableDisable(whatsappConfigID INT, entityId INT) SELECT * FROM WhatsappManual m WHERE m.WhatsappConfigID = whatsappConfigID AND m.EntityId = entityId;

-- The stand-in refuses every licence, a stored key too: CheckLicenceKey returns no row.
CREATE OR REPLACE TABLE WhatsappLicence(EntityId INT PRIMARY KEY, LicenceKey TEXT, KPISendwith0ValOn BOOL);
CREATE OR REPLACE PROCEDURE InsertUpdateWhatsappLicenceKey(entityId INT, licenceKey TEXT, KPISendwith0ValOn BOOL) INSERT INTO WhatsappLicence VALUES (entityId, licenceKey, KPISendwith0ValOn) ON DUPLICATE KEY UPDATE WhatsappLicence.LicenceKey = licenceKey, WhatsappLicence.KPISendwith0ValOn = KPISendwith0ValOn;
CREATE OR REPLACE PROCEDURE CheckLicenceKey(licenceKey TEXT, entityId INT) SELECT * FROM WhatsappLicence WHERE FALSE;

CREATE OR REPLACE PROCEDURE GetServerPath() SELECT @@datadir;
