/*
 * Plain data-transfer classes with no logic of their own. They cover an item to list, an eBay
 * listing result with its fees and errors, and message, label status, invoice and package records.
 * Those records carry a text result, an error flag and optional binary or text content.
 */
using System;
using System.Collections.Generic;

namespace allegro_api.obiekty.Interfejs
{

    public class itemAllegro
    {
        public string Nazwa { get; set; }

        public string Opis { get; set; }

        public decimal Cena { get; set; }

        public Int64 Kategoria { get; set; }

        public bool CzyZwrocono { get; set; }
    }

    public class eBayOplaty
    {
        public string nazwa { get; set; }

        public string wartosc { get; set; }
    }


    public class eBayWystawionyPrzedmiot
    {
        public string idPrzedmiotu { get; set; }

        public string zwrotka { get; set; }

        /// <summary>
        /// These are public fields rather than auto-properties and are not initialised, so they
        /// stay null until a caller assigns a list.
        /// </summary>
        public List<eBayOplaty> oplata;

        public List<eBayWystawionyPrzedmiotBledy> bledy;
    }

    public class eBayWystawionyPrzedmiotBledy
    {
        public string kodBledu { get; set; }

        public string opisBledu { get; set; }
    }

    public class Message
    {
        public string Msg { get; set; }

        public bool IsError { get; set; }

        public byte[] Content { set; get; }

        public List<LabelStatus> Statusies { set; get; }
    }

    public class LabelStatus
    {
        public string Description { set; get; }
        public string Code { set; get; }
        /// <summary>
        /// Nullable, so a label status can be recorded without a timestamp.
        /// </summary>
        public DateTime? Date { set; get; }
    }

    public class InvoiceDate
    {
        public string GUID { get; set; }

        public string Number { get; set; }

        /// <summary>
        /// Kept as a string; nothing here parses it or enforces a date format.
        /// </summary>
        public string Date { get; set; }

        public string FileName { set; get; }

        public byte[] Content { set; get; }
    }

    public class Package
    {
        public string GUID { get; set; }

        public string Number { get; set; }

        public string Msg { get; set; }

        public bool IsError { get; set; }

        public string Content { get; set; }
    }
}
