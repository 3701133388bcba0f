/*
 * Fetches product images from the shop by posting the products, as Id and Symbol pairs, with the
 * search options to "produkty/zdjecia" through the inherited Wyslij call, which returns the
 * response as a Contener. A null result counts as failure: the inherited ErrMsg goes to the event
 * log, if one was given, and an empty container is returned, so callers never get null.
 */
using System.Collections.Generic;
using System.Linq;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using bralaVik.web.ProduktyPomoc;
using emoToolKit.Eksport.Interface.GetDane;
using emoToolKit.Eksport.Interface.Produkt;

namespace emoToolKit.Eksport
{
    /// <summary>Zdjęcia produktów pobierane ze sklepu.</summary>
    public class zdjecia : Silnik
    {
        /// <summary>Zdjęcia pobranych produktów.</summary>
        public class Contener
        {
            /// <summary>
            /// Initialised so that a new, empty container has an empty list rather than null.
            /// </summary>
            public List<Images> Images { get; set; } = new List<Images>();
        }

        /// <summary>
        /// May be null; the ?. on the write then skips logging.
        /// </summary>
        private readonly EventLogHelper evLog;

        public zdjecia(string nazwa, int idUstawienia, Webserwis uWebserwis, bralaVik.Rejestry.Helpers.Produkty uProdukty, string connStr, EventLogHelper evLog, IGetDane dane = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
            this.evLog = evLog;
        }

        /// <summary>
        /// Zdjęcia produktów produkty (szukanych po czego, z filtrem nazwa). symbolFK: produkty
        /// rozpoznawane po kluczu obcym. Przy błędzie pusta lista zdjęć, opis w ErrMsg i dzienniku.
        /// </summary>
        public Contener Pobierz(List<bralaVik.web.ProduktyPomoc.Produkty> produkty, string nazwa, czegoSzukac czego, bool nowyAlgorytm, bool symbolFK)
        {
            // A null product list is sent as an empty array, and czego is sent as its enum name,
            // not its number.
            var wynik = Wyslij<Contener>("produkty/zdjecia", SendHelperREST.TypeREST.Post, new
            {
                Produkty = (produkty ?? new List<bralaVik.web.ProduktyPomoc.Produkty>()).Select(p => new { p.Id, p.Symbol }),
                Nazwa = nazwa,
                Czego = czego.ToString(),
                NowyAlgorytm = nowyAlgorytm,
                SymbolFK = symbolFK
            });
            if (wynik == null)
            {
                evLog?.WriteEntry("Pobieranie zdjęć ze sklepu: " + ErrMsg, bralaVik.Helpers.New.EventType.Error);
                // An empty container lets callers loop over Images without a null check.
                return new Contener();
            }
            return wynik;
        }
    }
}
