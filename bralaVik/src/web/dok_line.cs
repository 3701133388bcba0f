using System;
using System.Collections;
using System.Xml.Serialization;

namespace bralaVik.web
{
    /// <summary>
    /// One line of a shop document (dok.Linie, XML item "linia"). [Serializable] because dok.Clone
    /// copies the whole document through BinaryFormatter.
    /// </summary>
    [Serializable]
    public class dok_line
    {
        public long Id { get; set; }
        public int Dokument { get; set; }
        public long Produkt { get; set; }
        /// <summary>Id of the product in the ERP, once found.</summary>
        public int ERP_ID { get; set; }
        public string Symbol { get; set; }
        public string SymbolRodzica { get; set; }
        public string EAN { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string ShortDescription { get; set; }
        public string Producent { get; set; }
        public string Lokalizacja { get; set; }
        public string Aukcja { get; set; }
        public decimal Ilosc { get; set; }
        public int JM { get; set; }
        public string Jms { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaNetto2 { get; set; }
        public decimal CenaBrutto { get; set; }
        public decimal CenaBrutto2 { get; set; }
        public decimal CenaZakupu { get; set; }
        public decimal Wartosc { get; set; }
        public decimal WartoscNetto { get; set; }
        /// <summary>Discount as sent by the shop (text, "0" or empty for none).</summary>
        public string Rabat { get; set; }
        public decimal RabatKwotowy { get; set; }
        public int Vat { get; set; }
        /// <summary>VAT rate as a fraction (0.23).</summary>
        public decimal VatW { get; set; }
        public string VatS { get; set; }
        public bool Pomin { get; set; }
        public bool CzyUsluga { get; set; }
        public bool CzyUslugaJednorazowa { get; set; }
        public string Dystrybutor { get; set; }
        public int DystrybutorId { get; set; }
        public int Emo_source { get; set; }
        public long? Origin { get; set; }
        public string Currency2 { get; set; }
        public string PurchaseCurrencyCode { get; set; }
        public int? PurchaseTax { get; set; }
        public string PurchaseTaxSKU { get; set; }
        public decimal Waga { get; set; }
        public decimal? Volume { get; set; }

        [XmlArrayItem(typeof(dok_cecha))]
        public ArrayList Cechy { get; set; } = new ArrayList();

        /// <summary>Kits the line stands for; filled by the import, not read from XML.</summary>
        [XmlIgnore]
        public ArrayList Zestawy { get; set; } = new ArrayList();
    }

    /// <summary>
    /// A feature (attribute) of a document line: up to two name/value pairs, the variant's symbol
    /// and EAN, and the ERP id as text.
    /// </summary>
    [Serializable]
    public class dok_cecha
    {
        public string Nazwa { get; set; }
        public string Wartosc { get; set; }
        public string Nazwa2 { get; set; }
        public string Wartosc2 { get; set; }
        public string Symbol { get; set; }
        public string EAN { get; set; }
        public string SubiektId { get; set; }
    }
}
