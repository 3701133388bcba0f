/*
 * Defines the product offer body sent to the API and all of its parts. ProductOffers is the full
 * body. ProductOffersRenew and ProductOffersOnlyShippinWithIn carry only the parts needed for a
 * partial change. EveryThingsAllRight reads the saved offer with its validation result, and
 * OfferWrapper nests any offer under an offer field.
 */
using System;
using System.Collections.Generic;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022
{
    /// <summary>Oferta produktowa wysyłana do API (POST/PATCH sale/product-offers).</summary>
    public class ProductOffers
    {
        public string name { get; set; }
        /// <summary>
        /// Links the offer to catalog products, each one paired with a Quantity.
        /// </summary>
        public Productset[] productSet { get; set; }
        /// <summary>
        /// Offer-level parameters use Parameter1, while product parameters use Parameter. The two
        /// have the same fields but are separate types and cannot be assigned to each other.
        /// </summary>
        public Parameter1[] parameters { get; set; }
        public Aftersalesservices afterSalesServices { get; set; }
        public Category category { get; set; }
        public Delivery delivery { get; set; }
        /// <summary>
        /// Declared as object, so any description shape, such as the sectioned Sale.Description,
        /// can be sent as it is.
        /// </summary>
        public object description { get; set; }
        public External external { get; set; }
        public string[] images { get; set; }
        public Location location { get; set; }
        public Payments payments { get; set; }
        public string language { get; set; }
        public Publication publication { get; set; }
        public Sellingmode sellingMode { get; set; }
        public Stock stock { get; set; }
        /// <summary>
        /// Holds a list of tax rates, each tied to a country code.
        /// </summary>
        public TaxSettings taxSettings { get; set; }
    }

    public class TaxSettings
    {
        public List<Rate> rates { get; set; }
    }

    public class Rate
    {
        /// <summary>
        /// A string, so the rate goes out exactly as it was set.
        /// </summary>
        public string rate { get; set; }
        public string countryCode { get; set; }
    }

    /// <summary>Wznowienie oferty (PATCH sale/product-offers/{id}).</summary>
    public class ProductOffersRenew
    {
        /// <summary>
        /// Carries only publication, delivery and stock, so the other offer fields are left out of
        /// this body.
        /// </summary>
        public PublicationUpdate publication { get; set; }
        public Delivery delivery { get; set; }
        public Stock stock { get; set; }
    }

    public class PublicationUpdate
    {
        public string status { get; set; }
    }

    /// <summary>Zmiana samego czasu wysyłki (PATCH sale/product-offers/{id}).</summary>
    public class ProductOffersOnlyShippinWithIn
    {
        public DeliveryOnlyShippinWithIn delivery { get; set; }
    }

    public class DeliveryOnlyShippinWithIn
    {
        /// <summary>
        /// The only delivery field in this body, sent as a string.
        /// </summary>
        public string handlingTime { get; set; }
    }

    /// <summary>Odpowiedź API na zapis oferty produktowej.</summary>
    public class EveryThingsAllRight
    {
        public string id { get; set; }
        public string name { get; set; }
        public Publication publication { get; set; }
        /// <summary>
        /// Lists the errors found when the offer was saved, and validatedAt stays null when the
        /// response leaves it out.
        /// </summary>
        public Validation validation { get; set; }
    }

    public class Validation
    {
        public Error[] errors { get; set; }
        public DateTime? validatedAt { get; set; }
    }

    public class Error
    {
        public string code { get; set; }
        public string details { get; set; }
        public string message { get; set; }
        public string path { get; set; }
        public string userMessage { get; set; }
    }

    /// <summary>Oferta opakowana w pole "offer" (np. dla pricing/offer-fee-preview).</summary>
    public class OfferWrapper<T>
    {
        /// <summary>
        /// For example, new OfferWrapper&lt;ProductOffers&gt;(o) serializes as an object that holds
        /// o under the key offer.
        /// </summary>
        public OfferWrapper(T offer)
        {
            this.offer = offer;
        }

        public T offer { get; set; }
    }

    public class Productset
    {
        public Product product { get; set; }
        public Quantity quantity { get; set; }
    }

    public class Product
    {
        public string id { get; set; }
        public string name { get; set; }
        public string idType { get; set; }
        public Category1 category { get; set; }
        public string[] images { get; set; }
        /// <summary>
        /// Product parameters use Parameter, while the offer body uses Parameter1.
        /// </summary>
        public Parameter[] parameters { get; set; }
    }

    public class Category1
    {
        public string id { get; set; }
    }

    public class Parameter
    {
        public string id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// A parameter may carry a range or values, and each of these members may be null.
        /// </summary>
        public Rangevalue rangeValue { get; set; }
        public string[] values { get; set; }
        public string[] valuesIds { get; set; }
    }

    public class Rangevalue
    {
        public string from { get; set; }
        public string to { get; set; }
    }

    public class Parameter1
    {
        public string id { get; set; }
        public string name { get; set; }
        public Rangevalue1 rangeValue { get; set; }
        public string[] values { get; set; }
        public string[] valuesIds { get; set; }
    }

    public class Rangevalue1
    {
        public string from { get; set; }
        public string to { get; set; }
    }

    public class Quantity
    {
        /// <summary>
        /// An int, so a missing value reads as 0.
        /// </summary>
        public int value { get; set; }
    }

    public class Category
    {
        public string id { get; set; }
    }

    public class Aftersalesservices
    {
        /// <summary>
        /// Each after-sales part is referred to only by its id.
        /// </summary>
        public Impliedwarranty impliedWarranty { get; set; }
        public Returnpolicy returnPolicy { get; set; }
        public Warranty warranty { get; set; }
    }

    public class Impliedwarranty
    {
        public string id { get; set; }
    }

    public class Returnpolicy
    {
        public string id { get; set; }
    }

    public class Warranty
    {
        public string id { get; set; }
    }

    public class Delivery
    {
        public ShippingRates shippingRates { get; set; }
        /// <summary>
        /// Both are strings passed on unchanged, so any format or date layout is the caller's to
        /// get right.
        /// </summary>
        public string handlingTime { get; set; }
        public string shipmentDate { get; set; }
    }

    public class ShippingRates
    {
        public string id { get; set; }
    }

    public class External
    {
        public string id { get; set; }
    }

    public class Location
    {
        public string city { get; set; }
        public string countryCode { get; set; }
        public string postCode { get; set; }
        public string province { get; set; }
    }

    public class Payments
    {
        public string invoice { get; set; }
    }

    public class Publication
    {
        public string status { get; set; }
        public string duration { get; set; }
        /// <summary>
        /// A string, so its date format is whatever the caller writes.
        /// </summary>
        public string startingAt { get; set; }
    }

    public class Sellingmode
    {
        public string format { get; set; }
        public Price price { get; set; }
    }

    public class Price
    {
        /// <summary>
        /// Decimal, so a price such as 19.99 keeps its exact cents.
        /// </summary>
        public decimal amount { get; set; }
        public string currency { get; set; }
    }

    public class Stock
    {
        /// <summary>
        /// An int, so a missing field reads as 0 items available.
        /// </summary>
        public int available { get; set; }
        public string unit { get; set; }
    }
}
