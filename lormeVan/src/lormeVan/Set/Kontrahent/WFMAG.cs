/*
 * Looks up and writes customer records, their addresses and contact persons in an ERP database
 * through the erp_api.wapro helpers. Every database call uses the shared Conn and Trans
 * properties, cast to SqlConnection and SqlTransaction, so both must be assigned before any method
 * runs. Lookups return numeric ids, and a value below 1 is treated as not found. Each write builds
 * an erp_api object and copies the input fields into it. It then reads the database version with
 * ZnajdzWersje and passes that version to WybierzAkcje in add or full-edit mode. On failure the
 * method returns false and puts the library's message into ErrMsg.
 */
using bralaVik.Helpers;
using erp_api.wapro.kontrahenci;
using sys = erp_api.wapro.sys;
using subiekt_api.kontr;
using System;
using System.Data.SqlClient;


namespace lormeVan.Set.Kontrahent
{
    /// <summary>
    /// Instance state is shared across calls: ErrMsg holds the outcome of the latest method that
    /// resets it. IsAdded is only ever set to true here, so once Dodaj succeeds it stays true for
    /// the life of the instance.
    /// </summary>
    public class WFMAG : iKontrahent
    {
        public object UrlAPI { get; set; }
        public bool IsAdded { get; set; } = false;
        public bool ErrorLogCmd { get; set; }
        public bool AktualizujTelefonZawszeJakoPodstawowy { get; set; }
        public EventLogHelper evLog { get; set; }
        /// <summary>
        /// Forwarded to the address object only by ZmienAdres; DodajAdres does not pass it on.
        /// </summary>
        public bool ReplaceCompanyName { get; set; }
        public bool AlwaysAddNewDeliveryAddress { get; set; }
        /// <summary>
        /// Copied onto the customer object by both Dodaj and ZmienKontrahenta before the write.
        /// </summary>
        public bool WysylajPowiadomieniaKSEFEmail { get; set; }
        public int EventID { get; set; }

        public string ErrMsg
        {
            get; set;
        }

        /// <summary>
        /// Typed as object but cast to SqlConnection at every use, so assigning another type fails
        /// with InvalidCastException on the first call; Trans below follows the same rule.
        /// </summary>
        public object Conn { get; set; }
        public object Trans { get; set; }

        public bool IsCompany { get; set; }

        public bool IsDeliveryAddress
        {
            get; set;
        } = true;
        public bool IsMainAddress
        {
            get; set;
        } = true;

        public int CountryId { get; set; }

        public int GetJednorazowy(string symbol, Dane dane, Adres adres, int FirmaId = 0)
        {
            int id = 0;
            return id;
        }
        /// <summary>
        /// Chooses one search key in priority order: symbol first, then NIP, and only when both are
        /// empty, phone and then email. The returned Id stays 0 when no branch finds a match or
        /// when a branch decides not to search at all. Symbol is filled only by the NIP-and-name
        /// path.
        /// </summary>
        public KontrahentSKU GetKontrahent(CustomerInput input)
        {
            this.ErrMsg = String.Empty;
            KontrahentSKU ks = new KontrahentSKU
            {
                Id = 0,
                Symbol = string.Empty
            };
            if (!string.IsNullOrEmpty(input.Symbol))
            {
                ks.Id = sys.ZnajdzKontrahenta(input.Symbol, string.Empty, input.FirmaId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
            }
            else if (!string.IsNullOrEmpty(input.Nip))
            {

                // Counts how many customers share this NIP so the next conditions can tell a
                // unique match from an ambiguous one.
                int nipc = sys.ZnajdzKontrahentaCount(input.Nip, input.FirmaId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                // Skips every lookup when the search type is NIP plus email, a mail address is
                // given and more than one customer has the NIP. In that case Id stays 0. For
                // example, with nipc = 3 and a non-empty Mail under czyNIPEmail, nothing is
                // searched.
                if ((input.Szukaj != SearchType.czyNIPEmail) || (string.IsNullOrEmpty(input.Mail)) || (nipc <= 1))
                {
                    // An ambiguous NIP is narrowed by name only under czyNIPName with a non-empty
                    // Nazwa. For example, nipc = 3 takes this path, while nipc = 1 falls to the
                    // plain NIP search below.
                    if (input.Szukaj == SearchType.czyNIPName && !string.IsNullOrEmpty(input.Nazwa) && nipc > 1)
                    {
                        ks.Id = erp_api.wapro.sys.ZnajdzKontrahentaNazwa(input.Nip, input.Nazwa, input.FirmaId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                        ks.Symbol = input.Nazwa;

                    }
                    else
                        ks.Id = erp_api.wapro.sys.ZnajdzKontrahenta(input.Nip, string.Empty, input.FirmaId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }
            }
            else
            {
                // Searches by phone only when phone use is allowed, a phone is given and
                // MailHelper.IsExcluded returns true for the mail. A mail address that is not
                // excluded goes straight to the email search.
                if (!input.WithOutPhone && (!string.IsNullOrEmpty(input.Telefon) && MailHelper.IsExcluded(input.Mail)))
                {
                    ks.Id = sys.ZnajdzKontrahentaTelefon(input.Telefon, input.FirmaId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }
                // The email search runs only when the phone step produced no id. Nip is compared
                // with string.Empty, so a null Nip fails this test and no email search happens,
                // while a null Mail passes it.
                if (ks.Id < 1 && input.Mail != string.Empty && input.Nip == string.Empty)
                {
                    ks.Id = sys.ZnajdzKontrahentaEmail(input.Mail, input.FirmaId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }
            }

            return ks;
        }

        /// <summary>
        /// Returns the main address id in Id, using address type 1, or the delivery place id in
        /// MiejsceDostawyId, using type 3 matched on street/unit and postal code. For a non-main
        /// type with no opcja, both fields stay 0.
        /// </summary>
        public Adresy GetAdres(int kontrahent, TypAdresu typ, OpcjaSzukaj opcja = null)
        {
            Adresy a = new Adresy();
            a.Id = 0;
            a.MiejsceDostawyId = 0;
            ErrMsg = string.Empty;
            if (typ == TypAdresu.glowny)
            {
                a.Id = sys.znajdzAdres(kontrahent, 1, null, null, (SqlConnection)Conn, (SqlTransaction)Trans);
            }
            else
            {
                if (opcja != null)
                    a.MiejsceDostawyId = sys.znajdzAdres(kontrahent, 3, opcja.UlicaLokal, opcja.KodPocztowy, (SqlConnection)Conn, (SqlTransaction)Trans);
            }
            return a;
        }

        /// <summary>
        /// Maps the names pole1 to pole10 onto the matching Kh_Pole fields. Any other name,
        /// including one that differs only in letter case, is ignored without an error.
        /// </summary>
        private void SetField(string name, string value, kontrahent klient)
        {
            switch (name)
            {
                case "pole1":
                    {
                        klient.Kh_Pole1 = value;
                        break;
                    }

                case "pole2":
                    {
                        klient.Kh_Pole2 = value;
                        break;
                    }

                case "pole3":
                    {
                        klient.Kh_Pole3 = value;
                        break;
                    }

                case "pole4":
                    {
                        klient.Kh_Pole4 = value;
                        break;
                    }

                case "pole5":
                    {
                        klient.Kh_Pole5 = value;
                        break;
                    }

                case "pole6":
                    {
                        klient.Kh_Pole6 = value;
                        break;
                    }

                case "pole7":
                    {
                        klient.Kh_Pole7 = value;
                        break;
                    }

                case "pole8":
                    {
                        klient.Kh_Pole8 = value;
                        break;
                    }

                case "pole9":
                    {
                        klient.Kh_Pole9 = value;
                        break;
                    }

                case "pole10":
                    {
                        klient.Kh_Pole10 = value;
                        break;
                    }

            }
        }

        /// <summary>
        /// Creates a new customer in add mode. It reserves the id first, fills the fields from d
        /// and its settings, and writes the record. On success it copies the id back into d.Id and,
        /// when VIES verification was done, stores the VIES data as a second step.
        /// </summary>
        public bool Dodaj(Dane d,Adres adr, Adres dostawa)
        {
            ErrMsg = string.Empty;
            bool added = false;
            kontrahent kh = new kontrahent((SqlConnection)Conn, (SqlTransaction)Trans);
            kh.Conn = (SqlConnection)Conn;
            kh.Trans = (SqlTransaction)Trans;
            // The id is taken before the write so that d.Id and the VIES record can reuse it after
            // WybierzAkcje succeeds.
            kh.Kh_Id = sys.IdentityKh((SqlConnection)Conn, (SqlTransaction)Trans);
            kh.Kh_EMail = d.Mail;
            kh.Kh_OdbDet = d.CzyFirma;
            kh.Kh_IdFirmy = d.FirmaId;
            kh.Kh_Cena = d.Ustawienia.PoziomCeny;
            kh.Kh_Rodzaj = 2;
            kh.Kh_AdresDostawy = d.CzyAdresDostawy;
            // This assignment replaces the value set from CzyFirma a few lines above, so the
            // settings decide the stored flag.
            kh.Kh_OdbDet = d.Ustawienia.nowyDetal;
            // A payment form of 0 is stored as 1 and any other value is kept. For example, 0
            // becomes 1 and 4 stays 4.
            kh.Kh_IdFormaP = d.Ustawienia.FormaPlatnosci == 0 ? 1 : d.Ustawienia.FormaPlatnosci;
            kh.Kh_IdRabat = 0;
            kh.Kh_IdGrupa = d.Ustawienia.Grupa;
            kh.Kh_Telefon = d.Telefon;
            kh.Waluta = d.Waluta;
            kh.LoginAllegro = d.LoginAllegro;

            // Looks up custom customer fields by their labels. Each label that resolves to a field
            // name gets a fixed value written through SetField, and labels that return empty are
            // skipped.
            if (d.Ustawienia.CustomerField)
            {
                string polef = sys.CheckCustomerField("czyGenerowacFV", "Kontrahent", (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!string.IsNullOrEmpty(polef))
                    SetField(polef, "Tak", kh);
                string polef1 = sys.CheckCustomerField("Generowanie", "Kontrahent", (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!string.IsNullOrEmpty(polef1))
                    SetField(polef1, "FV;WZ", kh);
                string polef2 = sys.CheckCustomerField("Drukowanie", "Kontrahent", (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!string.IsNullOrEmpty(polef2))
                    SetField(polef2, "FV,kFV", kh);
                string polef3 = sys.CheckCustomerField("Dodanie do eDokumentów", "Kontrahent", (SqlConnection)Conn, (SqlTransaction)Trans);

                if (!string.IsNullOrEmpty(polef3))
                    SetField(polef3, "FV", kh);
            }
            if (d.Ustawienia.Pracownik > 0)
            {
                kh.Kh_Kontakt = d.Ustawienia.PracownikName;
            }
            // For a private person, FirstName sets the word order of both symbol and full name.
            // With Imie "A" and Nazwisko "B", true gives "A B" and false gives "B A".
            if (d.CzyFirma == false)
            {
                kh.Kh_Osoba = true;
                kh.Kh_Imie = d.Imie;
                kh.Kh_Nazwisko = d.Nazwisko;
                if (d.Ustawienia.FirstName)
                {
                    kh.Kh_Symbol = d.Imie + " " + d.Nazwisko;
                    kh.Kh_PelnaNazwa = d.Imie + " " + d.Nazwisko;
                }
                else
                {
                    kh.Kh_Symbol = d.Nazwisko + " " + d.Imie;
                    kh.Kh_PelnaNazwa = d.Nazwisko + " " + d.Imie;
                }
            }
            else
            {
                kh.Kh_Symbol = d.Symbol;
                // A blank or whitespace-only company name falls back to the person's first and
                // last name joined by a space.
                kh.Kh_PelnaNazwa = !string.IsNullOrWhiteSpace(d.Firma) ? d.Firma : d.Imie + " " + d.Nazwisko;
            }
            // NIP and VAT-payer status are set only for companies; a person keeps the library
            // defaults.
            if (d.CzyFirma)
            {
                kh.Kh_Nip = d.NIP;
                kh.Kh_PlatnikVat = true;
            }
            kh.Kh_Kraj = d.Kraj;
            kh.WysylajPowiadomieniaKSEFEmail = WysylajPowiadomieniaKSEFEmail;

            decimal _wersja = sys.ZnajdzWersje((SqlConnection)Conn, (SqlTransaction)Trans);
            if (kh.WybierzAkcje(_wersja, erp_api.TrybPracy.Dodawanie))
            {
                added = true;
                d.Id = kh.Kh_Id;
                this.IsAdded = true;

                // If saving the VIES data fails, the method returns false with ErrMsg set, but the
                // customer row has already been written under Trans. Whether it persists depends
                // on the caller's commit or rollback, and IsAdded remains true.
                if (d.VeriefiedVIES)
                {
                    if (!kh.ViesData(new erp_api.wapro.kontrahenci.kontrahent.VIES()
                    {
                        ID = d.Id,
                        ISO = d.ISOVIES,
                        TAXID = d.NIPVIES
                    }, (SqlConnection)Conn, (SqlTransaction)Trans))
                    {
                        added = false;
                        ErrMsg = "Błąd przy dodawaniu kontrahenta. Opis: " + kh.ErrMsg;
                    }
                }

            }
            else
            {
                added = false;
                ErrMsg = "Błąd przy dodawaniu kontrahenta. Opis: " + kh.ErrMsg;
            }
            return added;
        }

        /// <summary>
        /// Adds an address in add mode. The customer id goes into both Adr_Id and Adr_IdObiektu,
        /// and the type is code 3 for delivery and 1 for anything else, matching the codes GetAdres
        /// searches.
        /// </summary>
        public bool DodajAdres(int kontrahent, Adres adr, TypAdresu typ)
        {
            ErrMsg = string.Empty;
            bool dodano = true;
            erp_api.wapro.kontrahenci.adres adrh = new adres((SqlConnection)Conn, (SqlTransaction)Trans);
            adrh.Conn = (SqlConnection)Conn;
            adrh.Trans = (SqlTransaction)Trans;
            adrh.Adr_Id = kontrahent;
            adrh.Adr_IdObiektu = kontrahent;
            adrh.Adr_Kod = adr.KodPocztowy;
            adrh.Adr_Miejscowosc = adr.Miasto;
            adrh.Adr_Nazwa = adr.Nazwa;
            adrh.Adr_NazwaPelna = adr.PelnaNazwa;
            adrh.Adr_TypAdresu = typ == TypAdresu.dostawy ? 3 : 1;
            adrh.Adr_Symbol = adr.Symbol;
            adrh.Adr_Ulica = adr.Ulica;
            adrh.Adr_NrDomu = adr.NrDomu;
            adrh.Adr_NrLokalu = adr.NrLokalu;
            adrh.Adr_Telefon = adr.Telefon;
            adrh.Adr_NIP = adr.NIP;
            adrh.Adr_Osoba = adr.Osoba;
            adrh.DeliveryPoint = adr.DeliveryPoint;

            // Kraj is resolved as follows: a value of exactly two characters is used as the
            // country symbol directly. Any other non-empty value is looked up with SymbolKraju,
            // falling back to "PL" when the lookup returns empty. An empty Kraj leaves the symbol
            // unset.
            if ((adr.Kraj != string.Empty) && (adr.Kraj.Length != 2))
            {
                adrh.Adr_KrajSybmol = erp_api.wapro.sys.SymbolKraju(adr.Kraj, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (adrh.Adr_KrajSybmol == string.Empty)
                    adrh.Adr_KrajSybmol = "PL";
            }
            else if ((adr.Kraj != string.Empty) && (adr.Kraj.Length == 2))
                adrh.Adr_KrajSybmol = adr.Kraj;

            // Builds the single address line. For example, Ulica "Main", NrDomu "5" and NrLokalu
            // "2" give "Main 5/2", and without NrLokalu they give "Main 5". Without NrDomu the
            // line is the street alone, even when NrLokalu is set.
            if ((adr.NrLokalu == string.Empty) && (adr.NrDomu != string.Empty))
                adrh.Adr_adres = adr.Ulica + " " + adr.NrDomu;
            else if ((adr.NrLokalu != string.Empty) && (adr.NrDomu != string.Empty))
                adrh.Adr_adres = adr.Ulica + " " + adr.NrDomu + "/" + adr.NrLokalu;
            else
                adrh.Adr_adres = adr.Ulica;

            decimal _wersja = erp_api.wapro.sys.ZnajdzWersje((SqlConnection)Conn, (SqlTransaction)Trans);
            if (adrh.WybierzAkcje(_wersja, erp_api.TrybPracy.Dodawanie))
                dodano = true;
            else
            {
                dodano = false;
                ErrMsg = "Błąd przy dodawaniu adresu: " + adrh.ErrMsg;
            }
            adrh = null;
            return dodano;
        }
        /// <summary>
        /// Adds a contact person to an existing customer, with the id reserved from IdentityPrac.
        /// It calls Dodaj directly, so unlike the other writes it does no version lookup.
        /// </summary>
        public bool DodajPracownika(Pracownik p)
        {
            ErrMsg = string.Empty;
            bool dodano = true;
            erp_api.wapro.kontrahenci.pracownik prac = new pracownik((SqlConnection)Conn, (SqlTransaction)Trans);
            prac.Conn = (SqlConnection)Conn;
            prac.Trans = (SqlTransaction)Trans;
            prac.Pk_Id = sys.IdentityPrac((SqlConnection)Conn, (SqlTransaction)Trans);
            prac.Pk_khId = p.Kontrahent;
            prac.Pk_Imie = p.Imie;
            prac.Pk_Nazwisko = p.Nazwisko;
            prac.Pk_Telefon = p.Telefon;
            prac.Pk_TelKomorka = p.TelefonKomorkowy;
            prac.Pk_EMail = p.Mail;
            prac.Pk_IdFirmy = p.FirmaId;
            if (prac.Dodaj())
                dodano = true;
            else
            {
                dodano = false;
                ErrMsg = " Błąd przy dodawaniu pracownika:" + prac.ErrMsg;
            }
            return dodano;
        }
        public bool DodajTelefon(Telefon t)
        {
            ErrMsg = string.Empty;
            return true;

        }
        public bool ZmienTelefon(Telefon t)
        {
            ErrMsg = string.Empty;
            return true;

        }
        /// <summary>
        /// Updates an address in full-edit mode. The country and address-line rules are the same as
        /// in DodajAdres, and ReplaceCompanyName is passed through to the library.
        /// </summary>
        public bool ZmienAdres(int kontrahent, Adres adr, TypAdresu typ)
        {
            ErrMsg = string.Empty;
            bool dodano = true;
            erp_api.wapro.kontrahenci.adres adrh = new adres((SqlConnection)Conn, (SqlTransaction)Trans);
            adrh.ReplaceCompanyName = ReplaceCompanyName;
            adrh.Conn = (SqlConnection)Conn;
            adrh.Trans = (SqlTransaction)Trans;
            adrh.Adr_Id = kontrahent;
            adrh.Adr_IdObiektu = kontrahent;
            adrh.Adr_Kod = adr.KodPocztowy;
            adrh.Adr_Miejscowosc = adr.Miasto;
            adrh.Adr_Nazwa = adr.Nazwa;
            adrh.Adr_NazwaPelna = adr.PelnaNazwa;
            adrh.Adr_TypAdresu = typ == TypAdresu.dostawy ? 3 : 1;
            adrh.Adr_Symbol = adr.Symbol;
            adrh.Adr_Ulica = adr.Ulica;
            adrh.Adr_NrDomu = adr.NrDomu;
            adrh.Adr_NrLokalu = adr.NrLokalu;
            adrh.Adr_Telefon = adr.Telefon;
            adrh.Adr_NIP = adr.NIP;
            adrh.Adr_Osoba = adr.Osoba;
            adrh.DeliveryPoint = adr.DeliveryPoint;
            if ((adr.Kraj != string.Empty) && (adr.Kraj.Length != 2))
            {
                adrh.Adr_KrajSybmol = erp_api.wapro.sys.SymbolKraju(adr.Kraj, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (adrh.Adr_KrajSybmol == string.Empty)
                    adrh.Adr_KrajSybmol = "PL";
            }
            else if ((adr.Kraj != string.Empty) && (adr.Kraj.Length == 2))
                adrh.Adr_KrajSybmol = adr.Kraj;

            if (adr.NrLokalu == string.Empty && adr.NrDomu != string.Empty)
                adrh.Adr_adres = adr.Ulica + " " + adr.NrDomu;
            else if ((adr.NrLokalu != string.Empty) && (adr.NrDomu != string.Empty))
                adrh.Adr_adres = adr.Ulica + " " + adr.NrDomu + "/" + adr.NrLokalu;
            else
                adrh.Adr_adres = adr.Ulica;


            decimal _wersja = erp_api.wapro.sys.ZnajdzWersje((SqlConnection)Conn, (SqlTransaction)Trans);
            if (adrh.WybierzAkcje(_wersja, erp_api.TrybPracy.EdycjaPelna))
                dodano = true;
            else
            {
                dodano = false;
                ErrMsg = "Błąd przy dodawaniu adresu: " + adrh.ErrMsg;
            }
            adrh = null;
            return dodano;
        }
        /// <summary>
        /// Updates an existing customer in full-edit mode. The record is identified by the id
        /// argument, not by d.Id.
        /// </summary>
        public bool ZmienKontrahenta(int kontrahent, Dane d)
        {
            ErrMsg = string.Empty;
            bool dodano = true;
            erp_api.wapro.kontrahenci.kontrahent kontr = new kontrahent((SqlConnection)Conn, (SqlTransaction)Trans);
            kontr.Conn = (SqlConnection)Conn;
            kontr.Trans = (SqlTransaction)Trans;
            kontr.Kh_Id = kontrahent;
            kontr.Kh_Symbol = d.Symbol;
            // When ChangeEmail is false, an empty string is sent in place of the address rather
            // than the address being left out.
            if (d.ChangeEmail == true)
                kontr.Kh_EMail = d.Mail;
            else
                kontr.Kh_EMail = string.Empty;
            // The contact field gets "Nazwisko Imie" in that order, whatever the FirstName setting
            // that Dodaj uses.
            kontr.Kh_Pracownik = d.Nazwisko + " " + d.Imie;
            kontr.Kh_AdresDostawy = d.CzyAdresDostawy;
            kontr.LoginAllegro = d.LoginAllegro;

            // A person is saved as a retail, non-VAT, person-type customer. A company gets its
            // name from Firma with no fallback to the person's name, unlike Dodaj, and gets its
            // NIP.
            if (d.CzyFirma == false)
            {
                kontr.Kh_PelnaNazwa = d.Nazwisko + " " + d.Imie;
                kontr.Kh_OdbDet = true;
                kontr.Kh_Osoba = true; //TYP KONTRAHENTA OSOBOWY LUB ZWYKLY,
                kontr.Kh_PlatnikVat = false;
                kontr.Kh_Imie = d.Imie;
                kontr.Kh_Nazwisko = d.Nazwisko;
            }
            else
            {
                kontr.Kh_OdbDet = false;
                kontr.Kh_PelnaNazwa = d.Firma;
                kontr.Kh_PlatnikVat = true;
                kontr.Kh_Nip = d.NIP;
            }
            // The company id is converted to decimal because that is the field type the customer
            // object expects.
            kontr.Kh_IdFirmy = (decimal)d.FirmaId;
            kontr.WysylajPowiadomieniaKSEFEmail = this.WysylajPowiadomieniaKSEFEmail;
            decimal _wersja = erp_api.wapro.sys.ZnajdzWersje((SqlConnection)Conn, (SqlTransaction)Trans);
            if (kontr.WybierzAkcje(_wersja, erp_api.TrybPracy.EdycjaPelna))
            {
                dodano = true;
            }
            else
            {
                dodano = false;
                ErrMsg = "Błąd przy aktualizacji Kontrahenta:" + kontr.ErrMsg;
            }

            return dodano;
        }
        public int GetIdGrupy(string NazwaGrupy)
        {
            return 0;
        }
        public bool ZmienPoleDodatkowe(string pole, string wartosc, int kontrahent)
        {
            ErrMsg = "Brak implementacji.";
            return false;
        }
        public MailTelefon GetMailTelefon(int kontrahent, int adresHistoria)
        {
            MailTelefon mt = new MailTelefon()
            {
                Mail = string.Empty,
                Telefon = string.Empty
            };
            return mt;
        }
        /// <summary>
        /// Finds a customer by symbol alone through ZnajdzKontrahentaSymbol, a different lookup
        /// from the ZnajdzKontrahenta call used by the CustomerInput overload.
        /// </summary>
        public int GetKontrahent(string symbol, int FirmaId = 0)
        {
            ErrMsg = string.Empty;
            return erp_api.wapro.sys.ZnajdzKontrahentaSymbol(symbol, FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);


        }
    }
}
