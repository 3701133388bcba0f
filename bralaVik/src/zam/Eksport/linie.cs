/*
 * Describes one line of an exported order as XML attributes: a product index, name, quantity,
 * unit, prices, values, VAT rates and discount. Apart from the int DokId, every value is a string,
 * so numbers go out exactly as the caller formatted them, and nothing here parses or checks them.
 * String fields have no initializer, so any left null are left out of the XML, while DokId is
 * always written.
 */
using System;
using System.Xml.Serialization;

namespace bralaVik.zam.Eksport
{
    /// <summary>
    /// Within a zamowienie, the serializer writes each instance as a Linia element inside the Linie
    /// wrapper.
    /// </summary>
    [Serializable]
    public class linie
    {
        private int dokId;
        private string indeks;
        private string pole8;
        private string nazwa;
        private string ilosc;
        private string jm;
        private string cenaZakupu;
        private string cenaNetto;
        private string cenaBrutto;
        private string wartoscNetto;
        private string wartoscBrutto;
        private string wartoscVAT;
        private string vatProcent;
        private string vatProcent2;
        private string rabat;

        /// <summary>
        /// The property is DokId but the attribute is named Dokument, and readers of the XML see
        /// only the attribute name.
        /// </summary>
        [XmlAttribute("Dokument")]
        public int DokId
        {
            get { return dokId; }
            set { dokId = value; }
        }

        [XmlAttribute("Indeks")]
        public string Indeks
        {
            get { return indeks; }
            set { indeks = value; }
        }

        [XmlAttribute("Pole8")]
        public string Pole8
        {
            get { return pole8; }
            set { pole8 = value; }
        }

        [XmlAttribute("Nazwa")]
        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        /// <summary>
        /// The quantity is text too, so decimal separators and precision are whatever the producer
        /// chose.
        /// </summary>
        [XmlAttribute("Ilosc")]
        public string Ilosc
        {
            get { return ilosc; }
            set { ilosc = value; }
        }

        [XmlAttribute("JM")]
        public string JM
        {
            get { return jm; }
            set { jm = value; }
        }

        [XmlAttribute("CenaZakupu")]
        public string CenaZakupu
        {
            get { return cenaZakupu; }
            set { cenaZakupu = value; }
        }

        [XmlAttribute("CenaNetto")]
        public string CenaNetto
        {
            get { return cenaNetto; }
            set { cenaNetto = value; }
        }

        [XmlAttribute("CenaBrutto")]
        public string CenaBrutto
        {
            get { return cenaBrutto; }
            set { cenaBrutto = value; }
        }

        [XmlAttribute("WartoscNetto")]
        public string WartoscNetto
        {
            get { return wartoscNetto; }
            set { wartoscNetto = value; }
        }

        [XmlAttribute("WartoscBrutto")]
        public string WartoscBrutto
        {
            get { return wartoscBrutto; }
            set { wartoscBrutto = value; }
        }

        [XmlAttribute("WartoscVAT")]
        public string WartoscVAT
        {
            get { return wartoscVAT; }
            set { wartoscVAT = value; }
        }

        [XmlAttribute("VatProcent")]
        public string VatProcent
        {
            get { return vatProcent; }
            set { vatProcent = value; }
        }

        /// <summary>
        /// A second VAT percentage attribute, kept separate from VatProcent with no link between
        /// the two in this class.
        /// </summary>
        [XmlAttribute("VatProcent2")]
        public string VatProcent2
        {
            get { return vatProcent2; }
            set { vatProcent2 = value; }
        }

        [XmlAttribute("Rabat")]
        public string Rabat
        {
            get { return rabat; }
            set { rabat = value; }
        }
    }
}
