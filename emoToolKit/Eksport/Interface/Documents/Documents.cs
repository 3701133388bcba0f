/*
 * Data shapes passed between the shop and the ERP side for sales documents. Invoice, with its Item
 * array, and Order, with its Product list, carry invoices and receipts read from the shop. They
 * use the shop API field names, store dates as int Unix timestamps, and add program-side
 * properties. InputInvoice and InputReceipt go the other way: they carry the ERP number, totals,
 * the new order state and the file bytes. Series and ERPOrders are small lookup rows. None of the
 * classes holds logic. Most strings and collections default to empty, but external_id, the
 * OrderEmo references, the ContentFile arrays and the ERPOrders strings start as null.
 */
using System;
using System.Collections.Generic;
using bralaVik.web;

namespace emoToolKit.Eksport.Interface.Documents
{
    /// <summary>
    /// Faktura pobrana ze sklepu (albo z pliku) do wystawienia w ERP: nagłówek w układzie API
    /// sklepu (daty jako znaczniki czasu unix), pozycje (items) i zamówienie sklepu (OrderEmo).
    /// </summary>
    public class Invoice
    {
        /// <summary>
        /// Shop ids are int in this class, while InputInvoice and InputReceipt hold them as long.
        /// </summary>
        public int invoice_id { get; set; }
        public int order_id { get; set; }
        public int sub_id { get; set; }
        public string number { get; set; } = string.Empty;
        public string type { get; set; } = string.Empty;
        public string postfix { get; set; } = string.Empty;
        public int month { get; set; }
        public int year { get; set; }
        /// <summary>
        /// These dates are whole seconds since the Unix epoch, so 86400 means one day after it.
        /// Being int, they top out at 2147483647.
        /// </summary>
        public int date_add { get; set; }
        public int date_sell { get; set; }
        public int date_pay_to { get; set; }
        public string payment { get; set; } = string.Empty;
        public string currency { get; set; } = string.Empty;
        public string exchange_currency { get; set; } = string.Empty;
        /// <summary>
        /// Decimal, so it is 0 when never set; a caller dividing or multiplying by it gets 0 rather
        /// than an error.
        /// </summary>
        public decimal exchange_rate { get; set; }
        public string exchange_date { get; set; } = string.Empty;
        public string exchange_info { get; set; } = string.Empty;
        public string seller { get; set; } = string.Empty;
        public string source { get; set; } = string.Empty;
        /// <summary>
        /// This is the only header string without an empty default, so it stays null until it is
        /// assigned.
        /// </summary>
        public string external_id { get; set; }
        public string external_invoice_number { get; set; } = string.Empty;
        public string invoice_fullname { get; set; } = string.Empty;
        public string invoice_company { get; set; } = string.Empty;
        public string invoice_nip { get; set; } = string.Empty;
        public string invoice_address { get; set; } = string.Empty;
        public string invoice_postcode { get; set; } = string.Empty;
        public string invoice_city { get; set; } = string.Empty;
        public string invoice_country { get; set; } = string.Empty;
        public string invoice_country_code { get; set; } = string.Empty;
        /// <summary>
        /// These totals are stored as given; nothing in this class recomputes them from items.
        /// </summary>
        public decimal total_price_brutto { get; set; }
        public decimal total_price_netto { get; set; }
        public bool correcting_data { get; set; }
        public bool correcting_items { get; set; }
        public string correcting_reason { get; set; } = string.Empty;
        public int correcting_to_invoice_id { get; set; }
        /// <summary>
        /// Starts as an empty array rather than null, so an invoice with no positions loops zero
        /// times.
        /// </summary>
        public Item[] items { get; set; } = new Item[0];

        /// <summary>Zamówienie sklepu, którego dotyczy faktura.</summary>
        public dok OrderEmo { get; set; }
        /// <summary>Faktura bez zamówienia sklepu (np. z pliku).</summary>
        public bool WithOutOrderEmo { get; set; }
        public int ErpId { get; set; }
        public int FlagID { get; set; }
        /// <summary>
        /// Both are nullable, so "not set" stays distinct from false and from id 0.
        /// </summary>
        public bool? IsFAZal { get; set; }
        public int? IdFAZal { get; set; }
        /// <summary>Nazwa typu dokumentu użytkownika (numeracja ręczna).</summary>
        public string UserTypeName { get; set; } = string.Empty;
        public string TypeDoc { get; set; } = string.Empty;
        public int TypeDocId { get; set; }
        public int TypeDocInput { get; set; }
        /// <summary>
        /// Null means unset, which is kept apart from a state or effect of 0.
        /// </summary>
        public int? EndState { get; set; }
        public int? InventoryEffect { get; set; }
    }

    /// <summary>Pozycja faktury.</summary>
    public class Item
    {
        public string sku { get; set; } = string.Empty;
        public string ean { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string unit { get; set; } = string.Empty;
        public string product_index { get; set; } = string.Empty;
        public string summary_header { get; set; } = string.Empty;
        /// <summary>
        /// Quantities and prices are decimal, so 2 × 19.99 gives exactly 39.98 with no binary
        /// rounding.
        /// </summary>
        public decimal quantity { get; set; }
        public decimal price_netto { get; set; }
        public decimal price_brutto { get; set; }
        /// <summary>
        /// A null tax_rate means no rate was given, which is distinct from a 0% rate.
        /// </summary>
        public decimal? tax_rate { get; set; }
        public decimal discount_pr { get; set; }
    }

    /// <summary>Faktura wystawiona w ERP przekazywana do sklepu (numer, daty, plik PDF, stan zamówienia).</summary>
    public class InputInvoice
    {
        /// <summary>
        /// Ids are long here, so a shop id above 2147483647 fits in this class but not in
        /// Invoice.invoice_id.
        /// </summary>
        public long invoice_id { get; set; }
        public int invoice_ERPID { get; set; }
        public string invoice_number { get; set; } = string.Empty;
        /// <summary>
        /// These are DateTime values, unlike the Unix-second ints on the incoming Invoice, so a
        /// conversion is needed between the two.
        /// </summary>
        public DateTime invoice_date { get; set; }
        public DateTime payment_date { get; set; }
        public string payment_method { get; set; } = string.Empty;
        public string currency { get; set; } = string.Empty;
        public decimal sum { get; set; }
        public long order_id { get; set; }
        public string order_number { get; set; } = string.Empty;
        public string order_GUID { get; set; } = string.Empty;
        public string document_name { get; set; } = string.Empty;
        public string companyVatNumber { get; set; } = string.Empty;
        public string email { get; set; } = string.Empty;
        /// <summary>Nowy stan zamówienia w sklepie; 0 bez zmiany.</summary>
        public int OrderStatus { get; set; }
        public int CorrectingStatus { get; set; }
        public int SeriesId { get; set; }
        public bool AddInvoice { get; set; }
        public bool OnlyStatus { get; set; }
        public bool IsProforma { get; set; }
        public bool IsCorrectionDocument { get; set; }
        public bool isInvoiceFromShop { get; set; }
        public bool ChangeField2 { get; set; }
        /// <summary>Plik PDF faktury.</summary>
        public byte[] ContentFile { get; set; }
    }

    /// <summary>Paragon wystawiony w ERP przekazywany do sklepu.</summary>
    public class InputReceipt
    {
        /// <summary>
        /// receipt_id and order_id are long, matching InputInvoice rather than Invoice.
        /// </summary>
        public long receipt_id { get; set; }
        public string receipt_nr { get; set; } = string.Empty;
        public DateTime date { get; set; }
        public bool printer_error { get; set; }
        public int ErpID { get; set; }
        public string ErpNumber { get; set; } = string.Empty;
        public long order_id { get; set; }
        public string order_number { get; set; } = string.Empty;
        public string document_name { get; set; } = string.Empty;
        public decimal sum { get; set; }
        public int OrderStatus { get; set; }
        public bool ChangeField2 { get; set; }
        /// <summary>
        /// Has no default, so it stays null until file bytes are assigned.
        /// </summary>
        public byte[] ContentFile { get; set; }
    }

    /// <summary>Seria numeracji dokumentów w sklepie.</summary>
    public class Series
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        /// <summary>Rodzaj dokumentu serii (kod sklepu).</summary>
        public int DocumentType { get; set; }
    }

    /// <summary>Zamówienie sklepu zapisane w programie, z numerem faktury, jeśli ją ma.</summary>
    public class ERPOrders
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public string NumerFaktury { get; set; }
        /// <summary>
        /// Nullable, so null (not known) is kept apart from false (known to have no invoice).
        /// </summary>
        public bool? Czyfaktura { get; set; }
    }

    /// <summary>Paragon pobrany ze sklepu do wystawienia w ERP.</summary>
    public class Order
    {
        /// <summary>
        /// Ids are long, unlike the int ids on Invoice.
        /// </summary>
        public long receipt_id { get; set; }
        public string receipt_full_nr { get; set; } = string.Empty;
        public long order_id { get; set; }
        /// <summary>Id dokumentu ERP zamówienia (uzupełniane w programie).</summary>
        public int? ErpId { get; set; }
        public string payment_method { get; set; } = string.Empty;
        public string nip { get; set; } = string.Empty;
        public string currency { get; set; } = string.Empty;
        /// <summary>Data paragonu (znacznik czasu unix).</summary>
        public int date_add { get; set; }
        /// <summary>
        /// Starts as an empty list, so a receipt with no positions loops zero times.
        /// </summary>
        public List<Product> products { get; set; } = new List<Product>();
        /// <summary>
        /// Null until the matching shop order is assigned.
        /// </summary>
        public dok OrderEmo { get; set; }
        /// <summary>Flaga dokumentu ERP (paragony z dokumentów ERP).</summary>
        public int FlagID { get; set; }
        /// <summary>Nabywca z paragonu.</summary>
        public string invoice_fullname { get; set; } = string.Empty;
        public string invoice_company { get; set; } = string.Empty;
        public string invoice_nip { get; set; } = string.Empty;
        public string invoice_address { get; set; } = string.Empty;
        public string invoice_postcode { get; set; } = string.Empty;
        public string invoice_city { get; set; } = string.Empty;
        public string invoice_country { get; set; } = string.Empty;
    }

    /// <summary>Pozycja paragonu.</summary>
    public class Product
    {
        public string sku { get; set; } = string.Empty;
        public string ean { get; set; } = string.Empty;
        public string name { get; set; } = string.Empty;
        public string unit { get; set; } = string.Empty;
        public decimal quantity { get; set; }
        public decimal price_brutto { get; set; }
        /// <summary>
        /// A null tax_rate means no rate was given, which is distinct from a 0% rate.
        /// </summary>
        public decimal? tax_rate { get; set; }
    }
}
