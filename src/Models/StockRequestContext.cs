using System;

namespace DAL.Models
{
    /// <summary>
    /// The filters of a stock request report.
    /// </summary>
    public class StockRequestContext
    {
        public Guid CastingId { get; set; }
        public Guid CustomerId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
    }
}
