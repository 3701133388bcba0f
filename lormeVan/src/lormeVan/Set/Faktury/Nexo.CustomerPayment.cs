/*
 * Finds or creates the customer record for an incoming order in the ERP, and copies payment terms
 * onto a sales document built from a shop order or from an earlier order document. AddCustomer
 * picks one of two paths by whether the customer has a tax number: with one, it matches or creates
 * a record found by Typ 2 and tax number; without one, it matches or creates a record found by Typ
 * 1, e-mail, phone or signature. Both paths save a new record, add its contacts and primary
 * address, save again, and remove the record if that second save fails. The result is a Message
 * with Result, Msg, Id and Kraj. PaymentFromShop and PaymentFromOrder both add payments through
 * dok.Platnosci, and convert amounts with an exchange rate only when the invoice currency is not
 * "PLN".
 */
using lormeVan.Set;
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Narzedzia;
using InsERT.Moria.Sfera;
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT;
using System.Data.SqlClient;
using System.Data;
using InsERT.Moria.Dokumenty.Logistyka;
using System.Xml.Serialization;
using InsERT.Moria.Waluty;

namespace lormeVan.Set.Faktury
{
    partial class Nexo : IFaktura
    {
        #region Private
        /// <summary>
        /// Always returns a Message and never throws: failures come back as Result false with Msg
        /// filled, and any exception is caught at the end. Id is the matched or created record's
        /// Id, and is 0 on failure. Kraj is the country Id, taken from the record's primary address
        /// or, if that is missing, from d.Country.
        /// </summary>
        private Message AddCustomer(Customer d)
        {
            Message message = new Message { Msg = string.Empty, Result = false, StackTrace = string.Empty, Id = 0, Kraj = 0 };
            IPodmioty klienci = null;
            try
            {
                klienci = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();
                // The default signature is "INV" plus the customer Id left-padded with zeros to 15
                // characters. For example, Id 42 gives "INV000000000000042".
                string SKU = "INV" + d.Id.ToString().PadLeft(15, '0');

                if (!String.IsNullOrEmpty(d.TAXID))
                {
                    // When a tax number is present it replaces the generated signature. The
                    // cleanup at the end of the method searches by this same SKU.
                    SKU = d.TAXID;
                }
                Podmiot klient;
                if (!String.IsNullOrEmpty(d.TAXID))
                {
                    // Dashes and spaces are stripped from the incoming TAXID and from the stored
                    // NIP, but not from the stored NIPUE. For example, "123-456 78" matches a
                    // stored NIP "123 456-78" or a stored NIPUE of exactly "12345678".
                    klient = klienci.Dane.Wszystkie().Where(p => p.Typ == 2 && (p.NIPUE == d.TAXID.Replace("-", string.Empty).Replace(" ", string.Empty) ||
                    p.NIP.Replace("-", string.Empty).Replace(" ", string.Empty) == d.TAXID.Replace("-", string.Empty).Replace(" ", string.Empty))).FirstOrDefault();
                    if (klient != null)
                    {
                        message.Result = true;
                        message.Msg = "OK";
                        message.Id = klient.Id;
                        // An existing record without a primary address or country gives 0 here, so
                        // the country is looked up from the incoming d.Country instead.
                        message.Kraj = klient?.AdresPodstawowy?.Panstwo?.Id ?? 0;
                        if (message.Kraj == 0)
                        {
                            var Kraj = Set.Zamowienia.Nexo.getKraj(d.Country, (Uchwyt)Conn);
                            message.Kraj = Kraj.Id;
                        }
                    }
                    else
                    {
                        int Kraj = 0;
                        using (InsERT.Moria.Klienci.IPodmiot firma = klienci.UtworzFirme())
                        {
                            firma.Dane.MozliwoscNegocjacjiCeny = true;
                            firma.Dane.Sygnatura.PelnaSygnatura = SKU;
                            firma.Dane.Firma.Nazwa = d.CompanyName;
                            firma.Dane.NazwaSkrocona = d.CompanyName;
                            firma.Dane.NIP = d.TAXID.Replace("-", string.Empty);
                            var PodatnikUE = Set.Zamowienia.Nexo.IsEUCountry(d.Country, (Uchwyt)Conn);
                            var PanstwoRejestracji = Set.Zamowienia.Nexo.getKraj(d.Country, (Uchwyt)Conn);
                            // The country code is prefixed only for EU countries whose code does
                            // not already appear anywhere in TAXID. For example, code "DE" and
                            // TAXID "12-3" give NIPUE "DE123", while TAXID "DE123" is stored
                            // unchanged.
                            if (PodatnikUE && !d.TAXID.Contains(PanstwoRejestracji.KodPanstwaUE))
                            {
                                firma.Dane.NIPUE = String.Format("{0}{1}", PanstwoRejestracji.KodPanstwaUE, d.TAXID.Replace("-", string.Empty).Replace(" ", string.Empty).Trim());
                            }
                            else
                            {
                                firma.Dane.NIPUE = d.TAXID.Replace("-", string.Empty).Replace(" ", string.Empty).Trim();
                            }
                            firma.Dane.PodatnikUE = PodatnikUE;
                            firma.Dane.PanstwoRejestracji = Set.Zamowienia.Nexo.getKraj(d.Country, (Uchwyt)Conn);
                            firma.Dane.NIP = d.TAXID.Replace("-", string.Empty).Replace(" ", string.Empty).Trim();
                            firma.Dane.Telefon = d.Phone;


                            if (!firma.Zapisz())
                            {
                                message.Msg += string.Format("NIP: {0}. ", d.TAXID);
                                message.Result = false;
                                foreach (var item in firma.Bledy)
                                {
                                    foreach (var key in item.MemberErrors)
                                    {
                                        message.Msg += key.Key + Environment.NewLine;
                                    }
                                }
                            }
                            else
                            {
                                var rodzajeKontaktu = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IRodzajeKontaktu>();
                                Kontakt kontakt;
                                // Each non-blank e-mail and phone becomes its own contact, and
                                // both are marked Podstawowy. If both are given, the record ends
                                // up with two primary contacts of different kinds.
                                if (!string.IsNullOrWhiteSpace(d.Email))
                                {
                                    kontakt = new Kontakt();
                                    firma.Dane.Kontakty.Add(kontakt);
                                    kontakt.Wartosc = d.Email;
                                    kontakt.Podstawowy = true;
                                    kontakt.Rodzaj = rodzajeKontaktu.DaneDomyslne.Email;
                                }
                                if (!string.IsNullOrWhiteSpace(d.Phone))
                                {
                                    kontakt = new Kontakt();
                                    firma.Dane.Kontakty.Add(kontakt);
                                    kontakt.Wartosc = d.Phone;
                                    kontakt.Podstawowy = true;
                                    kontakt.Rodzaj = rodzajeKontaktu.DaneDomyslne.Telefon;
                                }
                                // Dodanie nowego ajdresu dostawy
                                var adres = firma.DodajAdres(null);
                                adres.Nazwa = d.CompanyName;

                                adres.Panstwo = Set.Zamowienia.Nexo.getKraj(d.Country, (Uchwyt)Conn);
                                // Addresses longer than 64 characters go unsplit into Linia1, with
                                // postal code and city joined by a space in Linia2. Shorter ones
                                // fill the structured street, city and postal code fields. A null
                                // d.Address throws here, and the catch block turns that into a
                                // failed Message.
                                if (d.Address.Length > 64)
                                {
                                    adres.Linia1 = d.Address;
                                    adres.Linia2 = string.Format("{0} {1}", d.PostalCode, d.City);
                                }
                                else
                                {
                                    adres.Szczegoly.Miejscowosc = d.City;
                                    adres.Szczegoly.KodPocztowy = d.PostalCode;
                                    adres.Szczegoly.Ulica = d.Address;
                                }
                                Kraj = adres.Panstwo.Id;
                                // Reloads the saved record by Id so the new address can point back
                                // to it as the owner of the primary address.
                                var kEntity = klienci.Dane.Wszystkie().Where(p => p.Id == firma.Dane.Id).FirstOrDefault();
                                adres.PodmiotAdresuPodstawowego = kEntity;
                                firma.Dane.AdresPodstawowy = adres;


                                if (!firma.Zapisz())
                                {
                                    message.Msg += string.Format("Address: {0}. ", d.TAXID);
                                    message.Result = false;
                                    message.Id = firma.Dane.Id;
                                    foreach (var item in firma.Bledy)
                                    {
                                        foreach (var key in item.MemberErrors)
                                        {
                                            message.Msg += key.Key + Environment.NewLine;
                                        }
                                    }
                                }
                                else
                                {
                                    message.Result = true;
                                    message.Msg = "OK";
                                    message.Id = firma.Dane.Id;
                                    // klient is null on this path, so Kraj falls back to the
                                    // country Id of the address just created, when that Id is
                                    // positive.
                                    message.Kraj = klient?.AdresPodstawowy?.Panstwo?.Id ?? 0;
                                    if (message.Kraj == 0 && Kraj > 0)
                                    {
                                        message.Kraj = Kraj;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a tax number, matching uses Typ 1 records that have a contact marked
                    // Podstawowy whose Wartosc equals the incoming e-mail.
                    klient = klienci.Dane.Wszystkie().Where(
                    p => p.Typ == 1 &&
                    p.Kontakty.Contains(p.Kontakty.Where(o => o.Wartosc == d.Email && o.Podstawowy == true).FirstOrDefault()) //same adres email
                    ).FirstOrDefault();
                    if (klient == null && !String.IsNullOrEmpty(d.Email) && !String.IsNullOrEmpty(d.Phone))
                    {
                        // For e-mails containing either of the two listed relay domains, the
                        // address does not identify the buyer, so a primary contact equal to the
                        // phone number is tried next. This runs only when both e-mail and phone
                        // are non-empty.
                        if (d.Email.Contains("@allegromail.pl") || d.Email.Contains("@marketplace.amazon."))
                        { //check phone number
                            klient = klienci.Dane.Wszystkie().Where(
                          p => p.Typ == 1 &&
                          p.Kontakty.Contains(p.Kontakty.Where(o => o.Wartosc == d.Phone && o.Podstawowy == true).FirstOrDefault())
                          ).FirstOrDefault();
                        }
                    }
                    if (klient == null)
                    {
                        // The last lookup is by signature. On this branch SKU is always the
                        // generated "INV…" value, so it finds a record created earlier for the
                        // same customer Id.
                        klient = klienci.Dane.Wszystkie().Where(p => p.Typ == 1 && p.Sygnatura.PelnaSygnatura == SKU).FirstOrDefault();
                    }
                    if (klient == null)
                    {
                        using (IPodmiot firma = klienci.UtworzOsobe())
                        {
                            string f = d.FirstName;
                            string l = d.LastName;
                            if (String.IsNullOrEmpty(d.FirstName))
                            {
                                string[] temp = d.FullName.Split(' ');
                                if (temp.Length >= 2)
                                {
                                    f = temp[0].Trim();
                                    l = temp[1].Trim();
                                }
                            }
                            if (!String.IsNullOrEmpty(f) && !String.IsNullOrEmpty(l))
                            {
                                firma.Dane.MozliwoscNegocjacjiCeny = true;
                                firma.Dane.Sygnatura.PelnaSygnatura = SKU;
                                firma.Dane.Osoba.Imie = f;
                                firma.Dane.Osoba.Nazwisko = l;

                                if (!firma.Zapisz())
                                {
                                    ErrMsg = string.Format(" Nazwa: {0}. ", firma.Dane.NazwaSkrocona);
                                    message.Result = false;

                                    foreach (var item in firma.Bledy)
                                    {
                                        foreach (var key in item.MemberErrors)
                                        {
                                            message.Msg += key.Key + Environment.NewLine;
                                        }
                                    }
                                }
                                else
                                {
                                    var rodzajeKontaktu = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<IRodzajeKontaktu>();
                                    Kontakt kontakt = null;
                                    if (!string.IsNullOrEmpty(d.Email))
                                    {
                                        kontakt = new Kontakt();
                                        firma.Dane.Kontakty.Add(kontakt);
                                        kontakt.Wartosc = d.Email;
                                        kontakt.Podstawowy = true;
                                        kontakt.Rodzaj = rodzajeKontaktu.DaneDomyslne.Email;
                                    }
                                    if (!string.IsNullOrWhiteSpace(d.Phone))
                                    {
                                        kontakt = new Kontakt();
                                        firma.Dane.Kontakty.Add(kontakt);
                                        kontakt.Wartosc = d.Phone;
                                        kontakt.Podstawowy = true;
                                        kontakt.Rodzaj = rodzajeKontaktu.DaneDomyslne.Telefon;
                                    }
                                    // Dodanie nowego ajdresu dostawy
                                    var adres = firma.DodajAdres(null);
                                    adres.Nazwa = d.FullName;
                                    adres.Panstwo = Set.Zamowienia.Nexo.getKraj(d.Country, (Uchwyt)Conn);

                                    // Unlike the company path, the person's address always uses
                                    // the structured fields, whatever its length.
                                    adres.Szczegoly.Miejscowosc = d.City;
                                    adres.Szczegoly.KodPocztowy = d.PostalCode;
                                    adres.Szczegoly.Ulica = d.Address;
                                    var kEntity = klienci.Dane.Wszystkie().Where(p => p.Id == firma.Dane.Id).FirstOrDefault();
                                    adres.PodmiotAdresuPodstawowego = kEntity;
                                    firma.Dane.AdresPodstawowy = adres;
                                    if (!firma.Zapisz())
                                    {
                                        message.Msg += string.Format("Osoba: {0}. ", d.FullName);
                                        message.Result = false;
                                        message.Id = firma.Dane.Id;
                                        foreach (var item in firma.Bledy)
                                        {
                                            foreach (var key in item.MemberErrors)
                                            {
                                                message.Msg += key.Key + Environment.NewLine;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        message.Result = true;
                                        message.Msg = "OK";
                                        message.Id = firma.Dane.Id;
                                        // klient is null here, so Kraj comes from the address that
                                        // was just created.
                                        message.Kraj = klient?.AdresPodstawowy?.Panstwo?.Id ?? 0;
                                        if (message.Kraj == 0 && adres.Panstwo != null)
                                        {
                                            message.Kraj = adres.Panstwo.Id;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                message.Result = false;
                                message.Msg = "Brak imienia i nazwiska. Nie można dodać kontrahenta bez tych danych.";
                                message.Id = 0;
                            }
                        }
                    }
                    else
                    {
                        message.Result = true;
                        message.Msg = "OK";
                        message.Id = klient.Id;
                        message.Kraj = klient?.AdresPodstawowy?.Panstwo?.Id ?? 0;
                        if (message.Kraj == 0)
                        {
                            var Kraj = Set.Zamowienia.Nexo.getKraj(d.Country, (Uchwyt)Conn);
                            message.Kraj = Kraj.Id;
                        }
                    }
                }
                // Id above 0 with Result false happens only when a second save failed after the
                // first one created the record. The record is found by its SKU signature and
                // removed, and Id is reset so callers never receive an Id for a half-saved
                // customer.
                if (message.Id > 0 && !message.Result)
                {
                    using (IPodmiot firma = klienci.Znajdz(SKU))
                    {
                        if (firma != null)
                        {
                            firma.Usun();
                        }
                    }
                    message.Id = 0;
                }

            }
            catch (Exception ex)
            {
                message.Result = false;
                message.Msg = ex.Message;
                message.StackTrace = ex.StackTrace;
                message.Id = 0;
            }
            finally
            {
                // Releases only the local reference; the IPodmiot objects were disposed by their
                // using blocks.
                klienci = null;
            }
            return message;
        }

        /// <summary>
        /// Adds one payment for the whole KwotaDoZaplaty using the given payment form. The payment
        /// is deferred or immediate depending on xFormaPlatnosci.TypPlatnosci.Odroczony. For
        /// non-"PLN" invoices it first sets the document currency from doc.Currency.
        /// </summary>
        private void PaymentFromShop(DokumentZK mDok, IDokumentSprzedazy dok, Invoice doc, FormaPlatnosci xFormaPlatnosci)
        {
            if (doc.Currency != "PLN")
            {
                dok.Dane.Waluta = getWaluta(doc.Currency);
            }
            if (xFormaPlatnosci.TypPlatnosci.Odroczony)
            {
                // Generowanie platności odroczonej
                var platnoscOdroczona = dok.Platnosci.DodajPlatnoscOdroczona(xFormaPlatnosci, dok.Dane.KwotaDoZaplaty);
                if (doc.Currency != "PLN")
                {
                    // Only the first of the returned deferred payments gets the converted amounts.
                    var plat = platnoscOdroczona.FirstOrDefault();
                    plat.KwotaDokumentu = dok.Dane.KwotaDoZaplaty;
                    // KwotaPlatnosci is the normalised rate times the document amount, rounded to
                    // the currency's Precyzja with midpoints rounded away from zero. For example,
                    // rate 4 and 1.00125 at precision 2 give 4.005, which rounds to 4.01.
                    plat.KwotaPlatnosci = decimal.Round(plat.KursWalutyDokumentu.ZnormalizujKurs() * dok.Dane.KwotaDoZaplaty, (int)plat.Waluta().Precyzja, MidpointRounding.AwayFromZero);
                    // The deferred branch ends here; the immediate-payment code below belongs to
                    // the other branch and does not run.
                    return;
                }
            }
            else
            {
                // płatnosc natychmiastowa                    
                var xPlatnosci = dok.Platnosci.DodajPlatnoscNatychmiastowa(xFormaPlatnosci, dok.Dane.KwotaDoZaplaty);
                if (doc.Currency != "PLN")
                {
                    xPlatnosci.KwotaDokumentu = dok.Dane.KwotaDoZaplaty;
                    // Uses the same conversion as the deferred case: a rate of 4.3 on 10.01 gives
                    // 43.043, stored as 43.04 at precision 2.
                    xPlatnosci.KwotaPlatnosci = decimal.Round(xPlatnosci.KursWalutyDokumentu.ZnormalizujKurs() * dok.Dane.KwotaDoZaplaty, (int)xPlatnosci.Waluta().Precyzja, MidpointRounding.AwayFromZero);
                }
            }
        }

        /// <summary>
        /// Copies the order's payments onto the sales document, grouped by RodzajPlatnosci in the
        /// order 1, 2, 3. Nothing is copied when PosiadaAspektFinansowy is true; a null value
        /// counts as false, so payments are copied in that case.
        /// </summary>
        private void PaymentFromOrder(DokumentZK mDok, IDokumentSprzedazy dok, Invoice doc)
        {
            if (!mDok.PosiadaAspektFinansowy.GetValueOrDefault(false))
            {
                // The system currency from these parameters is passed on to the rate-copying
                // helper for foreign-currency payments.
                var waluty = ((Uchwyt)Conn).PodajObiektTypu<IParametryWalut>();
                // ToList takes the filtered payments as a list before any are added to dok. Kind 1
                // becomes a prepayment tied to the same settlement schedule position and amount.
                foreach (var plZam in mDok.PlatnosciDokumentow.Where(x => x.RodzajPlatnosci == 1).ToList())
                {
                    var plat = dok.Platnosci.DodajPrzedplate(plZam.PozycjaHarmonogramuRozrachunku, plZam.KwotaPlatnosci);
                    if (doc.Currency != "PLN")
                    {
                        PrzepiszPlatnoscZKursem(plZam, plat, waluty.WalutaSystemowa);
                    }
                }
                foreach (var plZam in mDok.PlatnosciDokumentow.Where(x => x.RodzajPlatnosci == 2).ToList())
                {
                    // Kind 2 is added again as an immediate payment with the order's own payment
                    // form and amount.
                    var plat = dok.Platnosci.DodajPlatnoscNatychmiastowa(plZam.FormaPlatnosci, plZam.KwotaPlatnosci);
                    if (doc.Currency != "PLN")
                        PrzepiszPlatnoscZKursem(plZam, plat, waluty.WalutaSystemowa);
                }
                foreach (var plZam in mDok.PlatnosciDokumentow.Where(x => x.RodzajPlatnosci == 3).ToList())
                {
                    // Kind 3 becomes a deferred payment with the order's amount and TerminDni cast
                    // to int; unlike kinds 1 and 2, its exchange rate is not copied for foreign
                    // currencies.
                    var plat = dok.Platnosci.DodajPlatnoscOdroczona(plZam.KwotaPlatnosci, (int)plZam.TerminDni);
                }
            }
        }
        #endregion
    }
}
