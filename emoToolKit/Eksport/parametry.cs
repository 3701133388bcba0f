/*
 * Sends product parameters to the shop and reads them back, all through the base class. Each of
 * the three send variants (a list for one product, a single parameter with order and type, a
 * preformatted batch) posts and then calls Loguj. Loguj writes the base ErrMsg to the event log
 * only when the send failed and a log was supplied. Reading never logs.
 */
using System.Collections.Generic;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using emoToolKit.ERP.web;
using emoToolKit.Eksport.Interface.GetDane;
using emoToolKit.Eksport.Interface.Parametr;

namespace emoToolKit.Eksport
{
    /// <summary>Parametry (cechy) produktów w sklepie.</summary>
    public class parametry : Silnik
    {
        /// <summary>
        /// Optional; when null, failures surface only through the return value and ErrMsg.
        /// </summary>
        private readonly EventLogHelper evLog;

        public parametry(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr, IGetDane dane = null, EventLogHelper evLog = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
            this.evLog = evLog;
        }

        /// <summary>Parametry produktów ze sklepu; przy błędzie pusta lista (opis w ErrMsg).</summary>
        public List<Parametr> Pobierz()
        {
            // A failed GET yields an empty list rather than null, so callers can enumerate without
            // checking; the cause stays in ErrMsg.
            return Wyslij<List<Parametr>>("parametry", SendHelperREST.TypeREST.Get) ?? new List<Parametr>();
        }

        /// <summary>Wysyła parametry jednego produktu; usunPozostale: usuń w sklepie parametry spoza listy.</summary>
        public bool Wyslij(List<ParametrHelper> lista, bool usunPozostale)
        {
            bool ok = Wykonaj("parametry", SendHelperREST.TypeREST.Post, new { Parametry = lista, UsunPozostale = usunPozostale });
            Loguj(ok);
            return ok;
        }

        /// <summary>Wysyła jeden parametr produktu symbol.</summary>
        public bool Wyslij(string symbol, string nazwa, string wartosc, string grupa, string symbolWartosci, int kolejnosc, string typ)
        {
            // UsunPozostale is fixed to false, so sending one parameter never removes the
            // product's other parameters in the shop.
            bool ok = Wykonaj("parametry", SendHelperREST.TypeREST.Post, new
            {
                Parametry = new[]
                {
                    new ParametrHelper { Symbol = symbol, Parametr = nazwa, Wartosc = wartosc, NazwaGrupy = grupa, param_value_symbol = symbolWartosci }
                },
                Kolejnosc = kolejnosc,
                Typ = typ,
                UsunPozostale = false
            });
            Loguj(ok);
            return ok;
        }

        /// <summary>Wysyła paczkę parametrów zapisaną jako parametry formularza (&amp;symbol=..&amp;nazwa=..&amp;wartosc=..).</summary>
        public bool WyslijFast(string paczka)
        {
            bool ok = Wykonaj("parametry/paczka", SendHelperREST.TypeREST.Post, new { Dane = paczka });
            Loguj(ok);
            return ok;
        }

        private void Loguj(bool ok)
        {
            if (!ok && evLog != null)
                evLog.WriteEntry("Eksport parametrów: " + ErrMsg, bralaVik.Helpers.New.EventType.Error);
        }
    }
}
