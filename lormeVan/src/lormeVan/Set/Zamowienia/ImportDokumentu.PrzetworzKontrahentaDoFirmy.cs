/*
 * Turns the buyer data of one imported order into a customer record in the target program, then
 * returns the ids the document needs: recipient, main and delivery address, country and payer. The
 * order object zDok and the settings d drive the flow. The tax number is normalized first, then a
 * symbol is chosen, then the order is checked for addresses and lines. After that, the customer
 * layer that Fabryka returns for d.IdProgramu does every lookup and write, using the connection
 * and transaction held in Conn.Dane. Failures are reported through the class-wide ErrMsg field
 * and, for some, through o.EventID. Early exits return the WynikKontrahenta with Ok still false.
 */
using lormeVan;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace lormeVan.Set.Zamowienia
{
    public partial class ImportDokumentu : IDisposable
    {
        /// <summary>
        /// Changes zDok in place: F_NIP, F_Mail, F_Nazwa and Dok_Dokument may be rewritten, so a
        /// caller that reads zDok afterwards sees the normalized values. firmaId scopes the symbol
        /// and search lookups. dtStart is used only as the start time of the debug entries added to
        /// o. The result also carries the delivery Kontrahent.Adres object itself as AdrD,
        /// alongside the numeric ids.
        /// </summary>
        private WynikKontrahenta PrzetworzKontrahentaDoFirmy(int firmaId, bralaVik.web.dok zDok, Connection.iConnection Conn, DaneInput d, DaneOut o, DateTime dtStart)
        {
            // Starts as failed. Every early return hands back this object unchanged, so Ok can
            // become true only through the assignment at the end of the method.
            var wynik = new WynikKontrahenta { Ok = false };

            // Records a failure of a customer-layer call. Most later writes test it, so once one
            // write fails the following guarded writes are skipped, and the regular path returns
            // before the read-back and the payer step.
            bool errored = false;
            // ErrMsg is a member shared with the rest of the class. It is cleared here so a
            // message left by a previous document does not carry over; on failure it holds the
            // reason the caller reports.
            ErrMsg = string.Empty;

            // A missing tax number and a lone dash both count as no tax number. Later checks
            // compare F_NIP with string.Empty, so this step also turns a null into an empty
            // string.
            if (string.IsNullOrEmpty(zDok.F_NIP) || zDok.F_NIP == "-")
            {
                zDok.F_NIP = string.Empty;
            }
            // Polish normalization runs only when some type 2 address names its country as polska
            // or pl, compared after trimming and lowercasing. Buyers from other countries keep
            // their tax number exactly as sent.
            if (zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "2" && (a.Kraj.Trim().ToLower() == "polska" || a.Kraj.Trim().ToLower() == "pl")).FirstOrDefault() != null)
            {
                // Every occurrence of PL is removed, not only a leading one: PL123-456-32-18
                // becomes 123-456-32-18.
                if (!string.IsNullOrEmpty(zDok.F_NIP) && zDok.F_NIP.Contains("PL"))
                {
                    zDok.F_NIP = zDok.F_NIP.Replace("PL", string.Empty);
                }
                // When validation is enabled it checks the number without dashes and spaces. An
                // invalid number is dropped and the document is switched to Paragon, so from here
                // on the buyer is handled as having no tax number: no company name, a person-style
                // symbol and possibly the placeholder e-mail below.
                if (d.ValidateTAXNumber && !string.IsNullOrEmpty(zDok.F_NIP) && !IsValidNIP(zDok.F_NIP.Replace("-", string.Empty).Replace(" ", string.Empty).Trim()))
                {
                    zDok.F_NIP = string.Empty;
                    zDok.Dok_Dokument = "Paragon";
                }
                else
                {
                    // A valid or unchecked number only has its dashes stripped: 123-456-32-18
                    // becomes 1234563218. Inner spaces stay in F_NIP, because only the validation
                    // call above removes them.
                    if (!string.IsNullOrEmpty(zDok.F_NIP) && zDok.F_NIP.Contains("-"))
                    {
                        zDok.F_NIP = zDok.F_NIP.Replace("-", string.Empty).Trim();
                    }
                }
            }
            if (zDok.F_NIP == string.Empty && zDok.F_Mail == string.Empty)
            {
                zDok.F_Mail = string.Format("{0}@zabraklo.maila.pl", zDok.Id);
            }
            // symbol is the customer code used for lookup, creation and address symbols, and
            // bladSymbolu receives the message from GetNewSKU. symbolWymuszony marks a symbol that
            // must name an existing customer; it switches the lookup below to a search by symbol
            // and blocks the settings-based forcing.
            string symbol;
            string bladSymbolu = symbol = string.Empty;
            bool symbolWymuszony = false;
            // The symbol comes from the first source that applies: F_Subiekt from the order; the
            // shop's company id when CompanyShopId is set and F_Id is positive; the company name
            // when CzyNazwaDoSkrotu is true; otherwise a newly generated one.
            if (!string.IsNullOrEmpty(zDok.F_Subiekt))
            {
                symbol = zDok.F_Subiekt;
                // F_Subiekt alone does not force the symbol. Only together with
                // IsCompanySymbolForced is the later settings-based forcing skipped and the
                // customer looked up by this symbol.
                if (zDok.IsCompanySymbolForced)
                {
                    symbolWymuszony = true;
                }
            }
            else if (d.CompanyShopId && zDok.F_Id > 0)
            {
                int idFirmySklepu = zDok.F_Id;
                symbol = idFirmySklepu.ToString();
            }
            else if (d.CzyNazwaDoSkrotu ?? false)
            {
                symbol = zDok.F_Nazwa;
            }
            else
            {
                string nip = string.Empty;
                nip = zDok.F_NIP;
                // A buyer without a tax number under AlwaysAddPerson gets a key from MakeKey,
                // built from the order id and e-mail, so GetNewSKU has a value in place of the tax
                // number.
                if (string.IsNullOrEmpty(zDok.F_NIP) && d.AlwaysAddPerson)
                {
                    nip = MakeKey(zDok.Id, zDok.F_Mail);
                }
                // GetNewSKU runs on the original connection inside the current transaction and
                // reports problems through bladSymbolu. A message there is copied to ErrMsg, but
                // processing continues with whatever symbol was returned, so ErrMsg can be
                // non-empty even on success.
                symbol = GetNewSKU(zDok.F_Nazwa, nip, zDok.F_Mail, d.CzyNIPemail, Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, out bladSymbolu);
                if (!string.IsNullOrEmpty(bladSymbolu))
                {
                    ErrMsg = bladSymbolu;
                }
            }
            // When true, an existing customer that was found is left untouched: the update branch
            // below, with its data, address and phone writes, is skipped entirely.
            bool nieZmieniajAdresu = d.CzyNieZmieniacAdresuDlaWymuszonegoKontr;
            if (!symbolWymuszony)
            {
                // Settings-based forcing applies only when the order did not already force a
                // symbol and a forced symbol is configured in the settings.
                if (d.CzyWymusicSymbolKontrahenta && !string.IsNullOrWhiteSpace(d.SymbolWymuszonegoKontrahenta))
                {
                    // With CzyWymusicSymbolBezNip, only buyers without a tax number are mapped to
                    // the forced customer. A buyer with a tax number keeps its own symbol and,
                    // because nieZmieniajAdresu is cleared, goes through the normal update.
                    if (!d.CzyWymusicSymbolBezNip || string.IsNullOrWhiteSpace(zDok.F_NIP))
                    {
                        symbolWymuszony = true;
                        symbol = d.SymbolWymuszonegoKontrahenta;
                    }
                    else
                    {
                        nieZmieniajAdresu = false;
                    }
                }
                else if (d.IdProgramu == 1 && !string.IsNullOrWhiteSpace(d.PrefiksSymboluKontrahenta) && !string.IsNullOrWhiteSpace(zDok.F_NIP) && d.PrefiksSymboluKontrahenta.Length + zDok.F_NIP.Length <= 20)
                {
                    symbolWymuszony = true;
                    symbol = d.PrefiksSymboluKontrahenta + zDok.F_NIP;
                }
            }
            int idAdresDostawy = 0;
            int idAdres = 0;
            // The customer layer is chosen by program id and configured from the settings. Every
            // lookup and write below goes through this one instance, which shares the connection
            // and transaction held in Conn.Dane with the rest of the import.
            Kontrahent.iKontrahent iKontrahent = Fabryka.GetKlient(d.IdProgramu);
            iKontrahent.ErrorLogCmd = d.ErrorLogCmd;
            iKontrahent.evLog = d.evLog;
            iKontrahent.AlwaysAddNewDeliveryAddress = d.AlwaysAddNewDeliveryAddress;
            iKontrahent.ReplaceCompanyName = d.ReplaceCompanyName;
            iKontrahent.AktualizujTelefonZawszeJakoPodstawowy = d.AktualizujTelefonZawszeJakoPodstawowy;
            iKontrahent.WysylajPowiadomieniaKSEFEmail = d.WysylajPowiadomieniaKSEFEmail;
            iKontrahent.Conn = Conn.Dane.Conn;
            iKontrahent.Trans = Conn.Dane.Trans;
            iKontrahent.UrlAPI = Conn.Dane.UrlAPI;
            // One of the two branches below fills these ids, which are then copied into the
            // result; 0 means not set. adr and adresy hold the main and delivery addresses read
            // back after the writes, ad and adres the main and delivery addresses to write, and cm
            // the search options for the delivery read-back.
            int idKontrahenta = 0;
            int countryId = 0;
            Kontrahent.Adresy adr = null;
            Kontrahent.Adresy adresy = null;
            bralaVik.web.adres adrGlowny = null;
            bralaVik.web.adres adrDostawy = null;
            Kontrahent.Adres ad = null;
            Kontrahent.Adres adres = null;
            Kontrahent.OpcjaSzukaj cm = null;
            // The code reads the buyer address at index 1 and, with three records, the delivery
            // address at index 2, so an order with one record is rejected as well as one with
            // none.
            if (zDok.Adresy.Count == 0)
            {
                ErrMsg = "W pliku XML z zamówieniami brakuje adresów. Zamówienie nr: " + zDok.Numer;
                return wynik;
            }
            if (zDok.Adresy.Count == 1)
            {
                ErrMsg = "W pliku XML z zamówieniami brakuje adresów. Jest tylko jeden rekord, wymgane są co najmniej dwa rekordy. Zamówienie nr: " + zDok.Numer;
                return wynik;
            }
            // An order without lines is rejected before any customer is looked up or created.
            if (zDok.Linie.Count == 0)
            {
                ErrMsg = "W pliku XML z zamówieniami brakuje produktów w zamówieniu. Zamówienie nr: " + zDok.Numer;
                return wynik;
            }
            int mapaPlatnosci = 0;
            int mapaPlatnosciKarty = 0;
            // The payment text, currency and delivery text are mapped to a payment form id. With
            // no payment text, both this id and the gift card id stay 0.
            if (zDok.PlatnoscTekst != string.Empty)
            {
                mapaPlatnosci = GetMapaPlatnosci(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, zDok.PlatnoscTekst, zDok.Waluta, zDok.Dok_DostawaTekst, 1);
                decimal? payGiftCard = zDok.PayGiftCard;

                // A second mapping, for the gift card payment, is looked up only for a positive
                // gift card amount. For example, PayGiftCard 25.00 maps Karta podarunkowa, while
                // null or 0 leaves mapaPlatnosciKarty at 0. The value goes into the customer
                // settings as GiftCard.
                if ((payGiftCard.GetValueOrDefault() > default(decimal) & payGiftCard != null))
                {
                    mapaPlatnosciKarty = GetMapaPlatnosci(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, "Karta podarunkowa", zDok.Waluta, zDok.Dok_DostawaTekst, 1);
                }
            }
            // Measures only the customer part of the regular path and is started there, so the
            // one-off path logs an elapsed time of zero seconds.
            Stopwatch stopwatch = new Stopwatch();

            // One-off customer path, with no search and no update: the layer returns an id for a
            // fixed symbol, and only the main address id and country are read back. Nothing here
            // sets errored, and no delivery address object is built, so AdrD ends up null and the
            // delivery id stays 0.
            if (d.KontrahentJednorazowy)
            {
                // When d.GUS carries a tax number, its name and address replace the buyer's. Type,
                // document, id, names, phone and region still come from the record at index 1,
                // while house and flat numbers are left empty.
                if (!string.IsNullOrEmpty(d.GUS?.Nip))
                {
                    bralaVik.web.adres adresZamowienia = (bralaVik.web.adres)zDok.Adresy[1];
                    adrGlowny = new bralaVik.web.adres
                    {
                        Company = true,
                        Nazwa = d.GUS.Nazwa,
                        Kod = d.GUS.KodPocztowy,
                        Miasto = d.GUS.Miejscowosc,
                        Ulica = d.GUS.Adres,
                        Kraj = "PL",
                        NIP = d.GUS.Nip,
                        Typ = adresZamowienia.Typ,
                        Dokument = adresZamowienia.Dokument,
                        Id = adresZamowienia.Id,
                        Imie = adresZamowienia.Imie,
                        Nazwisko = adresZamowienia.Nazwisko,
                        Lokal = string.Empty,
                        Numer = string.Empty,
                        Telefon = adresZamowienia.Telefon,
                        Wojewodztwo = adresZamowienia.Wojewodztwo
                    };
                }
                else
                {
                    adrGlowny = (bralaVik.web.adres)zDok.Adresy[1];
                }
                // Firma is filled only for buyers with a tax number, and the street has its commas
                // replaced by spaces, as in the recipient addresses built below.
                idKontrahenta = iKontrahent.GetJednorazowy("********************", new Kontrahent.Dane
                {
                    Id = 0,
                    CzyAdresDostawy = false,
                    CzyFirma = false,
                    Imie = zDok.Uzytkownik.Imie,
                    Firma = ((zDok.F_NIP == string.Empty) ? string.Empty : zDok.F_Nazwa),
                    FirmaId = 0,
                    Mail = zDok.F_Mail,
                    Nazwisko = zDok.Uzytkownik.Nazwisko,
                    NIP = zDok.F_NIP,
                    PESEL = zDok.Dok_PESEL,
                    REGON = string.Empty,
                    Symbol = "********************",
                    Telefon = zDok.F_Telefon,
                    Ustawienia = new Kontrahent.Opcja
                    {
                        CustomerField = d.CustomerField,
                        FirstName = d.FirstName,
                        czyNIPEU = false,
                        Grupa = 0,
                        FormaPlatnosci = 0,
                        nowyDetal = true,
                        PoziomCeny = 0,
                        Pracownik = 0,
                        PracownikName = string.Empty,
                        pustyNipDetal = true,
                        NieZaznaczajJakoDetalJesliNIPPusty = false
                    }
                }, new Kontrahent.Adres
                {
                    KodPocztowy = adrGlowny.Kod,
                    Kraj = adrGlowny.Kraj,
                    Miasto = adrGlowny.Miasto,
                    Nazwa = adrGlowny.Nazwa,
                    PelnaNazwa = adrGlowny.Nazwa,
                    NIP = adrGlowny.NIP,
                    NrDomu = adrGlowny.Numer,
                    NrLokalu = adrGlowny.Lokal,
                    Telefon = adrGlowny.Telefon,
                    Ulica = adrGlowny.Ulica.Replace(",", " "),
                    Symbol = "********************",
                    Wojewodztwo = adrGlowny.Wojewodztwo
                }, 0);
                // The main address id comes from the layer after the call. The country id is read
                // from the layer's CountryId rather than from an address.
                idAdres = iKontrahent.GetAdres(idKontrahenta, Kontrahent.TypAdresu.glowny, null).Id;
                countryId = iKontrahent.CountryId;
            }
            else
            {
                // Regular path. With GUS data the order's company name is replaced too, so the
                // search by name and any created customer use the name from d.GUS.
                if (!string.IsNullOrEmpty(d.GUS?.Nip))
                {
                    bralaVik.web.adres adresZamowienia = (bralaVik.web.adres)zDok.Adresy[1];
                    zDok.F_Nazwa = d.GUS.Nazwa;
                    adrGlowny = new bralaVik.web.adres
                    {
                        Company = true,
                        Nazwa = d.GUS.Nazwa,
                        Kod = d.GUS.KodPocztowy,
                        Miasto = d.GUS.Miejscowosc,
                        Ulica = d.GUS.Adres,
                        Kraj = "PL",
                        NIP = d.GUS.Nip,
                        Typ = adresZamowienia.Typ,
                        Dokument = adresZamowienia.Dokument,
                        Id = adresZamowienia.Id,
                        Imie = adresZamowienia.Imie,
                        Nazwisko = adresZamowienia.Nazwisko,
                        Lokal = string.Empty,
                        Numer = string.Empty,
                        Telefon = adresZamowienia.Telefon,
                        Wojewodztwo = adresZamowienia.Wojewodztwo
                    };
                }
                else
                {
                    // Without GUS data, the main address is the first type 2 record, or the record
                    // at index 1 when no record has that type.
                    adrGlowny = zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "2").FirstOrDefault() ?? ((bralaVik.web.adres)zDok.Adresy[1]);
                }
                adrDostawy = null;
                // Search mode priority: tax number with e-mail, then tax number with name, then
                // phone. With none of these settings the search type is Brak.
                Kontrahent.SearchType searchType = Kontrahent.SearchType.Brak;
                if (d.CzyNIPemail)
                {
                    searchType = Kontrahent.SearchType.czyNIPEmail;
                }
                else if (d.CzyNIPName)
                {
                    searchType = Kontrahent.SearchType.czyNIPName;
                }
                else if (d.SearchPhone)
                {
                    searchType = Kontrahent.SearchType.czyTelefon;
                }
                // The search also receives F_Subiekt and the computed symbol. An id of 0 or less
                // in the result means no customer was found, which leads to creation below unless
                // F_Subiekt was given.
                Kontrahent.KontrahentSKU kontrahent = iKontrahent.GetKontrahent(new Kontrahent.CustomerInput
                {
                    Nip = zDok.F_NIP,
                    Mail = zDok.F_Mail,
                    Szukaj = searchType,
                    Symbol = zDok.F_Subiekt,
                    Telefon = zDok.F_Telefon,
                    Nazwa = zDok.F_Nazwa,
                    WithOutPhone = d.WithOutPhone,
                    FirmaId = firmaId,
                    SearchAll = d.SearchAll,
                    AlwaysAddPerson = d.AlwaysAddPerson,
                    PersonSymbol = symbol
                });
                idKontrahenta = kontrahent.Id;
                // An existing customer's stored symbol replaces the computed one, so any addresses
                // created later carry the same symbol. A forced symbol is kept for the lookup below.
                if (idKontrahenta > 0 && !symbolWymuszony && !string.IsNullOrEmpty(kontrahent.Symbol))
                {
                    symbol = kontrahent.Symbol;
                }
                // A forced symbol overrides the search result. The lookup uses the forced symbol,
                // whether it came from F_Subiekt, from the settings or from the prefix.
                if (symbolWymuszony)
                {
                    idKontrahenta = iKontrahent.GetKontrahent(symbol, firmaId);
                }
                else if (d.CzyZamienicAdresPodstawowyKontrahenta)
                {
                    // With this setting, the order is attached to the configured forced customer.
                    // Its stored main address overwrites the order's name, tax number and type 2
                    // address fields, so the ad and dane built below copy that stored data. If the
                    // stored address has no name, the order's own data are kept, but the id still
                    // points to the configured customer.
                    idKontrahenta = iKontrahent.GetKontrahent(d.SymbolWymuszonegoKontrahenta, firmaId);
                    Kontrahent.Adresy adresWymuszonego = iKontrahent.GetAdres(idKontrahenta, Kontrahent.TypAdresu.glowny, null);
                    if (adresWymuszonego != null && !string.IsNullOrEmpty(adresWymuszonego.Nazwa))
                    {
                        zDok.F_Nazwa = adresWymuszonego.Nazwa;
                        zDok.F_NIP = adresWymuszonego.NIP;
                        // This re-reads the type "2" address, falling back to index 1 when there
                        // is none.
                        adrGlowny = zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "2").FirstOrDefault() ?? ((bralaVik.web.adres)zDok.Adresy[1]);
                        // Person names and the pickup point are cleared, so the stored company
                        // address is not combined with the buyer's personal details.
                        adrGlowny.Imie = string.Empty;
                        adrGlowny.Nazwisko = string.Empty;
                        adrGlowny.DeliveryPoint = string.Empty;
                        adrGlowny.Kod = adresWymuszonego.KodPocztowy;
                        adrGlowny.Kraj = adresWymuszonego.KrajISO;
                        adrGlowny.Lokal = adresWymuszonego.NrLokalu;
                        adrGlowny.Ulica = adresWymuszonego.Ulica;
                        adrGlowny.Miasto = adresWymuszonego.Miejscowosc;
                        adrGlowny.Nazwa = adresWymuszonego.Nazwa;
                        adrGlowny.NIP = adresWymuszonego.NIP;
                    }
                }
                stopwatch.Start();
                // A group name on the order is resolved to an id; when that name is not found the
                // group stays 0. The configured GrupaKontrahenta is used only for orders that
                // carry no group name at all.
                int configPole = 0;
                if (zDok.Dok_Grupa != string.Empty)
                {
                    int idGrupy = iKontrahent.GetIdGrupy(zDok.Dok_Grupa);
                    if (idGrupy > 0)
                    {
                        configPole = idGrupy;
                    }
                }
                else if (d.GrupaKontrahenta > 0)
                {
                    configPole = d.GrupaKontrahenta;
                }
                // dane is the full customer record, used both for creation and for updates.
                // CzyAdresDostawy is true only with exactly three address records, CzyFirma and
                // Firma depend on a non-empty tax number, and the payment form and gift card ids
                // come from the mappings above.
                Kontrahent.Dane dane = new Kontrahent.Dane
                {
                    PrefiksSymboluKontrahenta = d.PrefiksSymboluKontrahenta,
                    ConnStr = Conn.ConnStr,
                    AddressWithOutAPI = d.AddressWithOutAPI,
                    SearchAll = d.SearchAll,
                    WyszukajPoSymbolu = d.WyszukajPoSymboluKontrahenta,
                    ISOVIES = zDok.ISOVIES,
                    NIPVIES = zDok.VATVIES,
                    VeriefiedVIES = (zDok.VerifiedVIES ?? false),
                    UzyjMiejsceUzyciaKontaktu = d.UzyjMiejsceUzyciaKontakt,
                    ChangeEmail = d.ChangeEmail,
                    ChangeEmailAsDefualtToContact = d.ChangeEmailAsDefualtToContact,
                    Kraj = adrGlowny.Kraj,
                    LoginAllegro = zDok.Allegro_nick,
                    Waluta = zDok.Waluta,
                    NIP = zDok.F_NIP,
                    Mail = zDok.F_Mail,
                    PESEL = zDok.Dok_PESEL,
                    Platnosci = this.dtPlatnosci,
                    REGON = zDok.F_REGON,
                    Telefon = zDok.F_Telefon,
                    Imie = zDok.Uzytkownik.Imie,
                    Nazwisko = zDok.Uzytkownik.Nazwisko,
                    CzyAdresDostawy = (zDok.Adresy.Count == 3),
                    Ustawienia = new Kontrahent.Opcja
                    {
                        OnlyCompany = d.OnlyCompany,
                        DefaultReport = d.DefaultReport,
                        DefaultCurency = d.DefaultCurrency,
                        CustomerField = d.CustomerField,
                        FirstName = d.FirstName,
                        Pracownik = d.Pracownik,
                        nowyDetal = d.NowyDetal,
                        PracownikName = d.PracownikName,
                        pustyNipDetal = d.PustyNipDetal,
                        NieZaznaczajJakoDetalJesliNIPPusty = d.NieZaznaczajJakoDetalJesliNIPPusty,
                        czyNIPEU = (zDok.Dok_NIPUE == "1"),
                        Grupa = configPole,
                        FormaPlatnosci = mapaPlatnosci,
                        GiftCard = mapaPlatnosciKarty,
                        PoziomCeny = d.CennikKontrahenta
                    },
                    SymbolAutoSubiekt = d.SymbolAutoSubiekt,
                    CzyFirma = ((zDok.F_NIP != string.Empty) ? true : false),
                    Symbol = symbol,
                    Firma = ((zDok.F_NIP == string.Empty) ? string.Empty : zDok.F_Nazwa),
                    FirmaId = firmaId,
                    DostawcaOdbiorca = d.DostawcaOdbiorca,
                    CennikKontrahenta = d.CennikKontrahenta,
                    AlwaysAddPerson = d.AlwaysAddPerson,
                    AddCustomerKSEF = d.AddCustomerKSEF,
                    UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = d.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow
                };
                // Contact person for a new customer. Its Kontrahent is set again after creation,
                // once dane.Id holds the new id.
                Kontrahent.Pracownik pracownik = new Kontrahent.Pracownik
                {
                    Imie = zDok.Uzytkownik.Imie,
                    Kontrahent = dane.Id,
                    Mail = zDok.F_Mail,
                    TelefonKomorkowy = zDok.F_Telefon,
                    Nazwisko = zDok.Uzytkownik.Nazwisko
                };
                // Main address to write. Its Symbol is the tax number when there is one, otherwise
                // the computed symbol, and every delivery address below follows the same rule.
                ad = new Kontrahent.Adres
                {
                    KodPocztowy = adrGlowny.Kod,
                    Kraj = adrGlowny.Kraj,
                    Miasto = adrGlowny.Miasto,
                    Nazwa = adrGlowny.Nazwa,
                    PelnaNazwa = adrGlowny.Nazwa,
                    NIP = ((!string.IsNullOrEmpty(zDok.F_NIP)) ? zDok.F_NIP : string.Empty),
                    NrDomu = ((!string.IsNullOrEmpty(adrGlowny.Numer)) ? adrGlowny.Numer : string.Empty),
                    NrLokalu = ((!string.IsNullOrEmpty(adrGlowny.Lokal)) ? adrGlowny.Lokal : string.Empty),
                    Symbol = ((!string.IsNullOrEmpty(zDok.F_NIP)) ? zDok.F_NIP : symbol),
                    Telefon = ((!string.IsNullOrEmpty(adrGlowny.Telefon)) ? adrGlowny.Telefon : string.Empty),
                    Ulica = adrGlowny.Ulica.Replace(",", " "),
                    Osoba = string.Format("{0} {1}", adrGlowny.Imie, adrGlowny.Nazwisko),
                    Wojewodztwo = ((!string.IsNullOrEmpty(adrGlowny.Wojewodztwo)) ? adrGlowny.Wojewodztwo : string.Empty)
                };
                // A second phone on the order becomes the delivery phone; the three-record branch
                // below fills it only when this step left it empty.
                if (!string.IsNullOrWhiteSpace(zDok.F_Telefon2))
                {
                    dane.TelefonDostawa = zDok.F_Telefon2;
                }
                // Parcel-locker delivery, when enabled and a locker code is present, takes
                // priority over a third address record. The delivery address is named after the
                // locker and carries its code as DeliveryPoint. Location data come from the type 3
                // record, or index 2, when there are three records; otherwise they are empty and
                // the country defaults to PL.
                if (d.PaczkomatAdres && zDok.Dok_Paczkomat != null && !string.IsNullOrWhiteSpace(zDok.Dok_Paczkomat.Trim()))
                {
                    if (zDok.Adresy.Count == 3)
                    {
                        adrDostawy = (zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "3").FirstOrDefault() ?? ((bralaVik.web.adres)zDok.Adresy[2]));
                    }
                    else
                    {
                        adrDostawy = null;
                    }
                    adres = new Kontrahent.Adres
                    {
                        KodPocztowy = ((adrDostawy != null) ? adrDostawy.Kod : string.Empty),
                        Kraj = ((adrDostawy != null) ? adrDostawy.Kraj : "PL"),
                        Miasto = ((adrDostawy != null) ? adrDostawy.Miasto : string.Empty),
                        Nazwa = string.Format("Paczkomat {0}", zDok.Dok_Paczkomat.Trim()),
                        PelnaNazwa = string.Format("Paczkomat {0}", zDok.Dok_Paczkomat.Trim()),
                        NIP = string.Empty,
                        NrDomu = string.Empty,
                        NrLokalu = string.Empty,
                        Symbol = ((!string.IsNullOrEmpty(zDok.F_NIP)) ? zDok.F_NIP : symbol),
                        Telefon = ((adrDostawy != null) ? adrDostawy.Telefon : string.Empty),
                        Ulica = ((adrDostawy != null) ? adrDostawy.Ulica.Replace(",", " ") : string.Empty),
                        Osoba = ((adrDostawy != null) ? string.Format("{0} {1}", adrDostawy.Imie, adrDostawy.Nazwisko) : string.Empty),
                        DeliveryPoint = zDok.Dok_Paczkomat.Trim(),
                        Wojewodztwo = ((adrDostawy != null && !string.IsNullOrEmpty(adrDostawy.Wojewodztwo)) ? adrDostawy.Wojewodztwo : string.Empty)
                    };
                }
                else if (zDok.Adresy.Count == 3)
                {
                    adrDostawy = (zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "3").FirstOrDefault() ?? ((bralaVik.web.adres)zDok.Adresy[2]));
                    string nazwaDostawy = adrDostawy.Nazwa;
                    // For companies, recognized by a tax number or the Company flag, the contact's
                    // name can be appended. For example, Nazwa Sklep X with Imie A and Nazwisko B
                    // gives Sklep X A B, unless the name already equals A B.
                    if (zDok.F_NIP != string.Empty || adrDostawy.Company)
                    {
                        if (d.KontrahentFirmaImieNazwisko && adrDostawy.Nazwa != string.Format("{0} {1}", adrDostawy.Imie, adrDostawy.Nazwisko))
                        {
                            nazwaDostawy = string.Format("{0} {1} {2}", adrDostawy.Nazwa, adrDostawy.Imie, adrDostawy.Nazwisko);
                        }
                    }
                    adres = new Kontrahent.Adres
                    {
                        KodPocztowy = adrDostawy.Kod,
                        Kraj = adrDostawy.Kraj,
                        Miasto = adrDostawy.Miasto,
                        Nazwa = nazwaDostawy,
                        PelnaNazwa = nazwaDostawy,
                        NIP = string.Empty,
                        NrDomu = ((!string.IsNullOrEmpty(adrDostawy.Numer)) ? adrDostawy.Numer : string.Empty),
                        NrLokalu = ((!string.IsNullOrEmpty(adrDostawy.Lokal)) ? adrDostawy.Lokal : string.Empty),
                        Symbol = ((!string.IsNullOrEmpty(zDok.F_NIP)) ? zDok.F_NIP : symbol),
                        Telefon = ((!string.IsNullOrEmpty(adrDostawy.Telefon)) ? adrDostawy.Telefon : string.Empty),
                        Ulica = adrDostawy.Ulica.Replace(",", " "),
                        Osoba = string.Format("{0} {1}", adrDostawy.Imie, adrDostawy.Nazwisko),
                        DeliveryPoint = ((!string.IsNullOrEmpty(adrDostawy.DeliveryPoint)) ? adrDostawy.DeliveryPoint : string.Empty),
                        Wojewodztwo = ((!string.IsNullOrEmpty(adrDostawy.Wojewodztwo)) ? adrDostawy.Wojewodztwo : string.Empty)
                    };
                    // The phone from the delivery record is used only when the order had no second
                    // phone.
                    if (string.IsNullOrWhiteSpace(dane.TelefonDostawa) && !string.IsNullOrWhiteSpace(adrDostawy.Telefon))
                    {
                        dane.TelefonDostawa = adres.Telefon;
                    }
                }
                else
                {
                    // With two records and no locker, the delivery address is a copy of the main
                    // one without the tax number, so in the regular path adres is always set by
                    // one of the three branches.
                    adres = new Kontrahent.Adres
                    {
                        KodPocztowy = adrGlowny.Kod,
                        Kraj = adrGlowny.Kraj,
                        Miasto = adrGlowny.Miasto,
                        Nazwa = adrGlowny.Nazwa,
                        PelnaNazwa = adrGlowny.Nazwa,
                        NIP = string.Empty,
                        NrDomu = ((!string.IsNullOrEmpty(adrGlowny.Numer)) ? adrGlowny.Numer : string.Empty),
                        NrLokalu = ((!string.IsNullOrEmpty(adrGlowny.Lokal)) ? adrGlowny.Lokal : string.Empty),
                        Symbol = ((!string.IsNullOrEmpty(zDok.F_NIP)) ? zDok.F_NIP : symbol),
                        Telefon = ((!string.IsNullOrEmpty(adrGlowny.Telefon)) ? adrGlowny.Telefon : string.Empty),
                        Ulica = adrGlowny.Ulica.Replace(",", " "),
                        Osoba = string.Format("{0} {1}", adrGlowny.Imie, adrGlowny.Nazwisko),
                        Wojewodztwo = ((!string.IsNullOrEmpty(adrGlowny.Wojewodztwo)) ? adrGlowny.Wojewodztwo : string.Empty)
                    };
                }
                // An order naming F_Subiekt must match an existing customer. No customer is
                // created for it, and a missing one makes the method return before the read-back.
                // A customer that is found is not updated in this branch either.
                if (!string.IsNullOrEmpty(zDok.F_Subiekt))
                {
                    if (idKontrahenta <= 0)
                    {
                        errored = true;
                        ErrMsg = string.Format("W bazie programu nie znaleziono kontrahenta o symbolu *{0}*. Podanie znacznika F_Subiekt wymaga istenienia kontrahenta w programie.", zDok.F_Subiekt);
                    }
                }
                else if (idKontrahenta <= 0)
                {
                    // New customer: Dodaj writes dane together with the main and delivery
                    // addresses. On failure, the layer's EventID goes to o, or 32 when the message
                    // is the one about an invalid contact e-mail format, and the method returns at
                    // once.
                    if (!errored && !iKontrahent.Dodaj(dane, ad, adres))
                    {
                        errored = true;
                        ErrMsg = iKontrahent.ErrMsg;
                        if (iKontrahent.EventID > 0)
                        {
                            o.EventID = iKontrahent.EventID;
                        }
                        else if (iKontrahent.ErrMsg.Contains("e-mail kontaktu nie jest w prawidłowym formacie"))
                        {
                            o.EventID = 32;
                        }
                        return wynik;
                    }
                    // The marketplace nick and country go into extra fields named by the settings,
                    // only when both the value and the field name are set. A failure marks
                    // errored, which makes the later guarded writes skip.
                    if (!string.IsNullOrEmpty(zDok.Ebay_nick) && !string.IsNullOrEmpty(d.ebayNick) && !iKontrahent.ZmienPoleDodatkowe(d.ebayNick, zDok.Ebay_nick, dane.Id))
                    {
                        errored = true;
                        ErrMsg = iKontrahent.ErrMsg;
                    }
                    if (!string.IsNullOrEmpty(zDok.Ebay_kraj) && !string.IsNullOrEmpty(d.ebayPochodzenie) && !iKontrahent.ZmienPoleDodatkowe(d.ebayPochodzenie, zDok.Ebay_kraj, dane.Id))
                    {
                        errored = true;
                        ErrMsg = iKontrahent.ErrMsg;
                    }
                    // Dodaj leaves the new id on dane.Id, and both the recipient id and the
                    // contact person take it from there.
                    idKontrahenta = dane.Id;
                    pracownik.Kontrahent = dane.Id;
                    if (!d.WithOutEmployee && !errored && !iKontrahent.DodajPracownika(pracownik))
                    {
                        errored = true;
                        ErrMsg = iKontrahent.ErrMsg;
                    }
                    // Programs 2 and 7 get no separate address writes here. For program 7, the ids
                    // that Dodaj left on ad and adres are taken when the main one is positive. For
                    // both programs, the read-back below sets the final ids.
                    if ((d.IdProgramu != 2) && (d.IdProgramu != 7))
                    {
                        // For other programs, the main address is added explicitly, the order
                        // phone is attached to it as the primary phone, and the delivery address
                        // is written with ZmienAdres as type dostawy.
                        if (!errored && !iKontrahent.DodajAdres(dane.Id, ad, Kontrahent.TypAdresu.glowny))
                        {
                            if (iKontrahent.EventID > 0)
                            {
                                o.EventID = iKontrahent.EventID;
                            }
                            ErrMsg = iKontrahent.ErrMsg;
                            errored = true;
                        }
                        else
                        {
                            idAdres = ad.Id;
                            if (!string.IsNullOrWhiteSpace(zDok.F_Telefon) && !errored)
                            {
                                if (!iKontrahent.DodajTelefon(new Kontrahent.Telefon
                                {
                                    IdAdresu = idAdres,
                                    Numer = zDok.F_Telefon,
                                    RodzajTelefonu = 2,
                                    Nazwa = "Telefon podstawowy",
                                    CzyPodstawowy = true
                                }))
                                {
                                    ErrMsg = iKontrahent.ErrMsg;
                                    errored = true;
                                }
                            }
                            if (adres != null)
                            {
                                if (!errored && !iKontrahent.ZmienAdres(dane.Id, adres, Kontrahent.TypAdresu.dostawy))
                                {
                                    if (iKontrahent.EventID > 0)
                                    {
                                        o.EventID = iKontrahent.EventID;
                                    }
                                    ErrMsg = iKontrahent.ErrMsg;
                                    errored = true;
                                }
                                else if (!errored)
                                {
                                    idAdresDostawy = adres.Id;
                                }
                                // The delivery phone is stored as a non-primary phone of the main
                                // address, because IdAdresu is idAdres and not the delivery
                                // address id.
                                if (!string.IsNullOrWhiteSpace(adres.Telefon) && !errored)
                                {
                                    if (!iKontrahent.DodajTelefon(new Kontrahent.Telefon
                                    {
                                        IdAdresu = idAdres,
                                        Numer = adres.Telefon,
                                        RodzajTelefonu = 2,
                                        Nazwa = "Telefon z adresu dostawy",
                                        CzyPodstawowy = false
                                    }))
                                    {
                                        ErrMsg = iKontrahent.ErrMsg;
                                        errored = true;
                                    }
                                }
                            }
                        }
                    }
                    else if (d.IdProgramu == 7 && ad.Id > 0)
                    {
                        idAdres = ad.Id;
                        if (adres.Id > 0)
                        {
                            idAdresDostawy = adres.Id;
                        }
                    }
                }
                else if (idKontrahenta > 0 && !nieZmieniajAdresu)
                {
                    if (!errored && !d.EdytujKontr && !iKontrahent.ZmienKontrahenta(idKontrahenta, dane))
                    {
                        errored = true;
                        ErrMsg = iKontrahent.ErrMsg;
                        if (iKontrahent.ErrMsg.Contains("e-mail kontaktu nie jest w prawidłowym formacie"))
                        {
                            o.EventID = 32;
                        }
                    }
                    else
                    {
                        if (!d.EdytujKontr && !string.IsNullOrEmpty(zDok.Ebay_nick) && !string.IsNullOrEmpty(d.ebayNick) && !iKontrahent.ZmienPoleDodatkowe(d.ebayNick, zDok.Ebay_nick, idKontrahenta))
                        {
                            errored = true;
                            ErrMsg = iKontrahent.ErrMsg;
                        }
                        if (!d.EdytujKontr && !string.IsNullOrEmpty(zDok.Ebay_kraj) && !string.IsNullOrEmpty(d.ebayPochodzenie) && !iKontrahent.ZmienPoleDodatkowe(d.ebayPochodzenie, zDok.Ebay_kraj, idKontrahenta))
                        {
                            errored = true;
                            ErrMsg = iKontrahent.ErrMsg;
                        }
                        bool bladAdresuGlownego = false;
                        if (!errored)
                        {
                            // The main address is rewritten unless AdresNoChange is set and the
                            // layer's IsMainAddress is true.
                            if (!d.AdresNoChange || !iKontrahent.IsMainAddress)
                            {
                                if (!iKontrahent.ZmienAdres(idKontrahenta, ad, Kontrahent.TypAdresu.glowny))
                                {
                                    if (iKontrahent.EventID > 0)
                                    {
                                        o.EventID = iKontrahent.EventID;
                                    }
                                    errored = true;
                                    ErrMsg = iKontrahent.ErrMsg;
                                    bladAdresuGlownego = true;
                                }
                            }
                        }
                        // A failed main address write skips the phone and delivery steps; errored
                        // then ends the method at the check below.
                        if (!bladAdresuGlownego)
                        {
                            idAdres = ad.Id;
                            string landline = string.Empty;
                            // With AktualizujTelefon, the primary phone is set from F_Telefon. On
                            // success the number is kept in landline, so an identical delivery
                            // phone is not written a second time.
                            if (d.AktualizujTelefon && !errored)
                            {
                                if (!iKontrahent.ZmienTelefon(new Kontrahent.Telefon
                                {
                                    IdKontrahenta = idKontrahenta,
                                    IdAdresu = idAdres,
                                    Numer = zDok.F_Telefon,
                                    RodzajTelefonu = 2,
                                    Nazwa = "Telefon podstawowy",
                                    CzyPodstawowy = true
                                }))
                                {
                                    errored = true;
                                    ErrMsg = iKontrahent.ErrMsg;
                                }
                                else
                                {
                                    landline = zDok.F_Telefon;
                                }
                            }

                            if (adres != null)
                            {
                                // The delivery address is written unless Adres2NoChange is set and
                                // IsDeliveryAddress is true. Adres2NoChangeAddNewDelivery
                                // overrides that condition and is also passed on to the address
                                // object.
                                bool shouldUpdateDelivery = !d.Adres2NoChange || !iKontrahent.IsDeliveryAddress || d.Adres2NoChangeAddNewDelivery;
                                if (shouldUpdateDelivery)
                                {
                                    adres.Adres2NoChangeAddNewDelivery = d.Adres2NoChangeAddNewDelivery;
                                    if (!errored && !iKontrahent.ZmienAdres(idKontrahenta, adres, Kontrahent.TypAdresu.dostawy))
                                    {
                                        if (iKontrahent.EventID > 0)
                                        {
                                            o.EventID = iKontrahent.EventID;
                                        }
                                        errored = true;
                                        ErrMsg = iKontrahent.ErrMsg;
                                    }
                                    else if (!errored)
                                    {
                                        idAdresDostawy = adres.Id;
                                    }
                                    // The delivery phone is updated only when it is non-empty,
                                    // differs from the primary number kept in landline and
                                    // AktualizujTelefon is set. It is attached to the main address
                                    // id.
                                    if (!string.IsNullOrEmpty(adres.Telefon) && adres.Telefon != landline && d.AktualizujTelefon)
                                    {
                                        if (!iKontrahent.ZmienTelefon(new Kontrahent.Telefon
                                        {
                                            IdKontrahenta = idKontrahenta,
                                            IdAdresu = idAdres,
                                            Numer = adres.Telefon,
                                            RodzajTelefonu = 2,
                                            Nazwa = "Telefon z adresu dostawy",
                                            CzyPodstawowy = false
                                        }))
                                        {
                                            ErrMsg = iKontrahent.ErrMsg;
                                            errored = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Any failure in the regular path ends here, before the read-back and the payer
                // step.
                if (errored)
                {
                    return wynik;
                }
                o.AddDebug(new InputDebug
                {
                    Start = dtStart,
                    Description = "Dodawanie kontrahenta"
                });
                AddLogMessage("Dodawanie kontrahenta.", d.evLog, d.ErrorLogCmd, bralaVik.Helpers.New.EventType.OknoBledow);
                // The delivery read-back is narrowed by the postal code and street of the delivery
                // address written above; without one, cm stays null.
                if (adres != null)
                {
                    cm = new Kontrahent.OpcjaSzukaj();
                    cm.KodPocztowy = adres.KodPocztowy;
                    cm.UlicaLokal = adres.Ulica;
                }
                // The final ids and the country come from this read-back. For programs 2 and 7, an
                // empty main address is reported as an empty customer, logged, and ends the
                // method.
                adr = iKontrahent.GetAdres(idKontrahenta, Kontrahent.TypAdresu.glowny, null);
                if (adr.IsEmpty && (d.IdProgramu == 2 || d.IdProgramu == 7))
                {
                    errored = true;
                    o.AddDebug(new InputDebug
                    {
                        Start = dtStart,
                        Description = "Wykryto pustego kontrahenta! Prosimy o kontakt z pomoc.example."
                    });
                    AddLogMessage("Wykryto pustego kontrahenta! Prosimy o kontakt z pomoc.example.", d.evLog, d.ErrorLogCmd, bralaVik.Helpers.New.EventType.OknoBledow);
                    ErrMsg = "Wykryto pustego kontrahenta! Prosimy o kontakt z pomoc.example.";
                    return wynik;
                }
                adresy = iKontrahent.GetAdres(idKontrahenta, Kontrahent.TypAdresu.dostawy, cm);
                idAdres = adr.Id;
                // The read-back ids replace those set during the writes. A customer without a
                // separate delivery address gets its main address id as the delivery id: adresy.Id
                // 0 with adr.Id 57 gives 57 for both.
                idAdresDostawy = adresy.Id;
                countryId = adr.Kraj;
                // A delivery place id found by the layer is copied onto adres, which is returned
                // as AdrD.
                if (adresy.MiejsceDostawyId > 0)
                {
                    adres.MiejsceDostawyId = adresy.MiejsceDostawyId;
                }
                if (idAdresDostawy < 1)
                {
                    idAdresDostawy = idAdres;
                }
            }
            // Stopping a stopwatch that was never started is allowed, so the time is logged on
            // both paths.
            stopwatch.Stop();
            AddLogMessage(string.Format("Czas kontrahenta: {0}s", stopwatch.Elapsed.TotalSeconds), d.evLog, d.ErrorLogCmd, bralaVik.Helpers.New.EventType.PomiarCzasu);
            // CustomerIsAdded mirrors the layer's IsAdded flag.
            if (iKontrahent.IsAdded)
            {
                o.CustomerIsAdded = true;
            }
            else
            {
                o.CustomerIsAdded = false;
            }
            if (errored)
            {
                return wynik;
            }
            // The payer defaults to the recipient and its main address.
            int idPlatnika = idKontrahenta;
            int idAdresuPlatnika = idAdres;
            // A payer with a tax number is searched by that number alone; none of the recipient's
            // search settings apply.
            if (zDok.Platnik != null && !string.IsNullOrEmpty(zDok.Platnik.NIP))
            {
                Kontrahent.KontrahentSKU kontrahent = iKontrahent.GetKontrahent(new Kontrahent.CustomerInput
                {
                    Nip = zDok.Platnik.NIP
                });
                if (kontrahent != null && kontrahent.Id > 0)
                {
                    idPlatnika = kontrahent.Id;
                }
                else
                {
                    // An unknown payer is created as a company whose symbol is its tax number. It
                    // gets the recipient's payment form, but no group, price level, e-mail, phone
                    // or contact person.
                    Kontrahent.Dane cmd = new Kontrahent.Dane
                    {
                        NIP = zDok.Platnik.NIP,
                        Firma = zDok.Platnik.Nazwa,
                        CzyFirma = true,
                        Symbol = zDok.Platnik.NIP,
                        ConnStr = Conn.ConnStr,
                        AddressWithOutAPI = d.AddressWithOutAPI,
                        SearchAll = d.SearchAll,
                        WyszukajPoSymbolu = false,
                        ISOVIES = string.Empty,
                        NIPVIES = string.Empty,
                        VeriefiedVIES = false,
                        UzyjMiejsceUzyciaKontaktu = false,
                        ChangeEmail = false,
                        ChangeEmailAsDefualtToContact = false,
                        Kraj = zDok.Platnik.Kraj,
                        LoginAllegro = string.Empty,
                        Waluta = zDok.Waluta,
                        Mail = string.Empty,
                        PESEL = string.Empty,
                        Platnosci = this.dtPlatnosci,
                        REGON = string.Empty,
                        Telefon = string.Empty,
                        Imie = string.Empty,
                        Nazwisko = string.Empty,
                        CzyAdresDostawy = false,
                        Ustawienia = new Kontrahent.Opcja
                        {
                            OnlyCompany = d.OnlyCompany,
                            DefaultReport = d.DefaultReport,
                            DefaultCurency = d.DefaultCurrency,
                            CustomerField = d.CustomerField,
                            FirstName = false,
                            Pracownik = 0,
                            nowyDetal = d.NowyDetal,
                            PracownikName = string.Empty,
                            pustyNipDetal = d.PustyNipDetal,
                            NieZaznaczajJakoDetalJesliNIPPusty = d.NieZaznaczajJakoDetalJesliNIPPusty,
                            czyNIPEU = false,
                            Grupa = 0,
                            FormaPlatnosci = mapaPlatnosci,
                            GiftCard = 0,
                            PoziomCeny = 0
                        },
                        SymbolAutoSubiekt = d.SymbolAutoSubiekt,
                        FirmaId = firmaId,
                        DostawcaOdbiorca = false,
                        CennikKontrahenta = d.CennikKontrahenta,
                        AlwaysAddPerson = false,
                        AddCustomerKSEF = d.AddCustomerKSEF,
                        UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = d.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow
                    };
                    // The same address object is passed as both the main and the delivery address
                    // of the new payer.
                    Kontrahent.Adres atr = new Kontrahent.Adres
                    {
                        KodPocztowy = zDok.Platnik.Kod,
                        Kraj = zDok.Platnik.Kraj,
                        Miasto = zDok.Platnik.Miasto,
                        Nazwa = zDok.Platnik.Nazwa,
                        PelnaNazwa = zDok.Platnik.Nazwa,
                        NIP = zDok.Platnik.NIP,
                        NrDomu = zDok.Platnik.Numer,
                        NrLokalu = zDok.Platnik.Lokal,
                        Ulica = zDok.Platnik.Ulica,
                        Telefon = zDok.Platnik.Telefon
                    };
                    // If creating the payer fails, the result is marked as failed with the
                    // customer layer's message.
                    if (iKontrahent.Dodaj(cmd, atr, atr))
                    {
                        idPlatnika = cmd.Id;
                    }
                    else
                    {
                        ErrMsg = iKontrahent.ErrMsg;
                        return wynik;
                    }
                }
                // If no main address with a positive id is found for the payer, the payer address
                // id stays the recipient's main address id.
                Kontrahent.Adresy adresPlatnika = iKontrahent.GetAdres(idPlatnika, Kontrahent.TypAdresu.glowny, null);
                if (adresPlatnika != null && adresPlatnika.Id > 0)
                {
                    idAdresuPlatnika = adresPlatnika.Id;
                }
            }
            // Drops the reference to the customer layer before the result is built.
            iKontrahent = null;
            // Ok is true here only when errored stayed false. ErrMsg may still hold a message from
            // GetNewSKU even on success.
            wynik.OdbiorcaId = idKontrahenta;
            wynik.AdresId = idAdres;
            wynik.AdresDostawyId = idAdresDostawy;
            wynik.CountryId = countryId;
            wynik.PlatnikId = idPlatnika;
            wynik.PlatnikAdresId = idAdresuPlatnika;
            wynik.AdrD = adres;
            wynik.Ok = !errored;
            return wynik;
        }
    }
}
