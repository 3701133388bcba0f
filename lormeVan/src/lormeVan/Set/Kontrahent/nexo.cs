/*
 * Manages customer records through the Uchwyt handle held in Conn. It finds customers by symbol,
 * tax number, phone or e-mail, creates companies or private persons with their contacts and
 * addresses, and updates names, e-mails, phones and addresses. It also brings an order's delivery
 * place in line with a changed address. Each public method casts Conn to Uchwyt, fetches the API
 * object it needs, edits it and calls Zapisz, then reports through its return value and ErrMsg.
 * ZmienKontrahenta copies AddressWithOutAPI from its input and ZmienAdres later reads it, so call
 * order affects address saves.
 */
using bralaVik.Helpers.New;
using lormeVan.Set.Zamowienia;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.ReferencjeDokumentow;
using InsERT.Moria.Sfera;
using InsERT.Moria.Waluty;
using InsERT.Moria.Wydruki;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;

namespace lormeVan.Set.Kontrahent
{
    /// <summary>
    /// Klasa zarządzająca klientami w Subiekt Nexo.
    /// </summary>
    public class Nexo : iKontrahent
    {
        /// <summary>
        /// Read only by ZmienTelefon. When set, an existing phone contact equal to the incoming
        /// number, ignoring "+", is marked primary even though the number is already stored.
        /// </summary>
        public bool AktualizujTelefonZawszeJakoPodstawowy { get;set; }

        /// <summary>
        /// Sprawdza czy mają dodwane nowe adresy ponieważ API ma problemy z podmianą adresu
        /// </summary>
        public bool AlwaysAddNewDeliveryAddress { get; set; }

        public bool WysylajPowiadomieniaKSEFEmail { get; set; } = false;

        /// <summary>
        /// Sprawdza czy adres ma być dodawany bez API 
        /// </summary>
        private bool AddressWithOutAPI { get; set; }

        /// <summary>
        /// Returns the Id of the customer with this symbol, creating a private person when none
        /// exists. Returns 0 on a failed save or an exception, with the reason in ErrMsg.
        /// </summary>
        public int GetJednorazowy(string symbol, Dane dane, Adres adres, int FirmaId = 0)
        {
            // Stays 0 unless a customer is found or saved, so 0 covers both a failed save and an
            // exception.
            int result = 0;
            IPodmioty pods = null;
            IPodmiot pod = null;
            try
            {
                // Conn must hold a Uchwyt; any other object makes this cast throw, and the catch
                // then returns 0 with the cast message in ErrMsg.
                pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // An existing customer with this symbol is returned as is; nothing from dane is
                // written to it.
                pod = pods.Znajdz(symbol);
                if (pod != null)
                {
                    result = pod.Dane.Id;
                }
                else
                {
                    // Only first name, last name and short name are set. The dane.Nazwisko value
                    // must not be null, since Trim is called on it.
                    using (IPodmiot p = pods.UtworzOsobe())
                    {
                        // With SymbolAutoSubiekt the symbol argument is used only for the lookup
                        // above and is not written to the new person. The record is then found by
                        // this symbol only if the generated symbol happens to equal it.
                        if (dane.SymbolAutoSubiekt)
                        {
                            p.AutoSymbol();
                        }
                        else
                        {

                            p.Dane.Sygnatura.PelnaSygnatura = symbol;
                        }

                        p.Dane.Osoba.Imie = dane.Imie.Trim();
                        p.Dane.Osoba.Nazwisko = dane.Nazwisko.Trim();

                        // Unlike Dodaj, the short name here is not capped. For example Imie " Jan
                        // " and Nazwisko "Kowalski " give "Jan Kowalski".
                        p.Dane.NazwaSkrocona = dane.Imie.Trim() + " " + dane.Nazwisko.Trim();
                        // ErrMsg is not cleared on entry, so validation messages are appended
                        // after whatever text an earlier call left there.
                        if (p.Zapisz() == false)
                        {
                            result = 0;
                            foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in p.Bledy)
                            {
                                foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                                {
                                    // Only each error group's key is written, one per line; the
                                    // member names held in the group are not listed.
                                    this.ErrMsg = this.ErrMsg + ((object)error.Key)?.ToString() + Environment.NewLine;
                                }
                            }
                        }
                        else
                        {
                            result = p.Dane.Id;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // The exception message replaces ErrMsg entirely, discarding any appended
                // validation text.
                ErrMsg = ex.Message;
                result = 0;
                return result;
            }
            finally
            {
                // Only the local references are cleared here. The using block above disposes the
                // newly created person, and no other API object is disposed.
                pods = null;
                pod = null;
            }




        }

        /// <summary>
        /// Lookups run as one chain: symbol, else tax number, else phone and e-mail, else
        /// PersonSymbol when AlwaysAddPerson is set. Only the first applicable input is used, and a
        /// miss returns Id 0.
        /// </summary>
        public KontrahentSKU GetKontrahent(CustomerInput input)
        {
            // Id 0 with empty Symbol and NIP is what callers receive when nothing is found.
            KontrahentSKU result = new KontrahentSKU() { Id = 0, Symbol = string.Empty, NIP = string.Empty };
            IPodmioty pods = null;
            Podmiot pod = null;

            try
            {
                pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // A non-empty symbol decides the branch on its own. When it finds nothing, the tax
                // number, phone and e-mail are not tried.
                if (!string.IsNullOrEmpty(input.Symbol))
                {
                    // No Aktywny test is applied to this match, unlike the searches below.
                    IPodmiot p = pods.Znajdz(input.Symbol);
                    if (p != null)
                    {
                        result.Id = p.Dane.Id;
                        result.Symbol = p.Dane.Sygnatura.PelnaSygnatura;
                        result.NIP = p.Dane.NIP;
                        // Log entries need both a non-null evLog and ErrorLogCmd; with either one
                        // missing they are silent.
                        if (this.evLog != null && this.ErrorLogCmd)
                            this.evLog.WriteEntry(string.Format("Znaleziono kontrahenta po symbolu : *{0}*", input.Symbol), EventType.INFORMATION);
                    }
                    else if (this.evLog != null && this.ErrorLogCmd)
                        this.evLog.WriteEntry(string.Format("Nie znaleziono kontrahenta po symbolu : *{0}*", input.Symbol), EventType.INFORMATION);
                }
                else if (!string.IsNullOrEmpty(input.Nip))
                {
                    // The tax number is compared without dashes and spaces, against both NIP and
                    // NIPUE. For example, "123-456-32-18" matches a stored "1234563218". Inactive
                    // customers count only with SearchAll.
                    List<Podmiot> pods2 = pods.Dane.Wszystkie().Where(p => (p.Aktywny == true || input.SearchAll) && (p.NIPUE == input.Nip.Replace("-", String.Empty).Replace(" ", String.Empty) || p.NIP.Replace("-", string.Empty).Replace(" ", String.Empty) == input.Nip.Replace("-", string.Empty).Replace(" ", string.Empty))).ToList();

                    // When several customers share a tax number, the primary e-mail (company type
                    // 2) or the exact short name picks one. These narrower searches consider only
                    // active customers.
                    if (input.Szukaj == SearchType.czyNIPEmail && !string.IsNullOrEmpty(input.Mail) && pods2.Count > 1)
                    {
                        // This branch compares NIP only, not NIPUE, and ignores SearchAll. If no
                        // company has the mail as its primary e-mail, pod stays null and Id 0 is
                        // returned even though pods2 held several tax-number matches.
                        pod = pods.Dane.Wszystkie().Where(p =>
                            p.Aktywny == true && p.Typ == 2 && p.NIP.Replace("-", string.Empty).Replace(" ", String.Empty) == input.Nip.Replace("-", string.Empty).Replace(" ", String.Empty) && p.Kontakty.Contains(p.Kontakty.Where(o => o.Wartosc == input.Mail && o.Podstawowy == true).FirstOrDefault())).FirstOrDefault();
                        // The "found" message is written whether or not pod was set.
                        if (this.evLog != null && this.ErrorLogCmd)
                            this.evLog.WriteEntry(string.Format("Znaleziono kontrahenta po nip *{0}* i nazwie email *{1}*.", input.Nip, input.Mail), EventType.INFORMATION);
                    }
                    else if (input.Szukaj == SearchType.czyNIPName && !string.IsNullOrEmpty(input.Nazwa) && pods2.Count > 1)
                    {
                        // NazwaSkrocona must equal input.Nazwa exactly, including case and spaces.
                        // With no such active customer the result is Id 0.
                        pod = pods.Dane.Wszystkie().Where(p =>
                            p.Aktywny == true && p.NazwaSkrocona == input.Nazwa && (p.NIPUE == input.Nip.Replace("-", String.Empty).Replace(" ", String.Empty) || p.NIP.Replace("-", string.Empty).Replace(" ", String.Empty) == input.Nip.Replace("-", string.Empty).Replace(" ", string.Empty)))
                            .FirstOrDefault();
                        if (this.evLog != null && this.ErrorLogCmd)
                            this.evLog.WriteEntry(string.Format("Znaleziono kontrahenta po nip *{0}* i nazwie skróconej *{1}*.", input.Nip, input.Nazwa), EventType.INFORMATION);
                    }
                    else
                    {
                        // An active match is preferred. An inactive one is taken only when
                        // SearchAll is set and no active customer has this tax number.
                        pod = pods2.Where(a => a.Aktywny == true).FirstOrDefault();
                        if (pod == null && pods2.Count > 0 && input.SearchAll == true)
                        {
                            pod = pods2.Where(a => a.Aktywny == false).FirstOrDefault();
                        }

                        // As in the other branches, this log line is written even when pod is
                        // still null.
                        if (this.evLog != null && this.ErrorLogCmd)
                        {
                            this.evLog.WriteEntry(string.Format("Znaleziono kontrahenta po NIPie: *{0}* ", input.Nip), EventType.INFORMATION);


                        }

                    }
                    // Company type is not checked in the default branch, so a private person with
                    // this tax number can also be returned.
                    if (pod != null)
                    {
                        result.Id = pod.Id;
                        result.Symbol = pod.Sygnatura.PelnaSygnatura;
                        result.NIP = pod.NIP;
                    }

                }
                else if (!input.AlwaysAddPerson)
                {
                    // WithOutPhone skips the phone search entirely and goes straight to the e-mail
                    // fallback.
                    if (!input.WithOutPhone)
                    {
                        // An empty or null phone also skips the phone search. Only spaces are
                        // removed before comparing, so "+48 600 100 200" matches "+48600100200"
                        // but not "48600100200".
                        if (!string.IsNullOrEmpty(input.Telefon))
                        {
                            // Phone lookup is used for excluded mail addresses or when phone
                            // search is requested. It matches a private person's (type 1) primary
                            // phone, ignoring spaces.
                            if (MailHelper.IsExcluded(input.Mail) || input.Szukaj == SearchType.czyTelefon)
                            {
                                pod = pods.Dane.Wszystkie().Where(p =>
                                   (p.Aktywny == true || input.SearchAll) && p.Typ == 1 && p.Kontakty.Contains(p.Kontakty.Where(o => (o.Wartosc.Replace(" ", string.Empty).Trim() == input.Telefon.Replace(" ", string.Empty).Trim() && o.Podstawowy == true)).FirstOrDefault())).FirstOrDefault();
                                if (this.evLog != null && this.ErrorLogCmd)
                                    this.evLog.WriteEntry(string.Format("Znaleziono kontrahenta po telefonie *{0}*. Z racji maila z allegro. {1}", input.Telefon, input.Mail), EventType.INFORMATION);
                            }
                        }
                    }

                    // The e-mail fallback finds only private persons without a tax number whose
                    // primary contact equals the mail exactly. A null Mail still passes this
                    // check.
                    if (pod == null && input.Mail != string.Empty)
                    {
                        pod = pods.Dane.Wszystkie().Where(p =>
                        (p.Aktywny == true || input.SearchAll) && p.Typ == 1 && p.NIP == String.Empty && p.Kontakty.Contains(p.Kontakty.Where(o => o.Wartosc == input.Mail && o.Podstawowy == true).FirstOrDefault())).FirstOrDefault();
                        // Logged as found even when the query returned null.
                        if (this.evLog != null && this.ErrorLogCmd)
                            this.evLog.WriteEntry(string.Format("Znaleziono kontrahenta po email *{0}*.", input.Mail), EventType.INFORMATION);
                    }

                    // pod comes from the phone search or from the e-mail fallback. The fallback
                    // runs only when the phone search left it null.
                    if (pod != null)
                    {
                        result.Id = pod.Id;
                        result.Symbol = pod.Sygnatura.PelnaSygnatura;
                        result.NIP = pod.NIP;
                    }
                }
                else if (input.AlwaysAddPerson)
                {
                    // In this branch the customer is not searched by its data at all; only
                    // PersonSymbol is looked up.
                    if (this.evLog != null && this.ErrorLogCmd)
                        this.evLog.WriteEntry(string.Format("Włączono opcję AlwaysAddPerson kontrahent zostanie dodany", input.Telefon, input.Mail), EventType.INFORMATION);

                    // The log text above has no placeholders, so the phone and mail passed to it
                    // are not printed.
                    IPodmiot pers = pods.Znajdz(input.PersonSymbol);
                    // A miss leaves Id 0; this method never creates a customer itself.
                    if (pers != null)
                    {
                        result.Id = pers.Dane.Id;
                        result.Symbol = pers.Dane.Sygnatura.PelnaSygnatura;
                        result.NIP = pers.Dane.NIP;
                        if (this.evLog != null && this.ErrorLogCmd)
                            this.evLog.WriteEntry(string.Format("Znaleziono kontrahenta po symbolu : *{0}*, e-mail: *{1}*", input.PersonSymbol, input.Mail), EventType.INFORMATION);
                    }
                    else if (this.evLog != null && this.ErrorLogCmd)
                        this.evLog.WriteEntry(string.Format("Nie znaleziono kontrahenta po symbolu : *{0}*, e-mail: *{1}*.", input.PersonSymbol, input.Mail), EventType.INFORMATION);

                }
                return result;
            }
            catch (Exception ex)
            {
                // Id is reset to 0, but Symbol and NIP keep whatever was copied before the
                // exception, so callers test Id rather than Symbol.
                ErrMsg = ex.Message;
                result.Id = 0;
                return result;
            }
            finally
            {
                pods = null;
                pod = null;
            }




        }



        /// <summary>
        /// Fills address data from the primary address. Id stays 0 when the customer or address is
        /// missing. IsEmpty is set when both Linia1 and Ulica are empty.
        /// </summary>
        public Adresy GetAdres(int kontrahent, TypAdresu typ, OpcjaSzukaj opcja = null)
        {
            // Id and MiejsceDostawyId start at 0. Id becomes non-zero only when a primary address
            // exists.
            Adresy result = new Adresy();
            result.Id = 0;
            result.MiejsceDostawyId = 0;
            // Cleared first, so after the call ErrMsg is empty unless an exception occurred.
            ErrMsg = string.Empty;
            try
            {
                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // The customer is found by Id among all customers. An Id of 0 or an unknown Id
                // gives pod null and the empty result.
                Podmiot pod = pods.Dane.Wszystkie().Where(f => f.Id == kontrahent).FirstOrDefault();

                if (pod != null)
                {
                    // Znajdz(pod) gives the object whose Dane exposes the primary address and the
                    // registration country.
                    IPodmiot firma = pods.Znajdz(pod);
                    if (firma.Dane.AdresPodstawowy != null)
                    {


                        result.Id = firma.Dane.AdresPodstawowy.Id;
                        // Both Nazwa and NazwaPelna receive the customer's short name; the
                        // address's own name is not used.
                        result.Nazwa = firma.Dane.NazwaSkrocona;
                        result.NazwaPelna = firma.Dane.NazwaSkrocona;
                        result.NIP = firma.Dane.NIP;
                        // Panstwo is read without a null check here. If it is null the read
                        // throws, and the catch returns the fields set so far with the message in
                        // ErrMsg.
                        result.KrajISO = firma.Dane.AdresPodstawowy.Panstwo.KodPanstwaUE;
                        result.Miejscowosc = firma.Dane.AdresPodstawowy.Szczegoly.Miejscowosc;
                        result.NrLokalu = firma.Dane.AdresPodstawowy.Szczegoly.NrLokalu;
                        result.NrDomu = firma.Dane.AdresPodstawowy.Szczegoly.NrDomu;
                        result.KodPocztowy = firma.Dane.AdresPodstawowy.Szczegoly.KodPocztowy;
                        // The phone comes from the customer record, not from the address.
                        result.Telefon = firma.Dane.Telefon;
                        result.Ulica = firma.Dane.AdresPodstawowy.Szczegoly.Ulica;
                        result.Linia1 = firma.Dane.AdresPodstawowy.Linia1;
                        // For example, an address stored only as Linia1 "Długa 12/3" keeps IsEmpty
                        // false, while one with neither Linia1 nor Ulica sets it.
                        if (string.IsNullOrEmpty(firma.Dane.AdresPodstawowy.Linia1) && string.IsNullOrEmpty(firma.Dane.AdresPodstawowy.Szczegoly.Ulica))
                        {
                            result.IsEmpty = true;

                        }
                    }
                    // The registration country wins over the primary address country. The address
                    // country is used only when its Id is positive.
                    if (firma.Dane.PanstwoRejestracji != null)
                    {
                        // Kraj holds the country Id, not its name or code.
                        result.Kraj = firma.Dane.PanstwoRejestracji.Id;
                    }
                    else if (firma.Dane.AdresPodstawowy != null && firma.Dane.AdresPodstawowy.Panstwo != null && firma.Dane.AdresPodstawowy.Panstwo.Id > 0)
                    {
                        result.Kraj = firma.Dane.AdresPodstawowy.Panstwo.Id;
                    }
                }

            }
            catch (Exception e)
            {
                // Only the message is kept. The partly filled result is still returned, so a
                // non-zero Id does not prove that every field was read.
                ErrMsg = e.Message;
            }
            finally
            {
            }
            return result;
        }


        /// <summary>
        /// Creates a company when CzyFirma or OnlyCompany is set, otherwise a private person. On
        /// success it writes the new Id back into d.Id. Only the company branch sets IsAdded.
        /// </summary>
        public bool Dodaj(Dane d, Adres billing, Adres delivery)
        {
            // The stopwatch covers the whole call, and its time is logged after the try for
            // successful and failed adds alike.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            bool result = true;
            ErrMsg = string.Empty;
            try
            {
                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // OnlyCompany forces the company branch even when d.CzyFirma is false, so d.Firma
                // and d.NIP are then needed even for a person's data.
                if (d.CzyFirma || d.Ustawienia.OnlyCompany)
                {
                    // The using block disposes the new company after it saves or fails.
                    using (InsERT.Moria.Klienci.IPodmiot firma = pods.UtworzFirme())
                    {
                        if (d.SymbolAutoSubiekt)
                        {
                            firma.AutoSymbol();
                        }
                        else
                        {
                            firma.Dane.Sygnatura.PelnaSygnatura = d.Symbol;
                        }

                        // Price negotiation is enabled for every new customer, company or person.
                        firma.Dane.MozliwoscNegocjacjiCeny = true;
                        // The full company name is stored whole; only the short name below is
                        // capped.
                        firma.Dane.Firma.Nazwa = d.Firma;
                        // The short name is capped at 128 characters; the full company name is
                        // kept whole.
                        if (d.Firma.Length > 128)
                        {
                            firma.Dane.NazwaSkrocona = d.Firma.Substring(0, 128);
                        }
                        else
                        {

                            firma.Dane.NazwaSkrocona = d.Firma;
                        }

                        // IsEUCountry and getPanstwo both take d.Kraj. getPanstwo falls back to
                        // Poland when nothing matches, so panstwo is set even for unknown input.
                        bool EU = lormeVan.Set.Zamowienia.Nexo.IsEUCountry(d.Kraj, (Uchwyt)this.Conn);
                        Panstwo panstwo = getPanstwo(d.Kraj);
                        // For EU countries, the country prefix is added to NIPUE unless the tax
                        // number already contains it. For example, "DE" plus "123 456 789" gives
                        // "DE123456789".
                        if (EU && !d.NIP.Contains(panstwo.KodPanstwaUE))
                        {
                            firma.Dane.NIPUE = string.Format("{0}{1}", panstwo.KodPanstwaUE, d.NIP.Replace("-", string.Empty).Replace(" ", string.Empty).Trim());
                        }
                        else
                        {

                            // Outside the EU, or when the prefix is already present, NIPUE is the
                            // normalized tax number. For example "DE 123-456" gives "DE123456" and
                            // "123-456-32-18" gives "1234563218". d.NIP must not be null, since
                            // Contains and Replace are called on it.
                            firma.Dane.NIPUE = d.NIP.Replace("-", string.Empty).Replace(" ", string.Empty).Trim();
                        }

                        // PodatnikUE mirrors the EU check, so the flag and the prefix rule above
                        // always agree.
                        firma.Dane.PodatnikUE = EU;
                        firma.Dane.PanstwoRejestracji = lormeVan.Set.Zamowienia.Nexo.getKraj(d.Kraj, (Uchwyt)this.Conn);
                        // NIP is normalized like NIPUE but never gets the country prefix.
                        firma.Dane.NIP = d.NIP.Replace("-", string.Empty).Replace(" ", string.Empty).Trim();
                        firma.Dane.Telefon = d.Telefon;
                        // "0" means no default print template. A non-numeric value parses to 0 and
                        // finds no template.
                        if (d.Ustawienia.DefaultReport != "0")
                        {
                            int wzorzec = 0;
                            int.TryParse(d.Ustawienia.DefaultReport, out wzorzec);
                            IKonfiguracje konf = ((Uchwyt)this.Conn).PodajObiektTypu<IKonfiguracje>();
                            // If no template has this Id, wydruk is null and a null template is
                            // assigned below.
                            WzorzecWydruku wydruk = ((Uchwyt)this.Conn).PodajObiektTypu<IWzorceWydruku>().Dane.Wszystkie()
                                .Where(w => w.Id == wzorzec)
                                .FirstOrDefault();
                            // The per-document settings below are tied to this customer-order
                            // configuration.
                            Konfiguracja konfiguracjaZk = konf.Dane.Wszystkie()
                                    .Where(k => k.Id == KonfiguracjeDokumentow.ZamowienieOdKlienta_ID)
                                    .FirstOrDefault();

                            // The indexer read is kept before adding the new entry.
                            WzorzecWydruku wzorzecWydruku = firma.OperacjePodmiotuDlaDokumentu[konfiguracjaZk].WzorzecWydruku;
                            firma.Dane.OperacjePodmiotuDlaDokumentu.FirstOrDefault(o => o.Konfiguracja.Id == konfiguracjaZk.Id);
                            // A new per-document entry is added for the customer order
                            // configuration, and the chosen print template is set on it.
                            OperacjePodmiotuDlaDokumentu opod = new OperacjePodmiotuDlaDokumentu();
                            // The entry is added to the collection first and its Konfiguracja set
                            // next. The lookup after that returns the first entry with this
                            // configuration Id, which is the new one unless the company already
                            // had one.
                            firma.Dane.OperacjePodmiotuDlaDokumentu.Add(opod);
                            opod.Konfiguracja = konfiguracjaZk;
                            firma.Dane.OperacjePodmiotuDlaDokumentu.FirstOrDefault(o => o.Konfiguracja.Id == konfiguracjaZk.Id).WzorzecWydruku = wydruk;
                        }
                        // "0" means keep the default currency. An unknown symbol falls back to PLN
                        // in getWaluta.
                        if (d.Ustawienia.DefaultCurency != "0")
                        {
                            // getWaluta upper-cases the symbol, so "eur" selects EUR.
                            firma.Dane.DomyslnaWalutaSprzedazy = this.getWaluta(d.Ustawienia.DefaultCurency);
                        }

                        // Zero or a negative value keeps the default price level, and a positive
                        // Id that matches no level is ignored.
                        if (d.CennikKontrahenta > 0)
                        {
                            var cenniki = ((Uchwyt)this.Conn).PodajObiektTypu<IPoziomyCen>().Dane.Wszystkie();
                            if (cenniki != null)
                            {
                                PoziomCen cennik = cenniki.Where(a => a.Id == d.CennikKontrahenta).FirstOrDefault();
                                if (cennik != null)
                                {
                                    firma.Dane.PoziomCen = cennik;
                                }
                            }
                        }

                        IRodzajeKontaktu rodzajeKontaktow = ((Uchwyt)this.Conn).PodajObiektTypu<IRodzajeKontaktu>();
                        // kn is reused for each new contact, and every contact is added to the
                        // collection before its fields are set.
                        Kontakt kn = null;
                        if (!string.IsNullOrWhiteSpace(d.Mail))
                        {
                            kn = new Kontakt();
                            firma.Dane.Kontakty.Add(kn);
                            kn.Wartosc = d.Mail;
                            kn.Podstawowy = true;
                            kn.Rodzaj = rodzajeKontaktow.DaneDomyslne.Email;
                            // Only the company e-mail can be tied to the "Faktury" contact usage.
                            if (d.UzyjMiejsceUzyciaKontaktu)
                            {
                                var mjs = ((Uchwyt)Conn).MiejscaUzyciaKontaktu().Znajdz("Faktury").Dane;
                                kn.MiejscaUzyciaKontaktu.Add(mjs);

                            }
                        }

                        // Both the e-mail and the phone are added as primary contacts, one of each
                        // kind.
                        if (!string.IsNullOrWhiteSpace(d.Telefon))
                        {
                            kn = new Kontakt();
                            firma.Dane.Kontakty.Add(kn);
                            kn.Wartosc = d.Telefon;
                            kn.Podstawowy = true;
                            kn.Rodzaj = rodzajeKontaktow.DaneDomyslne.Telefon;
                        }


                        // Glowny and DoWysylki are passed on, and AddNewAdress picks the primary
                        // or delivery slot by the type's Id.
                        ITypyAdresowDaneDomyslne typyAdresow = ((Uchwyt)this.Conn).PodajObiektTypu<ITypyAdresu>().DaneDomyslne;


                        if (billing != null)
                        {
                            // Billing is written before delivery. Both are only attached here and
                            // are stored by the single Zapisz below.
                            this.AddNewAdress(firma, billing, typyAdresow.Glowny);
                        }


                        if (delivery != null)
                        {
                            this.AddNewAdress(firma, delivery, typyAdresow.DoWysylki);
                        }

                        // On false, d.Id is left unchanged and ErrMsg starts with the symbol and
                        // tax number, followed by one validation key per line.
                        if (firma.Zapisz() == false)
                        {
                            ErrMsg = string.Format("Symbol: {0}, NIP: {1}. ", d.Symbol, d.NIP);
                            result = false;
                            foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in firma.Bledy)
                            {
                                foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                                {
                                    this.ErrMsg = this.ErrMsg + ((object)error.Key)?.ToString() + Environment.NewLine;
                                }
                            }
                        }
                        else
                        {
                            // IsAdded is never reset in this class, so once true it stays true for
                            // later calls on the same instance.
                            IsAdded = true;
                            d.Id = firma.Dane.Id;
                        }
                    }
                }
                else
                {

                    // The person handle is disposed by the using block whether or not it saves.
                    using (IPodmiot pers = pods.UtworzOsobe())
                    {
                        if (d.SymbolAutoSubiekt)
                        {
                            pers.AutoSymbol();
                        }
                        else
                        {
                            pers.Dane.Sygnatura.PelnaSygnatura = d.Symbol;
                        }

                        // Both names must be non-null, because Trim is called on each; a null
                        // sends the call to the catch.
                        string imie = d.Imie.Trim();
                        string nazwisko = d.Nazwisko.Trim();

                        // With no last name, the first word becomes the first name and the rest
                        // the last name. A single word gets the last name "---", for example "Anna
                        // Maria Nowak" gives "Anna" and "Maria Nowak".
                        var wartosci = imie.Trim().Split(' ');
                        if (string.IsNullOrEmpty(nazwisko) && wartosci.Length != 0)
                        {
                            if (wartosci.Length >= 2)
                            {
                                imie = wartosci[0].Trim();
                                nazwisko = string.Join(" ", wartosci.Skip(1)).Trim();
                            }
                            else
                            {
                                // An empty first and last name gives Split a single empty word, so
                                // the person is saved with first name "" and last name "---".
                                imie = wartosci[0].Trim();
                                nazwisko = "---";
                            }
                        }

                        // Price negotiation is enabled here too, matching the company branch.
                        pers.Dane.MozliwoscNegocjacjiCeny = true;
                        pers.Dane.Telefon = d.Telefon;
                        pers.Dane.Osoba.Imie = imie;
                        pers.Dane.PanstwoRejestracji = lormeVan.Set.Zamowienia.Nexo.getKraj(d.Kraj, (Uchwyt)this.Conn);
                        // First and last name together are kept to 32 characters. For example, a
                        // 20-character first name leaves 12 for the last name. A first name over
                        // 32 becomes 16 + 15.
                        if (pers.Dane.Osoba.Imie.Length + nazwisko.Length > 32)
                        {
                            if (pers.Dane.Osoba.Imie.Length > 32)
                            {
                                pers.Dane.Osoba.Imie = pers.Dane.Osoba.Imie.Substring(0, 16);
                                if (nazwisko.Length > 15)
                                    pers.Dane.Osoba.Nazwisko = nazwisko.Substring(0, 15);
                                else
                                    pers.Dane.Osoba.Nazwisko = nazwisko;
                            }
                            else
                            {

                                pers.Dane.Osoba.Nazwisko = nazwisko.Substring(0, 32 - pers.Dane.Osoba.Imie.Length);
                            }
                        }
                        else
                        {
                            pers.Dane.Osoba.Nazwisko = nazwisko;
                        }

                        IRodzajeKontaktu rodzajeKontaktow = ((Uchwyt)this.Conn).PodajObiektTypu<IRodzajeKontaktu>();
                        Kontakt kn = null;
                        if (!string.IsNullOrWhiteSpace(d.Mail))
                        {
                            kn = new Kontakt();
                            pers.Dane.Kontakty.Add(kn);
                            kn.Wartosc = d.Mail;
                            kn.Podstawowy = true;
                            kn.Rodzaj = rodzajeKontaktow.DaneDomyslne.Email;
                        }

                        // The primary phone and the primary e-mail are separate contacts, each
                        // flagged Podstawowy for its own kind.
                        if (!string.IsNullOrWhiteSpace(d.Telefon))
                        {
                            kn = new Kontakt();
                            pers.Dane.Kontakty.Add(kn);
                            kn.Wartosc = d.Telefon;
                            kn.Podstawowy = true;
                            kn.Rodzaj = rodzajeKontaktow.DaneDomyslne.Telefon;
                        }
                        // The delivery phone is stored as a second, non-primary phone contact.
                        if (!string.IsNullOrWhiteSpace(d.TelefonDostawa))
                        {
                            kn = new Kontakt();
                            pers.Dane.Kontakty.Add(kn);
                            kn.Wartosc = d.TelefonDostawa;
                            kn.Podstawowy = false;
                            kn.Rodzaj = rodzajeKontaktow.DaneDomyslne.Telefon;
                        }

                        ITypyAdresowDaneDomyslne typyAdresow = ((Uchwyt)this.Conn).PodajObiektTypu<ITypyAdresu>().DaneDomyslne;
                        if (billing != null)
                        {
                            // The same AddNewAdress rules apply as for companies, including the
                            // 128-character name cap.
                            this.AddNewAdress(pers, billing, typyAdresow.Glowny);
                        }

                        if (delivery != null)
                        {
                            this.AddNewAdress(pers, delivery, typyAdresow.DoWysylki);
                        }


                        // The message names the symbol and the short name as held on the unsaved
                        // person, and the validation keys follow one per line.
                        if (pers.Zapisz() == false)
                        {
                            ErrMsg = string.Format("Błąd podczas dodawania Firmy/Osoby w Subiekt NEXO. Symbol: {0}, Nazwa: {1}. ", d.Symbol, pers.Dane.NazwaSkrocona);
                            result = false;
                            foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in pers.Bledy)
                            {
                                foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                                {
                                    this.ErrMsg = this.ErrMsg + ((object)error.Key)?.ToString() + Environment.NewLine;
                                }
                            }
                        }
                        else
                        {
                            d.Id = pers.Dane.Id;
                        }
                    }
                }

                // This line follows both branches and also runs after a failed save, so the log
                // alone does not prove that the customer was added.
                if (evLog != null && this.ErrorLogCmd)
                {
                    this.evLog.WriteEntry(string.Format("Dodano kontrahenta: *{0}*", d.Symbol), EventType.INFORMATION);
                }
            }
            catch (Exception e)
            {
                // Any exception ends here with false and the message in ErrMsg, including one
                // caused by a null name, tax number or company name in d.
                result = false;
                ErrMsg = e.Message;
                ErrMsg = e.Message;
                if (this.evLog != null && this.ErrorLogCmd)
                {
                    evLog.WriteEntry(string.Format("Wyjątek podczas dodawania  kontrahenta: {0}. Opis: {1}.{2}{3}", new object[]
                    {
                        d.Symbol,
                        e.Message,
                        Environment.NewLine,
                        e.StackTrace
                    }), EventType.COMPONENTS);
                }
            }
            finally
            {
            }
            // The duration is logged after both success and failure.
            sw.Stop();
            if (this.evLog != null && this.ErrorLogCmd)
            {
                this.evLog.WriteEntry(string.Format("Czas trwania dodawania kontrahenta: {0} s", sw.Elapsed.TotalSeconds), EventType.PERFORMANCE_SLOW);
            }

            return result;
        }

        /// <summary>
        /// Fills the primary address (type Id 1) or the default delivery address, creating it when
        /// missing. The caller saves.
        /// </summary>
        private void AddNewAdress(InsERT.Moria.Klienci.IPodmiot firma, Adres adr, InsERT.Moria.ModelDanych.TypAdresu typ)
        {
            // adrP ends up as an existing address object or a newly added one. The caller's Zapisz
            // stores the changes.
            AdresPodmiotu adrP = null;
            // Any type whose Id is not 1 is handled as a delivery address.
            if (typ.Id == 1)
            {
                if (firma.Dane.AdresPodstawowy != null)
                {
                    // An existing primary address is overwritten in place rather than replaced.
                    adrP = firma.Dane.AdresPodstawowy;
                }
                else
                {
                    adrP = firma.DodajAdres(typ);
                }
            }
            else
            {


                if (firma.Dane.DomyslnyAdresDostaw != null)
                {
                    // The default delivery address is reused in the same way, so a repeat call
                    // edits it rather than adding another.
                    adrP = firma.Dane.DomyslnyAdresDostaw;
                }
                else
                {
                    adrP = firma.DodajAdres(typ);
                }
            }


            // Nazwa, NrDomu and Ulica must not be null; their Length is read directly.
            if (adr.Nazwa.Length > 128)
            {
                // The name is cut to 128 characters. For example, a 150-character name keeps its
                // first 128.
                adrP.Nazwa = adr.Nazwa.Substring(0, 128);
            }
            else
            {
                adrP.Nazwa = adr.Nazwa;
            }

            adrP.Panstwo = lormeVan.Set.Zamowienia.Nexo.getKraj(adr.Kraj, (Uchwyt)this.Conn);
            // This changes adr itself, so the caller's Adres keeps the shortened house number
            // after the call.
            if (adr.NrDomu.Length > 10 && !string.IsNullOrEmpty(adr.Ulica))
            {
                adr.NrDomu = adr.NrDomu.Replace(adr.Ulica, string.Empty);

            }

            // Long values go into the free-text lines and Szczegoly is left untouched. Short ones
            // fill Szczegoly, and Linia1 is left as it was.
            if (adr.Ulica.Length > 64 || adr.NrDomu.Length > 10)
            {
                if (adr.NrLokalu == string.Empty && adr.NrDomu != string.Empty)
                {
                    // Street "Długa" with house "12" gives "Długa 12"; with flat "3" the next
                    // branch gives "Długa 12/3".
                    adrP.Linia1 = string.Format("{0} {1}", adr.Ulica, adr.NrDomu);
                }
                else if (adr.NrLokalu != string.Empty && adr.NrDomu != string.Empty)
                {
                    adrP.Linia1 = string.Format("{0} {1}/{2}", adr.Ulica, adr.NrDomu, adr.NrLokalu);
                }
                else
                {
                    // Without a house number only the street is written, even if a flat number was
                    // given.
                    adrP.Linia1 = adr.Ulica;
                }

                // Linia2 is "postcode city", for example "00-001 Warszawa".
                adrP.Linia2 = string.Format("{0} {1}", adr.KodPocztowy, adr.Miasto);
            }
            else
            {
                // A new address may have no Szczegoly object, so one is created before its fields
                // are set.
                if (adrP.Szczegoly == null)
                {
                    adrP.Szczegoly = new AdresSzczegoly();
                }

                // The province is looked up only when one is given; otherwise the stored province
                // is left unchanged.
                if (!string.IsNullOrEmpty(adr.Wojewodztwo))
                {
                    adrP.Szczegoly.Wojewodztwo = lormeVan.Set.Zamowienia.Nexo.getWojewodztwo(adr.Wojewodztwo, adrP.Panstwo, (Uchwyt)this.Conn);
                }

                adrP.Szczegoly.Miejscowosc = adr.Miasto;
                adrP.Szczegoly.KodPocztowy = adr.KodPocztowy;
                adrP.Szczegoly.NrDomu = adr.NrDomu;
                adrP.Szczegoly.NrLokalu = adr.NrLokalu;
                adrP.Szczegoly.Ulica = adr.Ulica;
            }
        }

        /// <summary>
        /// An unknown symbol or any lookup error gives PLN.
        /// </summary>
        private Waluta getWaluta(string waluta)
        {
            IWaluty walutyObiekt = null;
            Waluta wal = null;
            try
            {
                walutyObiekt = ((Uchwyt)this.Conn).PodajObiektTypu<IWaluty>();
                // The symbol is upper-cased before matching, so "eur" finds "EUR". A null waluta
                // throws on ToUpper, and the catch returns PLN.
                wal = walutyObiekt.Dane.Wszystkie().Where(w => w.Symbol == waluta.ToUpper()).FirstOrDefault();
                if (wal == null)
                    wal = walutyObiekt.DaneDomyslne.PLN;

            }
            catch (Exception)
            {

                // The currency object is fetched again here. If that also throws, the exception
                // reaches the caller's own catch.
                walutyObiekt = ((Uchwyt)this.Conn).PodajObiektTypu<IWaluty>();
                wal = walutyObiekt.DaneDomyslne.PLN;
            }
            finally
            {
                walutyObiekt = null;
            }
            return wal;
        }

        /// <summary>
        /// Writes into the existing primary or default delivery address, or adds one, then saves. A
        /// postcode over 10 characters is rejected before any lookup, with EventID 31.
        /// </summary>
        public bool DodajAdres(int kontrahent, Adres adr, TypAdresu typ)
        {
            // Timing is logged only for calls that get past the postcode check, because that early
            // return skips it.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            this.ErrMsg = string.Empty;
            bool result = true;
            try
            {
                // For example, "00-001" passes, while an 11-character value is rejected before the
                // customer is read.
                if (!string.IsNullOrEmpty(adr.KodPocztowy) && adr.KodPocztowy.Length > 10)
                {
                    if (this.evLog != null && this.ErrorLogCmd)
                        this.evLog.WriteEntry(string.Format("Kod pocztowy adresu {1} jest błędny. Kod: {0}", adr.KodPocztowy, adr.PelnaNazwa), EventType.INFORMATION);
                    // EventID keeps 31 after this call, since this class never resets it.
                    EventID = 31;
                    this.ErrMsg = string.Format("Kod pocztowy w adresie nie może mieć wiecej niż 10 znaków, jest {0} . Obecny kod to  *{1}*", adr.KodPocztowy.Length, adr.KodPocztowy);
                    return false;


                }





                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                Podmiot pod = pods.Dane.Wszystkie().Where(f => f.Id == kontrahent).FirstOrDefault();
                if (pod != null)
                {
                    IPodmiot firma = pods.Znajdz(pod);
                    AdresPodmiotu adrP = null;
                    // An existing address is reused only for the matching type. A customer without
                    // that address gets a new one below.
                    if (firma.Dane.AdresPodstawowy != null && typ == TypAdresu.glowny)
                    {
                        adrP = firma.Dane.Adresy.Where(a => a.Id == firma.Dane.AdresPodstawowy.Id).FirstOrDefault();
                    }
                    else if (firma.Dane.DomyslnyAdresDostaw != null && typ == TypAdresu.dostawy)
                    {

                        adrP = firma.Dane.Adresy.Where(a => a.Id == firma.Dane.DomyslnyAdresDostaw.Id).FirstOrDefault();
                    }

                    ITypyAdresowDaneDomyslne typyAdresow = ((Uchwyt)this.Conn).PodajObiektTypu<ITypyAdresu>().DaneDomyslne;
                    if (adrP == null)
                    {
                        // Any typ other than glowny adds a delivery-type address.
                        adrP = firma.DodajAdres(typ == TypAdresu.glowny ? typyAdresow.Glowny : typyAdresow.DoWysylki);
                    }

                    // Unlike AddNewAdress, the name is written here without the 128-character cap.
                    adrP.Nazwa = adr.Nazwa;
                    adrP.Panstwo = lormeVan.Set.Zamowienia.Nexo.getKraj(adr.Kraj, (Uchwyt)this.Conn);
                    if (adr.NrDomu.Length > 10 && !string.IsNullOrEmpty(adr.Ulica))
                    {
                        adr.NrDomu = adr.NrDomu.Replace(adr.Ulica, string.Empty);
                    }

                    if (adr.Ulica.Length > 64 || adr.NrDomu.Length > 10)
                    {
                        if (adr.NrLokalu == string.Empty && adr.NrDomu != string.Empty)
                        {
                            adrP.Linia1 = string.Format("{0} {1}", adr.Ulica, adr.NrDomu);
                        }
                        else if (adr.NrLokalu != string.Empty && adr.NrDomu != string.Empty)
                        {
                            adrP.Linia1 = string.Format("{0} {1}/{2}", adr.Ulica, adr.NrDomu, adr.NrLokalu);
                        }
                        else
                        {
                            adrP.Linia1 = adr.Ulica;
                        }

                        adrP.Linia2 = string.Format("{0} {1}", adr.KodPocztowy, adr.Miasto);
                    }
                    else
                    {
                        // Unlike AddNewAdress, Szczegoly is not created here when missing.
                        if (!string.IsNullOrEmpty(adr.Wojewodztwo))
                        {
                            adrP.Szczegoly.Wojewodztwo = lormeVan.Set.Zamowienia.Nexo.getWojewodztwo(adr.Wojewodztwo, adrP.Panstwo, (Uchwyt)this.Conn);
                        }

                        adrP.Szczegoly.Miejscowosc = adr.Miasto;
                        adrP.Szczegoly.KodPocztowy = adr.KodPocztowy;
                        adrP.Szczegoly.NrDomu = adr.NrDomu;
                        adrP.Szczegoly.NrLokalu = adr.NrLokalu;
                        adrP.Szczegoly.Ulica = adr.Ulica;
                    }

                    // For a primary address the customer is linked as its owner, and the address
                    // becomes the primary one.
                    if (typ == TypAdresu.glowny)
                    {
                        adrP.PodmiotAdresuPodstawowego = pod;
                        firma.Dane.AdresPodstawowy = adrP;
                    }
                    else if (typ == TypAdresu.dostawy)
                    {
                        ITypyAdresu typyA = ((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Klienci.ITypyAdresu>();
                        // The delivery address is given the delivery type again and made the
                        // default, even when it already was.
                        adrP.TypAdresu = typyA.DaneDomyslne.DoWysylki;
                        firma.Dane.DomyslnyAdresDostaw = adrP;
                    }

                    // Unlike ZmienAdres, there is no change check, so the customer is saved on
                    // every call that reaches this point.
                    if (firma.Zapisz() == false)
                    {
                        result = false;
                        StringBuilder sb = new StringBuilder();
                        foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in firma.Bledy)
                        {
                            foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                            {
                                InsERT.Mox.Validation.IDataError Datalogerr = error.Key;
                                Type t = typeof(Adres);
                                List<string> valuesNotNull = new List<string>();

                                // Each failing member name is looked up on Adres, ignoring case,
                                // so the message shows the value that was sent.
                                foreach (string memberName in error)
                                {
                                    var prop = t.GetProperty(memberName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                                    if (prop != null)
                                    {
                                        var val = prop.GetValue(adr);
                                        string valStr = val == null ? "<puste>" : val.ToString();
                                        // For example, a failing member "ulica" resolves to
                                        // Adres.Ulica and is shown as ulica = "Długa". A member
                                        // with no such property is listed as missing.
                                        valuesNotNull.Add($"{memberName} = \"{valStr}\"");
                                    }
                                    else
                                    {
                                        valuesNotNull.Add($"{memberName} = <brak właściwości>");
                                    }
                                }
                                string memberValues = string.Join(", ", valuesNotNull);
                                // Each error group gives one line: the member values, then the
                                // error key.
                                sb.AppendFormat("Pole(a): {0}, opis błędu: {1}", memberValues, Datalogerr);
                                sb.AppendLine();
                            }
                        }

                        // ErrMsg names the customer's short name and lists every group; result is
                        // already false at this point.
                        this.ErrMsg = string.Format("Błąd podczas zmiany adresu firmy w Subiekt Nexo. Firma: {0}. {1} ", firma.Dane.NazwaSkrocona, sb.ToString());

                        
                    }

                    // The "added" log entry is written after a failed save as well.
                    if (this.evLog != null && this.ErrorLogCmd)
                        this.evLog.WriteEntry(string.Format("Dodano adres kontrahenta: {0}", adr.PelnaNazwa), EventType.INFORMATION);
                }
                else
                {

                    // An unknown customer Id gives false with a fixed message.
                    result = false;
                    this.ErrMsg = "Nie znaleziono firmy.";
                }
            }
            catch (Exception e)
            {
                // When present, the message two levels down is used as the description.
                if (!string.IsNullOrEmpty(e.InnerException?.InnerException?.Message))
                {
                    this.ErrMsg = string.Format("Błąd podczas dodawania adresu *{0}*. Opis: {1}", adr.Nazwa, e.InnerException?.InnerException?.Message);
                }
                else if (string.IsNullOrEmpty(e.InnerException?.Message))
                {
                    // This branch runs only when the inner exception is missing or has no message,
                    // so its description is empty. When an inner message exists without a second
                    // level, neither branch runs and ErrMsg holds only the line appended below.
                    this.ErrMsg = string.Format("Błąd podczas dodawania adresu *{0}*. Opis: {1} ", adr.Nazwa, e.InnerException?.Message);
                }
                result = false;
                // The format "{1}{0}" puts the newline before e.Message.
                this.ErrMsg += string.Format("{1}{0}", e.Message, Environment.NewLine);
                if (this.evLog != null && this.ErrorLogCmd)
                {
                    this.evLog.WriteEntry(string.Format("Wyjątek podczas dodawania adresu kontrahenta: *{0}*. Opis: {1}.{2}{3}", new object[]
                    {
                        adr.PelnaNazwa,
                        this.ErrMsg,
                        Environment.NewLine,
                        e.StackTrace
                    }), EventType.COMPONENTS);
                }
            }
            finally
            {
            }
            sw.Stop();
            if (this.evLog != null && this.ErrorLogCmd)
            {
                this.evLog.WriteEntry(string.Format("Czas trwania dodawania adresu kontrahenta: {0} s", sw.Elapsed.TotalSeconds), EventType.PERFORMANCE_SLOW);
            }
            return result;
        }

        /// <summary>
        /// Creates a person and links it to the company as a representative. The person is saved
        /// first, because it needs to exist before it is added. The e-mail goes onto the company's
        /// contacts, not the person's.
        /// </summary>
        public bool DodajPracownika(Pracownik p)
        {
            ErrMsg = string.Empty;
            bool result = true;
            try
            {
                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // WszystkieFirmy limits the search to companies. A person's Id or an unknown Id
                // gives no match, and the method returns true without doing anything.
                Podmiot pod = pods.Dane.WszystkieFirmy().Where(f => f.Id == p.Kontrahent).FirstOrDefault();
                if (pod != null)
                {
                    // The company handle is disposed when the block ends, after both saves.
                    using (IPodmiot firma = pods.Znajdz(pod))
                    {
                        // This object is not disposed here, unlike the company handle.
                        IPodmiot pers = pods.UtworzOsobe();
                        pers.Dane.Telefon = p.Telefon;
                        pers.Dane.Osoba.Imie = p.Imie;
                        pers.Dane.Osoba.Nazwisko = p.Nazwisko;
                        IRodzajeKontaktu rodzajeKontaktow = ((Uchwyt)this.Conn).PodajObiektTypu<IRodzajeKontaktu>();
                        Kontakt kn = null;
                        if (!string.IsNullOrWhiteSpace(p.Mail))
                        {
                            kn = new Kontakt();
                            // The e-mail is added as non-primary, so the company's existing
                            // primary e-mail stays as it was.
                            firma.Dane.Kontakty.Add(kn);
                            kn.Wartosc = p.Mail;
                            kn.Podstawowy = false;
                            kn.Rodzaj = rodzajeKontaktow.DaneDomyslne.Email;
                        }

                        // If the person fails to save, the company is not saved either, so this
                        // call does not store the e-mail added to it.
                        if (pers.Zapisz() == false)
                        {
                            foreach (InsERT.Mox.Validation.ITypedDataErrorInfo infoErr in pers.Bledy)
                            {
                                // result is set to false once per error group, and each message
                                // names the person's short name.
                                result = false;
                                foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> innerErr in infoErr.MemberErrors)
                                {
                                    this.ErrMsg = this.ErrMsg + string.Format("Błąd podczas dodawania pracownika. Osoba: {0},  opis błędu: {1}", pers.Dane.NazwaSkrocona, innerErr.Key);
                                }
                            }
                        }
                        else
                        {
                            Podmiot dane = pers.Dane;
                            // The saved person's data is added to the company's representatives.
                            // Only the company save below stores that link together with the
                            // e-mail.
                            firma.Przedstawiciele.Dodaj(dane);
                            if (firma.Zapisz() == false)
                            {
                                result = false;
                                foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in firma.Bledy)
                                {
                                    foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                                    {
                                        this.ErrMsg = this.ErrMsg + ((object)error.Key)?.ToString() + Environment.NewLine;
                                    }
                                }
                            }
                            // Logged after the company save whether it succeeded or not,
                            // identified by the e-mail.
                            if (this.evLog != null && this.ErrorLogCmd)
                                this.evLog.WriteEntry(string.Format("Dodano pracownika: {0}", p.Mail), EventType.INFORMATION);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                result = false;
                this.ErrMsg = e.Message;
                this.ErrMsg = e.Message;
                if (this.evLog != null && this.ErrorLogCmd)
                {
                    evLog.WriteEntry(string.Format("Wyjątek podczas dodawania pracownika: {0}. Opis: {1}.{2}{3}", new object[]
                    {
                        p.Mail,
                        e.Message,
                        Environment.NewLine,
                        e.StackTrace
                    }), EventType.COMPONENTS);
                }
            }
            finally
            {
            }
            return result;
        }

        public bool DodajTelefon(Telefon t)
        {
            return true;
        }

        /// <summary>
        /// Returns the address to edit, creating the primary or delivery address when missing. Any
        /// other case returns the primary address, which may be null.
        /// </summary>
        private AdresPodmiotu setAdres(IPodmiot firma, TypAdresu typ)
        {
            AdresPodmiotu adrP = null;
            ITypyAdresowDaneDomyslne typyAdresow = ((Uchwyt)this.Conn).PodajObiektTypu<ITypyAdresu>().DaneDomyslne;
            if (typ == TypAdresu.glowny && firma.Dane.AdresPodstawowy == null)
            {

                adrP = firma.DodajAdres(typyAdresow.Glowny);
            }
            else if (typ == TypAdresu.dostawy && firma.Dane.DomyslnyAdresDostaw == null)
            {
                adrP = firma.DodajAdres(typyAdresow.DoWysylki);
            }
            else if (typ == TypAdresu.dostawy && firma.Dane.DomyslnyAdresDostaw != null)
            {
                adrP = firma.Dane.DomyslnyAdresDostaw;
            }
            else
            {

                // Reached for glowny when a primary address exists, and for any typ other than
                // glowny or dostawy.
                adrP = firma.Dane.AdresPodstawowy;
            }
            return adrP;
        }

        private Panstwo getPanstwo(string kraj)
        {
            Panstwo result = null;
            // This fetch sits outside the try, so a failure here is not turned into the Poland
            // fallback.
            IPanstwa pan = ((Uchwyt)this.Conn).PodajObiektTypu<IPanstwa>();
            try
            {
                // Full-name match only for inputs longer than 2 characters. Otherwise the EU code
                // is matched. Poland is used when nothing matches or on error.
                result = pan.Dane.Wszystkie().Where(a => a.Nazwa.ToLower() == kraj.ToLower() && kraj.Length > 2).FirstOrDefault();
                if (result == null)
                {
                    // For example, "de" and "DE" both select the country whose EU code is DE. A
                    // two-letter input always skips the name match above.
                    result = pan.Dane.Wszystkie().Where(a => a.KodPanstwaUE.ToLower() == kraj.ToLower()).FirstOrDefault();
                }

                if (result == null)
                {
                    result = pan.DaneDomyslne.PL;
                }

                return result;
            }
            catch (Exception)
            {
                result = pan.DaneDomyslne.PL;
                return result;
            }
            finally
            {
                pan = null;
            }
        }

        /// <summary>
        /// Brings the delivery place of the order adr.OrderID in line with adr, then saves the
        /// order.
        /// </summary>
        private bool ChangeOrderAddress(int kontrahent, Adres adr)
        {
            // result starts false and turns true after a successful save, or when the order is
            // missing.
            bool result = false;
            try
            {
                IZamowieniaOdKlientow zamowieniaOdKlientow = ((Uchwyt)this.Conn).PodajObiektTypu<IZamowieniaOdKlientow>();
                // The order is picked by adr.OrderID. kontrahent is used only in the
                // customer-address branch below.
                DokumentZK dokumentZK = zamowieniaOdKlientow.Dane.Pierwszy(a => a.Id == adr.OrderID);
                if (dokumentZK != null)
                {
                    // The order handle is disposed when the block ends, after Zapisz.
                    using (IZamowienieOdKlienta zamowienie = zamowieniaOdKlientow.Znajdz(dokumentZK))
                    {
                        ITypyAdresowDaneDomyslne typyAdresow = ((Uchwyt)this.Conn).PodajObiektTypu<ITypyAdresu>().DaneDomyslne;


                        // For an external delivery place, the order's own address copy is replaced
                        // only when the name, lines or country differ from the incoming data. This
                        // avoids a needless write on every sync.
                        if (zamowienie.Dane.MiejsceDostawyTyp == (byte)DokumentMiejsceDostawyTyp.MiejsceZewnetrzne)
                        {
                            string ulica = string.Empty;
                            // This builds the same street line as the address methods: "Długa",
                            // "12", "3" gives "Długa 12/3", and no house number gives the street
                            // alone.
                            if (adr.NrLokalu == string.Empty && adr.NrDomu != string.Empty)
                            {
                                ulica = string.Format("{0} {1}", adr.Ulica, adr.NrDomu);
                            }
                            else if (adr.NrLokalu != string.Empty && adr.NrDomu != string.Empty)
                            {
                                ulica = string.Format("{0} {1}/{2}", adr.Ulica, adr.NrDomu, adr.NrLokalu);
                            }
                            else
                            {
                                ulica = adr.Ulica;
                            }

                            IPanstwa nexoKrajeObiekt = ((Uchwyt)this.Conn).PodajObiektTypu<IPanstwa>();
                            // Name and EU code are tried in one pass, so unlike getPanstwo, names
                            // of any length are compared. A null adr.Kraj throws and ends in the
                            // catch.
                            InsERT.Moria.ModelDanych.Panstwo kraj = nexoKrajeObiekt.Dane.Wszystkie().Where(k => k.Nazwa.ToLower() == adr.Kraj.ToLower() || k.KodPanstwaUE.ToLower() == adr.Kraj.ToLower()).FirstOrDefault();
                            if (kraj == null)
                            {
                                kraj = nexoKrajeObiekt.DaneDomyslne.PL;
                            }

                            // Example: postcode "00-001", city "Warszawa", country Polska gives
                            // "00-001 Warszawa Polska".
                            string linia3 = string.Format("{0} {1} {2}", adr.KodPocztowy, adr.Miasto, kraj.Nazwa);
                            // change becomes true if any of the five compared values differs.
                            bool change = false;
                            // A missing delivery place counts as an empty name, so it differs from
                            // any non-empty adr.Nazwa.
                            if ((zamowienie.Dane.MiejsceDostawy?.Nazwa ?? string.Empty) != adr.Nazwa)
                            {
                                change = true;
                            }

                            // Linia1 holds the recipient name, so it is compared with adr.Nazwa as
                            // well. Linia2 holds the street and Linia3 holds "postcode city
                            // country".
                            if ((zamowienie.Dane.MiejsceDostawy?.Linia1 ?? string.Empty) != adr.Nazwa)
                            {
                                change = true;
                            }

                            if ((zamowienie.Dane.MiejsceDostawy?.Linia2 ?? string.Empty) != ulica)
                            {
                                change = true;
                            }

                            if ((zamowienie.Dane.MiejsceDostawy?.Linia3 ?? string.Empty) != linia3)
                            {
                                change = true;
                            }

                            int? panstwo = zamowienie.Dane.MiejsceDostawy?.Panstwo?.Id;
                            // A missing delivery place gives a null panstwo, which never equals
                            // kraj.Id, so that case always counts as a change.
                            if (!(panstwo == kraj.Id))
                            {
                                change = true;
                            }

                            if (change)
                            {
                                // A fresh AdresHistoria is assigned rather than editing the
                                // existing one.
                                zamowienie.Dane.MiejsceDostawy = new AdresHistoria();
                                zamowienie.Dane.MiejsceDostawy.Nazwa = adr.Nazwa;
                                zamowienie.Dane.MiejsceDostawy.Panstwo = kraj;
                                // Linia1 is cut to 128 characters, while Nazwa keeps the full
                                // name.
                                if (adr.Nazwa.Length > 128)
                                {
                                    zamowienie.Dane.MiejsceDostawy.Linia1 = adr.Nazwa.Substring(0, 128);
                                }
                                else
                                {
                                    zamowienie.Dane.MiejsceDostawy.Linia1 = adr.Nazwa;
                                }

                                zamowienie.Dane.MiejsceDostawy.Linia2 = ulica;
                                zamowienie.Dane.MiejsceDostawy.Linia3 = linia3;
                            }
                        }
                        else
                        {

                            // Companies and persons are searched here. The customer's
                            // first delivery-type address becomes the order's delivery place; its
                            // current version (Aktualny) is linked.
                            Podmiot kontrah = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>().Dane.Wszystkie().Where(f => f.Id == kontrahent).FirstOrDefault();
                            // For any other delivery-place type, the order is switched to the
                            // customer's own address.
                            zamowienie.Dane.MiejsceDostawyTyp = (byte)DokumentMiejsceDostawyTyp.MiejsceKlienta;
                            // This takes the customer's first address with the delivery type Id,
                            // not necessarily the default one. An unknown kontrahent, or a
                            // customer with no such address, makes this or the next line throw and
                            // ends in the catch with false.
                            AdresPodmiotu adrP = kontrah.Adresy.Where(a => a.TypAdresu_Id == typyAdresow.DoWysylki.Id).FirstOrDefault();
                            zamowienie.Dane.MiejsceDostawyZewnetrzne = adrP.Aktualny;
                        }

                        // The delivery point is written only when both the field name and its
                        // value are given and the document type has advanced custom fields.
                        if (!string.IsNullOrEmpty(adr.FieldDeliveryPoint) && !string.IsNullOrEmpty(adr.DeliveryPoint) && ((Uchwyt)this.Conn).PodajObiektTypu<IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<DokumentZK>(out IEnumerable<IZaawansowanePoleWlasne> ownFields))
                        {
                            // Only one field is built from the address, so the loop runs once.
                            List<OwnField> ownFields2 = new List<OwnField>
                            {
                                new OwnField
                                {
                                    Pole = adr.FieldDeliveryPoint,
                                    Wartosc = adr.DeliveryPoint
                                }
                            };
                            foreach (OwnField field in ownFields2)
                            {
                                // The field is matched by name, ignoring case and surrounding
                                // spaces. If no custom field matches, the names "tytuł" and
                                // "podtytuł" set the order title or subtitle instead.
                                IZaawansowanePoleWlasne polewlasne = ownFields.Where((IZaawansowanePoleWlasne a) => a.Nazwa.Trim().ToLower() == field.Pole.Trim().ToLower()).FirstOrDefault();
                                if (polewlasne != null)
                                {
                                    // A write accessor over the order's data is created for each
                                    // matched field.
                                    var accessor = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(zamowienie.Dane, asWriteAccessor: true);
                                    // The switch has no default, so field types other than the
                                    // five handled here are left unchanged.
                                    switch (polewlasne.Typ)
                                    {
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst255:
                                            {
                                                string val = field.Wartosc;
                                                // Text values are cut to the field's capacity: 255
                                                // or 4000 characters.
                                                if (val != null && val.Length > 255)
                                                {
                                                    val = field.Wartosc.Substring(0, 255);
                                                }
                                                accessor.UstawWartoscTypuTekst(polewlasne.Nazwa, val);
                                                break;
                                            }
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst4000:
                                            {
                                                string val = field.Wartosc;
                                                if (val != null && val.Length > 4000)
                                                {
                                                    val = field.Wartosc.Substring(0, 4000);
                                                }
                                                accessor.UstawWartoscTypuTekst(polewlasne.Nazwa, val);
                                                break;
                                            }
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                            {
                                                int valInt = 0;
                                                // Numbers and dates that fail to parse are skipped
                                                // silently, leaving the field unchanged.
                                                if (int.TryParse(field.Wartosc, out valInt))
                                                {
                                                    accessor.UstawWartoscTypuLiczbaCalkowita(polewlasne.Nazwa, valInt);
                                                }
                                                break;
                                            }
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                            {
                                                decimal valDecimal = default(decimal);
                                                if (decimal.TryParse(field.Wartosc, out valDecimal))
                                                {
                                                    accessor.UstawWartoscTypuLiczbaRzeczywista(polewlasne.Nazwa, valDecimal);
                                                }
                                                break;
                                            }
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                            {
                                                DateTime valDate;
                                                // DateTime.TryParse uses the current culture, so the
                                                // same text can give different dates under different
                                                // cultures.
                                                if (DateTime.TryParse(field.Wartosc, out valDate))
                                                {
                                                    accessor.UstawWartoscTypuData(polewlasne.Nazwa, valDate);
                                                }
                                                break;
                                            }
                                    }
                                }
                                else if (field.Pole.ToLower() == "tytuł")
                                {
                                    zamowienie.Dane.Tytul = field.Wartosc;
                                }
                                else if (field.Pole.ToLower() == "podtytuł")
                                {
                                    zamowienie.Dane.Podtytul = field.Wartosc;
                                }
                            }
                        }

                        // The order is saved whether or not anything changed, including the
                        // external-place case where change stayed false.
                        if (zamowienie.Zapisz())
                        {
                            if (evLog != null && ErrorLogCmd)
                            {
                                evLog.WriteEntry(string.Format("Zmiany adresu zamówienia: {0}.",
                                    zamowienie.Dane.NumerWewnetrzny.PelnaSygnatura),
                                    zamowienie.Dane.NumerWewnetrzny.PelnaSygnatura, EventType.INFORMATION);
                            }

                            result = true;
                        }
                        else
                        {
                            if (evLog != null && ErrorLogCmd)
                            {
                                evLog.WriteEntry(string.Format("Błąd podczas zmiany adresu zamówienia: {0}. Opis: {1}", adr.PelnaNazwa,
                                    zamowienie.Bledy.ToString()), EventType.ERROR_WARNING);
                            }

                            ErrMsg = string.Format("Błąd podczas zmiany adresu zamówienia: {0}. Opis: {1}", adr.PelnaNazwa, zamowienie.Bledy.ToString());
                            result = false;
                        }
                    }
                }
                else
                {
                    // This warning needs only a non-null evLog; ErrorLogCmd is not checked here.
                    evLog?.WriteEntry(string.Format("Nie znaleziono zamówienia o ID: {0}", adr.OrderID), EventType.WARNING);
                    // A missing order is only logged and treated as success, so a stale OrderID
                    // does not fail the address update.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                if (evLog != null && ErrorLogCmd)
                {
                    evLog.WriteEntry(string.Format("Wyjątek podczas zmiany adresu zamówienia: {0}. Opis: {1}.{2}{3}", new object[]
                    {
                        adr.PelnaNazwa,
                        ex.Message,
                        Environment.NewLine,
                        ex.StackTrace
                    }), EventType.COMPONENTS);
                }
                // ErrMsg is set here, but ZmienAdres ignores this method's result, so the caller
                // still sees its own outcome.
                ErrMsg = ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Updates the primary or delivery address only when a value differs. On success the order
        /// delivery place is synced too. A postcode over 10 characters is rejected first, with
        /// EventID 31.
        /// </summary>
        public bool ZmienAdres(int kontrahent, Adres adr, TypAdresu typ)
        {
            this.ErrMsg = string.Empty;
            bool result = true;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // An Id that matches no customer skips to the "not found" branch with false.
                Podmiot pod = pods.Dane.Wszystkie().Where(f => f.Id == kontrahent).FirstOrDefault();
                if (pod != null)
                {
                    // The customer handle is disposed when the block ends.
                    using (IPodmiot firma = pods.Znajdz(pod))
                    {
                        var iTAdr = ((Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Klienci.ITypyAdresu>();
                        // This count is taken before an address may be added below, so it shows
                        // how many delivery addresses there were on entry.
                        int adresyKontrahenta = firma.Dane.Adresy.Where(a => a.TypAdresu.Id == iTAdr.DaneDomyslne.DoWysylki.Id).Count();
                        // Unlike DodajAdres, the postcode is checked after the customer lookup, so
                        // an unknown customer reports "not found" even with a bad postcode. This
                        // return also skips the timing log.
                        if (!string.IsNullOrEmpty(adr.KodPocztowy) && adr.KodPocztowy.Length > 10)
                        {
                            EventID = 31;
                            this.ErrMsg = string.Format("Kod pocztowy w adresie nie może mieć więcej niż 10 znaków, jest {0} . Obecny kod to  *{1}*. Proszę poprawić ten kod.", adr.KodPocztowy.Length, adr.KodPocztowy);
                            return false;
                        }

                        AdresPodmiotu adrP = null;
                        if (typ == TypAdresu.dostawy && AlwaysAddNewDeliveryAddress) // Sprawdzamy czy jest ustawienie dodawania nowych adresów zamiast podmiany istniejącego     
                        {
                            // Only with AlwaysAddNewDeliveryAddress: an existing delivery address
                            // is reused only if name, city, postcode, street, house and flat
                            // numbers all match after trim and lower-casing. Otherwise a new
                            // address is added, so one customer can build up many delivery
                            // addresses.
                            adrP = firma.Dane.Adresy.Where(a => a.TypAdresu.Id == iTAdr.DaneDomyslne.DoWysylki.Id &&
                            a.Nazwa.ToLower().Trim() == adr.Nazwa.ToLower().Trim() &&
                            a.Szczegoly.Miejscowosc.ToLower().Trim() == adr.Miasto.ToLower().Trim() &&
                            a.Szczegoly.KodPocztowy.ToLower().Trim() == adr.KodPocztowy.ToLower().Trim() &&
                            a.Szczegoly.Ulica.ToLower().Trim() == adr.Ulica.ToLower().Trim() &&
                            a.Szczegoly.NrDomu.ToLower().Trim() == adr.NrDomu.ToLower().Trim() &&
                            a.Szczegoly.NrLokalu.ToLower().Trim() == adr.NrLokalu.ToLower().Trim()).FirstOrDefault();
                            // A reused address has the same values, so the comparisons below
                            // normally find no change and nothing is saved. adr's name, city,
                            // postcode, street, house and flat must not be null, as each is
                            // lower-cased above.
                            if (adrP == null)
                            {
                                // DodajAdres() without an argument adds an address, and its type
                                // is then set to the delivery type.
                                adrP = firma.DodajAdres();
                                adrP.TypAdresu = iTAdr.DaneDomyslne.DoWysylki;
                                if (evLog != null && ErrorLogCmd)
                                    this.evLog.WriteEntry(string.Format("Wybrano opcję dodawania adresów i dodano nowy adres: {0}", adr.PelnaNazwa), EventType.INFORMATION);
                            }
                            else
                            {
                                if (evLog != null && ErrorLogCmd)
                                    this.evLog.WriteEntry(string.Format("Wybrano opcję dodawania adresów. Identyczny adres został znaleziony: {0}", adr.PelnaNazwa), EventType.INFORMATION);
                            }
                        }
                        else
                        {

                            if (firma.Dane.AdresPodstawowy != null && typ == TypAdresu.glowny)
                            {
                                // With AlwaysAddNewDeliveryAddress off, the current primary or
                                // default delivery address is edited in place.
                                adrP = firma.Dane.Adresy.Where(a => a.Id == firma.Dane.AdresPodstawowy.Id).FirstOrDefault();
                            }
                            else if (firma.Dane.DomyslnyAdresDostaw != null && typ == TypAdresu.dostawy)
                            {
                                adrP = firma.Dane.Adresy.Where(a => a.Id == firma.Dane.DomyslnyAdresDostaw.Id).FirstOrDefault();
                            }

                            if (adrP == null)
                            {
                                // setAdres adds the missing address. For any typ other than glowny
                                // or dostawy it returns the primary address.
                                adrP = this.setAdres(firma, typ);
                            }
                        }


                        // change decides both whether the customer is saved and whether the
                        // default address links are updated.
                        bool change = false;
                        // A name over 128 characters is cut to 128 but does not set change. If
                        // nothing else differs, the cut name is not saved.
                        if (adr.Nazwa.Length > 128)
                        {
                            adrP.Nazwa = adr.Nazwa.Substring(0, 128);
                        }
                        else if (adrP.Nazwa != adr.Nazwa)
                        {
                            adrP.Nazwa = adr.Nazwa;
                            change = true;
                        }

                        // kr is used by both layouts below; an unmatched country gives Poland.
                        Panstwo kr = this.getPanstwo(adr.Kraj);
                        // A house number over 10 characters often repeats the street, for example
                        // "Długa 12A" with street "Długa". Removing the street leaves " 12A". If
                        // it is still too long, the free-text Linia1/Linia2 form below is used.
                        if (adr.NrDomu.Length > 10 && !string.IsNullOrEmpty(adr.Ulica))
                        {
                            adr.NrDomu = adr.NrDomu.Replace(adr.Ulica, string.Empty);
                        }

                        // Streets over 64 characters or house numbers over 10 do not fit the
                        // structured Szczegoly fields. They are stored as Linia1 = "street
                        // house/flat" and Linia2 = "postcode city" instead.
                        if (adr.Ulica.Length > 64 || adr.NrDomu.Length > 10)
                        {
                            string ulica = string.Empty;
                            string miast = string.Empty;
                            if (adr.NrLokalu == string.Empty && adr.NrDomu != string.Empty)
                            {
                                ulica = string.Format("{0} {1}", adr.Ulica, adr.NrDomu);
                            }
                            else if (adr.NrLokalu != string.Empty && adr.NrDomu != string.Empty)
                            {
                                ulica = string.Format("{0} {1}/{2}", adr.Ulica, adr.NrDomu, adr.NrLokalu);
                            }
                            else
                            {
                                ulica = adr.Ulica;
                            }

                            // For example, postcode "00-001" and city "Warszawa" give "00-001
                            // Warszawa".
                            miast = string.Format("{0} {1}", adr.KodPocztowy, adr.Miasto);
                            if (adrP.Linia1 != ulica)
                            {
                                adrP.Linia1 = ulica;
                                change = true;
                            }

                            // Linia2 holds "postcode city" in the long-address form.
                            if (adrP.Linia2 != miast)
                            {
                                adrP.Linia2 = miast;
                                change = true;
                            }

                            // The country is compared by Id, so the same country fetched again
                            // does not count as a change.
                            if (adrP.Panstwo == null || adrP.Panstwo.Id != kr.Id)
                            {
                                adrP.Panstwo = kr;
                                change = true;
                            }
                        }
                        else
                        {
                            if (adrP.Szczegoly == null)
                            {
                                adrP.Szczegoly = new AdresSzczegoly();
                            }

                            // Each field is compared before it is written. For example, if only
                            // the postcode changes from "00-001" to "00-002", only that field is
                            // written and change becomes true.
                            if (adrP.Szczegoly.Miejscowosc != adr.Miasto)
                            {
                                adrP.Szczegoly.Miejscowosc = adr.Miasto;
                                change = true;
                            }

                            if (adrP.Szczegoly.KodPocztowy != adr.KodPocztowy)
                            {
                                adrP.Szczegoly.KodPocztowy = adr.KodPocztowy;
                                change = true;
                            }

                            if (adrP.Szczegoly.NrDomu != adr.NrDomu)
                            {
                                adrP.Szczegoly.NrDomu = adr.NrDomu;
                                change = true;
                            }

                            if (adrP.Szczegoly.NrLokalu != adr.NrLokalu)
                            {
                                adrP.Szczegoly.NrLokalu = adr.NrLokalu;
                                change = true;
                            }

                            if (adrP.Szczegoly.Ulica != adr.Ulica)
                            {
                                adrP.Szczegoly.Ulica = adr.Ulica;
                                change = true;
                            }

                            if (!string.IsNullOrEmpty(adr.Wojewodztwo))
                            {
                                // The province is resolved against the new country kr, not against
                                // the address's current country.
                                Wojewodztwo wojeodztwo = lormeVan.Set.Zamowienia.Nexo.getWojewodztwo(adr.Wojewodztwo, kr, (Uchwyt)Conn);
                                if (adrP.Szczegoly.Wojewodztwo != wojeodztwo)
                                {
                                    adrP.Szczegoly.Wojewodztwo = wojeodztwo;
                                    change = true;
                                }

                                // Here the country is written through Szczegoly.Adres rather than
                                // adrP.Panstwo as in the long layout.
                                if (adrP.Szczegoly.Adres.Panstwo == null || adrP.Szczegoly.Adres.Panstwo.Id != kr.Id)
                                {
                                    adrP.Szczegoly.Adres.Panstwo = kr;
                                    change = true;
                                }
                            }
                            else if (kr.Nazwa != "PL" || adrP.Szczegoly.Wojewodztwo == null)
                            {
                                // With no province given, the country is checked only when
                                // kr.Nazwa is not "PL" or no province is stored. Otherwise the
                                // stored country stays as it is.
                                if (adrP.Szczegoly.Adres.Panstwo == null || adrP.Szczegoly.Adres.Panstwo.Id != kr.Id)
                                {
                                    adrP.Szczegoly.Adres.Panstwo = kr;
                                    change = true;
                                }
                            }
                        }

                        if (change)
                        {
                            if (typ == TypAdresu.glowny)
                            {
                                // For a primary address, the owner link and the customer's primary
                                // address are set again on every change.
                                adrP.PodmiotAdresuPodstawowego = pod;
                                firma.Dane.AdresPodstawowy = adrP;
                            }
                            else if (typ == TypAdresu.dostawy)
                            {
                                // With AlwaysAddNewDeliveryAddress on, the default delivery
                                // address is moved to the new address only when the customer had
                                // no delivery address before this call. adresyKontrahenta is
                                // counted before any address is added.
                                if(AlwaysAddNewDeliveryAddress == false || adresyKontrahenta == 0)
                                {
                                    // The type is set to delivery again before the address becomes
                                    // the default. With AlwaysAddNewDeliveryAddress on and earlier
                                    // delivery addresses present, the new address is stored but
                                    // stays non-default.
                                    adrP.TypAdresu = iTAdr.DaneDomyslne.DoWysylki;


                                    firma.Dane.DomyslnyAdresDostaw = adrP;

                                }
                            }

                            // With AddressWithOutAPI set, an address that already has an Id is not
                            // saved and the call fails. Only a newly added address (Id 0) goes on
                            // to Zapisz.
                            if (adrP.Id > 0 && AddressWithOutAPI == true)
                            {
                                result = false;
                                this.ErrMsg = "Adresy bez API nie są obsługiwane.";
                            }
                            else if (firma.Zapisz() == false)
                            {
                                result = false;
                                StringBuilder sb = new StringBuilder();
                                foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in firma.Bledy)
                                {
                                    foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                                    {
                                        InsERT.Mox.Validation.IDataError Datalogerr = error.Key;
                                        Type t = typeof(Adres);
                                        List<string> valuesNotNull = new List<string>();

                                        foreach (string memberName in error)
                                        {
                                            var prop = t.GetProperty(memberName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                                            if (prop != null)
                                            {
                                                var val = prop.GetValue(adr);
                                                string valStr = val == null ? "<puste>" : val.ToString();
                                                valuesNotNull.Add($"{memberName} = \"{valStr}\"");
                                            }
                                            else
                                            {
                                                valuesNotNull.Add($"{memberName} = <brak właściwości>");
                                            }
                                        }
                                        string memberValues = string.Join(", ", valuesNotNull);
                                        sb.AppendFormat("Pole(a): {0}, opis błędu: {1}", memberValues, Datalogerr);
                                        sb.AppendLine();


                                    }
                                }

                                // ErrMsg names the customer's short name and lists each error
                                // group with the values that were sent.
                                this.ErrMsg = string.Format("Błąd podczas zmiany adresu firmy w Subiekt Nexo. Firma: {0}. {1} ", firma.Dane.NazwaSkrocona, sb.ToString());
                            }
                            else
                            {
                                // The order's delivery place is updated only after the customer
                                // was saved. Its result is ignored, so a failed order update does
                                // not change the returned value.
                                if (adr.OrderID > 0)
                                {
                                    ChangeOrderAddress(kontrahent, adr);
                                }
                                if (this.evLog != null && this.ErrorLogCmd)
                                    this.evLog.WriteEntry(string.Format("Adresy zaktualizowane: {0}", adr.PelnaNazwa), EventType.INFORMATION);
                            }
                        }
                        else
                        {
                            // Even when the customer address is unchanged, the order's delivery
                            // place is still brought in line with the incoming address.
                            if (adr.OrderID > 0)
                            {
                                ChangeOrderAddress(kontrahent, adr);
                            }
                            if (this.evLog != null && this.ErrorLogCmd)
                                this.evLog.WriteEntry(string.Format("Nie wykryto aktualizacji adresu: {0}", adr.PelnaNazwa), EventType.INFORMATION);
                        }
                    }
                }
                else
                {

                    result = false;
                    // An unknown customer Id gives false with a fixed message.
                    this.ErrMsg = "Nie znaleziono firmy.";
                }
            }
            catch (Exception e)
            {
                // With AddressWithOutAPI the inner-exception detail is skipped and only e.Message
                // is appended.
                if (AddressWithOutAPI == false)
                {
                    if (!string.IsNullOrEmpty(e.InnerException?.InnerException?.Message))
                    {
                        this.ErrMsg = string.Format("Błąd podczas zmiany adresu *{0}*. Opis: {1}", adr.Nazwa, e.InnerException?.InnerException?.Message);
                    }
                    else if (string.IsNullOrEmpty(e.InnerException?.Message))
                    {
                        this.ErrMsg = string.Format("Błąd podczas zmiany adresu *{0}*. Opis: {1} ", adr.Nazwa, e.InnerException?.Message);
                    }
                }
                result = false;
                // The exception message is always appended on a new line, after any
                // inner-exception description set above.
                this.ErrMsg += string.Format("{1}{0}", e.Message, Environment.NewLine);
                if (this.evLog != null && this.ErrorLogCmd)
                {
                    this.evLog.WriteEntry(string.Format("Wyjątek podczas zmiany adresu kontrahenta: *{0}*. Opis: {1}.{2}{3}", new object[]
                    {
                        adr.PelnaNazwa,
                        this.ErrMsg,
                        Environment.NewLine,
                        e.StackTrace
                    }), EventType.COMPONENTS);
                }
            }
            finally
            {
            }
            // Timing is logged for every path that reaches this point, failures included; the
            // postcode rejection returns before it.
            sw.Stop();
            if (this.evLog != null && this.ErrorLogCmd)
                this.evLog.WriteEntry(string.Format("Czas trwania dodawania/zmiany adresu kontrahenta: {0} s", sw.Elapsed.TotalSeconds), EventType.PERFORMANCE_SLOW);
            return result;
        }

        /// <summary>
        /// Updates a company's name, EU tax number and e-mail, or a person's name. It also sets
        /// IsMainAddress and IsDeliveryAddress flags for the caller. The connection string and
        /// AddressWithOutAPI are taken from d on every call.
        /// </summary>
        public bool ZmienKontrahenta(int kontrahent, Dane d)
        {
            bool result = true;
            this.ErrMsg = string.Empty;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                this.AddressWithOutAPI = d.AddressWithOutAPI;
                this.ConnStr = d.ConnStr;
                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                IPodmiot firma = null;
                // With WyszukajPoSymbolu the kontrahent argument is ignored and the customer is
                // found by d.Symbol.
                if (d.WyszukajPoSymbolu)
                {
                    firma = pods.Znajdz(d.Symbol);
                }
                else
                {
                    Podmiot pod = pods.Dane.Wszystkie().Where(f => f.Id == kontrahent).FirstOrDefault();
                    if (pod != null)
                    {
                        firma = pods.Znajdz(pod);
                    }
                }

                // Inactive customers are reactivated when SearchAll is set. This runs before the
                // null check, so a missing customer ends in the catch.
                if (d.SearchAll == true && firma.Dane.Aktywny == false)
                {
                    firma.Dane.Aktywny = true;
                }

                // d.CzyFirma picks the company branch; otherwise the record is edited as a person.
                if (firma != null && d.CzyFirma)
                {
                    // A record without company data cannot take the company name. The call returns
                    // false before Zapisz, so a reactivation done above is not saved either.
                    if (firma.Dane.Firma == null)
                    {
                        result = false;
                        this.ErrMsg = string.Format("Błąd przy edycji kontrahenta *{0}*. Opis: {1}", d.Firma, "Sprawdz w bazie NEXO czy to jest firma i przekształć na firmę tego kontrahenta.");
                        
                        return result;
                    }

                    firma.Dane.Firma.Nazwa = d.Firma;
                    // Here the short name is cut to 45 characters, while Dodaj allows 128.
                    if (d.Firma.Length > 45)
                    {
                        firma.Dane.NazwaSkrocona = d.Firma.Substring(0, 45);
                    }
                    else
                    {
                        firma.Dane.NazwaSkrocona = d.Firma;
                    }

                    bool EU = lormeVan.Set.Zamowienia.Nexo.IsEUCountry(d.Kraj, (Uchwyt)this.Conn);
                    Panstwo panstwo = this.getPanstwo(d.Kraj);
                    // NIPUE is rewritten only for EU countries when the prefix is missing, and is
                    // otherwise left as stored. NIP itself is not updated by this method.
                    if (EU && !d.NIP.Contains(panstwo.KodPanstwaUE))
                    {
                        firma.Dane.NIPUE = string.Format("{0}{1}", panstwo.KodPanstwaUE, d.NIP.Replace("-", string.Empty).Replace(" ", string.Empty).Trim());
                    }

                    // Without ChangeEmail the contacts are not touched.
                    if (d.ChangeEmail)
                    {
                        IRodzajeKontaktu rodzajeKontaktow = ((Uchwyt)this.Conn).PodajObiektTypu<IRodzajeKontaktu>();
                        // The contacts are walked over a copy taken with ToList, and the new
                        // e-mail is added only after the loop.
                        List<Kontakt> cnts = firma.Dane.Kontakty.ToList();
                        bool found = false;
                        Kontakt foundBefore = null;
                        Kontakt sameEmail = null;
                        // The "Faktury" usage is looked up even when UzyjMiejsceUzyciaKontaktu is
                        // false.
                        var mjs = ((Uchwyt)Conn).MiejscaUzyciaKontaktu().Znajdz("Faktury").Dane;

                        // With contact usage on, "Faktury" is first taken off every contact, then
                        // put only on the matching or new e-mail.
                        foreach (Kontakt kn in cnts)
                        {
                            if (d.UzyjMiejsceUzyciaKontaktu)
                            {
                                foreach (MiejsceUzyciaKontaktu mj in kn.MiejscaUzyciaKontaktu.ToList())
                                {
                                    if (mj.Id == mjs.Id)
                                    {
                                        kn.MiejscaUzyciaKontaktu.Remove(mjs);
                                    }
                                }
                            }
                            if (kn.Rodzaj.Id == rodzajeKontaktow.DaneDomyslne.Email.Id)
                            {
                                if (kn.Podstawowy)
                                {
                                    // If several primary e-mails exist, foundBefore ends as the
                                    // last one.
                                    foundBefore = kn;
                                }

                                // The match is exact and case-sensitive, so an address that
                                // differs only in letter case counts as new.
                                if (kn.Wartosc == d.Mail)
                                {
                                    found = true;
                                    sameEmail = kn;
                                    if (d.ChangeEmailAsDefualtToContact == true)
                                    {
                                        kn.Podstawowy = true;
                                    }

                                }
                            }
                        }

                        // A new e-mail becomes the only primary e-mail; the old primary is
                        // demoted. An existing match becomes primary only with
                        // ChangeEmailAsDefualtToContact.
                        if (!found)
                        {
                            // Only the last primary e-mail seen is demoted, and any earlier
                            // primary stays primary.
                            if (foundBefore !=null && foundBefore.Podstawowy == true)
                            {
                                foundBefore.Podstawowy = false;
                            }

                            Kontakt cnt = new Kontakt();
                            firma.Dane.Kontakty.Add(cnt);
                            cnt.Wartosc = d.Mail;
                            cnt.Podstawowy = true;
                            cnt.Rodzaj = rodzajeKontaktow.DaneDomyslne.Email;
                            if (d.UzyjMiejsceUzyciaKontaktu)
                            {
                                cnt.MiejscaUzyciaKontaktu.Add(mjs);
                            }

                        }
                        else if (sameEmail !=null && d.UzyjMiejsceUzyciaKontaktu)
                        {
                            // An existing matching e-mail gets the "Faktury" usage back after the
                            // loop removed it from every contact.
                            sameEmail.MiejscaUzyciaKontaktu.Add(mjs);
                        }
                    }


                }
                else if (firma != null)
                {
                    string imie = d.Imie;
                    string nazwisko = d.Nazwisko;

                    // The first name is split without being trimmed first. "Anna  Nowak" with two
                    // spaces gives "Anna" and "Nowak", because the empty middle word is joined and
                    // then trimmed away. A null d.Imie throws and ends in the catch.
                    var wartosci = imie.Split(' ');
                    if (string.IsNullOrEmpty(nazwisko) && wartosci.Length != 0)
                    {
                        if (wartosci.Length >= 2)
                        {
                            imie = wartosci[0].Trim();
                            nazwisko = string.Join(" ", wartosci.Skip(1)).Trim();
                        }
                        else
                        {
                            imie = wartosci[0].Trim();
                            nazwisko = "---";
                        }
                    }

                    // A customer without person data is a company, and it cannot take first and
                    // last names.
                    if (firma.Dane.Osoba == null)
                    {
                        this.ErrMsg = "Brak numeru NIP na kontrahencie, determinuje to wyszukiwanie firmy która jest osobą jednak osoby nie ma bo to firma!";
                        return false;
                    }

                    firma.Dane.Osoba.Imie = imie;
                    // The same 32-character rule as in Dodaj applies. For example, names of 10 and
                    // 25 characters keep the first name and cut the last name to 22.
                    if (firma.Dane.Osoba.Imie.Length + nazwisko.Length > 32)
                    {
                        if (firma.Dane.Osoba.Imie.Length > 32)
                        {

                            firma.Dane.Osoba.Imie = firma.Dane.Osoba.Imie.Substring(0, 16);
                            if (nazwisko.Length > 15)
                                firma.Dane.Osoba.Nazwisko = nazwisko.Substring(0, 15);
                            else
                                firma.Dane.Osoba.Nazwisko = nazwisko;

                        }
                        else
                        {
                            firma.Dane.Osoba.Nazwisko = nazwisko.Substring(0, 32 - firma.Dane.Osoba.Imie.Length);
                        }
                    }
                    else
                    {
                        firma.Dane.Osoba.Nazwisko = nazwisko;
                    }
                }

                // These flags are only ever cleared here; they are never set back to true.
                if (firma.Dane.AdresPodstawowy == null)
                {
                    this.IsMainAddress = false;
                }
                else if (firma.Dane.AdresPodstawowy != null)
                {
                    // A primary address with a name but no Linia1, or a Linia1 but no name, also
                    // clears IsMainAddress.
                    if (string.IsNullOrEmpty(firma.Dane.AdresPodstawowy.Nazwa) || string.IsNullOrEmpty(firma.Dane.AdresPodstawowy.Linia1))
                    {
                        this.IsMainAddress = false;
                    }
                }

                if (firma.Dane.DomyslnyAdresDostaw == null)
                {
                    this.IsDeliveryAddress = false;
                }

                // One save stores the name, tax number, e-mail and Aktywny changes together.
                if (firma.Zapisz() == false)
                {
                    result = false;
                    foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in firma.Bledy)
                    {
                        foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                        {
                            this.ErrMsg = this.ErrMsg + ((object)error.Key)?.ToString() + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    if (this.evLog != null && this.ErrorLogCmd)
                        this.evLog.WriteEntry(string.Format("Zaktualizowano firmę: {0}", d.Symbol), EventType.INFORMATION);
                }
            }
            catch (Exception e)
            {
                result = false;
                this.ErrMsg = "Błąd przy edycji kontrahenta. Opis: " + e.Message + Environment.NewLine + e.StackTrace;
                ErrMsg = e.Message;
                if (this.evLog != null && this.ErrorLogCmd)
                {
                    evLog.WriteEntry(string.Format("Wyjątek podczas zmiany kontrahenta: {0}. Opis: {1}.{2}{3}", new object[]
                    {
                        d.Symbol,
                        e.Message,
                        Environment.NewLine,
                        e.StackTrace
                    }), EventType.COMPONENTS);
                }
            }
            finally
            {
            }
            sw.Stop();
            if (this.evLog != null && this.ErrorLogCmd)
            {
                this.evLog.WriteEntry(string.Format("Czas trwania zmiany kontrahenta: {0} s", sw.Elapsed.TotalSeconds), EventType.PERFORMANCE_SLOW);
            }
            return result;
        }

        /// <summary>
        /// Numbers are compared with "+" removed, so "+48 600" matches "48 600". A new number
        /// becomes the only primary phone. An empty number adds nothing but the customer is still
        /// saved.
        /// </summary>
        public bool ZmienTelefon(Telefon t)
        {
            bool result = true;
            this.ErrMsg = string.Empty;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // SingleOrDefault throws when several customers have this Id. A missing customer
                // ends in the catch.
                Podmiot pod = pods.Dane.Wszystkie().Where(p => p.Id == t.IdKontrahenta).SingleOrDefault();
                IPodmiot firma = pods.Znajdz(pod);
                IRodzajeKontaktu rodzajeKontaktow = ((Uchwyt)this.Conn).PodajObiektTypu<IRodzajeKontaktu>();
                // The loop runs over a copy, so the contact added later does not affect it.
                List<Kontakt> cnts = firma.Dane.Kontakty.ToList();
                bool found = false;
                Kontakt foundBefore = null;
                foreach (Kontakt kn in cnts)
                {
                    // Only phone-kind contacts are compared, and the non-primary delivery phone
                    // that Dodaj adds is one of them.
                    if (kn.Rodzaj.Id == rodzajeKontaktow.DaneDomyslne.Telefon.Id)
                    {
                        if (kn.Podstawowy)
                        {
                            foundBefore = kn;
                        }

                        // With AktualizujTelefonZawszeJakoPodstawowy, an existing matching number
                        // is made primary. The earlier primary is not demoted here.
                        if (this.AktualizujTelefonZawszeJakoPodstawowy && kn.Wartosc.Replace("+", string.Empty) == t.Numer.Replace("+", string.Empty))
                        {
                            foundBefore = kn;
                            kn.Podstawowy = true;
                        }

                        // found is set whatever AktualizujTelefonZawszeJakoPodstawowy says. Spaces
                        // are not removed, so "+48 600" and "48600" do not match.
                        if (kn.Wartosc.Replace("+", String.Empty) == t.Numer.Replace("+", String.Empty))
                        {
                            found = true;
                        }
                    }
                }

                if (!found && !string.IsNullOrWhiteSpace(t.Numer))
                {
                    // When no number matched, foundBefore is the last primary phone seen, and it
                    // is demoted before the new one is added.
                    if (foundBefore != null && foundBefore.Podstawowy == true)
                    {
                        foundBefore.Podstawowy = false;
                    }

                    Kontakt cnt = new Kontakt();
                    firma.Dane.Kontakty.Add(cnt);
                    cnt.Wartosc = t.Numer;
                    cnt.Podstawowy = true;
                    cnt.Rodzaj = rodzajeKontaktow.DaneDomyslne.Telefon;
                }

                // The customer is saved even when nothing changed, for example when the number
                // already existed.
                if (firma.Zapisz() == false)
                {
                    result = false;
                    foreach (InsERT.Mox.Validation.ITypedDataErrorInfo bled in firma.Bledy)
                    {
                        foreach (IGrouping<InsERT.Mox.Validation.IDataError, string> error in bled.MemberErrors)
                        {
                            this.ErrMsg = this.ErrMsg + ((object)error.Key)?.ToString() + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    if (this.evLog != null && this.ErrorLogCmd)
                        this.evLog.WriteEntry(string.Format("Zmiana telefonu zakończona: {0}", t.Numer), EventType.INFORMATION);
                }
            }
            catch (Exception e)
            {
                result = false;
                this.ErrMsg = "Błąd przy zmianie telefonu. Opis: " + e.Message;
                this.ErrMsg = e.Message;
                if (this.evLog != null && this.ErrorLogCmd)
                {
                    evLog.WriteEntry(string.Format("Wyjątek podczas zmiany telefonu kontrahenta: {0}. Opis: {1}.{2}{3}", new object[]
                    {
                        t.Numer,
                        e.Message,
                        Environment.NewLine,
                        e.StackTrace
                    }), EventType.COMPONENTS);
                }
            }
            finally
            {
            }
            sw.Stop();
            if (this.evLog != null && this.ErrorLogCmd)
            {
                this.evLog.WriteEntry(string.Format("Czas trwania zmiany telefon kontrahenta: {0} s", sw.Elapsed.TotalSeconds), EventType.PERFORMANCE_SLOW);
            }

            return result;
        }

        public int GetIdGrupy(string NazwaGrupy)
        {
            return 0;
        }

        public bool ZmienPoleDodatkowe(string pole, string wartosc, int kontrahent)
        {
            this.ErrMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// Returns the primary contacts by kind Id: 3 for mail and 1 for phone. The last match
        /// wins, and missing values stay empty.
        /// </summary>
        public MailTelefon GetMailTelefon(int kontrahent, int adresHistoria)
        {
            // Mail and Telefon start empty, so a customer without primary contacts returns empty
            // strings rather than null.
            MailTelefon result = new MailTelefon() { Mail = string.Empty, Telefon = string.Empty };
            try
            {
                // An unknown Id returns both values empty, with no message.
                Podmiot kontrah = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>().Dane.Wszystkie().Where(a => a.Id == kontrahent).FirstOrDefault();
                if (kontrah != null)
                {
                    foreach (Kontakt kon in kontrah.Kontakty)
                    {
                        // For example, a customer with two primary e-mails returns the later one
                        // in contact order.
                        if (kon.Podstawowy == true && kon.Rodzaj.Id == 3)
                        {
                            result.Mail = kon.Wartosc;
                        }
                        else if (kon.Podstawowy == true && kon.Rodzaj.Id == 1)
                        {
                            result.Telefon = kon.Wartosc;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.ErrMsg = e.Message;
            }
            finally
            {
            }
            return result;
        }
        public class Historia
        {
            public int Id { get; set; }

            /// <summary>
            /// [Timestamp] marks TimeStamp as a row-version concurrency token for frameworks that
            /// read DataAnnotations.
            /// </summary>
            [Timestamp]

            public byte[] TimeStamp { get; set; }
        }

        /// <summary>
        /// A name and value pair used by ChangeOrderAddress. Pole is matched against custom field
        /// names, or against the title and subtitle words.
        /// </summary>
        private class OwnField
        {
            public string Pole { get; set; }

            public string Wartosc { get; set; }

        }
        /// <summary>
        /// Returns the customer Id for a symbol, or 0 when none is found or on error.
        /// </summary>
        public int GetKontrahent(string symbol, int FirmaId = 0)
        {
            int result = 0;
            try
            {
                IPodmioty pods = ((Uchwyt)this.Conn).PodajObiektTypu<IPodmioty>();
                // No Aktywny test is applied; whatever Znajdz returns for the symbol is used.
                IPodmiot pod = pods.Znajdz(symbol);
                if (pod != null)
                {
                    result = pod.Dane.Id;
                }
            }
            catch (Exception e)
            {

                ErrMsg = e.Message;
                if (this.evLog != null && this.ErrorLogCmd)
                    evLog.WriteEntry(string.Format("Wyjątek podczas wyszukiwania kontrahenta: {0}. Opis: {1}.{2}{3}", symbol, e.Message, Environment.NewLine, e.StackTrace), EventType.COMPONENTS);
                ErrMsg = e.Message;
                 result = 0;
            }
            finally
            {
            }
            return result;
        }
        public object UrlAPI { get; set; }
        /// <summary>
        /// Set to true only by the company branch of Dodaj.
        /// </summary>
        public bool IsAdded { get; set; } = false;


        /// <summary>
        /// Together with a non-null evLog, this gates every log entry in this class except the
        /// missing-order warning in ChangeOrderAddress.
        /// </summary>
        public bool ErrorLogCmd
        {
            get;
            set;
        }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        public bool ReplaceCompanyName { get; set; } = false;
        /// <summary>
        /// Set to 31 by DodajAdres and ZmienAdres when a postcode is longer than 10 characters.
        /// </summary>
        public int EventID { get; set; }

        /// <summary>
        /// Określa czy kontrahent jest firmą.
        /// </summary>
        public bool IsCompany { get; set; }

        /// <summary>
        /// Określa kraj kontrahenta.
        /// </summary>
        public int CountryId { get; set; } = 0;

        /// <summary>
        /// Określa czy adres dostawy kontrahenta istnieje.
        /// </summary>
        public bool IsDeliveryAddress { get; set; } = true;

        /// <summary>
        /// Określa czy adres znajduje się w teczce adresowej kontrahenta.
        /// </summary>
        public bool IsMainAddress { get; set; } = true;

        /// <summary>
        /// Określa rezultat ostatniej operacji na kontrahencie.
        /// </summary>
        public string ErrMsg
        {
            // GetJednorazowy, both GetKontrahent overloads, GetMailTelefon and ChangeOrderAddress
            // do not clear it first, so it may still hold text from an earlier call.
            get; set;

        }

        private string ConnStr { get; set; } = string.Empty;

        /// <summary>
        /// Połączenie z bazą danych Subiekt Nexo.
        /// </summary>
        public object Conn
        {
            // Every method casts this to Uchwyt, so a value of any other type makes each call fail
            // through its catch.
            get;
            set;
        }

        /// <summary>
        /// Transakcja aktualnej operacji na kontrahencie.
        /// </summary>
        public object Trans
        {
            get;
            set;
        }
    }
}
