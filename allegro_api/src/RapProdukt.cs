/*
 * Holds the outcome of processing one product as a serializable record. XmlSerializer writes every
 * property as an XML attribute rather than a child element. Each property simply passes through to
 * its backing field, so the field initializers below are what a new object reports until a caller
 * overwrites them.
 */
using System;
using System.Xml;
using allegro_api;

using System.Data.SqlClient;


using System.Data.Entity;

using System.Xml.Serialization;
using emoToolKit.ERP;
using System.Web.UI;
using System.Web;


namespace allegro_api
{
    [Serializable]
    public class RapProdukt
    {
        private string kategoria = string.Empty;
        private string nazwa;
        private string symbol;
        /// <summary>
        /// A new record reports the message "OK" together with an error value of 3, not 0, and an
        /// empty number and category.
        /// </summary>
        private string komunikat="OK";
        private int error=3;
        private bool szkic;
        private string numer = string.Empty;

        [XmlAttribute("kategoria")]
        public string Kategoria
        {
            get { return kategoria; }
            set { kategoria = value; }
        }

        [XmlAttribute("nazwa")]
        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        [XmlAttribute("symbol")]
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        [XmlAttribute("komunikat")]
        public string Komunikat
        {
            get { return komunikat; }
            set { komunikat = value; }
        }

        [XmlAttribute("error")]
        public int Error
        {
            get { return error; }
            set { error = value; }
        }

        [XmlAttribute("szkic")]
        public bool Szkic
        {
            get { return szkic; }
            set { szkic = value; }
        }
        [XmlAttribute("numer")]
        public string Numer
        {
            get { return numer; }
            set { numer = value; }
        }
    }
}
