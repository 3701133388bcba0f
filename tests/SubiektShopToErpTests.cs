using System;
using System.Collections.Generic;
using System.ComponentModel;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Sklep;
using Xunit;
using static Tests.TestHelpers;
using Produkt = bralaVik.web.ProduktyPomoc.Produkty;

namespace Tests
{
    /// <summary>003 shop -> ERP screens. A local HttpListener is the shop and the ERP's web API (program 7); no database.</summary>
    public class SubiektShopToErpTests : IDisposable
    {
        private const string BrakBazy = "Data Source=127.0.0.1,1;Initial Catalog=brak;User ID=a;Password=b;Connect Timeout=1";
        private readonly string baza;
        private static EventLogHelper Log() => new EventLogHelper(BrakBazy, 7, "testy", false, false);
        private static string J(string json) => json.Replace('\'', '"');

        // Program 7 with no ERP database in the settings (after their first-run defaults): the web API connection skips
        // its local SQL check, which here would wait for ever (the code builds it with no connect timeout).
        public SubiektShopToErpTests()
        {
            new subiekt2sklep.DbConfigParameters();
            baza = subiekt2sklep.Properties.Settings.Default.sqlBaza;
            subiekt2sklep.Properties.Settings.Default.sqlBaza = string.Empty;
        }

        public void Dispose() => subiekt2sklep.Properties.Settings.Default.sqlBaza = baza;

        /// <summary>An answer by path for the local shop and web API; null: error 500 "awaria".</summary>
        private static Func<string, string, (int, string)> Lub500(Func<string, string, string> odpowiedz) =>
            (p, z) => odpowiedz(p, z) is string odp ? (200, odp) : (500, "awaria");

        // Shop receipts -> ERP: the shop is asked for receipts of the receipt statuses, one order id before the id list, 0 days
        // as 3; the program's database, which checks each receipt, is missing: its message, no rows. Invoice-only: no ask.
        [Fact]
        public void ReceiptLoadAsksShopForReceiptsThenStopsAtDatabase()
        {
            string paragony = J("[{'receipt_id':5,'OrderEmo':{'Id':77},'products':[{'sku':'A','quantity':2,'price_brutto':10.5,'tax_rate':8}]}]");
            using (var serwer = new Serwer(Lub500((p, z) => p == "/dokumenty/paragony" ? paragony : null)))
            {
                var uProdukty = Ustawienia<Produkty>();
                uProdukty.ReceiptStatus = new List<int> { 4 };
                var wynik = sklep_receipt.ZaladujZamowienia(new BackgroundWorker(), BrakBazy, BrakBazy, Log(), 7, 1, uProdukty, serwer.Sklep,
                    0, new List<int> { 1, 2 }, new List<string>(), true, false, 9);
                string zapytanie = Assert.Single(serwer.Do("/dokumenty/paragony"));
                foreach (string pole in new[] { "'Status':[4]", "'ZamowieniaZPrzed':3", "'OneOrderID':9", "'OneOrderIDs':[]" })
                    Assert.Contains(J(pole), zapytanie);
                Assert.Equal(8m, Assert.Single(wynik.Invoices).products[0].tax_rate);
                Assert.Equal(1, wynik.iloscZamowien);
                Assert.False(string.IsNullOrEmpty(wynik.errMsg));
                Assert.Empty(wynik.Viewers);
                uProdukty.InvoiceOnly = true;
                wynik = sklep_receipt.ZaladujZamowienia(new BackgroundWorker(), BrakBazy, BrakBazy, Log(), 7, 1, uProdukty, serwer.Sklep,
                    0, new List<int>(), new List<string>(), false, false);
                Assert.Equal("Nie można pobierać paragonów w tym programie", wynik.errMsg);
                Assert.Single(serwer.Do("/dokumenty/paragony"));
            }
        }

        // Shop receipts -> ERP in the background (the window as the command line opens it): a load without error starts
        // the export by itself.
        [Fact]
        public void BackgroundReceiptWindowStartsExportAfterLoad()
        {
            using (var okno = new sklep_receipt(BrakBazy, BrakBazy) { IdUstawienia = 7, IdProgramu = 7, uProdukty = Ustawienia<Produkty>(), wTle = true })
            {
                Wywolaj(okno, "bWload_RunWorkerCompleted", okno, null);
                Assert.True(okno.bWexport.IsBusy);
                var czas = System.Diagnostics.Stopwatch.StartNew();
                while (okno.bWexport.IsBusy && czas.Elapsed.TotalSeconds < 30)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.False(okno.bWexport.IsBusy);
            }
        }

        // Shop invoices -> ERP, run as the headless command runs it: the shop is asked for invoices of the invoice statuses,
        // one order id before the id list, 0 days as 3; then reading the automation rules without a database ends the load.
        [Fact]
        public void InvoiceLoadAsksShopForInvoicesThenStopsAtDatabase()
        {
            using (var serwer = new Serwer(Lub500((p, z) => p == "/dokumenty/faktury" ? "[]" : null)))
            using (var okno = new sklep_invoice(BrakBazy, BrakBazy) { IdUstawienia = 7, OneOrder = true, OneOrderID = 9, OneOrderIDs = new List<int> { 1 }, uProdukty = Ustawienia<Produkty>(), uWebserwis = serwer.Sklep })
            {
                okno.uProdukty.InvoiceStatus = new List<int> { 6 };
                okno.Zaladuj(okno.bWload);
                string zapytanie = Assert.Single(serwer.Do("/dokumenty/faktury"));
                foreach (string pole in new[] { "'Status':[6]", "'ZamowieniaZPrzed':3", "'OneOrderID':9", "'OneOrderIDs':[]" })
                    Assert.Contains(J(pole), zapytanie);
                Assert.False(string.IsNullOrEmpty(okno.errMsg));
            }
        }

        // Shop customers -> ERP: each ticked customer is looked up by NIP and e-mail; a new one is added with the settings' group,
        // price level ("Cena 2"), the company name only for a company, then its contact and addresses; one found is changed.
        [Fact]
        public void ShopCustomersAreAddedOrChangedInErp()
        {
            string klienci = J("[{'Symbol':'K1','CzyFirma':true,'Firma':'ACME','NIP':'5250000000','Mail':'a@x.pl','Eksport':true,'CzyAdresDostawy':true," +
                "'Adresy':[{'Typ':1,'Miasto':'Poznań'},{'Typ':2,'Miasto':'Gniezno'}]},{'Symbol':'K2','Firma':'ACME','Mail':'b@x.pl','Eksport':true," +
                "'Adresy':[{'Typ':1,'Miasto':'Kalisz'}]},{'Symbol':'K3','Mail':'c@x.pl'}]");
            using (var serwer = new Serwer(Lub500((p, z) => p == "/klienci" ? klienci : p == "/api/Customer/find" ? J(z.Contains("b@x.pl") ? "{'Id':9}" : "{'Id':0}")
                : J("{'Result':true,'Id':55,'AddressId':3,'DeliveryAddressId':4}"))))
            {
                var uProdukty = Ustawienia<Produkty>();
                uProdukty.PoziomCenowy = "Cena 2";
                uProdukty.GrupaKontrahenta = 5;
                using (var okno = new sklep_klient(BrakBazy, BrakBazy) { IdProgramu = 7, IdUstawienia = 7, uProdukty = uProdukty, uWebserwis = serwer.Sklep, UrlAPI = serwer.Api })
                {
                    okno.Download();
                    okno.EksportKlientow(new BackgroundWorker { WorkerReportsProgress = true });
                    Assert.Equal(string.Empty, okno.ErrMsg);
                }
                Assert.Equal(2, serwer.Do("/api/Customer/find").Count);
                string dodany = Assert.Single(serwer.Do("/api/Customer/add"));
                foreach (string pole in new[] { "'NIP':'5250000000'", "'Firma':'ACME'", "'Grupa':5", "'PoziomCeny':2", "'Miasto':'Gniezno'" })
                    Assert.Contains(J(pole), dodany);
                Assert.Single(serwer.Do("/api/Customer/addEmployer"));
                Assert.Contains("Poznań", Assert.Single(serwer.Do("/api/Customer/addAddress")));
                string zmieniony = Assert.Single(serwer.Do("/api/Customer/change"));
                Assert.True(zmieniony.Contains(J("'Symbol':'K2'")) && zmieniony.Contains(J("'Firma':''")), zmieniony);
                // Unattended (the command line) nobody ticks rows: every customer the shop gives is sent.
                using (var okno = new sklep_klient(BrakBazy, BrakBazy) { IdProgramu = 7, IdUstawienia = 7, uProdukty = uProdukty, uWebserwis = serwer.Sklep, UrlAPI = serwer.Api, wTle = true })
                {
                    okno.Download();
                    okno.EksportKlientow(new BackgroundWorker { WorkerReportsProgress = true });
                }
                Assert.Contains(serwer.Do("/api/Customer/find"), z => z.Contains("c@x.pl"));
            }
            // A customer flagged as having a delivery address but given only its general one does not end the export:
            // the customers after it are still looked up and added.
            string bezDostawy = J("[{'Symbol':'K5','Mail':'e@x.pl','Eksport':true,'CzyAdresDostawy':true,'Adresy':[{'Typ':1,'Miasto':'Leszno'}]}," +
                "{'Symbol':'K6','Mail':'f@x.pl','Eksport':true,'CzyAdresDostawy':true,'Adresy':[{'Typ':1,'Miasto':'Konin'},{'Typ':2,'Miasto':'Koło'}]}]");
            using (var serwer = new Serwer(Lub500((p, z) => p == "/klienci" ? bezDostawy : p == "/api/Customer/find" ? J("{'Id':0}")
                : J("{'Result':true,'Id':56,'AddressId':3,'DeliveryAddressId':4}"))))
            {
                var uProdukty = Ustawienia<Produkty>();
                uProdukty.PoziomCenowy = "Cena 2";
                using (var okno = new sklep_klient(BrakBazy, BrakBazy) { IdProgramu = 7, IdUstawienia = 7, uProdukty = uProdukty, uWebserwis = serwer.Sklep, UrlAPI = serwer.Api, wTle = true })
                {
                    okno.Download();
                    okno.EksportKlientow(new BackgroundWorker { WorkerReportsProgress = true });
                }
                Assert.Equal(2, serwer.Do("/api/Customer/find").Count);
                string dodany = Assert.Single(serwer.Do("/api/Customer/add"));
                Assert.True(dodany.Contains("f@x.pl") && dodany.Contains("Koło"), dodany);
            }
        }

        // Shop features -> ERP: a load the shop refuses keeps its message for the screen; otherwise each ticked feature whose
        // "name: value" fits in 50 characters is looked up in the ERP by product symbol and the shop's search field.
        [Fact]
        public void TickedFeaturesUpTo50CharactersAreLookedUpInErp()
        {
            string cechy = null;
            using (var serwer = new Serwer(Lub500((p, z) => p == "/parametry" ? cechy : J("{'Result':true,'Id':12}"))))
            using (var okno = new sklep_cechy(BrakBazy, BrakBazy, "EAN") { IdProgramu = 7, UrlAPI = serwer.Api, IdUstawienia = 7, uProdukty = Ustawienia<Produkty>(), uWebserwis = serwer.Sklep })
            {
                Wywolaj(okno, "bWload_DoWork", okno, new DoWorkEventArgs(null));
                Assert.Contains("500", Pole<string>(okno, "errMsg"));
                cechy = J("[{'Symbol':'A','Nazwa':'Kolor','Wartosc':'czerwony','Eksport':true},{'Symbol':'B','Nazwa':'Opis','Wartosc':'" +
                    new string('x', 45) + "','Eksport':true},{'Symbol':'C','Nazwa':'Kolor','Wartosc':'zielony'}]");
                Wywolaj(okno, "bWload_DoWork", okno, new DoWorkEventArgs(null));
                Wywolaj(okno, "bWexport_DoWork", new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null));
                Assert.Equal(string.Empty, Pole<string>(okno, "errMsg"));
                string szukany = Assert.Single(serwer.Do("/api/Product/search"));
                Assert.True(szukany.Contains(J("'Symbol':'A'")) && szukany.Contains(J("'PoCzymSzukac':'EAN'")), szukany);
            }
        }

        // Shop features -> ERP: an ERP connection that does not open keeps its message for the screen.
        [Fact]
        public void FeatureExportKeepsFailedErpConnectionMessage()
        {
            using (var serwer = new Serwer((p, z) => (500, "awaria")))
            using (var okno = new sklep_cechy(BrakBazy, BrakBazy, "EAN") { IdProgramu = 7, UrlAPI = serwer.Api, IdUstawienia = 7, uProdukty = Ustawienia<Produkty>() })
            {
                Wywolaj(okno, "bWexport_DoWork", new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null));
                Assert.Contains("awaria", Pole<string>(okno, "errMsg"));
            }
        }

        // Shop categories -> ERP: in one opened ERP session each category goes to the ERP under its shop id (the id the products'
        // assignment looks up).
        [Fact]
        public void ShopCategoryReachesErpUnderItsShopId()
        {
            using (var serwer = new Serwer(Lub500((p, z) => J("{'Result':true,'Id':12}"))))
            using (var okno = new sklep_kategoria(BrakBazy, BrakBazy) { IdProgramu = 7, IdUstawienia = 7, UrlAPI = serwer.Api, uProdukty = Ustawienia<Produkty>() })
            {
                Ustaw(okno, "lCategories", new List<emoToolKit.Eksport.kategorie.Category> { new emoToolKit.Eksport.kategorie.Category { Id = 15, Nazwa = "Buty" } });
                Wywolaj(okno, "bWexport_DoWork", new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null));
                string kategoria = Assert.Single(serwer.Do("/api/Category/checkAddOrUpdate"));
                Assert.True(kategoria.Contains(J("'Id':15,")) && kategoria.Contains(J("'Nazwa':'Buty'")), kategoria);
                Assert.Single(serwer.Do("/api/Connection/open"));
            }
        }

        // Shop products -> ERP: a download the shop refuses keeps the shop's message for the screen.
        [Fact]
        public void RefusedProductDownloadKeepsShopMessage()
        {
            using (var serwer = new Serwer((p, z) => (500, "awaria")))
            using (var okno = new sklep_produkty2(BrakBazy, BrakBazy) { IdUstawienia = 7, uProdukty = Ustawienia<Produkty>(), uObrazki = Ustawienia<Obrazki>(), uWebserwis = serwer.Sklep })
            {
                okno.Download();
                Assert.Contains("awaria", Pole<string>(okno, "errMsg"));
            }
        }

        // Shop products -> ERP: only the shop's root products are sent; one with no symbol, or a symbol longer than the
        // web API ERP's 64 characters, is left out; an empty unit becomes "szt." and the name is HTML-decoded.
        [Fact]
        public void ShopRootProductsAreAddedToErpSkippingUnusableSymbols()
        {
            using (var serwer = new Serwer(Lub500((p, z) => J("{'Result':true,'TowarId':5}"))))
            using (var okno = new sklep_produkty2(BrakBazy, BrakBazy) { IdProgramu = 7, IdUstawienia = 7, UrlAPI = serwer.Api, CoAktualizowac = "Price",
                uProdukty = Ustawienia<Produkty>(), uObrazki = Ustawienia<Obrazki>(), uWebserwis = serwer.Sklep, evLog = Log() })
            {
                var produkty = new List<Produkt> { new Produkt { Id = 1, Symbol = "A1", Nazwa = "Kubek &amp; spodek", JM = "", PrestaShopRootProd = true },
                    new Produkt { Id = 2, PrestaShopRootProd = true }, new Produkt { Id = 3, Symbol = new string('X', 65), PrestaShopRootProd = true }, new Produkt { Id = 4, Symbol = "W1" } };
                Ustaw(okno, "ds", new bralaVik.web.Contener
                    { Products = produkty, Warranty = new List<bralaVik.web.ProduktyPomoc.Wariant>(), Bundles = new List<bralaVik.web.ProduktyPomoc.Bundle>() });
                okno.EksportDoSubiekta(new BackgroundWorker { WorkerReportsProgress = true });
                string dodany = Assert.Single(serwer.Do("/api/Product/addProduct"));
                foreach (string pole in new[] { "'Symbol':'A1'", "'Nazwa':'Kubek & spodek'", "'JM':'szt.'" })
                    Assert.Contains(J(pole), dodany);
            }
        }

        // Shop products -> ERP: with variant mode off in the settings, a feed whose variant rows are not attributes still
        // sends each product with its own variants.
        [Fact]
        public void FeedVariantsGoToErpWithTheirProduct()
        {
            using (var serwer = new Serwer(Lub500((p, z) => J("{'Result':true,'TowarId':5}"))))
            using (var okno = new sklep_produkty2(BrakBazy, BrakBazy) { IdProgramu = 7, IdUstawienia = 7, UrlAPI = serwer.Api, CoAktualizowac = "Price",
                uProdukty = Ustawienia<Produkty>(), uObrazki = Ustawienia<Obrazki>(), uWebserwis = serwer.Sklep, evLog = Log() })
            {
                Ustaw(okno, "ds", new bralaVik.web.Contener { Products = new List<Produkt> { new Produkt { Id = 1, Symbol = "A1", Nazwa = "Kubek", PrestaShopRootProd = true } },
                    Warranty = new List<bralaVik.web.ProduktyPomoc.Wariant> { new bralaVik.web.ProduktyPomoc.Wariant { IdRekordu = 1, Symbol = "A1-R" } },
                    Bundles = new List<bralaVik.web.ProduktyPomoc.Bundle>() });
                okno.EksportDoSubiekta(new BackgroundWorker { WorkerReportsProgress = true });
                Assert.Contains(J("'Symbol':'A1-R'"), Assert.Single(serwer.Do("/api/Product/addProduct")));
            }
        }

        // Shop products -> ERP: with variants turned into simple products, a product with two variants is listed once.
        [Fact]
        public void ProductWithSeveralVariantsIsListedOnce()
        {
            string produkty = J("{'Products':[{'Id':1,'PublicID':'P1','Symbol':'A'},{'Id':2,'PublicID':'P2','Symbol':'B'}]," +
                "'Warranty':[{'product_id':'P1','Symbol':'A-1'},{'product_id':'P1','Symbol':'A-2'}]}");
            using (var serwer = new Serwer(Lub500((p, z) => p == "/produkty/pobierz" ? produkty : null)))
            using (var okno = new sklep_produkty2(BrakBazy, BrakBazy) { IdUstawienia = 7, uProdukty = Ustawienia<Produkty>(), uObrazki = Ustawienia<Obrazki>(), uWebserwis = serwer.Sklep })
            {
                okno.uProdukty.ZamienWariantyJakoProduktyProste = true;
                okno.Download();
                Assert.Single(Pole<bralaVik.web.Contener>(okno, "ds").Products, x => x.Symbol == "A");
            }
        }

        // Shop products -> ERP: a download that fails with an exception shows that error, not "no data".
        [Fact]
        public void FailedProductDownloadShowsItsError()
        {
            using (var okno = new sklep_produkty2(BrakBazy, BrakBazy))
            {
                var okna = ZamykajacOkna(() => Wywolaj(okno, "bWload_RunWorkerCompleted", okno, new RunWorkerCompletedEventArgs(null, new Exception("awaria"), false)),
                    (f, _) => f.Modal, f => Pole<string>(f, "msgbox_text"));
                Assert.Contains("awaria", Assert.Single(okna));
            }
        }
    }
}
