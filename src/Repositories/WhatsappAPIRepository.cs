/*
 * Maps each WhatsApp-side call onto one stored procedure through the DbContext, passing the
 * arguments as an anonymous object whose member names become the "@"-prefixed parameter names.
 * Reads return the first result table or the whole DataSet from the thread pool; writes return the
 * affected-row count, or true when it is above zero. InsertWhatsappUserMapping alone works
 * synchronously, handing a UnitOfWork connection id to each ExecuteNonQuery so its calls run on
 * that pooled connection and transaction.
 */
using System;
using System.Data;
using System.Threading.Tasks;

namespace DAL.Repositories
{
    /// <summary>
    /// Runs every call of the WhatsApp provider as the stored procedure of the same name.
    /// </summary>
    internal class WhatsappAPIRepository
    {
        private readonly DbContext dbContext;

        public WhatsappAPIRepository(DbContext dbContext)
        {
            this.dbContext = dbContext;
        }

        /// <summary>
        /// GetDataTableAsync keeps only Tables[0], so later result sets are dropped, and a
        /// procedure that returns no result set faults the task when Tables[0] is read.
        /// </summary>
        public Task<DataTable> YesterdaysProduction(int entityId)
        {
            // The anonymous member entityId becomes the parameter @entityId, so renaming the C#
            // argument renames the parameter sent to the procedure.
            return dbContext.GetDataTableAsync("YesterdaysProduction", new { entityId });
        }

        public Task<DataTable> GetPoDetails(int entityId)
        {
            return dbContext.GetDataTableAsync("GetPoDetails", new { entityId });
        }

        public Task<DataTable> GetDispatchDetailReport(int entityId)
        {
            return dbContext.GetDataTableAsync("GetDispatchDetailReport", new { entityId });
        }

        public Task<DataTable> WeeklyRejection(int entityId)
        {
            return dbContext.GetDataTableAsync("WeeklyRejection", new { entityId });
        }

        public Task<DataTable> SalesPerfomance(int entityId)
        {
            return dbContext.GetDataTableAsync("SalesPerfomance", new { entityId });
        }

        public Task<DataTable> PendingOrder(int entityId)
        {
            return dbContext.GetDataTableAsync("PendingOrder", new { entityId });
        }

        public Task<DataTable> PendingInwardSupplier(int entityId)
        {
            return dbContext.GetDataTableAsync("PendingInwardSupplier", new { entityId });
        }

        public Task<DataTable> GetContactDetailsUserForMessage(int UserId)
        {
            return dbContext.GetDataTableAsync("GetContactDetailsUserForMessage", new { UserId });
        }

        public Task<DataTable> GetWhatsappSchedules(int entityId, int ID)
        {
            return dbContext.GetDataTableAsync("GetWhatsappSchedules", new { entityId, ID });
        }

        public Task<DataTable> GetUserList(int whatsappConfigID, Guid CustSuppId, int UserId)
        {
            return dbContext.GetDataTableAsync("GetUserList", new { whatsappConfigID, CustSuppId, UserId });
        }

        /// <summary>
        /// Any null string argument reaches the procedure as DBNull; the task's result is the
        /// affected-row count the provider reports.
        /// </summary>
        public Task<int> InsertWhatsappMessage_Log(string pageName, string mobileNo, string userName, string response, int statusCode, int entityId, string templateId)
        {
            return dbContext.ExecuteNonQueryAsync("InsertWhatsappMessage_Log", new { pageName, mobileNo, userName, response, statusCode, entityId, templateId });
        }

        /// <summary>
        /// Returns true only when at least one affected row is reported; a count of 0, or -1 when
        /// the provider reports no count, gives false.
        /// </summary>
        public async Task<bool> CreateWhatsappSchedule(string scheduleTemplate, int whatsappConfigID, int entityId)
        {
            return await dbContext.ExecuteNonQueryAsync("CreateWhatsappSchedule", new { scheduleTemplate, whatsappConfigID, entityId }) > 0;
        }

        public async Task<bool> UpdateWhatsappSchedule(string scheduleTemplate, int whatsappConfigID, int whtasappScheduleId, int entityId)
        {
            // The member name whtasappScheduleId is sent verbatim as @whtasappScheduleId, so it
            // has to match the procedure's parameter spelling.
            return await dbContext.ExecuteNonQueryAsync("UpdateWhatsappSchedule", new { scheduleTemplate, whatsappConfigID, whtasappScheduleId, entityId }) > 0;
        }

        public Task<DataTable> PendingInwardSupp(int entityId)
        {
            return dbContext.GetDataTableAsync("PendingInwardSupp", new { entityId });
        }

        /// <summary>
        /// The DataSet keeps every result set, which DbDataAdapter.Fill names Table, Table1, Table2
        /// and so on; three SELECTs give three tables.
        /// </summary>
        public Task<DataSet> BindGridUser_Supp_Cust(int whatsappConfigID, int entityId)
        {
            return dbContext.GetDataSetAsync("BindGridUser_Supp_Cust", new { whatsappConfigID, entityId });
        }

        public Task<DataSet> GetSupplierFilterData(int entityId)
        {
            return dbContext.GetDataSetAsync("GetSupplierFilterData", new { entityId });
        }

        public Task<DataSet> GetCustomerFilterData(int entityId)
        {
            return dbContext.GetDataSetAsync("GetCustomerFilterData", new { entityId });
        }

        public Task<DataTable> GetFilterData(DAL.Models.Request.WhatsappConfigurationRequestContext obj)
        {
            // obj is read while the anonymous object is built, before any task exists, so a null
            // obj throws NullReferenceException from the call itself; its five properties keep
            // their capitalised names as parameters.
            return dbContext.GetDataTableAsync("GetFilterData", new { obj.WhatsappConfigID, obj.EntityId, obj.IsSupplierFilter, obj.IsCustomerFilter, obj.IsEmployeeFilter });
        }

        public Task<DataTable> SearchData(bool isSupplierFilter, bool isCustomerFilter, bool isEmployeeFilter, string search, int whatsappConfigID, int entityId)
        {
            return dbContext.GetDataTableAsync("SearchData", new { isSupplierFilter, isCustomerFilter, isEmployeeFilter, search, whatsappConfigID, entityId });
        }

        public Task<DataTable> GetIndividualUser(int whatsappConfigID, int entityId)
        {
            return dbContext.GetDataTableAsync("GetIndividualUser", new { whatsappConfigID, entityId });
        }

        public Task<DataTable> GetWhatasppTemplate(string templateName, int entityId, string templateId)
        {
            return dbContext.GetDataTableAsync("GetWhatasppTemplate", new { templateName, entityId, templateId });
        }

        public Task<DataTable> CheckUserMapping(int whatsappConfigID, int entityId)
        {
            return dbContext.GetDataTableAsync("CheckUserMapping", new { whatsappConfigID, entityId });
        }

        public Task<DataTable> GetAPIData(int entityId)
        {
            return dbContext.GetDataTableAsync("GetAPIData", new { entityId });
        }

        public Task<DataTable> GetNotificationUserList(int entityId, int userId)
        {
            return dbContext.GetDataTableAsync("GetNotificationUserList", new { entityId, userId });
        }

        public Task<DataTable> GetPOInvoiceApprovalUserList(int entityId, int type)
        {
            return dbContext.GetDataTableAsync("GetPOInvoiceApprovalUserList", new { entityId, type });
        }

        /// <summary>
        /// Replaces the configuration's mapping in one unit of work: a failing row rolls the whole
        /// call back. Each row's first column is the mapped id. Returns the rows inserted.
        /// </summary>
        public Task<int> InsertWhatsappUserMapping(DataTable dtUser, DataTable dtSupplier, DataTable dtCustomer, DataTable dtIndividual, int whatsappConfigID, string ccMobileNo, string ccUSerName, int entityId)
        {
            // Captured by the lambda and incremented there; it is read only after DoWork returns.
            int inserted = 0;
            // Passing the connection id on makes each ExecuteNonQuery look it up in the
            // DbContext's pool and run on that connection inside its transaction; without it each
            // call would open its own connection.
            new UnitOfWork(dbContext).DoWork(connectionId =>
            {
                // The delete runs first on the same connection, so the inserts below replace the
                // old mapping; its own count is not added to inserted.
                dbContext.ExecuteNonQuery("DeleteWhatsappUserMapping", new { whatsappConfigID, entityId }, connectionId);
                // The array fixes both the order of the four tables and the mappingType label each
                // row is saved with; an empty table adds nothing, and a null one throws at
                // table.Rows.
                foreach ((string mappingType, DataTable table) in new[] { ("User", dtUser), ("Supplier", dtSupplier), ("Customer", dtCustomer), ("Individual", dtIndividual) })
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Each call adds its reported count: with one row per call, 2 user rows, 1
                        // supplier, 0 customers and 3 individuals give 6. A DBNull first cell is
                        // sent as DBNull.
                        inserted += dbContext.ExecuteNonQuery("InsertWhatsappUserMapping", new { whatsappConfigID, entityId, mappingType, mappedId = row[0], ccMobileNo, ccUSerName }, connectionId);
                    }
                }
            });
            // All the work has finished on the caller's thread by now, so the task returned is
            // already complete.
            return Task.FromResult(inserted);
        }

        public async Task<string> GetServerPath()
        {
            // The empty anonymous object adds no parameters. Convert.ToString turns a null or
            // DBNull scalar into an empty string, so the caller never gets null.
            return Convert.ToString(await dbContext.ExecuteScalarAsync("GetServerPath", new { }));
        }

        public Task<int> InsertUpdateWhatsappManual(int whatsappConfigID, int entityId, bool isEnable, int parameter)
        {
            return dbContext.ExecuteNonQueryAsync("InsertUpdateWhatsappManual", new { whatsappConfigID, entityId, isEnable, parameter });
        }

        public Task<DataTable> CheckEnableDisable(int whatsappConfigID, int entityId)
        {
            return dbContext.GetDataTableAsync("CheckEnableDisable", new { whatsappConfigID, entityId });
        }

        public Task<DataTable> CheckIsManualSend(string templateName, int entityId, string templateId)
        {
            return dbContext.GetDataTableAsync("CheckIsManualSend", new { templateName, entityId, templateId });
        }

        public Task<DataTable> GetWhatsappLogDetails(int entityId)
        {
            return dbContext.GetDataTableAsync("GetWhatsappLogDetails", new { entityId });
        }

        public Task<DataTable> CheckLicenceKey(string licenceKey, int entityId)
        {
            return dbContext.GetDataTableAsync("CheckLicenceKey", new { licenceKey, entityId });
        }

        public Task<int> InsertUpdateWhatsappLicenceKey(int entityId, string licenceKey, bool KPISendwith0ValOn)
        {
            return dbContext.ExecuteNonQueryAsync("InsertUpdateWhatsappLicenceKey", new { entityId, licenceKey, KPISendwith0ValOn });
        }

        public Task<DataTable> GetCount(int entityId)
        {
            return dbContext.GetDataTableAsync("GetCount", new { entityId });
        }

        public Task<DataTable> GetCountSendMessage(int entityId)
        {
            return dbContext.GetDataTableAsync("GetCountSendMessage", new { entityId });
        }

        public Task<DataTable> GetBreakdownDetailsById(int entityId, Guid breakdownId)
        {
            return dbContext.GetDataTableAsync("GetBreakdownDetailsById", new { entityId, breakdownId });
        }

        public Task<DataTable> PendingJobWorkStatus(int entityId, Guid supplierId)
        {
            return dbContext.GetDataTableAsync("PendingJobWorkStatus", new { entityId, supplierId });
        }

        public Task<DataTable> GetNotificationForWhatsappMessage()
        {
            // An object is needed even with no parameters: CreateCommand calls GetType on it, so
            // null in place of new { } would throw.
            return dbContext.GetDataTableAsync("GetNotificationForWhatsappMessage", new { });
        }
    }
}
