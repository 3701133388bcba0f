/*
 * Plain data holder for one row of the order list, with only auto-properties and no logic, so each
 * value is whatever the code filling the row assigns.
 */
using System;

namespace bralaVik.web
{
    /// <summary>
    /// One row of the order lists (downloaded shop/marketplace orders); Import marks the rows to
    /// import into the ERP.
    /// </summary>
    public class OrderViewModel
    {
        public bool Import { get; set; }
        public string GUID { get; set; }
        public long Id { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Nullable, so null means no ERP id has been set, as distinct from a real id of zero.
        /// </summary>
        public int? ErpID { get; set; }
        public string NumberERP { get; set; }
        public string OrderNoAllegro { get; set; }
        public int MarketPlaceId { get; set; }
        public DateTime? Date { get; set; }
        public string Customer { get; set; }
        public string Email { get; set; }
        public string TaxNumber { get; set; }
        public decimal Total { get; set; }
        public string Currency { get; set; }
        public string Payment { get; set; }
        public string Delivery { get; set; }
        public string DeliveryPoint { get; set; }
        public string Status { get; set; }
        public int FlagID { get; set; }
        public bool Multipack { get; set; }
        /// <summary>
        /// Automat.Zapisz sets a property of this name to true, through reflection, on documents
        /// that a rule processed.
        /// </summary>
        public bool IsAutomatAction { get; set; }
    }
}
