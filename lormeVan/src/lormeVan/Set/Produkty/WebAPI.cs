/*
 * Forwards product operations to a remote HTTP API and maps its JSON replies back to local types.
 * Each call builds a request DTO that carries the session id taken from Conn, posts it to a path
 * under api/Product or api/Jobs, and treats only the status that path expects as success. Instance
 * methods share UrlAPI, Conn, Konfiguracja and the 120 timeout, and report failure through ErrMsg
 * together with a false, zero or empty result. Static methods take the session and URL as
 * arguments, use timeout 30, and return their outcome directly. Two of them start a server job,
 * then poll it every five seconds while updating a toolstrip progress bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using emo.SharedCode.webAPI.Product;

namespace lormeVan.Set.Produkty
{
    /// <summary>
    /// Implements iProdukty by sending requests to the web API. Instance state is the target
    /// address, the session, the configuration and the last error. On success, ErrMsg is not reset,
    /// so it may still hold text left by an earlier failed call.
    /// </summary>
    public class WebAPI : iProdukty
    {
        /// <summary>
        /// Typed as object, but each instance method that sends a request casts it to string for
        /// the WebClient base address. A value that is not a string raises InvalidCastException
        /// inside that method's try block, which ends as a "Błąd:" ErrMsg and a failure result.
        /// </summary>
        public object UrlAPI { get; set; }
        /// <summary>
        /// The request methods write this in one of two forms. A non-200 reply gives "Kod
        /// połączenia: {status}. Odpowiedź: {body}", and an exception gives "Błąd:" plus the
        /// exception message. This class never clears it.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Holds the session id. Every request DTO gets SessionId = (string)Conn, so a null Conn
        /// sends a null SessionId, and any non-string value throws InvalidCastException inside the
        /// calling method's try block.
        /// </summary>
        public object Conn { get; set; }
        public object Trans { get; set; }

        /// <summary>
        /// Set only by Dodaj, from the addProduct reply when the status is 200. DodajZdjecie,
        /// SetSklepInternet and UsunZdjecia take their own TowarId parameter, which hides this
        /// property inside those methods.
        /// </summary>
        public int TowarId { get; set; }
        /// <summary>
        /// Must be assigned before Dodaj or DodajPW, because both copy its fields into the request.
        /// If it is null, the first field read throws NullReferenceException, which the method's
        /// catch turns into ErrMsg and false.
        /// </summary>
        public Ustawienia Konfiguracja { get; set; }
        /// <summary>
        /// Starts as an empty list. Dodaj replaces it only when the reply carries a non-empty
        /// attribute list, so an add that returns no attributes leaves the list from an earlier
        /// call in place.
        /// </summary>
        public List<Nexo.AtrybutSKU> lAtrybuty { get; set; } = new List<Nexo.AtrybutSKU>();

        /// <summary>
        /// Passed to every WebClient that an instance method creates. The static methods pass 30
        /// instead.
        /// </summary>
        private int timeout = 120;

        /// <summary>
        /// Takes no arguments. UrlAPI, Conn and Konfiguracja are supplied afterwards through the
        /// properties.
        /// </summary>
        public WebAPI()
        {
        }

        /// <summary>
        /// Sprawdza po indeksie czy produkt jest usługą.
        /// </summary>
        /// <param name="symbol">Symbol produktu.</param>
        /// <param name="poCzymSzkac">Jakie pole sprawdzać (EAN/Index)</param>
        /// <param name="magazyn">Magazyn w odniesieniu do którego jest sprawdzany produkt. </param>
        /// <returns>Zwraca wartość czy produkt jest usługą.</returns>
        public bool CzyUsluga(string symbol, string poCzymSzkac, int magazyn)
        {
            // Stays false for a non-200 status and for any exception. It becomes the server's
            // answer only on status 200.
            bool result = false;

            try
            {
                // poCzymSzkac is passed through unchanged. How it selects the field to match
                // against is left to the getService endpoint.
                ServiceDataDto dto = new ServiceDataDto()
                {
                    SessionId = (string)Conn,
                    Magazyn = magazyn,
                    Symbol = symbol,
                    poCzymSzkac = poCzymSzkac
                };

                // A new client is built for each call, with an empty first argument, the UrlAPI
                // address and the instance timeout.
                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // Posts dto as application/json to the relative path and deserializes the reply.
                // The status code is kept on the client, which the next line reads.
                ServiceResponseDto resonse = client.DoRequest<ServiceResponseDto>("api/Product/getService", RESTHttpClient.TypeREST.POST, dto, "application/json");

                // Only exactly 200 counts as success; 201, 204 and every other code take the error
                // branch.
                if (client.LastStatusCode == 200)
                {
                    // If DoRequest yields null despite status 200, reading IsService throws, and
                    // the catch below turns that into false with a "Błąd:" ErrMsg.
                    result = resonse.IsService;
                }
                else
                {
                    // For example, status 500 with body "x" produces "Kod połączenia: 500.
                    // Odpowiedź: x".
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from the Conn/UrlAPI casts, the request and deserialization.
                // Only the message text is kept.
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Converts the local TypAktualizacji into the shared web API enum of the same name. The
        /// conversion goes member by member by name, so the two enums' numeric values do not have
        /// to line up.
        /// </summary>
        private emo.SharedCode.webAPI.Product.TypAktualizacji GetTyp(TypAktualizacji typ)
        {
            // A value with no case here, including an int cast to the enum, reaches the default
            // and becomes Wszystko. A member added to the local enum without a matching case is
            // therefore sent as Wszystko.
            switch (typ)
            {
                case TypAktualizacji.TylkoCena:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoCena;
                case TypAktualizacji.TylkoCeny:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoCeny;
                case TypAktualizacji.TylkoNazwa:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoNazwa;
                case TypAktualizacji.TylkoOpis:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoOpis;
                case TypAktualizacji.TylkoWaga:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoWaga;
                case TypAktualizacji.TylkoOpisSkrocony:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoOpisSkrocony;
                case TypAktualizacji.TylkoModel:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoModel;
                case TypAktualizacji.TylkoKategorie:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoKategorie;
                case TypAktualizacji.TylkoEAN:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoEAN;
                case TypAktualizacji.TylkoURL:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoURL;
                case TypAktualizacji.TylkoZdjecia:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.TylkoZdjecia;
                case TypAktualizacji.Wszystko:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.Wszystko;
                // Gives the same result as the explicit Wszystko case above.
                default:
                    return emo.SharedCode.webAPI.Product.TypAktualizacji.Wszystko;
            }
        }


        /// <summary>
        /// Dodaje produkt do sklepu.
        /// </summary>
        /// <param name="Produkt">Dane produktu.</param>
        /// <returns>Zwraca wartość czy operacja zakończyła się powodzeniem.</returns>
        public bool Dodaj(Produkt Produkt)
        {
            // Returned as false unless the reply has status 200, in which case the server's Result
            // is returned.
            bool result = false;

            try
            {

                // Copies the product field by field into the shared-library type, so a property
                // not listed here is sent with its default value. Ceny, Atrybuty, Bundles and each
                // attribute's Cena must be non-null, because member access or Select on null
                // throws and the call fails through the catch. Only CechyTowarow has a guard: null
                // becomes an empty list. Konfiguracja is copied the same way, and its Typ goes
                // through GetTyp.
                DataDto Dto = new DataDto()
                {
                    SessionId = (string)Conn,
                    Produkt = new emo.SharedCode.webAPI.Product.Produkt()
                    {
                        EAN = Produkt.EAN,

                        Symbol = Produkt.Symbol,
                        Nazwa = Produkt.Nazwa,
                        Producent = Produkt.Producent,
                        Dostawca = Produkt.Dostawca,
                        Dlugosc = Produkt.Dlugosc,
                        Ceny = new emo.SharedCode.webAPI.Product.Cena()
                        {
                            Detal = Produkt.Ceny.Detal,
                            Hurt = Produkt.Ceny.Hurt,
                            HurtBrutto = Produkt.Ceny.HurtBrutto,
                            DetalBrutto = Produkt.Ceny.DetalBrutto,
                            Poziom3 = Produkt.Ceny.Poziom3,
                            Poziom3Brutto = Produkt.Ceny.Poziom3Brutto,
                            Poziom4 = Produkt.Ceny.Poziom4,
                            Poziom4Brutto = Produkt.Ceny.Poziom4Brutto,
                            Poziom5 = Produkt.Ceny.Poziom5,
                            Poziom5Brutto = Produkt.Ceny.Poziom5Brutto,
                            Promocja = Produkt.Ceny.Promocja,
                            PromocjaBrutto = Produkt.Ceny.PromocjaBrutto,
                            Zakupu = Produkt.Ceny.Zakupu
                        },

                        Ilosc = Produkt.Ilosc,
                        A2S_ID = Produkt.A2S_ID,
                        Atrybuty = Produkt.Atrybuty.Select(
                        a => new emo.SharedCode.webAPI.Product.Atrybut()
                        {
                            Name = a.Name,
                            Ilosc = a.Ilosc,
                            Id = a.Id,
                            EAN = a.EAN,
                            Dlugosc = a.Dlugosc,
                            Szerokosc = a.Szerokosc,
                            Wysokosc = a.Wysokosc,
                            Waga = a.Waga,
                            Symbol = a.Symbol,
                            A2S_ID = a.A2S_ID,
                            Cecha = a.Cecha,
                            Wartosc = a.Wartosc,
                            PoleDodatkowe1 = a.PoleDodatkowe1,
                            Cecha2 = a.Cecha2,
                            Wartosc2 = a.Wartosc2,
                            Cecha3 = a.Cecha3,
                            Wartosc3 = a.Wartosc3,
                            Cecha4 = a.Cecha4,
                            Wartosc4 = a.Wartosc4,
                            Cecha5 = a.Cecha5,
                            Wartosc5 = a.Wartosc5,
                            Cecha6 = a.Cecha6,
                            Wartosc6 = a.Wartosc6,
                            Cecha7 = a.Cecha7,
                            Wartosc7 = a.Wartosc7,
                            Cecha8 = a.Cecha8,
                            Wartosc8 = a.Wartosc8,
                            Cecha9 = a.Cecha9,
                            Wartosc9 = a.Wartosc9,
                            CechyTowarow = a.CechyTowarow,
                            Cena = new emo.SharedCode.webAPI.Product.Cena()
                            {
                                Detal = a.Cena.Detal,
                                DetalBrutto = a.Cena.DetalBrutto,
                                Hurt = a.Cena.Hurt,
                                HurtBrutto = a.Cena.HurtBrutto,
                                Poziom3 = a.Cena.Poziom3,
                                Poziom3Brutto = a.Cena.Poziom3Brutto,
                                Poziom4 = a.Cena.Poziom4,
                                Poziom4Brutto = a.Cena.Poziom4Brutto,
                                Poziom5 = a.Cena.Poziom5,
                                Poziom5Brutto = a.Cena.Poziom5Brutto,
                                Promocja = a.Cena.Promocja,
                                PromocjaBrutto = a.Cena.PromocjaBrutto,
                                Zakupu = a.Cena.Zakupu
                            },
                            DimensionUnit = a.DimensionUnit,
                            ProductUrl = a.ProductUrl,
                            Produkt = a.Produkt,
                            ProgramID = a.ProgramID,
                            Sparowany = a.Sparowany,
                            SymbolSubiektGT = a.SymbolSubiektGT
                        }).ToList(),
                        StawkaVAT = Produkt.StawkaVAT,
                        KrotkiOpis = Produkt.KrotkiOpis,
                        Sparowany = Produkt.Sparowany,
                        SymbolSubiektGT = Produkt.SymbolSubiektGT,
                        PoleDodatkowe1 = Produkt.PoleDodatkowe1,
                        PoleDodatkowe2 = Produkt.PoleDodatkowe2,
                        PoleDodatkowe3 = Produkt.PoleDodatkowe3,
                        PoleDodatkowe4 = Produkt.PoleDodatkowe4,

                        Lokalizacja = Produkt.Lokalizacja,
                        Szerokosc = Produkt.Szerokosc,
                        Wysokosc = Produkt.Wysokosc,
                        DimensionUnit = Produkt.DimensionUnit,
                        IsBundle = Produkt.IsBundle,
                        Bundles = Produkt.Bundles.Select(
                        b => new bralaVik.web.ProduktyPomoc.Bundle()
                        {
                            product_id = b.product_id,
                            component_id = b.component_id,
                            qty = b.qty,
                            product_sku = b.product_sku,
                            component_sku = b.component_sku
                        }).ToList(),
                        CechaId = Produkt.CechaId,
                        CechyTowarow = Produkt.CechyTowarow != null ? Produkt.CechyTowarow.ToList<int>() : new List<int>(),
                        CenaRoznica = Produkt.CenaRoznica,
                        Eksport = Produkt.Eksport,
                        Id = Produkt.Id,
                        JM = Produkt.JM,
                        Waga = Produkt.Waga,
                        GrupaId = Produkt.GrupaId,
                        Kategoria = Produkt.Kategoria,
                        NewFlag = Produkt.NewFlag,
                        Opis = Produkt.Opis,
                        PKWiU = Produkt.PKWiU,
                        PriceListField = Produkt.PriceListField,
                        ProductUrl = Produkt.ProductUrl,
                        ProgramId = Produkt.ProgramId,
                        SumaIlosc = Produkt.SumaIlosc,
                        SymbolDostawcy = Produkt.SymbolDostawcy,
                        SymbolDostawcywERP = Produkt.SymbolDostawcywERP

                    },
                    Konfiguracja = new emo.SharedCode.webAPI.Product.Ustawienia()
                    {
                        AllowPriceIncrease = Konfiguracja.AllowPriceIncrease,
                        AtrybutWartoscSymbol = Konfiguracja.AtrybutWartoscSymbol,
                        BazaEmo = Konfiguracja.BazaEmo,
                        CompareERPMargin = Konfiguracja.CompareERPMargin,
                        CompareMarginMax = Konfiguracja.CompareMarginMax,
                        CompareMarginMin = Konfiguracja.CompareMarginMin,
                        ComparePriceMin = Konfiguracja.ComparePriceMin,
                        ConnString = Konfiguracja.ConnString,
                        IdProgramu = Konfiguracja.IdProgramu,
                        IdUstawienia = Konfiguracja.IdUstawienia,
                        CzyAktualizowacCeny = Konfiguracja.CzyAktualizowacCeny,
                        CzyAktualizowacKrotkiOpis = Konfiguracja.CzyAktualizowacKrotkiOpis,
                        CzyAktualizowacOpis = Konfiguracja.CzyAktualizowacOpis,
                        CzyAktualizowacNazwa = Konfiguracja.CzyAktualizowacNazwa,
                        CzyAktualizowacProdukty = Konfiguracja.CzyAktualizowacProdukty,
                        CzyAtrybut = Konfiguracja.CzyAtrybut,
                        CzyNowyAlgorymKategorii = Konfiguracja.CzyNowyAlgorymKategorii,
                        Lokalizacja = Konfiguracja.Lokalizacja,
                        magazynPW = Konfiguracja.magazynPW,
                        MarginFromField = Konfiguracja.MarginFromField,
                        PoleDodatkowe1 = Konfiguracja.PoleDodatkowe1,
                        PoleDodatkowe2 = Konfiguracja.PoleDodatkowe2,
                        PoleDodatkowe3 = Konfiguracja.PoleDodatkowe3,
                        PoleDodatkowe4 = Konfiguracja.PoleDodatkowe4,
                        MarginMaxFromField = Konfiguracja.MarginMaxFromField,
                        miejsceWystawienia = Konfiguracja.miejsceWystawienia,
                        MultiWarianty = Konfiguracja.MultiWarianty,
                        poCzymSzukacProduktu = Konfiguracja.poCzymSzukacProduktu,
                        poleNazwy = Konfiguracja.poleNazwy,
                        Poziom3 = Konfiguracja.Poziom3,
                        Poziom4 = Konfiguracja.Poziom4,
                        Poziom5 = Konfiguracja.Poziom5,
                        PoziomCenowy = Konfiguracja.PoziomCenowy,
                        PoziomCenyDetal = Konfiguracja.PoziomCenyDetal,
                        PoziomCenyHurt = Konfiguracja.PoziomCenyHurt,
                        PoziomCenyPromo = Konfiguracja.PoziomCenyPromo,
                        ProductPrefix = Konfiguracja.ProductPrefix,
                        produktJakoUsluga = Konfiguracja.produktJakoUsluga,
                        ReplaceItemToSet = Konfiguracja.ReplaceItemToSet,
                        SeperatorAtrybutu = Konfiguracja.SeperatorAtrybutu,
                        Typ = GetTyp(Konfiguracja.Typ),
                        UpdateA2S = Konfiguracja.UpdateA2S,
                        wyszukajproduktEAN = Konfiguracja.wyszukajproduktEAN
                    }
                };
                // Uses the instance address and the 120 timeout. The DTO above is fully built
                // before any network call is made.
                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // The addProduct reply uses the same ResponseSetInternetDto type as setInternet.
                // Here its Result, TowarId and lAtrybuty are read.
                ResponseSetInternetDto resonse = client.DoRequest<ResponseSetInternetDto>("api/Product/addProduct", RESTHttpClient.TypeREST.POST, Dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // The server may answer 200 with Result false. That value is returned as it
                    // is, and ErrMsg is not written in that case.
                    result = resonse.Result;
                    // Stored even when Result is false, because it is copied before any check of
                    // Result.
                    TowarId = resonse.TowarId;
                    // A null or empty list leaves this.lAtrybuty as it was.
                    if (resonse.lAtrybuty != null && resonse.lAtrybuty.Count > 0)
                    {
                        // Replaces the list reference with new Nexo.AtrybutSKU items that carry
                        // only ID and SKU from the reply.
                        this.lAtrybuty = resonse.lAtrybuty.Select(a => new Nexo.AtrybutSKU()
                        {
                            ID = a.ID,
                            SKU = a.SKU
                        }).ToList();
                    }
                }
                else
                {
                    // Reached for any status other than 200. The raw reply body is kept for
                    // diagnosis.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result = false;
                }

            }
            catch (Exception ex)
            {
                // Also catches the NullReferenceExceptions raised above by missing nested product
                // data or a null Konfiguracja.
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Zwraca Cennik.
        /// </summary>
        /// <param name="Conn">Połączenie.</param>
        /// <param name="url">Adres WebAPI.</param>
        /// <returns>Zwraca tablicę z nazwami cenników.</returns>
        public static string[] GetCennik(object Conn, string url)
        {
            // A null return is the only failure signal. Being static, this method has no ErrMsg to
            // write.
            string[] table = null;

            try
            {
                // The price-list request carries nothing but the session id.
                MinimumDto dto = new MinimumDto()
                {
                    SessionId = (string)Conn,
                };

                // Static methods get their address from the url argument and use timeout 30.
                WebClient client = new WebClient(string.Empty, url, 30);

                ResponsePriceListDto resonse = client.DoRequest<ResponsePriceListDto>("api/Product/getPriceList", RESTHttpClient.TypeREST.POST, dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // Copies the server's PriceList into a new array. If PriceList is null,
                    // ToArray throws, and the catch returns null.
                    table = resonse.PriceList.ToArray();
                }
                else
                {
                    // A non-200 reply gives the same null as an exception, so the two cases cannot
                    // be told apart.
                    table = null;
                }
            }
            catch (Exception)
            {
                // Discards the exception without recording it.
                table = null;
            }

            return table;
        }

        /// <summary>
        /// Zwraca parametry sterujące działaniem programu.
        /// </summary>
        /// <param name="Conn">Połączenie.</param>
        /// <param name="produkt">Id produktu.</param>
        /// <param name="url">Adres WebAPI.</param>
        /// <returns>Zwraca listę parametrów.</returns>
        public static List<Nexo.State> GetParametry(object Conn, int produkt, string url)
        {
            // Starts as an empty list, which is what a non-200 reply returns. An exception returns
            // null instead, so callers must handle both an empty list and null.
            List<Nexo.State> result = new List<Nexo.State>();

            try
            {
                // Asks for parameters of a single product, identified by the produkt argument sent
                // as TowarId.
                ParameterDto dto = new ParameterDto()
                {
                    SessionId = (string)Conn,
                    TowarId = produkt
                };

                WebClient client = new WebClient(string.Empty, url, 30);

                ResponseParameterDto resonse = client.DoRequest<ResponseParameterDto>("api/Product/getParameters", RESTHttpClient.TypeREST.POST, dto, "application/json");

                // Only a 200 reply replaces the empty list, with one state per returned parameter
                // carrying Message and Result.
                if (client.LastStatusCode == 200)
                    result = resonse.Parameters.Select(a => new Nexo.State() { Message = a.Message, Result = a.Result }).ToList();
            }
            catch (Exception)
            {
                // An exception, including a null Parameters list on status 200, yields null rather
                // than an empty list.
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Aktualizuje cenę produktu
        /// </summary>
        /// <param name="Conn">Połączenie.</param>
        /// <param name="url">Adres WebAPI.</param>
        /// <param name="updPrice">Cena.</param>
        /// <returns>Zwraca wynik aktualizacji cen produktu.</returns>
        public static List<Nexo.State> UpdatePrice(object Conn, string url, Nexo.UpdProductPrice updPrice)
        {
            // Never returned as null. Each failure path adds exactly one entry with Result false,
            // and the server's own states are used whenever it sends them.
            List<Nexo.State> result = new List<Nexo.State>();

            try
            {
                // Copies all thirteen price fields of updPrice.Ceny, plus the price-level
                // settings, the update flags and Field. A null updPrice or a null Ceny throws
                // before the request is made, and the catch reports it.
                UpdatePriceDto dto = new UpdatePriceDto()
                {
                    SessionId = (string)Conn,
                    Ceny = new emo.SharedCode.webAPI.Product.Cena()
                    {
                        Detal = updPrice.Ceny.Detal,
                        DetalBrutto = updPrice.Ceny.DetalBrutto,
                        Hurt = updPrice.Ceny.Hurt,
                        HurtBrutto = updPrice.Ceny.HurtBrutto,
                        Poziom3 = updPrice.Ceny.Poziom3,
                        Poziom3Brutto = updPrice.Ceny.Poziom3Brutto,
                        Poziom4 = updPrice.Ceny.Poziom4,
                        Poziom4Brutto = updPrice.Ceny.Poziom4Brutto,
                        Poziom5 = updPrice.Ceny.Poziom5,
                        Poziom5Brutto = updPrice.Ceny.Poziom5Brutto,
                        Promocja = updPrice.Ceny.Promocja,
                        PromocjaBrutto = updPrice.Ceny.PromocjaBrutto,
                        Zakupu = updPrice.Ceny.Zakupu
                    },
                    ID = updPrice.ID,
                    PoziomCenyDetal = updPrice.PoziomCenyDetal,
                    PoziomCenyHurt = updPrice.PoziomCenyHurt,
                    Poziom3 = updPrice.Poziom3,
                    Poziom4 = updPrice.Poziom4,
                    Poziom5 = updPrice.Poziom5,
                    CzyAktualizowac = updPrice.CzyAktualizowac,
                    TylkoZakupuNarzut = updPrice.TylkoZakupuNarzut,
                    Field = updPrice.Field

                };

                WebClient client = new WebClient(string.Empty, url, 30);

                // The price update posts to updatePriceProduct and expects a list of per-item
                // states in PriceList.
                ResponsePriceUpdateDto resonse = client.DoRequest<ResponsePriceUpdateDto>("api/Product/updatePriceProduct", RESTHttpClient.TypeREST.POST, dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // On 200, the server's states replace the initial empty list. If PriceList is
                    // null here, Select throws and the exception entry is returned.
                    result = resonse.PriceList.Select(a => new Nexo.State() { Message = a.Message, Result = a.Result }).ToList();
                }
                else
                {
                    // A non-200 reply can still carry a body with PriceList. When it does, those
                    // states are used instead of a generic error.
                    if (resonse != null && resonse.PriceList != null)
                    {
                        result = resonse.PriceList.Select(a => new Nexo.State() { Message = a.Message, Result = a.Result }).ToList();
                    }
                    else
                    {
                        // With no usable body, the status code and raw reply text are wrapped in a
                        // single failed state.
                        result.Add(new Nexo.State()
                        {
                            Message = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody),
                            Result = false
                        });
                    }
                }

            }
            catch (Exception ex)
            {
                // The entry is appended to whatever the list already holds. Because result is
                // still the initial empty list when Select throws, the exception entry is normally
                // the only item.
                result.Add(new Nexo.State()
                {
                    Message = "Wyjątek podczas aktualizacji szybkiej ceny produktu. Opis:" + ex.Message,
                    Result = false
                });
            }

            // Returns the server's states, a single failure entry, or, if the server sent an empty
            // PriceList, an empty list.
            return result;
        }


        /// <summary>
        /// Ukrywa produkty nieaktualizowane.
        /// </summary>
        /// <param name="Conn">Połączaenie.</param>
        /// <param name="url">Adres WebAPI.</param>
        /// <returns>Zwraca wynik operacji.</returns>
        public static List<Nexo.State> UkryjNieaktualizowane(
                                object Conn, 
                                string url, 
                                bool zerujWirtualne,
                                System.Windows.Forms.ToolStripProgressBar bar,
                                System.Windows.Forms.ToolStripStatusLabel lab)
        {
            // Returns null when the job start is rejected, when polling fails or times out, and on
            // any exception. It returns a state list only when the job's result arrives with
            // status 200.
            try
            {
                // zerujWirtualne travels as ResetVirtualStock, so the same job can also reset
                // virtual stock.
                JobDto dto = new JobDto()
                {
                    SessionId = (string)Conn,
                    ResetVirtualStock = zerujWirtualne

                };

                // The same client is reused for the start request and for every poll. Its
                // LastStatusCode therefore always reflects the most recent request.
                WebClient client = new WebClient(string.Empty, url, 30);

                // Only starts the job. The work itself is collected later through the ticket
                // returned here.
                JobTicketDto ticketResp = client.DoRequest<JobTicketDto>(
                    "api/Jobs/hideNotUpdated",
                    RESTHttpClient.TypeREST.POST,
                    dto,
                    "application/json");

                // Only 202 with a non-empty ticket counts as started. A 200 reply here is treated
                // as failure and returns null.
                if (client.LastStatusCode != 202 || ticketResp == null || string.IsNullOrEmpty(ticketResp.Ticket))
                {
                    return null;
                }

                // Kept so the result path can be built for each poll.
                var ticket = ticketResp.Ticket;

                // bar must not be null: calling GetCurrentParent on null throws, and the catch
                // returns null. When bar is not hosted on a ToolStrip, the parent is null and
                // progress updates are skipped while polling continues.
                var toolStrip = bar.GetCurrentParent();

                // Runs an update against the toolstrip's UI thread. From another thread,
                // InvokeRequired is true and BeginInvoke queues the action without waiting for it;
                // on the UI thread, the action runs inline.
                void UI(Action a)
                {
                    // Skips the update once the toolstrip is gone, since calling BeginInvoke on a
                    // disposed control throws.
                    if (toolStrip == null || toolStrip.IsDisposed) return;
                    // BeginInvoke does not block, so the polling loop continues while the UI
                    // applies the update.
                    if (toolStrip.InvokeRequired) toolStrip.BeginInvoke(a);
                    else a();
                }

                {
                    // The deadline is measured in UTC, so local clock changes such as daylight
                    // saving do not shorten or extend the 300 minutes.
                    var deadline = DateTime.UtcNow.AddMinutes(300);
                    // Loops until the deadline unless a poll returns earlier with a result, a 404
                    // or an unexpected status.
                    while (DateTime.UtcNow < deadline)
                    {
                        // Waits before every poll, so the first check comes five seconds after the
                        // start. At most 300 × 60 / 5 = 3600 polls fit before the deadline, and
                        // the calling thread is blocked throughout.
                        System.Threading.Thread.Sleep(5000);

                        // Polls with GET and no body. The ticket is interpolated into the path,
                        // for example api/Jobs/abc/result.
                        var result = client.DoRequest<ResponseJobDto>(
                            $"api/Jobs/{ticket}/result",
                            RESTHttpClient.TypeREST.GET,
                            null,
                            "application/json");

                        // A 200 reply with a body means the job has finished. Null Items become an
                        // empty list, so a finished job with no items returns an empty list, not
                        // null.
                        if (client.LastStatusCode == 200 && result != null)
                        {
                            return (result.Items ?? new List<emo.SharedCode.webAPI.Product.State>()).Select(a => new Nexo.State()
                            {
                                Message = a.Message,
                                Result = a.Result
                            }).ToList();
                        }

                        // Any non-null body updates the progress, including one that came with a
                        // status that then ends the loop below.
                        if (result != null)
                        {
                            // result is declared inside the loop, so each queued lambda captures
                            // that poll's reply, not a later one.
                            UI(() =>
                            {
                                // Total is clamped to at least 1, so Maximum is never zero. For
                                // example, Total 0 and Processed 0 give Maximum 1 and Value 0.
                                var total = Math.Max(1, result.Total);
                                var done = Math.Max(0, result.Processed);
                                // Maximum is set first so that the Value assigned next is checked
                                // against the new total.
                                bar.Maximum = total;
                                // Processed is clamped to the total, because a ProgressBar Value
                                // above Maximum throws. For example, Processed 150 with Total 100
                                // shows 100 of 100 on the bar.
                                bar.Value = Math.Min(done, total);
                                // The label shows the clamped Processed value and Total. For
                                // example, "Przetworzono 40 z 100 produktów".
                                lab.Text = $"Ukrywanie nieaktualizowanych produktów. Przetworzono {done} z {total} produktów.";
                            });
                        }

                        // A 404 on the result path ends polling with null.
                        if (client.LastStatusCode == 404) return null;
                        // Only 202 keeps the loop going. Any other status ends polling with null,
                        // including a 200 whose body was null.
                        if (client.LastStatusCode != 202) return null;
                    }

                    // The 300-minute deadline passed without a final result.
                    return null;
                }


            }
            catch
            {
                // A bare catch turns every exception into null, including one thrown by the
                // initial (string)Conn cast. Nothing is recorded.
                return null;
            }

        }

        /// <summary>
        /// Follows the same start-then-poll protocol as UkryjNieaktualizowane: 202 and a ticket to
        /// start, then a GET every five seconds for up to 300 minutes. It posts only the session to
        /// api/Jobs/resetVirtualStock and returns null on any failure.
        /// </summary>
        public static List<Nexo.State> ZerujWirtualne(
                                object Conn,
                                string url,
                                System.Windows.Forms.ToolStripProgressBar bar,
                                System.Windows.Forms.ToolStripStatusLabel lab)
        {
            try
            {
                // The request carries only the session id, with no other options.
                MinimumDto dto = new MinimumDto()
                {
                    SessionId = (string)Conn,
                };

                WebClient client = new WebClient(string.Empty, url, 30);

                // Starts the job. Completion is collected later through the ticket.
                JobTicketDto ticketResp = client.DoRequest<JobTicketDto>(
                    "api/Jobs/resetVirtualStock",
                    RESTHttpClient.TypeREST.POST,
                    dto,
                    "application/json");

                // Only 202 with a non-empty ticket lets polling begin.
                if (client.LastStatusCode != 202 || ticketResp == null || string.IsNullOrEmpty(ticketResp.Ticket))
                {
                    return null;
                }

                var ticket = ticketResp.Ticket;

                // bar must be non-null. A bar not placed on a ToolStrip gives a null parent, so
                // progress updates are skipped.
                var toolStrip = bar.GetCurrentParent();

                void UI(Action a)
                {
                    if (toolStrip == null || toolStrip.IsDisposed) return;
                    if (toolStrip.InvokeRequired) toolStrip.BeginInvoke(a);
                    else a();
                }

                {
                    // Uses the same UTC deadline of 300 minutes, which allows up to 3600
                    // five-second polls.
                    var deadline = DateTime.UtcNow.AddMinutes(300);
                    while (DateTime.UtcNow < deadline)
                    {
                        // Blocks the calling thread before each poll.
                        System.Threading.Thread.Sleep(5000);

                        var result = client.DoRequest<ResponseJobDto>(
                            $"api/Jobs/{ticket}/result",
                            RESTHttpClient.TypeREST.GET,
                            null,
                            "application/json");

                        // 200 with a body ends the job. Null Items give an empty list.
                        if (client.LastStatusCode == 200 && result != null)
                        {
                            return (result.Items ?? new List<emo.SharedCode.webAPI.Product.State>()).Select(a => new Nexo.State()
                            {
                                Message = a.Message,
                                Result = a.Result
                            }).ToList();
                        }

                        if (result != null)
                        {
                            UI(() =>
                            {
                                var total = Math.Max(1, result.Total);
                                // Clamped with the same rules as above, e.g. Processed -5 shows as
                                // 0 and Total 0 becomes 1.
                                var done = Math.Max(0, result.Processed);
                                bar.Maximum = total;
                                bar.Value = Math.Min(done, total);
                                // The label text differs from the hide job's, so the user can tell
                                // which job is running.
                                lab.Text = $"Zerowanie stanów wirtualnych. Przetworzono {done} z {total} produktów.";
                            });
                        }

                        // 404 and any other status except 202 end polling with null.
                        if (client.LastStatusCode == 404) return null;
                        if (client.LastStatusCode != 202) return null;
                    }

                    return null;
                }


            }
            catch
            {
                // Any exception yields null, and nothing is recorded.
                return null;
            }

        }

        /// <param name="Conn">Połączenie.</param>
        /// <param name="urlAPI">Adres WebAPI.</param>
        /// <param name="upd">Dane pól do aktualizacji.</param>
        /// <returns>Zwraca wynik operacji.</returns>
        public static Nexo.State UpdateProduct(object Conn, string urlAPI, Nexo.UpdProduct upd, bool updateCena = true)
        {
            // Starts as a failure with an empty message. The exception path replaces the whole
            // object.
            Nexo.State result = new Nexo.State() { Message = "", Result = false };

            // Filled only on a non-200 reply.
            string message = string.Empty;

            try
            {
                // UpdateCena comes from the optional argument, which defaults to true, so callers
                // that omit it request a price update. CenaZakupu is sent either way. A null upd
                // throws here and ends in the catch.
                UpdateDto dto = new UpdateDto()
                {
                    SessionId = (string)Conn,
                    TowarId = upd.ID,
                    A2S_ID = upd.A2S_ID,
                    Dostawca = upd.Dostawca,
                    SymbolDostawcy = upd.SymbolDostawcy,
                    SymbolDostawcywERP = upd.SymbolDostawcywERP,
                    CenaZakupu = upd.CenaZakupu,
                    UpdateCena = updateCena,
                    SumaStan = upd.SumaStan,
                    Stan = upd.Stan,
                    CenaRoznica = upd.CenaRoznica,
                    Internet = upd.Internet,
                    Status = upd.Status
                };

                // A static call, so it uses the urlAPI argument and timeout 30.
                WebClient client = new WebClient(string.Empty, urlAPI, 30);

                // updateProduct expects a ResponseUpdateDto with Result and Msg.
                ResponseUpdateDto resonse = client.DoRequest<ResponseUpdateDto>("api/Product/updateProduct", RESTHttpClient.TypeREST.POST, dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // Result and Msg are copied as sent, so a 200 reply with Result false is
                    // passed through along with the server's explanation.
                    result.Result = resonse.Result;
                    result.Message = resonse.Msg;
                }
                else
                {
                    // Formats the status and body the same way the instance methods format ErrMsg.
                    message = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result.Result = false;
                    result.Message = message;
                }
            }
            catch (Exception ex)
            {
                // The "Błąd:" prefix matches the instance methods' exception text.
                result = new Nexo.State() { Message = "Błąd:" + ex.Message, Result = false };
            }

            return result;
        }

        /// <summary>
        /// Dodaje do sklepu produkty.
        /// </summary>
        /// <param name="ds">Kontener danych.</param>
        /// <param name="bw">Contener BackgroundWorker.</param>
        /// <returns>Zwraca wartość czy operacja zakończyła się powodzeniem.</returns>
        public bool DodajPW(bralaVik.web.Contener ds, System.ComponentModel.BackgroundWorker bw)
        {
            // False unless the addPW reply has status 200. On 200, the server's Result is
            // returned.
            bool result = false;

            try
            {
                // Sends the same Konfiguracja copy as Dodaj, with Typ passed through GetTyp, plus
                // a shared Contener built from ds. ds.Products supplies Products and ds.Warranty
                // supplies Variants, field by field. Both lists must be non-null, because Select
                // on null throws and the call fails through the catch. A property not listed here
                // is sent with its default value.
                DataPWDto dto = new DataPWDto()
                {
                    SessionId = (string)Conn,
                    Konfiguracja = new emo.SharedCode.webAPI.Product.Ustawienia()
                    {
                        AllowPriceIncrease = Konfiguracja.AllowPriceIncrease,
                        AtrybutWartoscSymbol = Konfiguracja.AtrybutWartoscSymbol,
                        BazaEmo = Konfiguracja.BazaEmo,
                        CompareERPMargin = Konfiguracja.CompareERPMargin,
                        CompareMarginMax = Konfiguracja.CompareMarginMax,
                        CompareMarginMin = Konfiguracja.CompareMarginMin,
                        ComparePriceMin = Konfiguracja.ComparePriceMin,
                        ConnString = Konfiguracja.ConnString,
                        IdProgramu = Konfiguracja.IdProgramu,
                        IdUstawienia = Konfiguracja.IdUstawienia,
                        CzyAktualizowacCeny = Konfiguracja.CzyAktualizowacCeny,
                        CzyAktualizowacKrotkiOpis = Konfiguracja.CzyAktualizowacKrotkiOpis,
                        CzyAktualizowacOpis = Konfiguracja.CzyAktualizowacOpis,
                        CzyAktualizowacNazwa = Konfiguracja.CzyAktualizowacNazwa,
                        CzyAktualizowacProdukty = Konfiguracja.CzyAktualizowacProdukty,
                        CzyAtrybut = Konfiguracja.CzyAtrybut,
                        CzyNowyAlgorymKategorii = Konfiguracja.CzyNowyAlgorymKategorii,
                        Lokalizacja = Konfiguracja.Lokalizacja,
                        magazynPW = Konfiguracja.magazynPW,
                        MarginFromField = Konfiguracja.MarginFromField,
                        PoleDodatkowe1 = Konfiguracja.PoleDodatkowe1,
                        PoleDodatkowe2 = Konfiguracja.PoleDodatkowe2,
                        PoleDodatkowe3 = Konfiguracja.PoleDodatkowe3,
                        PoleDodatkowe4 = Konfiguracja.PoleDodatkowe4,
                        MarginMaxFromField = Konfiguracja.MarginMaxFromField,
                        miejsceWystawienia = Konfiguracja.miejsceWystawienia,
                        MultiWarianty = Konfiguracja.MultiWarianty,
                        poCzymSzukacProduktu = Konfiguracja.poCzymSzukacProduktu,
                        poleNazwy = Konfiguracja.poleNazwy,
                        Poziom3 = Konfiguracja.Poziom3,
                        Poziom4 = Konfiguracja.Poziom4,
                        Poziom5 = Konfiguracja.Poziom5,
                        PoziomCenowy = Konfiguracja.PoziomCenowy,
                        PoziomCenyDetal = Konfiguracja.PoziomCenyDetal,
                        PoziomCenyHurt = Konfiguracja.PoziomCenyHurt,
                        PoziomCenyPromo = Konfiguracja.PoziomCenyPromo,
                        ProductPrefix = Konfiguracja.ProductPrefix,
                        produktJakoUsluga = Konfiguracja.produktJakoUsluga,
                        ReplaceItemToSet = Konfiguracja.ReplaceItemToSet,
                        SeperatorAtrybutu = Konfiguracja.SeperatorAtrybutu,
                        Typ = GetTyp(Konfiguracja.Typ),
                        UpdateA2S = Konfiguracja.UpdateA2S,
                        wyszukajproduktEAN = Konfiguracja.wyszukajproduktEAN
                    },
                    ds = new emo.SharedCode.webAPI.Product.Contener()
                    {
                        Products = ds.Products.Select(
                                    a => new bralaVik.web.ProduktyPomoc.Produkty()
                                    {
                                        Aktywny = a.Aktywny,
                                        CenaBrutto = a.CenaBrutto,
                                        CenaHurt = a.CenaHurt,
                                        CenaHurtBrutto = a.CenaHurtBrutto,
                                        CenaNetto = a.CenaNetto,
                                        CenaPromo = a.CenaPromo,
                                        CenaPromoBrutto = a.CenaPromoBrutto,
                                        CenaZakup = a.CenaZakup,
                                        DimensionUnit = a.DimensionUnit,
                                        Dlugosc = a.Dlugosc,
                                        Dostawca = a.Dostawca,
                                        EAN = a.EAN,
                                        EditDate = a.EditDate,
                                        Eksport = a.Eksport,
                                        Id = a.Id,
                                        Ilosc = a.Ilosc,
                                        IsBundle = a.IsBundle,
                                        JM = a.JM,
                                        Kategoria = a.Kategoria,
                                        KrotkiOpis = a.KrotkiOpis,
                                        Kategoria2 = a.Kategoria2,
                                        Kategoria3 = a.Kategoria3,
                                        Kategoria4 = a.Kategoria4,
                                        Kategoria5 = a.Kategoria5,
                                        Lokalizacja = a.Lokalizacja,
                                        Nazwa = a.Nazwa,
                                        Notes = a.Notes,
                                        Opis = a.Opis,
                                        PKWIU = a.PKWIU,
                                        PoleDodatkowe1 = a.PoleDodatkowe1,
                                        PoleDodatkowe2 = a.PoleDodatkowe2,
                                        PoleDodatkowe3 = a.PoleDodatkowe3,
                                        PoleDodatkowe4 = a.PoleDodatkowe4,
                                        Producent = a.Producent,
                                        ProductUrl = a.ProductUrl,
                                        Sparowany = a.Sparowany,
                                        StanDostepnosci = a.StanDostepnosci,
                                        StawkaVAT = a.StawkaVAT,
                                        Symbol = a.Symbol,
                                        Szerokosc = a.Szerokosc,
                                        Waga = a.Waga,
                                        Wysokosc = a.Wysokosc,
                                        SymbolzSubiektGT = a.SymbolzSubiektGT,
                                        Symbol_dostawca = a.Symbol_dostawca

                                    }).ToList(),
                        Variants = ds.Warranty.Select(
                                   b => new bralaVik.web.ProduktyPomoc.Wariant()
                                   {
                                       Purchase = b.Purchase,
                                       Symbol = b.Symbol,
                                       Produkt = b.Produkt,
                                       Id = b.Id,
                                       EAN = b.EAN,
                                       Ilosc = b.Ilosc,
                                       Waga = b.Waga,
                                       Dlugosc = b.Dlugosc,
                                       Szerokosc = b.Szerokosc,
                                       Wysokosc = b.Wysokosc,
                                       DimensionUnit = b.DimensionUnit,
                                       ProductUrl = b.ProductUrl,
                                       PoleDodatkowe1 = b.PoleDodatkowe1,
                                       Cena = b.Cena,
                                       SymbolzSubiektGT = b.SymbolzSubiektGT,
                                       Cecha = b.Cecha,
                                       Wartosc = b.Wartosc,
                                       Cecha2 = b.Cecha2,
                                       Wartosc2 = b.Wartosc2,
                                       Cecha3 = b.Cecha3,
                                       Wartosc3 = b.Wartosc3,
                                       Cecha4 = b.Cecha4,
                                       Wartosc4 = b.Wartosc4,
                                       Cecha5 = b.Cecha5,
                                       Wartosc5 = b.Wartosc5,
                                       Cecha6 = b.Cecha6,
                                       Wartosc6 = b.Wartosc6,
                                       Cecha7 = b.Cecha7,
                                       Wartosc7 = b.Wartosc7,
                                       Cecha8 = b.Cecha8,
                                       Wartosc8 = b.Wartosc8,
                                       Cecha9 = b.Cecha9,
                                       Wartosc9 = b.Wartosc9,
                                       Promo = b.Promo,
                                       Sparowany = b.Sparowany
                                   }).ToList()
                    }

                };


                // Instance call, so it uses UrlAPI and the 120 timeout.
                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // All products and variants go in a single request rather than one call per
                // product.
                ResponsePWDto resonse = client.DoRequest<ResponsePWDto>("api/Product/addPW", RESTHttpClient.TypeREST.POST, dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // Only the overall Result is read. No per-product outcome comes back to the
                    // caller.
                    result = resonse.Result;
                }
                else
                {
                    // Any status other than 200 keeps the status code and raw body in ErrMsg.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised while copying the configuration or ds also end here.
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Dodaje zdjęcie do produktu.
        /// </summary>
        /// <param name="TowarId">Id Towaru.</param>
        /// <param name="dane">Dane zdjęcia.</param>
        /// <returns>Zwraca wartość czy operacja zakończyła się powodzeniem.</returns>
        public bool DodajZdjecie(int TowarId, DaneZdjecia dane)
        {
            // False unless the addPhoto reply has status 200.
            bool result = false;

            try
            {

                // The TowarId parameter, not the property that Dodaj sets, selects the product.
                // The image fields, including CRC and Rozmiar, are passed on as given without any
                // check here.
                DataPhotoDto dto = new DataPhotoDto()
                {
                    SessionId = (string)Conn,
                    TowarId = TowarId,
                    dane = new emo.SharedCode.webAPI.Product.DaneZdjecia()
                    {
                        Zdjecie = dane.Zdjecie,
                        Nazwa = dane.Nazwa,
                        Typ = dane.Typ,
                        CRC = dane.CRC,
                        Domyslne = dane.Domyslne,
                        Rozmiar = dane.Rozmiar
                    }
                };
                // A new client is created for this call, using UrlAPI and the instance timeout.
                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // addPhoto replies with a ResponsePhotoDto, the same type that deletePhotos uses.
                ResponsePhotoDto resonse = client.DoRequest<ResponsePhotoDto>("api/Product/addPhoto", RESTHttpClient.TypeREST.POST, dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // The server may return 200 with Result false. In that case ErrMsg is not
                    // written.
                    result = resonse.Result;
                }
                else
                {
                    // Stores the status code and reply body for the caller.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // This also covers a null dane, which throws while the request DTO is being built.
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Pobiera Id grupy do której należą towary.
        /// </summary>
        /// <param name="skus">Lista towarów.</param>
        /// <returns>Zwraca id grupy.</returns>
        public List<int> GetGrupa(List<string> skus)
        {
            List<int> result = new List<int>();

            return result;
        }


        /// <summary>
        /// Pobiera dane stawki podatku.
        /// </summary>
        /// <param name="symbol">Symbol towaru.</param>
        /// <param name="tax">Zawka podatku.</param>
        /// <param name="kraj">Kraj dla którego stosowany jest podatek.</param>
        /// <returns>Zwraca ID elementu.</returns>
        public string GetTax(string symbol, decimal tax, string kraj)
        {
            // An empty string is returned on every failure, so callers test for emptiness rather
            // than null.
            string result = string.Empty;

            try
            {
                // Sends the rate as a decimal, together with the country and the product symbol,
                // and asks for the matching tax entry id.
                TaxDataDto dto = new TaxDataDto()
                {
                    SessionId = (string)Conn,
                    TaxRate = tax,
                    Country = kraj,
                    Symbol = symbol


                };
                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // getTax replies with a TaxResponseDto whose TaxID is a string.
                TaxResponseDto resonse = client.DoRequest<TaxResponseDto>("api/Product/getTax", RESTHttpClient.TypeREST.POST, dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // Returned exactly as the server sent it.
                    result = resonse.TaxID;
                }
                else
                {
                    // Stores the status and body, and returns an empty string.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Exception text goes to ErrMsg, and the result stays empty.
                ErrMsg = "Błąd:" + ex.Message;
                result = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Oznacza produkt jaki export.
        /// </summary>
        /// <param name="TowarId">Id towaru.</param>
        /// <param name="znacznik">Czy oznaczyć.</param>
        /// <returns>Zwraca wynik operacji.</returns>
        public bool SetSklepInternet(int TowarId, bool znacznik)
        {
            // False unless setInternet replies 200, in which case the server's Result is returned.
            bool result = false;

            try
            {

                // Id comes from the TowarId parameter. Znacznik sends true or false exactly as
                // passed.
                SetInternetDto Dto = new SetInternetDto()
                {
                    SessionId = (string)Conn,
                    Id = TowarId,
                    Znacznik = znacznik
                };

                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // The reply type is the same one addProduct uses, but only Result is read here.
                ResponseSetInternetDto resonse = client.DoRequest<ResponseSetInternetDto>("api/Product/setInternet", RESTHttpClient.TypeREST.POST, Dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // A 200 reply with Result false returns false without writing ErrMsg.
                    result = resonse.Result;
                }
                else
                {
                    // Stores the status code and body for diagnosis.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Also covers the Conn/UrlAPI casts failing.
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Szuka produktu.
        /// </summary>
        /// <param name="symbol">Symbol produktu.</param>
        /// <param name="poCzymSzkac">Po czym szukać.</param>
        /// <returns>Zwraca wynik operacji.</returns>
        public int Szukaj(string symbol, string EAN, string poCzymSzkac, bool wyszukajproduktEAN)
        {
            // 0 is returned both when the server answers with id 0 and on any failure. Only the
            // failure paths write ErrMsg.
            int result = 0;

            try
            {
                // Dostawca is always sent empty, and SearchEAN comes from wyszukajproduktEAN.
                // Magazyn is not set, so it keeps whatever SearchDto initializes it to.
                SearchDto Dto = new SearchDto()
                {
                    SessionId = (string)Conn,
                    EAN = EAN,
                    Dostawca = string.Empty,
                    SearchEAN = wyszukajproduktEAN,
                    PoCzymSzukac = poCzymSzkac,
                    Symbol = symbol
                };

                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // The general search endpoint. SzukajEAN uses api/Product/searchEAN instead.
                ResponseDto resonse = client.DoRequest<ResponseDto>("api/Product/search", RESTHttpClient.TypeREST.POST, Dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // On 200 the server's Id is returned as is, whether or not a product was
                    // found.
                    result = resonse.Id;
                }
                else
                {
                    // result is not reassigned on this path, so the method returns 0.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }
            catch (Exception ex)
            {
                // An exception also leaves result at 0.
                ErrMsg = "Błąd:" + ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Szuka produktu po EAN.
        /// </summary>
        /// <param name="EAN">Kod EAN.</param>
        /// <param name="magazyn">Magazyn w kontekście którego sprawdzany jest produkt</param>
        /// <returns>Zwraca id towaru.</returns>
        public SearchSKU SzukajEAN(string EAN, int magazyn)
        {
            // Starts as Id 0 with an empty Symbol. This same object is returned on failure, so the
            // method never returns null.
            SearchSKU result = new SearchSKU()
            {
                Id = 0,
                Symbol = string.Empty
            };

            try
            {
                // SearchEAN is forced to true and Symbol is sent empty, so only the EAN code and
                // the magazyn number drive the lookup. PoCzymSzukac is left unset.
                SearchDto Dto = new SearchDto()
                {
                    SessionId = (string)Conn,
                    EAN = EAN,
                    Magazyn = magazyn,
                    Dostawca = string.Empty,
                    SearchEAN = true,
                    Symbol = string.Empty
                };

                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // Posts to searchEAN rather than to the general search endpoint.
                ResponseDto resonse = client.DoRequest<ResponseDto>("api/Product/searchEAN", RESTHttpClient.TypeREST.POST, Dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // Both Id and Symbol come from the reply, so the caller learns the symbol of
                    // the product that matched.
                    result.Id = resonse.Id;
                    result.Symbol = resonse.Symbol;
                }
                else
                {
                    // On a non-200 reply the default Id 0 and empty Symbol are returned.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                }
            }
            catch (Exception ex)
            {
                // An exception also returns the default Id 0 and empty Symbol.
                ErrMsg = "Błąd:" + ex.Message;
            }

            return result;
        }

        public bool ZmienPoleDodatkowe(string pole, string wartosc, int produkt)
        {
            ErrMsg = "Metoda nie jest zaimplementowana";

            bool result = false;

            return result;

        }

        public bool ChangePrice(List<BulkProdukt> products)
        {
            ErrMsg = "Metoda nie jest zaimplementowana";

            bool result = false;
            return result;
        }
        public bool ChangeCustomFields(List<BulkProdukt> products)
        {
            ErrMsg = "Metoda nie jest zaimplementowana";

            bool result = false;
            return result;
        }

        public List<BulkProdukt> GetPurchisePrice(List<BulkProdukt> products, int magazyn)
        {
            ErrMsg = "Metoda nie jest zaimplementowana";

            return products;
        }

        /// <summary>
        /// Usuwa zdjęcia produktu.
        /// </summary>
        /// <param name="TowarId">Id Towaru.</param>
        /// <returns>Zwraca wynik operacji.</returns>
        public bool UsunZdjecia(int TowarId)
        {
            // False unless deletePhotos replies 200, in which case the server's Result is
            // returned.
            bool result = false;

            try
            {
                // Only the product id and the session are sent, so the request covers the
                // product's photos as a whole.
                DeletePhotoDto Dto = new DeletePhotoDto()
                {
                    SessionId = (string)Conn,
                    TowarId = TowarId
                };

                WebClient client = new WebClient(string.Empty, (string)UrlAPI, timeout);

                // The reply type is the same one addPhoto uses.
                ResponsePhotoDto resonse = client.DoRequest<ResponsePhotoDto>("api/Product/deletePhotos", RESTHttpClient.TypeREST.POST, Dto, "application/json");

                if (client.LastStatusCode == 200)
                {
                    // A 200 reply with Result false is returned without writing ErrMsg.
                    result = resonse.Result;
                }
                else
                {
                    // Stores the status code and body in ErrMsg.
                    ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // The exception message goes to ErrMsg, and false is returned.
                ErrMsg = "Błąd:" + ex.Message;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Zwraca informacje o poprawności konfiguracji NEXO.
        /// Sprawdza czy występują wymagane pola: emo_Stan, A2S_ID.
        /// </summary>
        /// <param name="Conn">Połączenie.</param>
        /// <param name="UrlAPI">Adres URL.</param>
        /// <returns>Zwraca informację o poprawności konfiguracji NEXO.</returns>
        public static Nexo.State SprawdzMagazyn(object Conn, string UrlAPI)
        {
            // Starts as a failure with an empty message. An exception anywhere below leaves it
            // this way.
            Nexo.State result = new Nexo.State()
            { Message = "", Result = false };

            try
            {
                /// Sprawdza czy w bazie NEXO są dodane wymagane pola dodatkowe.
                List<string> l = new List<string> { "emo_Stan", "A2S_ID" };

                // One client is shared by both field checks.
                WebClient client = new WebClient(string.Empty, UrlAPI, 30);

                bool err = false;
                string msg = string.Empty;
                // Collects the names of fields whose check failed, each followed by ", ".
                string wiadomosc = string.Empty;

                // Every field is checked even after one fails, so the final message names all
                // failing fields.
                foreach (var field in l)
                {
                    CheckFieldDto dto = new CheckFieldDto()
                    {
                        SessionId = (string)Conn,
                        FieldName = field
                    };

                    // Only the status code is examined afterwards; the reply body is not read. Any
                    // 200 reply counts as the field being present.
                    ResponseCheckFieldDto resonse = client.DoRequest<ResponseCheckFieldDto>("api/Product/checkField", RESTHttpClient.TypeREST.POST, dto, "application/json");
                    
                    if (client.LastStatusCode != 200)
                    {
                        msg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", client.LastStatusCode, client.LastResponseBody);
                        // For example, if both checks fail this becomes "emo_Stan, A2S_ID, ".
                        wiadomosc += field + ", ";
                        err = true;
                    }

                }

                // A single failed field check is enough to make the whole result a failure.
                if (err)
                {
                    result.Result = false;
                    // TrimEnd removes the trailing comma and space, so "emo_Stan, A2S_ID, "
                    // becomes "emo_Stan, A2S_ID" before the final period.
                    result.Message = "Brak wymaganych pól w bazie Subiekt NEXO. " +
                                     "Sprawdź czy posiadasz najnowszą wersję programu " +
                                     "oraz czy zostały dodane wymagane pola dodatkowe: " + wiadomosc.TrimEnd(new Char[] { ',', ' ' }) + ".";

                }
                else
                {
                    // On success Message stays empty; only Result changes.
                    result.Result = true;
                }
            }
            catch (Exception ex)
            {
                // The exception text stays in a local variable. The returned state is the initial
                // one, with Result false and an empty Message.
                string wiad = "Błąd:" + ex.Message;
            }

            // Returns true only when both field checks got status 200.
            return result;
        }
    }
}
