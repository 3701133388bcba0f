using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using emoToolKit.Eksport.Interface.GetDane;
using emoToolKit.Eksport.Interface.Produkt;
using emoToolKit.Eksport.Interface.Status;
using emoToolKit.objekty.ERP.wyslij;

namespace emoToolKit.Eksport
{
    /// <summary>
    /// Eksport produktów do sklepu: produkty zbierane przez Dodaj wysyłane są paczkami
    /// (Aktualizacja); wyniki uzupełniają słownik sklepu (pamięć podręczną id obiektów w sklepie).
    /// Także pobieranie produktów ze sklepu, wersje produktów i ukrywanie niezaktualizowanych.
    /// </summary>
    public class produkt : Silnik
    {
        /// <summary>Zakres aktualizacji produktu w sklepie.</summary>
        public enum TypAktualizacji
        {
            /// <summary>Nowy produkt.</summary>
            Dodaj,
            /// <summary>Wszystkie dane produktu.</summary>
            Full,
            /// <summary>Dane bez opisów i zdjęć.</summary>
            Slim,
            /// <summary>Tylko stan i cena.</summary>
            UstawStan
        }

        /// <summary>Zmiana produktu przyjęta przez sklep (Guid z ProduktInput).</summary>
        public class Zmiana
        {
            public string Guid { get; set; }
            public string Symbol { get; set; }
        }

        /// <summary>Wynik wysyłki paczki: produkty dodane, zmienione i usunięte w sklepie.</summary>
        public class DoneResult
        {
            public List<Zmiana> xInsert { get; set; } = new List<Zmiana>();
            public List<Zmiana> xUpdate { get; set; } = new List<Zmiana>();
            public List<Zmiana> xDelete { get; set; } = new List<Zmiana>();
        }

        private readonly List<DictionaryShop> Slownik;
        private readonly List<grupaAtrybutow> Atrybuty;
        private readonly Options Opcje;
        private readonly EventLogHelper evLog;
        private readonly List<KeyValuePair<ProduktInput, TypAktualizacji>> Kolejka = new List<KeyValuePair<ProduktInput, TypAktualizacji>>();
        private readonly List<DictionaryShop> Zmienione = new List<DictionaryShop>();

        public BackgroundWorker Worker { get; set; }
        /// <summary>Liczba produktów do wysłania w tym eksporcie (do postępu).</summary>
        public int IloscDoAktualizacji { get; set; }
        public FTP uFTP { get; set; }
        public Obrazki uObrazki { get; set; }

        private int Wyslane;

        public produkt(string nazwa, int idUstawienia, List<DictionaryShop> slownik, List<grupaAtrybutow> atrybuty, Options opcje,
            Webserwis uWebserwis, Produkty uProdukty, string connStr, EventLogHelper evLog, IGetDane dane = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
            Slownik = slownik ?? new List<DictionaryShop>();
            Atrybuty = atrybuty ?? new List<grupaAtrybutow>();
            Opcje = opcje ?? new Options();
            this.evLog = evLog;
        }

        /// <summary>
        /// Słownik sklepu. zeSklepu: najpierw dopisuje obiekty, które sklep zna, a których nie ma
        /// w słowniku programu (Operation I, IdSklep z id sklepu).
        /// </summary>
        public List<DictionaryShop> GetDane(bool zeSklepu)
        {
            if (zeSklepu)
            {
                var sklep = Wyslij<List<DictionaryShop>>("produkty/slownik", SendHelperREST.TypeREST.Get) ?? new List<DictionaryShop>();
                foreach (DictionaryShop d in sklep)
                {
                    if (Slownik.Any(s => s.Typ == d.Typ && s.SKU == d.SKU && s.Id == d.Id))
                        continue;
                    d.Operation = DictionaryShop.OperationType.I;
                    Slownik.Add(d);
                }
            }
            return Slownik;
        }

        /// <summary>Dodaje produkt do paczki wysyłanej w najbliższej Aktualizacja.</summary>
        public void Dodaj(ProduktInput produkt, TypAktualizacji typ)
        {
            Kolejka.Add(new KeyValuePair<ProduktInput, TypAktualizacji>(produkt, typ));
        }

        /// <summary>
        /// Wysyła zebrane produkty i czyści paczkę. Produkty przyjęte przez sklep trafiają do wyniku
        /// według operacji, a ich id w sklepie do słownika (UpdatenCache).
        /// </summary>
        public DoneResult Aktualizacja()
        {
            var wynik = new DoneResult();
            if (Kolejka.Count == 0)
                return wynik;
            var paczka = Kolejka.ToList();
            Kolejka.Clear();

            var odp = Wyslij<List<WynikPozycji>>("produkty", SendHelperREST.TypeREST.Post, new
            {
                Opcje,
                Atrybuty,
                Produkty = paczka.Select(p => new { Aktualizacja = p.Value.ToString(), Produkt = p.Key })
            });
            if (odp == null)
            {
                evLog?.WriteEntry("Eksport produktów: " + ErrMsg, bralaVik.Helpers.New.EventType.Error);
                return wynik;
            }
            foreach (var p in paczka)
            {
                string klucz = string.IsNullOrEmpty(p.Key.Guid) ? p.Key.Wlasciwosci.p_PN : p.Key.Guid;
                WynikPozycji w = odp.FirstOrDefault(x => x.Klucz == klucz);
                if (w == null || !w.Odebrano)
                {
                    if (w != null)
                        evLog?.WriteEntry(string.Format("Produkt {0} nie został przyjęty: {1}", p.Key.Wlasciwosci.p_PN, w.Msg), p.Key.Wlasciwosci.p_PN, bralaVik.Helpers.New.EventType.Warning);
                    continue;
                }
                var zmiana = new Zmiana { Guid = p.Key.Guid, Symbol = p.Key.Wlasciwosci.p_PN };
                DictionaryShop.OperationType op;
                switch (w.Operacja)
                {
                    case "I": wynik.xInsert.Add(zmiana); op = DictionaryShop.OperationType.I; break;
                    case "D": wynik.xDelete.Add(zmiana); op = DictionaryShop.OperationType.D; break;
                    default: wynik.xUpdate.Add(zmiana); op = DictionaryShop.OperationType.U; break;
                }
                Zmienione.Add(new DictionaryShop
                {
                    Id = long.TryParse(w.IdSklep, out long id) ? id : (long?)null,
                    SKU = p.Key.Wlasciwosci.p_PN,
                    Name = p.Key.Opis?.p_Nazwa,
                    ParentSKU = p.Key.RodzicAtrybutu?.Wlasciwosci.p_PN ?? string.Empty,
                    Typ = TypDictionary.Product,
                    Operation = op,
                    IsUpdated = true,
                    Remove = op == DictionaryShop.OperationType.D,
                    Updated = DateTime.Now
                });
            }
            Wyslane += paczka.Count;
            Worker?.ReportProgress(IloscDoAktualizacji > 0 ? Math.Min(100, Wyslane * 100 / IloscDoAktualizacji) : 0,
                string.Format("Wysłano produktów: {0}/{1}", Wyslane, IloscDoAktualizacji));
            return wynik;
        }

        /// <summary>Ukrywa w sklepie produkty niezaktualizowane od dataPrzed (poza paczką Opcje.PaczkaSK).</summary>
        public bool Ukrywanie(DateTime dataPrzed)
        {
            return Wykonaj("produkty/ukryj", SendHelperREST.TypeREST.Post, new { Od = dataPrzed, Opcje.PaczkaSK });
        }

        /// <summary>Obiekty sklepu dodane lub zmienione przez wysłane paczki (do zapisania w słowniku programu).</summary>
        public List<DictionaryShop> UpdatenCache()
        {
            return Zmienione.ToList();
        }

        /// <summary>
        /// Produkty ze sklepu. czego/nazwa: filtr (np. Symbol i symbol); symbolToId: symbol sklepu
        /// jest jego id; atrybuty: z wariantami; limit: największa liczba produktów (0 bez limitu).
        /// Null przy błędzie (opis w ErrMsg).
        /// </summary>
        public Contener Pobierz(czegoSzukac czego, string nazwa, bool symbolToId, bool nowyAlgorytm, bool atrybuty, int limit)
        {
            return Wyslij<Contener>("produkty/pobierz", SendHelperREST.TypeREST.Post, new
            {
                Czego = czego.ToString(),
                Nazwa = nazwa,
                SymbolToId = symbolToId,
                NowyAlgorytm = nowyAlgorytm,
                Atrybuty = atrybuty,
                Limit = limit,
                Opcje.ProductIDs,
                Opcje.SKUs,
                Opcje.OnlyEAN,
                Opcje.ReplaceSKU,
                Opcje.ReplaceSKUfromIDinShop,
                Opcje.SeparatorAtrybutu
            });
        }

        /// <summary>Wysyła wersję produktu symbol (nazwa i wartość wersji).</summary>
        public bool WyslijWersje(string symbol, string nazwa, string wartosc)
        {
            return Wykonaj("produkty/wersje", SendHelperREST.TypeREST.Post, new { Symbol = symbol, Nazwa = nazwa, Wartosc = wartosc });
        }

        /// <summary>Pola produktu w sklepie, których można użyć jako SKU albo jednostki (rodzaj "SKU"/"EAN").</summary>
        public static List<ShopStatus> OtherSKU(Webserwis uWebserwis, Produkty uProdukty, int idUstawienia, string rodzaj)
        {
            var p = new Polaczenie(uWebserwis, "OtherSKU");
            return p.Wyslij<List<ShopStatus>>("produkty/pola?rodzaj=" + Uri.EscapeDataString(rodzaj ?? string.Empty), SendHelperREST.TypeREST.Get) ?? new List<ShopStatus>();
        }
    }
}
