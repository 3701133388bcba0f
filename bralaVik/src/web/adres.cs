/*
 * Holds one address record, for a person or a company, as private fields behind public properties
 * that XmlSerializer maps to dka_-prefixed elements. String fields start as String.Empty, so a new
 * record serializes with empty elements rather than leaving them out, while Id starts at 0 and
 * Company at false. Most setters store the value unchanged, but Nazwa and Telefon normalize their
 * input as it is set, so the stored form can differ from what the caller passed. DisplayName
 * values follow an Adres.<label> pattern and are absent on Id, Dokument and Typ.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace bralaVik.web
{
    /// <summary>
    /// Serializable lets formatters that copy fields carry the private state, while XML mapping
    /// goes through the public properties and their XmlElement names.
    /// </summary>
    [Serializable]
    public class adres
    {
        private long id;
        private bool company = false;
        private string dokument = String.Empty;
        private string ulica = String.Empty;
        private string kod = String.Empty;
        private string miasto = String.Empty;
        private string wojewodztwo = String.Empty;
        private string nazwa = String.Empty;
        private string nip = String.Empty;
        private string typ = String.Empty;
        private string numer = String.Empty;
        private string lokal = String.Empty;
        private string kraj = String.Empty;
        private string telefon = String.Empty;
        private string deliveryPoint = String.Empty;
        private string imie = String.Empty;
        private string nazwisko = String.Empty;

        /// <summary>
        /// The id is written as an element even when it is 0, since the serializer does not leave
        /// out value types.
        /// </summary>
        [XmlElement("dka_Id")]
        public long Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [XmlElement("dka_Dokument")]
        public string Dokument
        {
            get
            {
                return dokument;
            }
            // Plain setters like this one accept null, which replaces the String.Empty default and
            // makes XmlSerializer leave the element out.
            set
            {
                dokument = value;
            }
        }

        [XmlElement("dka_Ulica")]
        [DisplayName("Adres.Ulica")]
        public string Ulica
        {
            get
            {
                return ulica;
            }
            set
            {
                ulica = value;
            }
        }

        /// <summary>
        /// The postal code is kept as text, so leading zeros and separators survive serialization
        /// unchanged.
        /// </summary>
        [XmlElement("dka_Kod")]
        [DisplayName("Adres.Kod pocztowy")]
        public string Kod 
        {
            get
            {
                return kod;
            }
            set
            {
                kod = value;
            }
        }

        [XmlElement("dka_Miasto")]
        [DisplayName("Adres.Miasto")]
        public string Miasto
        {
            get
            {
                return miasto;
            }
            set
            {
                miasto = value;
            }
        }

        [XmlElement("dka_Wojewodztwo")]
        [DisplayName("Adres.Województwo")]
        public string Wojewodztwo
        {
            get
            {
                return wojewodztwo;
            }
            set
            {
                wojewodztwo = value;
            }
        }

        [XmlElement("dka_Nazwa")]
        [DisplayName("Adres.Nazwa")]
        public string Nazwa
        {
            get
            {
                return nazwa;
            }
            set
            {
                // Null or whitespace becomes string.Empty and each &quot; entity becomes a real
                // double quote, e.g. "Firma &quot;A&quot;" is stored as Firma "A".
                nazwa = !string.IsNullOrWhiteSpace(value) ? value.Replace("&quot;","\"") : string.Empty;
            }
        }

        /// <summary>
        /// Stored exactly as given; unlike Telefon, no characters are stripped.
        /// </summary>
        [XmlElement("dka_NIP")]
        [DisplayName("Adres.NIP")]
        public string NIP
        {
            get
            {
                return nip;
            }
            set
            {
                nip = value;
            }
        }

        [XmlElement("dka_Typ")]
        public string Typ
        {
            get
            {
                return typ;
            }
            set
            {
                typ = value;
            }
        }

        [XmlElement("dka_Numer")]
        [DisplayName("Adres.Numer domu")]
        public string Numer 
        {
            get
            {
                return numer;
            }
            set
            {
                numer = value;
            }
        }

        [XmlElement("dka_Lokal")]
        [DisplayName("Adres.Lokal")]
        public string Lokal
        {
            get
            {
                return lokal;
            }
            set
            {
                lokal = value;
            }
        }

        [XmlElement("dka_Kraj")]
        [DisplayName("Adres.Kraj")]
        public string Kraj 
        {
            get
            {
                return kraj;
            }
            set
            {
                kraj = value;
            }
        }

        [XmlElement("dka_Telefon")]
        [DisplayName("Adres.Telefon")]
        public string Telefon 
        {
            get
            {
                return telefon;
            }
            // Strips parentheses, spaces and plus signs, then trims any remaining leading or
            // trailing whitespace such as tabs, and null stays null through the ?. chain. For
            // example "+1 (23) 456" is stored as 123456, while dashes and dots are kept.
            set
            {
                telefon = value?.Replace("(",string.Empty)
                        .Replace(")",string.Empty)
                        .Replace(" ",string.Empty)
                        .Replace("+",string.Empty)
                        .Trim();
            }
        }

        /// <summary>
        /// Kept apart from the street fields, and nothing in this class requires either one to be
        /// set.
        /// </summary>
        [XmlElement("dka_DeliveryPoint")]
        [DisplayName("Adres.Punkt odbioru")]
        public string DeliveryPoint
        {
            get
            {
                return deliveryPoint;
            }
            set
            {
                deliveryPoint = value;
            }
        }

        /// <summary>
        /// Imie and Nazwisko are separate fields with no combined name property, and only Nazwa
        /// gets quote-entity decoding.
        /// </summary>
        [XmlElement("dka_Imie")]
        [DisplayName("Adres.Imię")]
        public string Imie
        {
            get
            {
                return imie;
            }
            set
            {
                imie = value;
            }
        }

        [XmlElement("dka_Nazwisko")]
        [DisplayName("Adres.Nazwisko")]
        public string Nazwisko 
        {
            get
            {
                return nazwisko;
            }
            set
            {
                nazwisko = value;
            }
        }

        /// <summary>
        /// Set independently of Nazwa and NIP; nothing here ties the flag to those fields being
        /// filled.
        /// </summary>
        [XmlElement("dka_Company")]
        [DisplayName("Adres.Firma")]
        public bool Company
        {
            get
            {
                return company;
            }
            set
            {
                company = value;
            }
        }
    }
}
