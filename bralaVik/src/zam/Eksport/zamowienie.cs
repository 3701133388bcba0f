/*
 * Describes one exported order as an XML element whose scalar data are attributes: identity and
 * origin, number and date, customer, totals, currency, payment terms, delivery address, warehouse,
 * status flags and seller details. Its lines live in an ArrayList of linie written under Linie,
 * while the PDF content and a second warehouse id are child elements. Amounts, dates and rates are
 * strings, so formatting is the producer's job. Fields with a string.Empty initializer always
 * appear in the XML, other strings are left out while null, and int and bool values are always
 * written.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace bralaVik.zam.Eksport
{
    /// <summary>
    /// Serializable covers the private fields, including the ArrayList of lines, for formatters
    /// that copy fields, while XML output comes from the public properties.
    /// </summary>
    [Serializable]
    public class zamowienie
    {
        private int identyfikator;
        private int pochodzenie;
        private string pochodzenieTekst = string.Empty;
        private string numer;
        private string data;
        private string klient8;
        private string klientSymbol;
        private string dbName;
        private string email;
        /// <summary>
        /// Created along with the order, so Linia never returns null and callers can add lines
        /// straight away.
        /// </summary>
        private System.Collections.ArrayList linia = new System.Collections.ArrayList();
        private string netto;
        private string brutto;
        private string vat;
        private string uwagi = string.Empty;
        private int typ;
        private string waluta;
        private string kurs;
        private string platnoscTekst;
        private string platnoscDni;
        private string platnoscData;
        private string adres_ulica;
        private string adres_kod;
        private string adres_miasto;
        private string adres_nazwa;
        private string adres_kraj;
        private string adres_nip;
        private int odbiorca_Id;
        private string typTekst;
        private string mag_id;
        private bool wyslano;
        private bool odebrano;
        private string msg;
        private int zrealizowano;
        private string seller_name = string.Empty;
        private string seller_city = string.Empty;
        private string seller_nip = string.Empty;
        private string seller_street = string.Empty;
        private string seller_postcode = string.Empty;
        private string seller_phone = string.Empty;
        private string seller_country = string.Empty;

        private string pdf_Base64 = string.Empty;
        private string magazyn_Id = string.Empty;


        [XmlAttribute("Identyfikator")]
        public int Identyfikator
        {
            get { return identyfikator; }
            set { identyfikator = value; }
        }

        /// <summary>
        /// Pochodzenie and Typ are numeric codes, each paired with a text form (PochodzenieTeskt,
        /// TypTekst) that is set separately, and nothing here keeps each pair in step.
        /// </summary>
        [XmlAttribute("Pochodzenie")]
        public int Pochodzenie
        {
            get { return pochodzenie; }
            set { pochodzenie = value; }
        }

        /// <summary>
        /// The attribute keeps the spelling PochodzenieTeskt, matching the property; the backing
        /// field pochodzenieTekst starts empty, so the attribute is always emitted.
        /// </summary>
        [XmlAttribute("PochodzenieTeskt")]
        public string PochodzenieTeskt
        {
            get { return pochodzenieTekst; }
            set { pochodzenieTekst = value; }
        }

        [XmlAttribute("Numer")]
        public string Numer
        {
            get { return numer; }
            set { numer = value; }
        }

        [XmlAttribute("Data")]
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        [XmlAttribute("Klient8")]
        public string Klient8
        {
            get { return klient8; }
            set { klient8 = value; }
        }

        [XmlAttribute("KlientSymbol")]
        public string KlientSymbol
        {
            get { return klientSymbol; }
            set { klientSymbol = value; }
        }

        [XmlAttribute("DBName")]
        public string DBName
        {
            get { return dbName; }
            set { dbName = value; }
        }

        [XmlAttribute("Email")]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// Declares linie as the only item type, each serialized as a Linia element inside a Linie
        /// wrapper; the untyped ArrayList gives no compile-time check that added items are linie.
        /// </summary>
        [XmlArray("Linie")]
        [XmlArrayItem("Linia", typeof(linie))]
        public System.Collections.ArrayList Linia
        {
            get { return linia; }
            set { linia.Add(value); }
        }

        /// <summary>
        /// Totals are text and are not derived from the lines; nothing here sums Linia into Netto,
        /// Brutto or Vat.
        /// </summary>
        [XmlAttribute("Netto")]
        public string Netto
        {
            get { return netto; }
            set { netto = value; }
        }

        [XmlAttribute("Brutto")]
        public string Brutto
        {
            get { return brutto; }
            set { brutto = value; }
        }

        [XmlAttribute("VAT")]
        public string Vat
        {
            get { return vat; }
            set { vat = value; }
        }

        [XmlAttribute("Typ")]
        public int Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        [XmlAttribute("Waluta")]
        public string Waluta
        {
            get { return waluta; }
            set { waluta = value; }
        }

        /// <summary>
        /// The exchange rate is text kept alongside Waluta, and no conversion happens here.
        /// </summary>
        [XmlAttribute("Kurs")]
        public string Kurs
        {
            get { return kurs; }
            set { kurs = value; }
        }

        [XmlAttribute("PlatnoscTekst")]
        public string PlatnoscTekst
        {
            get { return platnoscTekst; }
            set { platnoscTekst = value; }
        }

        [XmlAttribute("PlatnoscDni")]
        public string PlatnoscDni
        {
            get { return platnoscDni; }
            set { platnoscDni = value; }
        }

        [XmlAttribute("PlatnoscData")]
        public string PlatnoscData
        {
            get { return platnoscData; }
            set { platnoscData = value; }
        }

        /// <summary>
        /// Address parts are flat attributes on the order, separate from the adres class, and there
        /// is no house number or unit field here.
        /// </summary>
        [XmlAttribute("AdresUlica")]
        public string Adres_ulica
        {
            get { return adres_ulica; }
            set { adres_ulica = value; }
        }

        [XmlAttribute("AdresKod")]
        public string Adres_kod
        {
            get { return adres_kod; }
            set { adres_kod = value; }
        }

        [XmlAttribute("AdresMiasto")]
        public string Adres_miasto
        {
            get { return adres_miasto; }
            set { adres_miasto = value; }
        }


        [XmlAttribute("AdresNazwa")]
        public string Adres_nazwa
        {
            get { return adres_nazwa; }
            set { adres_nazwa = value; }
        }

        [XmlAttribute("AdresKraj")]
        public string Adres_Kraj
        {
            get { return adres_kraj; }
            set { adres_kraj = value; }
        }

        [XmlAttribute("AdresNIP")]
        public string Adres_nip
        {
            get { return adres_nip; }
            set { adres_nip = value; }
        }

        /// <summary>
        /// An int, so 0 is written when no recipient id was set.
        /// </summary>
        [XmlAttribute("Odbiorca_Id")]
        public int Odbiorca_Id
        {
            get { return odbiorca_Id; }
            set { odbiorca_Id = value; }
        }

        [XmlAttribute("TypTekst")]
        public string TypTekst
        {
            get { return typTekst; }
            set { typTekst = value; }
        }

        /// <summary>
        /// Writes the attribute Magazyn_Id from mag_id, while the Magazyn_Id property below writes
        /// an element of the same name from a different field; the two values are independent and
        /// start as null and empty respectively.
        /// </summary>
        [XmlAttribute("Magazyn_Id")]
        public string Mag_id
        {
            get { return mag_id; }
            set { mag_id = value; }
        }

        /// <summary>
        /// Wyslano and Odebrano default to false and are written as attributes even when false.
        /// </summary>
        [XmlAttribute("Wyslano")]
        public bool Wyslano
        {
            get { return wyslano; }
            set { wyslano = value; }
        }

        [XmlAttribute("Odebrano")]
        public bool Odebrano
        {
            get { return odebrano; }
            set { odebrano = value; }
        }

        [XmlAttribute("Uwagi")]
        public string Uwagi
        {
            get { return uwagi; }
            set { uwagi = value; }
        }

        /// <summary>
        /// The property is Msg but the XML attribute is Komunikat.
        /// </summary>
        [XmlAttribute("Komunikat")]
        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        /// <summary>
        /// Zrealizowano is an int rather than a bool, so it can carry more than two states, and it
        /// is written even when 0.
        /// </summary>
        [XmlAttribute("Zrealizowano")]
        public int Zrealizowano
        {
            get { return zrealizowano; }
            set { zrealizowano = value; }
        }

        /// <summary>
        /// All seller fields start empty, so each Seller attribute appears in the XML even when it
        /// was never set.
        /// </summary>
        [XmlAttribute("SellerName")]
        public string SellerName
        {
            get { return seller_name; }
            set { seller_name = value; }
        }

        [XmlAttribute("SellerCity")]
        public string SellerCity
        {
            get { return seller_city; }
            set { seller_city = value; }
        }

        [XmlAttribute("SellerNIP")]
        public string SellerNIP
        {
            get { return seller_nip; }
            set { seller_nip = value; }
        }

        [XmlAttribute("SellerStreet")]
        public string SellerStreet
        {
            get { return seller_street; }
            set { seller_street = value; }
        }

        [XmlAttribute("SellerPostcode")]
        public string SellerPostcode
        {
            get { return seller_postcode; }
            set { seller_postcode = value; }
        }

        [XmlAttribute("SellerPhone")]
        public string SellerPhone
        {
            get { return seller_phone; }
            set { seller_phone = value; }
        }

        [XmlAttribute("SellerCountry")]
        public string SellerCountry
        {
            get { return seller_country; }
            set { seller_country = value; }
        }
        /// <summary>
        /// Written as a child element rather than an attribute; the string is stored as given, and
        /// no Base64 encoding or checking is done here.
        /// </summary>
        [XmlElement("PDF_Base64")]
        public string PDF_Base64
        {
            get { return pdf_Base64; }
            set { pdf_Base64 = value; }
        }
        [XmlElement("Magazyn_Id")]
        public string Magazyn_Id
        {
            get { return magazyn_Id; }
            set { magazyn_Id = value; }
        }

    }
}
