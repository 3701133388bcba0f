/*
 * Order data read from the order service: a page of checkout forms, each with buyer, payment,
 * delivery, invoice, line items and summary. All types are plain property bags filled by JSON
 * reading, which matches keys to property names. Keys missing from a reply leave null for objects
 * and nullable values, and 0 or false for the rest. Nothing here validates or links the parts, so
 * callers must check for null before walking buyer, delivery or invoice.
 */
using System;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms
{
    /// <summary>Lista formularzy zamówień (GET order/checkout-forms).</summary>
    public class CheckoutForms
    {
        public Checkoutform[] checkoutForms { get; set; }
        public int count { get; set; }
        /// <summary>
        /// Both counts come from the reply as they are; nothing here checks them against
        /// checkoutForms.Length.
        /// </summary>
        public int totalCount { get; set; }
    }

    /// <summary>Formularz zamówienia (GET order/checkout-forms/{id}).</summary>
    public class Checkoutform
    {
        public string id { get; set; }
        public string messageToSeller { get; set; }
        public Buyer buyer { get; set; }
        public Payment payment { get; set; }
        public string status { get; set; }
        public Fulfillment fulfillment { get; set; }
        public Delivery delivery { get; set; }
        public Invoice invoice { get; set; }
        public Lineitem[] lineItems { get; set; }
        public Summary summary { get; set; }
        /// <summary>
        /// Not nullable, so a reply without updatedAt yields DateTime.MinValue instead of null.
        /// </summary>
        public DateTime updatedAt { get; set; }
        public string revision { get; set; }
    }

    public class Buyer
    {
        public string id { get; set; }
        public string email { get; set; }
        public string login { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string companyName { get; set; }
        /// <summary>
        /// Stays false when the key is missing, so false can also mean the key was absent.
        /// </summary>
        public bool guest { get; set; }
        public string phoneNumber { get; set; }
        public BuyerAddress address { get; set; }
    }

    public class BuyerAddress
    {
        public string street { get; set; }
        public string city { get; set; }
        /// <summary>
        /// Named postCode, whereas delivery and invoice addresses use zipCode, so one address type
        /// cannot serve all three.
        /// </summary>
        public string postCode { get; set; }
        public string countryCode { get; set; }
    }

    public class Payment
    {
        public string id { get; set; }
        public string type { get; set; }
        public string provider { get; set; }
        /// <summary>
        /// Null when the reply omits it; callers must test HasValue before using it.
        /// </summary>
        public DateTime? finishedAt { get; set; }
        public Amount paidAmount { get; set; }
    }

    public class Amount
    {
        /// <summary>
        /// Decimal here, while Summary.totalToPay carries its amount as text.
        /// </summary>
        public decimal amount { get; set; }
        public string currency { get; set; }
    }

    public class Fulfillment
    {
        public string status { get; set; }
    }

    public class Delivery
    {
        public DeliveryAddress address { get; set; }
        public Method method { get; set; }
        public Pickuppoint pickupPoint { get; set; }
        public Amount cost { get; set; }
        public Time time { get; set; }
        public bool smart { get; set; }
        /// <summary>
        /// Null when the reply has no package count; smart above defaults to false in the same way.
        /// </summary>
        public int? calculatedNumberOfPackages { get; set; }
    }

    public class DeliveryAddress
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string street { get; set; }
        public string city { get; set; }
        public string zipCode { get; set; }
        public string countryCode { get; set; }
        public string companyName { get; set; }
        public string phoneNumber { get; set; }
    }

    public class Method
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Pickuppoint
    {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public PickuppointAddress address { get; set; }
    }

    public class PickuppointAddress
    {
        public string street { get; set; }
        public string zipCode { get; set; }
        public string city { get; set; }
        public string countryCode { get; set; }
    }

    public class Time
    {
        public DateTime? from { get; set; }
        public DateTime? to { get; set; }
        public Dispatch dispatch { get; set; }
    }

    public class Dispatch
    {
        public DateTime? from { get; set; }
        public DateTime? to { get; set; }
    }

    public class Invoice
    {
        public bool required { get; set; }
        /// <summary>
        /// Nothing here ties required to a filled address, so check address for null on its own.
        /// </summary>
        public InvoiceAddress address { get; set; }
    }

    public class InvoiceAddress
    {
        public string street { get; set; }
        public string city { get; set; }
        public string zipCode { get; set; }
        public string countryCode { get; set; }
        /// <summary>
        /// company and naturalPerson are separate optional objects; either, both or none may be
        /// filled, since nothing here chooses between them.
        /// </summary>
        public Company company { get; set; }
        public Naturalperson naturalPerson { get; set; }
    }

    public class Company
    {
        public string name { get; set; }
        public string taxId { get; set; }
        /// <summary>
        /// Null when absent; each entry pairs an id type with its value as text.
        /// </summary>
        public CompanyId[] ids { get; set; }
    }

    public class CompanyId
    {
        public string type { get; set; }
        public string value { get; set; }
    }

    public class Naturalperson
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
    }

    public class Lineitem
    {
        public string id { get; set; }
        public LineOffer offer { get; set; }
        public int quantity { get; set; }
        public Amount originalPrice { get; set; }
        public Amount price { get; set; }
        public Selectedadditionalservice[] selectedAdditionalServices { get; set; }
        /// <summary>
        /// Not nullable, so a missing boughtAt reads as DateTime.MinValue.
        /// </summary>
        public DateTime boughtAt { get; set; }
        public Tax tax { get; set; }
    }

    public class LineOffer
    {
        /// <summary>
        /// A long here, while offer ids in the quantity and bulk change commands are strings, so
        /// moving between them needs ToString or parsing.
        /// </summary>
        public long id { get; set; }
        public string name { get; set; }
        public External external { get; set; }
    }

    public class External
    {
        public string id { get; set; }
    }

    public class Tax
    {
        /// <summary>
        /// Rate kept as text, so it must be parsed before any arithmetic.
        /// </summary>
        public string rate { get; set; }
        public string subject { get; set; }
        public string exemption { get; set; }
    }

    public class Selectedadditionalservice
    {
        public string definitionId { get; set; }
        public string name { get; set; }
        public Amount price { get; set; }
        public int quantity { get; set; }
    }

    public class Summary
    {
        public TotalToPay totalToPay { get; set; }
    }

    public class TotalToPay
    {
        /// <summary>
        /// Text, not decimal like Amount.amount, so it must be parsed before comparing it with sums
        /// of line prices.
        /// </summary>
        public string amount { get; set; }
        public string currency { get; set; }
    }
}
