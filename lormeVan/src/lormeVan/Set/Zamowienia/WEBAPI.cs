/*
 * Translates local order, document, flag, shipment, payment and warehouse requests into the shared
 * web API DTOs and posts them as JSON to fixed endpoints under UrlAPI. Each call that reaches the
 * service copies its input field by field into a request object, builds a fresh WebClient from
 * UrlAPI and timeout, sends Conn as the session id and treats only status 200 as success. Results
 * come back through return values and out parameters, and Dodaj also writes into the caller's
 * Dane, NoweLinie and EventID. ErrMsg is the one shared error slot, and only DodajZD and DodajMM
 * ever clear it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using emo.SharedCode.webAPI;
using emo.SharedCode.webAPI.Order;
using lormeVan.Set.Kontrahent;
using Newtonsoft.Json;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Client for the remote order service. Every call builds its own WebClient from UrlAPI and
    /// timeout and sends the session id held in Conn. Most failures are reported through ErrMsg and
    /// a false, zero or empty return value rather than by throwing.
    /// </summary>
    internal class WebAPI : IZamowienia, IDisposable
    {
        /// <summary>
        /// This is cast to string on every call, so it must hold a string. Any other type throws
        /// InvalidCastException, which is caught only in the methods that wrap their body in try.
        /// </summary>
        public object UrlAPI { get; set; }

        /// <summary>
        /// Holds the lines the service sent back from the last Dodaj that got a 200 reply and
        /// mapped them without error. The service's view, including any quantities, prices or kit
        /// parts it changed, is visible only here, because dane.Linie is never overwritten from the
        /// reply. Each successful mapping replaces the whole list rather than merging into it.
        /// Before the first such call the property is null, since nothing in the class initialises
        /// it.
        /// </summary>
        public List<Linia> NoweLinie { get; set; }
        /// <summary>
        /// Holds the event id reported by the most recent Dodaj that reached a 200 reply. No other
        /// method in this class reads or writes it, so its value means something only right after
        /// such a Dodaj.
        /// </summary>
        public int EventID { get; set; }
        /// <summary>
        /// One error slot shared by the methods of this class; each failure overwrites whatever was
        /// there. Apart from DodajZD and DodajMM, no method empties it on success, so a caller that
        /// wants to know whether the latest call failed has to clear it first and look afterwards.
        /// ZmontujKomplety reports through its returned Message instead. GetFlag, GetNumber,
        /// GetNumberFa, GetNumberZam and IsCompleted let exceptions escape without writing it.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// This holds the session id sent as SessionId. Most methods use a hard cast, which throws
        /// for a non-string value. DodajZD and DodajMM use "as string", which sends null instead.
        /// </summary>
        public object Conn { get; set; }
        public object Trans { get; set; }
        public ConnectionInfo ConnectionInfo { get; set; }
        public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; }
        /// <summary>
        /// Passed unchanged to every WebClient. The unit is whatever WebClient expects.
        /// </summary>
        int timeout = 600;

        /// <summary>
        /// Nothing is initialised here, so every property starts at its default. UrlAPI and Conn
        /// must be assigned before any service call. A non-string value fails the hard casts, while
        /// a null Conn passes a (string) cast and goes out as a null SessionId. timeout is the only
        /// field with a value of its own.
        /// </summary>
        public WebAPI() { }

        public void Dispose()
        {
        }

        /// <summary>
        /// Maps the service's document type to the local one. RW, RemoveKP and KP keep their
        /// identity, and any other value falls back to RemoveKP.
        /// </summary>
        public static TypeDocument SetTypeDocument(emo.SharedCode.webAPI.Order.TypeDocument typ)
        {
            // Matches only the three named members of the service enum. Any other value, including
            // a number cast into the enum that has no name, falls to the default branch and is
            // treated as RemoveKP. An unexpected type coming back from the service is therefore
            // never reported as an error here; it silently becomes RemoveKP in the caller's data.
            switch (typ)
            {
                case emo.SharedCode.webAPI.Order.TypeDocument.RW: return TypeDocument.RW;
                case emo.SharedCode.webAPI.Order.TypeDocument.RemoveKP: return TypeDocument.RemoveKP;
                case emo.SharedCode.webAPI.Order.TypeDocument.KP: return TypeDocument.KP;
                default: return TypeDocument.RemoveKP;
            }
        }

        /// <summary>
        /// Maps the local type to the service's type. Only KP keeps its identity; every other local
        /// type, RW included, is sent as RemoveKP.
        /// </summary>
        public static emo.SharedCode.webAPI.Order.TypeDocument SetTypeDocument(TypeDocument typ)
        {
            // This direction is not the inverse of the overload above for every value. A round
            // trip of local RW goes out as RemoveKP and comes back as RemoveKP, so RW is lost.
            // Local KP and RemoveKP come back unchanged. Code that compares a type before and
            // after a round trip must allow for the RW case.
            return typ == TypeDocument.KP ? emo.SharedCode.webAPI.Order.TypeDocument.KP : emo.SharedCode.webAPI.Order.TypeDocument.RemoveKP;
        }

        /// <summary>
        /// Sends one sales order to api/Order/add and returns true only on HTTP 200. On success it
        /// writes Id, Kompletacja, NrPelnyOryg and MsgBrakiZwrot back into dane, replaces
        /// NoweLinie, and may replace or extend dane.KP and dane.PZ. dane, adrDostawy,
        /// dane.Konfiguracja, dane.Ustawienia, dane.UstawieniaLinia and every mapped list
        /// (Distributors, Linie, Payments, PolaWlasne, VatMaps, KolejnoscMagazynowMM) must be
        /// non-null. Otherwise the mapping throws, the outer catch sets ErrMsg, and the method
        /// returns false without sending anything.
        /// </summary>
        public bool Dodaj(Dane dane, Adres adrDostawy)
        {
            // Starts false and is set true only as the last step of the 200 branch, after KP, PZ
            // and RW are handled. The error branch and the outer catch both leave it at false or
            // put it back. The inner catch for the returned lines does not touch it.
            bool result = false;
            try
            {
                JsonConvert.SerializeObject(dane, Formatting.Indented);
                JsonConvert.SerializeObject(adrDostawy, Formatting.Indented);

                // The whole request is built in one object initializer before any client exists,
                // so a null anywhere in the mapped graph aborts the call with nothing sent. Some
                // values are normalised on the way. CenyTyp brutto is cast to service value 0 and
                // every other local value to 1. An empty or null Konfiguracja.App is replaced by a
                // fixed default, and a null MSSQL by an empty string. A null DaneW2S becomes zero
                // ids and false flags, a null NumerPrzesylki becomes empty, and a null Platnosci
                // becomes an empty list.
                var data = new emo.SharedCode.webAPI.Order.DataDto
                {
                    SessionId = (string)Conn,
                    adrDostawy = new emo.SharedCode.webAPI.Customer.Adres
                    {
                        Id = adrDostawy.Id,
                        Miasto = adrDostawy.Miasto,
                        Ulica = adrDostawy.Ulica,
                        KodPocztowy = adrDostawy.KodPocztowy,
                        Kraj = adrDostawy.Kraj,
                        NrDomu = adrDostawy.NrDomu,
                        NrLokalu = adrDostawy.NrLokalu,
                        Nazwa = adrDostawy.Nazwa,
                        Adres2NoChangeAddNewDelivery = adrDostawy.Adres2NoChangeAddNewDelivery,
                        dbWersja = adrDostawy.dbWersja,
                        DeliveryPoint = adrDostawy.DeliveryPoint,
                        MiejsceDostawyId = adrDostawy.MiejsceDostawyId,
                        NIP = adrDostawy.NIP,
                        Telefon = adrDostawy.Telefon,
                        Osoba = adrDostawy.Osoba,
                        PelnaNazwa = adrDostawy.PelnaNazwa,
                        Symbol = adrDostawy.Symbol,
                        Wojewodztwo = adrDostawy.Wojewodztwo
                    },
                    dane = new emo.SharedCode.webAPI.Order.Dane
                    {
                        Adres2NoChangeAddNewDelivery = dane.Adres2NoChangeAddNewDelivery,
                        AdresDostawyzKontrahenta = dane.AdresDostawyzKontrahenta,
                        AssignmentOfContract = dane.AssignmentOfContract,
                        BankAccount = dane.BankAccount,
                        BrakiZwrot = dane.BrakiZwrot,
                        BruttoRabat = dane.BruttoRabat,
                        BruttoTW = dane.BruttoTW,
                        BruttoUS = dane.BruttoUS,
                        CenyKurs = dane.CenyKurs,
                        CenyNarzut = dane.CenyNarzut,
                        CenyPoziom = dane.CenyPoziom,
                        CenyPoziomText = dane.CenyPoziomText,
                        CenyRodzajKursu = dane.CenyRodzajKursu,
                        CenyTyp = (emo.SharedCode.webAPI.Order.TypCen)(dane.CenyTyp == TypCen.brutto ? 0 : 1),
                        CzyAktualizowac = dane.CzyAktualizowac,
                        CzyDodacMM = dane.CzyDodacMM,
                        CzyKodKreskowy = dane.CzyKodKreskowy,
                        DataMag = dane.DataMag,
                        DataWyst = dane.DataWyst,
                        Dieta = dane.Dieta,
                        Distributors = dane.Distributors.Select(a => new emo.SharedCode.webAPI.Order.DistributorSearch { Name = a.Name, TaxID = a.TaxID}).ToList(),
                        ExternalNumber = dane.ExternalNumber,
                        FirmaId = dane.FirmaId,
                        FlagIdInput = dane.FlagIdInput,
                        FlagIdInputAlternative = dane.FlagIdInputAlternative,
                        FlagInput = dane.FlagInput,
                        FlagInputUpdateWithOut = dane.FlagInputUpdateWithOut,
                        GUID = dane.GUID,
                        Id = dane.Id,
                        InsertPaid = dane.InsertPaid,
                        IsBankingOperation = dane.IsBankingOperation,
                        IsCompany = dane.IsCompany,
                        IsMakeProduction = dane.IsMakeProduction,
                        ISOVIES = dane.ISOVIES,
                        IsUpdateShopStatus = dane.IsUpdateShopStatus,
                        JestRuchMag = dane.JestRuchMag,
                        JestVatAuto = dane.JestVatAuto,
                        KartaId = dane.KartaId,
                        Kategoria = dane.Kategoria,
                        KategoriaId = dane.KategoriaId,
                        KodKreskowyZamowienie = dane.KodKreskowyZamowienie,
                        Kompensata = dane.Kompensata,
                        Kompletacja = dane.Kompletacja,
                        KompletacjaZawsze = dane.KompletacjaZawsze,

                        Konfiguracja = new emo.SharedCode.webAPI.Order.Stale
                        {
                            App = !string.IsNullOrEmpty(dane.Konfiguracja.App) ? dane.Konfiguracja.App : "s2s",
                            emoBaza = dane.Konfiguracja.emoBaza,
                            IdUstawienia = dane.Konfiguracja.IdUstawienia,
                            MSSQL = !string.IsNullOrEmpty(dane.Konfiguracja.MSSQL) ? dane.Konfiguracja.MSSQL : string.Empty,
                        },

                        KwKredyt = dane.KwKredyt,
                        KwGotowka = dane.KwGotowka,
                        KwKarta = dane.KwKarta,
                        KwPrzelew = dane.KwPrzelew,
                        KredytId = dane.KredytId,
                        Kraj = dane.Kraj,
                        KwDoZaplaty = dane.KwDoZaplaty,
                        KwWartosc = dane.KwWartosc,
                        Linie = dane.Linie.Select(l =>
                        {
                            // Each line's AktualnyStanMagazynowy, ERPZestaw, WspolczynnikRotacji
                            // and Zestaw must be non-null. Only Atrybut has a null guard.
                            var linia = new emo.SharedCode.webAPI.Order.Dokumenty.Linia
                            {
                                AktualnyStanMagazynowy = l.AktualnyStanMagazynowy.Select(a => new emo.SharedCode.webAPI.Order.Dokumenty.AktualnyStanMagazyn { Magazyn = a.Magazyn, Stan = a.Stan }).ToList()
                            };
                            // A null Atrybut is sent as an empty Atrybuty object, not as null. A
                            // non-null Atrybut must have a non-null AdditionalAttribute list.
                            linia.Atrybut = l.Atrybut == null ? new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty() : new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty()
                            {
                                AdditionalAttribute = l.Atrybut.AdditionalAttribute.Select(a => new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty { EAN = a.EAN, Nazwa2 = a.Nazwa2, SubiektId = a.SubiektId, Symbol = a.Symbol, Nazwa = a.Nazwa, Wartosc = a.Wartosc, Wartosc2 = a.Wartosc2 }).ToList(),
                                EAN = l.Atrybut.EAN,
                                Nazwa2 = l.Atrybut.Nazwa2,
                                SubiektId = l.Atrybut.SubiektId,
                                Symbol = l.Atrybut.Symbol,
                                Nazwa = l.Atrybut.Nazwa,
                                Wartosc = l.Atrybut.Wartosc,
                                Wartosc2 = l.Atrybut.Wartosc2
                            };
                            // From here the line is filled one property at a time. This copy, the
                            // component copy below, the reply mapping after the request and the
                            // line copies in DodajZD and DodajMM are all separate. A property
                            // added to Linia must be added to each of them, or it is silently
                            // dropped in that direction.
                            linia.CzyWirtualny = l.CzyWirtualny;
                            linia.CzyUslugaJednorazowa = l.CzyUslugaJednorazowa;
                            linia.CzyUsluga = l.CzyUsluga;
                            linia.Aukcja = l.Aukcja;
                            linia.CenaBrutto = l.CenaBrutto;
                            linia.CenaBrutto2 = l.CenaBrutto2;
                            linia.CenaNetto = l.CenaNetto;
                            linia.CenaNetto2 = l.CenaNetto2;
                            linia.CenaZakupu = l.CenaZakupu;
                            linia.Company = l.Company;
                            linia.Currency2 = l.Currency2;
                            linia.CzyKomplet = l.CzyKomplet;
                            linia.IsZamiennik = l.IsZamiennik;
                            linia.JM = l.JM;
                            linia.IsUpdated = l.IsUpdated;
                            linia.Ilosc = l.Ilosc;
                            linia.IsDelivery = l.IsDelivery;
                            linia.DbName = l.DbName;
                            linia.Id = l.Id;
                            linia.Dystrybutor = l.Dystrybutor;
                            linia.EAN = l.EAN;
                            linia.erpId = l.erpId;
                            // Kit components are mapped one level deep. A component's own
                            // ERPZestaw and Zestaw are not copied, so deeper nesting is not sent.
                            linia.ERPZestaw = l.ERPZestaw.Select(a =>
                            {
                                // A component carries its own stock list and rotation list. Both
                                // must be non-null, just as on the parent line.
                                var _ret = new emo.SharedCode.webAPI.Order.Dokumenty.Linia
                                {
                                    Dystrybutor = a.Dystrybutor,
                                    EAN = a.EAN,
                                    Id = a.Id,
                                    CzyWirtualny = a.CzyWirtualny,
                                    IsZamiennik = a.IsZamiennik,
                                    IsDelivery = a.IsDelivery,
                                    Ilosc = a.Ilosc,
                                    AktualnyStanMagazynowy = a.AktualnyStanMagazynowy.Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.AktualnyStanMagazyn { Magazyn = b.Magazyn, Stan = b.Stan }).ToList(),
                                    IsUpdated = a.IsUpdated
                                };
                                // The component copy carries every property the parent line
                                // carries except ERPZestaw and Zestaw, set in a different order.
                                // Nothing here reads the parent line. A component's prices, VAT,
                                // warehouse and quantity are sent exactly as stored on the
                                // component, not inherited from or scaled by the parent.
                                _ret.JM = a.JM;
                                _ret.CenaBrutto = a.CenaBrutto;
                                _ret.CenaBrutto2 = a.CenaBrutto2;
                                _ret.CenaNetto = a.CenaNetto;
                                _ret.CenaNetto2 = a.CenaNetto2;
                                _ret.CenaZakupu = a.CenaZakupu;
                                _ret.Company = a.Company;
                                _ret.Currency2 = a.Currency2;
                                _ret.CzyKomplet = a.CzyKomplet;
                                // Same rule as on the parent line. A null Atrybut goes out as an
                                // empty Atrybuty object. A non-null one is copied together with
                                // its AdditionalAttribute list, and a null list there throws,
                                // which the outer catch turns into a false result before anything
                                // is sent.
                                _ret.Atrybut = a.Atrybut == null ? new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty() : new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty()
                                {
                                    AdditionalAttribute = a.Atrybut.AdditionalAttribute.Select(c => new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty { EAN = c.EAN, Nazwa2 = c.Nazwa2, SubiektId = c.SubiektId, Symbol = c.Symbol, Nazwa = c.Nazwa, Wartosc = c.Wartosc, Wartosc2 = c.Wartosc2 }).ToList(),
                                    EAN = a.Atrybut.EAN,
                                    Nazwa2 = a.Atrybut.Nazwa2,
                                    SubiektId = a.Atrybut.SubiektId,
                                    Symbol = a.Atrybut.Symbol,
                                    Nazwa = a.Atrybut.Nazwa,
                                    Wartosc = a.Atrybut.Wartosc,
                                    Wartosc2 = a.Atrybut.Wartosc2
                                };
                                _ret.CzyUslugaJednorazowa = a.CzyUslugaJednorazowa;
                                _ret.CzyUsluga = a.CzyUsluga;
                                _ret.Aukcja = a.Aukcja;
                                _ret.DbName = a.DbName;
                                _ret.erpId = a.erpId;
                                _ret.JMs = a.JMs;
                                _ret.Lokalizacja = a.Lokalizacja;
                                _ret.Nazwa = a.Nazwa;
                                _ret.Opis = a.Opis;
                                _ret.Order = a.Order;
                                _ret.Symbol = a.Symbol;
                                _ret.Origin = a.Origin;
                                _ret.Pomin = a.Pomin;
                                _ret.Producent = a.Producent;
                                _ret.Produkt = a.Produkt;
                                _ret.PurchaseCurrencyCode = a.PurchaseCurrencyCode;
                                _ret.PurchaseTax = a.PurchaseTax;
                                _ret.PurchaseTaxID = a.PurchaseTaxID;
                                _ret.PurchaseTaxSKU = a.PurchaseTaxSKU;
                                _ret.Rabat = a.Rabat;
                                _ret.ShortDescription = a.ShortDescription;
                                _ret.SKUKomplet = a.SKUKomplet;
                                _ret.SymbolZamiennik = a.SymbolZamiennik;
                                _ret.Vat = a.Vat;
                                _ret.VatS = a.VatS;
                                _ret.VatW = a.VatW;
                                _ret.Volume = a.Volume;
                                _ret.Waga = a.Waga;
                                _ret.Warehouse = a.Warehouse;
                                _ret.Wartosc = a.Wartosc;
                                // Component rotation entries are copied with every field as
                                // stored. DataRuchu gets no default on the way out; a missing date
                                // is replaced by the current time only in the reply mapping
                                // further down.
                                _ret.WspolczynnikRotacji = a.WspolczynnikRotacji.Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji
                                {
                                    DataRuchu = b.DataRuchu,
                                    Ilosc = b.Ilosc,
                                    Magazyn = b.Magazyn,
                                    MagazynOdbiorczy = b.MagazynOdbiorczy,
                                    StanPrzeliczonyPodMM = b.StanPrzeliczonyPodMM,
                                    TowarId = b.TowarId,
                                    Wspolczynnik = b.Wspolczynnik
                                }).ToList();
                                return _ret;
                            }).ToList();
                            // These purchase, tax and price fields are copied unchanged. No
                            // rounding, currency conversion or VAT calculation happens anywhere in
                            // this class, so whatever the caller computed is exactly what the
                            // service receives.
                            linia.PurchaseTaxSKU = l.PurchaseTaxSKU;
                            linia.PurchaseTaxID = l.PurchaseTaxID;
                            linia.PurchaseTax = l.PurchaseTax;
                            linia.PurchaseCurrencyCode = l.PurchaseCurrencyCode;
                            linia.Rabat = l.Rabat;
                            linia.ShortDescription = l.ShortDescription;
                            linia.SymbolZamiennik = l.SymbolZamiennik;
                            linia.Vat = l.Vat;
                            linia.VatS = l.VatS;
                            linia.VatW = l.VatW;
                            linia.Volume = l.Volume;
                            linia.Waga = l.Waga;
                            linia.Warehouse = l.Warehouse;
                            linia.Wartosc = l.Wartosc;
                            // An empty rotation list goes out as an empty list; only null is
                            // rejected. Entries keep the order of the source list, because Select
                            // preserves order, so the service sees them in the order the caller
                            // stored them.
                            linia.WspolczynnikRotacji = l.WspolczynnikRotacji.Select(a => new emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji
                            {
                                DataRuchu = a.DataRuchu,
                                Ilosc = a.Ilosc,
                                Magazyn = a.Magazyn,
                                MagazynOdbiorczy = a.MagazynOdbiorczy,
                                StanPrzeliczonyPodMM = a.StanPrzeliczonyPodMM,
                                TowarId = a.TowarId,
                                Wspolczynnik = a.Wspolczynnik
                            }).ToList();
                            linia.Order = l.Order;
                            linia.Opis = l.Opis;
                            linia.Id = l.Id;
                            linia.JMs = l.JMs;
                            linia.Lokalizacja = l.Lokalizacja;
                            linia.Nazwa = l.Nazwa;
                            linia.Origin = l.Origin;
                            linia.Pomin = l.Pomin;
                            linia.Producent = l.Producent;
                            linia.Produkt = l.Produkt;
                            linia.Symbol = l.Symbol;
                            linia.SKUKomplet = l.SKUKomplet;
                            // Every Zestaw and its Produkty must be non-null. Products are sent as
                            // an array, not a list.
                            linia.Zestaw = l.Zestaw.Select(a => new emo.SharedCode.webAPI.Order.Zestaw
                            {
                                CenaNetto = a.CenaNetto,
                                Ilosc = a.Ilosc,
                                Produkty = a.Produkty.Select(b => new emo.SharedCode.webAPI.Order.ZestawProdukt { Symbol = b.Symbol, Nazwa = b.Nazwa, EAN = b.EAN, CenaNetto = b.CenaNetto, Ilosc = b.Ilosc, AllowPriceZero = b.AllowPriceZero, Lokalizacja = b.Lokalizacja, CenaBrutto = b.CenaBrutto, JM = b.JM, VAT = b.VAT, VATNazwa = b.VATNazwa }).ToArray()
                            }).ToList();
                            // Each nested Select ends in ToList or ToArray, so every lambda runs
                            // while the request object is being built. A failure in any line
                            // therefore surfaces here, inside the try and before the client is
                            // created, not later during serialisation.
                            return linia;
                        }
                        ).ToList(),
                        Magazyn = dane.Magazyn,
                        MagazynNazwa = dane.MagazynNazwa,
                        MakeRW = dane.MakeRW,
                        MakeTheProductionOrder = dane.MakeTheProductionOrder,
                        MiejsceWystawienia = dane.MiejsceWystawienia,
                        MsgBrakiZwrot = dane.MsgBrakiZwrot,
                        NettoTW = dane.NettoTW,
                        NettoUS = dane.NettoUS,
                        NIPVIES = dane.NIPVIES,
                        NoCheckOryginal = dane.NoCheckOryginal,
                        NrPelny = dane.NrPelny,
                        NrPelnyOryg = dane.NrPelnyOryg,
                        NrRoz = dane.NrRoz,
                        NrShop = dane.NrShop,
                        NumerTransakcji = dane.NumerTransakcji,
                        OdbiorcaAdreshId = dane.OdbiorcaAdreshId,
                        OdbiorcaId = dane.OdbiorcaId,
                        Oddzial = dane.Oddzial,
                        Odebral = dane.Odebral,
                        OrderMultiWarehouse = dane.OrderMultiWarehouse,
                        OrderPurchisePrice = dane.OrderPurchisePrice,
                        OrdersOnlyUpdatePackage = dane.OrdersOnlyUpdatePackage,
                        OrdersOnlyUpdateWithoutRemoveLines = dane.OrdersOnlyUpdateWithoutRemoveLines,
                        PayGiftCard = dane.PayGiftCard,
                        Payments = dane.Payments.Select(a => new emo.SharedCode.webAPI.Order.Payment { After = a.After, Before = a.Before, Comment = a.Comment, Currency = a.Currency, Date = a.Date, External = a.External, ID = a.ID, OrderID = a.OrderID, Total = a.Total }).ToList(),
                        PersonelId = dane.PersonelId,
                        PlatId = dane.PlatId,
                        PlatnikAdreshId = dane.PlatnikAdreshId,
                        PlatnikId = dane.PlatnikId,
                        PlatnoscTransakcja = dane.PlatnoscTransakcja,
                        PlatTermin = dane.PlatTermin,
                        PodTyp = dane.PodTyp,
                        PolaWlasne = dane.PolaWlasne.Select(a => new emo.SharedCode.webAPI.Order.UwagiPolaWlasne { Pole = a.Pole, Wartosc = a.Wartosc }).ToList(),
                        PracownikWystawil = dane.PracownikWystawil,
                        VatMaps = dane.VatMaps.Select(a => new emo.SharedCode.webAPI.Order.VatMap { Category = a.Category, Country = a.Country, CountryISO = a.CountryISO, IsCompany = a.IsCompany, IsNet = a.IsNet, KodTransakcji = a.KodTransakcji, NegativeVerified = a.NegativeVerified, NewVAT = a.NewVAT, Transakcja = a.Transakcja, VAT = a.VAT }).ToList(),
                        PZOne2One = dane.PZOne2One,
                        PZPurchasePrice = dane.PZPurchasePrice,
                        PZWarehouse = dane.PZWarehouse,
                        RabatProc = dane.RabatProc,
                        RemoveOrder = dane.RemoveOrder,
                        ReserviationType = dane.ReserviationType,
                        RodzajOperacjiVat = dane.RodzajOperacjiVat,
                        SkipProduction = dane.SkipProduction,
                        SklepId = dane.SklepId,
                        Source = dane.Source,
                        Status = dane.Status,
                        StatusAktualizacjiProgram = dane.StatusAktualizacjiProgram,
                        StatusERP = dane.StatusERP,
                        StatusERP2 = dane.StatusERP2,
                        StatusZamowienia = dane.StatusZamowienia,
                        TerminRealizacji = dane.TerminRealizacji,
                        Typ = dane.Typ,
                        TypDokumentu = dane.TypDokumentu,
                        Tytul = dane.Tytul,
                        Ustawienia = new emo.SharedCode.webAPI.Order.Opcje.OptionDokument
                        {
                            AddPayment = dane.Ustawienia.AddPayment,
                            Adres = dane.Ustawienia.Adres,
                            AdresDostawy = dane.Ustawienia.AdresDostawy,
                            bezPlatnosci = dane.Ustawienia.bezPlatnosci,
                            CenyPoziom = dane.Ustawienia.CenyPoziom,
                            DaneW2S = new emo.SharedCode.webAPI.Order.DaneW2S
                            {
                                FirmaId = (dane.Ustawienia.DaneW2S == null ? 0 : dane.Ustawienia.DaneW2S.FirmaId),
                                PrzeliczajNaDomyslnaJednostke = (dane.Ustawienia.DaneW2S == null ? false : dane.Ustawienia.DaneW2S.PrzeliczajNaDomyslnaJednostke),
                                PrzeliczajNaGlownaJednostke = (dane.Ustawienia.DaneW2S == null ? false : dane.Ustawienia.DaneW2S.PrzeliczajNaGlownaJednostke),
                                UzytkownikId = (dane.Ustawienia.DaneW2S == null ? 0 : dane.Ustawienia.DaneW2S.UzytkownikId)
                            },
                            Dieta = dane.Ustawienia.Dieta,
                            DomyslnaJednostka = dane.Ustawienia.DomyslnaJednostka,
                            DostawaTekst = dane.Ustawienia.DostawaTekst,
                            FakturaCzyParagon = dane.Ustawienia.FakturaCzyParagon,
                            FormaPlatnosci = dane.Ustawienia.FormaPlatnosci,
                            FormaPlatnosciSklep = dane.Ustawienia.FormaPlatnosciSklep,
                            GiftCard = dane.Ustawienia.GiftCard,
                            IdProgramu = dane.Ustawienia.IdProgramu,
                            jakieMagazyny = dane.Ustawienia.jakieMagazyny,
                            KolejnoscMagazynowMM = dane.Ustawienia.KolejnoscMagazynowMM.Select(a => new emo.SharedCode.webAPI.Order.ImportDokumentu.WarehouseOrder { AlwaysMM = a.AlwaysMM, Magazyn = a.Magazyn, Nazwa = a.Nazwa, Order = a.Order, Wykluczenia = a.Wykluczenia }).ToList(),
                            kurszSubiekta = dane.Ustawienia.kurszSubiekta,
                            NumeracjaNaMagazyn = dane.Ustawienia.NumeracjaNaMagazyn,
                            NumerPrzesylki = (!string.IsNullOrEmpty(dane.Ustawienia.NumerPrzesylki) ? dane.Ustawienia.NumerPrzesylki : string.Empty),
                            Platnosci = (dane.Ustawienia.Platnosci != null ? dane.Ustawienia.Platnosci.Select(a => new emo.SharedCode.webAPI.Order.Opcje.PlatnosciDataTable { fp_Id = a.fp_Id, fp_Nazwa = a.fp_Nazwa, KontrahentId = a.KontrahentId, fp_Termin = a.fp_Termin, fp_Typ = a.fp_Typ }).ToList() : new List<emo.SharedCode.webAPI.Order.Opcje.PlatnosciDataTable>()),
                            PlatnosciTekst = dane.Ustawienia.PlatnosciTekst,
                            PlatnoscKontrahenta = dane.Ustawienia.PlatnoscKontrahenta,
                            PodmienMagazyn = dane.Ustawienia.PodmienMagazyn,
                            polePlatnosci = dane.Ustawienia.polePlatnosci,
                            PoziomKontrahenta = dane.Ustawienia.PoziomKontrahenta,
                            TranslacjaJednostkiMiar = dane.Ustawienia.TranslacjaJednostkiMiar,
                            TylkoAdresGlowny = dane.Ustawienia.TylkoAdresGlowny
                        },
                        UpdateOrderWithoutPayments = dane.UpdateOrderWithoutPayments,
                        UserDocument = dane.UserDocument,
                        UstawieniaLinia = new emo.SharedCode.webAPI.Order.Opcje.OptionLinia
                        {
                            AddDeliveryCostToLineWDT = dane.UstawieniaLinia.AddDeliveryCostToLineWDT,
                            blokujNowyProdukt = dane.UstawieniaLinia.blokujNowyProdukt,
                            BreakTheKitByPercentage = dane.UstawieniaLinia.BreakTheKitByPercentage,
                            BreakTheKitByPrice = dane.UstawieniaLinia.BreakTheKitByPrice,
                            CennikLEO = dane.UstawieniaLinia.CennikLEO,
                            ConnStr = dane.UstawieniaLinia.ConnStr,
                            CzyAtrybuty = dane.UstawieniaLinia.CzyAtrybuty,
                            CzyAtrybutyModel = dane.UstawieniaLinia.CzyAtrybutyModel,
                            CzyAtrybutyzPolaWlasnego = dane.UstawieniaLinia.CzyAtrybutyzPolaWlasnego,
                            CzyBrutto = dane.UstawieniaLinia.CzyBrutto,
                            CzyJednostkaSubiekta = dane.UstawieniaLinia.CzyJednostkaSubiekta,
                            CzyNieZmieniacAdresuDlaWymuszonegoKontr = dane.UstawieniaLinia.CzyNieZmieniacAdresuDlaWymuszonegoKontr,
                            CzyRabatLEO = dane.UstawieniaLinia.CzyRabatLEO,
                            CzyRabatZawyzajacyCene = dane.UstawieniaLinia.CzyRabatZawyzajacyCene,
                            CzyWymusicSymbolKontrahenta = dane.UstawieniaLinia.CzyWymusicSymbolKontrahenta,
                            DefaultProductGroup = dane.UstawieniaLinia.DefaultProductGroup,
                            DiscountPriceLevel = dane.UstawieniaLinia.DiscountPriceLevel,
                            EmoDB = dane.UstawieniaLinia.EmoDB,
                            EprDB = dane.UstawieniaLinia.EprDB,
                            FlagaBrakiProdukty = dane.UstawieniaLinia.FlagaBrakiProdukty,
                            FlagazProduktow = dane.UstawieniaLinia.FlagazProduktow,
                            IdUstawienia = dane.UstawieniaLinia.IdUstawienia,
                            IsInactiveVAT = dane.UstawieniaLinia.IsInactiveVAT,
                            JednorazowaSymboldoOpisu = dane.UstawieniaLinia.JednorazowaSymboldoOpisu,
                            KompletMergeLines = dane.UstawieniaLinia.KompletMergeLines,
                            KompletPlus = dane.UstawieniaLinia.KompletPlus,
                            KompletPlusBlock = dane.UstawieniaLinia.KompletPlusBlock,
                            Kontrahent = dane.UstawieniaLinia.Kontrahent,
                            Magazyn = dane.UstawieniaLinia.Magazyn,
                            MontazKompletow = dane.UstawieniaLinia.MontazKompletow,
                            MontazKompletowPodKonfig = dane.UstawieniaLinia.MontazKompletowPodKonfig,
                            niedodawajProZam = dane.UstawieniaLinia.niedodawajProZam,
                            OrderProductPurchasePrice = dane.UstawieniaLinia.OrderProductPurchasePrice,
                            OrderUpdatePurchasePrice = dane.UstawieniaLinia.OrderUpdatePurchasePrice,
                            PobierzZamiennik = dane.UstawieniaLinia.PobierzZamiennik,
                            poCzymSzykacProduktu = dane.UstawieniaLinia.poCzymSzykacProduktu,
                            PoleLokalizacja = dane.UstawieniaLinia.PoleLokalizacja,
                            PoziomCen = dane.UstawieniaLinia.PoziomCen,
                            PoziomCenText = dane.UstawieniaLinia.PoziomCenText,
                            PoziomHurt = dane.UstawieniaLinia.PoziomHurt,
                            PrefixProdukt = dane.UstawieniaLinia.PrefixProdukt,
                            QtyGreaterThanZero = dane.UstawieniaLinia.QtyGreaterThanZero,
                            Rabat = dane.UstawieniaLinia.Rabat,
                            RabatUst = dane.UstawieniaLinia.RabatUst,
                            ReservationType = dane.UstawieniaLinia.ReservationType,
                            RodzajOperacjiVat = dane.UstawieniaLinia.RodzajOperacjiVat,
                            rozbijKomplet = dane.UstawieniaLinia.rozbijKomplet,
                            rozbijKompletNew = dane.UstawieniaLinia.rozbijKompletNew,
                            rozbijSKU = dane.UstawieniaLinia.rozbijSKU,
                            separatorAtrybutu = dane.UstawieniaLinia.separatorAtrybutu,
                            SymbolToId = dane.UstawieniaLinia.SymbolToId,
                            SymbolWymuszonegoKontrahenta = dane.UstawieniaLinia.SymbolWymuszonegoKontrahenta,
                            szukajPoEAN = dane.UstawieniaLinia.szukajPoEAN,
                            UpdateProducer = dane.UstawieniaLinia.UpdateProducer,
                            UslugaJednorazowaJezeliNieMa = dane.UstawieniaLinia.UslugaJednorazowaJezeliNieMa,
                            UwzglednijRezerwacjePrzyPodmianie = dane.UstawieniaLinia.UwzglednijRezerwacjePrzyPodmianie,
                            VATzSubiektGT = dane.UstawieniaLinia.VATzSubiektGT,
                            VATzZestawu = dane.UstawieniaLinia.VATzZestawu,
                            Waluta = dane.UstawieniaLinia.Waluta,
                            WithOutVATzSubiektGT = dane.UstawieniaLinia.WithOutVATzSubiektGT,
                            wykluczeniaRozbijania = dane.UstawieniaLinia.wykluczeniaRozbijania,
                            zamSklepInternetowy = dane.UstawieniaLinia.zamSklepInternetowy,
                            ZestawJezeliNieMa = dane.UstawieniaLinia.ZestawJezeliNieMa
                        },
                        Uwaga = dane.Uwaga,
                        VeriefiedVIES = dane.VeriefiedVIES,
                        VIESDeliverytoPoland = dane.VIESDeliverytoPoland,
                        Waluta = dane.Waluta,
                        WalutaKurs = dane.WalutaKurs,
                        WalutaRodzajKursu = dane.WalutaRodzajKursu,
                        WartBrutto = dane.WartBrutto,
                        WartNetto = dane.WartNetto,
                        WartTwBrutto = dane.WartTwBrutto,
                        WartTwNetto = dane.WartTwNetto,
                        WartUsBrutto = dane.WartUsBrutto,
                        WartUsNetto = dane.WartUsNetto,
                        WartVat = dane.WartVat,
                        WithoutStockOnWarehouse = dane.WithoutStockOnWarehouse,
                        WithOutTransfer = dane.WithOutTransfer,
                        Wystawil = dane.Wystawil,
                        WystawilId = dane.WystawilId,
                        Zaplacono = dane.Zaplacono
                    }
                };
                // A new client is created for each request, so no connection state is shared
                // between calls.
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The reply is read as the order ResponseDto. On status 200 the code reads
                // response without a null check. If DoRequest ever yields null together with 200,
                // the first field read throws and the outer catch returns false, even though the
                // service reported success.
                var response = client.DoRequest<emo.SharedCode.webAPI.Order.ResponseDto>("api/Order/add", RESTHttpClient.TypeREST.POST, data, "application/json");
                // Only status 200 counts as success. Any other code, including other 2xx codes,
                // takes the error branch.
                if (client.LastStatusCode == 200)
                {
                    // EventID is assigned only on success. After a failed call it still holds the
                    // value from the previous call.
                    EventID = response.EventID;
                    // These four writes happen before anything else in the reply is mapped. If a
                    // later step throws, for example the RW append, the outer catch returns false
                    // while dane already holds the new Id, Kompletacja, NrPelnyOryg and
                    // MsgBrakiZwrot. A caller that retries on false is then working with an
                    // already updated dane.
                    dane.Id = response.Id;
                    dane.Kompletacja = response.Kompletacja;
                    dane.NrPelnyOryg = response.NrPelnyOryg;
                    dane.MsgBrakiZwrot = response.MsgBrakiZwrot;

                    // A failure while mapping the returned lines does not undo the order the
                    // service has already accepted. The method still returns true, ErrMsg is set,
                    // and NoweLinie keeps its previous value because the assignment happens only
                    // after ToList completes. Callers should check ErrMsg even when the result is
                    // true.
                    try
                    {
                        // Builds a fresh local Linia list from response.Linie; the caller's
                        // dane.Linie is not touched. A null response.Linie makes Select throw, and
                        // the inner catch records it without changing the overall result.
                        NoweLinie = response.Linie.Select(a =>
                        {
                            var _ret = new Linia
                            {
                                AktualnyStanMagazynowy = a.AktualnyStanMagazynowy.Select(b => new AktualnyStanMagazyn { Magazyn = b.Magazyn, Stan = b.Stan }).ToList()
                            };

                            // Mirrors the outgoing mapping: a null Atrybut becomes an empty
                            // object. A non-null one needs a non-null AdditionalAttribute.
                            _ret.Atrybut = a.Atrybut == null ? new Atrybuty() : new Atrybuty()
                            {
                                AdditionalAttribute = a.Atrybut.AdditionalAttribute.Select(b => new Atrybuty { EAN = b.EAN, Nazwa2 = b.Nazwa2, SubiektId = b.SubiektId, Symbol = b.Symbol, Nazwa = b.Nazwa, Wartosc = b.Wartosc, Wartosc2 = b.Wartosc2 }).ToList(),
                                EAN = a.Atrybut.EAN,
                                Nazwa2 = a.Atrybut.Nazwa2,
                                SubiektId = a.Atrybut.SubiektId,
                                Symbol = a.Atrybut.Symbol,
                                Nazwa = a.Atrybut.Nazwa,
                                Wartosc = a.Atrybut.Wartosc,
                                Wartosc2 = a.Atrybut.Wartosc2
                            };
                            // The parent line's properties mirror the outgoing copy one for one,
                            // with ERPZestaw and Zestaw handled separately below. Any value the
                            // service changed, such as a price or quantity, replaces the caller's
                            // value only in NoweLinie.
                            _ret.CzyWirtualny = a.CzyWirtualny;
                            _ret.CzyUslugaJednorazowa = a.CzyUslugaJednorazowa;
                            _ret.CzyUsluga = a.CzyUsluga;
                            _ret.Aukcja = a.Aukcja;
                            _ret.CenaBrutto = a.CenaBrutto;
                            _ret.CenaBrutto2 = a.CenaBrutto2;
                            _ret.CenaNetto = a.CenaNetto;
                            _ret.CenaNetto2 = a.CenaNetto2;
                            _ret.CenaZakupu = a.CenaZakupu;
                            _ret.Company = a.Company;
                            _ret.Currency2 = a.Currency2;
                            _ret.CzyKomplet = a.CzyKomplet;
                            _ret.IsZamiennik = a.IsZamiennik;
                            _ret.JM = a.JM;
                            _ret.IsUpdated = a.IsUpdated;
                            _ret.Ilosc = a.Ilosc;
                            _ret.IsDelivery = a.IsDelivery;
                            _ret.DbName = a.DbName;
                            _ret.Dystrybutor = a.Dystrybutor;
                            _ret.EAN = a.EAN;
                            _ret.erpId = a.erpId;
                            // The service must return non-null ERPZestaw, AktualnyStanMagazynowy
                            // and WspolczynnikRotacji lists on every line and component. Any null
                            // one throws and lands in the inner catch.
                            _ret.ERPZestaw = a.ERPZestaw.Select(b =>
                            {
                                var zestawLinia = new Linia
                                {
                                    Dystrybutor = b.Dystrybutor,
                                    EAN = b.EAN,
                                    Id = b.Id,
                                    CzyWirtualny = b.CzyWirtualny,
                                    IsZamiennik = b.IsZamiennik,
                                    IsDelivery = b.IsDelivery,
                                    Ilosc = b.Ilosc,
                                    IsUpdated = b.IsUpdated,
                                    AktualnyStanMagazynowy = b.AktualnyStanMagazynowy.Select(c => new AktualnyStanMagazyn { Magazyn = c.Magazyn, Stan = c.Stan }).ToList()
                                };
                                zestawLinia.JM = b.JM;
                                zestawLinia.CenaBrutto = b.CenaBrutto;
                                zestawLinia.CenaBrutto2 = b.CenaBrutto2;
                                zestawLinia.CenaNetto = b.CenaNetto;
                                zestawLinia.CenaNetto2 = b.CenaNetto2;
                                zestawLinia.CenaZakupu = b.CenaZakupu;
                                zestawLinia.Company = b.Company;
                                zestawLinia.Currency2 = b.Currency2;
                                zestawLinia.CzyKomplet = b.CzyKomplet;
                                // Component attributes in the reply follow the same null rule as
                                // the parent. An absent Atrybut becomes an empty object. A present
                                // one needs a non-null AdditionalAttribute, or the inner catch
                                // fires and NoweLinie keeps its earlier value.
                                zestawLinia.Atrybut = b.Atrybut == null ? new Atrybuty() : new Atrybuty()
                                {
                                    AdditionalAttribute = b.Atrybut.AdditionalAttribute.Select(c => new Atrybuty { EAN = c.EAN, Nazwa2 = c.Nazwa2, SubiektId = c.SubiektId, Symbol = c.Symbol, Nazwa = c.Nazwa, Wartosc = c.Wartosc, Wartosc2 = c.Wartosc2 }).ToList(),
                                    EAN = b.Atrybut.EAN,
                                    Nazwa2 = b.Atrybut.Nazwa2,
                                    SubiektId = b.Atrybut.SubiektId,
                                    Symbol = b.Atrybut.Symbol,
                                    Nazwa = b.Atrybut.Nazwa,
                                    Wartosc = b.Atrybut.Wartosc,
                                    Wartosc2 = b.Atrybut.Wartosc2
                                };
                                zestawLinia.CzyUslugaJednorazowa = b.CzyUslugaJednorazowa;
                                zestawLinia.CzyUsluga = b.CzyUsluga;
                                zestawLinia.Aukcja = b.Aukcja;
                                zestawLinia.DbName = b.DbName;
                                zestawLinia.erpId = b.erpId;
                                zestawLinia.JMs = b.JMs;
                                zestawLinia.Lokalizacja = b.Lokalizacja;
                                zestawLinia.Nazwa = b.Nazwa;
                                zestawLinia.Opis = b.Opis;
                                zestawLinia.Order = b.Order;
                                zestawLinia.Symbol = b.Symbol;
                                zestawLinia.Origin = b.Origin;
                                zestawLinia.Pomin = b.Pomin;
                                zestawLinia.Producent = b.Producent;
                                zestawLinia.Produkt = b.Produkt;
                                zestawLinia.PurchaseCurrencyCode = b.PurchaseCurrencyCode;
                                zestawLinia.PurchaseTax = b.PurchaseTax;
                                zestawLinia.PurchaseTaxID = b.PurchaseTaxID;
                                zestawLinia.PurchaseTaxSKU = b.PurchaseTaxSKU;
                                zestawLinia.Rabat = b.Rabat;
                                zestawLinia.ShortDescription = b.ShortDescription;
                                zestawLinia.SymbolZamiennik = b.SymbolZamiennik;
                                zestawLinia.Vat = b.Vat;
                                zestawLinia.VatS = b.VatS;
                                zestawLinia.VatW = b.VatW;
                                zestawLinia.Volume = b.Volume;
                                zestawLinia.Waga = b.Waga;
                                zestawLinia.Warehouse = b.Warehouse;
                                zestawLinia.Wartosc = b.Wartosc;
                                // A rotation entry with no DataRuchu gets the local time at which
                                // it is mapped. For example, a null date mapped at 14:05 becomes
                                // 14:05 on that day, not a date from the service.
                                zestawLinia.WspolczynnikRotacji = b.WspolczynnikRotacji.Select(c => new WspolczynnikRotacji
                                {
                                    DataRuchu = c.DataRuchu ?? DateTime.Now,
                                    Ilosc = c.Ilosc,
                                    Magazyn = c.Magazyn,
                                    MagazynOdbiorczy = c.MagazynOdbiorczy,
                                    StanPrzeliczonyPodMM = c.StanPrzeliczonyPodMM,
                                    TowarId = c.TowarId,
                                    Wspolczynnik = c.Wspolczynnik
                                }).ToList();

                                // Components are kept flat: their own ERPZestaw is cleared, so
                                // NoweLinie never holds more than one level of kit nesting.
                                zestawLinia.ERPZestaw = null;
                                zestawLinia.SKUKomplet = b.SKUKomplet;
                                return zestawLinia;
                            }).ToList();

                            _ret.PurchaseTaxSKU = a.PurchaseTaxSKU;
                            _ret.PurchaseTaxID = a.PurchaseTaxID;
                            _ret.PurchaseTax = a.PurchaseTax;
                            _ret.PurchaseCurrencyCode = a.PurchaseCurrencyCode;
                            _ret.Rabat = a.Rabat;
                            _ret.ShortDescription = a.ShortDescription;
                            _ret.SymbolZamiennik = a.SymbolZamiennik;
                            _ret.Vat = a.Vat;
                            _ret.VatS = a.VatS;
                            _ret.VatW = a.VatW;
                            _ret.Volume = a.Volume;
                            _ret.Waga = a.Waga;
                            _ret.Warehouse = a.Warehouse;
                            _ret.Wartosc = a.Wartosc;
                            // Parent lines get the same DataRuchu default as components.
                            // DateTime.Now is read once per entry as the list is built, so two
                            // undated entries in one reply can carry slightly different times.
                            _ret.WspolczynnikRotacji = a.WspolczynnikRotacji.Select(b => new WspolczynnikRotacji
                            {
                                DataRuchu = b.DataRuchu ?? DateTime.Now,
                                Ilosc = b.Ilosc,
                                Magazyn = b.Magazyn,
                                MagazynOdbiorczy = b.MagazynOdbiorczy,
                                StanPrzeliczonyPodMM = b.StanPrzeliczonyPodMM,
                                TowarId = b.TowarId,
                                Wspolczynnik = b.Wspolczynnik
                            }).ToList();
                            _ret.Order = a.Order;
                            _ret.Opis = a.Opis;
                            _ret.Id = a.Id;
                            _ret.JMs = a.JMs;
                            _ret.Lokalizacja = a.Lokalizacja;
                            _ret.Nazwa = a.Nazwa;
                            _ret.Origin = a.Origin;
                            _ret.Pomin = a.Pomin;
                            _ret.Producent = a.Producent;
                            _ret.Produkt = a.Produkt;
                            _ret.Symbol = a.Symbol;
                            _ret.SKUKomplet = a.SKUKomplet;
                            // Unlike the outgoing direction, a null Zestaw from the service is
                            // accepted and becomes an empty list. ParentSymbol is read on the way
                            // back but is not sent on the way out.
                            _ret.Zestaw = a.Zestaw == null ? new List<emo.SharedCode.webAPI.Order.Zestaw>() : a.Zestaw.Select(b => new emo.SharedCode.webAPI.Order.Zestaw
                            {
                                CenaNetto = b.CenaNetto,
                                Ilosc = b.Ilosc,
                                Produkty = b.Produkty.Select(c => new emo.SharedCode.webAPI.Order.ZestawProdukt { Symbol = c.Symbol, Nazwa = c.Nazwa, EAN = c.EAN, CenaNetto = c.CenaNetto, Ilosc = c.Ilosc, AllowPriceZero = c.AllowPriceZero, Lokalizacja = c.Lokalizacja, CenaBrutto = c.CenaBrutto, JM = c.JM, VAT = c.VAT, VATNazwa = c.VATNazwa, ParentSymbol = c.ParentSymbol }).ToArray()
                            }).ToList();
                            return _ret;
                        }).ToList();
                    }
                    catch (Exception ex)
                    {
                        // Only ex.Message is kept, without the stack trace the outer catch adds.
                        // The fixed prefix lets a caller tell a line-mapping failure after an
                        // accepted order from a failed order.
                        ErrMsg = "Błąd przy parsowaniu nowych linii: " + ex.Message;
                    }

                    // dane.KP is replaced only when the service returns at least one entry. With a
                    // null or empty list, whatever dane.KP already held is kept.
                    if (response.KP != null && response.KP.Count > 0)
                    {
                        // Each returned entry's TypeID is converted with the service-to-local
                        // SetTypeDocument overload. For example, a service KP stays KP, and any
                        // unnamed value becomes RemoveKP. The new list replaces dane.KP outright,
                        // dropping any earlier entries.
                        dane.KP = response.KP.Select(a => new ResultDocument { Error = a.Error, ErrorMsg = a.ErrorMsg, ID = a.ID, Numer = a.Numer, TypeID = SetTypeDocument(a.TypeID) }).ToList();
                    }

                    // dane.PZ follows the same rule as KP: it is replaced only by a non-empty list
                    // and otherwise left as it was.
                    if (response.PZ != null && response.PZ.Count > 0)
                    {
                        // Every drop-shipping field is copied one for one, and the new list
                        // replaces dane.PZ outright. For example, a reply with three PZ entries
                        // leaves dane.PZ with exactly those three, whatever it held before.
                        dane.PZ = response.PZ.Select(a => new DropShippingOrder { Cennik = a.Cennik, CenyNetto = a.CenyNetto, Distributor = a.Distributor, DistributoraTaxID = a.DistributoraTaxID, DistributorId = a.DistributorId, Item = a.Item, OrderNumber = a.OrderNumber, OrderWarehouse = a.OrderWarehouse, PurchasePrice = a.PurchasePrice, PurchasePriceB = a.PurchasePriceB, Qty = a.Qty, ShopId = a.ShopId, SKU = a.SKU, SkutekMagazynowy = a.SkutekMagazynowy, Unit = a.Unit, Waluta = a.Waluta, TaxID = a.TaxID, Warehouse = a.Warehouse }).ToList();
                    }

                    // The RW document is appended to dane.KP rather than replacing it. When the
                    // service sends no KP entries, this needs dane.KP to already be a list, or the
                    // outer catch turns the call into a false.
                    if (response.RW != null)
                    {
                        // Worked example: a reply with two KP entries and a non-null RW leaves
                        // dane.KP with three entries, the RW one last. A reply with no KP entries
                        // but an RW, on a dane.KP that already held one entry, leaves two. The
                        // appended entry is marked as having no error, and its number comes from
                        // the RW reply's NrPelnyOryg.
                        dane.KP.Add(new ResultDocument { Error = false, ErrorMsg = string.Empty, ID = response.RW.Id, Numer = response.RW.NrPelnyOryg, TypeID = TypeDocument.RW });
                    }

                    // Reached only when the KP, PZ and RW steps all complete. A failure in the
                    // inner line-mapping catch does not prevent it.
                    result = true;
                }
                else
                {
                    // A message from the service takes precedence. Otherwise the raw status code
                    // and body are reported.
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        // The service's own message is stored without any prefix, unlike the
                        // service-message branches of the other methods, which all add one.
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        // Both the status code and the raw body are embedded, so the message can
                        // be as long as whatever body the server returned.
                        ErrMsg = $"Kod połączenia: {client.LastStatusCode}. Odpowiedź: {client.LastResponseBody}";
                    }

                    result = false;
                }
            }
            catch (Exception ex)
            {
                // The stack trace is included in ErrMsg, so the message can span several lines.
                ErrMsg = "Błąd przy dodawaniu zamówienia. Opis: " + ex.Message + Environment.NewLine + ex.StackTrace;
                // The outer catch also covers the whole reply processing. An exception thrown
                // after a 200 reply lands here and returns false, even though the service answered
                // 200.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Not supported by this transport. It always returns false and sets ErrMsg without calling
        /// the service.
        /// </summary>
        public bool DodajDostawe(Opcje.Dostawa Konfiguracja, List<Dostawa> dtPozycje)
        {
            // Both parameters are ignored. The fixed message overwrites any earlier ErrMsg on
            // every call.
            ErrMsg = "Brak implementacji metody DodajDostawe w WebAPI.";
            return false;
        }

        /// <summary>
        /// Sends documents to api/order/addZD. Result is set to true on a 200 response, which also
        /// leaves an empty ErrMsg and a filled Linias list. Null documents, lines
        /// and list items are skipped. A null zam or Ustawienia is sent as null.
        /// </summary>
        public ResultMM DodajZD(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            // Linias starts as an empty list and is replaced only by a completed mapping, so the
            // returned object never has a null Linias. Result is true on return only when the 200
            // branch and its line mapping both finished.
            var result = new ResultMM { Linias = new List<LiniaMM>(), Result = false };

            // The settings object is handled like the documents. A null Ustawienia is sent as
            // null. In KolejnoscMagazynow, null entries are dropped and a null list is sent as
            // null.
            try
            {
                // Unlike Dodaj, every collection is null-guarded here, so missing lists are sent
                // as null instead of throwing.
                var data = new MMDataDto
                {
                    SessionId = Conn as string,
                    Orders = zam?.Where(a => a != null).Select(a =>
                    {
                        // Null documents are filtered out before mapping, so the request can hold
                        // fewer orders than zam. For example, a list of document, null, document
                        // goes out as two orders, in their original order.
                        var _ret = new emo.SharedCode.webAPI.Order.Dokumenty.Dokument
                        {
                            Linie = a.Linie?.Where(c => c != null).Select(c =>
                            {
                                // Lines are filtered the same way, so null entries in a document's
                                // Linie disappear and a null Linie is sent as null. Each line's
                                // stock list also drops null entries and stays null when absent.
                                var linia = new emo.SharedCode.webAPI.Order.Dokumenty.Linia
                                {
                                    AktualnyStanMagazynowy = c.AktualnyStanMagazynowy?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.AktualnyStanMagazyn { Magazyn = b.Magazyn, Stan = b.Stan }).ToList()
                                };
                                // Here a null Atrybut stays null. For a non-null one only
                                // AdditionalAttribute is sent; its own EAN, Symbol and other
                                // fields are not.
                                linia.Atrybut = c.Atrybut == null ? null : new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty()
                                {
                                    AdditionalAttribute = c.Atrybut.AdditionalAttribute?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty { EAN = b.EAN, Nazwa2 = b.Nazwa2, SubiektId = b.SubiektId, Symbol = b.Symbol, Nazwa = b.Nazwa, Wartosc = b.Wartosc, Wartosc2 = b.Wartosc2 }).ToList()
                                };
                                // The line copy below carries the same properties as the order
                                // line copy in Dodaj, except ERPZestaw. It differs from Dodaj in
                                // how absent values are treated: nulls are passed on or filtered
                                // instead of causing an exception.
                                linia.Aukcja = c.Aukcja;
                                linia.CenaBrutto = c.CenaBrutto;
                                linia.CenaBrutto2 = c.CenaBrutto2;
                                linia.CenaNetto = c.CenaNetto;
                                linia.CenaNetto2 = c.CenaNetto2;
                                linia.Company = c.Company;
                                linia.CenaZakupu = c.CenaZakupu;
                                linia.Currency2 = c.Currency2;
                                linia.CzyKomplet = c.CzyKomplet;
                                linia.CzyUsluga = c.CzyUsluga;
                                linia.CzyUslugaJednorazowa = c.CzyUslugaJednorazowa;
                                linia.CzyWirtualny = c.CzyWirtualny;
                                linia.DbName = c.DbName;
                                linia.Dystrybutor = c.Dystrybutor;
                                linia.EAN = c.EAN;
                                linia.erpId = c.erpId;
                                // Kit components are never sent with these documents.
                                linia.ERPZestaw = null;
                                linia.Id = c.Id;
                                linia.Ilosc = c.Ilosc;
                                linia.IsDelivery = c.IsDelivery;
                                linia.IsUpdated = c.IsUpdated;
                                linia.IsZamiennik = c.IsZamiennik;
                                linia.JM = c.JM;
                                linia.JMs = c.JMs;
                                linia.Lokalizacja = c.Lokalizacja;
                                linia.Nazwa = c.Nazwa;
                                linia.Opis = c.Opis;
                                linia.Order = c.Order;
                                linia.Origin = c.Origin;
                                linia.Pomin = c.Pomin;
                                linia.Producent = c.Producent;
                                linia.Produkt = c.Produkt;
                                linia.PurchaseCurrencyCode = c.PurchaseCurrencyCode;
                                linia.PurchaseTax = c.PurchaseTax;
                                linia.PurchaseTaxID = c.PurchaseTaxID;
                                linia.PurchaseTaxSKU = c.PurchaseTaxSKU;
                                linia.Rabat = c.Rabat;
                                linia.ShortDescription = c.ShortDescription;
                                linia.SKUKomplet = c.SKUKomplet;
                                linia.Symbol = c.Symbol;
                                linia.SymbolZamiennik = c.SymbolZamiennik;
                                linia.Vat = c.Vat;
                                linia.VatS = c.VatS;
                                linia.VatW = c.VatW;
                                linia.Volume = c.Volume;
                                linia.Waga = c.Waga;
                                linia.Warehouse = c.Warehouse;
                                linia.Wartosc = c.Wartosc;
                                // Null rotation entries are dropped and a null list is sent as
                                // null. DataRuchu is copied as stored, with no default.
                                linia.WspolczynnikRotacji = c.WspolczynnikRotacji?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji
                                {
                                    DataRuchu = b.DataRuchu,
                                    Ilosc = b.Ilosc,
                                    Magazyn = b.Magazyn,
                                    MagazynOdbiorczy = b.MagazynOdbiorczy,
                                    StanPrzeliczonyPodMM = b.StanPrzeliczonyPodMM,
                                    TowarId = b.TowarId,
                                    Wspolczynnik = b.Wspolczynnik
                                }).ToList();
                                // Kits are filtered like the other lists. Null Zestaw entries and
                                // null products are dropped, and a null Produkty is sent as a null
                                // array. ParentSymbol is not part of this copy.
                                linia.Zestaw = c.Zestaw?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Zestaw
                                {
                                    CenaNetto = b.CenaNetto,
                                    Ilosc = b.Ilosc,
                                    Produkty = b.Produkty?.Where(d => d != null).Select(d => new emo.SharedCode.webAPI.Order.ZestawProdukt { Symbol = d.Symbol, Nazwa = d.Nazwa, EAN = d.EAN, CenaNetto = d.CenaNetto, Ilosc = d.Ilosc, AllowPriceZero = d.AllowPriceZero, Lokalizacja = d.Lokalizacja, CenaBrutto = d.CenaBrutto, JM = d.JM, VAT = d.VAT, VATNazwa = d.VATNazwa }).ToArray()
                                }).ToList();
                                // Each mapped line goes out with ERPZestaw null and with its other
                                // lists either copied without null entries or left null.
                                return linia;
                            }).ToList()
                        };

                        // A null header is sent as null. Otherwise it is copied field by field.
                        _ret.Naglowek = a.Naglowek == null ? null : new emo.SharedCode.webAPI.Order.Dokumenty.Naglowek
                        {
                            AllegroNick = a.Naglowek.AllegroNick,
                            Telefon = a.Naglowek.Telefon,
                            User = a.Naglowek.User,
                            Id = a.Naglowek.Id,
                            AllwaysMM = a.Naglowek.AllwaysMM,
                            Bank = a.Naglowek.Bank,
                            CenyPoziom = a.Naglowek.CenyPoziom,
                            Data = a.Naglowek.Data,
                            DataRz = a.Naglowek.DataRz,
                            Dokument = a.Naglowek.Dokument,
                            dok_RodzajOperacjiVat = a.Naglowek.dok_RodzajOperacjiVat,
                            Faks = a.Naglowek.Faks,
                            FirmaDodanie = a.Naglowek.FirmaDodanie,
                            FirmaId = a.Naglowek.FirmaId,
                            FirmaKluczObcy = a.Naglowek.FirmaKluczObcy,
                            FirmaModyfikacja = a.Naglowek.FirmaModyfikacja,
                            Grupa = a.Naglowek.Grupa,
                            GUID = a.Naglowek.GUID,
                            Host = a.Naglowek.Host,
                            Kategoria = a.Naglowek.Kategoria,
                            KatId = a.Naglowek.KatId,
                            KGO = a.Naglowek.KGO,
                            Klient = a.Naglowek.Klient,
                            KluczObsy = a.Naglowek.KluczObsy,
                            Konto = a.Naglowek.Konto,
                            Kraj = a.Naglowek.Kraj,
                            Kurs = a.Naglowek.Kurs,
                            Licznik = a.Naglowek.Licznik,
                            Magazyn = a.Naglowek.Magazyn,
                            Mail = a.Naglowek.Mail,
                            NazwaKlienta = a.Naglowek.NazwaKlienta,
                            NIP = a.Naglowek.NIP,
                            NIPUE = a.Naglowek.NIPUE,
                            NrAukcji = a.Naglowek.NrAukcji,
                            NrListu = a.Naglowek.NrListu,
                            Numer = a.Naglowek.Numer,
                            OrderId = a.Naglowek.OrderId,
                            Paczkomat = a.Naglowek.Paczkomat,
                            PESEL = a.Naglowek.PESEL,
                            Platnosc = a.Naglowek.Platnosc,
                            PlatnosciDni = a.Naglowek.PlatnosciDni,
                            PlatnoscTekst = a.Naglowek.PlatnoscTekst,
                            Prefix = a.Naglowek.Prefix,
                            PrefixNIP = a.Naglowek.PrefixNIP,
                            Realizacja = a.Naglowek.Realizacja,
                            Referencja = a.Naglowek.Referencja,
                            REGON = a.Naglowek.REGON,
                            Status = a.Naglowek.Status,
                            Suma = a.Naglowek.Suma,
                            SumaNeto = a.Naglowek.SumaNeto,
                            SumaVat = a.Naglowek.SumaVat,
                            Telefon2 = a.Naglowek.Telefon2,
                            Typ = a.Naglowek.Typ,
                            Uwaga = a.Naglowek.Uwaga,
                            UwagaHandlowiec = a.Naglowek.UwagaHandlowiec,
                            Waluta = a.Naglowek.Waluta,
                            Widok = a.Naglowek.Widok,
                            Wystawiajacy = a.Naglowek.Wystawiajacy,
                            Zaplacono = a.Naglowek.Zaplacono,
                            Zrodlo = a.Naglowek.Zrodlo
                        };
                        // Each document is returned with Linie and Naglowek set independently. A
                        // document with a null header but valid lines, or the reverse, is still
                        // sent.
                        return _ret;
                    }).ToList(),
                    Ustawienia = Ustawienia == null ? null : new emo.SharedCode.webAPI.Order.Opcje.OptionMM
                    {
                        CzyAtrybut = Ustawienia.CzyAtrybut,
                        CzyAtrybutzPolaWlasnego = Ustawienia.CzyAtrybutzPolaWlasnego,
                        DaysZD = Ustawienia.DaysZD,
                        ErrorLogCmd = Ustawienia.ErrorLogCmd,
                        jakieMagazyny2 = Ustawienia.jakieMagazyny2,
                        KolejnoscMagazynow = Ustawienia.KolejnoscMagazynow?.Where(x => x != null).Select(a => new emo.SharedCode.webAPI.Order.ImportDokumentu.WarehouseOrder { AlwaysMM = a.AlwaysMM, Magazyn = a.Magazyn, Nazwa = a.Nazwa, Order = a.Order, Wykluczenia = a.Wykluczenia }).ToList(),
                        MiejsceWystawienia = Ustawienia.MiejsceWystawienia,
                        MMOdlozonySkutekMagazynowy = Ustawienia.MMOdlozonySkutekMagazynowy,
                        MMZeSkutkiemNaZrodlowym = Ustawienia.MMZeSkutkiemNaZrodlowym,
                        OneToOne = Ustawienia.OneToOne,
                        poCzymSzykacProduktu = Ustawienia.poCzymSzykacProduktu,
                        PoleOrderId = Ustawienia.PoleOrderId,
                        Pracownik = Ustawienia.Pracownik,
                        separatorAtrybutu = Ustawienia.separatorAtrybutu,
                        SymbolToId = Ustawienia.SymbolToId,
                        SymbolKontrahenta = Ustawienia.SymbolKontrahenta,
                        szukajPoEAN = Ustawienia.szukajPoEAN,
                        WykonajMMPrzezSfere = Ustawienia.WykonajMMPrzezSfere
                    }
                };
                // The request goes to api/order/addZD; DodajMM builds the same payload for
                // api/order/addMM.
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The reply is read as MMResponseDto, the same type DodajMM uses.
                var r = client.DoRequest<MMResponseDto>("api/order/addZD", RESTHttpClient.TypeREST.POST, data, "application/json");
                // Any status other than 200 goes to the error branch, which leaves Result at its
                // initial false.
                if (client.LastStatusCode == 200)
                {
                    // Result is set true before Linias is mapped. If r or r.Linias is null, the
                    // mapping throws, the catch resets Result to false and overwrites ErrMsg. A
                    // true Result on return therefore always comes with mapped lines.
                    result.Result = true;
                    // ErrMsg is cleared only on a 200 response, so callers can treat an empty
                    // ErrMsg as the success signal for this call.
                    ErrMsg = string.Empty;
                    // The service must return a non-null Linias list. A null list throws, and the
                    // catch reports it as a failure.
                    result.Linias = r.Linias.Select(a => new LiniaMM { Cena = a.Cena, IdSubiekt = a.IdSubiekt, Ilosc = a.Ilosc, Magazyn = a.Magazyn, IsMM = a.IsMM, JM = a.JM, MagazynGlowny = a.MagazynGlowny, Numer = a.Numer, OrderId = a.OrderId, NumerSubiekt = a.NumerSubiekt, OrderNumer = a.OrderNumer, SKU = a.SKU, Towar = a.Towar, VAT = a.VAT, VATStawka = a.VATStawka, VATSymbol = a.VATSymbol }).ToList();
                }
                else
                {
                    result.Result = result.Result;
                    // A service message wins over the raw status and body. Both variants carry the
                    // same fixed prefix, so callers can recognise this call's errors in ErrMsg.
                    if (r != null && !string.IsNullOrEmpty(r.Msg))
                    {
                        ErrMsg = string.Format("Błąd w funkcji dodawania ZD. {0}", r.Msg);
                    }
                    else
                    {
                        ErrMsg = string.Format("Błąd w funkcji dodawania ZD. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    }
                }
            }
            catch (Exception ex)
            {
                // The stack trace is included, so the message can span several lines.
                ErrMsg = "Błąd w funkcji dodawania ZD: " + ex.Message + Environment.NewLine + ex.StackTrace;
                // On an exception Linias keeps its initial empty list. Result is forced false even
                // when the 200 branch had already set it true.
                result.Result = false;
            }

            // The same ResultMM instance is returned on every path, because nothing after its
            // creation escapes the catch.
            return result;
        }

        /// <summary>
        /// Same payload, null handling and result rules as DodajZD, but sent to api/order/addMM.
        /// Result is set to true on success, together with an empty ErrMsg and a filled
        /// Linias list.
        /// </summary>
        public ResultMM DodajMM(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            // Starts exactly like DodajZD, with an empty Linias and a false Result, so callers
            // always get a non-null list.
            var result = new ResultMM { Linias = new List<LiniaMM>(), Result = false };

            try
            {
                // Documents and settings are mapped exactly as in DodajZD, but as an independent
                // copy. A property added to one mapping is not sent by the other until it is added
                // there too.
                var data = new MMDataDto
                {
                    SessionId = Conn as string,
                    Orders = zam?.Where(a => a != null).Select(a =>
                    {
                        var _ret = new emo.SharedCode.webAPI.Order.Dokumenty.Dokument
                        {
                            Linie = a.Linie?.Where(c => c != null).Select(c =>
                            {
                                var linia = new emo.SharedCode.webAPI.Order.Dokumenty.Linia
                                {
                                    AktualnyStanMagazynowy = c.AktualnyStanMagazynowy?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.AktualnyStanMagazyn { Magazyn = b.Magazyn, Stan = b.Stan }).ToList()
                                };
                                // As in DodajZD, a null Atrybut stays null and only
                                // AdditionalAttribute is copied.
                                linia.Atrybut = c.Atrybut == null ? null : new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty()
                                {
                                    AdditionalAttribute = c.Atrybut.AdditionalAttribute?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty { EAN = b.EAN, Nazwa2 = b.Nazwa2, SubiektId = b.SubiektId, Symbol = b.Symbol, Nazwa = b.Nazwa, Wartosc = b.Wartosc, Wartosc2 = b.Wartosc2 }).ToList()
                                };
                                linia.Aukcja = c.Aukcja;
                                linia.CenaBrutto = c.CenaBrutto;
                                linia.CenaBrutto2 = c.CenaBrutto2;
                                linia.CenaNetto = c.CenaNetto;
                                linia.CenaNetto2 = c.CenaNetto2;
                                linia.Company = c.Company;
                                linia.CenaZakupu = c.CenaZakupu;
                                linia.Currency2 = c.Currency2;
                                linia.CzyKomplet = c.CzyKomplet;
                                linia.CzyUsluga = c.CzyUsluga;
                                linia.CzyUslugaJednorazowa = c.CzyUslugaJednorazowa;
                                linia.CzyWirtualny = c.CzyWirtualny;
                                linia.DbName = c.DbName;
                                linia.Dystrybutor = c.Dystrybutor;
                                linia.EAN = c.EAN;
                                linia.erpId = c.erpId;
                                // As in DodajZD, kit components are left out of every line sent
                                // with these documents.
                                linia.ERPZestaw = null;
                                linia.Id = c.Id;
                                linia.Ilosc = c.Ilosc;
                                linia.IsDelivery = c.IsDelivery;
                                linia.IsUpdated = c.IsUpdated;
                                linia.IsZamiennik = c.IsZamiennik;
                                linia.JM = c.JM;
                                linia.JMs = c.JMs;
                                linia.Lokalizacja = c.Lokalizacja;
                                linia.Nazwa = c.Nazwa;
                                linia.Opis = c.Opis;
                                linia.Order = c.Order;
                                linia.Origin = c.Origin;
                                linia.Pomin = c.Pomin;
                                linia.Producent = c.Producent;
                                linia.Produkt = c.Produkt;
                                linia.PurchaseCurrencyCode = c.PurchaseCurrencyCode;
                                linia.PurchaseTax = c.PurchaseTax;
                                linia.PurchaseTaxID = c.PurchaseTaxID;
                                linia.PurchaseTaxSKU = c.PurchaseTaxSKU;
                                linia.Rabat = c.Rabat;
                                linia.ShortDescription = c.ShortDescription;
                                linia.SKUKomplet = c.SKUKomplet;
                                linia.Symbol = c.Symbol;
                                linia.SymbolZamiennik = c.SymbolZamiennik;
                                linia.Vat = c.Vat;
                                linia.VatS = c.VatS;
                                linia.VatW = c.VatW;
                                linia.Volume = c.Volume;
                                linia.Waga = c.Waga;
                                linia.Warehouse = c.Warehouse;
                                linia.Wartosc = c.Wartosc;
                                // Rotation entries are filtered and copied as in DodajZD, with
                                // DataRuchu passed unchanged.
                                linia.WspolczynnikRotacji = c.WspolczynnikRotacji?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji
                                {
                                    DataRuchu = b.DataRuchu,
                                    Ilosc = b.Ilosc,
                                    Magazyn = b.Magazyn,
                                    MagazynOdbiorczy = b.MagazynOdbiorczy,
                                    StanPrzeliczonyPodMM = b.StanPrzeliczonyPodMM,
                                    TowarId = b.TowarId,
                                    Wspolczynnik = b.Wspolczynnik
                                }).ToList();
                                linia.Zestaw = c.Zestaw?.Where(b => b != null).Select(b => new emo.SharedCode.webAPI.Order.Zestaw
                                {
                                    CenaNetto = b.CenaNetto,
                                    Ilosc = b.Ilosc,
                                    Produkty = b.Produkty?.Where(d => d != null).Select(d => new emo.SharedCode.webAPI.Order.ZestawProdukt { Symbol = d.Symbol, Nazwa = d.Nazwa, EAN = d.EAN, CenaNetto = d.CenaNetto, Ilosc = d.Ilosc, AllowPriceZero = d.AllowPriceZero, Lokalizacja = d.Lokalizacja, CenaBrutto = d.CenaBrutto, JM = d.JM, VAT = d.VAT, VATNazwa = d.VATNazwa }).ToArray()
                                }).ToList();
                                return linia;
                            }).ToList()
                        };

                        // The header copy is field for field the same as in DodajZD; a null header
                        // goes out as null.
                        _ret.Naglowek = a.Naglowek == null ? null : new emo.SharedCode.webAPI.Order.Dokumenty.Naglowek
                        {
                            AllegroNick = a.Naglowek.AllegroNick,
                            Telefon = a.Naglowek.Telefon,
                            User = a.Naglowek.User,
                            Id = a.Naglowek.Id,
                            AllwaysMM = a.Naglowek.AllwaysMM,
                            Bank = a.Naglowek.Bank,
                            CenyPoziom = a.Naglowek.CenyPoziom,
                            Data = a.Naglowek.Data,
                            DataRz = a.Naglowek.DataRz,
                            Dokument = a.Naglowek.Dokument,
                            dok_RodzajOperacjiVat = a.Naglowek.dok_RodzajOperacjiVat,
                            Faks = a.Naglowek.Faks,
                            FirmaDodanie = a.Naglowek.FirmaDodanie,
                            FirmaId = a.Naglowek.FirmaId,
                            FirmaKluczObcy = a.Naglowek.FirmaKluczObcy,
                            FirmaModyfikacja = a.Naglowek.FirmaModyfikacja,
                            Grupa = a.Naglowek.Grupa,
                            GUID = a.Naglowek.GUID,
                            Host = a.Naglowek.Host,
                            Kategoria = a.Naglowek.Kategoria,
                            KatId = a.Naglowek.KatId,
                            KGO = a.Naglowek.KGO,
                            Klient = a.Naglowek.Klient,
                            KluczObsy = a.Naglowek.KluczObsy,
                            Konto = a.Naglowek.Konto,
                            Kraj = a.Naglowek.Kraj,
                            Kurs = a.Naglowek.Kurs,
                            Licznik = a.Naglowek.Licznik,
                            Magazyn = a.Naglowek.Magazyn,
                            Mail = a.Naglowek.Mail,
                            NazwaKlienta = a.Naglowek.NazwaKlienta,
                            NIP = a.Naglowek.NIP,
                            NIPUE = a.Naglowek.NIPUE,
                            NrAukcji = a.Naglowek.NrAukcji,
                            NrListu = a.Naglowek.NrListu,
                            Numer = a.Naglowek.Numer,
                            OrderId = a.Naglowek.OrderId,
                            Paczkomat = a.Naglowek.Paczkomat,
                            PESEL = a.Naglowek.PESEL,
                            Platnosc = a.Naglowek.Platnosc,
                            PlatnosciDni = a.Naglowek.PlatnosciDni,
                            PlatnoscTekst = a.Naglowek.PlatnoscTekst,
                            Prefix = a.Naglowek.Prefix,
                            PrefixNIP = a.Naglowek.PrefixNIP,
                            Realizacja = a.Naglowek.Realizacja,
                            Referencja = a.Naglowek.Referencja,
                            REGON = a.Naglowek.REGON,
                            Status = a.Naglowek.Status,
                            Suma = a.Naglowek.Suma,
                            SumaNeto = a.Naglowek.SumaNeto,
                            SumaVat = a.Naglowek.SumaVat,
                            Telefon2 = a.Naglowek.Telefon2,
                            Typ = a.Naglowek.Typ,
                            Uwaga = a.Naglowek.Uwaga,
                            UwagaHandlowiec = a.Naglowek.UwagaHandlowiec,
                            Waluta = a.Naglowek.Waluta,
                            Widok = a.Naglowek.Widok,
                            Wystawiajacy = a.Naglowek.Wystawiajacy,
                            Zaplacono = a.Naglowek.Zaplacono,
                            Zrodlo = a.Naglowek.Zrodlo
                        };
                        return _ret;
                    }).ToList(),
                    Ustawienia = Ustawienia == null ? null : new emo.SharedCode.webAPI.Order.Opcje.OptionMM
                    {
                        CzyAtrybut = Ustawienia.CzyAtrybut,
                        CzyAtrybutzPolaWlasnego = Ustawienia.CzyAtrybutzPolaWlasnego,
                        DaysZD = Ustawienia.DaysZD,
                        ErrorLogCmd = Ustawienia.ErrorLogCmd,
                        jakieMagazyny2 = Ustawienia.jakieMagazyny2,
                        KolejnoscMagazynow = Ustawienia.KolejnoscMagazynow?.Where(x => x != null).Select(a => new emo.SharedCode.webAPI.Order.ImportDokumentu.WarehouseOrder { AlwaysMM = a.AlwaysMM, Magazyn = a.Magazyn, Nazwa = a.Nazwa, Order = a.Order, Wykluczenia = a.Wykluczenia }).ToList(),
                        MiejsceWystawienia = Ustawienia.MiejsceWystawienia,
                        MMOdlozonySkutekMagazynowy = Ustawienia.MMOdlozonySkutekMagazynowy,
                        MMZeSkutkiemNaZrodlowym = Ustawienia.MMZeSkutkiemNaZrodlowym,
                        OneToOne = Ustawienia.OneToOne,
                        poCzymSzykacProduktu = Ustawienia.poCzymSzykacProduktu,
                        PoleOrderId = Ustawienia.PoleOrderId,
                        Pracownik = Ustawienia.Pracownik,
                        separatorAtrybutu = Ustawienia.separatorAtrybutu,
                        SymbolToId = Ustawienia.SymbolToId,
                        SymbolKontrahenta = Ustawienia.SymbolKontrahenta,
                        szukajPoEAN = Ustawienia.szukajPoEAN,
                        WykonajMMPrzezSfere = Ustawienia.WykonajMMPrzezSfere
                    }
                };
                // Only the endpoint differs from DodajZD; the reply type and the status handling
                // match.
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                var r = client.DoRequest<MMResponseDto>("api/order/addMM", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    // As in DodajZD, Result is raised before Linias is mapped. A null r or
                    // r.Linias sends control to the catch, which lowers it again.
                    result.Result = true;
                    ErrMsg = string.Empty;
                    // The service must return a non-null Linias list on a 200 response.
                    result.Linias = r.Linias.Select(a => new LiniaMM { Cena = a.Cena, IdSubiekt = a.IdSubiekt, Ilosc = a.Ilosc, Magazyn = a.Magazyn, IsMM = a.IsMM, JM = a.JM, MagazynGlowny = a.MagazynGlowny, Numer = a.Numer, OrderId = a.OrderId, NumerSubiekt = a.NumerSubiekt, OrderNumer = a.OrderNumer, SKU = a.SKU, Towar = a.Towar, VAT = a.VAT, VATStawka = a.VATStawka, VATSymbol = a.VATSymbol }).ToList();
                }
                else
                {
                    result.Result = result.Result;
                    // Error text uses this method's own prefix, so MM failures can be told apart
                    // from ZD failures in ErrMsg.
                    if (r != null && !string.IsNullOrEmpty(r.Msg))
                    {
                        ErrMsg = string.Format("Błąd w funkcji dodawania MM {0}", r.Msg);
                    }
                    else
                    {
                        ErrMsg = string.Format("Błąd w funkcji dodawania MM. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    }
                }
            }
            catch (Exception ex)
            {
                // Result is lowered before the message is built. Linias keeps its initial empty
                // list.
                result.Result = false;
                ErrMsg = string.Format("Błąd w funkcji dodawania MM. Opis: {0}.{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }

            return result;
        }

        public void DodajMMDoKolejki(WspolczynnikRotacji rotacja)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads the flag id of a document. There is no try block, so a bad Conn or UrlAPI cast and
        /// transport exceptions reach the caller. A return of 0 means either failure or a flag id
        /// of 0.
        /// </summary>
        public int GetFlag(int dokId)
        {
            int result = 0;
            // Only SessionId and Order are filled, and Flag and Description keep their defaults.
            // This is how this request differs from the one ZmienFlage builds with the same DTO.
            var data = new FlagDataDto
            {
                SessionId = (string)Conn,
                Order = dokId
            };
            var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
            var r = client.DoRequest<FlagResponseDto>("api/order/getFlag", RESTHttpClient.TypeREST.POST, data, "application/json");
            if (client.LastStatusCode == 200)
            {
                // A 200 reply is read without a null check on r. Since there is no try here, a
                // null r on 200 throws straight to the caller.
                result = r.Id;
            }
            else
            {
                result = 0;
                // ErrMsg is set only on failure and is not cleared on success, so it may still
                // hold an older error.
                if (r != null && !string.IsNullOrEmpty(r.Msg))
                {
                    // This prefix is shared with IsCompleted, ZmienFlage and ZmienStatusERP, so
                    // the text alone does not identify which of them failed.
                    ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP: {0}", r.Msg);
                }
                else
                {
                    // Worked example: a status 500 with an empty body produces the prefix, the
                    // code 500 and nothing after the final label.
                    ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the order number, or an empty string on failure. Exceptions are not caught here.
        /// </summary>
        public string GetNumber(int dokId)
        {
            // Starts empty and changes only on a 200 reply, so every non-200 reply returns the
            // empty string.
            string result = string.Empty;
            var data = new NumberDataDto
            {
                SessionId = (string)Conn,
                OrderId = dokId
            };
            var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
            var r = client.DoRequest<NumberResponseDto>("api/order/getOrderNumber", RESTHttpClient.TypeREST.POST, data, "application/json");
            if (client.LastStatusCode == 200)
            {
                // The service's OrderNumber is returned as received. A 200 reply carrying a null
                // number returns null rather than the empty string.
                result = r.OrderNumber;
            }
            else if (r != null && !string.IsNullOrEmpty(r.Msg))
            {
                ErrMsg = string.Format("Błąd w funkcji pobierania numeru zamówienia: {0}", r.Msg);
            }
            else
            {
                ErrMsg = string.Format("Błąd w funkcji pobierania numeru zamówienia. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
            }

            return result;
        }

        /// <summary>
        /// Returns the invoice number for the document, or an empty string on failure. Exceptions
        /// are not caught here.
        /// </summary>
        public string GetNumberFa(int dokId)
        {
            // Built the same way as GetNumber, with the same NumberDataDto. It differs only in the
            // endpoint, in the reply type and in reading InvoiceNumber from the reply.
            string result = string.Empty;
            var data = new NumberDataDto
            {
                SessionId = (string)Conn,
                OrderId = dokId
            };
            var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
            var r = client.DoRequest<NumberInvoiceResponseDto>("api/order/getInvoiceNumber", RESTHttpClient.TypeREST.POST, data, "application/json");
            if (client.LastStatusCode == 200)
            {
                // As in GetNumber, a null InvoiceNumber on a 200 reply is returned as null, not as
                // the empty string.
                result = r.InvoiceNumber;
            }
            else if (r != null && !string.IsNullOrEmpty(r.Msg))
            {
                ErrMsg = string.Format("Błąd w funkcji pobierania numeru faktury: {0}", r.Msg);
            }
            else
            {
                ErrMsg = string.Format("Błąd w funkcji pobierania numeru faktury. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
            }

            return result;
        }

        /// <summary>
        /// Uses the same endpoint and payload as GetNumber and returns the same value.
        /// </summary>
        public string GetNumberZam(int dokId)
        {
            // This body is a separate copy of GetNumber's, with the same endpoint, reply type and
            // messages. The two must be changed together to stay identical.
            string result = string.Empty;
            var data = new NumberDataDto
            {
                SessionId = (string)Conn,
                OrderId = dokId
            };
            var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
            var r = client.DoRequest<NumberResponseDto>("api/order/getOrderNumber", RESTHttpClient.TypeREST.POST, data, "application/json");
            if (client.LastStatusCode == 200)
            {
                result = r.OrderNumber;
            }
            else if (r != null && !string.IsNullOrEmpty(r.Msg))
            {
                ErrMsg = string.Format("Błąd w funkcji pobierania numeru zamówienia: {0}", r.Msg);
            }
            else
            {
                ErrMsg = string.Format("Błąd w funkcji pobierania numeru zamówienia. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
            }

            return result;
        }

        /// <summary>
        /// Only ID is sent. Numer plays no part in the request. A false result means either not
        /// completed or a failed call.
        /// </summary>
        public bool IsCompleted(int ID, string Numer)
        {
            bool result = false;
            // Uses CheckDataDto with only SessionId and Order, and the ID is sent as Order.
            var data = new CheckDataDto
            {
                SessionId = (string)Conn,
                Order = ID
            };
            var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
            var r = client.DoRequest<CheckResponseDto>("api/order/check", RESTHttpClient.TypeREST.POST, data, "application/json");
            if (client.LastStatusCode == 200)
            {
                // A 200 reply returns the service's IsCompleted directly. A null r on 200 throws
                // to the caller, because this method has no try.
                result = r.IsCompleted;
            }
            else
            {
                // An error returns the same false as an incomplete order; ErrMsg is written only
                // in this branch.
                result = false;
                if (r != null && !string.IsNullOrEmpty(r.Msg))
                {
                    ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP: {0}", r.Msg);
                }
                else
                {
                    ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }

            return result;
        }

        public Faktury.Message MontazKompletowSpozaZamowien(Opcje.Linia Ustawienia, int magazyn)
        {
            throw new NotImplementedException();
        }

        public bool ObliczRotacje(List<Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument)
        {
            throw new NotImplementedException();
        }

        public bool WykonajMMPoRotacji(Opcje.MM Ustawienia, string numerZamowienia)
        {
            throw new NotImplementedException();
        }

        public bool Zmien(Dane dane)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets a flag on the document. Only dokId, FlagaId and opis go into the request. numer is
        /// the order number returned by the service, and it is empty on any failure.
        /// </summary>
        public bool ZmienFlage(int dokId, int status, int idUstawienia, int UzytkownikId, string Dostawa, string Platnosc, int FlagaId, string opis, out string numer)
        {
            bool result = false;
            // numer is assigned before the try because an out parameter must be set on every
            // return path, including the catch and the non-200 branch.
            numer = string.Empty;
            try
            {
                // Uses the same DTO as GetFlag, here with Flag and Description filled as well as
                // Order.
                var data = new FlagDataDto
                {
                    SessionId = (string)Conn,
                    Order = dokId,
                    Flag = FlagaId,
                    Description = opis
                };
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                var r = client.DoRequest<FlagResponseDto>("api/order/setFlag", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    // On 200 the result is the service's Result flag, so a 200 reply can still
                    // return false. In that case ErrMsg is not written, and numer still takes the
                    // reply's OrderNumber.
                    result = r.Result;
                    numer = r.OrderNumber;
                }
                else
                {
                    // A non-200 reply always ends with false and an empty numer, since numer is
                    // written only in the 200 branch.
                    result = false;
                    if (r != null && !string.IsNullOrEmpty(r.Msg))
                    {
                        ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP: {0}", r.Msg);
                    }
                    else
                    {
                        ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept, without the stack trace the Dodaj methods add.
                ErrMsg = "Błąd w funkcji ZmienFlage. Opis:" + ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sends the tracking number and carrier fields from dane. dane must be non-null, or the
        /// catch reports the failure. numer is empty unless the service answers 200.
        /// </summary>
        public bool ZmienNumerPrzesylki(SetPaczka dane, out string numer)
        {
            bool result = false;
            // As in ZmienFlage, numer starts empty so the out parameter is assigned on every path.
            numer = string.Empty;
            try
            {
                // Local field names differ from the DTO's. For example, DokId goes out as OrderId
                // and NumerPaczki as TrackingNumber. Each value is copied unchanged, with no
                // formatting or validation of the tracking number here.
                var data = new ShipmentDataDto
                {
                    SessionId = (string)Conn,
                    CarrierId = dane.DostawcaId,
                    CarrierName = dane.Dostawca,
                    FieldCarrier = dane.PoleSpedytor,
                    FieldPackage = dane.PolePaczki,
                    FlagId = dane.FlagId,
                    IdProgramu = dane.IdProgramu,
                    OrderId = dane.DokId,
                    TrackingNumber = dane.NumerPaczki,
                    UserId = dane.UserId,
                    EmoUser = dane.EmoUser
                };
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                var r = client.DoRequest<ShipmentResponseDto>("api/order/setShipmentNumber", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    // As in ZmienFlage, a 200 reply with Result false returns false without
                    // touching ErrMsg, while numer still takes the reply's OrderNumber.
                    result = r.Result;
                    numer = r.OrderNumber;
                }
                else if (r != null && !string.IsNullOrEmpty(r.Msg))
                {
                    ErrMsg = string.Format("Błąd w funkcji zmiany numeru przesyłki: {0}", r.Msg);
                }
                else
                {
                    ErrMsg = string.Format("Błąd w funkcji zmiany numeru przesyłki. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd w funkcji ZmienNumerPrzesylki. Opis:" + ex.Message;
                numer = string.Empty;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sends the custom payment fields of a document. pola must be non-null, or the catch
        /// returns false. numer is empty unless the service answers 200.
        /// </summary>
        public bool ZmienPlatnosc(int dokId, List<UwagiPolaWlasne> pola, out string numer)
        {
            bool result = false;
            numer = string.Empty;
            try
            {
                // Each custom field is copied as a Pole and Wartosc pair, in list order. An empty
                // pola is sent as an empty list and still goes to the service.
                var data = new PaymentDataDto
                {
                    SessionId = (string)Conn,
                    OrderId = dokId,
                    OrderFields = pola.Select(a => new emo.SharedCode.webAPI.Order.UwagiPolaWlasne { Pole = a.Pole, Wartosc = a.Wartosc }).ToList()
                };
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                var r = client.DoRequest<PaymentResponseDto>("api/order/setPayment", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    // The service's Result decides the return value, and numer is taken from the
                    // reply, in the same way as ZmienNumerPrzesylki.
                    result = r.Result;
                    numer = r.OrderNumber;
                }
                else if (r != null && !string.IsNullOrEmpty(r.Msg))
                {
                    ErrMsg = string.Format("Błąd w funkcji zmień płatność: {0}", r.Msg);
                }
                else
                {
                    ErrMsg = string.Format("Błąd w funkcji zmień płatność. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd w funkcji ZmienPlatność. Opis:" + ex.Message;
                numer = string.Empty;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sets the ERP state text of a document. It returns the service's Result on 200 and false
        /// otherwise.
        /// </summary>
        public bool ZmienStatusERP(int dokId, string status)
        {
            bool result = false;
            try
            {
                // Only the document id and the state text are sent. status is passed through as
                // given, including null.
                var data = new StateDataDto
                {
                    SessionId = (string)Conn,
                    OrderId = dokId,
                    State = status
                };
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                var r = client.DoRequest<StateResponseDto>("api/order/setState", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    // A 200 reply returns the service's Result. A false can therefore mean a
                    // rejected change with no ErrMsg, or a failed call with one.
                    result = r.Result;
                }
                else if (r != null && !string.IsNullOrEmpty(r.Msg))
                {
                    ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP: {0}", r.Msg);
                }
                else
                {
                    ErrMsg = string.Format("Błąd w funkcji zmiany statusu ERP. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd w funkcji ZmienNumerPrzesylki. Opis:" + ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Asks the service to assemble kits for the given orders. Settings is taken from the first
        /// order only, or 0 for an empty list. A null list throws inside the try and is reported in
        /// the returned message, not in ErrMsg.
        /// </summary>
        public Faktury.Message ZmontujKomplety(List<Order> dodaneZamowienia, int magazyn, string issueMethod)
        {
            // AddDocuments is assigned only on a 200 reply. After a failure the returned Message
            // holds whatever its constructor set, plus Result and Msg.
            var result = new Faktury.Message();
            try
            {
                // Worked example for Settings: orders whose Settings are 5 and 7 send 5, taken
                // from the first order, and an empty list sends 0. Each order contributes only its
                // GUID and ID.
                var data = new AssembleSetsDataDto
                {
                    SessionId = (string)Conn,
                    Magazyn = magazyn,
                    IssueMethod = issueMethod,
                    Settings = dodaneZamowienia.FirstOrDefault()?.Settings ?? 0,
                    Orders = dodaneZamowienia.Select(a => new emo.SharedCode.webAPI.Order.SetsOrder { GUID = a.GUID, ID = a.ID }).ToList()
                };
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The reply is read as the invoice ResponseDto, which carries both Msg and
                // AddDocuments.
                var r = client.DoRequest<emo.SharedCode.webAPI.Invoice.ResponseDto>("api/Order/assembleSets", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    result.Result = true;
                    // The service's Msg is kept even on success, so a non-empty Msg does not by
                    // itself mean failure; Result is the signal to check.
                    result.Msg = r.Msg;
                    // The service must return a non-null AddDocuments list on a 200 response.
                    result.AddDocuments = r.AddDocuments.Select(a => new Faktury.AddDocument { Id = a.Id, Number = a.Number, OrdersIDs = a.OrdersIDs, OrdersNumbers = a.OrdersNumbers, TypDokumentu = a.TypDokumentu })
.ToList();
                }
                else
                {
                    result.Result = false;
                    if (r != null && !string.IsNullOrEmpty(r.Msg))
                    {
                        // The service message is passed through unchanged, with no prefix.
                        result.Msg = string.Format("{0}", r.Msg);
                    }
                    else
                    {
                        // Without a service message, the status code and raw body go into the
                        // returned Msg, and ErrMsg is left unchanged.
                        result.Msg = $"Błąd przy montowaniu kompletów. Kod połączenia: {client.LastStatusCode}. Odpowiedź: {client.LastResponseBody}";
                    }
                }
            }
            catch (Exception ex)
            {
                result.Result = false;
                // Only ex.Message goes into Msg; no stack trace is added.
                result.Msg = "Wyjątek przy montowaniu kompletów. Opis : " + ex.Message;
            }

            // The Message is returned on every path, so callers read Result and Msg instead of
            // catching exceptions.
            return result;
        }

        /// <summary>
        /// Looks up a warehouse id by name. It returns 0 both when the call fails and when the
        /// service reports id 0.
        /// </summary>
        public int ZnajdzMagazyn(string nazwaMagazynu)
        {
            int result = 0;
            try
            {
                // The same Warehouse DataDto serves both lookups. Here only WarehouseName is
                // filled, while ZnajdzMagazynId fills only WarehouseId against the same endpoint.
                var data = new emo.SharedCode.webAPI.Warehouse.DataDto
                {
                    SessionId = (string)Conn,
                    WarehouseName = nazwaMagazynu
                };
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The lookup goes to api/Warehouse/get, outside the order routes used by the other
                // methods, and the reply is the warehouse ResponseDto.
                var r = client.DoRequest<emo.SharedCode.webAPI.Warehouse.ResponseDto>("api/Warehouse/get", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    // A 200 reply returns WarehouseId as given and leaves ErrMsg alone. A 0 on 200
                    // leaves no trace in ErrMsg, which is why 0 cannot be told apart from a
                    // failure without comparing ErrMsg.
                    result = r.WarehouseId;
                }
                else if (r != null && !string.IsNullOrEmpty(r.Msg))
                {
                    ErrMsg = string.Format("Błąd w funkcji szukania magazynu: {0}", r.Msg);
                }
                else
                {
                    ErrMsg = string.Format("Błąd w funkcji szukania magazynu. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd w funckji ZnajdzMagazyn. Opis:" + ex.Message;
                // Returns straight from the catch with the same 0 the method starts with.
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Looks up a warehouse name by id. It returns an empty string on any failure.
        /// </summary>
        public string ZnajdzMagazynId(int idMagazynu)
        {
            string result = string.Empty;
            try
            {
                // Mirrors ZnajdzMagazyn with the lookup reversed: only WarehouseId is filled, and
                // WarehouseName is read from the reply.
                var data = new emo.SharedCode.webAPI.Warehouse.DataDto
                {
                    SessionId = (string)Conn,
                    WarehouseId = idMagazynu
                };
                var client = new WebClient(string.Empty, (string)UrlAPI, timeout);
                var r = client.DoRequest<emo.SharedCode.webAPI.Warehouse.ResponseDto>("api/Warehouse/get", RESTHttpClient.TypeREST.POST, data, "application/json");
                if (client.LastStatusCode == 200)
                {
                    // WarehouseName is returned as received, so a 200 reply with no name returns
                    // null rather than the empty string.
                    result = r.WarehouseName;
                }
                else if (r != null && !string.IsNullOrEmpty(r.Msg))
                {
                    ErrMsg = string.Format("Błąd w funkcji szukania magazynu: {0}", r.Msg);
                }
                else
                {
                    ErrMsg = string.Format("Błąd w funkcji szukania magazynu. Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd w funkcji ZnajdzMagazynId. Opis." + ex.Message;
                // Mirrors ZnajdzMagazyn's catch, returning the same empty string the method starts
                // with.
                return string.Empty;
            }

            return result;
        }
    }
}
