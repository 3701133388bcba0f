/*
 * One order line for a drop-shipping transfer. It names the distributor by id, name and tax id,
 * the item by the int Item and by SKU, and gives the quantity, purchase price, two warehouse ids
 * and the pricing context. Strings start empty, Waluta "PLN", CenyNetto true and SkutekMagazynowy
 * 1.
 */
namespace emo.SharedCode.webAPI.B2B
{
    public class DropShippingOrder
    {
        public int DistributorId
        {
            get;
            set;
        }


        public string Distributor
        {
            get;
            set;
        } = string.Empty;


        public string DistributoraTaxID
        {
            get;
            set;
        } = string.Empty;


        public decimal PurchasePrice
        {
            get;
            set;
        }


        public int Item { get; set; }


        public string SKU
        {
            get;
            set;
        } = string.Empty;


        /// <summary>
        /// Decimal, so fractional quantities pass through unchanged.
        /// </summary>
        public decimal Qty
        {
            get;
            set;
        }


        /// <summary>
        /// Warehouse and OrderWarehouse are separate ids with no default; both read 0 when unset.
        /// </summary>
        public int Warehouse
        {
            get;
            set;
        }


        public int OrderWarehouse
        {
            get;
            set;
        }


        public string OrderNumber
        {
            get;
            set;
        } = string.Empty;


        public string Waluta
        {
            get;
            set;
        } = "PLN";


        public int Cennik
        {
            get;
            set;
        }


        public bool CenyNetto
        {
            get;
            set;
        } = true;


        public long ShopId
        {
            get;
            set;
        }


        public int SkutekMagazynowy
        {
            get;
            set;
        } = 1;
    }
}
