/*
 * Implements iKontrahent by turning customer, address, contact-person and phone operations into
 * JSON POST requests to routes under api/Customer on a remote service. Each call copies the local
 * Dane, Adres, Pracownik or Telefon values into the matching shared DTO and stamps it with the
 * session id from Conn. It then sends the DTO through a new WebClient aimed at UrlAPI, and only
 * status 200 counts as success. Results come back in two ways: new ids are written into the
 * objects passed in, or small result types defined below are returned. ErrMsg, EventID and the
 * address flags hold the outcome of the most recent call on the instance. MailHelper and the plain
 * classes that follow are data holders and a mail filter.
 */
using emo.SharedCode.webAPI;
using emo.SharedCode.webAPI.Customer;

using InsERT;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lormeVan.Set.Kontrahent
{
    /// <summary>
    /// Stateful client: one instance holds the connection settings and the last call's outcome, so
    /// two calls running at once on the same instance would overwrite each other's ErrMsg and
    /// EventID.
    /// </summary>
    internal class WebAPI : iKontrahent
    {
        /// <summary>
        /// Base address of the service, cast to string on every call; a non-string value throws,
        /// and each method catches that and reports failure.
        /// </summary>
        public object UrlAPI { get; set; }
        public bool IsAdded { get; set; }
        /// <summary>
        /// Set from the response by ZmienKontrahenta on success, together with IsMainAddress; no
        /// other method here writes either flag.
        /// </summary>
        public bool IsDeliveryAddress { get; set; }
        public bool IsMainAddress
        {
            get; set;
        }
        public bool ErrorLogCmd { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog
        {
            get; set;
        }
        /// <summary>
        /// Copied into ZmienKontrahenta and ZmienTelefon requests only; Dodaj does not send it.
        /// </summary>
        public bool AktualizujTelefonZawszeJakoPodstawowy
        {
            get; set;
        }
        public bool ReplaceCompanyName { get; set; }
        /// <summary>
        /// Sent with DodajAdres and ZmienAdres requests; the other operations do not pass it on.
        /// </summary>
        public bool AlwaysAddNewDeliveryAddress { get; set; }
        public bool WysylajPowiadomieniaKSEFEmail { get; set; }
        public bool IsCompany { get; set; }
        public int CountryId { get; set; }
        /// <summary>
        /// Written from the response by DodajAdres and ZmienAdres, even on a failed status when a
        /// body was parsed; otherwise it keeps the previous call's value.
        /// </summary>
        public int EventID { get; set; }
        /// <summary>
        /// Text outcome of the last operation. Success does not always leave it empty: Dodaj and
        /// DodajPracownika clear it, while most others store the service message or the status
        /// text.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Session id sent as SessionId in every request this class makes; it is cast to string, so
        /// it must hold a string or null.
        /// </summary>
        public object Conn { get; set; }
        public object Trans { get; set; }
        /// <summary>
        /// Passed unchanged to every WebClient this class creates; no method overrides it per call.
        /// </summary>
        int timeout = 60;

        public WebAPI()
        {
        }
        /// <summary>
        /// Adds a new customer with billing address adr and delivery address dostawa in one
        /// request. On status 200 the returned ids go back into the arguments: d.Id and d.FirmaId
        /// both get response.Id, adr.Id gets AddressId, dostawa.Id gets DeliveryAddressId, and
        /// ErrMsg is cleared. Any other status, or an exception such as a null d.Ustawienia, adr or
        /// dostawa, returns false with the reason in ErrMsg.
        /// </summary>
        public bool Dodaj(Dane d, Adres adr, Adres dostawa)
        {
            bool ret = false;
            try
            {
                // Id is fixed at 0 for the new record. This payload carries AlwaysAddPerson from d
                // but not the instance flag AktualizujTelefonZawszeJakoPodstawowy, which is the
                // reverse of what ZmienKontrahenta sends.
                DataDto dane = new DataDto
                {
                    Billing = new emo.SharedCode.webAPI.Customer.Adres
                    {
                        Adres2NoChangeAddNewDelivery = adr.Adres2NoChangeAddNewDelivery,
                        dbWersja = adr.dbWersja,
                        DeliveryPoint = adr.DeliveryPoint,
                        Id = adr.Id,
                        KodPocztowy = adr.KodPocztowy,
                        Kraj = adr.Kraj,
                        Miasto = adr.Miasto,
                        MiejsceDostawyId = adr.MiejsceDostawyId,
                        Nazwa = adr.Nazwa,
                        NIP = adr.NIP,
                        NrDomu = adr.NrDomu,
                        NrLokalu = adr.NrLokalu,
                        Osoba = adr.Osoba,
                        PelnaNazwa = adr.PelnaNazwa,
                        Symbol = adr.Symbol,
                        Telefon = adr.Telefon,
                        Ulica = adr.Ulica,
                        Wojewodztwo = adr.Wojewodztwo
                    },
                    Telefon = d.Telefon,
                    NIP = d.NIP,
                    Symbol = d.Symbol,
                    AddressWithOutAPI = d.AddressWithOutAPI,
                    CennikKontrahenta = d.CennikKontrahenta,
                    ChangeEmail = d.ChangeEmail,
                    ChangeEmailAsDefualtToContact = d.ChangeEmailAsDefualtToContact,
                    ConnStr = d.ConnStr,
                    CzyAdresDostawy = d.CzyAdresDostawy,
                    CzyFirma = d.CzyFirma,
                    Delivery = new emo.SharedCode.webAPI.Customer.Adres
                    {
                        Adres2NoChangeAddNewDelivery = dostawa.Adres2NoChangeAddNewDelivery,
                        dbWersja = dostawa.dbWersja,
                        DeliveryPoint = dostawa.DeliveryPoint,
                        Id = dostawa.Id,
                        KodPocztowy = dostawa.KodPocztowy,
                        Kraj = dostawa.Kraj,
                        Miasto = dostawa.Miasto,
                        MiejsceDostawyId = dostawa.MiejsceDostawyId,
                        Nazwa = dostawa.Nazwa,
                        NIP = dostawa.NIP,
                        NrDomu = dostawa.NrDomu,
                        NrLokalu = dostawa.NrLokalu,
                        Osoba = dostawa.Osoba,
                        PelnaNazwa = dostawa.PelnaNazwa,
                        Symbol = dostawa.Symbol,
                        Telefon = dostawa.Telefon,
                        Ulica = dostawa.Ulica,
                        Wojewodztwo = dostawa.Wojewodztwo
                    },
                    DostawcaOdbiorca = d.DostawcaOdbiorca,
                    Firma = d.Firma,
                    FirmaId = d.FirmaId,
                    Id = 0,
                    Imie = d.Imie,
                    ISOVIES = d.ISOVIES,
                    Kraj = d.Kraj,
                    LoginAllegro = d.LoginAllegro,
                    Mail = d.Mail,
                    Nazwisko = d.Nazwisko,
                    NIPVIES = d.NIPVIES,
                    PESEL = d.PESEL,
                    REGON = d.REGON,
                    SearchAll = d.SearchAll,
                    SessionId = (string)Conn,
                    SymbolAutoSubiekt = d.SymbolAutoSubiekt,
                    TelefonDostawa = !string.IsNullOrEmpty(d.TelefonDostawa) ? d.TelefonDostawa : string.Empty,
                    Ustawienia = new emo.SharedCode.webAPI.Customer.Opcja
                    {
                        CustomerField = d.Ustawienia.CustomerField,
                        czyNIPEU = d.Ustawienia.czyNIPEU,
                        dbWersja = d.Ustawienia.dbWersja,
                        DefaultCurency = d.Ustawienia.DefaultCurency,
                        DefaultReport = d.Ustawienia.DefaultReport,
                        FirstName = d.Ustawienia.FirstName,
                        FormaPlatnosci = d.Ustawienia.FormaPlatnosci,
                        GiftCard = d.Ustawienia.GiftCard,
                        Grupa = d.Ustawienia.Grupa,
                        NieZaznaczajJakoDetalJesliNIPPusty = d.Ustawienia.NieZaznaczajJakoDetalJesliNIPPusty,
                        nowyDetal = d.Ustawienia.nowyDetal,
                        OnlyCompany = d.Ustawienia.OnlyCompany,
                        PoziomCeny = d.Ustawienia.PoziomCeny,
                        Pracownik = d.Ustawienia.Pracownik,
                        PracownikName = d.Ustawienia.PracownikName,
                        pustyNipDetal = d.Ustawienia.pustyNipDetal
                    },
                    UzyjMiejsceUzyciaKontaktu = d.UzyjMiejsceUzyciaKontaktu,
                    VeriefiedVIES = d.VeriefiedVIES,
                    Waluta = d.Waluta,
                    WyszukajPoSymbolu = d.WyszukajPoSymbolu,
                    AlwaysAddPerson = d.AlwaysAddPerson,
                    AddCustomerKSEF = d.AddCustomerKSEF,
                    UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = d.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow
                };
                // A fresh client per call, built with an empty first argument, the base URL from
                // UrlAPI and the shared timeout; no client state carries over between calls.
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<ResponseDto>("api/Customer/add", RESTHttpClient.TypeREST.POST, dane, "application/json");
                // Only exactly 200 counts as success, so any other 2xx code goes to the failure
                // branch. A 200 with no parsed body throws on response.Id and ends in the catch as
                // false.
                if (webClient.LastStatusCode == 200)
                {
                    ret = true;
                    d.Id = response.Id;
                    d.FirmaId = response.Id;
                    adr.Id = response.AddressId;
                    dostawa.Id = response.DeliveryAddressId;

                    ErrMsg = string.Empty;
                }
                else
                {
                    // The service's own message wins. With no body or an empty Msg, the status
                    // code and raw response body are formatted instead; for example, a 500 whose
                    // body is "x" yields text containing 500 and x.
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                    ret = false;
                }



            }
            catch (Exception ex)
            {
                // Exceptions from building the payload, from casting Conn or UrlAPI, or from the
                // request itself end here with a fixed prefix; none propagate to the caller.
                ErrMsg = "Błąd:" + ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Adds one address of kind typ to the existing customer kontrahent. On 200 the new id is
        /// written into adr.Id and EventID is taken from the response. Unlike Dodaj, ErrMsg stays
        /// non-empty on success: it holds the service message or, when that is empty, the status
        /// text.
        /// </summary>
        public bool DodajAdres(int kontrahent, Adres adr, TypAdresu typ)
        {

            bool ret = false;


            try
            {
                emo.SharedCode.webAPI.Customer.TypAdresu iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;

                // Only korepondencyjny, jednorazowy and dostawy pass through unchanged. Every
                // other value, glowny included, falls to the default and is sent as
                // korepondencyjny, whereas ZmienAdres maps glowny directly.
                switch (typ)
                {
                    case TypAdresu.korepondencyjny:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;
                        break;
                    case TypAdresu.jednorazowy:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.jednorazowy;
                        break;
                    default:
                        if (typ == TypAdresu.dostawy)
                        {
                            iType = emo.SharedCode.webAPI.Customer.TypAdresu.dostawy;
                        }
                        else
                        {
                            iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;
                        }
                        break;
                }



                // AddressWithOutAPI is fixed to false, and AlwaysAddNewDeliveryAddress comes from
                // this instance rather than from adr.
                AddressDataDto dane = new AddressDataDto
                {
                    AddressWithOutAPI = false,
                    AlwaysAddNewDeliveryAddress = AlwaysAddNewDeliveryAddress,
                    SessionId = (string)Conn,
                    Kontrahent = kontrahent,
                    Typ = iType,
                    Address = new emo.SharedCode.webAPI.Customer.Adres
                    {

                        Adres2NoChangeAddNewDelivery = adr.Adres2NoChangeAddNewDelivery,
                        dbWersja = adr.dbWersja,
                        DeliveryPoint = adr.DeliveryPoint,
                        Id = adr.Id,
                        KodPocztowy = adr.KodPocztowy,
                        Kraj = adr.Kraj,
                        Miasto = adr.Miasto,
                        MiejsceDostawyId = adr.MiejsceDostawyId,
                        Nazwa = adr.Nazwa,
                        NIP = adr.NIP,
                        NrDomu = adr.NrDomu,
                        NrLokalu = adr.NrLokalu,
                        Osoba = adr.Osoba,
                        PelnaNazwa = adr.PelnaNazwa,
                        Symbol = adr.Symbol,
                        Telefon = adr.Telefon,
                        Ulica = adr.Ulica,
                        Wojewodztwo = adr.Wojewodztwo

                    }

                };
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<AddressResponseDto>("api/Customer/addAddress", RESTHttpClient.TypeREST.POST, dane, "application/json");
                if (webClient.LastStatusCode == 200)
                {
                    EventID = response.EventID;
                    adr.Id = response.Id;
                    ret = true;
                    ErrMsg = !string.IsNullOrEmpty(response.Msg) ? response.Msg : string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                }
                else
                {
                    // A failure body also refreshes EventID. When no body was parsed, EventID
                    // keeps the value from the previous call.
                    if (response != null)
                    {
                        EventID = response.EventID;
                    }

                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                    ret = false;
                }




            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Adds a contact person by copying p's names, phones, mail, FirmaId and Kontrahent into
        /// EmployerDataDto. Nothing from the response is written back into p, so the caller gets no
        /// id for the new person; success only clears ErrMsg.
        /// </summary>
        public bool DodajPracownika(Pracownik p)
        {
            bool ret = false;

            try
            {


                EmployerDataDto dane = new EmployerDataDto
                {
                    SessionId = (string)Conn,
                    Imie = p.Imie,
                    Nazwisko = p.Nazwisko,
                    Telefon = p.Telefon,
                    FirmaId = p.FirmaId,
                    Kontrahent = p.Kontrahent,
                    Mail = p.Mail,
                    TelefonKomorkowy = p.TelefonKomorkowy,

                };
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<EmployerResponseDto>("api/Customer/addEmployer", RESTHttpClient.TypeREST.POST, dane, "application/json");
                if (webClient.LastStatusCode == 200)
                {
                    ret = true;
                    ErrMsg = string.Empty;
                }
                else
                {
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                    ret = false;
                }


            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Reports success without sending any request, and leaves both ErrMsg and f untouched.
        /// </summary>
        public bool DodajTelefon(Telefon f)
        {
            return true;
        }

        /// <summary>
        /// Asks the service for one address of kind typ that belongs to kontrahent, optionally
        /// narrowed by postcode and street through opcja. An Id of 0 in the result means no usable
        /// answer: Id is set to 0 before the request, reset on a non-200 status, and kept when an
        /// exception occurs. ErrMsg is written on every path, success included.
        /// </summary>
        public Adresy GetAdres(int kontrahent, TypAdresu typ, OpcjaSzukaj opcja = null)
        {

            Adresy LastFound = new Adresy();
            LastFound.Id = 0;
            LastFound.MiejsceDostawyId = 0;
            try
            {
                emo.SharedCode.webAPI.Customer.TypAdresu iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;

                // Same mapping as in DodajAdres: glowny and any unlisted value are sent as
                // korepondencyjny.
                switch (typ)
                {
                    case TypAdresu.korepondencyjny:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;
                        break;
                    case TypAdresu.jednorazowy:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.jednorazowy;
                        break;
                    default:
                        if (typ == TypAdresu.dostawy)
                        {
                            iType = emo.SharedCode.webAPI.Customer.TypAdresu.dostawy;
                        }
                        else
                        {
                            iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;
                        }
                        break;
                }

                // opcja may be null. The null-conditional reads then give null, which
                // IsNullOrEmpty turns into empty strings, so the service always receives a filter
                // with two non-null strings.
                var searchAddressDataDto = new SearchAddressDataDto
                {
                    Kontrahent = kontrahent,
                    Typ = iType,
                    Opcja = new emo.SharedCode.webAPI.Customer.OpcjaSzukaj 
                    { 
                        KodPocztowy = string.IsNullOrEmpty(opcja?.KodPocztowy) ? string.Empty : opcja?.KodPocztowy,
                        UlicaLokal = string.IsNullOrEmpty(opcja?.UlicaLokal) ? string.Empty : opcja?.UlicaLokal
                    },
                    SessionId = (string)Conn
                };

                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<FoundAddressResponseDto>("api/Customer/findAddress", RESTHttpClient.TypeREST.POST, searchAddressDataDto, "application/json");
                if (webClient.LastStatusCode == 200)
                {
                    // response.Address is read on every line. A 200 without an Address throws on
                    // this first copy, before Id changes, so the caller still sees Id 0.
                    LastFound.Id = response.Address.Id;
                    LastFound.MiejsceDostawyId = response.Address.MiejsceDostawyId;
                    LastFound.Linia1 = response.Address.Linia1;
                    LastFound.KodPocztowy = response.Address.KodPocztowy;
                    LastFound.Kraj = response.Address.Kraj;
                    LastFound.KrajISO = response.Address.KrajISO;
                    LastFound.Nazwa = response.Address.Nazwa;
                    LastFound.NazwaPelna = response.Address.NazwaPelna;
                    LastFound.Telefon = response.Address.Telefon;
                    LastFound.Ulica = response.Address.Ulica;
                    LastFound.NrDomu = response.Address.NrDomu;
                    LastFound.NrLokalu = response.Address.NrLokalu;
                    LastFound.Miejscowosc = response.Address.Miejscowosc;
                    LastFound.IsEmpty = response.Address.IsEmpty;
                    LastFound.NIP = response.Address.NIP;
                    ErrMsg = !string.IsNullOrEmpty(response.Msg) ? response.Msg : string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                }
                else
                {
                    LastFound.Id = 0;
                    LastFound.MiejsceDostawyId = 0;
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                }


            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;

            }
            return LastFound;
        }

        /// <summary>
        /// Looks up a customer by the fields of input and returns its id, symbol and NIP. When
        /// nothing usable comes back, the result is Id 0 with empty strings, whether the cause is a
        /// failed status, an exception or a null input.
        /// </summary>
        public KontrahentSKU GetKontrahent(CustomerInput input)
        {
            KontrahentSKU ret = new KontrahentSKU { Id = 0, Symbol = string.Empty, NIP = string.Empty };
            try
            {
                emo.SharedCode.webAPI.Customer.SearchType iType = emo.SharedCode.webAPI.Customer.SearchType.Brak;
                // czyTelefon, czyNIPEmail and czyNIPName are passed through as the matching search
                // strategy; any other value, including an unset one that differs from these three,
                // is sent as Brak.
                switch (input.Szukaj)
                {
                    case Set.Kontrahent.SearchType.czyTelefon:
                        iType = emo.SharedCode.webAPI.Customer.SearchType.czyTelefon;
                        break;
                    case Set.Kontrahent.SearchType.czyNIPEmail:
                        iType = emo.SharedCode.webAPI.Customer.SearchType.czyNIPEmail;
                        break;
                    case Set.Kontrahent.SearchType.czyNIPName:
                        iType = emo.SharedCode.webAPI.Customer.SearchType.czyNIPName;
                        break;
                    default:
                        iType = emo.SharedCode.webAPI.Customer.SearchType.Brak;
                        break;
                }


                var searchDto = new SearchDto
                {

                    Symbol = input.Symbol,
                    FirmaId = input.FirmaId,
                    Mail = input.Mail,
                    Nazwa = input.Nazwa,
                    Nip = input.Nip,
                    SearchAll = input.SearchAll,
                    SessionId = (string)Conn,
                    Szukaj = iType,
                    Telefon = input.Telefon,
                    WithOutPhone = input.WithOutPhone,
                    AlwaysAddPerson = input.AlwaysAddPerson,
                    PersonSymbol = input.PersonSymbol
                };
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<FoundDto>("api/Customer/find", RESTHttpClient.TypeREST.POST, searchDto, "application/json");
                if (webClient.LastStatusCode == 200)
                {
                    ret.Id = response.Id;
                    ret.Symbol = response.Symbol;
                    ret.NIP = response.NIP;
                    // On success ErrMsg carries the service message or the status text, so a
                    // non-empty ErrMsg alone does not mean the lookup failed; Id is the value to
                    // check.
                    ErrMsg = !string.IsNullOrEmpty(response.Msg) ? response.Msg : string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                }
                else
                {
                    ret.Id = 0;
                    ret.NIP = string.Empty;
                    ret.Symbol = string.Empty;
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                }

            }
            catch (Exception ex)
            {
                ret.Id = 0;
                ret.NIP = string.Empty;
                ret.Symbol = string.Empty;
                // An exception is reported in the same format as an HTTP failure, with -1 in the
                // status position and the exception message as the body; the other methods here
                // use a plain prefix instead.
                ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", -1, ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Updates an existing address of kontrahent. Compared with DodajAdres, the payload also
        /// carries adr.OrderID and adr.FieldDeliveryPoint, and all four address kinds map one to
        /// one. On 200, adr.Id is overwritten with the id the service returns, and EventID is
        /// updated as in DodajAdres.
        /// </summary>
        public bool ZmienAdres(int kontrahent, Adres adr, TypAdresu typ)
        {
            bool ret = false;


            try
            {
                emo.SharedCode.webAPI.Customer.TypAdresu iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;

                switch (typ)
                {
                    case TypAdresu.glowny:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.glowny;
                        break;

                    case TypAdresu.dostawy:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.dostawy;
                        break;

                    case TypAdresu.korepondencyjny:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;
                        break;

                    case TypAdresu.jednorazowy:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.jednorazowy;
                        break;

                    default:
                        iType = emo.SharedCode.webAPI.Customer.TypAdresu.korepondencyjny;
                        break;
                }

                // AddressWithOutAPI is fixed to false here as well, and
                // AlwaysAddNewDeliveryAddress is taken from the instance.
                AddressDataDto dane = new AddressDataDto
                {
                    AddressWithOutAPI = false,
                    AlwaysAddNewDeliveryAddress = AlwaysAddNewDeliveryAddress,
                    SessionId = (string)Conn,
                    Kontrahent = kontrahent,
                    Typ = iType,
                    Address = new emo.SharedCode.webAPI.Customer.Adres
                    {
                        OrderID = adr.OrderID,
                        FieldDeliveryPoint = adr.FieldDeliveryPoint,
                        Adres2NoChangeAddNewDelivery = adr.Adres2NoChangeAddNewDelivery,
                        dbWersja = adr.dbWersja,
                        DeliveryPoint = adr.DeliveryPoint,
                        Id = adr.Id,
                        KodPocztowy = adr.KodPocztowy,
                        Kraj = adr.Kraj,
                        Miasto = adr.Miasto,
                        MiejsceDostawyId = adr.MiejsceDostawyId,
                        Nazwa = adr.Nazwa,
                        NIP = adr.NIP,
                        NrDomu = adr.NrDomu,
                        NrLokalu = adr.NrLokalu,
                        Osoba = adr.Osoba,
                        PelnaNazwa = adr.PelnaNazwa,
                        Symbol = adr.Symbol,
                        Telefon = adr.Telefon,
                        Ulica = adr.Ulica,
                        Wojewodztwo = adr.Wojewodztwo
                    }



                };
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<AddressResponseDto>("api/Customer/changeAddress", RESTHttpClient.TypeREST.POST, dane, "application/json");
                if (webClient.LastStatusCode == 200)
                {
                    EventID = response.EventID;
                    adr.Id = response.Id;
                    ret = true;
                    ErrMsg = !string.IsNullOrEmpty(response.Msg) ? response.Msg : string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                }
                else
                {
                    if (response != null)
                    {
                        EventID = response.EventID;
                    }
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                    ret = false;
                }


            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Updates customer kontrahent with the data in d; the Id sent is the kontrahent argument,
        /// not d.Id. ErrMsg is cleared first, though every path below sets it again. On 200 the
        /// response's IsDeliveryAddress and IsMainAddress are copied to this instance, and no ids
        /// are written back into d.
        /// </summary>
        public bool ZmienKontrahenta(int kontrahent, Dane d)
        {
            bool ret = false;

            ErrMsg = string.Empty;
            try
            {
                // This payload includes the instance flag AktualizujTelefonZawszeJakoPodstawowy
                // and omits AlwaysAddPerson, the reverse of Dodaj. A null d.Ustawienia throws
                // during construction and is reported through the catch.
                DataDto dane = new DataDto
                {
                    Telefon = d.Telefon,
                    NIP = d.NIP,
                    AktualizujTelefonZawszeJakoPodstawowy = this.AktualizujTelefonZawszeJakoPodstawowy,
                    Symbol = d.Symbol,
                    AddressWithOutAPI = d.AddressWithOutAPI,
                    CennikKontrahenta = d.CennikKontrahenta,
                    ChangeEmail = d.ChangeEmail,
                    ChangeEmailAsDefualtToContact = d.ChangeEmailAsDefualtToContact,
                    ConnStr = d.ConnStr,
                    CzyAdresDostawy = d.CzyAdresDostawy,
                    CzyFirma = d.CzyFirma,
                    DostawcaOdbiorca = d.DostawcaOdbiorca,
                    Firma = d.Firma,
                    FirmaId = d.FirmaId,
                    Id = kontrahent,
                    Imie = d.Imie,
                    ISOVIES = d.ISOVIES,
                    Kraj = d.Kraj,
                    LoginAllegro = d.LoginAllegro,
                    Mail = d.Mail,
                    Nazwisko = d.Nazwisko,
                    NIPVIES = d.NIPVIES,
                    PESEL = d.PESEL,
                    REGON = d.REGON,
                    SearchAll = d.SearchAll,
                    SessionId = (string)Conn,
                    SymbolAutoSubiekt = d.SymbolAutoSubiekt,
                    TelefonDostawa = !string.IsNullOrEmpty(d.TelefonDostawa) ? d.TelefonDostawa : string.Empty,
                    Ustawienia = new emo.SharedCode.webAPI.Customer.Opcja
                    {
                        CustomerField = d.Ustawienia.CustomerField,
                        czyNIPEU = d.Ustawienia.czyNIPEU,
                        dbWersja = d.Ustawienia.dbWersja,
                        DefaultCurency = d.Ustawienia.DefaultCurency,
                        DefaultReport = d.Ustawienia.DefaultReport,
                        FirstName = d.Ustawienia.FirstName,
                        FormaPlatnosci = d.Ustawienia.FormaPlatnosci,
                        GiftCard = d.Ustawienia.GiftCard,
                        Grupa = d.Ustawienia.Grupa,
                        NieZaznaczajJakoDetalJesliNIPPusty = d.Ustawienia.NieZaznaczajJakoDetalJesliNIPPusty,
                        nowyDetal = d.Ustawienia.nowyDetal,
                        OnlyCompany = d.Ustawienia.OnlyCompany,
                        PoziomCeny = d.Ustawienia.PoziomCeny,
                        Pracownik = d.Ustawienia.Pracownik,
                        PracownikName = d.Ustawienia.PracownikName,
                        pustyNipDetal = d.Ustawienia.pustyNipDetal
                    },
                    UzyjMiejsceUzyciaKontaktu = d.UzyjMiejsceUzyciaKontaktu,
                    VeriefiedVIES = d.VeriefiedVIES,
                    Waluta = d.Waluta,
                    WyszukajPoSymbolu = d.WyszukajPoSymbolu,
                    AddCustomerKSEF = d.AddCustomerKSEF,
                    UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = d.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow
                };
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<ResponseDto>("api/Customer/change", RESTHttpClient.TypeREST.POST, dane, "application/json");
                if (webClient.LastStatusCode == 200)
                {
                    ret = true;
                    IsDeliveryAddress = response.IsDeliveryAddress;
                    IsMainAddress = response.IsMainAddress;
                    ErrMsg = !string.IsNullOrEmpty(response.Msg) ? response.Msg : string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                }
                else
                {
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Accepts any field name, value and customer without sending a request; it only clears
        /// ErrMsg and reports success.
        /// </summary>
        public bool ZmienPoleDodatkowe(string pole, string wartosc, int kontrahent)
        {
            ErrMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// Sends one phone change, where t names the customer and address through IdKontrahenta and
        /// IdAdresu, and the instance flag AktualizujTelefonZawszeJakoPodstawowy goes with it.
        /// Nothing from the response is copied back into t. ErrMsg gets the service message or the
        /// status text on success, and the usual failure text otherwise.
        /// </summary>
        public bool ZmienTelefon(Telefon t)
        {
            bool ret = false;
            try
            {

                PhoneDataDto dane = new PhoneDataDto
                {
                    Numer = t.Numer,
                    IdAdresu = t.IdAdresu,
                    IdKontrahenta = t.IdKontrahenta,
                    AktualizujTelefonZawszeJakoPodstawowy = this.AktualizujTelefonZawszeJakoPodstawowy,
                    SessionId = (string)Conn,
                    RodzajTelefonu = t.RodzajTelefonu,
                    CzyPodstawowy = t.CzyPodstawowy,
                    Nazwa = t.Nazwa
                };
                WebClient webClient = new WebClient("", (string)UrlAPI, timeout);
                var response = webClient.DoRequest<PhoneResponseDto>("api/Customer/changePhone", RESTHttpClient.TypeREST.POST, dane, "application/json");
                if (webClient.LastStatusCode == 200)
                {
                    ret = true;

                    ErrMsg = !string.IsNullOrEmpty(response.Msg) ? response.Msg : string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                }
                else
                {
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        ErrMsg = response.Msg;
                    }
                    else
                    {
                        ErrMsg = string.Format("Kod połączenia: {0}. Odpowiedź: {1}", webClient.LastStatusCode, webClient.LastResponseBody);
                    }
                    ret = false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd:" + ex.Message;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Customer id for the symbol (api/Customer/find); 0 when not found.
        /// </summary>
        public int GetKontrahent(string symbol, int FirmaId = 0)
        {
            // The other search fields go out as empty strings and false, and Szukaj keeps its
            // default value. ErrMsg keeps whatever the CustomerInput overload wrote.
            return GetKontrahent(new CustomerInput { Symbol = symbol, FirmaId = FirmaId }).Id;
        }

        /// <summary>
        /// As in the nexo writer behind the service: the customer with the symbol is used, otherwise
        /// the one-time customer is added with the given address.
        /// </summary>
        public int GetJednorazowy(string symbol, Dane dane, Adres adres, int FirmaId = 0)
        {
            int id = GetKontrahent(symbol, FirmaId);
            // Dodaj runs only when the lookup gives 0, which also happens when the lookup itself
            // failed. The same adres object is passed as both billing and delivery, so on success
            // its Id is first set to AddressId and then overwritten by DeliveryAddressId:
            // AddressId 10 and DeliveryAddressId 11 leave adres.Id at 11.
            if (id == 0 && Dodaj(dane, adres, adres))
            {
                // Dodaj has written response.Id into dane.Id. If Dodaj fails, id stays 0 and
                // ErrMsg holds Dodaj's reason.
                id = dane.Id;
            }
            return id;
        }

        /// <summary>
        /// The service has no customer groups to look up.
        /// </summary>
        public int GetIdGrupy(string NazwaGrupy)
        {
            return 0;
        }

        /// <summary>
        /// The service does not return a customer's contacts, so both stay empty.
        /// </summary>
        public MailTelefon GetMailTelefon(int kontrahent, int adresHistoria)
        {
            return new MailTelefon { Mail = string.Empty, Telefon = string.Empty };
        }
    }

}

namespace lormeVan.Set.Kontrahent
{

    /// <summary>
    /// Pair of contact values returned by GetMailTelefon; the implementation above always leaves
    /// both empty.
    /// </summary>
    public class MailTelefon
    {
        public string Telefon { get; set; }
        public string Mail { get; set; }
        public MailTelefon()
        {

        }
    }

    /// <summary>
    /// Address record filled by GetAdres from the service's answer. Kraj is numeric while KrajISO
    /// holds the country code as text, and IsEmpty and Linia1 are copied exactly as the service
    /// gives them.
    /// </summary>
    public class Adresy
    {
        public int Id { get; set; }
        public int MiejsceDostawyId { get; set; }
        public int Kraj { get; set; }
        public string KrajISO { get; set; }
        public string Nazwa { get; set; }
        public string NazwaPelna { get; set; }
        public string Telefon { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
        public bool IsEmpty { get; set; }
        public string Linia1 { get; set; }
        public string NIP { get; set; }
        public Adresy()
        {
            // These zeros equal the int defaults; Id 0 is also the value GetAdres returns when
            // nothing was found.
            Kraj = 0;
            Id = 0;
            MiejsceDostawyId = 0;
        }
    }

}

namespace lormeVan.Set.Kontrahent
{
    /// <summary>
    /// Flags mail addresses that contain any of a fixed set of domain fragments, ignoring case.
    /// </summary>
    public static class MailHelper
    {
        /// <summary>
        /// The set's case-insensitive comparer affects only membership checks. IsExcluded scans
        /// every entry with IndexOf, so matching is by substring, and an entry ending in a dot
        /// matches whatever follows that dot.
        /// </summary>
        private static readonly HashSet<string> ExcludedDomains = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "@allegromail.pl",
            "@marketplace.amazon.",
            "@emag."
        };

        public static bool IsExcluded(string mail)
        {
            if (string.IsNullOrEmpty(mail))
                return false;

            return ExcludedDomains.Any(x =>
                mail.IndexOf(x, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }


    /// <summary>
    /// Groups a customer's data with its main and delivery addresses, the same three parts Dodaj
    /// takes as separate arguments.
    /// </summary>
    public class Kontrahent
    {
        public Adres Adres { get; set; }
        public Adres Dostawy {get;set;}
        public Dane Klient { get; set; }
    }

    /// <summary>
    /// Optional filter for GetAdres; null properties are sent to the service as empty strings.
    /// </summary>
    public class OpcjaSzukaj
    {
        public string KodPocztowy { get; set; }
        public string UlicaLokal { get; set; }
    }


    /// <summary>
    /// Result of GetKontrahent(CustomerInput); Id 0 with empty Symbol and NIP marks no match or a
    /// failed call.
    /// </summary>
    public class KontrahentSKU
    {

        public int Id { get; set; }
        public string Symbol { get; set; }
        public string NIP { get; set; }
    }


    /// <summary>
    /// Search criteria for GetKontrahent(CustomerInput). The string properties start empty, so
    /// unset criteria reach SearchDto as empty strings rather than null; Szukaj is translated to
    /// the shared SearchType, and unrecognised values are sent as Brak.
    /// </summary>
    public class CustomerInput
    {
        public string Nip {  get; set; } = string.Empty;
        public string Mail {  get; set; } = string.Empty;
        public string Symbol {  get; set; } = string.Empty;
        public string Telefon {  get; set; } = string.Empty;
        public string Nazwa {  get; set; } = string.Empty;
        public string PersonSymbol {  get; set; } = string.Empty;
        public SearchType Szukaj { get; set; }
        public bool WithOutPhone { get; set; }
        public int FirmaId { get; set; }
        public bool SearchAll { get; set; }

        public bool AlwaysAddPerson { get; set; }

    }
}
