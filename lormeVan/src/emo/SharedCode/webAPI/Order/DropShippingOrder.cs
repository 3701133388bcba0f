/*
 * Holds the distributor, item, quantity, prices and warehouse values for one line; ResponseDto.PZ
 * collects these.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class DropShippingOrder
    {
        /// <summary>
        /// Sets SkutekMagazynowy to 1, CenyNetto to true and Waluta to "PLN"; DistributorId and
        /// ShopId get 0, which is already their default.
        /// </summary>
        public DropShippingOrder()
        {
            DistributorId = 0;
            SkutekMagazynowy = 1;
            CenyNetto = true;
            Waluta = "PLN";
            ShopId = 0;
        }

        public string Distributor { get; set; }
        public int DistributorId { get; set; }
        public string DistributoraTaxID { get; set; }
        public decimal PurchasePrice { get; set; }
        public string SKU { get; set; }
        public int Item { get; set; }
        public decimal Qty { get; set; }
        public string Unit { get; set; } = "szt.";
        public int Warehouse { get; set; }
        public string OrderNumber { get; set; }
        public int OrderWarehouse { get; set; }
        public string Waluta { get; set; }
        public int Cennik { get; set; }
        public bool CenyNetto { get; set; }
        public int SkutekMagazynowy { get; set; }
        /// <summary>
        /// Nullable, so null differs from 0; DistributoraTaxID above is a separate string.
        /// </summary>
        public int? TaxID { get; set; }
        public long ShopId { get; set; }

        /// <summary>
        /// Stored apart from PurchasePrice; nothing in this class derives one from the other.
        /// </summary>
        public decimal PurchasePriceB { get; set; }
    }
}
