/*
 * Three plain value structs, each keyed by a long idOferty, group per-item fields: prices with
 * quantity, prices alone, or quantity alone. Assignment copies them as values.
 */
namespace allegro_api.obiekty.Allegro
{
    public struct BulkItem
    {
        public long idOferty;
        public decimal kupTeraz;
        public int quantity;
        public bool isShipingWithIn;
        public int shipingWithIn;
    }
    public struct PriceItem
    {
        public long idOferty;
        public decimal cenaStartowa;
        public decimal cenaMin;
        public decimal kupTeraz;
    }
    public struct QuantityItem
    {
        public long idOferty;
        public int quantity;
        public bool isShipingWithIn;
        public int shipingWithIn;
    }
}
