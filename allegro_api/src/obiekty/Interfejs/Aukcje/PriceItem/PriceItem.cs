/*
 * Nested data classes shape a price record: an id plus an input holding a buy-now price with
 * amount and currency, both as strings.
 */
namespace allegro_api.obiekty.Interfejs.Aukcje.PriceItem
{
    public class Price
    {
        public string id { get; set; }
        public Input input { get; set; }
    }

    public class Input
    {
        public Buynowprice buyNowPrice { get; set; }
    }

    public class Buynowprice
    {
        public string amount { get; set; }
        public string currency { get; set; }
    }
}
