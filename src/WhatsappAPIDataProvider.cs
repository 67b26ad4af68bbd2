/*
 * Gives callers outside the DAL assembly async access to the WhatsappAPIRepository. The methods
 * cover report data for messages, scheduling, user mapping, logging, licence checks and counts.
 * Each method awaits the matching repository call with its arguments unchanged and returns the
 * result. A faulted task therefore rethrows its exception to the awaiting caller. The repository
 * is supplied through the internal constructor and kept in one field for all calls.
 */
using DAL.Models;
using DAL.Models.Request;
using DAL.Repositories;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace DAL
{
    public class WhatsappAPIDataProvider : BaseDataProvider
    {
        /// <summary>
        /// Assigned only in the constructor and used by every method. A null stored here fails only
        /// on the first call.
        /// </summary>
        WhatsappAPIRepository _whatsappAPIRepository;

        /// <summary>
        /// Internal, so only code in the DAL assembly builds instances and supplies the repository.
        /// </summary>
        internal WhatsappAPIDataProvider(WhatsappAPIRepository whatsappAPIRepository)
        {
            _whatsappAPIRepository = whatsappAPIRepository;
        }

        public async Task<DataTable> YesterdaysProduction(int entityId)
        {
            // entityId is the only filter passed.
            return await _whatsappAPIRepository.YesterdaysProduction(entityId);
        }

        public async Task<DataTable> GetPoDetails(int entityId)
        {
            return await _whatsappAPIRepository.GetPoDetails(entityId);
        }

        /// <summary>
        /// This is the only method here that forwards to a repository method with a different name:
        /// it calls GetDispatchDetailReport.
        /// </summary>
        public async Task<DataTable> TodaysDispatch(int entityId)
        {
            return await _whatsappAPIRepository.GetDispatchDetailReport(entityId);
        }

        public async Task<DataTable> WeeklyRejection(int entityId)
        {
            return await _whatsappAPIRepository.WeeklyRejection(entityId);
        }

        public async Task<DataTable> SalesPerfomance(int entityId)
        {
            return await _whatsappAPIRepository.SalesPerfomance(entityId);
        }

        public async Task<DataTable> PendingOrder(int entityId)
        {
            return await _whatsappAPIRepository.PendingOrder(entityId);
        }

        public async Task<DataTable> PendingInwardSupplier(int entityId)
        {
            return await _whatsappAPIRepository.PendingInwardSupplier(entityId);
        }

        public async Task<DataTable> GetContactDetailsUserForMessage(int UserId)
        {
            return await _whatsappAPIRepository.GetContactDetailsUserForMessage(UserId);
        }
        /// <summary>
        /// ID defaults to 0 when omitted, and the 0 is forwarded explicitly.
        /// </summary>
        public async Task<DataTable> GetWhatsappSchedules(int entityId, int ID = 0)
        {
            return await _whatsappAPIRepository.GetWhatsappSchedules(entityId, ID);
        }

        /// <summary>
        /// UserId defaults to 0 when omitted. CustSuppId is forwarded as given, including
        /// Guid.Empty.
        /// </summary>
        public async Task<DataTable> GetUserList(int whatsappConfigID, Guid CustSuppId, int UserId = 0)
        {
            return await _whatsappAPIRepository.GetUserList(whatsappConfigID, CustSuppId, UserId);
        }

        /// <summary>
        /// Returns the int produced by the repository. The response text and statusCode are
        /// forwarded as received.
        /// </summary>
        public async Task<int> InsertWhatsappMessage_Log(string pageName, string mobileNo, string userName, string response, int statusCode, int entityId, string templateId)
        {
            return await _whatsappAPIRepository.InsertWhatsappMessage_Log(pageName, mobileNo, userName, response, statusCode, entityId, templateId);
        }

        /// <summary>
        /// Returns the repository's bool as is. scheduleTemplate goes through as a raw string.
        /// </summary>
        public async Task<bool> CreateWhatsappSchedule(string scheduleTemplate, int whatsappConfigID, int entityId)
        {
            return await _whatsappAPIRepository.CreateWhatsappSchedule(scheduleTemplate, whatsappConfigID, entityId);
        }

        public async Task<bool> UpdateWhatsappSchedule(string scheduleTemplate, int whatsappConfigID, int whtasappScheduleId, int entityId)
        {
            // Adds the schedule id to the create arguments, in the position before entityId.
            return await _whatsappAPIRepository.UpdateWhatsappSchedule(scheduleTemplate, whatsappConfigID, whtasappScheduleId, entityId);
        }

        public async Task<DataTable> PendingInwardSupp(int entityId)
        {
            // A separate repository method from PendingInwardSupplier above, even though the two
            // names are similar.
            return await _whatsappAPIRepository.PendingInwardSupp(entityId);
        }

        public async Task<DataSet> BindGridUser_Supp_Cust(int whatsappConfigID, int entityId)
        {
            // Returns a DataSet, so the result can hold several tables.
            return await _whatsappAPIRepository.BindGridUser_Supp_Cust(whatsappConfigID, entityId);
        }

        public async Task<DataSet> GetSupplierFilterData(int entityId)
        {
            return await _whatsappAPIRepository.GetSupplierFilterData(entityId);
        }
        public async Task<DataSet> GetCustomerFilterData(int entityId)
        {
            return await _whatsappAPIRepository.GetCustomerFilterData(entityId);
        }

        public async Task<DataTable> GetFilterData(DAL.Models.Request.WhatsappConfigurationRequestContext obj)
        {
            return await _whatsappAPIRepository.GetFilterData(obj);
        }

        /// <summary>
        /// Three adjacent bool filter flags come first, so their order must match the repository's.
        /// </summary>
        public async Task<DataTable> SearchData(bool isSupplierFilter, bool isCustomerFilter, bool isEmployeeFilter, string search, int whatsappConfigID, int entityId)
        {
            return await _whatsappAPIRepository.SearchData(isSupplierFilter, isCustomerFilter, isEmployeeFilter, search, whatsappConfigID, entityId);
        }

        public async Task<DataTable> GetIndividualUser(int whatsappConfigID, int entityId)
        {
            return await _whatsappAPIRepository.GetIndividualUser(whatsappConfigID, entityId);
        }

        public async Task<DataTable> GetWhatasppTemplate(string templateName, int entityId, string templateId)
        {
            return await _whatsappAPIRepository.GetWhatasppTemplate(templateName, entityId, templateId);
        }

        public async Task<DataTable> CheckUserMapping(int whatsappConfigID, int entityId)
        {
            return await _whatsappAPIRepository.CheckUserMapping(whatsappConfigID, entityId);
        }
        public async Task<DataTable> GetAPIData(int entityId)
        {
            return await _whatsappAPIRepository.GetAPIData(entityId);
        }

        public async Task<DataTable> GetNotificationUserList(int entityId, int userId)
        {
            return await _whatsappAPIRepository.GetNotificationUserList(entityId, userId);
        }

        public async Task<DataTable> GetPOInvoiceApprovalUserList(int entityId, int type)
        {
            return await _whatsappAPIRepository.GetPOInvoiceApprovalUserList(entityId, type);
        }

        /// <summary>
        /// The four DataTables are passed as references, not copies. Changes the repository makes
        /// to them are visible to the caller.
        /// </summary>
        public async Task<int> InsertWhatsappUserMapping(DataTable dtUser, DataTable dtSupplier, DataTable dtCustomer, DataTable dtIndividual, int whatsappConfigID, string ccMobileNo, string ccUSerName, int entityId)
        {
            return await _whatsappAPIRepository.InsertWhatsappUserMapping(dtUser, dtSupplier, dtCustomer, dtIndividual, whatsappConfigID, ccMobileNo, ccUSerName, entityId);
        }
        public async Task<string> GetServerPath()
        {
            // Takes no arguments and returns the string from the repository.
            return await _whatsappAPIRepository.GetServerPath();
        }
        public async Task<int> InsertUpdateWhatsappManual(int whatsappConfigID, int entityId, bool isEnable, int parameter)
        {
            // parameter is an int forwarded without interpretation, together with the isEnable
            // flag.
            return await _whatsappAPIRepository.InsertUpdateWhatsappManual(whatsappConfigID, entityId, isEnable, parameter);
        }

        public async Task<DataTable> CheckEnableDisable(int whatsappConfigID, int entityId)
        {
            return await _whatsappAPIRepository.CheckEnableDisable(whatsappConfigID, entityId);
        }
        public async Task<DataTable> CheckIsManualSend(string templateName, int entityId, string templateId)
        {
            return await _whatsappAPIRepository.CheckIsManualSend(templateName, entityId, templateId);
        }

        public async Task<DataTable> GetWhatsappLogDetails(int entityId)
        {
            return await _whatsappAPIRepository.GetWhatsappLogDetails(entityId);
        }

        public async Task<DataTable> CheckLicenceKey(string licenceKey,int entityId)
        {
            // licenceKey comes before entityId here.
            return await _whatsappAPIRepository.CheckLicenceKey(licenceKey, entityId);
        }
        public async Task<int> InsertUpdateWhatsappLicenceKey(int entityId, string licenceKey,bool KPISendwith0ValOn)
        {
            // The order here is entityId first, then licenceKey, the reverse of CheckLicenceKey.
            // Mixing them up would not compile, since the types differ.
            return await _whatsappAPIRepository.InsertUpdateWhatsappLicenceKey(entityId, licenceKey, KPISendwith0ValOn); 
        }
        public async Task<DataTable> GetCount(int entityId)
        {
            return await _whatsappAPIRepository.GetCount(entityId);
        }
        public async Task<DataTable> GetCountSendMessage(int entityId)
        {
            return await _whatsappAPIRepository.GetCountSendMessage(entityId);
        }
        /// <summary>
        /// breakdownId is forwarded alongside entityId unchanged.
        /// </summary>
        public async Task<DataTable> GetBreakdownDetailsById(int entityId, Guid breakdownId)
        {
            return await _whatsappAPIRepository.GetBreakdownDetailsById(entityId, breakdownId);
        }
        /// <summary>
        /// supplierId is forwarded unchanged, including Guid.Empty.
        /// </summary>
        public async Task<DataTable> PendingJobWorkStatus(int entityId, Guid supplierId)
        {
            return await _whatsappAPIRepository.PendingJobWorkStatus(entityId, supplierId);
        }

        public async Task<DataTable> GetNotificationForWhatsappMessage()
        {
            // Takes no entity filter, unlike most methods in this class.
            return await _whatsappAPIRepository.GetNotificationForWhatsappMessage();
        }
    }
}
