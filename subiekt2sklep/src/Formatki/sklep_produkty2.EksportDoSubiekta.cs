/*
 * Exports the product rows in ds to the target system chosen by IdProgramu, taking one of four
 * routes: Export2sklep when Sklep_OnlyProducts is set, a single DodajPW call when dodajPW is set,
 * an attribute-pairing pass that writes atrybuty_produkty rows when parujAtrybuty is set, or
 * otherwise a loop that adds or updates each root product in its own transaction. Settings are
 * first copied from uProdukty into form fields. A non-empty CoAktualizowac then replaces the
 * "tylko" flags, and those flags pick the TypAktualizacji placed in Ustawienia. A second pass
 * uploads the images from dtImg when only images were requested or after a full update. Progress
 * goes out through ReportProgress with one counter shared by both passes, and any exception not
 * caught per item ends the run with its message in errMsg.
 */
using System;
 using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.web.ProduktyPomoc;
using lormeVan;
using lormeVan.Set;
using lormeVan.Set.Connection;
using lormeVan.Set.Produkty;
using emoToolKit.Helpers;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Telerik.WinControls;
using subiekt2sklep.model;
using lormeVan.Set.Produkty;
using bralaVik.Helpers.New;
using System.Windows.Forms;
using Newtonsoft.Json;
using Exception = System.Exception;
using emoToolKit.Helpers;
using Telerik.WinControls.UI;
using bralaVik;
using Products = bralaVik.web.ProduktyPomoc.Produkty;
using System.Net.Http;
using lormeVan.Set.Connection;
using bralaVik.web;
using HtmlAgilityPack;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_produkty2 : RadForm
    {
        public void EksportDoSubiekta(BackgroundWorker bw)
        {
            try
            {
                var lista_produktow = new Dictionary<int, int>();
                // Progress counter, starting at 1. It is not reset between the product loop and
                // the image pass, so image progress continues from the last product number.
                int i = 1;
                // Read once here. It selects the attribute-pairing route further down, and only
                // when dodajPW is false.
                var parujAtrybuty = this.uProdukty.SubParujAtrybuty;
                // Each update flag is copied into a form field before the CoAktualizowac override
                // below runs, so that override works on these fields and the Ustawienia objects
                // built later read the overridden values.
                this.expAtrybuty = uProdukty.ExpAtrybut;
                this.separatorAtrybutu = uProdukty.SeparatorAtrybutu;
                this.aktProdukty = this.uProdukty.SubProduktUpdate;
                this.aktCeny = this.uProdukty.SubCenaUpdate;
                this.tylkoKategorie = uProdukty.tylkoKategorie;
                this.tylkoZdjecia = uProdukty.tylkoZdjecia;
                this.tylkoOpis = uProdukty.tylkoOpis;
                this.tylkoOpisSkrocony = uProdukty.tylkoOpisSkrocony;
                this.tylkoEAN = uProdukty.tylkoEAN;
                this.tylkoURL = uProdukty.tylkoURL;
                this.tylkoLokalizacja = uProdukty.tylkoLokalizacja;
                this.tylkoIdProduktu = uProdukty.tylkoIdProduktu;
                this.tylkoNumerAukcji = uProdukty.tylkoNumerAukcji;
                this.tylkoCena = uProdukty.tylkoCena;
                this.tylkoNazwa = uProdukty.tylkoNazwa;
                this.tylkoWage = uProdukty.tylkoWage;
                this.AddOnlyModel = uProdukty.AddOnlyModel;


                // dodajPW takes priority over parujAtrybuty and over the per-product loop. When it
                // is true the whole dataset goes through one DodajPW call, and the image pass is
                // skipped.
                this.dodajPW = uProdukty.dodajPW;
                this.produktJakoUsluga = uProdukty.ProduktJakoUsluga;
                // wyszukajproduktEAN switches the product key from Symbol to EAN.
                // eanFallbackSymbol lets a product with no usable EAN still be matched by Symbol.
                // Both feed the skip and length checks in the main loop.
                this.wyszukajproduktEAN = this.uProdukty.ProduktEAN;
                this.eanFallbackSymbol = this.uProdukty.ProduktEANFallbackSymbol;
                // Name of the field used to match products in the target. It is passed unchanged
                // to every Szukaj call and to each Ustawienia.
                this._poCzymSzukacProduktu = this.uProdukty.SklepSymbolProduktu;
                this.nowaKat = this.uProdukty.NowaKategoria;
                this.poziom_cen = this.uProdukty.PoziomCenowy;
                // Set to true only when the per-product loop runs a full update
                // (TypAktualizacji.Wszystko). That later forces the image pass to run after the
                // products.
                var blokadaSumyKontrolnej = false;
                this._atrybutWartoscSymbol = this.uProdukty.AtrybutWartoscSymbol;
                // Local copy of the variant switch. It is used by the per-product loop and the
                // image pass, while the DodajPW route reads uProdukty.MultiWarianty directly.
                var MultiWarianty = uProdukty.MultiWarianty;

                // When the setting is off, variants are still turned on if any Warranty row has
                // CzyAtrybut false. If every row has CzyAtrybut true, or there are no rows, the
                // value stays false.
                if (!MultiWarianty)
                {
                    MultiWarianty = ds.Warranty.Where(x => x.CzyAtrybut == false).Count() > 0 ? true : false;
                }
                // Image path checked by the image pass. A non-empty value alone is enough to allow
                // image upload, whatever the webservice type.
                sciezkaObrazkow = uObrazki.SubiektSciezka;
                // An empty match field is replaced by "Symbol", so Szukaj always gets a field name
                // in that case.
                if (_poCzymSzukacProduktu == string.Empty) _poCzymSzukacProduktu = "Symbol";

                // A non-empty CoAktualizowac list replaces all the update flags copied from
                // uProdukty above. Only the tokens it names are switched on.
                if (!string.IsNullOrWhiteSpace(CoAktualizowac))
                {
                    // The list is split on both ',' and ';'. Tokens are compared exactly, so
                    // "Name;Price" turns on the name and price modes, while a token with a leading
                    // space does not match any name below.
                    var tokenyCoAkt = CoAktualizowac.Split(',', ';').Select(x => x).ToList();

                    var cat = new Func<string, bool>(x => tokenyCoAkt.Contains(x));

                    // Every flag, including the product and price update switches, is cleared
                    // first. As a result, only the modes listed in CoAktualizowac are active
                    // afterwards.
                    aktProdukty = false;
                    aktCeny = false;
                    tylkoKategorie = false;
                    tylkoZdjecia = false;
                    tylkoOpis = false;
                    tylkoOpisSkrocony = false;
                    tylkoEAN = false;
                    tylkoURL = false;
                    tylkoLokalizacja = false;
                    tylkoIdProduktu = false;
                    tylkoCena = false;
                    tylkoWage = false;
                    tylkoNumerAukcji = false;
                    tylkoNazwa = false;
                    AddOnlyModel = false;

                    if (cat("Name"))
                    {
                        tylkoNazwa = true;
                    }
                    if (cat("ShortDescription"))
                    {
                        tylkoOpisSkrocony = true;
                    }
                    // Description switches on the full-description mode only when ShortDescription
                    // is absent. "Description,ShortDescription" therefore gives only the
                    // short-description mode.
                    if (cat("Description") && !cat("ShortDescription"))
                    {
                        tylkoOpis = true;
                    }
                    // Both "Category" and "CategoryNew" map to the same category-only flag.
                    if (cat("Category") || cat("CategoryNew"))
                    {
                        tylkoKategorie = true;
                    }
                    if (cat("Price"))
                    {
                        tylkoCena = true;
                    }
                    if (cat("Weight"))
                    {
                        tylkoWage = true;
                    }
                    if (cat("EAN"))
                    {
                        tylkoEAN = true;
                    }
                    if (cat("ProductUrl"))
                    {
                        tylkoURL = true;
                    }
                    if (cat("Lokalizacja"))
                    {
                        tylkoLokalizacja = true;
                    }
                    // The "Model" token turns on AddOnlyModel. That flag is tested after EAN and
                    // price when TypAktualizacji is chosen.
                    if (cat("Model"))
                    {
                        AddOnlyModel = true;
                    }
                    // "Images" sets tylkoZdjecia. The per-product loop is then skipped and only
                    // the image pass runs, unless dodajPW is set.
                    if (cat("Images"))
                    {
                        tylkoZdjecia = true;
                    }
                    if (cat("ProductId"))
                    {
                        tylkoIdProduktu = true;
                    }
                    if (cat("NumerAukcji"))
                    {
                        tylkoNumerAukcji = true;
                    }
                }

                // With Sklep_OnlyProducts set, the whole job is passed to Export2sklep. None of
                // the routes below run, and neither does the image pass, because that pass sits
                // inside the else branch.
                if (this.uProdukty.Sklep_OnlyProducts)
                {
                    Export2sklep(bw);
                }
                else
                {
                    if (this.dodajPW)
                    {
                        // Start message, written only when ErrorLogCmd is enabled.
                        if (this.uProdukty.ErrorLogCmd) evLog.WriteEntry("Rozpocząłem eksport do subiekta", EventType.Warning);


                        // Connection object chosen by IdProgramu and disposed when the using block
                        // ends.
                        using (var conn = Fabryka.GetConn(IdProgramu))
                        {

                            // GUID stays empty unless OnlyOneConnection is true. In that case each
                            // new connection gets a fresh Guid string.
                            conn.Dane = new Wejcie
                            {
                                AppConfig = new DbConfigParameters(),
                                DefaultConfig = new DbConfigParametersDefault(),
                                IdUstawienia = this.IdUstawienia,
                                UrlAPI = this.UrlAPI,
                                GUID = uProdukty.OnlyOneConnection == false ? string.Empty : Guid.NewGuid().ToString()
                            };

                            // Both Open() and the SQL connection state must succeed. If either
                            // fails, this route does nothing and logs nothing.
                            if (conn.Open())
                            {
                                if (conn.GetSQLConn().State == ConnectionState.Open)
                                {
                                    // The exporter shares the connection and transaction held in
                                    // conn.Dane. DodajPW therefore works inside whatever
                                    // transaction conn opened.
                                    iProdukty exportProd = Fabryka.GetProdukt(IdProgramu);
                                    exportProd.Conn = conn.Dane.Conn;
                                    exportProd.Trans = conn.Dane.Trans;
                                    exportProd.UrlAPI = UrlAPI;

                                    // CzyAtrybut is true when either ExpAtrybut or MultiWarianty
                                    // is set in uProdukty. The CoAktualizowac flags reach this
                                    // route only through aktCeny and aktProdukty.
                                    exportProd.Konfiguracja = new Ustawienia
                                    {
                                        CzyAktualizowacCeny = this.aktCeny,
                                        CzyAktualizowacProdukty = this.aktProdukty,
                                        CzyAtrybut = uProdukty.ExpAtrybut || uProdukty.MultiWarianty,
                                        CzyNowyAlgorymKategorii = this.nowaKat,
                                        MultiWarianty = this.uProdukty.MultiWarianty,
                                        IdProgramu = IdProgramu,
                                        IdUstawienia = IdUstawienia,
                                        magazynPW = this.magazynPW,
                                        miejsceWystawienia = this.miejsceWystawienia,
                                        poCzymSzukacProduktu = _poCzymSzukacProduktu,
                                        PoziomCenowy = poziom_cen,
                                        PoziomCenyDetal = aktCenaDetal,
                                        PoziomCenyHurt = aktCenaHurt,
                                        PoziomCenyPromo = aktCenaPromo,
                                        produktJakoUsluga = produktJakoUsluga,
                                        SeperatorAtrybutu = separatorAtrybutu,
                                        wyszukajproduktEAN = wyszukajproduktEAN,
                                        NoPurchasePrice = uProdukty.NoPurchasePrice,
                                        ConnString = ConnStr
                                    };
                                    // The total product count is stored in zlicz_wszystko before
                                    // DodajPW runs.
                                    zlicz_wszystko = ds.Products.Count;

                                    // The whole dataset and the worker go to DodajPW in a single
                                    // call. A false result is only logged, together with the
                                    // exporter's ErrMsg.
                                    if (!exportProd.DodajPW(ds, bw))
                                    {
                                        if (evLog != null)
                                            evLog.WriteEntry("Podczas eksportu produktów wystąpił błąd: " + exportProd.ErrMsg, EventLogEntryType.Error);
                                    }
                                }
                            }
                        }
                    }
                    else if (parujAtrybuty)
                    {
                        // This route always runs with product updating enabled, whatever
                        // CoAktualizowac set.
                        aktProdukty = true;
                        // This route uses a plain SqlConnection on ConnStr with no transaction.
                        // exportProd.Trans is never set, so every Dodaj and attribute write here
                        // stands alone.
                        using (var sql = new SqlConnection(ConnStr))
                        {
                            sql.Open();
                            if (sql.State == ConnectionState.Open)
                            {
                                // The ralrotro context on ConnStrEmo holds the atrybuty_produkty
                                // table that the pairing writes go to.
                                using (var dc = new ralrotro(ConnStrEmo))
                                {
                                    var exportProd = Fabryka.GetProdukt(IdProgramu);
                                    exportProd.Conn = sql;
                                    exportProd.UrlAPI = UrlAPI;
                                    // The Ustawienia here has no MultiWarianty or ConnString
                                    // values. Typ is fixed to Wszystko.
                                    exportProd.Konfiguracja = new Ustawienia
                                    {
                                        CzyAktualizowacCeny = this.aktCeny,
                                        CzyAktualizowacProdukty = this.aktProdukty,
                                        CzyAtrybut = expAtrybuty,
                                        CzyNowyAlgorymKategorii = this.nowaKat,
                                        IdProgramu = IdProgramu,
                                        IdUstawienia = IdUstawienia,
                                        magazynPW = this.magazynPW,
                                        miejsceWystawienia = this.miejsceWystawienia,
                                        poCzymSzukacProduktu = _poCzymSzukacProduktu,
                                        PoziomCenowy = poziom_cen,
                                        PoziomCenyDetal = aktCenaDetal,
                                        PoziomCenyHurt = aktCenaHurt,
                                        PoziomCenyPromo = aktCenaPromo,
                                        produktJakoUsluga = produktJakoUsluga,
                                        SeperatorAtrybutu = separatorAtrybutu,
                                        wyszukajproduktEAN = wyszukajproduktEAN,
                                        NoPurchasePrice = uProdukty.NoPurchasePrice,
                                        PoleDodatkowe1 = uProdukty.PwPole1,
                                        PoleDodatkowe2 = uProdukty.PwPole2,
                                        PoleDodatkowe3 = uProdukty.PwPole3,
                                        PoleDodatkowe4 = uProdukty.PwPole4,
                                        Typ = TypAktualizacji.Wszystko
                                    };

                                    // Only non-root rows (PrestaShopRootProd false) are paired.
                                    // The per-product loop further down handles the root rows
                                    // instead.
                                    foreach (var dr in ds.Products.Where(x => x.PrestaShopRootProd == false))
                                    {
                                        decimal PCE = dr.CenaNetto;
                                        decimal PCH = dr.CenaHurt;
                                        decimal PCP = dr.CenaPromo;
                                        decimal PZA = dr.CenaZakup;
                                        decimal ILOSC = dr.Ilosc;
                                        decimal STAWKAVAT = dr.StawkaVAT;
                                        decimal WAGA = dr.Waga;
                                        long IDPROD = dr.Id;
                                        int tempInt = 0;
                                        // A Kategoria that does not parse as an integer leaves
                                        // tempInt at 0.
                                        int.TryParse(dr.Kategoria, out tempInt);

                                        // Szukaj returns the target product id. A value below 1
                                        // means not found, and the product is then added without
                                        // attributes.
                                        var istnieje = exportProd.Szukaj(dr.Symbol, dr.EAN, _poCzymSzukacProduktu, wyszukajproduktEAN);
                                        if (istnieje < 1)
                                        {
                                            exportProd.Dodaj(new Produkt
                                            {
                                                Ceny = new Cena
                                                {
                                                    Detal = PCE,
                                                    Hurt = PCH,
                                                    Promocja = PCP,
                                                    Zakupu = PZA
                                                },
                                                Dostawca = string.IsNullOrEmpty(dr.Dostawca) ? string.Empty : dr.Dostawca,
                                                EAN = string.IsNullOrEmpty(dr.EAN) ? string.Empty : dr.EAN,
                                                Eksport = true,
                                                Id = IDPROD,
                                                Ilosc = ILOSC,
                                                JM = string.IsNullOrWhiteSpace(dr.JM) ? "szt." : dr.JM,
                                                Kategoria = tempInt,
                                                Nazwa = System.Web.HttpUtility.HtmlDecode(dr.Nazwa.ToString()),
                                                ProductUrl = dr.ProductUrl,
                                                Wysokosc = dr.Wysokosc,
                                                Szerokosc = dr.Szerokosc,
                                                Dlugosc = dr.Dlugosc,
                                                Opis = dr.Opis,
                                                PKWiU = dr.PKWIU,
                                                Producent = string.IsNullOrEmpty(dr.Producent) ? string.Empty : dr.Producent,
                                                StawkaVAT = STAWKAVAT,
                                                Symbol = dr.Symbol,
                                                Waga = WAGA,
                                                Atrybuty = null,
                                                Sparowany = false,
                                                SymbolDostawcy = string.IsNullOrEmpty(dr.Symbol_dostawca) ? string.Empty : dr.Symbol_dostawca,
                                                SymbolSubiektGT = string.Empty
                                            });
                                        }
                                        // Every warranty row whose CzyAtrybut equals expAtrybuty
                                        // and whose IdRekordu matches this product is paired
                                        // against it.
                                        foreach (var wq in ds.Warranty.Where(m => m.CzyAtrybut == expAtrybuty && m.IdRekordu == dr.Id))
                                        {
                                            // Each warranty row is looked up in the target by its
                                            // own Symbol and EAN. Only rows found there (id above
                                            // 0) are paired to the parent symbol.
                                            var AtrybutSubiekt = 0;
                                            AtrybutSubiekt = exportProd.Szukaj(wq.Symbol, wq.EAN, _poCzymSzukacProduktu, wyszukajproduktEAN);
                                            if (AtrybutSubiekt > 0)
                                            {
                                                var upate = (atrybuty_produkty)null;
                                                // A pairing row is identified by the pair
                                                // (atrw_Subiekt, atrw_Sklep). If one exists it is
                                                // updated, otherwise a new one is inserted.
                                                if (dc.atrybuty_produkty.Where(x => x.atrw_Subiekt == AtrybutSubiekt && x.atrw_Sklep == this.IdUstawienia).Count() > 0)
                                                {
                                                    // Single throws when the same pair occurs more than
                                                    // once. That exception is not caught per row, so it
                                                    // reaches the outer catch and stops the whole export
                                                    // with errMsg set.
                                                    upate = dc.atrybuty_produkty.Where(x => x.atrw_Subiekt == AtrybutSubiekt && x.atrw_Sklep == this.IdUstawienia).Single();
                                                    // The existing row is re-pointed to the current
                                                    // parent symbol and receives the variant's symbol
                                                    // and its first two feature and value pairs.
                                                    upate.atrw_Rodzic = dr.Symbol;
                                                    upate.atrw_Subiekt = AtrybutSubiekt;
                                                    upate.atrw_Symbol = wq.Symbol;
                                                    upate.atrw_Wartosc = wq.Wartosc;
                                                    upate.atrw_Atrybut = wq.Cecha;
                                                    upate.atrw_Wartosc2 = wq.Wartosc2;
                                                    upate.atrw_Atrybut2 = wq.Cecha2;
                                                    dc.SingleUpdate(upate);
                                                }
                                                else
                                                {
                                                    // New pairing row for this shop setting, linking the
                                                    // found target id to the parent symbol dr.Symbol.
                                                    dc.SingleInsert(new atrybuty_produkty
                                                    {
                                                        atrw_Subiekt = AtrybutSubiekt,
                                                        atrw_Sklep = this.IdUstawienia,
                                                        atrw_Symbol = wq.Symbol,
                                                        atrw_Wartosc = wq.Wartosc,
                                                        atrw_Atrybut = wq.Cecha,
                                                        atrw_Wartosc2 = wq.Wartosc2,
                                                        atrw_Atrybut2 = wq.Cecha2,
                                                        atrw_Rodzic = dr.Symbol
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // When tylkoZdjecia is set, the per-product loop is skipped entirely and
                        // only the image pass below does any work.
                        if (!tylkoZdjecia)
                        {
                            // With ErrorLogCmd on, the start of the run and the ProductIDs content
                            // (or the fact that it is empty) are written to the log.
                            if (this.uProdukty.ErrorLogCmd)
                            {
                                evLog.WriteEntry("Rozpocząłem eksport do sklepu", EventType.Warning);
                                if (ProductIDs.Count > 0)
                                {
                                    evLog.WriteEntry($"Tablica ProductIDs: {string.Join(",", ProductIDs)}", EventType.Warning);
                                }
                                else
                                {
                                    evLog.WriteEntry("Tablica ProductIDs jest pusta", EventType.Warning);
                                }
                            }
                            // Connection for the per-product loop. Each product below runs in its
                            // own transaction on this one connection.
                            using (var conn = Fabryka.GetConn(IdProgramu))
                            {
                                conn.Dane = new Wejcie
                                {
                                    AppConfig = new DbConfigParameters(),
                                    DefaultConfig = new DbConfigParametersDefault(),
                                    IdUstawienia = this.IdUstawienia,
                                    UrlAPI = this.UrlAPI,
                                    GUID = uProdukty.OnlyOneConnection == false ? string.Empty : Guid.NewGuid().ToString()
                                };

                                // If Open fails, no product is processed and the connection error
                                // is logged in the else branch.
                                if (conn.Open())
                                {
                                    // The exporter is created once. Its Conn and Trans are
                                    // assigned again inside the loop after each BeginTransaction.
                                    iProdukty exportProd = Fabryka.GetProdukt(IdProgramu);
                                    exportProd.UrlAPI = UrlAPI;

                                    // Only one update type is sent. The first true flag in this
                                    // chain wins: for example, "Price,Description" sets both
                                    // tylkoCena and tylkoOpis, and Opis is chosen because it is
                                    // tested first.
                                    var typAkt = TypAktualizacji.Wszystko;

                                    if (tylkoOpis)
                                    {
                                        typAkt = TypAktualizacji.Opis;
                                    }
                                    else if (tylkoKategorie)
                                    {
                                        typAkt = TypAktualizacji.Kategoria;
                                    }
                                    else if (tylkoWage)
                                    {
                                        typAkt = TypAktualizacji.Waga;
                                    }
                                    else if (tylkoZdjecia)
                                    {
                                        typAkt = TypAktualizacji.Zdjecia;
                                    }
                                    else if (tylkoNazwa)
                                    {
                                        typAkt = TypAktualizacji.Nazwa;
                                    }
                                    else if (tylkoOpisSkrocony)
                                    {
                                        typAkt = TypAktualizacji.KrotkiOpis;
                                    }
                                    else if (tylkoEAN)
                                    {
                                        typAkt = TypAktualizacji.EAN;
                                    }
                                    else if (tylkoCena)
                                    {
                                        typAkt = TypAktualizacji.Cena;
                                    }
                                    else if (AddOnlyModel)
                                    {
                                        typAkt = TypAktualizacji.Model;
                                    }
                                    else if (tylkoURL)
                                    {
                                        typAkt = TypAktualizacji.URL;
                                    }
                                    else if (tylkoLokalizacja)
                                    {
                                        typAkt = TypAktualizacji.Lokalizacja;
                                    }
                                    else if (tylkoIdProduktu)
                                    {
                                        typAkt = TypAktualizacji.PoleIdProduktu;
                                    }
                                    else if (tylkoNumerAukcji)
                                    {
                                        typAkt = TypAktualizacji.PoleNumerAukcji;
                                    }
                                    else
                                    {
                                        // No "tylko" flag is set, so this is a full update.
                                        // blokadaSumyKontrolnej = true makes the image pass run
                                        // after the product loop.
                                        blokadaSumyKontrolnej = true;
                                        typAkt = TypAktualizacji.Wszystko;
                                    }

                                    // This Ustawienia carries the chosen Typ. ConnString comes
                                    // from conn.ConnStr rather than from the form's ConnStr.
                                    exportProd.Konfiguracja = new Ustawienia
                                    {
                                        ReplaceItemToSet = this.uProdukty.ReplaceItemToSet,
                                        MultiWarianty = MultiWarianty,
                                        CzyAktualizowacCeny = this.aktCeny,
                                        CzyAktualizowacProdukty = this.aktProdukty,
                                        CzyAtrybut = expAtrybuty,
                                        CzyNowyAlgorymKategorii = this.nowaKat,
                                        IdProgramu = IdProgramu,
                                        IdUstawienia = IdUstawienia,
                                        magazynPW = this.magazynPW,
                                        miejsceWystawienia = this.miejsceWystawienia,
                                        poCzymSzukacProduktu = _poCzymSzukacProduktu,
                                        poleNazwy = uProdukty.SklepNazwaProduktu,
                                        PoziomCenowy = poziom_cen,
                                        PoziomCenyDetal = aktCenaDetal,
                                        PoziomCenyHurt = aktCenaHurt,
                                        
                                            PoziomCenyPromo = aktCenaPromo,
                                        produktJakoUsluga = produktJakoUsluga,
                                        SeperatorAtrybutu = separatorAtrybutu,
                                        wyszukajproduktEAN = wyszukajproduktEAN,
                                        NoPurchasePrice = uProdukty.NoPurchasePrice,
                                        Typ = typAkt,
                                        ConnString = conn.ConnStr,
                                        PoleDodatkowe1 = uProdukty.PwPole1,
                                        PoleDodatkowe2 = uProdukty.PwPole2,
                                        PoleDodatkowe3 = uProdukty.PwPole3,
                                        PoleDodatkowe4 = uProdukty.PwPole4,
                                        AtrybutWartoscSymbol = this._atrybutWartoscSymbol,
                                        Lokalizacja = this.uProdukty.ProduktyLokalizacja,
                                        PoleIdProduktu = this.uProdukty.ProduktyPoleIdProduktu,
                                        PoleNumerAukcji = this.uProdukty.ProduktyPoleNumerAukcji
                                    };

                                    // Maximum Symbol length checked before export: 20 by default,
                                    // 64 when IdProgramu is 2 or 7.
                                    var ev = 20;
                                    if (IdProgramu == 2 || IdProgramu == 7)
                                    {
                                        ev = 64;
                                    }

                                    // Maps a product symbol to an auction number. It stays empty
                                    // unless the auction-number update mode is on, in which case
                                    // every product gets an empty NumerAukcji.
                                    var auToNumer = new Dictionary<string, string>();

                                    if (this.tylkoNumerAukcji)
                                    {
                                        using (var dc = new ralrotro(ConnStrEmo))
                                        {
                                            // Loads the auctions for this shop setting that have a
                                            // non-empty symbol and are not marked finished. The
                                            // query is materialised before GroupBy, so grouping
                                            // happens in memory, and the first auction found for a
                                            // symbol wins.
                                            auToNumer = dc.allegro_aukcje
                                                .Where(x => x.au_Sklep == IdUstawienia && x.au_Symbol != null && x.au_Symbol != "" && (x.au_Zakonczona == null || x.au_Zakonczona == false))
                                                .ToList()
                                                .GroupBy(x => x.au_Symbol)
                                                .ToDictionary(x => x.Key, x => x.First().au_Aukcja.ToString());
                                        }
                                    }

                                    ds.Products.Count(x => x.Symbol != null);

                                    // Only root rows are exported. OrderBy on a bool puts false
                                    // first, so products whose Kategoria is exactly "0" are
                                    // processed before all others.
                                    foreach (var dr in ds.Products.Where(x => x.PrestaShopRootProd == true).OrderBy(x => x.Kategoria != "0"))
                                    {
                                        // Cancellation is checked before a transaction is opened,
                                        // so breaking here leaves no transaction open.
                                        if (bw.CancellationPending) break;
                                        // One transaction per product. Every path below ends in
                                        // either Commit or Rollback before the next product
                                        // starts.
                                        conn.BeginTransaction();

                                        // Conn and Trans are read from conn.Dane after
                                        // BeginTransaction, so the exporter uses the connection
                                        // and transaction that conn holds at this moment.
                                        exportProd.UrlAPI = UrlAPI;
                                        exportProd.Conn = conn.Dane.Conn;
                                        exportProd.Trans = conn.Dane.Trans;
                                       
                                        try
                                        {
                                            var wyszukajproduktEANITEMP = wyszukajproduktEAN;
                                            // An EAN that is null, whitespace or "?" counts as
                                            // missing. A Symbol counts as missing when it is empty
                                            // or "?".
                                            var EANIsNullOrEmpty = string.IsNullOrWhiteSpace(dr.EAN) || dr.EAN == "?";
                                            var SymbolIsEmptyOrNull = dr.Symbol == string.Empty || dr.Symbol == "?";

                                            // Skip rule: with EAN search and fallback on, a
                                            // product is skipped only when both EAN and Symbol are
                                            // missing; with EAN search on and fallback off, when
                                            // EAN is missing; with EAN search off, when Symbol is
                                            // missing.
                                            if (wyszukajproduktEANITEMP ? (eanFallbackSymbol ? (EANIsNullOrEmpty && SymbolIsEmptyOrNull) : EANIsNullOrEmpty) : SymbolIsEmptyOrNull)
                                            {
                                                if (evLog != null)
                                                    evLog.WriteEntry($"Produkt [{dr.Nazwa}] nie posiada symbolu i EAN. Nie mogę wykonać podmiany produktu; pomijam rekord", EventType.Error);
                                                conn.Rollback();
                                            }
                                            else if ((!wyszukajproduktEANITEMP || (eanFallbackSymbol && EANIsNullOrEmpty)) && dr.Symbol.Length > ev)
                                            {
                                                if (evLog != null)
                                                    evLog.WriteEntry($"Pominięto produkt: \"{dr.Symbol}\" ponieważ Symbol ma za dużo znaków ({dr.Symbol.Length}/{ev}). EAN {dr.EAN}", EventType.Error);

                                                conn.Rollback();
                                            }
                                            else
                                            {
                                                decimal PCE = dr.CenaNetto;
                                                decimal PCH = dr.CenaHurt;
                                                decimal PCP = dr.CenaPromo;
                                                decimal PZA = dr.CenaZakup;
                                                decimal ILOSC = dr.Ilosc;
                                                decimal STAWKAVAT = dr.StawkaVAT;
                                                decimal WAGA = dr.Waga;
                                                long IDPROD = dr.Id;
                                                int tempInt = 0;
                                                int.TryParse(dr.Kategoria, out tempInt);
                                                // Bundle rows whose product_id equals this product's
                                                // Id are attached to the Produkt.
                                                var bundles = ds.Bundles.Where(x => x.product_id == dr.Id).ToList();
                                                // Strings that may be empty are normalised to
                                                // string.Empty. JM defaults to "szt." and is
                                                // trimmed. NumerAukcji is filled only in auction
                                                // mode and only when the symbol is in the map.
                                                var odpowiedzProdukty = new Produkt
                                                {
                                                    Ceny = new Cena
                                                    {
                                                        Detal = PCE,
                                                        Hurt = PCH,
                                                        Promocja = PCP,
                                                        Zakupu = PZA,

                                                        DetalBrutto = dr.CenaBrutto,
                                                        HurtBrutto = dr.CenaHurtBrutto,
                                                        PromocjaBrutto = dr.CenaPromoBrutto
                                                    },
                                                    Dostawca = string.IsNullOrEmpty(dr.Dostawca) ? string.Empty : dr.Dostawca,
                                                    EAN = string.IsNullOrEmpty(dr.EAN) ? string.Empty : dr.EAN,
                                                    Eksport = true,
                                                    IsBundle = dr.IsBundle,
                                                    Bundles = bundles,
                                                    Id = IDPROD,
                                                    Ilosc = ILOSC,
                                                    JM = string.IsNullOrEmpty(dr.JM) ? "szt." : dr.JM.Trim(),
                                                    Kategoria = tempInt,
                                                    Nazwa = System.Web.HttpUtility.HtmlDecode(dr.Nazwa),
                                                    Opis = dr.Opis,
                                                    KrotkiOpis = string.IsNullOrEmpty(dr.KrotkiOpis) ? string.Empty : dr.KrotkiOpis,
                                                    PKWiU = string.IsNullOrEmpty(dr.PKWIU) ? string.Empty : dr.PKWIU,
                                                    Producent = string.IsNullOrEmpty(dr.Producent) ? string.Empty : dr.Producent,
                                                    StawkaVAT = STAWKAVAT,
                                                    Symbol = dr.Symbol,
                                                    Waga = WAGA,
                                                    Atrybuty = null,
                                                    Sparowany = false,
                                                    SymbolDostawcy = string.IsNullOrEmpty(dr.Symbol_dostawca) ? string.Empty : dr.Symbol_dostawca,
                                                    SymbolSubiektGT = string.Empty,
                                                    PoleDodatkowe1 = dr.PoleDodatkowe1,
                                                    PoleDodatkowe2 = dr.PoleDodatkowe2,
                                                    PoleDodatkowe3 = dr.PoleDodatkowe3,
                                                    PoleDodatkowe4 = dr.PoleDodatkowe4,
                                                    Dlugosc = dr.Dlugosc,
                                                    Szerokosc = dr.Szerokosc,
                                                    Wysokosc = dr.Wysokosc,
                                                    ProductUrl = dr.ProductUrl,
                                                    DimensionUnit = dr.DimensionUnit,
                                                    Lokalizacja = dr.Lokalizacja,
                                                    NumerAukcji = (this.tylkoNumerAukcji && auToNumer.ContainsKey(dr.Symbol)) ? auToNumer[dr.Symbol] : string.Empty
                                                };
                                                // Atrybuty starts as an empty list here, even though
                                                // the initializer sets it to null, so the variant
                                                // loop can Add to it.
                                                odpowiedzProdukty.Atrybuty = new List<Atrybut>();

                                                // By operator precedence this reads as (ExpAtrybut
                                                // and a non-empty separator) or the local
                                                // MultiWarianty. Either condition attaches variants.
                                                if (uProdukty.ExpAtrybut && !string.IsNullOrEmpty(uProdukty.SeparatorAtrybutu) || MultiWarianty)
                                                {
                                                    // Every Warranty row with IdRekordu equal to this
                                                    // product's Id becomes an attribute, whatever its
                                                    // CzyAtrybut value.
                                                    var warianty = ds.Warranty.Where(x => x.IdRekordu == dr.Id);
                                                    foreach (var wq in warianty)
                                                    {
                                                        var tempCena = wq.Cena;
                                                        var tempIlosc = wq.Ilosc;
                                                        // Each variant gets a clone of the parent's prices,
                                                        // and only its Detal is overridden. Example: parent
                                                        // Detal 100 and variant Cena 80 give a variant Detal
                                                        // of 80, while a variant Cena of 0 keeps 100.
                                                        var tempOdpowiedzProdukty = (Cena)odpowiedzProdukty.Ceny.Clone();
                                                        if (tempCena > 0)
                                                            tempOdpowiedzProdukty.Detal = tempCena;

                                                        odpowiedzProdukty.Atrybuty.Add(new Atrybut
                                                        {
                                                            Cecha = wq.Cecha,
                                                            Cecha2 = wq.Cecha2,
                                                            Cecha3 = wq.Cecha3,
                                                            Cecha4 = wq.Cecha4,
                                                            Cecha5 = wq.Cecha5,
                                                            Cecha6 = wq.Cecha6,
                                                            Cecha7 = wq.Cecha7,
                                                            Cecha8 = wq.Cecha8,
                                                            Cecha9 = wq.Cecha9,
                                                            EAN = wq.EAN,
                                                            Symbol = wq.Symbol,
                                                            Wartosc = wq.Wartosc,
                                                            Wartosc2 = wq.Wartosc2,
                                                            Wartosc3 = wq.Wartosc3,
                                                            Wartosc4 = wq.Wartosc4,
                                                            Wartosc5 = wq.Wartosc5,
                                                            Wartosc6 = wq.Wartosc6,
                                                            Wartosc7 = wq.Wartosc7,
                                                            Wartosc8 = wq.Wartosc8,
                                                            Wartosc9 = wq.Wartosc9,
                                                            Cena = tempOdpowiedzProdukty,
                                                            Ilosc = tempIlosc,
                                                            Wysokosc = wq.Wysokosc,
                                                            Szerokosc = wq.Szerokosc,
                                                            Dlugosc = wq.Dlugosc,
                                                            ProductUrl = wq.ProductUrl,
                                                            PoleDodatkowe1 = wq.PoleDodatkowe1,
                                                            DimensionUnit = wq.DimensionUnit,
                                                            Waga = wq.Waga
                                                        });
                                                    }
                                                }

                                                // Dodaj returns true on success. Only then is the
                                                // transaction committed, the product logged and,
                                                // where applicable, its state confirmed.
                                                if (exportProd.Dodaj(odpowiedzProdukty))
                                                {
                                                    conn.Commit();
                                                    if (uProdukty.ErrorLogCmd)
                                                    {
                                                        evLog.WriteEntry($"Dodano nowy produkt: {dr.Symbol} - {dr.EAN} - {dr.Nazwa}", EventType.Warning);
                                                    }
                                                    // The state confirmation (code 4) is sent only when
                                                    // IsCheckFileBWS is set and ProductIDs is not empty.
                                                    if (IsCheckFileBWS && ProductIDs.Count > 0)
                                                    {
                                                        Form1.ConfirmStateQueue(dr.Id.ToString(), 4, IdUstawienia, "RRR_UPDATE_STATE_PRESTASHOP_16");
                                                    }
                                                }
                                                else
                                                {
                                                    var symbol = dr.Symbol;
                                                    var ean = dr.EAN;
                                                    // A single retry is attempted only when IdProgramu
                                                    // is 7 and the error message names the
                                                    // IX_vwTowary_Symbol index.
                                                    bool proceedWithReconnectHandling = IdProgramu == 7 && !string.IsNullOrEmpty(exportProd.ErrMsg)
                                                          && (exportProd.ErrMsg.Contains("IX_vwTowary_Symbol") || exportProd.ErrMsg.Contains("UNIQUE KEY index 'IX_vwTowary_Symbol'"));
                                                    bool success = false;

                                                    if (proceedWithReconnectHandling)
                                                    {
                                                        if (evLog != null)
                                                            evLog.WriteEntry($"[{dr.Symbol}] Wystąpił błąd, który został naprawiony. Rozpoczynam trzecią próbę zapisu do bazy danych", EventLogEntryType.Information);

                                                        // Retry sequence: mark the connection for reconnect,
                                                        // roll back, open a new transaction, pass the new
                                                        // Conn and Trans to the exporter, then call Dodaj
                                                        // again with the same Produkt.
                                                        conn.IsReconnect = true;
                                                        conn.Rollback();
                                                        conn.BeginTransaction();

                                                        exportProd.Conn = conn.Dane.Conn;
                                                        exportProd.Trans = conn.Dane.Trans;
                                                        if (exportProd.Dodaj(odpowiedzProdukty))
                                                        {
                                                            conn.Commit();
                                                            success = true;

                                                            if (uProdukty.ErrorLogCmd)
                                                            {
                                                                evLog.WriteEntry($"Dodano nowy produkt (wariant): {symbol} - {ean} - {dr.Nazwa}", EventType.Warning);
                                                            }

                                                            if (IsCheckFileBWS && ProductIDs.Count > 0)
                                                            {
                                                                Form1.ConfirmStateQueue(dr.Id.ToString(), 4, IdUstawienia, "RRR_UPDATE_STATE_PRESTASHOP_16");
                                                            }
                                                        }
                                                    }

                                                    // Reached when the first Dodaj failed and either no
                                                    // retry applied or the retry also failed.
                                                    if (!success)
                                                    {
                                                        if (evLog != null)
                                                            evLog.WriteEntry($"[{dr.Symbol}] Wystąpił błąd podczas dodawania produktu [{exportProd.ErrMsg}]", EventLogEntryType.Error);

                                                        // For IdProgramu 7, messages containing "Nie można
                                                        // wstawić" or "The transaction has aborted." set
                                                        // IsReconnect before the rollback.
                                                        if (IdProgramu == 7 && !string.IsNullOrEmpty(exportProd.ErrMsg))
                                                        {
                                                            if (exportProd.ErrMsg.Contains("Nie można wstawić") || exportProd.ErrMsg.Contains("The transaction has aborted."))
                                                            {
                                                                conn.IsReconnect = true;
                                                            }
                                                        }

                                                        conn.Rollback();
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // Any exception for this product is logged with its
                                            // symbol and rolled back. The loop then moves on to
                                            // the next product instead of stopping.
                                            if (evLog != null)
                                                evLog.WriteEntry($"Podczas eksportu produktów wystąpił błąd: {dr.Symbol} - {e.Message}", EventLogEntryType.Error);

                                            // The same IdProgramu 7 reconnect rule as for Dodaj
                                            // failures, applied here to the exception message.
                                            if (IdProgramu == 7 && e.Message != null)
                                            {
                                                if (e.Message.Contains("Nie można wstawić") || e.Message.Contains("The transaction has aborted."))
                                                {
                                                    conn.IsReconnect = true;
                                                }
                                            }

                                            conn.Rollback();
                                        }

                                        // Progress is reported for every product that reaches this
                                        // point, including skipped and failed ones.
                                        bw.ReportProgress(i, $"{i}");
                                        i++;
                                    }
                                }
                                else
                                {
                                    // Logged when conn.Open() fails for the per-product loop. No
                                    // products are processed in that case.
                                    if (evLog != null)
                                        evLog.WriteEntry($"Nie udało połączyć się z serwerem. Proszę sprwdzić kable oraz zasilanie.", EventLogEntryType.Error);
                                }
                            }
                        }
                    }

                    // By precedence this means (dodajPW off and images only) or a full update just
                    // ran. So "Images" alone uploads images, and a full update uploads products
                    // and then images.
                    if (this.dodajPW == false && tylkoZdjecia == true || blokadaSumyKontrolnej == true)
                    {
                        using (var conn = Fabryka.GetConn(IdProgramu))
                        {
                            conn.Dane = new Wejcie
                            {
                                AppConfig = new DbConfigParameters(),
                                DefaultConfig = new DbConfigParametersDefault(),
                                IdUstawienia = this.IdUstawienia,
                                UrlAPI = this.UrlAPI,
                                GUID = uProdukty.OnlyOneConnection == false ? string.Empty : Guid.NewGuid().ToString()
                            };

                            // UrlAPI set in Wejcie above is replaced by the URL that Form1.GetURL
                            // returns for the ERP database.
                            conn.Dane.UrlAPI = Form1.GetURL(Form1.GetERPDatabase(), ConnStrEmo, uProdukty.ErrorLogCmd,
                                    evLog, IdUstawienia);

                            if (conn.Open())
                            {
                                // Images are uploaded only when the SQL connection is open and
                                // bezObrazkow is false, and either sciezkaObrazkow is non-empty or
                                // the webservice type is one of those listed.
                                if (conn.GetSQLConn().State == ConnectionState.Open && bezObrazkow == false && ((sciezkaObrazkow != string.Empty) || typWebserwisu == Ustawienia_erp.Winsolutions || typWebserwisu == Ustawienia_erp.Berg
                                    || typWebserwisu == Ustawienia_erp.Prestashop || typWebserwisu == Ustawienia_erp.Galactus || typWebserwisu == Ustawienia_erp.WooCommerce 
                                    || typWebserwisu == Ustawienia_erp.Afrodyta || typWebserwisu == Ustawienia_erp.Magento2 || typWebserwisu == Ustawienia_erp.Solidea || typWebserwisu == Ustawienia_erp.RR
                                    || typWebserwisu == Ustawienia_erp.Realsoft
                                    || typWebserwisu == Ustawienia_erp.Synerise || typWebserwisu == Ustawienia_erp.Nopcommerce || typWebserwisu == Ustawienia_erp.WebAsystent))
                                {
                                    // Images with a real EAN (anything but "none") are matched to
                                    // products that have an EAN. Join yields one copy of an image
                                    // for each product with that EAN.
                                    var imgsList = dtImg.Images.Where(ish => ish.EAN != "none").ToList()
                        .Join(ds.Products.Where(x => !string.IsNullOrEmpty(x.EAN)), x => x.EAN, y => y.EAN, (x, y) => new { Image = x, Product = y }).Select(x => x.Image).ToList();


                                    // Images whose EAN is "none" are matched to products by
                                    // IdRekordu equal to the product Id instead.
                                    var btimgsList = dtImg.Images.Where(ish => ish.EAN == "none").ToList()
                        .Join(ds.Products, x => x.IdRekordu, y => y.Id, (x, y) => new { Image = x, Product = y }).Select(x => x.Image).ToList();

                                    // For IdProgramu 1 with variants, the EAN-matched list is
                                    // rebuilt from variant EANs whose variant belongs to a root
                                    // product. Images on a root product's own EAN then drop out of
                                    // this list.
                                    if (MultiWarianty && this.IdProgramu == 1)
                                    {
                                        var parantsList = ds.Warranty.Join(ds.Products.Where(x => x.PrestaShopRootProd == true), x => x.IdRekordu, y => y.Id, (x, y) => new { Wariant = x, Parent = y }).ToList();
                                        imgsList = dtImg.Images.Where(ish => ish.EAN != "none").ToList().Join(parantsList, x => x.EAN, y => y.Wariant.EAN, (x, y) => new { Image = x, Wariant = y.Wariant, Parent = y.Parent }).Select(x => x.Image).ToList();
                                    }

                                    // The Id-matched images are appended after the EAN-matched
                                    // ones, so they are uploaded last.
                                    if (btimgsList.Count > 0)
                                    {
                                        imgsList.AddRange(btimgsList);
                                    }


                                    // Holds the target product ids whose photos were already
                                    // removed in this run, so each product's photos are cleared at
                                    // most once even when it has several images.
                                    var auImgManager = new HashSet<int>();
                                    foreach (var dr in imgsList)
                                    {
                                        // The owning product is found by Symbol first and by EAN
                                        // if that fails. An image with no matching product is
                                        // skipped but still counted in progress.
                                        var prod = ds.Products.FirstOrDefault(x => x.Symbol == dr.Symbol) ?? ds.Products.FirstOrDefault(x => x.EAN == dr.EAN);

                                        if (prod != null)
                                        {
                                            // An image is exported when EAN search is on and the
                                            // product has an EAN, or when the image symbol is
                                            // neither empty nor "?". Otherwise no transaction is
                                            // opened.
                                            if ((wyszukajproduktEAN && !string.IsNullOrWhiteSpace(prod.EAN)) || (dr.Symbol != string.Empty && dr.Symbol != "?"))
                                            {
                                                if (bw.CancellationPending) break;
                                                // Each image runs in its own transaction on the
                                                // shared connection, committed only after
                                                // DodajZdjecie succeeds.
                                                conn.BeginTransaction();
                                                try
                                                {
                                                    // A fresh exporter is created for each image and
                                                    // given the current Conn and Trans.
                                                    var export = Fabryka.GetProdukt(IdProgramu);
                                                    export.Conn = conn.Dane.Conn;
                                                    export.Trans = conn.Dane.Trans;
                                                    export.UrlAPI = this.UrlAPI;
                                                    // The search uses the image's own symbol together
                                                    // with the product's EAN.
                                                    var idProduktu = export.Szukaj(dr.Symbol, prod.EAN, _poCzymSzukacProduktu, wyszukajproduktEAN);
                                                    if (idProduktu > 0)
                                                    {
                                                        if (this.uObrazki.RemoveAllPhotos)
                                                        {
                                                            // HashSet.Add returns false for an id already seen,
                                                            // so UsunZdjecia runs only for the first image of
                                                            // each product.
                                                            if (auImgManager.Add(idProduktu))
                                                            {
                                                                // A failed photo removal is only logged. The new
                                                                // image is still added afterwards.
                                                                if (export.UsunZdjecia(idProduktu) == false)
                                                                {
                                                                    if (evLog != null)
                                                                        evLog.WriteEntry($"Błąd podczas usuwania poprzednich zdjęć produktu: {dr.Symbol} - {export.ErrMsg}", EventLogEntryType.Error);
                                                                }
                                                            }

                                                        }

                                                        byte[] item;
                                                        // The "_BASE64_" marker means the image bytes are in
                                                        // dr.Base64. Any other value is treated as a URL.
                                                        // Both paths resize to RozmiarZdjecia.
                                                        if (dr.Sciezka == "_BASE64_")
                                                            item = ImageMiniaturizer.ResizeFromBytes(dr.Base64, RozmiarZdjecia);
                                                        else
                                                            item = ImageMiniaturizer.ResizeFromUrl(dr.Sciezka, RozmiarZdjecia);
                                                        
                                                        // An image is marked as default only when Domyslne
                                                        // is exactly "Tak".
                                                        var isdef = dr.Domyslne == "Tak" ? true : false;

                                                        // An empty byte array means the image could not be
                                                        // fetched or resized, so the transaction is rolled
                                                        // back and the path is reported.
                                                        if (item.Length > 0)
                                                        {
                                                            // The CRC is stored with the image and also used in
                                                            // its name. For example, symbol "ABC" with CRC 12345
                                                            // gives "ABC_12345", with Typ always ".jpg".
                                                            int crc = (int)ImageMiniaturizer.GetBytesCRC32(item);
                                                            if (export.DodajZdjecie(idProduktu, new DaneZdjecia
                                                            {
                                                                CRC = crc,
                                                                Domyslne = isdef,
                                                                Typ = ".jpg",
                                                                Zdjecie = item,
                                                                Nazwa = $"{dr.Symbol}_{crc}",
                                                                RemoveAllPhotos = this.uObrazki.RemoveAllPhotos
                                                            }) == false)
                                                            {
                                                                conn.Rollback();

                                                                if (evLog != null)
                                                                    evLog.WriteEntry($"Błąd podczas eksportu zdjęcia: {dr.Symbol} - {export.ErrMsg}", EventLogEntryType.Error);
                                                            }
                                                            else
                                                            {
                                                                conn.Commit();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            conn.Rollback();

                                                            if (evLog != null)
                                                                evLog.WriteEntry($"Błąd podczas pobierania zdjęcia z serwera: {dr.Symbol}. Sprawdź podaną ścieżkę", EventLogEntryType.Error);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // No target product was found for this image, so it
                                                        // is logged and its transaction rolled back.
                                                        if (evLog != null)
                                                            evLog.WriteEntry($"Błąd podczas eksportu zdjęcia: {dr.Symbol}. Nie odnajduję produktu.", EventLogEntryType.Error);

                                                        conn.Rollback();
                                                    }

                                                }
                                                catch (Exception e)
                                                {
                                                    // Any exception for one image rolls back only that
                                                    // image's transaction, and the loop continues with
                                                    // the next image.
                                                    conn.Rollback();

                                                    if (evLog != null)
                                                        evLog.WriteEntry($"Błąd podczas eksportu zdjęcia: {dr.Symbol} - {e.Message}", EventLogEntryType.Error);
                                                }
                                            }
                                        }

                                        // Image progress continues from the counter used by the
                                        // product loop, and it advances for skipped images too.
                                        bWexport.ReportProgress(i, $"{ i.ToString()}");
                                        i++;
                                    }
                                }
                            }
                            else
                            {
                                // Logged when the connection for the image pass cannot be opened.
                                // No images are processed in that case.
                                if (evLog != null)
                                    evLog.WriteEntry($"Nie udało połączyć się z serwerem. Proszę sprwdzić kable oraz zasilanie.", EventLogEntryType.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                // Any exception not caught per item ends the whole method. Only its message is
                // kept in errMsg, and it is not rethrown.
                this.errMsg = excp.Message;
            }
        }
    }
}
