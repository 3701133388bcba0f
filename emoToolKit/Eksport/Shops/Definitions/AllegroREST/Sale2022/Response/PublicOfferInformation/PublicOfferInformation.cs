/*
 * Reads listing search results, which are split into promoted and regular offers. Each offer gives
 * its seller, its selling price and its lowest delivery price, both as Price.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response.PublicOfferInformation
{
    /// <summary>Oferty z wyszukiwarki (GET offers/listing).</summary>
    public class Offers
    {
        public Items items { get; set; }
    }

    public class Items
    {
        public Offer[] promoted { get; set; }
        /// <summary>
        /// Both arrays have to be read to see every offer, and either of them may be null.
        /// </summary>
        public Offer[] regular { get; set; }
    }

    public class Offer
    {
        public string id { get; set; }
        public string name { get; set; }
        public Seller seller { get; set; }
        public Sellingmode sellingMode { get; set; }
        public Delivery delivery { get; set; }
    }

    public class Seller
    {
        public string id { get; set; }
        public string login { get; set; }
    }

    public class Sellingmode
    {
        public string format { get; set; }
        public Price price { get; set; }
    }

    public class Price
    {
        /// <summary>
        /// Not nullable, so a missing amount reads as 0.
        /// </summary>
        public decimal amount { get; set; }
        public string currency { get; set; }

        public override string ToString()
        {
            // Formats with the invariant culture, so an amount of 12.5 prints as "12.5" under any
            // system culture and never as "12,5"; currency is not included.
            return amount.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class Delivery
    {
        public Price lowestPrice { get; set; }
    }
}
