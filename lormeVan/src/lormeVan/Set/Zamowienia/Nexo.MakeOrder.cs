/*
 * Creates a new customer order, or updates an existing one, in the InsERT.Moria data model from a
 * Dane object. It works in stages. It picks a document configuration and a warehouse, then looks
 * for an existing order by Id or by external number. Next it opens the order through Utworz or
 * Znajdz and fills the header: payer, persons, delivery, status, price level and VAT transaction.
 * On an update it clears the old lines and payments, adds the new lines through DodajLinie,
 * chooses a payment form, writes custom fields and saves. After a successful save it records KP
 * payments, shortage text and drop-shipping entries back into dane and sets a flag. Errors are
 * reported through the shared ErrMsg and EventID members and the bool result.
 */
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.web;
using static bralaVik.web.dok;
using InsERT.Moria.Narzedzia;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Waluty;
using InsERT.Moria;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;


namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia
    {
        #region Logika metoda

        /// <summary>
        /// Metoda wykonująca zamówienie w formie lokalnej podanej dostawcą.
        /// </summary>
        /// <param name="dane">Obiekt z danymi do wykonania.</param>
        /// <param name="adrDostawy">Adres dostawy, w przypadku gdy nie istnieje rozszerzony adres dostawy s2s</param>
        /// <returns>Wartość prawda w przypadku gdy dokument został poprawnie wykonany, a fałsz w przypadku gdy wystąpił błąd.</returns>
        private bool MakeOrder(Dane dane, lormeVan.Set.Kontrahent.Adres adrDostawy)
        {
            // ErrMsg is cleared first, so that after this call it holds only this run's error.
            // Success starts true and is only switched off on failure paths. Any path that returns
            // early sets ErrMsg and EventID itself.
            ErrMsg = string.Empty;
            bool Success = true;
            Uchwyt Conn = (Uchwyt)this.Conn;

            // These locals are declared outside the try block so that the finally block can reach
            // them and clear them on every exit.
            Konfiguracja konfiguracja;
            Magazyn magazyn = null;
            DokumentZK dokument = null;
            InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow commander = null;
            InsERT.Moria.Klienci.IPodmioty partner = null;
            Podmiot platnik = null;
            InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow statusyDok = null;

            try
            {
                // The status object is fetched up front because it is needed twice: in the
                // reservation switch, and later when a full-delivery reservation is lowered to a
                // partial one.
                statusyDok = Conn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();

                commander = Conn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>();
                // The default customer-order configuration is used unless dane.UserDocument names
                // another configuration that exists.
                konfiguracja = Conn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>()
                    .DaneDomyslne.ZamowienieOdKlienta;

                // UserDocument carries a configuration Guid as text. Null, empty or "0" keeps the
                // default, and so does a Guid that matches no configuration. Text that is not a
                // Guid makes the Guid constructor throw. That exception ends in the outer catch,
                // with its message placed in ErrMsg.
                if (!string.IsNullOrEmpty(dane.UserDocument))
                {
                    if (dane.UserDocument != "0")
                    {
                        Guid newIdConf = new Guid(dane.UserDocument);
                        var conf = Conn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>()
                            .Dane.Wszystkie().Where(a => a.Id == newIdConf).FirstOrDefault();
                        if (conf != null)
                        {
                            konfiguracja = conf;
                        }

                    }
                }

                // Warehouse swap mode: PodmienMagazyn picks a warehouse id from the allowed list
                // and the lines. If the id matches no warehouse, magazyn stays null and the
                // default warehouse below is used.
                if (dane.Ustawienia.PodmienMagazyn && !string.IsNullOrEmpty(dane.Ustawienia.jakieMagazyny))
                {
                    int magToRelate = PodmienMagazyn(dane.Magazyn, dane.Linie, dane.Ustawienia.jakieMagazyny, dane.UstawieniaLinia);

                    // The id returned for the swap is looked up among all warehouses. Only a match
                    // is written back to dane.
                    magazyn = Conn.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane
                        .Wszystkie().Where(m => m.Id == magToRelate).FirstOrDefault();
                    if (magazyn != null)
                    {
                        // All three warehouse fields on dane are kept equal, so that DodajLinie
                        // and the drop-shipping entries built later use the same warehouse id as
                        // the document header.
                        dane.Magazyn = magazyn.Id;
                        dane.MagazynNazwa = magazyn.Nazwa;
                        dane.UstawieniaLinia.Magazyn = magazyn.Id;
                    }
                }
                else
                {
                    // A Magazyn of zero or less means no warehouse was asked for. In that case
                    // magazyn stays null and the fallback below applies.
                    if (dane.Magazyn > 0)
                    {
                        magazyn = Conn.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane
                            .Wszystkie().Where(m => m.Id == dane.Magazyn).FirstOrDefault();

                        if (magazyn != null)
                        {
                            dane.Magazyn = magazyn.Id;
                            dane.MagazynNazwa = magazyn.Nazwa;
                            dane.UstawieniaLinia.Magazyn = magazyn.Id;
                        }
                    }
                }

                // This is the fallback for both branches above. It takes the first warehouse the
                // query returns. If the database has no warehouse at all, magazyn stays null and
                // dane keeps its previous values.
                if (magazyn == null)
                {
                    magazyn = Conn.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane
                        .Wszystkie().FirstOrDefault();

                    if (magazyn != null)
                    {
                        dane.Magazyn = magazyn.Id;
                        dane.MagazynNazwa = magazyn.Nazwa;
                        dane.UstawieniaLinia.Magazyn = magazyn.Id;
                    }
                }


                #region Sprawdzenie czy w bazie danych nie istnieje już takie zamówienie

                // isTrigger marks an update of an order addressed by its Id. Later it lets
                // UpdateOrderWithoutPayments skip re-creating payments and FlagInputUpdateWithOut
                // skip writing the flag, but only for this kind of update.
                bool isTrigger = false;
                // An update by Id is refused in three cases, each returning false before anything
                // is opened for editing. EventID 11 means the order is gone. EventID 13 means it
                // is closed or already has realizing documents.
                if (dane.CzyAktualizowac && dane.Id > 0)
                {
                    dokument = commander.Dane.Wszystkie().FirstOrDefault(p => p.Id == dane.Id);

                    if (dokument == null)
                    {
                        ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie zostało skasowane z bazy Subiekt. W celu zaimportowania dokumentu należy skasować informację o zamówienia z bazy programu s2s.", dane.NrPelnyOryg);
                        EventID = 11;
                        return false;
                    }
                    if (dokument != null && dokument.CzyZamkniety())
                    {
                        ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie *{1}* zostało zrealizowane.", dane.NrPelnyOryg, dokument.NumerWewnetrzny.PelnaSygnatura);
                        EventID = 13;
                        return false;
                    }
                    if (dokument != null && dokument.DokumentyRealizujace.Count() > 0)
                    {
                        // The full internal signature of each realizing document is added with a
                        // trailing space. This lets the message name every document that realized
                        // the order.
                        string numerDokGobisstaw = string.Empty;
                        foreach (InsERT.Moria.ModelDanych.Dokument test in dokument.DokumentyRealizujace)
                        {
                            numerDokGobisstaw += string.Format("{0} ", test.NumerWewnetrzny.PelnaSygnatura);
                        }

                        ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie *{1}* zostało zrealizowane na dokumencie {2}.", dane.NrPelnyOryg, dokument.NumerWewnetrzny.PelnaSygnatura, numerDokGobisstaw);
                        EventID = 13;
                        return false;
                    }

                    isTrigger = true;
                }

                // This is the duplicate lookup for create mode. It matches the shop's number
                // stored in NumerZewnetrzny, but only among orders whose sale date falls in the
                // current calendar year. The same number from last year therefore does not count
                // as a duplicate.
                if (!dane.CzyAktualizowac && !dane.NoCheckOryginal)
                {
                    dokument = commander.Dane.Wszystkie()
                        .Where(p => p.NumerZewnetrzny == dane.NrPelnyOryg && p.DataSprzedazy.Value.Year == DateTime.Now.Year).FirstOrDefault();
                }
                else if (dane.CzyAktualizowac)
                {
                    // In update mode, when the Id lookup did not run (for example Id is 0), the
                    // order is searched by external number instead. An update can therefore target
                    // an order found by number. In that case isUpdate becomes true while isTrigger
                    // stays false.
                    if (dokument == null)
                    {
                        dokument = commander.Dane.Wszystkie()
                        .Where(p => p.NumerZewnetrzny == dane.NrPelnyOryg && p.DataSprzedazy.Value.Year == DateTime.Now.Year).FirstOrDefault();
                    }
                }


                // When a duplicate is found in create mode, the method reports true with EventID
                // 12 and a message. It also copies the existing order's Id and internal signature
                // into dane, so the caller can link to the order already in the database.
                if (!dane.NoCheckOryginal && !dane.CzyAktualizowac)
                {
                    if (dokument != null)
                    {
                        ErrMsg = string.Format("Dokument nie może zostać zaimportowany. W bazie danych znajduje się już dokument z numerem wewnętrzym *{0}*.", dane.NrPelnyOryg);
                        dane.Id = dokument.Id;
                        dane.NrPelnyOryg = dokument.NumerWewnetrzny.PelnaSygnatura;
                        EventID = 12;
                        return true;
                    }
                }

                // isUpdate is true whenever an existing document is edited, whether it was found
                // by Id or by number. It keeps the issuing and receiving persons already on that
                // document from being overwritten.
                bool isUpdate = false;
                if (dokument != null)
                {
                    isUpdate = true;
                }

                #endregion
                // A new order is created from the chosen configuration. An existing one is opened
                // for editing, so the configuration only affects new documents. The using block
                // disposes the business object on every exit, including the early returns further
                // down.
                using (IZamowienieOdKlienta zam = (dokument == null ? commander.Utworz(konfiguracja) : commander.Znajdz(dokument))
                    )
                {
                    // The category may be null, in which case the document keeps its current
                    // category. A category from the matching VAT map can replace it later.
                    KategoriaDokumentu kategoriaDokument = GetKategoria(dane.Kategoria, dane.KategoriaId, false);
                    // Automatic promotions are switched off before any line is added.
                    zam.Promocje.WylaczAutoPromocje = true;
                    if (kategoriaDokument != null)
                    {
                        zam.Dane.KategoriaDokumentu = kategoriaDokument;
                    }

                    partner = Conn.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();
                    // The payer is looked up by PlatnikId. If no subject has that id, platnik is
                    // null. The first use of it below then throws, and the catch block reports the
                    // exception message.
                    platnik = partner.Dane.Wszystkie().Where(p => p.Id == dane.PlatnikId).FirstOrDefault();
                    zam.Dane.Podmiot = platnik;


                    // FakturaCzyParagon picks the document type that will later realize the order.
                    // True selects the default VAT invoice configuration. False or null selects
                    // the named receipt configuration.
                    if (dane.Ustawienia.FakturaCzyParagon != null)
                    {
                        if ((bool)dane.Ustawienia.FakturaCzyParagon)
                        {
                            zam.Dane.KonfiguracjaRealizujacego = Conn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>()
                            .DaneDomyslne.FakturaVAT;
                        }
                        else
                        {
                            zam.Dane.KonfiguracjaRealizujacego = Conn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>()
                            .DaneDomyslne.ParagonImienny;
                        }
                    }
                    else
                    {
                        zam.Dane.KonfiguracjaRealizujacego = Conn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>()
                            .DaneDomyslne.ParagonImienny;
                    }
                   

                    // DataWprowadzenia is set here because later steps read it back: it is the
                    // base date for the exchange-rate download window.
                    zam.Dane.DataWprowadzenia = dane.DataWyst;
                    zam.Dane.TerminRealizacji = dane.TerminRealizacji;
                    zam.Dane.Uwagi = dane.Uwaga;
                    zam.Dane.Tytul = dane.Tytul;

                    if (!isUpdate)
                    {
                        // The issuing person is only set on new orders. A custom field named
                        // "OpiekunwERP" has priority. Its value is compared with each employee's
                        // short name after trimming and lowering case, and the first match wins.
                        // If the field is present but matches nobody, WystawilId is not tried.
                        UwagiPolaWlasne OsobaWlasna = dane.PolaWlasne.Where(a => a.Pole == "OpiekunwERP").FirstOrDefault();
                        if (OsobaWlasna != null)
                        {
                            foreach (Podmiot person in partner.Dane.WszyscyPracownicy().ToList())
                            {
                                if (person.NazwaSkrocona.Trim().ToLower() ==
                                    OsobaWlasna.Wartosc.Trim().ToLower())
                                {
                                    zam.Dane.WystawilaOsoba = person.Osoba;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Without that custom field, WystawilId is used when it is above zero
                            // and points to a subject with a person. Any exception from the
                            // assignment is swallowed, and the issuer then stays as the document
                            // set it.
                            if (dane.WystawilId != null && dane.WystawilId > 0)
                            {
                                Podmiot SettlePartner = partner.Dane.Wszystkie().Where(p => p.Id == dane.WystawilId).FirstOrDefault();
                                if (SettlePartner != null && SettlePartner.Osoba != null)
                                {
                                    try
                                    {
                                        zam.Dane.WystawilaOsoba = SettlePartner.Osoba;
                                    }
                                    catch { }
                                }
                            }
                        }
                    }


                    #region Parsowanie części kontrahenta

                    // The country comes from the payer's main address and is used for the VAT map
                    // selection and the delivery address. isCompany also feeds that selection. A
                    // person payer becomes the receiving person. A company gets its first
                    // representative that has a person, and only on new orders.
                    bool isCompany = false;
                    Panstwo kraj = null;
                    if (platnik.JestOsoba())
                    {
                        if (!isUpdate) zam.Dane.OdebralaOsoba = platnik.Osoba;
                        if (platnik.AdresPodstawowy != null && platnik.AdresPodstawowy.Panstwo != null)
                        {
                            kraj = platnik.AdresPodstawowy.Panstwo;
                        }
                    }
                    else
                    {
                        isCompany = true;
                        if (platnik.AdresPodstawowy != null && platnik.AdresPodstawowy.Panstwo != null)
                        {
                            kraj = platnik.AdresPodstawowy.Panstwo;
                        }

                        if (!isUpdate)
                        {
                            if (platnik.Firma?.Przedstawiciele != null)
                            {
                                foreach (var p in platnik.Firma.Przedstawiciele)
                                {
                                    if (p.Osoba != null)
                                    {
                                        zam.Dane.OdebralaOsoba = p.Osoba;
                                        break;
                                    }

                                }
                            }
                        }
                    }

                    InsERT.Moria.Klienci.IPanstwa panstwa;
                    // Without a country on the payer, the data model's default Poland entry is
                    // used. kraj is therefore never null from here on, which the kraj.Id reads
                    // below rely on.
                    if (kraj == null)
                    {
                        panstwa =
                            Conn.PodajObiektTypu<InsERT.Moria.Klienci.IPanstwa>();
                        kraj = panstwa.DaneDomyslne.PL;
                    }

                    #endregion
                    // The shop's order number goes into the external number. This is the field the
                    // duplicate lookups above search, so the next import of the same number in the
                    // same year finds this order.
                    zam.Dane.NumerZewnetrzny = dane.NrPelnyOryg;

                    zam.Dane.Magazyn = magazyn;

                    // When Oddzial is above zero, the sale place is looked up by that id. The
                    // entry place is set to the organisational unit of that sale place.
                    if (dane.Oddzial > 0)
                    {
                        zam.Dane.MiejsceSprzedazy =
                            Conn.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMiejscaSprzedazy>().Dane.Wszystkie()
                            .Where(a => a.Id == dane.Oddzial).FirstOrDefault();

                        zam.Dane.MiejsceWprowadzenia = zam.Dane.MiejsceSprzedazy.JednostkaOrganizacyjna;
                    }


                    // For any currency other than PLN, NBP exchange rates are downloaded for a
                    // window from ten days before the entry date to one day after it. For example,
                    // an entry date on the 15th gives the 5th to the 16th. The message returned by
                    // the download is not used.
                    if (dane.Waluta != "PLN")
                    {
                        ITabeleKursowWalut wal =

                            Conn.PodajObiektTypu<InsERT.Moria.Waluty.ITabeleKursowWalut>();
                        string komunikat = string.Empty;
                        wal.PobierzKursyWalutNBP(zam.Dane.DataWprowadzenia.AddDays(-10),
                            zam.Dane.DataWprowadzenia.AddDays(1), ref komunikat);
                    }

                    // The currency is set after the rate download, so the document picks it up
                    // with the rates already present.
                    zam.Dane.Waluta = getWaluta(dane.Waluta);


                    ITypyAdresowDaneDomyslne typyAdresow =
                        Conn.PodajObiektTypu<InsERT.Moria.Klienci.ITypyAdresu>().DaneDomyslne;

                    // The payer's first address whose type is the default shipping type is the
                    // candidate delivery address. It is null if the payer has none.
                    var adr = platnik.Adresy.Where(a => a.TypAdresu_Id == typyAdresow.DoWysylki.Id)
                        .FirstOrDefault();

                    // With AdresDostawyzKontrahenta and a shipping address present, the
                    // delivery-place type is set to 8 and that address is attached. The country
                    // switches to the address's country, which changes which VAT maps apply.
                    // Otherwise the type is 64.
                    if (dane.AdresDostawyzKontrahenta && adr != null)
                    {
                        zam.Dane.MiejsceDostawyTyp = 8;
                        zam.Dane.MiejsceDostawyZewnetrzne = adr.Aktualny;
                        kraj = adr.Panstwo;

                    }
                    else
                    {
                        zam.Dane.MiejsceDostawyTyp = 64;
                    }



                    // ReserviationType maps to a status: 1 reserves stock, 3 reserves delivery, 2
                    // reserves delivery partly, and any other value means no reservation. The same
                    // number is also passed to DodajLinie. A status of 3 may be lowered to 2 after
                    // the lines are checked.
                    switch (dane.ReserviationType)
                    {
                        case 1:
                            zam.Dane.StatusDokumentu = statusyDok.DaneDomyslne.ZamowienieOdKlienta_RezerwacjaStanu;
                            break;
                        case 3:
                            zam.Dane.StatusDokumentu = statusyDok.DaneDomyslne.ZamowienieOdKlienta_RezerwacjaDostawy;
                            break;
                        case 2:
                            zam.Dane.StatusDokumentu = statusyDok.DaneDomyslne.ZamowienieOdKlienta_CzesciowaRezerwacjaDostawy;
                            break;
                        default:
                            zam.Dane.StatusDokumentu = statusyDok.DaneDomyslne.ZamowienieOdKlienta_BezRezerwacji;
                            break;
                    }


                    // The delivery method is found by its text. The shipment number is copied only
                    // when that method shows a shipment number (WidocznyNumerPrzesylki equals 1)
                    // and the number is not empty.
                    SposobDostawy sposobDostawy = getDostawa(dane.Ustawienia.DostawaTekst);
                    zam.Dane.SposobDostawy = sposobDostawy;

                    if (sposobDostawy != null && sposobDostawy.WidocznyNumerPrzesylki == 1 &&
                        !string.IsNullOrEmpty(dane.Ustawienia.NumerPrzesylki))
                    {
                        zam.Dane.NumerPrzesylki = dane.Ustawienia.NumerPrzesylki;
                    }


                    // The price-level text setting wins whenever it is not the empty string. For
                    // example, "3" gives level 3, and "abc" or null fails to parse and gives 0.
                    // Only an empty text falls back to dane.CenyPoziom, so "" with a CenyPoziom of
                    // 5 gives 5. A level of 0 leaves the document's price level unchanged.
                    int cenyPoziom = 0;

                    if (dane.Ustawienia.CenyPoziom != string.Empty)
                    {

                        Int32.TryParse(dane.Ustawienia.CenyPoziom, out cenyPoziom);
                    }
                    else
                    {
                        if (dane.CenyPoziom > 0)
                        {
                            cenyPoziom = dane.CenyPoziom;
                        }
                    }

                    if (cenyPoziom > 0)
                    {
                        // The level id must match an existing price level. An unknown id is
                        // ignored.
                        IQueryable<PoziomCen> ceny = Conn.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPoziomyCen>().Dane
                            .Wszystkie();

                        if (ceny != null)
                        {
                            PoziomCen przypiszCene = ceny.Where(a => a.Id == cenyPoziom)
                                .FirstOrDefault();

                            if (przypiszCene != null)
                            {
                                zam.Dane.PoziomCen = przypiszCene;
                            }
                        }
                    }


                    // An explicit delivery address is used only when the payer's address was not
                    // chosen above. Street line examples: with house 5 and no flat, "Long 5"; with
                    // house 5 and flat 12, "Long 5/12". With no house number, only the street is
                    // used, even when a flat is given.
                    if (adrDostawy != null && !dane.AdresDostawyzKontrahenta)
                    {
                        string numerData = string.Empty;
                        if (adrDostawy.NrLokalu == string.Empty && adrDostawy.NrDomu != string.Empty)
                        {
                            numerData = string.Format("{0} {1}", adrDostawy.Ulica, adrDostawy.NrDomu);
                        }
                        else if (adrDostawy.NrLokalu != string.Empty && adrDostawy.NrDomu != string.Empty)
                        {
                            numerData = string.Format("{0} {1}/{2}", adrDostawy.Ulica, adrDostawy.NrDomu, adrDostawy.NrLokalu);
                        }
                        else
                        {
                            numerData = adrDostawy.Ulica;
                        }

                        panstwa = Conn.PodajObiektTypu<InsERT.Moria.Klienci.IPanstwa>();
                        // The country is matched case-insensitively on its name or its EU code, so
                        // "Polska" and "pl" both work. An unknown value falls back to Poland. This
                        // country is also the one used for the VAT maps and for kraj.Id passed to
                        // DodajLinie.
                        kraj = panstwa.Dane.Wszystkie().Where(k => k.Nazwa.ToLower() == adrDostawy.Kraj.ToLower()
                        || k.KodPanstwaUE.ToLower() == adrDostawy.Kraj.ToLower()).FirstOrDefault();

                        if (kraj == null)
                        {
                            kraj = panstwa.DaneDomyslne.PL;
                        }

                        zam.Dane.MiejsceDostawy = new InsERT.Moria.ModelDanych.AdresHistoria();
                        zam.Dane.MiejsceDostawy.Nazwa = adrDostawy.Nazwa;
                        zam.Dane.MiejsceDostawy.Panstwo =
                            kraj;

                        // Only the first address line is capped at 128 characters. The Nazwa field
                        // is assigned the full name.
                        if (adrDostawy.Nazwa.Length > 128)
                        {
                            zam.Dane.MiejsceDostawy.Linia1 = adrDostawy.Nazwa.Substring(0, 128);
                        }
                        else
                        {
                            zam.Dane.MiejsceDostawy.Linia1 = adrDostawy.Nazwa;
                        }
                        zam.Dane.MiejsceDostawy.Linia2 = numerData;
                        // The third line is built as postcode, city and country name separated by
                        // spaces, for example "00-001 Warszawa Polska".
                        zam.Dane.MiejsceDostawy.Linia3 = string.Format("{0} {1} {2}", adrDostawy.KodPocztowy, adrDostawy.Miasto, kraj.Nazwa);
                    }

                    // A CenyTyp of 0 makes line values recalculate from gross prices. Any other
                    // value recalculates from net prices.
                    if (dane.CenyTyp == 0)
                    {
                        zam.Dane.OperacjePrzeliczaniaPozycji =
                            OperacjePrzeliczaniaPozycji.Brutto_ID;
                    }
                    else
                    {
                        zam.Dane.OperacjePrzeliczaniaPozycji =
                            OperacjePrzeliczaniaPozycji.Netto_ID;
                    }


                    // The VAT map section only runs when VIESDeliverytoPoland is set and false.
                    // NegativeVerified becomes true only for a company whose VeriefiedVIES is
                    // explicitly false. A null VeriefiedVIES counts as not negative.
                    ITransakcjeHandlowe trans = Conn.PodajObiektTypu<ITransakcjeHandlowe>();
                    bool NegativeVerified = false;
                    if (trans != null)
                    {
                        if (dane.VIESDeliverytoPoland != null)
                        {
                            if (!(bool)dane.VIESDeliverytoPoland)
                            {
                                if (isCompany)
                                {
                                    if (dane.VeriefiedVIES != null)
                                    {
                                        if ((bool)dane.VeriefiedVIES == false)
                                        {
                                            NegativeVerified = true;
                                        }
                                    }
                                }

                                // The maps are filtered by country id, company flag and
                                // negative-verification flag. The first match is the default
                                // choice, and it can be refined below when the order uses a single
                                // VAT rate.
                                List<VatMap> maps = dane.VatMaps.Where(a => a.Country == kraj.Id && a.IsCompany == isCompany && a.NegativeVerified == NegativeVerified).ToList();
                                if (maps != null)
                                {
                                    if (maps.Count() >= 1)
                                    {
                                        // These are the distinct VAT rates of the incoming lines.
                                        // Rates 23, 23 and 8 give two values, so no refinement
                                        // happens. All lines at 23 give one value, and the map for
                                        // that specific rate is looked for.
                                        List<decimal> getTax = dane.Linie.GroupBy(a => a.VatW).Select(a => a.Key).ToList();

                                        VatMap checkTransaction = maps.FirstOrDefault();

                                        if (maps.Count >= 1 && getTax != null)
                                        {
                                            if (getTax.Count() == 1)
                                            {
                                                decimal taxW = getTax.FirstOrDefault();
                                                StawkaVat oldVat = getVAT(taxW, kraj, Conn, dane.UstawieniaLinia.IsInactiveVAT);
                                                if (oldVat != null)
                                                {
                                                    // The map's VAT text is lowered and compared with
                                                    // the rate's Id as a string. Guid.ToString yields
                                                    // lowercase hex, so maps stored in any letter case
                                                    // match. If no map names that rate, the first match
                                                    // is kept.
                                                    VatMap checkNewTransaction = dane.VatMaps.Where(a => a.Country == kraj.Id
                                                    && a.IsCompany == isCompany && a.NegativeVerified == NegativeVerified
                                                    && a.VAT.ToLower() == oldVat.Id.ToString()).FirstOrDefault();

                                                    if (checkNewTransaction != null)
                                                    {
                                                        checkTransaction = checkNewTransaction;
                                                    }
                                                }
                                            }
                                        }
 
                                        if (checkTransaction != null)
                                        {
                                            if (checkTransaction.Category != null)
                                            {
                                                if (checkTransaction.Category > 0)
                                                {
                                                    string category = string.Empty;
                                                    // The category is looked up by the map's numeric id
                                                    // with an empty name. A hit replaces the category
                                                    // set from dane at the start.
                                                    kategoriaDokument = GetKategoria(category, (int)checkTransaction.Category, false);
                                                    if (kategoriaDokument != null)
                                                    {
                                                        zam.Dane.KategoriaDokumentu = kategoriaDokument;
                                                    }
                                                }
                                            }
                                        }

                                        if (checkTransaction != null)
                                        {
                                            if (!string.IsNullOrWhiteSpace(checkTransaction.Transakcja))
                                            {
                                                // Transakcja must hold a Guid. Text that is not a
                                                // Guid throws, and the outer catch reports it. A
                                                // Guid that matches no transaction leaves the
                                                // document's transaction unchanged.
                                                TransakcjaHandlowa trans2 = trans.Dane.Wszystkie().Where(a => a.Id == new Guid(checkTransaction.Transakcja)).FirstOrDefault();
                                                if (trans2 != null)
                                                {
                                                    zam.Dane.TransakcjaHandlowa = trans2;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    // w is filled by DodajLinie through its out parameter. Its Brutto and
                    // SumaIlosci values drive the amount due and the completeness check.
                    Wartosci w = new Wartosci();

                    bool Kompletacja = false;
                    // dane.Kompletacja is reset so that a value left from an earlier call cannot
                    // survive. It becomes true again only when the completed quantity equals the
                    // total quantity.
                    dane.Kompletacja = false;

                    bool Regenerate = false;

                    if (dokument != null)
                    {
                        // Regenerate tells DodajLinie that lines are being added to an order that
                        // already existed.
                        Regenerate = true;

                        // update position
                        ICollection<PozycjaDokumentu> delStackPos =
                            zam.Dokument.Pozycje;

                        var newList = new List<PozycjaDokumentu>();
                        var newPayment = new List<PlatnoscDokumentu>();



                        // Unless lines are to be kept, every old line has its reservation released
                        // and is then removed. The lines are first copied into a separate list,
                        // because removing items from the collection while enumerating it would
                        // break the enumeration.
                        if (!dane.OrdersOnlyUpdateWithoutRemoveLines)
                        {
                            foreach (PozycjaDokumentu o in delStackPos)
                            {
                                newList.Add(o);
                            }

                            foreach (PozycjaDokumentu o in newList)
                            {
                                zam.ObslugaRezerwacji.ZwolnijRezerwacje(o);
                                zam.Dokument.Pozycje.Remove(o);
                            }
                        }

                        // update payments
                        if (!dane.UpdateOrderWithoutPayments)
                        {
                            // Old payments are handled the same way: copied first, then removed,
                            // unless UpdateOrderWithoutPayments keeps them.
                            foreach (InsERT.Moria.ModelDanych.PlatnoscDokumentu k in zam.Dane.PlatnosciDokumentow)
                            {
                                newPayment.Add(k);
                            }

                            foreach (InsERT.Moria.ModelDanych.PlatnoscDokumentu k in newPayment)
                            {
                                zam.Dane.PlatnosciDokumentow.Remove(k);
                            }
                        }
                    }

                    // When DodajLinie fails, the save and every later step in this block are
                    // skipped, and the method returns false. The keep-lines, VIES and
                    // multi-warehouse settings are forwarded so the lines follow the same rules as
                    // the header.
                    if (!DodajLinie(zam, dane.Linie,
                        dane.UstawieniaLinia,
                        dane.SklepId,
                        out w, dane.BruttoRabat, dane.Kompensata, dane.ReserviationType, dane.VatMaps, kraj.Id,
                        Regenerate, dane.OrdersOnlyUpdateWithoutRemoveLines, dane.GUID, dane.VeriefiedVIES,
                        dane.VIESDeliverytoPoland, dane.IsCompany, dane.OrderMultiWarehouse))
                    {
                        Success = false;
                    }
                    else
                    {

                        // The amount due starts at the gross total of the added lines. It is read
                        // again after Przelicz when a payment is added.
                        zam.Dane.KwotaDoZaplaty = w.Brutto;

                        // The payment form is chosen in a fixed order: the shop's form id, then
                        // the form name text, then the default form id. Each candidate must be
                        // active. When payer payment is enabled and the payer is allowed merchant
                        // credit, the payer's default deferred form is tried before all of these.
                        // f may still end up null.
                        InsERT.Moria.ModelDanych.FormaPlatnosci f = null;
                        InsERT.Moria.Kasa.IFormyPlatnosci formaPlatnosci =
                            Conn.PodajObiektTypu<InsERT.Moria.Kasa.IFormyPlatnosci>();

                        if (dane.Ustawienia.PlatnoscKontrahenta && platnik.ZezwalajNaKredytKupiecki)
                        {

                            if (platnik.DomyslnaFormaOdroczona()?.FormaPlatnosci != null)
                            {
                                f = platnik.DomyslnaFormaOdroczona()?.FormaPlatnosci;

                            }
                            else if (formaPlatnosci.Dane.Wszystkie()
                              .Where(p => p.Id == dane.Ustawienia.FormaPlatnosciSklep &&
                                          p.Aktywna == true)
                              .Count() > 0)
                            {
                                f = formaPlatnosci.Dane.Wszystkie()
                                    .Where(p => p.Id == dane.Ustawienia.FormaPlatnosciSklep &&
                                                p.Aktywna == true)
                                    .FirstOrDefault();
                            }
                            else if (formaPlatnosci.Dane.Wszystkie()
                             .Where(p => p.Nazwa == dane.Ustawienia.PlatnosciTekst &&
                                         p.Aktywna == true)
                             .Count() > 0)
                            {
                                f = formaPlatnosci.Dane.Wszystkie()
                                    .Where(p => p.Nazwa == dane.Ustawienia.PlatnosciTekst &&
                                                p.Aktywna == true)
                                    .FirstOrDefault();
                            }
                            else
                            {
                                f = formaPlatnosci.Dane.Wszystkie()
                                    .Where(p => p.Id == dane.Ustawienia.FormaPlatnosci &&
                                                p.Aktywna == true)
                                    .FirstOrDefault();
                            }

                        }
                        else
                        {
                            if (formaPlatnosci.Dane.Wszystkie()
                             .Where(p => p.Id == dane.Ustawienia.FormaPlatnosciSklep &&
                                         p.Aktywna == true)
                             .Count() > 0)
                            {
                                f = formaPlatnosci.Dane.Wszystkie()
                                    .Where(p => p.Id == dane.Ustawienia.FormaPlatnosciSklep &&
                                                p.Aktywna == true)
                                    .FirstOrDefault();
                            }
                            else if (formaPlatnosci.Dane.Wszystkie()
                             .Where(p => p.Nazwa == dane.Ustawienia.PlatnosciTekst &&
                                         p.Aktywna == true)
                             .Count() > 0)
                            {
                                f = formaPlatnosci.Dane.Wszystkie()
                                    .Where(p => p.Nazwa == dane.Ustawienia.PlatnosciTekst &&
                                                p.Aktywna == true)
                                    .FirstOrDefault();
                            }
                            else
                            {

                                f = formaPlatnosci.Dane.Wszystkie()
                                    .Where(p => p.Id == dane.Ustawienia.FormaPlatnosci &&
                                                p.Aktywna == true)
                                    .FirstOrDefault();
                            }


                        }


                        // Adding a payment is switched off when the chosen form generates only a
                        // settlement (GenerujTylkoSplate is true).
                        bool addPayment = dane.Ustawienia.AddPayment;
                        if (addPayment == true)
                        {
                            if (f != null && f.GenerujTylkoSplate != null)
                            {
                                if ((bool)f.GenerujTylkoSplate == true)
                                {
                                    addPayment = false;
                                }
                            }
                        }

                        // A document payment is added when bezPlatnosci is off, or when payments
                        // are wanted and the shop sent none. It is skipped for an update by Id
                        // with UpdateOrderWithoutPayments, which kept the old payments above.
                        if (!dane.Ustawienia.bezPlatnosci || (addPayment == true && dane.Payments.Count == 0))
                        {
                            if (!isTrigger || !dane.UpdateOrderWithoutPayments)
                            {
                                if (f != null)
                                {
                                    // Przelicz recalculates the document so the amount due
                                    // reflects the added lines. The currency is then set again
                                    // before the amount is read.
                                    zam.Przelicz();

                                    zam.Dane.Waluta = getWaluta(dane.Waluta);
                                    decimal paymentCover = zam.Dane.KwotaDoZaplaty;

                                    // With InsertPaid, the payment covers the amount the shop
                                    // reports as paid instead of the full amount due. A null
                                    // Zaplacono counts as 0.
                                    if (dane.InsertPaid == true)
                                    {
                                        paymentCover = dane.Zaplacono ?? 0;
                                    }

                                    if (!dane.Ustawienia.kurszSubiekta)
                                    {
                                        // The shop's exchange rate overrides the document's rate
                                        // only when kurszSubiekta is off, the rate is above zero
                                        // and not 1, and the currency is not PLN. For example, EUR
                                        // at 4.3 sets the rate to 4.3.
                                        if (dane.WalutaKurs > 0 && dane.WalutaKurs != 1 && dane.Waluta!="PLN")
                                        {
                                            zam.Dane.KursWalutyDokumentu.Kurs = dane.WalutaKurs;
                                        }
                                    }


                                    if (f.TypPlatnosci.Odroczony)
                                    {
                                        ICollection<PlatnoscDokumentu> PL =
                                            zam.Platnosci.DodajPlatnoscOdroczona(f, paymentCover);

                                        // For foreign currencies, the first deferred payment gets
                                        // the document total as its document amount. Its payment
                                        // amount is the normalised rate times the cover, rounded
                                        // to the currency precision away from zero. For example, 4
                                        // × 10.00125 = 40.005, which rounds to 40.01.
                                        if (dane.Waluta != "PLN" && PL != null)
                                        {
                                            var firstPayment = PL.FirstOrDefault();

                                            firstPayment.KwotaDokumentu = zam.Dane.KwotaDoZaplaty;
                                            firstPayment.KwotaPlatnosci = decimal.Round(firstPayment.KursWalutyDokumentu.ZnormalizujKurs() * paymentCover, firstPayment.Waluta().Precyzja,
                                                MidpointRounding.AwayFromZero);
                                        }
                                    }
                                    else
                                    {
                                        InsERT.Moria.ModelDanych.PlatnoscDokumentu PL2 =
                                            zam.Platnosci.DodajPlatnoscNatychmiastowa(f, paymentCover);


                                        // Unless WithOutTransfer is set, AssignmentOfContract
                                        // picks the payment identifier: 1 uses the transaction id,
                                        // 2 the shipment number and 3 the external number. Other
                                        // values, and empty sources, leave the identifier as the
                                        // data model set it.
                                        if (!dane.WithOutTransfer)
                                        {
                                            switch (dane.AssignmentOfContract)
                                            {
                                                case 1:
                                                    if (!string.IsNullOrEmpty(dane.PlatnoscTransakcja))
                                                    {
                                                        PL2.IdentyfikatorPlatnosci = dane.PlatnoscTransakcja;
                                                    }
                                                    break;
                                                case 2:
                                                    if (!string.IsNullOrEmpty(dane.Ustawienia.NumerPrzesylki))
                                                    {
                                                        PL2.IdentyfikatorPlatnosci = dane.Ustawienia.NumerPrzesylki;
                                                    }
                                                    break;
                                                case 3:
                                                    if (!string.IsNullOrEmpty(dane.ExternalNumber)) PL2.IdentyfikatorPlatnosci = dane.ExternalNumber;
                                                    break;
                                            }

                                           
                                        }

                                        // A foreign-currency immediate payment gets the same
                                        // amount treatment as the deferred payment above.
                                        if (dane.Waluta != "PLN")
                                        {
                                            PL2.KwotaDokumentu = zam.Dane.KwotaDoZaplaty;

                                            PL2.KwotaPlatnosci = decimal.Round(PL2.KursWalutyDokumentu.ZnormalizujKurs() * paymentCover, PL2.Waluta().Precyzja,
                                                MidpointRounding.AwayFromZero);
                                        }
                                    }
                                }
                            }
                        }

                        IEnumerable<InsERT.Moria.PolaWlasne2.IZaawansowanePoleWlasne> polaWlasneErp;
                        // Custom fields are only written when dane has some and the document type
                        // exposes advanced custom fields. Each incoming field is matched to a
                        // document field by name, after trimming and lowering case.
                        if (dane.PolaWlasne != null &&
                            dane.PolaWlasne.Count > 0 &&
                             Conn.PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>()
                            .SprobujPobracZaawansowanePolaWlasne<DokumentZK>(out polaWlasneErp))
                        {

                            

                            foreach (UwagiPolaWlasne p in dane.PolaWlasne)
                            {
                                InsERT.Moria.PolaWlasne2.IZaawansowanePoleWlasne back = polaWlasneErp.Where(a => a.Nazwa.Trim().ToLower() == p.Pole.Trim().ToLower()).FirstOrDefault();
                                if (back != null)
                                {
                                    InsERT.Moria.Narzedzia.PolaWlasne2.IPolaWlasneAdv2Accessor doh =
                                        Conn.UtworzPolaWlasneAdv2Accessor(zam.Dane, true);

                                    // Long text is cut to 4000 characters and text to 255. A date
                                    // or number that does not parse skips to the next field
                                    // through continue, so nothing is written for it.
                                    // decimal.TryParse uses the current culture, so "1,5" and
                                    // "1.5" parse differently depending on it.
                                    switch (back.Typ)
                                    {
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.TekstDlugi:
                                            string tekstDlugi = p.Wartosc;
                                            if (tekstDlugi != null && tekstDlugi.Length > 4000)
                                                tekstDlugi = p.Wartosc.Substring(0, 4000);
                                            doh.UstawWartoscTypuTekst(back.Nazwa, tekstDlugi);
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                            string tekst = p.Wartosc;
                                            if (tekst != null && tekst.Length > 255)
                                                tekst = p.Wartosc.Substring(0, 255);
                                            doh.UstawWartoscTypuTekst(back.Nazwa, tekst);
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.DataCzas:
                                            DateTime dataTestDate;
                                            if (!DateTime.TryParse(p.Wartosc, out dataTestDate))
                                            {
                                                continue;
                                            }

                                            doh.UstawWartoscTypuData(back.Nazwa, dataTestDate);
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                            decimal dataValueDec = 0;
                                            dataValueDec = 0;

                                            if (!decimal.TryParse(p.Wartosc, out dataValueDec))
                                            {
                                                continue;
                                            }

                                            doh.UstawWartoscTypuLiczbaRzeczywista(back.Nazwa, dataValueDec);
                                            break;
                                        case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                            int val = 0;
                                            if (!Int32.TryParse(p.Wartosc, out val))
                                            {
                                                continue;
                                            }

                                            doh.UstawWartoscTypuLiczbaCalkowita(back.Nazwa, val);
                                            break;
                                    }

                                }
                                else if (p.Pole.ToLower() == "tytuł")
                                {
                                    zam.Dane.Tytul = p.Wartosc;
                                }
                                else if (p.Pole.ToLower() == "podtytuł")
                                {
                                    zam.Dane.Podtytul = p.Wartosc;
                                }
                            }

                        }


                        // Completeness is checked before the save. If the summed line quantities
                        // do not equal the completed quantity, a full-delivery reservation status
                        // is lowered to a partial one. For example, 5 ordered and 3 completed
                        // gives a partial delivery reservation.
                        decimal? ErpComplete = zam.Dane.StanRealizacjiZamowienia.SkompletowanaIlosc;
                        dane.PZ = new List<DropShippingOrder>();
                        if (w.SumaIlosci == ErpComplete)
                        {
                            Kompletacja = true;
                            dane.Kompletacja = true;
                        }
                        else
                        {
                            if (zam.Dane.StatusDokumentu.Id ==
                                statusyDok.DaneDomyslne.ZamowienieOdKlienta_RezerwacjaDostawy.Id)
                            {
                                zam.Dane.StatusDokumentu =
                                    statusyDok.DaneDomyslne.ZamowienieOdKlienta_CzesciowaRezerwacjaDostawy;
                            }
                        }

                        // A failed save returns false with EventID 3. The error text comes from
                        // GetDocumentError, with a fixed message when that returns an empty
                        // string.
                        if (!zam.Zapisz())
                        {
                            Success = false;

                            EventID = 3;
                            ErrMsg = GetDocumentError(Conn, zam);
                            if (ErrMsg == string.Empty)
                            {
                                ErrMsg = "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                            }
                        }
                        else
                        {
                            //platnosc

                            if (addPayment == true && dane.Payments.Count > 0)
                            {
                                if (f != null)
                                {
                                    // Payments commented "ręczna edycja produktów" are left out.
                                    // The first remaining payment is recorded with its After
                                    // amount. Its identifier is the payment ID for external
                                    // payments, or "OrderID-ID" otherwise, for example "1001-7".
                                    List<Payment> toInserttBek = dane.Payments.Where(a => a.Comment != "ręczna edycja produktów").ToList();


                                    if (toInserttBek.Count > 0)
                                    {

                                        Payment toInsertOne = toInserttBek.FirstOrDefault();

                                        decimal newAfter = toInsertOne.After;
                                        ResultDocument pay = SetPayment(
                                                            zam.Dane.Waluta,
                                                            newAfter,
                                                            string.Format("Idenfikator sklepu: {0}, komentarz: {1}",
                                                                toInsertOne.OrderID, toInsertOne.Comment),
                                                            zam.Dane.Podmiot,
                                                            f,
                                                            zam,
                                                            toInsertOne.External
                                                                ? toInsertOne.ID
                                                                : string.Format("{0}-{1}", toInsertOne.OrderID,
                                                                    toInsertOne.ID), false);
                                        // An error here returns false even though the order is
                                        // already saved. Only results with an ID above zero are
                                        // added to dane.KP.
                                        if (pay.Error)
                                        {
                                            ErrMsg = pay.ErrorMsg;
                                            return false;
                                        }
                                        else
                                        {
                                            if (pay.ID > 0)
                                            {
                                                dane.KP.Add(pay);
                                            }
                                        }

                                        toInserttBek.Remove(toInsertOne);

                                        // Every other remaining shop payment is passed to
                                        // DeletePayment with an identifier built the same way. The
                                        // first error stops the loop and returns false.
                                        if (toInserttBek.Count > 0)
                                        {
                                            foreach (Payment p in toInserttBek)
                                            {
                                                var pay1 = DeletePayment(zam.Dane.Podmiot, p.External ? p.ID : string.Format("{0}-{1}", p.OrderID, p.ID));

                                                if (pay1.Error)
                                                {
                                                    ErrMsg = pay1.ErrorMsg;
                                                    return false;
                                                }
                                                else
                                                {
                                                    if (pay1.ID > 0)
                                                    {
                                                        dane.KP.Add(pay1);
                                                    }
                                                }
                                            }

                                           
                                        }


                                    }

                                }
                                else
                                {
                                    // When payments are wanted but no active payment form was
                                    // found, the method returns false with EventID 29, after the
                                    // order was saved.
                                    EventID = 29;
                                    ErrMsg = "Włączono opcję tworzenia KP jednak nie znaleziono formy płatności.";
                                    return false;
                                }

                            }
                            else
                            {
                                // Without the KP path, a banking operation whose payment form has
                                // an assignee subject records a single payment against that
                                // subject. The amount comes from the first non-manual payment, or
                                // from Zaplacono when the shop sent none. The identifier falls
                                // back to the document's internal signature.
                                if (dane.IsBankingOperation &&
                                    f != null &&
                                    f.PodmiotCesyjny != null)
                                {
                                    List<Payment> getOne = dane.Payments
                                            .Where(a => a.Comment != "ręczna edycja produktów").ToList();

                                    Payment onePayment = null;
                                    if (getOne.Count > 0)
                                    {
                                        onePayment = getOne.FirstOrDefault();
                                    }

                                    decimal valueOne = onePayment != null ? onePayment.After : dane.Zaplacono ?? 0;
                                    // Nothing is recorded for a zero or negative amount.
                                    if (valueOne > 0)
                                    {
                                        ResultDocument p2 = SetPayment(
                                                        zam.Dane.Waluta,
                                                        valueOne,
                                                        string.Format("Idenfikator sklepu: {0}, komentarz: {1}",
                                                            onePayment == null ? dane.NrShop : onePayment.OrderID,
                                                            onePayment == null ? dane.PlatnoscTransakcja : onePayment.Comment),
                                                        f.PodmiotCesyjny,
                                                        f,
                                                        zam,
                                                        onePayment == null
                                                            ? zam.Dane.NumerWewnetrzny.PelnaSygnatura
                                                            : (onePayment.External
                                                                ? onePayment.ID
                                                                : string.Format("{0}-{1}", onePayment.OrderID,
                                                                    onePayment.ID)), true
                                                    );
                                        if (p2.Error)
                                        {
                                            ErrMsg = p2.ErrorMsg;
                                            return false;
                                        }
                                        else
                                        {
                                            if (p2.ID > 0)
                                            {
                                                dane.KP.Add(p2);
                                            }
                                        }
                                    }



                                }
                            }





                            string braki = string.Empty;

                            // The completed quantity is read again after the save. When it equals
                            // the total quantity, Kompletacja is set. Otherwise every line is
                            // checked for flags, shortage text and drop-shipping entries.
                            ErpComplete = zam.Dane.StanRealizacjiZamowienia.SkompletowanaIlosc;
                            dane.PZ = new List<DropShippingOrder>();

                            if (w.SumaIlosci == ErpComplete)
                            {
                                Kompletacja = true;
                                dane.Kompletacja = true;
                            }
                            else
                            {
                                foreach (InsERT.Moria.ModelDanych.PozycjaDokumentu poz in zam.Dane.Pozycje)
                                {
                                    // With FlagazProduktow on, an incomplete line whose product
                                    // flag equals FlagaBrakiProdukty stores that flag id. That id
                                    // replaces the input flag when the order is not complete.
                                    if (dane.UstawieniaLinia.FlagazProduktow == true)
                                    {
                                        if (poz.Ilosc != poz.StanRealizacjiZamowienia.SkompletowanaIlosc)
                                        {
                                            if (poz.AsortymentAktualny.FlagaWlasna != null)
                                            {
                                                if (dane.UstawieniaLinia.FlagaBrakiProdukty > 0 &&
                                                    dane.UstawieniaLinia.FlagaBrakiProdukty ==
                                                    poz.AsortymentAktualny.FlagaWlasna.Id)
                                                {
                                                    dane.FlagIdInputAlternative = poz.AsortymentAktualny.FlagaWlasna.Id;
                                                }
                                            }
                                        }
                                    }


                                    // For incomplete goods lines ("Towar"), a shortage entry is
                                    // built. It uses the shop's EAN when the shop line with the
                                    // same symbol and quantity has one. Otherwise it uses the
                                    // first barcode of the line's unit of measure, or the product
                                    // symbol.
                                    if (dane.BrakiZwrot == true && poz.RodzajAsortymentu.Nazwa == "Towar")
                                    {
                                        if (poz.Ilosc != poz.StanRealizacjiZamowienia.SkompletowanaIlosc)
                                        {
                                            Linia liniaSklepu = dane.Linie.Where(a => a.Symbol == poz.AsortymentAktualny.Symbol
                                                                        && a.Ilosc == poz.Ilosc).FirstOrDefault();
                                            if (liniaSklepu != null && !string.IsNullOrEmpty(liniaSklepu.EAN))
                                            {
                                                braki += string.Format("Brak:{0}", !string.IsNullOrEmpty(liniaSklepu.EAN) ? liniaSklepu.EAN : liniaSklepu.Symbol);
                                            }
                                            else
                                            {
                                                JednostkaMiaryAsortymentu miarka = poz.AsortymentAktualny.JednostkiMiar.Where(a => a.Id == poz.JednostkaMiaryAsId).FirstOrDefault();
                                                if (miarka.KodyKreskowe.Count > 0)
                                                {
                                                    KodKreskowy first = miarka.KodyKreskowe.FirstOrDefault();
                                                    if (first != null)
                                                    {
                                                        braki += string.Format("Brak: {0}, ", first.Kod);
                                                    }
                                                    else
                                                    {
                                                        braki += string.Format("Brak: {0}, ", poz.AsortymentAktualny.Symbol);
                                                    }
                                                }
                                                else
                                                {
                                                    braki += string.Format("Brak: {0}, ", poz.AsortymentAktualny.Symbol);
                                                }
                                            }

                                            bool getDoc = false;
                                            // Supplier orders still "do realizacji" for the same
                                            // product are appended with number, quantity, date and
                                            // flag. A failure while formatting one of them is
                                            // swallowed. ",BRAK ZD;" marks a product with none,
                                            // and each shortage ends with a newline.
                                            foreach (InsERT.Moria.ModelDanych.PozycjaDokumentu doc in poz.AsortymentAktualny.PozycjeDokumentu.ToList()
                                                .Where(a => a.Dokument.StatusDokumentu.Nazwa.ToLower() == "do realizacji" && a.Dokument.PodajTypDokumentu() == InsERT.Moria.Dokumenty.Logistyka.TypDokumentu.ZamowienieDoDostawcy))
                                            {
                                                try
                                                {
                                                    getDoc = true;
                                                    braki += string.Format("Numer {0} {1}, {2}, {3}, flaga: {4};",
                                                        doc.Dokument.NumerWewnetrzny.SygnaturaPrzedNr,
                                                        doc.Dokument.NumerWewnetrzny.Numer,
                                                        doc.Ilosc.Formatuj(),
                                                        doc.Termin == null ? "-" : doc.Termin.Value.ToShortDateString(),
                                                        doc.Dokument.FlagaWlasna != null ? doc.Dokument.FlagaWlasna.Nazwa : "-"
                                                        );
                                                }
                                                catch (Exception e5)
                                                {
                                                }
                                            }

                                            if (!getDoc)
                                            {
                                                braki += ",BRAK ZD;";
                                            }

                                            braki += Environment.NewLine;
                                        }
                                    }

                                    // When PZWarehouse is set, each incomplete goods line yields a
                                    // drop-shipping entry for the missing quantity. For example, 5
                                    // ordered minus 3 completed gives 2. The entry is built only
                                    // when a non-skipped line in NoweLinie has the same symbol and
                                    // quantity.
                                    if (dane.PZWarehouse > 0)
                                    {
                                        if (poz.RodzajAsortymentu.Nazwa == "Towar")
                                        {
                                            if (poz.Ilosc != poz.StanRealizacjiZamowienia.SkompletowanaIlosc)
                                            {
                                                decimal? ErpStock = poz.Ilosc - poz.StanRealizacjiZamowienia.SkompletowanaIlosc;

                                                Linia xLine = NoweLinie.Where(a => a.Pomin == false
                                                                        && a.Symbol == poz.AsortymentAktualny.Symbol
                                                                        && a.Ilosc == poz.Ilosc).FirstOrDefault();


                                                if (xLine != null)
                                                {
                                                    string waluta = dane.Waluta;

                                                    // The purchase currency of the matched line wins
                                                    // over the order currency when it is set.
                                                    if(!string.IsNullOrEmpty(xLine.PurchaseCurrencyCode))
                                                    {
                                                        waluta = xLine.PurchaseCurrencyCode;
                                                    }

                                                    // When the shop sends distributors, the one named on
                                                    // the line is used, and only if it has a tax id. The
                                                    // price is the line's purchase price, or the
                                                    // product's recorded price when that purchase price
                                                    // is 0.
                                                    if (dane.Distributors != null && dane.Distributors.Count > 0)
                                                    {
                                                        DistributorSearch finDistributor2 = dane.Distributors.Where(a => a.Name == xLine.Dystrybutor).FirstOrDefault();
                                                        if (ErpStock > 0 && finDistributor2 != null)
                                                        {
                                                          
                                                            if (!string.IsNullOrEmpty(finDistributor2.TaxID))
                                                            {
                                                                decimal priceDefault = poz.AsortymentAktualny?.CenaEwidencyjna ?? 0;

                                                                dane.PZ.Add(new DropShippingOrder()
                                                                {
                                                                    ShopId = dane.SklepId,
                                                                    Distributor = finDistributor2.Name,
                                                                    DistributoraTaxID = finDistributor2.TaxID,
                                                                    PurchasePrice = xLine.CenaZakupu == 0 ? priceDefault : xLine.CenaZakupu,
                                                                    Item = poz.AsortymentAktualny.Id,
                                                                    OrderNumber = zam.Dane.NumerZewnetrzny,
                                                                    OrderWarehouse = dane.Magazyn,
                                                                    SKU = poz.AsortymentAktualny.Symbol,
                                                                    Warehouse = dane.PZWarehouse,
                                                                    Qty = (decimal)ErpStock, 
                                                                    Waluta = waluta
                                                                });
                                                            }
                                                        }


                                                    }
                                                    else if(!string.IsNullOrEmpty(poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.NazwaSkrocona) &&
                                                        poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.Id > 0)
                                                    {
                                                        if (ErpStock > 0)
                                                        {
                                                            decimal priceDefault = poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.CenaDeklarowana ?? 0;
                                                            if(priceDefault <= 0)
                                                            {
                                                                priceDefault = poz.CenaEwidencyjna;
                                                            }

                                                            dane.PZ.Add(new DropShippingOrder()
                                                            {
                                                                ShopId = dane.SklepId,
                                                                Distributor =
                                                                       poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.NazwaSkrocona,
                                                                DistributoraTaxID =
                                                                    poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.NIP,
                                                                DistributorId = (int)poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.Id,
                                                                PurchasePrice =
                                                                    xLine == null || xLine.CenaZakupu == 0 ? priceDefault : xLine.CenaZakupu,
                                                                Item = poz.AsortymentAktualny.Id,
                                                                OrderNumber = zam.Dane.NumerZewnetrzny,
                                                                OrderWarehouse = dane.Magazyn,
                                                                SKU = poz.AsortymentAktualny.Symbol,
                                                                Warehouse = dane.PZWarehouse,
                                                                Qty = (decimal) ErpStock, 
                                                                Waluta = waluta
                                                            });
                                                        }
                                                    }

                                                } 

                                            }
                                        }
                                    }
                                }
                            }


                            // The saved order's Id and internal signature replace the values in
                            // dane, together with the shortage text. The caller reads its results
                            // from dane.
                            dane.Id = zam.Dane.Id;
                            dane.NrPelnyOryg = zam.Dane.NumerWewnetrzny.PelnaSygnatura;
                            dane.MsgBrakiZwrot = braki;
                        }
                    }

                    if (Success)
                    {
                        // The alternative flag from the product check replaces the input flag only
                        // when the order is not complete.
                        if (!Kompletacja)
                        {
                            if (dane.FlagIdInputAlternative > 0)
                            {
                                dane.FlagIdInput = dane.FlagIdInputAlternative;
                            }
                        }

                        // The flag is written unless this is an update by Id with
                        // FlagInputUpdateWithOut set. A failure to save it returns false with
                        // EventID 15, although the order itself is already saved.
                        if (!isTrigger || !dane.FlagInputUpdateWithOut)
                        {
                            if (Success)
                            {
                                if (dane.FlagInput == true)
                                {
                                    if (!ZapiszFlage(zam.Dane.Id, dane.FlagIdInput, string.Empty))
                                    {
                                        Success = false;
                                        EventID = 15;
                                        ErrMsg = "Błąd przy dodawaniu flagi własnej";
                                    }
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception e2)
            {
                // Any exception becomes ErrMsg. The message about editing an already realized
                // order maps to EventID 13, the same code the Id pre-check uses.
                ErrMsg = e2.Message;
                if (ErrMsg.Contains("Nie można edytować zamówienia gdy zostało już ono zrealizowane."))
                {
                    EventID = 13;
                }

                Success = false;
            }
            finally
            {
                // The references are cleared on every exit. The order business object itself was
                // already disposed by its using block.
                konfiguracja = null;
                magazyn = null;
                dokument = null;
                commander = null;
                partner = null;
                platnik = null;
            }

            return Success;
        }

        #endregion
    }
}
