/*
 * Imports one shop order (zDok) into the ERP through a customer layer and an order layer, both
 * chosen by program id from Fabryka. Make first normalizes the tax number and mail and picks or
 * generates a customer symbol. It then finds, creates or updates the customer, its main and
 * delivery addresses and an optional payer, and gathers order fields into a note through Uwagi. It
 * picks warehouses, turns order lines into document lines while summing goods and service totals,
 * and can spread transport cost over lines or move lines by rotation. Lines are grouped by
 * warehouse and company and one document is added per group; failures set ErrMsg and make Make
 * return false, while progress goes to the DaneOut debug list and the log.
 */
namespace lormeVan.Set.Zamowienia
{
using lormeVan.Set.Connection;
using lormeVan.Set.Kontrahent;
using Kontrahent = lormeVan.Set.Kontrahent;
using TypAdresu = lormeVan.Set.Kontrahent.TypAdresu;
using lormeVan.Set.Magazyny;
using lormeVan.Set.Produkty;
using bralaVik;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.web;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using erp_api;

public partial class ImportDokumentu : IDisposable
{
    /// <summary>
    /// Returns true when every document group was added; on false, ErrMsg holds the reason and o
    /// may carry an EventID. zDok is changed in place along the way: tax number, mail, document
    /// kind, line symbols and prices can all be rewritten. d carries the import settings, and
    /// d.CzyBrutto is also set here when a discount is recalculated.
    /// </summary>
    public bool Make(global::bralaVik.web.dok zDok, iConnection Conn, DaneInput d, out DaneOut o)
    {
      // Every debug entry added to o uses this one start time, so all entries measure from the
      // beginning of the call rather than from the step before.
      DateTime start = DateTime.Now;

      // The out parameter is assigned before any work because the many early returns below would
      // otherwise leave it unassigned.
      o = new DaneOut();
      this.ErrMsg = string.Empty;
      bool flag = true;      
      try
      {
                // Filled only by the rotation steps near the end; when not empty it is appended to
                // the document note as an "Operacja" line.
                string operationDescription = string.Empty;

                // The discount is recalculated only when a positive post-discount gross value
                // differs from the order sum. Setting CzyBrutto here also makes the document use
                // gross prices later (CenyTyp and the line option CzyBrutto). Example: Suma 100
                // and WartoscPoRabacieBrutto 90 trigger it, while a value of 0 or 100 does not.
                if (zDok.WartoscPoRabacieBrutto > 0.0M && zDok.Suma != zDok.WartoscPoRabacieBrutto)
        {
         d.CzyBrutto = true;
          this.PrzeliczRabat(ref zDok, d.IdProgramu, d.Kompensata, d.BezRabatu);
         o.AddDebug(new InputDebug { Start = start, Description = "Liczenie rabatu" });
          AddLogMessage("Liczenie rabatu", d.evLog, d.ErrorLogCmd);
        }
        // Payment data is read only with no transaction or a SqlTransaction, because the call
        // casts the transaction to SqlTransaction; with any other transaction type dtPlatnosci
        // keeps its earlier value.
        if (Conn.Dane.Trans == null || Conn.Dane.Trans is SqlTransaction)
        {
          this.dtPlatnosci = this.GetPlatnosc(Conn.GetSQLConn(),(SqlTransaction)Conn.Dane.Trans, d.IdProgramu);
        }

        o.AddDebug(new InputDebug { Start = start, Description = "Wybór płatności" });
        AddLogMessage("Wybór płatności", d.evLog, d.ErrorLogCmd);

                // Collects customer-step failures that do not return at once; it is checked after
                // the customer block and reused later as the error flag of the document loop.
                bool IsErrorKontrahent = false;
        this.ErrMsg = string.Empty;
        // A lone dash counts as no tax number; from here on an empty tax number is string.Empty,
        // never null, which the string.Empty comparisons below rely on.
        if (string.IsNullOrEmpty(zDok.F_NIP) || zDok.F_NIP == "-" )
        {
          zDok.F_NIP = string.Empty;
        }


                // Tax-number cleanup runs only when a type "2" address has the country "polska" or
                // "pl", compared trimmed and lower-cased. Foreign orders keep their tax number
                // untouched, including any "PL" text.
                var test = zDok.Adresy.Cast<adres>().Where(a => a.Typ == "2" && (a.Kraj.Trim().ToLower() == "polska" || a.Kraj.Trim().ToLower() == "pl")).FirstOrDefault();
                if (test != null)
        {
          if(!string.IsNullOrEmpty(zDok.F_NIP) && zDok.F_NIP.Contains("PL"))
          {
            // Every "PL" occurrence is removed, so "PL1234567890" becomes "1234567890" before
            // validation.
            zDok.F_NIP = zDok.F_NIP.Replace("PL", string.Empty);
          }

          // With validation on, dashes and spaces are stripped only for the check. An invalid
          // number is dropped and the document kind becomes "Paragon", so the order is then
          // handled as one without a tax number.
          if (d.ValidateTAXNumber && !string.IsNullOrEmpty(zDok.F_NIP) && !IsValidNIP(zDok.F_NIP.Replace("-", string.Empty).Replace(" ", string.Empty).Trim()))
          {
            zDok.F_NIP = string.Empty;
            zDok.Dok_Dokument = "Paragon";
          }
          else if (!string.IsNullOrEmpty(zDok.F_NIP) && zDok.F_NIP.Contains("-"))
          {
           // A valid number that still contains dashes is stored without them, e.g.
           // "123-456-78-90" becomes "1234567890"; spaces are kept here.
           zDok.F_NIP = zDok.F_NIP.Replace("-", string.Empty).Trim();
                    }
        }
                // jeżeli NIP i MAIL pusty to ustawiamy mail "123@zabraklo.maila.pl" i symbol sklepowy
                if (zDok.F_NIP == string.Empty && zDok.F_Mail == string.Empty)
        {
          // With neither tax number nor mail, a mail is built from the order Id so that mail-based
          // customer search and creation still get a value that differs per order.
          zDok.F_Mail = $"{zDok.Id}@zabraklo.maila.pl";
          
        }

                // jak mamy to ustawiamy symbol ERP
                string sKontrah = string.Empty;
        // Set when the symbol must be used as given; a forced symbol later makes the customer
        // lookup by that symbol override the search result.
        bool forcedSymbol = false;
        // Symbol precedence: an ERP symbol from the order first, then the shop customer id when
        // CompanyShopId is on and F_Id is positive, then the customer name when CzyNazwaDoSkrotu
        // is on, and otherwise a generated symbol.
        if (!string.IsNullOrEmpty(zDok.F_Subiekt))
        {
                    sKontrah = zDok.F_Subiekt;
          if (zDok.IsCompanySymbolForced)
          {
            forcedSymbol = true;
          }
        }
        else if (d.CompanyShopId && zDok.F_Id > 0)
        {
          // Example: F_Id 42 with CompanyShopId on gives the symbol "42".
          sKontrah = zDok.F_Id.ToString();
        }
        else if (d.CzyNazwaDoSkrotu == true)
        {
                    sKontrah = zDok.F_Nazwa; // ustawiamy symbol ERP na nazwę
                }
        else
        {
                    // generujemy symbol ERP
                    string nipKey = zDok.F_NIP;
                    // A person without a tax number gets a key from order Id and mail when
                    // AlwaysAddPerson is on, so each such order gets its own key instead of an
                    // empty tax number.
                    if (string.IsNullOrEmpty(zDok.F_NIP) && d.AlwaysAddPerson)
                    {
                        //Utwórz klucz na podstawie nr zamówienia i adresu email.
                        nipKey = MakeKey(zDok.Id, zDok.F_Mail);
                    }

                    // A generation message does not stop the import; it only sets ErrMsg, which
                    // later steps may overwrite.
                    sKontrah = GetNewSKU(zDok.F_Nazwa, nipKey, zDok.F_Mail, d.CzyNIPemail, Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, out string msg);
          if (!string.IsNullOrEmpty(msg))
          {
           this.ErrMsg = msg;
          }
        }

        // Local copy of the setting because the forced-symbol rules below may switch it off for
        // this order only; the copy later reaches the line options.
        var czyNieZmieniajAdresu = d.CzyNieZmieniacAdresuDlaWymuszonegoKontr;
        if (!forcedSymbol)
        {
                    // A configured forced symbol applies to every order, unless
                    // CzyWymusicSymbolBezNip limits it to orders without a tax number. An order
                    // with a tax number then keeps its own customer, and address changes are
                    // allowed again.
                    if (d.CzyWymusicSymbolKontrahenta && !string.IsNullOrWhiteSpace(d.SymbolWymuszonegoKontrahenta))
          {
                        if (!d.CzyWymusicSymbolBezNip || string.IsNullOrWhiteSpace(zDok.F_NIP))
                        {
                            forcedSymbol = true;
                            sKontrah = d.SymbolWymuszonegoKontrahenta;
                        }
                        else
                        {
                            czyNieZmieniajAdresu = false;
                        }
          }
          else if (d.IdProgramu == 1 && !string.IsNullOrWhiteSpace(d.PrefiksSymboluKontrahenta) && !string.IsNullOrWhiteSpace(zDok.F_NIP) && d.PrefiksSymboluKontrahenta.Length + zDok.F_NIP.Length <= 20)
          {
            forcedSymbol = true;
            sKontrah = d.PrefiksSymboluKontrahenta + zDok.F_NIP;
          }
                }

                // idAdres is the main address id and idAdresu the delivery address id; both feed
                // the document options and the per-group documents.
                int idAdres = 0, idAdresu = 0;
                string kraj_dostawy = string.Empty;

               
                iKontrahent klient;
        // The customer layer depends on program id, and every call below goes through this one
        // instance, which shares the caller's connection, transaction and API address.
        klient = Fabryka.GetKlient(d.IdProgramu);
        klient.ErrorLogCmd = d.ErrorLogCmd;
        klient.evLog = d.evLog;
        klient.AlwaysAddNewDeliveryAddress = d.AlwaysAddNewDeliveryAddress;
                klient.ReplaceCompanyName = d.ReplaceCompanyName;
                klient.AktualizujTelefonZawszeJakoPodstawowy = d.AktualizujTelefonZawszeJakoPodstawowy;
                klient.WysylajPowiadomieniaKSEFEmail = d.WysylajPowiadomieniaKSEFEmail;
                klient.Conn = Conn.Dane.Conn;
                klient.Trans = Conn.Dane.Trans;
                klient.UrlAPI = Conn.Dane.UrlAPI;

        int idSubiekt = 0;
        int krajId = 0;
        Kontrahent.Adres zDok_AdrG = null;
        Kontrahent.Adres zDok_AdrDost = null;
        adres adres2 = null;
        adres adresDostawy = null;
        Kontrahent.Adresy AdreS = null;
        Kontrahent.Adresy AdreD = null;
        OpcjaSzukaj AdreDSzukaj = null;

        // At least two address records and one line are required; the customer code below reads
        // Adresy[1] directly, so fewer records would fail there. These checks run after symbol
        // generation, so they return without any customer being written.
        if (zDok.Adresy.Count == 0)
        {
           ErrMsg = "W pliku XML z zamówieniami brakuje adresów. Zamówienie nr: " + zDok.Numer;
           return false;
        }

        if(zDok.Adresy.Count == 1)
        {
           ErrMsg = "W pliku XML z zamówieniami brakuje adresów. Jest tylko jeden rekord, wymgane są co najmniej dwa rekordy. Zamówienie nr: " + zDok.Numer;
           return false;
        }

        if (zDok.Linie.Count == 0)
        {
           ErrMsg = "W pliku XML z zamówieniami brakuje produktów w zamówieniu. Zamówienie nr: " + zDok.Numer;
           return false;
        }

        var FormaPlatnosciId = 0;
        var FormaPlatnosciSklepId = 0;
        // Payment texts are mapped to payment form ids from the settings database. A positive
        // gift-card amount also maps the fixed text "Karta podarunkowa" to a second form, which
        // goes to the customer and document options as GiftCard.
        if (zDok.PlatnoscTekst != string.Empty)
        {
          FormaPlatnosciId = GetMapaPlatnosci(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, zDok.PlatnoscTekst, zDok.Waluta, zDok.Dok_DostawaTekst, 1);

                    if (zDok.PayGiftCard > 0)
                    {
                        FormaPlatnosciSklepId = GetMapaPlatnosci(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, "Karta podarunkowa", zDok.Waluta, zDok.Dok_DostawaTekst, 1);
                    }
        }
                /// Dodawanie kontrahenta
                Stopwatch swKontrahent = new Stopwatch();

                // One-off customer path: no search, edit, payer lookup by symbol or address lookup
                // happens, and the Stopwatch is never started, so the logged customer time is
                // zero. AdreS stays null and idAdresu stays 0, so the document country falls back
                // to klient.CountryId.
                if (d.KontrahentJednorazowy)
                {
                    // With registry data whose tax number is set, the address is built from it
                    // with country "PL", while type, ids, names and phone come from the second
                    // address record.
                    if (!string.IsNullOrEmpty(d.GUS?.Nip))
                    {
                        var tt = (adres)zDok.Adresy[1];
                        
                        adres2 = new adres { Company = true, Nazwa = d.GUS.Nazwa, Kod = d.GUS.KodPocztowy, Miasto = d.GUS.Miejscowosc, Ulica = d.GUS.Adres, Kraj = "PL", NIP = d.GUS.Nip, Typ = tt.Typ, Dokument = tt.Dokument, Id = tt.Id, Imie = tt.Imie, Nazwisko = tt.Nazwisko, Lokal = string.Empty, Numer = string.Empty, Telefon = tt.Telefon , Wojewodztwo = tt.Wojewodztwo};
                    }
                    else
                    {
                        adres2 = (adres)zDok.Adresy[1];
                    }

                    // The placeholder symbol is passed both as the lookup argument and in the
                    // customer and address data; the company name is filled only when the order
                    // has a tax number.
                    idSubiekt = klient.GetJednorazowy("********************", new Kontrahent.Dane { Id = 0, CzyAdresDostawy = false, CzyFirma = false, Imie = zDok.Uzytkownik.Imie, Firma = (zDok.F_NIP != string.Empty) ? zDok.F_Nazwa : string.Empty, FirmaId = 0, Mail = zDok.F_Mail, Nazwisko = zDok.Uzytkownik.Nazwisko, NIP = zDok.F_NIP, PESEL = zDok.Dok_PESEL, REGON = string.Empty, Symbol = "********************", Telefon = zDok.F_Telefon, Ustawienia = new Kontrahent.Opcja { CustomerField = d.CustomerField, FirstName = d.FirstName, czyNIPEU = false, Grupa = 0, FormaPlatnosci = 0, nowyDetal = true, PoziomCeny = 0, Pracownik = 0, PracownikName = string.Empty, pustyNipDetal = true, NieZaznaczajJakoDetalJesliNIPPusty = false } }, new Kontrahent.Adres { KodPocztowy = adres2.Kod, Kraj = adres2.Kraj, Miasto = adres2.Miasto, Nazwa = adres2.Nazwa, PelnaNazwa = adres2.Nazwa, NIP = adres2.NIP, NrDomu = adres2.Numer, NrLokalu = adres2.Lokal, Telefon = adres2.Telefon, Ulica = adres2.Ulica.Replace(",", " "), Symbol = "********************", Wojewodztwo = adres2.Wojewodztwo }, 0);
                    idAdres = klient.GetAdres(idSubiekt, TypAdresu.glowny, null).Id;

                    krajId = klient.CountryId;
        }
        else
        {
                    // Regular customer path: search, optional forced or replaced customer, then
                    // either creation or editing, followed by address lookups.
                    if (!string.IsNullOrEmpty(d.GUS?.Nip))
                    {
                        var ttr = (adres)zDok.Adresy[1];
                        zDok.F_Nazwa = d.GUS.Nazwa;
                        adres2 = new adres { Company = true, Nazwa = d.GUS.Nazwa, Kod = d.GUS.KodPocztowy, Miasto = d.GUS.Miejscowosc, Ulica = d.GUS.Adres, Kraj = "PL", NIP = d.GUS.Nip, Typ = ttr.Typ, Dokument = ttr.Dokument, Id = ttr.Id, Imie = ttr.Imie, Nazwisko = ttr.Nazwisko, Lokal = string.Empty, Numer = string.Empty, Telefon = ttr.Telefon, Wojewodztwo = ttr.Wojewodztwo};
                    }
                    else
                    { 
                        // The billing address is the first type "2" record, falling back to the
                        // second record by position.
                        adres2 = zDok.Adresy.Cast<adres>().Where(a => a.Typ == "2").FirstOrDefault();
                        if (adres2 == null)
                        {
                            adres2 = (adres)zDok.Adresy[1];
                        }
                    }

                    adresDostawy = null;                   

                    // Only one search mode applies, in this order: tax number with mail, tax
                    // number with name, then phone; with none set the search uses SearchType.Brak.
                    var searchType = SearchType.Brak;
                    if (d.CzyNIPemail)
                    {
                        searchType = SearchType.czyNIPEmail;
                    }
                    else if (d.CzyNIPName)
                    {
                        searchType = SearchType.czyNIPName;
                    }
                    else if (d.SearchPhone)
                    {
                        searchType = SearchType.czyTelefon;
                    }

                    // PersonSymbol passes the symbol chosen above, so the customer layer can use
                    // it for person lookups.
                    var customerSku = klient.GetKontrahent(new CustomerInput { Nip = zDok.F_NIP, Mail = zDok.F_Mail, Szukaj = searchType, Symbol = zDok.F_Subiekt, Telefon = zDok.F_Telefon, Nazwa = zDok.F_Nazwa, WithOutPhone = d.WithOutPhone, FirmaId = d.DaneW2S == null ? 0 : d.DaneW2S.FirmaId, SearchAll = d.SearchAll,AlwaysAddPerson = d.AlwaysAddPerson, PersonSymbol = sKontrah });
                    // Kept before the next lines overwrite sKontrah with the found customer's
                    // symbol, so a forced symbol is looked up as originally chosen.
                    var symbolWymuszony = sKontrah;
                    idSubiekt = customerSku.Id;
                    // A found customer with a symbol replaces the chosen symbol; addresses built
                    // below then carry that symbol when the order has no tax number.
                    if (idSubiekt > 0 && !string.IsNullOrEmpty(customerSku.Symbol))
                    {
                        sKontrah = customerSku.Symbol;
                    }

                    // A forced symbol wins over the search result; the id becomes whatever the
                    // layer returns for that symbol.
                    if (forcedSymbol)
                    {
                        idSubiekt = klient.GetKontrahent(symbolWymuszony, d.DaneW2S == null ? 0 : d.DaneW2S.FirmaId);
                    }
                    else if (d.CzyZamienicAdresPodstawowyKontrahenta)
                    {
                        idSubiekt = klient.GetKontrahent(d.SymbolWymuszonegoKontrahenta, d.DaneW2S == null ? 0 : d.DaneW2S.FirmaId);
                        var adresP = klient.GetAdres(idSubiekt, TypAdresu.glowny, null);

                        if (adresP != null && !string.IsNullOrEmpty(adresP.Nazwa))
                        {
                            zDok.F_Nazwa = adresP.Nazwa;
                            zDok.F_NIP = adresP.NIP;

                            adres2 = zDok.Adresy.Cast<adres>().Where(a => a.Typ == "2").FirstOrDefault() ?? (adres)zDok.Adresy[1];
                            adres2.Imie = string.Empty;
                            adres2.Nazwisko = string.Empty;
                            adres2.DeliveryPoint = string.Empty;
                            adres2.Kod = adresP.KodPocztowy;
                            adres2.Kraj = adresP.KrajISO;
                            adres2.Lokal = adresP.NrLokalu;
                            adres2.Ulica = adresP.Ulica;
                            adres2.Miasto = adresP.Miejscowosc;
                            adres2.Nazwa = adresP.Nazwa;
                            adres2.NIP = adresP.NIP;
                        }
                    }

                    // Only this path is timed; the watch stops after the customer block.
                    swKontrahent.Start();

                    int grupaKontrId = 0;
                    // A group name from the order takes precedence and is resolved to an id; an
                    // unknown name (id 0 or less) leaves no group, even when the settings give a
                    // default group.
                    if (zDok.Dok_Grupa != string.Empty)
                    {
                        int gr = klient.GetIdGrupy(zDok.Dok_Grupa);
                        if (gr > 0)
                        {
                            grupaKontrId = gr;
                        }
                    }
                    else if (d.GrupaKontrahenta > 0)
                    {
                        grupaKontrId = d.GrupaKontrahenta;
                    }

                    // Customer data for creation or editing. CzyAdresDostawy is set only when
                    // exactly three address records exist, and the customer is a company only with
                    // a tax number. FirmaId falls back to a new DaneW2S when none is configured.
                    Kontrahent.Dane zDok_Ko = new Kontrahent.Dane
                    {
                        PrefiksSymboluKontrahenta = d.PrefiksSymboluKontrahenta,
                        ConnStr = Conn.ConnStr,
                        AddressWithOutAPI = d.AddressWithOutAPI,
                        SearchAll = d.SearchAll,
                        WyszukajPoSymbolu = d.WyszukajPoSymboluKontrahenta,
                        ISOVIES = zDok.ISOVIES,
                        NIPVIES = zDok.VATVIES,
                        VeriefiedVIES = zDok.VerifiedVIES ?? false,
                        UzyjMiejsceUzyciaKontaktu = d.UzyjMiejsceUzyciaKontakt,
                        ChangeEmail = d.ChangeEmail,
                        ChangeEmailAsDefualtToContact = d.ChangeEmailAsDefualtToContact,
                        Kraj = adres2.Kraj,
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
                        CzyAdresDostawy = zDok.Adresy.Count == 3,
                        Ustawienia = new Kontrahent.Opcja { OnlyCompany= d.OnlyCompany,DefaultReport = d.DefaultReport, DefaultCurency = d.DefaultCurrency, CustomerField = d.CustomerField, FirstName = d.FirstName,Pracownik = d.Pracownik, nowyDetal = d.NowyDetal, PracownikName = d.PracownikName, pustyNipDetal = d.PustyNipDetal, NieZaznaczajJakoDetalJesliNIPPusty = d.NieZaznaczajJakoDetalJesliNIPPusty, czyNIPEU = zDok.Dok_NIPUE == "1" ? true : false, Grupa = grupaKontrId, FormaPlatnosci = FormaPlatnosciId, GiftCard= FormaPlatnosciSklepId, PoziomCeny = d.CennikKontrahenta },
                        SymbolAutoSubiekt = d.SymbolAutoSubiekt,
                        CzyFirma = (zDok.F_NIP != string.Empty) ? true : false,
                        Symbol = sKontrah,
                        Firma = (zDok.F_NIP != string.Empty) ? zDok.F_Nazwa : string.Empty,
                        FirmaId = (d.DaneW2S == null ? new DaneW2S() : d.DaneW2S).FirmaId,
                        DostawcaOdbiorca = d.DostawcaOdbiorca,
                        CennikKontrahenta = d.CennikKontrahenta,
                        AlwaysAddPerson = d.AlwaysAddPerson,
                        AddCustomerKSEF = d.AddCustomerKSEF,
                        UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = d.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow
                    };

                    // Kontrahent here holds zDok_Ko.Id as it is before any creation; for new
                    // customers it is set again after Dodaj fills the id.
                    var pr = new Kontrahent.Pracownik { Imie = zDok.Uzytkownik.Imie, Kontrahent = zDok_Ko.Id, Mail = zDok.F_Mail, TelefonKomorkowy = zDok.F_Telefon, Nazwisko = zDok.Uzytkownik.Nazwisko };

                    // Main address from the billing record. Its symbol is the tax number when
                    // present and the customer symbol otherwise; commas in the street become
                    // spaces, and the contact person is "first last" from the record.
                    zDok_AdrG = new Kontrahent.Adres { KodPocztowy = adres2.Kod, Kraj = adres2.Kraj, Miasto = adres2.Miasto, Nazwa = adres2.Nazwa, PelnaNazwa = adres2.Nazwa, NIP = !string.IsNullOrEmpty(zDok.F_NIP) ? zDok.F_NIP : string.Empty, NrDomu = !string.IsNullOrEmpty(adres2.Numer) ? adres2.Numer : string.Empty, NrLokalu = !string.IsNullOrEmpty(adres2.Lokal) ? adres2.Lokal : string.Empty, Symbol = !string.IsNullOrEmpty(zDok.F_NIP) ? zDok.F_NIP : sKontrah, Telefon = !string.IsNullOrEmpty(adres2.Telefon) ? adres2.Telefon : string.Empty, Ulica = adres2.Ulica.Replace(",", " "), Osoba = $"{adres2.Imie} {adres2.Nazwisko}", Wojewodztwo = !string.IsNullOrEmpty(adres2.Wojewodztwo) ? adres2.Wojewodztwo : string.Empty };

                    if (!string.IsNullOrWhiteSpace(zDok.F_Telefon2))
                    {
                        // A second order phone becomes the delivery phone and wins over the phone
                        // from the delivery address below.
                        zDok_Ko.TelefonDostawa = zDok.F_Telefon2;
                    }

                    // Parcel-point delivery: with PaczkomatAdres on and a non-blank point code,
                    // the delivery address is named after the point and carries it as
                    // DeliveryPoint. Street, city and postal code come from the third record if
                    // there is one; otherwise they are empty with country "PL".
                    if (d.PaczkomatAdres && zDok.Dok_Paczkomat != null && !string.IsNullOrWhiteSpace(zDok.Dok_Paczkomat.Trim()))
                    {
                        if (zDok.Adresy.Count == 3)
                        {
                            adresDostawy = zDok.Adresy.Cast<adres>().Where(a => a.Typ == "3").FirstOrDefault();
                            if (adresDostawy == null)
                            {
                                adresDostawy = (adres)zDok.Adresy[2];
                            }
                        }
                        else
                        {
                            adresDostawy = null;
                        }
                        zDok_AdrDost = new Kontrahent.Adres { KodPocztowy = adresDostawy != null? adresDostawy.Kod : string.Empty, Kraj = adresDostawy != null? adresDostawy.Kraj : "PL", Miasto = adresDostawy != null? adresDostawy.Miasto : string.Empty, Nazwa = $"Paczkomat {zDok.Dok_Paczkomat.Trim()}", PelnaNazwa = $"Paczkomat {zDok.Dok_Paczkomat.Trim()}", NIP = string.Empty, NrDomu = string.Empty, NrLokalu = string.Empty, Symbol = !string.IsNullOrEmpty(zDok.F_NIP) ? zDok.F_NIP : sKontrah, Telefon = adresDostawy != null ? adresDostawy.Telefon : string.Empty, Ulica = adresDostawy != null? adresDostawy.Ulica.Replace(",", " ") : string.Empty, Osoba = adresDostawy != null ? $"{adresDostawy.Imie} {adresDostawy.Nazwisko}" : string.Empty, DeliveryPoint = zDok.Dok_Paczkomat.Trim(), Wojewodztwo = adresDostawy != null && !string.IsNullOrEmpty(adresDostawy.Wojewodztwo) ? adresDostawy.Wojewodztwo : string.Empty };
                    }
                    else if (zDok.Adresy.Count == 3)
                    {
                        adresDostawy = zDok.Adresy.Cast<adres>().Where(a => a.Typ == "3").FirstOrDefault();
                        if (adresDostawy == null)
                        {
                            adresDostawy = (adres)zDok.Adresy[2];
                        }

                        var name = adresDostawy.Nazwa;
                        if (zDok.F_NIP != string.Empty || adresDostawy.Company)
                        {
                            // For companies with KontrahentFirmaImieNazwisko on, the person's
                            // names are appended unless the name already equals them. Example:
                            // Nazwa "Firma", Imie "A", Nazwisko "B" gives "Firma A B"; Nazwa "A B"
                            // stays "A B".
                            if (d.KontrahentFirmaImieNazwisko && adresDostawy.Nazwa != $"{adresDostawy.Imie} {adresDostawy.Nazwisko}")
                            {
                                name = $"{adresDostawy.Nazwa} {adresDostawy.Imie} {adresDostawy.Nazwisko}";
                            }
                        }

                        zDok_AdrDost = new Kontrahent.Adres { KodPocztowy = adresDostawy.Kod, Kraj = adresDostawy.Kraj, Miasto = adresDostawy.Miasto, Nazwa = name, PelnaNazwa = name, NIP = string.Empty, NrDomu = !string.IsNullOrEmpty(adresDostawy.Numer) ? adresDostawy.Numer : string.Empty, NrLokalu = !string.IsNullOrEmpty(adresDostawy.Lokal) ? adresDostawy.Lokal : string.Empty, Symbol = !string.IsNullOrEmpty(zDok.F_NIP) ? zDok.F_NIP : sKontrah, Telefon = !string.IsNullOrEmpty(adresDostawy.Telefon) ? adresDostawy.Telefon : string.Empty, Ulica = adresDostawy.Ulica.Replace(",", " "), Osoba = $"{adresDostawy.Imie} {adresDostawy.Nazwisko}", DeliveryPoint = !string.IsNullOrEmpty(adresDostawy.DeliveryPoint) ? adresDostawy.DeliveryPoint : string.Empty, Wojewodztwo = !string.IsNullOrEmpty(adresDostawy.Wojewodztwo) ? adresDostawy.Wojewodztwo : string.Empty };
                        if (string.IsNullOrWhiteSpace(zDok_Ko.TelefonDostawa) && !string.IsNullOrWhiteSpace(adresDostawy.Telefon))
                        {
                            zDok_Ko.TelefonDostawa = zDok_AdrDost.Telefon;
                        }
                    }
                    else
                    {
                        zDok_AdrDost = new Kontrahent.Adres { KodPocztowy = adres2.Kod, Kraj = adres2.Kraj, Miasto = adres2.Miasto, Nazwa = adres2.Nazwa, PelnaNazwa = adres2.Nazwa, NIP = string.Empty, NrDomu = !string.IsNullOrEmpty(adres2.Numer) ? adres2.Numer : string.Empty, NrLokalu = !string.IsNullOrEmpty(adres2.Lokal) ? adres2.Lokal : string.Empty, Symbol = !string.IsNullOrEmpty(zDok.F_NIP) ? zDok.F_NIP : sKontrah, Telefon = !string.IsNullOrEmpty(adres2.Telefon) ? adres2.Telefon : string.Empty, Ulica = adres2.Ulica.Replace(",", " "), Osoba = $"{adres2.Imie} {adres2.Nazwisko}", Wojewodztwo = !string.IsNullOrEmpty(adres2.Wojewodztwo) ? adres2.Wojewodztwo : string.Empty };
                    }

                    // An order that names an ERP symbol must point at an existing customer; it is
                    // never created, and a missing one ends the import at the check after this
                    // block.
                    if (!string.IsNullOrEmpty(zDok.F_Subiekt))
                    {
                        // szukanie po określonym symbolu
                        if (idSubiekt <= 0)
                        {
                            IsErrorKontrahent = true;
                            ErrMsg = string.Format("W bazie programu nie znaleziono kontrahenta o symbolu *{0}*. Podanie znacznika F_Subiekt wymaga istenienia kontrahenta w programie.", zDok.F_Subiekt);
                        }
                    }
                    else
                    {
                        if (idSubiekt <= 0)
                        {
                            // Dodawanie kontrahenta
                            if (!IsErrorKontrahent && !klient.Dodaj(zDok_Ko, zDok_AdrG, zDok_AdrDost))
                            {
                                IsErrorKontrahent = true;
                                ErrMsg = klient.ErrMsg;
                                if (klient.EventID > 0)
                                {
                                    o.EventID = klient.EventID;
                                }
                                else if (klient.ErrMsg.Contains("e-mail kontaktu nie jest w prawidłowym formacie"))
                                {
                                    o.EventID = (int)EventType.CustomerMailInvalid;
                                }

                                return false;
                            }

                            // The two extra-field writes only run when both the order value and
                            // the field name setting are present; their failures flag an error but
                            // let the following steps be skipped rather than return here.
                            if (!string.IsNullOrEmpty(zDok.Ebay_nick) && !string.IsNullOrEmpty(d.ebayNick) && !klient.ZmienPoleDodatkowe(d.ebayNick, zDok.Ebay_nick, zDok_Ko.Id))
                            {
                                IsErrorKontrahent = true;
                                ErrMsg = klient.ErrMsg;
                            }

                            if (!string.IsNullOrEmpty(zDok.Ebay_kraj) && !string.IsNullOrEmpty(d.ebayPochodzenie) && !klient.ZmienPoleDodatkowe(d.ebayPochodzenie, zDok.Ebay_kraj, zDok_Ko.Id))
                            {
                                IsErrorKontrahent = true;
                                ErrMsg = klient.ErrMsg;
                            }

                            // Dodaj has filled zDok_Ko.Id; from here on the new customer id is
                            // used for the contact person and the document.
                            idSubiekt = zDok_Ko.Id;
                            pr.Kontrahent = zDok_Ko.Id;
                            if (!d.WithOutEmployee && !IsErrorKontrahent && !klient.DodajPracownika(pr))
                            {
                                IsErrorKontrahent = true;
                                ErrMsg = klient.ErrMsg;
                            }

                            // For program ids other than 2 and 7, the main address, main phone,
                            // delivery address and delivery phone are written one by one, and each
                            // step is skipped once an earlier one has flagged an error.
                            if (d.IdProgramu != 2 && d.IdProgramu != 7) //Symfonia oferta i symfonia zamówienia
                            {
                                if (!IsErrorKontrahent && !klient.DodajAdres(zDok_Ko.Id, zDok_AdrG, TypAdresu.glowny))
                                {
                                    if (klient.EventID > 0)
                                    {
                                        o.EventID = klient.EventID;
                                    }
                                    ErrMsg = klient.ErrMsg;
                                    IsErrorKontrahent = true;
                                }
                                else
                                {
                                    idAdres = zDok_AdrG.Id;

                                    if (!string.IsNullOrWhiteSpace(zDok.F_Telefon) && !IsErrorKontrahent)
                                    {
                                        if (!klient.DodajTelefon(new Kontrahent.Telefon { IdAdresu = idAdres, Numer = zDok.F_Telefon, RodzajTelefonu = 2, Nazwa = "Telefon podstawowy", CzyPodstawowy = true }))
                                        {
                                            ErrMsg = klient.ErrMsg;
                                            IsErrorKontrahent = true;
                                        }
                                    }

                                    if (zDok_AdrDost != null)
                                    {
                                        // The delivery address is written through ZmienAdres, and
                                        // its id is kept only when no error is flagged.
                                        if (!IsErrorKontrahent && !klient.ZmienAdres(zDok_Ko.Id, zDok_AdrDost, TypAdresu.dostawy))
                                        {
                                            if (klient.EventID > 0)
                                            {
                                                o.EventID = klient.EventID;
                                            }
                                            ErrMsg = klient.ErrMsg;
                                            IsErrorKontrahent = true;
                                        }
                                        else if(!IsErrorKontrahent)
                                        {
                                            idAdresu = zDok_AdrDost.Id;
                                        }

                                        if (!string.IsNullOrWhiteSpace(zDok_AdrDost.Telefon) && !IsErrorKontrahent)
                                        {
                                            // The delivery phone is added as a second, non-primary
                                            // number of type 2.
                                            if (!klient.DodajTelefon(new Kontrahent.Telefon { IdAdresu = idAdres, Numer = zDok_AdrDost.Telefon, RodzajTelefonu = 2, Nazwa = "Telefon z adresu dostawy", CzyPodstawowy = false }))
                                            {
                                                ErrMsg = klient.ErrMsg;
                                                IsErrorKontrahent = true;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (d.IdProgramu == 7 && zDok_AdrG.Id > 0)
                            {
                                idAdres = zDok_AdrG.Id;
                                if (zDok_AdrDost.Id > 0)
                                {
                                    idAdresu = zDok_AdrDost.Id;
                                }
                            }
                        }
                        else
                        {
                            // edycja konta
                            if (idSubiekt > 0 && !czyNieZmieniajAdresu)
                            {
                                // With EdytujKontr on, the customer record update is skipped and
                                // the else-branch still runs address and phone updates. A failed
                                // update returns at once and sets the invalid-mail event for that
                                // message.
                                if (!IsErrorKontrahent && !d.EdytujKontr && !klient.ZmienKontrahenta(idSubiekt, zDok_Ko))
                                {
                                    IsErrorKontrahent = true;
                                    ErrMsg = klient.ErrMsg;
                                    if(klient.ErrMsg.Contains("e-mail kontaktu nie jest w prawidłowym formacie"))
                                    {
                                        o.EventID = (int)EventType.CustomerMailInvalid;
                                    }

                                    return false;
                                }
                                else
                                {
                                    if (!d.EdytujKontr && !string.IsNullOrEmpty(zDok.Ebay_nick) && !string.IsNullOrEmpty(d.ebayNick) && !klient.ZmienPoleDodatkowe(d.ebayNick, zDok.Ebay_nick, idSubiekt))
                                    {
                                        IsErrorKontrahent = true;
                                        ErrMsg = klient.ErrMsg;
                                    }

                                    if (!d.EdytujKontr && !string.IsNullOrEmpty(zDok.Ebay_kraj) && !string.IsNullOrEmpty(d.ebayPochodzenie) && !klient.ZmienPoleDodatkowe(d.ebayPochodzenie, zDok.Ebay_kraj, idSubiekt))
                                    {
                                        IsErrorKontrahent = true;
                                        ErrMsg = klient.ErrMsg;
                                    }

                                    if (!IsErrorKontrahent)
                                    {
                                        // The main address is rewritten unless AdresNoChange is on
                                        // and the layer reports that a main address already
                                        // exists; a failed rewrite returns false at once.
                                        if (!d.AdresNoChange || !klient.IsMainAddress)
                                        {
                                            if (!klient.ZmienAdres(idSubiekt, zDok_AdrG, TypAdresu.glowny))
                                            {
                                                if(klient.EventID > 0)
                                                {
                                                    o.EventID = klient.EventID;
                                                }

                                                IsErrorKontrahent = true;
                                                ErrMsg = klient.ErrMsg;
                                                return false;
                                            }
                                        }
                                    }

                                    // Provisional; both address ids are read again from the ERP
                                    // after this block.
                                    idAdres = zDok_AdrG.Id;
                                    // Holds the main phone written here so the delivery phone
                                    // below is not written again when it is the same number.
                                    string telefonClient = string.Empty;
                                    if (d.AktualizujTelefon && !IsErrorKontrahent)
                                    {
                                        if (!klient.ZmienTelefon(new Kontrahent.Telefon { IdKontrahenta = idSubiekt, IdAdresu = idAdres, Numer = zDok.F_Telefon, RodzajTelefonu = 2, Nazwa = "Telefon podstawowy", CzyPodstawowy = true }))
                                        {
                                            IsErrorKontrahent = true;
                                            ErrMsg = klient.ErrMsg;
                                        }
                                        else
                                        {
                                            telefonClient = zDok.F_Telefon;
                                        }
                                    }

                                    if (zDok_AdrDost != null)
                                    {
                                        // The delivery address is written unless Adres2NoChange is
                                        // on and one already exists; Adres2NoChangeAddNewDelivery
                                        // forces the write and is passed on in the address so the
                                        // layer can add a new one.
                                        if (!d.Adres2NoChange || !klient.IsDeliveryAddress || d.Adres2NoChangeAddNewDelivery)
                                        {
                                            zDok_AdrDost.Adres2NoChangeAddNewDelivery = d.Adres2NoChangeAddNewDelivery;
                                            if (!IsErrorKontrahent && !klient.ZmienAdres(idSubiekt, zDok_AdrDost, TypAdresu.dostawy))
                                            {
                                                if (klient.EventID > 0)
                                                {
                                                    o.EventID = klient.EventID;
                                                }
                                                IsErrorKontrahent = true;
                                                ErrMsg = klient.ErrMsg;
                                            }
                                            else if (!IsErrorKontrahent)
                                            {
                                                idAdresu = zDok_AdrDost.Id;
                                            }

                                            // Example: main and delivery phones both "600000000"
                                            // write only once; the delivery number is written only
                                            // when AktualizujTelefon is on.
                                            if (!string.IsNullOrEmpty(zDok_AdrDost.Telefon) && zDok_AdrDost.Telefon != telefonClient && d.AktualizujTelefon)
                                            {
                                                if (!klient.ZmienTelefon(new Kontrahent.Telefon { IdKontrahenta = idSubiekt, IdAdresu = idAdres, Numer = zDok_AdrDost.Telefon, RodzajTelefonu = 2, Nazwa = "Telefon z adresu dostawy", CzyPodstawowy = false }))
                                                {
                                                    ErrMsg = klient.ErrMsg;
                                                    IsErrorKontrahent = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

          // Any flagged customer, address, phone or field error ends the import here with the last
          // message stored in ErrMsg.
          if (IsErrorKontrahent)
          {
            return false;
          }

          o.AddDebug(new InputDebug { Start = start, Description = "Dodawanie kontrahenta" });
          AddLogMessage("Dodawanie kontrahenta.", d.evLog, d.ErrorLogCmd);

          // The delivery address lookup is narrowed by postal code and street so the address just
          // written or matched is found.
          if (zDok_AdrDost != null)
          {
            AdreDSzukaj = new OpcjaSzukaj();
            AdreDSzukaj.KodPocztowy = zDok_AdrDost.KodPocztowy;
            AdreDSzukaj.UlicaLokal = zDok_AdrDost.Ulica;
          }
                    // The main address is read back from the ERP, because the ids set above may be
                    // provisional or missing for existing customers.
                    AdreS = klient.GetAdres(idSubiekt, TypAdresu.glowny, null);

                    // Ochrona przed pustym odbiorcą
                    if (AdreS.IsEmpty)
                    {
                        //Sfera pusty kontrahent
                        if(d.IdProgramu == 2 || d.IdProgramu == 7)
                        {
                            IsErrorKontrahent = true;
                            o.AddDebug(new InputDebug { Start = start, Description = "Wykryto pustego kontrahenta! Prosimy o kontakt z support.example." });
                            AddLogMessage("Wykryto pustego kontrahenta! Prosimy o kontakt z support.example.", d.evLog, d.ErrorLogCmd);
                            ErrMsg = "Wykryto pustego kontrahenta! Prosimy o kontakt z support.example.";
                            return false;
                        }
                    }

          // The delivery address found is the one used on the document; its place-of-delivery id
          // is copied to zDok_AdrDost, which later reaches the order layer.
          AdreD = klient.GetAdres(idSubiekt, TypAdresu.dostawy, AdreDSzukaj);
          idAdres = AdreS.Id;
          idAdresu = AdreD.Id;
          krajId = AdreS.Kraj;

          if(AdreD.MiejsceDostawyId > 0)
          {
            zDok_AdrDost.MiejsceDostawyId = AdreD.MiejsceDostawyId;
          }

          // Without a delivery address the main address serves as delivery address, e.g. AdreS.Id
          // 15 and AdreD.Id 0 give 15 for both.
          if (idAdresu < 1)
          {
            idAdresu = idAdres;
          }
        }

        swKontrahent.Stop();
        this.AddLogMessage($"Czas kontrahenta: {swKontrahent.Elapsed.TotalSeconds}s", d.evLog, d.ErrorLogCmd, EventType.ClientAdded);

                // Reports to the caller whether the customer layer marked the customer as newly
                // added during this import.
                if (klient.IsAdded)
                {
                  o.CustomerIsAdded = true;
                }
                else
                {
                  o.CustomerIsAdded = false;
                }

                if (IsErrorKontrahent)
                {
                  return false;
                }

                // The recipient also pays unless the order names a payer with a tax number.
                int idPlatnik = idSubiekt;
                int idAdrPlatnika = idAdres;

                /// Dodawanie płatnika.
                if (zDok.Platnik != null && !string.IsNullOrEmpty(zDok.Platnik.NIP))
                {
                    // The payer is searched by tax number only; when none is found it is created
                    // as a company whose symbol is its tax number.
                    var platnikSku = klient.GetKontrahent(new CustomerInput { Nip = zDok.Platnik.NIP });
                    if (platnikSku != null && platnikSku.Id > 0)
                    {
                        idPlatnik = platnikSku.Id;
                    }
                    else
                    {
                        var platnik = new Kontrahent.Dane { NIP = zDok.Platnik.NIP, Firma = zDok.Platnik.Nazwa, CzyFirma = true, Symbol = zDok.Platnik.NIP, ConnStr = Conn.ConnStr, AddressWithOutAPI = d.AddressWithOutAPI, SearchAll = d.SearchAll, WyszukajPoSymbolu = false, ISOVIES = $"", NIPVIES = $"", VeriefiedVIES = false, UzyjMiejsceUzyciaKontaktu = false, ChangeEmail = false, ChangeEmailAsDefualtToContact = false, Kraj = zDok.Platnik.Kraj, LoginAllegro = $"", Waluta = zDok.Waluta, Mail = $"", PESEL = $"", Platnosci = this.dtPlatnosci, REGON = $"", Telefon = $"", Imie = $"", Nazwisko = $"", CzyAdresDostawy = false, Ustawienia = new Kontrahent.Opcja { OnlyCompany = d.OnlyCompany,DefaultReport = d.DefaultReport, DefaultCurency = d.DefaultCurrency, CustomerField = d.CustomerField, FirstName = false, Pracownik = 0, nowyDetal = d.NowyDetal, PracownikName = $"", pustyNipDetal = d.PustyNipDetal, NieZaznaczajJakoDetalJesliNIPPusty = d.NieZaznaczajJakoDetalJesliNIPPusty, czyNIPEU = false, Grupa = 0, FormaPlatnosci = FormaPlatnosciId, GiftCard = 0, PoziomCeny = 0 }, SymbolAutoSubiekt = d.SymbolAutoSubiekt, FirmaId = (d.DaneW2S == null ? new DaneW2S() : d.DaneW2S).FirmaId, DostawcaOdbiorca = false, CennikKontrahenta = d.CennikKontrahenta, AlwaysAddPerson = false, AddCustomerKSEF = d.AddCustomerKSEF, UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = d.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow };
                        var adrPl = new Kontrahent.Adres { KodPocztowy = zDok.Platnik.Kod, Kraj = zDok.Platnik.Kraj, Miasto = zDok.Platnik.Miasto, Nazwa = zDok.Platnik.Nazwa, PelnaNazwa = zDok.Platnik.Nazwa, NIP = zDok.Platnik.NIP, NrDomu = zDok.Platnik.Numer, NrLokalu = zDok.Platnik.Lokal, Ulica = zDok.Platnik.Ulica, Telefon = zDok.Platnik.Telefon };
                        // A payer that cannot be added stops the import with the customer
                        // layer's message. The payer address is used as both main and delivery
                        // address.
                        if (klient.Dodaj(platnik, adrPl, adrPl))
                        {
                            idPlatnik = platnik.Id;
                        }
                        else
                        {
                            IsErrorKontrahent = true;
                            ErrMsg = klient.ErrMsg;
                            return false;
                        }
                    }

                    // The payer's main address is read after the lookup or creation; an id of 0 or
                    // less keeps the recipient's address as payer address.
                    var adrPlatnik = klient.GetAdres(idPlatnik, TypAdresu.glowny, null);
                    if (adrPlatnik != null && adrPlatnik.Id > 0)
                    {
                        idAdrPlatnika = adrPlatnik.Id;
                    }
                }

        // No later step uses the customer layer; a payer for another company is handled through
        // PrzetworzKontrahentaDoFirmy instead.
        klient = null;

        // Issue and stock dates come from the order date. The completion date starts there and is
        // pushed by DeliveryTime days, e.g. order date plus 3, or else replaced by DataRealizacji.
        var deliveryDate = DateTimeHelper.ParseString(zDok.Data);
        var discountDate = DateTimeHelper.ParseString(zDok.Data);

                if (zDok.DeliveryTime != null && zDok.DeliveryTime > 0)
                {
                    discountDate = discountDate.AddDays(Convert.ToInt32(zDok.DeliveryTime));
                }
                else if (!string.IsNullOrEmpty(zDok.DataRealizacji))
                {
                    discountDate = DateTimeHelper.ParseString(zDok.DataRealizacji);
                }

        // Parsed order fields: Kod becomes the document Id, an OwnerId of 4 changes the title, and
        // a positive CategoryId wins over the configured category.
        int Kod = IntHelper.ParseString(zDok.KluczObcy);
        int RodzajOperacjiVat = IntHelper.ParseString(zDok.Dok_RodzajOperacjiVat);
        int OwnerId = IntHelper.ParseString(zDok.Typ);
        int CategoryId = IntHelper.ParseString(zDok.Dok_KatId);
        int Magazyn = d.MagazynGlowny;
        string Uwagi2 = string.Empty;

        // Paragon nie fiskalny gdy brak NIP
        if (d.FakturaCzyParagonJesliBrakNIPU && string.IsNullOrWhiteSpace(zDok.F_NIP) && zDok.Dok_Dokument.ToLower() == "faktura")
        {
          zDok.Dok_Dokument = "Paragon";
        }
        if (zDok.PlatnoscTekst != string.Empty)
        {
          Uwagi2 += $"{(Uwagi2 != string.Empty ? " , " : string.Empty)} Płatność:{zDok.PlatnoscTekst}{Environment.NewLine}";
        }

        if (zDok.Uwaga != string.Empty)
        {
          Uwagi2 += $"{(Uwagi2 != string.Empty ? " , " : string.Empty)} Notatka:{zDok.Uwaga}{Environment.NewLine}";
        }

                // Uwagi gathers named elements that Stworz later turns into the note text and the
                // custom fields; extra order fields are handed over first.
                Uwagi uwagi = new Uwagi(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza);
                if (zDok.AdditionalFields != null && zDok.AdditionalFields.Count > 0)
                {
                    uwagi.AdditionalValues = zDok.AdditionalFields;
                }

                // With three address records, the third by position goes into the "Dostawa"
                // element and sets the delivery country. Example: Ulica "Main", Numer "5", Lokal
                // "2" give "Main 5/2"; without Numer only the street is used.
                if (zDok.Adresy.Count == 3)
        {
          string addressWZ = string.Empty;
          adres zDok_AdrD = (adres)zDok.Adresy[2];

          if (zDok_AdrD.Lokal == string.Empty && zDok_AdrD.Numer != string.Empty)
          {
            addressWZ = $"{zDok_AdrD.Ulica} {zDok_AdrD.Numer}";
          }
          else if (zDok_AdrD.Lokal != string.Empty && zDok_AdrD.Numer != string.Empty)
          {
            addressWZ = $"{zDok_AdrD.Ulica} {zDok_AdrD.Numer}/{zDok_AdrD.Lokal}";
          }
          else
          {
            addressWZ = zDok_AdrD.Ulica;
          }

          // kraj_dostawy stays empty with fewer than three records; it feeds the delivery VAT
          // lookup and the "Kraj dostawy" element.
          kraj_dostawy = zDok_AdrD.Kraj;
          uwagi.DodajElement("Dostawa", $"{addressWZ},{zDok_AdrD.Kod} {zDok_AdrD.Miasto} {zDok_AdrD.Kraj}, {zDok_AdrD.NIP}  Nazwa: {(zDok.F_NIP != string.Empty && d.KontrahentFirmaImieNazwisko ? $"{zDok_AdrD.Nazwa} {zDok_AdrD.Imie} {zDok_AdrD.Nazwisko}" : zDok_AdrD.Nazwa)}");
        }

        // Without delivery text the form of delivery is read from lines. For lines with Id 999999
        // whose cleaned name is longer than 15 characters, the first 15 characters are dropped;
        // other lines qualify when their name holds "koszty dostawy". Each qualifying line adds
        // its own element.
        if (zDok.Dok_DostawaTekst == string.Empty)
        {
          foreach (dok_line zDok_Linia in zDok.Linie)
          {
            // The name is lower-cased and "koszty dostawy" removed, e.g. "Koszty dostawy Kurier"
            // becomes "kurier".
            string forma_dostawy = zDok_Linia.Nazwa.ToLower().Replace("koszty dostawy", string.Empty).Trim();

            if (zDok_Linia.Id == 999999 && forma_dostawy.Length > 15 && forma_dostawy.Length > 0)
            {
              uwagi.DodajElement("Forma dostawy", forma_dostawy.Substring(15));
            }
            else if (zDok_Linia.Id == 999999 && forma_dostawy.Length > 0)
            {
              uwagi.DodajElement("Forma dostawy", forma_dostawy);
            }
            else if (zDok_Linia.Nazwa.ToLower().Contains("koszty dostawy") && forma_dostawy.Length > 0)
            {
              uwagi.DodajElement("Forma dostawy", forma_dostawy);
            }
          }
                }
        else
                {
          uwagi.DodajElement("Forma dostawy", zDok.Dok_DostawaTekst);
                }

                // Only dates after the year 2000 are shown, which filters defaults such as
                // DateTime.MinValue.
                if (zDok.ShippingDateDelayed != null && zDok.ShippingDateDelayed?.Year > 2000)
                {
                    uwagi.DodajElement("Termin wysyłki", zDok.ShippingDateDelayed?.ToShortDateString());
                }

                uwagi.DodajElement("Godziny otwarcia", zDok.CompanyOpenHours);
                uwagi.DodajElement("UwagaShipping", zDok.UwagaShipping);
                uwagi.DodajElement("Płatność", zDok.PlatnoscTekst);
                uwagi.DodajElement("KGO", zDok.KGO);
                uwagi.DodajElement("Numer listu", zDok.Dok_NumerPrzesylki);
                uwagi.DodajElement("Notatka", zDok.Uwaga);
                uwagi.DodajElement("Notatka_2", zDok.UwagaHandlowiec);
        uwagi.DodajElement("Telefon", zDok.F_Telefon);
        uwagi.DodajElement("Telefon dostawy", !string.IsNullOrEmpty(zDok.F_Telefon2) ? zDok.F_Telefon2 : zDok.F_Telefon);
        uwagi.DodajElement("Dokument", zDok.Dok_Dokument);
        uwagi.DodajElement("Zapłacono", zDok.Dok_Zaplacono.ToString());
        uwagi.DodajElement("Paczkomat", zDok.Dok_Paczkomat);
        uwagi.DodajElement("Allegro One Box", zDok.Dok_AllegroOneBox);
        uwagi.DodajElement("Allegro One Punkt", zDok.Dok_AllegroOnePunkt);
        uwagi.DodajElement("E-mail", zDok.F_Mail);
        uwagi.DodajElement("Status płatności", zDok.PlatnoscStatus);
        uwagi.DodajElement("NickAllegro", zDok.Allegro_nick);
        uwagi.DodajElement("Punkt odbioru", zDok.Dok_PunktOdbioru);
                // Zero packages is stored as one, both in the note and on the order object.
                if (zDok.Dok_IloscPaczek == 0)
                {
                    zDok.Dok_IloscPaczek = 1;
                }

        uwagi.DodajElement("Dodatkowa usługa przed spakowaniem", zDok.ServiceTension ? "1" : "0");
        uwagi.DodajElement("Ilość paczek", zDok.Dok_IloscPaczek.ToString());
        uwagi.DodajElement("Numer transakcji", zDok.NumerTransakcji);
        uwagi.DodajElement("Transakcja płatności", zDok.PlatnoscTransakcja);
        uwagi.DodajElement("Źrodło dokumentu", zDok.ZrodloDokumentu);
        uwagi.DodajElement("NIP", zDok.F_NIP);
                uwagi.DodajElement("Koszty dostawy zamówienia", zDok.KosztyDostawy.ToString());
                uwagi.DodajElement("Identyfikator przesyłki", zDok.DeliveryId);

                // The seller account id is turned into a login name through the settings database
                // before being added.
                if (zDok.IdKontaSprzedajacego != 0)
                {
                    uwagi.DodajElement("Id konta sprzedawcy", GetLoginAllegro(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, zDok.IdKontaSprzedajacego));
                }
        
                uwagi.DodajElement("Data transakcji", zDok.DataTransakcji.ToString());
                // The order number shown prefers the replacement number unless
                // WithOutReplaceNumber is on, then a comma-joined list of merged orders, e.g.
                // "101,102", then the order's own number.
                if (!d.WithOutReplaceNumber && !string.IsNullOrEmpty(zDok.NumerReplace))
                {
                    uwagi.DodajElement("Numer zamówienia", zDok.NumerReplace);
                }
                else if (zDok.ManyOrders != null && zDok.ManyOrders.Count() > 0)
                {
                    uwagi.DodajElement("Numer zamówienia", string.Join(",", zDok.ManyOrders.Select(a => a.Number)));
                }
                else
                {
                    uwagi.DodajElement("Numer zamówienia", zDok.Numer);
                }

        uwagi.DodajElement("Numer zamówienia i dostawa", $"{zDok.Numer}/{zDok.Dok_DostawaTekst}");
        
                if (!string.IsNullOrEmpty(zDok.GUID))
        {
                    uwagi.DodajElement("Identyfikator zamówienia", zDok.GUID);
        }
        else
        {
          uwagi.DodajElement("Identyfikator zamówienia", zDok.Id.ToString());
        }
                // The status id is shown by its name from the settings database.
                uwagi.DodajElement("Status", GetStatusName(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, zDok.Status));
                uwagi.DodajElement("Pole dodatkowe 1", zDok.PoleDodatkowe1);
                uwagi.DodajElement("Pole dodatkowe 2", zDok.PoleDodatkowe2);
                uwagi.DodajElement("Dostawa za pobraniem", zDok.CzyDostawaPobranie);
                uwagi.DodajElement("Nazwa kontrahenta", zDok.F_Nazwa);
                uwagi.DodajElement("Kraj dostawy", kraj_dostawy);
                uwagi.DodajElement("Kwota brutto zamówienia", zDok.Suma.ToString());
                uwagi.DodajElement("Atrybut z pozycji", zDok.Attribut2Field);

                if (zDok.IdUstawienia > 0)
                {
                    uwagi.DodajElement("Identyfikator ustawienia", zDok.IdUstawienia.ToString());
                }

        if (zDok.Dok_KwotaPobrania != null && zDok.Dok_KwotaPobrania > 0.0M)
        {
          uwagi.DodajElement("Kwota pobrania", zDok.Dok_KwotaPobrania.ToString());
        }

        // Any paid amount that differs from the order sum is shown as an advance, including zero.
        if (zDok.Dok_Zaplacono != zDok.Suma)
        {
          uwagi.DodajElement("Kwota zaliczki", zDok.Dok_Zaplacono.ToString());
        }

        if(zDok.PayGiftCard != null && zDok.PayGiftCard > 0.0M)
        {
          uwagi.DodajElement("Kwota karty podarunkowej", $"{zDok.PayGiftCard}");
        }
        if(!string.IsNullOrEmpty(zDok.PayGiftCardNumber))
        {
          uwagi.DodajElement("Karta podarunkowa", $"{zDok.PayGiftCardNumber}");
        }
                if (zDok.TimeToSend != null)
                {
                    uwagi.DodajElement("Czas na wysłanie", zDok.TimeToSend?.ToString("yyyy-MM-dd HH:mm:ss"));
                }

                if (zDok.ExpectedDeliveryTime != null)
                {
                    uwagi.DodajElement("Przewidywany czas dostawy", zDok.ExpectedDeliveryTime?.ToString("yyyy-MM-dd"));
                }

                // Stworz builds the final note text from all elements, replacing the payment and
                // remark text built a few steps earlier.
                uwagi.DodajUwage(zDok);
                Uwagi2 = uwagi.Stworz(d.IdUstawienia, d.UwagiWithoutNewLine, false, false);
        var polaWlasne = uwagi.UwagiPoleWlasne;

        // For program id 1 the custom fields are passed through ReplaceFields with the ERP
        // connection string before going to the document.
        if (d.IdProgramu == 1)
        {
          polaWlasne = ReplaceFields(Conn.ConnStr, polaWlasne, -8);
        }

        IZamowienia subiektZ;
        // The order layer is chosen by program id and shares the connection, transaction and API
        // address with the customer layer.
        subiektZ = Fabryka.GetZamowienia(d.IdProgramu);
        subiektZ.Conn = Conn.Dane.Conn;
        subiektZ.Trans = Conn.Dane.Trans;
        subiektZ.UrlAPI = Conn.Dane.UrlAPI;
                subiektZ.ConnectionInfo = this.ConnectionInfo;

                // Lines tagged ".MAG." can carry a warehouse id after the last dot. Example:
                // "ABC.MAG.3" with 3 in MultiplicationWarehouse becomes "ABC" and records
                // warehouse 3. The document warehouse changes only when exactly one entry was
                // recorded, so two lines with the same id leave it unchanged.
                if (d.IsMultiplicationWarehouse)
        {
          List<int> listAdd = new List<int>();
          foreach (dok_line item in zDok.Linie)
          {
            if (item.Symbol.Contains(".MAG."))
            {
              var split = item.Symbol.Split('.');
              if (split.Length > 1)
              {
                var nameMag = split.LastOrDefault();
                if (!string.IsNullOrEmpty(nameMag))
                {
                  var chekmagId = 0;
                  if (int.TryParse(nameMag, out chekmagId) && d.MultiplicationWarehouse.Where(a => a == chekmagId).Count() > 0)
                  {
                    listAdd.Add(chekmagId);
                    item.Symbol = split.FirstOrDefault();
                  }
                }
              }
            }
          }

          if (listAdd.Count == 1)
          {
            zDok.Dok_Magazyn = listAdd.FirstOrDefault().ToString();
          }
        }

                // Warehouse order from the settings; it limits named warehouses below and drives
                // stock checks and rotation.
                var kolejnosc = GetKolejnosc(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza);

                int magShop = 0;
                // A numeric positive Dok_Magazyn is used directly as the document warehouse; a
                // non-numeric one is looked up by name and used only when it is in the warehouse
                // order.
                if (int.TryParse(zDok.Dok_Magazyn, out magShop))
                {
                    magShop = IntHelper.ParseString(zDok.Dok_Magazyn);
                    if (magShop > 0)
                    {
                        if (magShop > 1 && kolejnosc.Where(a => a.Magazyn == magShop).Count() > 0)
                        {
                            Magazyn = magShop;
                        }
                        else
                        {
                            Magazyn = magShop;
                        }
                    }
                }
                else
                {
                    var magName = subiektZ.ZnajdzMagazyn(zDok.Dok_Magazyn);
                    if(magName > 0 && kolejnosc.Where(a => a.Magazyn == magName).Count() > 0)
                    {
                        Magazyn = magName;
                    }
                }

                // The warehouse order reaches the order layer only when warehouse swapping or
                // multi-warehouse orders are on.
                if (d.PodmienMagazyn || d.OrderMultiWarehouse)
                {
                    subiektZ.KolejnoscMagazynow = kolejnosc;
                }

                // Comma list of ordered warehouse ids, e.g. "1,3,5"; with no order configured it
                // holds only the document warehouse.
                string jakieMagazyny = string.Join(",", kolejnosc.Select(a => a.Magazyn));

                if (string.IsNullOrEmpty(jakieMagazyny))
                {
                    jakieMagazyny = Magazyn.ToString();
                }

                // With attributes on, an "Odbiór" attribute naming a known warehouse moves the
                // whole document there and cuts the line symbol at the separator, e.g. "SKU-RED"
                // with "-" becomes "SKU". When several lines match, the last one decides the
                // warehouse.
                if (d.ExpAtrybuty && d.CzyAtrybutMagazyn)
                {
                    foreach (dok_line item in zDok.Linie)
            {
                        foreach (dok_cecha cecha in item.Cechy)
              {
                            if (cecha.Nazwa == "Odbiór" && cecha.Wartosc != string.Empty)
                            {
                                int getWarehouse = subiektZ.ZnajdzMagazyn(cecha.Wartosc);
                                if (getWarehouse > 0)
                                {
                                    Magazyn = getWarehouse;
                                    string[] splitAtr = item.Symbol.Split(new[] { d.SeparatorAtrybutu }, StringSplitOptions.None);
                                    cecha.Symbol = splitAtr[0];
                                    item.Symbol = splitAtr[0];
                                }
                            }
              }
            }
          }

        o.AddDebug(new InputDebug { Start = start, Description = "Wybór magazynu" });
        AddLogMessage("Wybór magazynu", d.evLog, d.ErrorLogCmd);

                // liniaUsugi gathers all document lines; goods and service totals are summed
                // separately in gross and net.
                List<Linia> liniaUsugi = new List<Linia>();
                decimal BruttoTW = 0.0M;
                decimal BruttoUS = 0.0M;
                decimal NettoTW = 0.0M;
                decimal NettoUS = 0.0M;

                // Line counter: it becomes each line's Order and part of generated service
                // symbols, and rises once per order line.
                int attribut = 1;
                // dodajRabat, value and line mark one line to split off a single unit carrying the
                // rounding difference of the transport split.
                bool dodajRabat = false;
                decimal value = 0;

                dok_line line = null;

                // Transport split: the gross delivery line is removed and its cost spread over the
                // remaining lines by their share of the order value. Any exception here, including
                // division by zero for a zero remaining value or quantity, stops the import with
                // the message.
                if (d.RozbijKosztyTransportu)
                {
                    try
                    {
                        var dostawa = zDok.Linie.Cast<dok_line>().Where(a => a.Symbol.ToLower().Contains("koszty dostawy") || a.Symbol.ToLower().Contains("kosztydostawy")).FirstOrDefault();
                        if (dostawa != null && dostawa.CenaBrutto > 0.0M)
                        {
                            decimal kosztTransportu = dostawa.CenaBrutto;
                            decimal sumaZZWart = zDok.Suma - kosztTransportu;
                            zDok.Linie.Remove(dostawa);

                            decimal sumKosztTransport = 0.0M;
                            foreach (dok_line item in zDok.Linie)
                            {
                                // Example: transport 20 and Suma 120 give a remainder of 100. A
                                // line of 2 at 30 has a share of 0.6 and gets round(20 × 0.6 / 2)
                                // = 6 per unit, so 36; a line of 1 at 40 gets 8 more per unit, and
                                // 12 + 8 = 20 matches.
                                decimal procent = Math.Round(((item.Ilosc * item.CenaBrutto) / sumaZZWart), 4);
                                decimal kosztnow = Math.Round((kosztTransportu * procent/item.Ilosc), 2);

                                item.CenaBrutto += kosztnow;
                                // The net price is recomputed from the new gross price and the VAT
                                // rate, e.g. 36 at VatW 0.23 gives 29.2683.
                                item.CenaNetto = Math.Round(item.CenaBrutto / (1.0M + item.VatW), 4);
                                item.Wartosc = item.CenaBrutto * item.Ilosc;

                                sumKosztTransport += kosztnow * item.Ilosc;
                            }

                            // Rounding can leave a difference. Example: transport 10 over two
                            // lines of 3 at 10 gives 1.67 per unit and 10.02 in total, so the
                            // difference is -0.02. It goes to the first line with quantity 1, or
                            // else one unit of the first line is split off later.
                            if (kosztTransportu != sumKosztTransport)
                            {
                                decimal roznica = kosztTransportu - sumKosztTransport;
                                var count1 = zDok.Linie.Cast<dok_line>().Where(a => a.Ilosc == 1.0M).FirstOrDefault();
                                if(count1 != null)
                                {
                                    count1.CenaBrutto += roznica;
                                    count1.CenaNetto = Math.Round(count1.CenaBrutto / (1.0M + count1.VatW), 4);
                                    count1.Wartosc = count1.CenaBrutto * count1.Ilosc;

                                }
                                else
                                {
                                    line = zDok.Linie.Cast<dok_line>().FirstOrDefault();
                                    value = roznica;
                                    dodajRabat = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.ErrMsg = $"Wystąpił błąd podczas rozbijania kosztów transportu. Opis: {ex.Message}";
            return false;
          }

                    o.AddDebug(new InputDebug { Start = start, Description = "Koszty transpotu rozbijanie" });
                    AddLogMessage("Koszty rozbijania płatności", d.evLog, d.ErrorLogCmd);
        }



        // Each order line becomes one document line, or two when it is the line marked for the
        // transport rounding split.
        foreach (dok_line item in zDok.Linie)
        {
          if (item.Symbol == null)
          {
            item.Symbol = string.Empty;
          }

          // Maximum symbol length for the ERP product search mode; it is checked against the
          // symbol further down and by ExceededSymbol.
          int LSymbol = this.GetSymbolLength(d.IdProgramu, d.PoCzymSzykacProduktu, Conn.Dane.Conn, Conn.Dane.Trans);

                    // With SymbolToId on, non-service lines use the shop product id as symbol,
                    // which also skips the length check below.
                    if (d.SymbolToId && !CzyUsluga(item.Symbol.ToLower()))
                    {
                        item.Symbol = item.Produkt.ToString();
                    }

          long _auction = LongHelper.ParseString(item.Aukcja);
          decimal _rabat = DecimalHelper.ParseString(item.Rabat);
          Atrybuty zatr = null;
          SearchSKU Prd = null;
          List<emo.SharedCode.webAPI.Order.Zestaw> _zestawy = new List<emo.SharedCode.webAPI.Order.Zestaw>();

          //ATRYBUT
          if (item.Cechy.Count > 0)
          {
            // The first attribute becomes the main one with all its fields; each later attribute
            // only adds its name and value pairs, and pairs with a blank name or value are
            // skipped.
            foreach (dok_cecha cc in item.Cechy)
            {
              if (zatr == null)
              {
                                    int subId = 0;
                                    int.TryParse(cc.SubiektId, out subId);

                                    zatr = new Atrybuty
                                    {
                                        EAN = cc.EAN,
                                        Nazwa = cc.Nazwa,
                                        Nazwa2 = cc.Nazwa2,
                                        SubiektId = subId,
                                        Symbol = cc.Symbol,
                                        Wartosc = cc.Wartosc,
                                        Wartosc2 = cc.Wartosc2,
                                        AdditionalAttribute = new List<Atrybuty>()
                                    };
                                }
                                else
                                {
                                    if (!string.IsNullOrWhiteSpace(cc.Nazwa) && !string.IsNullOrWhiteSpace(cc.Wartosc))
                                    {
                                        zatr.AdditionalAttribute.Add(new Atrybuty { Nazwa = cc.Nazwa, Wartosc = cc.Wartosc});
                                    }

                                    if (!string.IsNullOrWhiteSpace(cc.Nazwa2) && !string.IsNullOrWhiteSpace(cc.Wartosc2))
                                    {
                                        zatr.AdditionalAttribute.Add(new Atrybuty { Nazwa = cc.Nazwa2, Wartosc = cc.Wartosc2});
                                    }
                                }
                            }
                        }

                        // ZESTAW
                        _zestawy = new List<emo.SharedCode.webAPI.Order.Zestaw>();
                        // Only the first set of a line is passed on.
                        if (item.Zestawy != null && item.Zestawy.Count > 0)
          {
            emo.SharedCode.webAPI.Order.Zestaw zestaw = (emo.SharedCode.webAPI.Order.Zestaw)item.Zestawy[0];
            _zestawy.Add(zestaw);
          }

                        // An empty symbol with BezSymbolu on, or one longer than allowed with
                        // ExceededSymbol on, makes the line a one-off service. For program id 3
                        // the symbol is "Usl" plus DataRz with '-', ':', ' ' and '.' removed, then
                        // "-" and the line counter, e.g. "-3" for the third line.
                        if (d.BezSymbolu && string.IsNullOrWhiteSpace(item.Symbol))
          {
            item.CzyUslugaJednorazowa = true;

                            if (d.IdProgramu == 3) //modyfikujemy symbol o dodatkowe informacje
                            {
                                item.Symbol = $"Usl{zDok.DataRz.Replace("-", string.Empty).Replace(":", string.Empty).Replace(" ", string.Empty).Replace(".", string.Empty)}-{attribut}";
                            }
                                }
                else if (d.ExceededSymbol && item.Symbol.Length > LSymbol)
          {
            item.CzyUslugaJednorazowa = true;

                            if (d.IdProgramu == 3) //modyfikujemy symbol o dodatkowe informacje
                            {
                                item.Symbol = $"Usl{zDok.DataRz.Replace("-", string.Empty).Replace(":", string.Empty).Replace(" ", string.Empty).Replace(".", string.Empty)}-{attribut}";
                            }
                        }
                        else if (d.SzukajPoEAN && !string.IsNullOrWhiteSpace(item.EAN))
          {
            Prd = this.SearchEAN(item.EAN, Magazyn, d.IdProgramu, Conn.Dane.Conn, Conn.Dane.Trans, Conn.Dane.UrlAPI);

            if (Prd.Id > 0)
            {
              item.Symbol = Prd.Symbol;
              item.ERP_ID = Prd.Id;
            }
            else if (!string.IsNullOrEmpty(item.Aukcja))
            {
              this.AddLogMessage("Nie znaleziono produktu SKU:*" + item.Symbol + "*." + Environment.NewLine + "EAN:*" + item.EAN + "*." + Environment.NewLine + "Aukcja:" + item.Aukcja + "." + Environment.NewLine + "Nazwa:" + item.Nazwa, d.evLog, d.ErrorLogCmd, EventType.Erorr);
            }
            else
            {
              this.AddLogMessage("Nie znaleziono produktu SKU:*" + item.Symbol + "*." + Environment.NewLine + "EAN:*" + item.EAN + "*." + Environment.NewLine + "Nazwa:" + item.Nazwa, d.evLog, d.ErrorLogCmd, EventType.Erorr);
            }
                        }

                        // Goods lines get the B2B tax id as distributor when B2B is on.
                        if (!item.CzyUsluga && !item.CzyUslugaJednorazowa && d.EnableB2B)
                        {
                            item.Dystrybutor = d.B2BTaxID;
                        }

        

        // The document line copies the order line. It is a service when the order says so or
        // either CzyUsluga check finds it; Company is set only for program id 3, and the warehouse
        // is the one decided so far.
        Linia dok_Li = new Linia
        {
          Origin = item.Origin,
          Volume = item.Volume,
          Waga = item.Waga,
          PurchaseTax = item.PurchaseTax,
          PurchaseTaxSKU = item.PurchaseTaxSKU,
          PurchaseCurrencyCode = item.PurchaseCurrencyCode,
          Currency2 = item.Currency2,
          Order = attribut,
          Producent = !string.IsNullOrEmpty(item.Producent) ? item.Producent : string.Empty,
          CenaBrutto = item.CenaBrutto,
          CenaNetto = item.CenaNetto,
          CenaBrutto2 = item.CenaBrutto2,
          CenaNetto2 = item.CenaNetto2,
          CenaZakupu = item.CenaZakupu,
          CzyWirtualny = false,
          Aukcja = _auction,
          EAN = item.EAN,
          erpId = Prd != null && Prd.Id > 0 ? Prd.Id : 0,
          Id = item.Id,
          Ilosc = item.Ilosc,
          JM = item.JM,
          JMs = item.Jms,
          Nazwa = item.Nazwa,
          Opis = item.Opis,
          Pomin = item.Pomin,
          Produkt = item.Produkt,
          Rabat = _rabat,
          Symbol = item.Symbol,
          Vat = item.Vat,
          VatS = item.VatS,
          VatW = item.VatW,
          Wartosc = item.Wartosc,
          Atrybut = zatr,
          Zestaw = _zestawy,
          ShortDescription = string.IsNullOrEmpty(item.ShortDescription) ? string.Empty : item.ShortDescription, //PK-2317
          CzyUslugaJednorazowa = item.CzyUslugaJednorazowa,
          Warehouse = Magazyn,
          Company = d.IdProgramu == 3 ? d.DaneW2S.FirmaId : 0,
          CzyUsluga = item.CzyUsluga || this.CzyUsluga(item) || this.CzyUsluga(item, d.PoCzymSzykacProduktu, Magazyn, d.IdProgramu, Conn.Dane.Conn, Conn.Dane.Trans, Conn.Dane.UrlAPI),
          Dystrybutor = item.Dystrybutor
        };

                        // Delivery-cost lines are flagged and get a mapped symbol: the configured
                        // template with delivery and payment ids filled in, or else a symbol
                        // looked up by delivery text, original symbol, VAT and optional payment
                        // text.
                        if (item.Symbol.ToLower().Contains("koszty dostawy") || item.Symbol.ToLower().Contains("kosztydostawy"))
                        {
                            dok_Li.IsDelivery = true;
                            if (!string.IsNullOrEmpty(d.SymbolKosztowDostawy))
                            {
                                dok_Li.Symbol = d.SymbolKosztowDostawy.Replace("{dostawaId}", zDok.Dok_DostawaId.ToString()).Replace("{platnoscId}", zDok.Platnosc.ToString());
                            }
                            else
                            {
                                var taxDelivery = this.GetVAT(item.VatS, item.VatW, d.IdProgramu, kraj_dostawy, Conn.Dane.Conn, Conn.Dane.Trans, Conn.Dane.UrlAPI);

                                if (d.VatMaps.Count > 0)
                                {                                   
                                    // VAT mapping picks the first entry for the delivery country
                                    // whose company flag equals the order's verification flag and
                                    // whose VAT matches or is the wildcard "-1".
                                    var b = d.VatMaps.Where(x => x.CountryISO == kraj_dostawy && x.IsCompany == zDok.VerifiedVIES && (x.VAT == taxDelivery || x.VAT == "-1")).FirstOrDefault();
                                    if (b != null)
              {
                                        taxDelivery = b.NewVAT;
              }
            }

                                dok_Li.Symbol = this.GetDeliverySKU(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, zDok.Dok_DostawaTekst, item.Symbol, taxDelivery, d.DeliveryWithPayments ? zDok.PlatnoscTekst : string.Empty);
            }
          }

                        if (!dok_Li.CzyUsluga)
                        {
                            // With grouped orders, each goods line gets its own warehouse and
                            // company from a stock check over the ordered warehouses; the company
                            // is passed only for program id 3.
                            if (d.GroupOrders == true)
                            {
                    lormeVan.Set.Magazyny.CheckMagazyn cmGroup = null;
                                if (d.IdProgramu == 3)
                                {
                                    cmGroup = this.GetMagazyn(item.Symbol, dok_Li.EAN, d.PoCzymSzykacProduktu, Magazyn, d.DaneW2S.FirmaId, jakieMagazyny, kolejnosc, d.IdProgramu, Conn.Dane.Conn, Conn.Dane.Trans, Conn.Dane.UrlAPI);
                                }
                                else
                                {
                                    cmGroup = this.GetMagazyn(item.Symbol, dok_Li.EAN, d.PoCzymSzykacProduktu, Magazyn, 0, jakieMagazyny, kolejnosc, d.IdProgramu, Conn.Dane.Conn, Conn.Dane.Trans, Conn.Dane.UrlAPI);
                                }

                                dok_Li.Warehouse = cmGroup.Magazyn;
                                dok_Li.Company = cmGroup.Firma;
                                if (d.IdProgramu == 3)
                                {
                                    dok_Li.DbName = cmGroup.NazwaBazy;
                                }
                                else
                                {
                                    dok_Li.DbName = "Brak"; //Nie używane
                                }
                            }
              }

                        decimal rabat = 0.0M;
                        // The discount percent is parsed with a comma or dot separator, e.g.
                        // "10,5" and "10.5" both give 10.5.
                        if (item.Rabat.Contains(","))
                        {
                            rabat = item.Rabat.ToDecimal(",");
                        }
                        else
                        {
                            rabat = item.Rabat.ToDecimal(".");
                        }

                        // Totals round each unit price after discount to two places before
                        // multiplying. Example: 12.34 at 10% gives 11.106, rounded to 11.11, times
                        // 2 is 22.22.
                        if (dok_Li.CzyUsluga || dok_Li.CzyUslugaJednorazowa)
                        {
                            BruttoUS += Math.Round(item.CenaBrutto * (1.0M - (rabat/100)),2) * item.Ilosc;
                            NettoUS += Math.Round(item.CenaNetto * (1.0M - (rabat / 100)),2) * item.Ilosc;
                        }
                        else
                        {
                            BruttoTW += Math.Round(item.CenaBrutto * (1.0M - (rabat / 100)),2) * item.Ilosc;
                            NettoTW += Math.Round(item.CenaNetto * (1.0M - (rabat / 100)),2) * item.Ilosc;
                        }
                        
                        bool CzyZawirt = false;
                        // Symbols with a dot are checked as virtual products; CheckWirtualne may
                        // change dok_Li through the ref parameter.
                        if (item.Symbol.Contains("."))
                        {
                            CzyZawirt = this.CheckWirtualne(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, ref dok_Li);
                        }

          // The length check applies only to regular, non-virtual lines searched by symbol, and
          // lines holding '+' are skipped when KompletPlus is on.
          if (!d.SymbolToId && !dok_Li.CzyUslugaJednorazowa && !CzyZawirt)
          {
            if (!d.KompletPlus || !item.Symbol.Contains('+'))
            {
              if (item.Symbol.Length > LSymbol)
              {
                this.ErrMsg = $"Produkt o symbolu: *{item.Symbol}* przekroczył dozwoloną ilość znaków. Dozwolona ilość znaków to {LSymbol}, jest {item.Symbol.Length}.";
                o.EventID = (int)EventType.SKUToLarge;
                return false;
              }
            }
          }

          if (string.IsNullOrWhiteSpace(item.Jms))
          {
            dok_Li.JMs = "szt.";
          }

          // Every line except one-off services needs a symbol; an empty one stops the import with
          // EventID 22.
          if (!dok_Li.CzyUslugaJednorazowa && string.IsNullOrWhiteSpace(item.Symbol))
          {
            this.ErrMsg = $"Symbol produktu nie może być pusty. Id produktu: {item.Id.ToString()}";
            o.EventID = 22;
            return false;
          }

          // The marked line loses one unit, and a one-unit copy carrying the rounding difference
          // is added. Example: 3 at 11.67 with difference -0.02 becomes 2 at 11.67 plus 1 at
          // 11.65. The copy is added before the line, and both share the same Order.
          if (dodajRabat && item == line)
          {
            dok_Li.Ilosc = dok_Li.Ilosc - 1.0M;
            dok_Li.Wartosc = dok_Li.CenaBrutto * dok_Li.Ilosc;

            decimal cenaBruttoWydzielonej = item.CenaBrutto + value;
            decimal cenaNettoWydzielonej = Math.Round(item.CenaBrutto / (1.0M + item.VatW), 4);

            Linia dok_Li2 = new Linia
            {
              Order = attribut,
              Producent = !String.IsNullOrEmpty(item.Producent) ? item.Producent : String.Empty,
              CenaBrutto = cenaBruttoWydzielonej,
              CenaNetto = cenaNettoWydzielonej,
              CenaZakupu = item.CenaZakupu,
              CzyWirtualny = false,
              Aukcja = _auction,
              EAN = item.EAN,
              erpId = Prd != null && Prd.Id > 0 ? Prd.Id : 0,
              Id = item.Id,
              Ilosc = 1.0M,
              JM = item.JM,
              JMs = item.Jms,
              Nazwa = item.Nazwa,
              Opis = item.Opis,
              Pomin = item.Pomin,
              Produkt = item.Produkt,
              Rabat = _rabat,
              Symbol = item.Symbol,
              Vat = item.Vat,
              VatS = item.VatS,
              VatW = item.VatW,
              Wartosc = cenaBruttoWydzielonej,
              Atrybut = zatr,
              Zestaw = _zestawy,
              ShortDescription = string.IsNullOrEmpty(item.ShortDescription) ? string.Empty : item.ShortDescription, //PK-2318
              CzyUslugaJednorazowa = item.CzyUslugaJednorazowa,
              Warehouse = Magazyn,
              Company = d.IdProgramu == 3 ? d.DaneW2S.FirmaId : 0,
              CzyUsluga = item.CzyUsluga || this.CzyUsluga(item) || this.CzyUsluga(item, d.PoCzymSzykacProduktu, Magazyn, d.IdProgramu, Conn.Dane.Conn, Conn.Dane.Trans, Conn.Dane.UrlAPI),
              Dystrybutor = item.Dystrybutor
            };

            liniaUsugi.Add(dok_Li2);
          }

                        liniaUsugi.Add(dok_Li);

          attribut++;
                        
        }

        o.AddDebug(new InputDebug { Start = start, Description = "Linie dokumentu" });
        AddLogMessage("Linie dokumentu", d.evLog, d.ErrorLogCmd);

                /// Dodawanie zamówienia.
                int OddzialId = GetOddzial(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza, zDok.Status);

                //Usuwanie dokumentu przed dodaniem
                bool ClearDocumentBefore = false;
                bool MakeRWBefore = false;
                // An order status found in StatusRemove makes the order layer remove the document
                // before adding it, and one found in StatusRW makes it create an RW document.
                if(zDok.Status > 0 && d.StatusRemove != null && d.StatusRemove.Where(a => a == zDok.Status).Count() == 1)
                {
                    ClearDocumentBefore = true;
                }

                //Dodanie RW
                if (zDok.Status > 0 && d.StatusRW != null && d.StatusRW.Where(a => a == zDok.Status).Count() == 1)
                {
                    MakeRWBefore = true;
                }

                // Only logs the reservation mode; the mode itself drives document status and stock
                // movement below.
                switch (d.ReservationType)
                {
                    case 1:
                        this.AddLogMessage("Towar rezerwowany.", d.evLog, d.ErrorLogCmd);
                        break;
                    case 2:
                        this.AddLogMessage("Rezerwacja dostawowa.", d.evLog, d.ErrorLogCmd);
                        break;
                    case 3:
                        this.AddLogMessage("Częściowa rezerwacja", d.evLog, d.ErrorLogCmd);
                        break;
                    default:
                        this.AddLogMessage("Towar bez rezerwacji.", d.evLog, d.ErrorLogCmd);
                        break;
                }

                Dane o_dok = new Dane() { RodzajZamowieniaKsef = d.RodzajZamowieniaKsef, Adres2NoChangeAddNewDelivery = d.Adres2NoChangeAddNewDelivery, WithOutTransfer = d.WithOutTransfer };
                o_dok.ExternalNumber = !string.IsNullOrEmpty(zDok.NumerReplace) ? zDok.NumerReplace : string.Empty;
                o_dok.IsBankingOperation = zDok.IsBankingOperation;
                o_dok.BankAccount = zDok.BankAccount;             
                o_dok.AssignmentOfContract = zDok.AssignmentOfContract;
                o_dok.SkipProduction = d.SkipProduction;
                o_dok.PayGiftCard = zDok.PayGiftCard ?? 0;
                o_dok.TypDokumentu = d.TypDokumentu;
                o_dok.UserDocument = d.UserDocument;
                o_dok.OrderMultiWarehouse = d.OrderMultiWarehouse;
                o_dok.ISOVIES = zDok.ISOVIES;
                o_dok.NIPVIES = zDok.VATVIES;
                o_dok.VIESDeliverytoPoland = zDok.VIESDeliverytoPoland;
                o_dok.VeriefiedVIES = zDok.VerifiedVIES;
                o_dok.GUID = zDok.GUID;
                o_dok.Source = zDok.ZrodloDokumentu;
                o_dok.Payments = zDok.Payments;
                o_dok.UpdateOrderWithoutPayments = d.UpdateOrderWithoutPayments;
                o_dok.IsCompany = zDok.F_NIP != string.Empty ? true : false;             
                o_dok.OrdersOnlyUpdateWithoutRemoveLines = d.ZamUpdateWithOutRemoveLines;
                o_dok.MakeTheProductionOrder = d.MakeTheProductionOrder;
                o_dok.BrakiZwrot = d.BrakiZwrot;
                o_dok.OrderPurchisePrice = d.OrderPurchisePrice;

                //Magazynierzy
                o_dok.Distributors = d.Distributors;

                //przyjęcie
                o_dok.PZOne2One = d.PZOne2One;
                o_dok.PZWarehouse = d.PZWarehouse;
                o_dok.PZPurchasePrice = d.PZPurchasePrice;

                // The country prefers the main address read back from the ERP, then the country id
                // from the one-off path, else 0.
                o_dok.Kraj = AdreS != null && AdreS.Kraj > 0 ? AdreS.Kraj : krajId > 0 ? krajId : 0;
                o_dok.VatMaps = d.VatMaps;
                o_dok.RemoveOrder = ClearDocumentBefore;
                o_dok.MakeRW = MakeRWBefore;
                o_dok.StatusAktualizacjiProgram = d.StatusAktualizacjiProgram;
                o_dok.CzyKodKreskowy = d.CzyKodKreskowy;
                o_dok.KodKreskowyZamowienie = zDok.KodKreskowy;
                o_dok.NoCheckOryginal = d.NoCheckOryginal;
                o_dok.FlagInput = zDok.FlagaWejscie > 0 || d.FlagInput;
                o_dok.FlagInputUpdateWithOut = d.FlagInputUpdateWithOut;
                o_dok.FlagIdInput = zDok.FlagaWejscie;
                o_dok.FlagIdInputAlternative = zDok.FlagaWejscieAlternative;
                o_dok.NumerTransakcji = zDok.NumerTransakcji;
                o_dok.PlatnoscTransakcja = zDok.PlatnoscTransakcja;
                o_dok.AdresDostawyzKontrahenta = d.AdresDostawyZKontrahenta;
                o_dok.OrdersOnlyUpdatePackage = d.OrdersOnlyUpdatePackage;
                o_dok.Kompensata = zDok.Kompensata;
                o_dok.BruttoRabat = zDok.WartoscPoRabacieBrutto;
                o_dok.PolaWlasne = polaWlasne;
                o_dok.StatusZamowienia = zDok.Status;
                o_dok.StatusERP = zDok.StatusERP;
                o_dok.StatusERP2 = zDok.StatusERP2;
                o_dok.Konfiguracja = new Stale { emoBaza = d.EmoBaza, IdUstawienia = d.IdUstawienia };
                o_dok.BruttoTW = BruttoTW;
                o_dok.BruttoUS = BruttoUS;
                o_dok.NettoTW = NettoTW;
                o_dok.NettoUS = NettoUS;
                o_dok.Zaplacono = zDok.Dok_Zaplacono;
                o_dok.InsertPaid = d.OrderInsertPaid;

                // Document options: address ids, payment and delivery settings, and
                // FakturaCzyParagon, which is null when the document kind is blank.
                Opcje.Dokument ustawPropDok = new Opcje.Dokument
                {
                    AddPayment = d.AddOrderPayment,
                    Adres = idAdres,
                    AdresDostawy = idAdresu,
                    TylkoAdresGlowny = d.TylkoAdresGlowny,
                    PoziomKontrahenta = d.PoziomKontrahenta,
                    CenyPoziom = zDok.Dok_CenyPoziom,
                    FormaPlatnosci = d.FormaPlatnosci,
                    FormaPlatnosciSklep = FormaPlatnosciId,
                    GiftCard = FormaPlatnosciSklepId,
                    IdProgramu = d.IdProgramu,
                    kurszSubiekta = d.KurszSubiekta,
                    PlatnosciTekst = zDok.PlatnoscTekst,
                    Platnosci = this.dtPlatnosci,
                    PlatnoscKontrahenta = d.PlatnoscKontrahenta,
                    DostawaTekst = zDok.Dok_DostawaTekst,
                    polePlatnosci = d.PolePlatnosci,
                    jakieMagazyny = jakieMagazyny,
                    PodmienMagazyn = d.PodmienMagazyn,
                    FakturaCzyParagon = !string.IsNullOrWhiteSpace(zDok.Dok_Dokument) ? zDok.Dok_Dokument.ToLower().Contains("faktura") ? true : false : (bool?)null,
                    NumerPrzesylki = string.IsNullOrWhiteSpace(zDok.Dok_NumerPrzesylki) ? null : zDok.Dok_NumerPrzesylki,
                    bezPlatnosci = d.ZamBezPlatnosci,
                    DaneW2S = d.DaneW2S,
                    Dieta = d.Dieta,
                    NumeracjaNaMagazyn = d.NumeracjaNaMagazyn,
                    DomyslnaJednostka = d.DomyslnaJednostka,
                    TranslacjaJednostkiMiar = d.TranslacjaJednostkiMiar
                };
                o_dok.Ustawienia = ustawPropDok;

                Dane danezam = o_dok;
                danezam.Id = Kod;
                danezam.Dieta = string.IsNullOrEmpty(zDok.Dok_Dieta) ? string.Empty : zDok.Dok_Dieta;
                danezam.CzyAktualizowac = d.ZamUpdate;
                danezam.Kategoria = zDok.Dok_Kategoria;
                danezam.KategoriaId = CategoryId > 0 ? CategoryId : d.KategoriaZam;
                danezam.Typ = (int)TypDokumentu.erpZamKli;
                danezam.PodTyp = d.ZamZaliczka == true ? 1 : 0;
                // OwnerId 4 gives the title "Zapytanie ofertowe"; any other value gives the shop
                // order title.
                danezam.Tytul = OwnerId == 4 ? "Zapytanie ofertowe" : "Zamówienie ze sklepu";
                danezam.NrRoz = string.Empty; // Uwaga jeśli zastosujemy go do przyjęć
                danezam.NrPelny = string.Empty; // Uwaga jeśli zastosujemy go do przyjęć
                danezam.MiejsceWystawienia = d.Miejsce;
                // The original number is the shop number, extended with the sub-prefix only when
                // CzyPrefiks is off, e.g. "123" and "B" give "123/B".
                danezam.NrPelnyOryg = d.CzyPrefiks ? zDok.Numer : !string.IsNullOrWhiteSpace(d.SubPrefiksNazwa) ? $"{zDok.Numer}/{d.SubPrefiksNazwa}" : zDok.Numer;
                danezam.NrShop = zDok.Numer; //numer zamówienia w sklepie
                danezam.DataMag = deliveryDate;
                danezam.DataWyst = deliveryDate;
                danezam.TerminRealizacji = discountDate;
                danezam.OdbiorcaId = idSubiekt;
                danezam.OdbiorcaAdreshId = idAdres;
                danezam.PlatnikId = idPlatnik;
                danezam.PlatnikAdreshId = idAdrPlatnika;
                // Issuer name order: the order's issuer, then the configured employee name, then a
                // fixed program name; an employee id of 0 becomes 1 for the personnel fields.
                danezam.Wystawil = zDok.Dok_Wystawiajacy != string.Empty ? zDok.Dok_Wystawiajacy : (d.Pracownik != 0 ? d.PracownikName : "Program s2s");
                danezam.WystawilId = d.Pracownik;
                danezam.Odebral = string.Empty;
                danezam.PersonelId = (d.Pracownik == 0 ? 1 : d.Pracownik); // ustawiony id pracownika domyślnego
                danezam.CenyPoziom = (d.PoziomCeny > 0 ? d.PoziomCeny : 1);
                danezam.CenyPoziomText = d.PoziomCenyText;
                danezam.CenyTyp = !d.CzyBrutto ? TypCen.netto : TypCen.brutto;
                danezam.Waluta = zDok.Waluta != string.Empty ? zDok.Waluta : "PLN";
                danezam.JestVatAuto = true;
                danezam.WalutaKurs = zDok.Kurs;

                // Any reservation mode above 0 issues the document and books stock movement; mode
                // 0 leaves it preliminary without movement.
                danezam.Status = d.ReservationType > 0 ? (int)StatusDokumentu.wydany : (int)StatusDokumentu.wstepny;
                danezam.JestRuchMag = d.ReservationType > 0 ? true : false;  //zaksięguj wydanie lub przepływ magazynowy
                danezam.WalutaRodzajKursu = 1;
                danezam.RodzajOperacjiVat = RodzajOperacjiVat;
                danezam.CenyRodzajKursu = 1;
                danezam.CenyKurs = 1;
                danezam.CenyNarzut = 0.0M;
                danezam.RabatProc = 0.0M;

                danezam.WartUsNetto = 0.0M;
                danezam.WartUsBrutto = 0.0M;

                // Document values are the line totals. Example: gross 100 + 20 and net 81.30 +
                // 16.26 give VAT 22.44; service values stay 0 while goods values hold the goods
                // totals.
                danezam.KwDoZaplaty = BruttoTW + BruttoUS;
                danezam.WartBrutto = BruttoTW + BruttoUS;
                danezam.KwWartosc = BruttoTW + BruttoUS;
                danezam.WartNetto = NettoTW + NettoUS;
                danezam.WartVat = (BruttoTW + BruttoUS) - (NettoTW + NettoUS);

                danezam.Magazyn = Magazyn;
                danezam.CzyDodacMM = false;
                danezam.KompletacjaZawsze = d.KompletacjaZawsze;
                danezam.ReserviationType = d.ReservationType;
                danezam.WartTwNetto = NettoTW;
                danezam.WartTwBrutto = BruttoTW;
                danezam.PracownikWystawil = d.Pracownik == 0 ? 1 : d.Pracownik;
                danezam.Uwaga = Uwagi2;
                danezam.Oddzial = OddzialId > 0 ? OddzialId : d.Oddzial;
                danezam.SklepId = zDok.Id;
                danezam.WithoutStockOnWarehouse = d.WithoutStockOnWarehouse;

                // Line options tell the order layer how to find products, handle sets, prices,
                // units and reservations; ConnStr comes from the ERP SQL connection.
                Opcje.Linia ustawPropLinia = new Opcje.Linia
                {
                    IsInactiveVAT = d.IsInactiveVAT,
                    rozbijKompletNew = d.RozbijKompletNew,
                    OrderProductPurchasePrice = d.OrderProductPurchasePrice,
                    DefaultProductGroup = d.DefaultProductGroup,
                    AddDeliveryCostToLineWDT = d.AddDeliveryCostToLineWDT,
                    PoleLokalizacja = d.PoleLokalizacja,
                    KompletPlus = d.KompletPlus,
                    KompletPlusBlock = d.KompletPlusBlock,
                    PobierzZamiennik = d.PodmienZamiennik,
                    BreakTheKitByPrice = d.BreakTheKitByPrice,
                    BreakTheKitByPercentage = d.BreakTheKitByPercentage,
                    VATzZestawu = d.VATzZestawu,
                    OrderUpdatePurchasePrice = d.OrderUpdatePurchasePrice,
                    QtyGreaterThanZero = d.QtyGreaterThanZero,
                    UwzglednijRezerwacjePrzyPodmianie = d.UwzglednijRezerwacjePrzyPodmianie,
                    ZestawJezeliNieMa = d.ZestawJezeliNieMa,
                    PrefixProdukt = d.PrefixProdukt,
                    ConnStr = Conn.GetSQLConn().ConnectionString,
                    EprDB = Conn.Dane.ErpDB,
                    EmoDB = Conn.Dane.EmoDB,
                    PoziomCen = d.PoziomCeny.ToString(),
                    PoziomHurt = d.PoziomHurtowy.ToString(),
                    PoziomCenText = d.PoziomCenyText,
                    CennikLEO = d.CennikLEO,
                    CzyAtrybuty = d.ExpAtrybuty,
                    CzyAtrybutyModel = d.CzyAtrybutyModel,
                    FlagazProduktow = d.FlagazProduktow,
                    FlagaBrakiProdukty = d.FlagaBrakiProdukty,
                    CzyAtrybutyzPolaWlasnego = d.ExpAtrybutyPola,
                    CzyBrutto = d.CzyBrutto,
                    CzyJednostkaSubiekta = d.CzyJednostkaSubiekta,
                    CzyRabatLEO = d.CzyRabatLEO,
                    DiscountPriceLevel = d.DiscountPriceLevel,
                    ReservationType = d.ReservationType,
                    IdUstawienia = d.IdUstawienia,
                    Kontrahent = idSubiekt,
                    Magazyn = Magazyn,
                    niedodawajProZam = d.NiedodawajProZam,
                    poCzymSzykacProduktu = d.PoCzymSzykacProduktu,
                    poCzymSzykacProduktuZapasowy = d.PoCzymSzykacProduktuZapasowy,
                    UpdateProducer = d.ChangeItemProducer,
                    RabatUst = d.RabatUst,
                    RodzajOperacjiVat = RodzajOperacjiVat,
                    rozbijKomplet = d.RozbijKomplet,
                    rozbijSKU = d.RozbijSKU,
                    KompletMergeLines = d.KompletMergeLines,
                    wykluczeniaRozbijania = d.WykluczeniaSkladnikow,
                    separatorAtrybutu = d.SeparatorAtrybutu,
                    SymbolToId = d.SymbolToId,
                    szukajPoEAN = d.SzukajPoEAN,
                    VATzSubiektGT = d.VATzSubiektGT,
                    WithOutVATzSubiektGT = d.WithOutVATzSubiektGT,
                    Waluta = zDok.Waluta != string.Empty ? zDok.Waluta : "PLN",
                    zamSklepInternetowy = d.ZamSklepInternetowy,
                    Rabat = false,
                    blokujNowyProdukt = d.BlokujZamProdukt, //Mimo iż nazwa dotyczy zamówień to dotyczy także dokumentów z symbolami spoza bazy.
                    UslugaJednorazowaJezeliNieMa = d.UslugaJednorazowaJezeliNieMa,
                    JednorazowaSymboldoOpisu = d.JednorazowaSymboldoOpisu,
                    MontazKompletow = d.MontazKompletow,
                    MontazKompletowPodKonfig = d.MontazKompletowPodKonfig,
                    CzyNieZmieniacAdresuDlaWymuszonegoKontr = czyNieZmieniajAdresu,
                    CzyWymusicSymbolKontrahenta = d.CzyWymusicSymbolKontrahenta,
                    SymbolWymuszonegoKontrahenta = d.SymbolWymuszonegoKontrahenta,
                    CzyRabatZawyzajacyCene = d.CzyRabatZawyzajacyCene
        };

        danezam.UstawieniaLinia = ustawPropLinia;

        var dane = danezam;

        // With rotation on, the MM warehouse order is set and ObliczRotacje gets the lines and
        // both option sets; its failure returns its message.
        if (d.RozbijZamNaPodstawieZaawansRotacji)
        {
          var kolZam = this.GetKolejnoscMM(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza);
          dane.Ustawienia.KolejnoscMagazynowMM = kolZam;

          if (!subiektZ.ObliczRotacje(liniaUsugi, dane.UstawieniaLinia, dane.Ustawienia))
          {
            this.ErrMsg = subiektZ.ErrMsg;
            return false;
          }
        }

                int _warehouseToChange = 0;
                if (d.RozbijZamNaPodstawieZaawansRotacji)
                {
                    // A positive pickup warehouse moves the document and every line there. Lines
                    // without a rotation entry for it queue an MM from their worst rotation.
                    // Example: Ilosc 5 with 2 in stock there gives 3; with no stock entry the full
                    // 5.
                    _warehouseToChange = this.CzySpelniaWarunekMagazynuOdbioru(zDok, Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza);
                    if (_warehouseToChange > 0)
                    {
                        Magazyn = _warehouseToChange;
                        dane.Magazyn = _warehouseToChange;

                        operationDescription = "Do tego zamówienia nie został wygenerowany dokument MM";
                        foreach (emo.SharedCode.webAPI.Order.Dokumenty.Linia _liniaUsugi in liniaUsugi)
                        {
                            if (_liniaUsugi.WspolczynnikRotacji.Where(a => a.Magazyn == _warehouseToChange).Count() == 0)
                            {
                                var work = this.ZwrocNajgorszaRotacje(_liniaUsugi.WspolczynnikRotacji);
                                if (work != null)
                                {
                                    operationDescription = "Do tego zamówienia został wygenerowany dokument MM";

                                    work.MagazynOdbiorczy = _warehouseToChange;
                                    var accMag = _liniaUsugi.AktualnyStanMagazynowy.Where(a => a.Magazyn == _warehouseToChange).FirstOrDefault();
                                    if (accMag != null)
                                    {
                                        work.StanPrzeliczonyPodMM = work.Ilosc - accMag.Stan;
                                    }
                                    else
                                    {
                                        work.StanPrzeliczonyPodMM = work.Ilosc;
                                    }

                                    subiektZ.DodajMMDoKolejki(work);
                                }
                            }
                            _liniaUsugi.Warehouse = _warehouseToChange;
                        }
                    }
                }

          // Without a pickup warehouse, a met rotation condition moves each line to its
          // worst-rotation warehouse, or to the document warehouse when it has none.
          if (_warehouseToChange <= 0 && d.RozbijZamNaPodstawieZaawansRotacji && this.CzySpelniaWarunekRotacji(zDok, Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, d.EmoBaza))
          {
                        operationDescription = "To zamówienie nie zostało rozbite na poszczególne magazyny, brak rotacji.";

            foreach (emo.SharedCode.webAPI.Order.Dokumenty.Linia _liniaUsugi in liniaUsugi)
            {
              var cmOdbior = this.ZwrocNajgorszaRotacje(_liniaUsugi.WspolczynnikRotacji);

              if (cmOdbior != null)
              {
                                    operationDescription = "To zamówienie zostało rozbite na poszczególne magazyny";
                                    
                  _liniaUsugi.Warehouse = cmOdbior.Magazyn;
              }
              else
              {
                _liniaUsugi.Warehouse = dane.Magazyn;
              }
            }
          }

        o.AddDebug(new InputDebug { Start = start, Description = "Rotacja" });
        AddLogMessage("Rotacja", d.evLog, d.ErrorLogCmd);

                // The rotation outcome is appended to the note so it shows on the added document.
                if (!string.IsNullOrWhiteSpace(operationDescription))
                {
                    if (string.IsNullOrWhiteSpace(dane.Uwaga))
                    {
                        dane.Uwaga = string.Empty;
                    }

                    dane.Uwaga += $"Operacja: {operationDescription}{Environment.NewLine}";
                }



                // Goods lines are grouped by warehouse, company and database name, and one
                // document is added per group. Example: warehouses 1, 1, 2 give two documents;
                // with no goods lines the services are grouped instead.
                var prepareContinuation = liniaUsugi.Where(a => a.CzyUsluga == false).Select(a => new { a.Warehouse, a.Company, a.DbName }).ToList().GroupBy(a => new { a.Warehouse, a.Company, a.DbName }).Select(b => new { b.Key.Warehouse, b.Key.Company, b.Key.DbName }).ToList();
                if (prepareContinuation == null || prepareContinuation.Count == 0)
                {
                    prepareContinuation = liniaUsugi.Select(a => new { a.Warehouse, a.Company, a.DbName }).ToList().GroupBy(a => new { a.Warehouse, a.Company, a.DbName }).Select(b => new { b.Key.Warehouse, b.Key.Company, b.Key.DbName }).ToList();
                }
        
                //Przy kontynuacji dokumenty jednorazowe nie przypisują magazynu, więc je na pierwszy magazyn
                if (prepareContinuation.Count == 1)
                {
                    foreach (Linia item in liniaUsugi.Where(a => a.CzyUsluga == true))
                    {
                        item.Warehouse = prepareContinuation.First().Warehouse;
                        item.Company = prepareContinuation.First().Company;
              }
          }

                AddLogMessage("Dodawanie zamówienia", d.evLog, d.ErrorLogCmd);
                string kontynuacja = string.Empty;
          
                // ErrorDocumentId and kontynuacja hold the first added document's id and number,
                // which the caller gets on success and which later documents name as continuation.
                int ErrorDocumentId = 0;
                int EventIdBlock = 0;
                int MagazynIdErr = 0;
                string MagazynErr = string.Empty;
                
                // pomiar czasu dodawania zamówienia
                Stopwatch swZam = new Stopwatch();
                swZam.Start();

        o.AddDebug(new InputDebug { Start = start, Description = "Dodawanie zamówienia" });

                int firmaGlowna = d.DaneW2S == null ? 0 : d.DaneW2S.FirmaId;

                // Each pass sets warehouse, company, lines, customer and address ids on the
                // document data before adding; any failure stops the loop.
                foreach (var _dane in prepareContinuation)
                {
                    Dane danNew = dane;

                    /* Tylko tutaj składamy zamówienie na bazie magazynu, ERP2020 wymaga dedykowanego magazynu do WDT */
                    danNew.Magazyn = _dane.Warehouse;
                    danNew.FirmaId = _dane.Company;

                    // Documents after the first name the first document's number in their note as
                    // a continuation.
                    if (ErrorDocumentId > 0)
                    {
                        danNew.Uwaga = $"{danNew.Uwaga} Kontynuacja zamówienia klienta: {kontynuacja}";
                    }

                    danNew.UstawieniaLinia.Magazyn = _dane.Warehouse;
                    danNew.Linie = liniaUsugi.Where(a => a.Warehouse == _dane.Warehouse && a.Company == _dane.Company).ToList();
                    danNew.OdbiorcaId = idSubiekt;
                    danNew.OdbiorcaAdreshId = idAdres;
                    danNew.PlatnikId = idPlatnik;
                    danNew.PlatnikAdreshId = idAdrPlatnika;
                    danNew.Ustawienia.Adres = idAdres;
                    danNew.Ustawienia.AdresDostawy = idAdresu;
                    lormeVan.Set.Kontrahent.Adres adresTu = zDok_AdrDost;

                    // For program id 3, a group in another company gets its customer, payer and
                    // addresses processed for that company first, and those ids replace the main
                    // company's.
                    if (d.IdProgramu == 3 && _dane.Company > 0 && _dane.Company != firmaGlowna)
                    {
                        var wynik = this.PrzetworzKontrahentaDoFirmy(_dane.Company, zDok, Conn, d, o, start);
                        if (!wynik.Ok)
          {
                            IsErrorKontrahent = true;
                            ErrorDocumentId = ErrorDocumentId > 0 ? ErrorDocumentId : danNew.Id;
                            kontynuacja = danNew.NrPelnyOryg;
                            EventIdBlock = o.EventID;
                            break;
                        }

                        danNew.OdbiorcaId = wynik.OdbiorcaId;
                        danNew.OdbiorcaAdreshId = wynik.AdresId;
                        danNew.PlatnikId = wynik.PlatnikId;
                        danNew.PlatnikAdreshId = wynik.PlatnikAdresId;
                        danNew.Ustawienia.Adres = wynik.AdresId;
                        danNew.Ustawienia.AdresDostawy = wynik.AdresDostawyId;
                        if (wynik.AdrD != null) { adresTu = wynik.AdrD; }
                    }

                    // Adding stops the loop on failure with the layer's message and event;
                    // documents added earlier in the loop stay added.
                    if (!subiektZ.Dodaj(danNew, adresTu))
                    {
                        IsErrorKontrahent = true;
                        ErrorDocumentId = ErrorDocumentId > 0 ? ErrorDocumentId : danNew.Id;
                        kontynuacja = danNew.NrPelnyOryg;
                        this.ErrMsg = subiektZ.ErrMsg;
                        EventIdBlock = subiektZ.EventID;
                        break;
                    }


                    //Info do wywołania
                    if (subiektZ.NoweLinie != null)
                    {
                        o.Lines.AddRange(subiektZ.NoweLinie);
                    }

                    // Only the first added document sets the returned id, number, event and
                    // warehouse id and name.
                    if (ErrorDocumentId == 0)
                    {
                        ErrorDocumentId = danNew.Id;
                        kontynuacja = danNew.NrPelnyOryg;
                        EventIdBlock = subiektZ.EventID;
                        MagazynIdErr = danNew.Magazyn;
                        MagazynErr = subiektZ.ZnajdzMagazynId(danNew.Magazyn);
                    }

                    if (danNew.KP.Count > 0)
                    {
                        o.KP.AddRange(danNew.KP);
                    }

                    // With several groups, Id is set to 0 after the first document so following
                    // documents are added as new ones rather than using the order's key.
                    if (prepareContinuation.Count > 1 && ErrorDocumentId > 0)
                    {
                        dane.Id = 0; //wymuszenie dodawania nowych zamówień przy kontynuacji
                    }
                }

                // On failure the caller gets the event and the id of the first document; on
                // success it also gets the number, warehouse data, additional PZ, set data and
                // country.
                if (IsErrorKontrahent)
          {
            flag = false;
                    o.EventID = EventIdBlock;
                    o.Id = ErrorDocumentId;
                }
                else
                {
                    flag = true;
                    o.Numer = kontynuacja;
                    o.Id = ErrorDocumentId;
                    o.IsUpdateShopStatus = dane.IsUpdateShopStatus;
                    o.MagazynId = MagazynIdErr;
                    o.Magazyn = MagazynErr;
                    o.MagazynDocelowy = dane.MagazynNazwa;
                    o.PZ = dane.PZ; //dodatkowe PZ
                    o.Kompletacja = dane.Kompletacja;
                    o.Country = krajId;
                    o.MsgZwrotBraki = dane.MsgBrakiZwrot;
                    o.EventID = EventIdBlock;
                }

                swZam.Stop();
                // The time logged covers only the adding of documents, from the start of the watch
                // before the loop.
                this.AddLogMessage($"Dodano zamówienie Sklep: {dane.NrShop}, ERP: {kontynuacja}. Czas dodania: {swZam.Elapsed.TotalSeconds}", d.evLog, d.ErrorLogCmd, EventType.ClientAdded);
            }
      catch (Exception ex)
      {
        // Any unexpected exception ends the import with its message and false; steps already
        // written are not reverted here.
        this.ErrMsg = ex.Message;
        flag = false;
      }

      return flag;
    }
  }
}
