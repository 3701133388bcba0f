/*
 * Helper lookups for order import. They check whether a document with a given id is already in an
 * orders collection, and turn a payment type code into a display label.
 */
using System;
using bralaVik.web;

namespace allegro_api.obiekty.Interfejs
{
    public class pomocnicza
    {
        /// <summary>
        /// Linear scan over _zamowienia.Dokumenty that returns the first document whose Id equals
        /// _id. It returns null when nothing matches or the collection is empty.
        /// </summary>
        public dok SprawdzZamowienie2(Int64 _id, zamowienia _zamowienia)
        {
            dok dokument = null;

            foreach (dok d in _zamowienia.Dokumenty)
            {
                if (d.Id == _id)
                {
                    dokument = d;
                    break;
                }
            }

            return dokument;
        }

        /// <summary>
        /// Inverse sense to the lookup above: true means no document with this id is present, and
        /// false is returned as soon as one match is found. An empty collection therefore gives
        /// true.
        /// </summary>
        public static Boolean SprawdzZamowienie(Int64 _id, zamowienia _zamowienia)
        {
            Boolean sprawdz = true;

            foreach (dok dok in _zamowienia.Dokumenty)
            {
                if (dok.Id == _id)
                {
                    sprawdz = false;
                    break;
                }
            }
            return sprawdz;
        }

        public static string JakaPlatnosc(string _nazwa)
        {
            string platnosc = string.Empty;

            // Matching is case-insensitive through ToLower, using the current culture. A null
            // _nazwa throws here before any case is tried.
            switch (_nazwa.ToLower())
            {
                case "mtex":
                case "pkex":
                case "gbex":
                case "nlex":
                case "exas":
                case "exab":
                case "bnex":
                case "orex":
                case "gbx":
                case "nlx":
                case "bnx":
                case "orx":

                case "ib":
                case "ab":
                case "as":
                case "ps":
                case "wm":
                case "wd":
                case "wc":
                case "bo":
                case "pu":
                case "ai":
                case "tt":

                case "b":
                case "c":
                case "g":
                case "h":
                case "i":
                case "l":
                case "m":
                case "o":
                case "p":
                case "t":
                case "u":
                case "w":
                    // Every code in the three groups above yields "PAYU". For example, "PKEX"
                    // lowers to "pkex" and lands here.
                    platnosc = "PAYU";
                    break;
                case "blik":
                    platnosc = "BLIK";
                    break;
                case "collect_on_delivery":
                    platnosc = "Płacę przy odbiorze.";
                    break;
                case "wire_transfer":
                    platnosc = "Zwykły przelew - poza systemem Płacę z Allegro.";
                    break;
                case "not_specified":
                    platnosc = "Nie określony.";
                    break;
                // Any code not listed above, whatever its case, gets this generic label instead of
                // an exception.
                default:
                    platnosc = "Brak informacji.";
                    break;
            }

            return platnosc;
        }
    }
}
