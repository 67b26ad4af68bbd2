namespace DAL.Models.Request
{
    /// <summary>
    /// The filters of a WhatsApp configuration's recipient list.
    /// </summary>
    public class WhatsappConfigurationRequestContext
    {
        public int WhatsappConfigID { get; set; }
        public int EntityId { get; set; }
        public bool IsSupplierFilter { get; set; }
        public bool IsCustomerFilter { get; set; }
        public bool IsEmployeeFilter { get; set; }
    }
}
