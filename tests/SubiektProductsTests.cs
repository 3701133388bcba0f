using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using Newtonsoft.Json.Linq;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Subiekt;
using Telerik.WinControls.UI;
using Xunit;
using static Tests.TestHelpers;
using Category = emoToolKit.Eksport.kategorie.Category;
using ProduktInput = emoToolKit.Eksport.Interface.Produkt.ProduktInput;

namespace Tests
{
    // The ERP-to-shop screens of part 003 (products, stock, features, categories). There is no SQL
    // Server here, so the connection strings point at a closed local port.
    public class SubiektProductsTests
    {
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=ralrotro;Integrated Security=True;Connect Timeout=1";

        // Stock to the shop (Produkty - stany magazynowe): every stock row of a loaded product is sent
        // with its warehouse, the product's total over all warehouses and the stock less the
        // product's reservations; rows of products not loaded are not sent.
        [Fact]
        public void StockExportSendsWarehouseRowsWithTotalAndStockLessReservations()
        {
            var bodies = new Dictionary<string, string>();
            using (var serwer = new Serwer((p, z) => { bodies[p] = z; return (200, "[]"); }))
            {
                var produkty = new List<ProductViewModel>
                {
                    new ProductViewModel { Symbol = "A1", Rezerwacja = 4m },
                    new ProductViewModel { Symbol = "B2" }
                };
                var stany = new List<sub_stany.ExportStany>
                {
                    new sub_stany.ExportStany { Id = 1, Symbol = "A1", Magazyn = 10, NazwaMagazynu = "MAG1", Stan = 3m },
                    new sub_stany.ExportStany { Id = 1, Symbol = "A1", Magazyn = 20, NazwaMagazynu = "MAG2", Stan = 5m },
                    new sub_stany.ExportStany { Id = 2, Symbol = "B2", Magazyn = 10, NazwaMagazynu = "MAG1", Stan = 7m },
                    new sub_stany.ExportStany { Id = 3, Symbol = "ZZ", Magazyn = 10, NazwaMagazynu = "MAG1", Stan = 9m }
                };

                s_produkty.ExportStany(new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true },
                    produkty, stany, 1, Ustawienia<Produkty>(), serwer.Sklep, NoServer);
            }

            Assert.True(bodies.ContainsKey("/stany/czysc"));
            var rows = JArray.Parse(bodies["/stany"]);
            Assert.Equal(new[] { "A1", "A1", "B2" }, rows.Select(r => (string)r["Symbol"]).ToArray());
            var a1 = rows.Where(r => (string)r["Symbol"] == "A1").ToList();
            Assert.Equal(new[] { "10", "20" }, a1.Select(r => (string)r["Magazyn"]).ToArray());
            Assert.All(a1, r => Assert.Equal(8m, (decimal)r["IloscAll"]));
            Assert.Equal(new[] { 0m, 1m }, a1.Select(r => (decimal)r["StanFizyczny"]).ToArray());
            Assert.Equal(7m, (decimal)rows.Single(r => (string)r["Symbol"] == "B2")["StanFizyczny"]);
        }

        // Stock of the products job (Produkty, --stanyBSW, -subMag): rows with the columns and types of the Subiekt GT
        // stock queries load, as EF 6 reads a query, into the program's stock classes: per warehouse with its name,
        // and the shop ids from their bigint columns. A warehouse row of 10 on hand and 3 reserved reaches the product
        // for the shop as stock 10, reservation 3, quantity 7.
        [Fact]
        public void StockRowsLoadFromTheColumnsTheStockQueriesGive()
        {
            var ef = new DbModelBuilder().Build(new DbProviderInfo("System.Data.SqlClient", "2008")).Compile()
                .CreateObjectContext<ObjectContext>(new SqlConnection(NoServer));

            var n = ef.Translate<s_produkty.StanyN>(new Czytnik(Wiersz("Symbol", "A1", "Stan", 10m, "Rezerwacja", 3m,
                "Magazyn", 10, "NazwaMagazynu", "MAG1"))).Single();
            Assert.Equal(("A1", 10, "MAG1", 10m), (n.symbol, n.IdMagazynu, n.NazwaMagazynu, n.Stan));
            using (var form = new s_produkty(NoServer, NoServer))
            {
                var p = (emoToolKit.Eksport.Interface.Produkt.ProduktInput)Wywolaj(form, "EksportProduktPrzetworz",
                    new emoToolKit.Data.S2S.ProductModelView { Symbol = "A1", Opis = "", WyborSpedytora = "" }, NoServer,
                    new List<subiekt2sklep.model.kategorie>(), new s_produkty.inputRetrive { metodaAktualizacji = 2, bezZdjec = true }, null, null, false, new List<ProductViewModel>(), false,
                    new List<s_produkty.StanyN> { n }, "", new List<subiekt2sklep.model.magazyny_kolejnosc>(), new List<emoToolKit.Eksport.Interface.Produkt.UomOption>(), null);
                var m = p.Stan.Magazyn.Magazyny.Single();
                Assert.Equal(("MAG1", "10,00", "3,00", "7,00"), (m.Magazyn, m.Stan, m.Rezerwacja, m.Ilosc));
            }

            var e = ef.Translate<sub_stany.ExportStany>(new Czytnik(Wiersz("Id", 7, "Symbol", "A1", "Magazyn", 10, "SymbolMagazynu", "M1",
                "NazwaMagazynu", "MAG1", "MagazynGlowny", true, "Stan", 2m, "Cena", 9.5m, "CenaZakupu", 4m, "SklepId", 55L, "AtrybutId", 0L))).Single();
            Assert.Equal(("55", "0", "MAG1", 2m), (e.SklepId.ToString(), e.AtrybutId.ToString(), e.NazwaMagazynu, e.Stan));
        }

        // A product of the products job goes to the shop as its ERP type says: a kit (Typ "Komplet" of the products
        // query) as a kit, an ordinary product ("Produkt") as a normal one.
        [Fact]
        public void ExportedProductTakesTheKitTypeOnlyForAKit()
        {
            using (var form = new s_produkty(NoServer, NoServer))
                foreach (var (typ, oczekiwany) in new[] { ("Komplet", ProduktInput.TypProduktu.Zestaw_Kupony), ("Produkt", ProduktInput.TypProduktu.Normalny) })
                {
                    var p = (ProduktInput)Wywolaj(form, "EksportProduktPrzetworz",
                        new emoToolKit.Data.S2S.ProductModelView { Symbol = "A1", Typ = typ, Opis = "", WyborSpedytora = "" }, NoServer,
                        new List<subiekt2sklep.model.kategorie>(), new s_produkty.inputRetrive { metodaAktualizacji = 2, bezZdjec = true },
                        new bralaVik.Helpers.EventLogHelper(string.Empty, 1, "s2s", false, false), null, false, new List<ProductViewModel>(), false,
                        new List<s_produkty.StanyN>(), "", new List<subiekt2sklep.model.magazyny_kolejnosc>(), new List<emoToolKit.Eksport.Interface.Produkt.UomOption>(), null);
                    Assert.Equal(oczekiwany, p.Typ);
                }
        }

        /// <summary>One row of columns named and typed by the values given as name, value pairs.</summary>
        private static DataTable Wiersz(params object[] nazwaWartosc)
        {
            var t = new DataTable();
            for (int i = 0; i < nazwaWartosc.Length; i += 2)
                t.Columns.Add((string)nazwaWartosc[i], nazwaWartosc[i + 1].GetType());
            t.Rows.Add(Enumerable.Range(0, t.Columns.Count).Select(i => nazwaWartosc[2 * i + 1]).ToArray());
            return t;
        }

        // Price tiers (Subiekt - gradacja cen, --clozeBSW): each tier as the load keeps it (quantity and price of
        // the product's "Gradacja:" feature) reaches the shop, row by row and in the fast batch.
        [Fact]
        public void PriceTiersReachTheShopRowByRowAndInTheBatch()
        {
            // No ERP database in the settings (after their first-run defaults): the window's program lookup ends at once.
            new subiekt2sklep.DbConfigParameters();
            string baza = subiekt2sklep.Properties.Settings.Default.sqlBaza;
            subiekt2sklep.Properties.Settings.Default.sqlBaza = string.Empty;
            using (var serwer = new Serwer((p, z) => (200, "")))
            using (var okno = new s_gradacja("tw_Symbol") { uWebserwis = serwer.Sklep, IdUstawienia = 1, ds = new DataSet() })
            {
                subiekt2sklep.Properties.Settings.Default.sqlBaza = baza;
                DataTable t = okno.ds.Tables.Add("Gradacja");
                foreach (var c in new[] { "Symbol", "Przedzial", "Cena" })
                    t.Columns.Add(c);
                t.Rows.Add("A1", "10", "4,50");
                t.Rows.Add("A1", "20", "4,00");
                var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

                okno.Eksport(worker);
                okno.MetodaAktualizacji = 2;
                okno.Eksport(worker);

                var tiers = serwer.Do("/gradacja").Select(z => JObject.Parse(z.Substring("/gradacja ".Length))).ToList();
                Assert.Equal(new[] { "A1|10|4,50", "A1|20|4,00" }, tiers.Select(j => j["Symbol"] + "|" + j["Przedzial"] + "|" + j["Cena"]).ToArray());
                Assert.Equal("[A1,10,4.50,];[A1,20,4.00,];", (string)JObject.Parse(serwer.Do("/gradacja/paczka").Single().Substring("/gradacja/paczka ".Length))["Dane"]);
            }
        }

        // The quantity published for a product: the field stock is added, the unit conversion
        // floors, then the reservation is taken off and the maximum applies; a disabled product
        // publishes nothing and nothing goes below zero.
        [Fact]
        public void QuantityToPublishConvertsThenTakesReservationAndCaps()
        {
            var input = new ExtensionMethods.InputQty { qty = 10m, qtyPole = 2m, Przelicznik = 5m, rezerwaProduktu = 1m };
            Assert.Equal(1m, 10m.GetQty(input));

            input = new ExtensionMethods.InputQty { qty = 50m, Przelicznik = 1m, MaxQty = 20m, RelaceMaxQty = 5m };
            Assert.Equal(5m, 50m.GetQty(input));

            input = new ExtensionMethods.InputQty { qty = 2m, Przelicznik = 1m, rezerwaProduktu = 5m };
            Assert.Equal(0m, 2m.GetQty(input));

            input = new ExtensionMethods.InputQty { qty = 10m, Przelicznik = 1m, Disabled = true };
            Assert.Equal(0m, 10m.GetQty(input));
        }

        // The product screen's load against an ERP database that is not there ends with false and
        // the loader's own message, not with an exception.
        [Fact]
        public void ProductLoadWithoutDatabaseEndsWithItsMessage()
        {
            using (var form = new s_produkty(NoServer, NoServer) { IdProgramu = 1, IdUstawienia = 1, uProdukty = Ustawienia<Produkty>(), uObrazki = Ustawienia<Obrazki>() })
            {
                form.SetStartParametr();
                Assert.False(form.zaladujDane());
                Assert.False(string.IsNullOrEmpty(form.errMsg));
            }
        }

        // Related products (Subiekt - powiązane): the rows of the ERP's export query reach the shop through the
        // export engine, each link with both products' symbols and shop ids.
        [Fact]
        public void RelatedProductsReachTheShop()
        {
            string body = null;
            using (var serwer = new Serwer((p, z) => { if (p == "/produkty/powiazane") body = z; return (200, ""); }))
            using (var okno = new emoToolKit.formatki.erp_powiazane(NoServer, NoServer) { uWebserwis = serwer.Sklep, SklepId = 1, Webserwis = "powiazane" })
            {
                var t = new DataTable();
                foreach (var c in new[] { ("Id", typeof(int)), ("Master", typeof(string)), ("Slave", typeof(string)), ("Akcesoria", typeof(bool)),
                    ("MasterId", typeof(long)), ("SlaveId", typeof(long)), ("EAN", typeof(string)) })
                    t.Columns.Add(c.Item1, c.Item2);
                t.Rows.Add(5, "A1", "B2", true, 101L, 202L, "5901234123457");
                t.Rows.Add(6, "A1", "C3", DBNull.Value, 101L, DBNull.Value, "");
                Assert.True((bool)Wywolaj(okno, "Wyslij", t));
            }
            var links = JObject.Parse(body)["Powiazania"];
            Assert.Equal(new[] { "B2", "C3" }, links.Select(l => (string)l["Slave"]).ToArray());
            Assert.Equal(new long?[] { 202, null }, links.Select(l => (long?)l["SlaveId"]).ToArray());
            Assert.Equal(new[] { true, false }, links.Select(l => (bool)l["Akcesoria"]).ToArray());
            Assert.All(links, l => Assert.Equal(101L, (long)l["MasterId"]));
        }

        // The product update window (Subiekt > Aktualizacja) after a load of one kit: it stays open, with no error shown,
        // and its kit column shows by name how the kit's stock is counted.
        [Fact]
        public void ProductWindowAfterLoadStaysOpenAndShowsKitCountingByName()
        {
            using (var form = new s_produkty(NoServer, NoServer) { IdUstawienia = 1, IdProgramu = 1, jakieMagazyny = "1", uProdukty = Ustawienia<Produkty>(), uObrazki = Ustawienia<Obrazki>() })
            {
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                form.lProdukty = new List<ProductViewModel> { new ProductViewModel { Symbol = "KOMPLET-1", SposobLiczeniaKompletow = 2 } };
                Assert.Empty(ZamykajacOkna(() => Wywolaj(form, "bWload_RunWorkerCompleted", form, new RunWorkerCompletedEventArgs(null, null, false)),
                    (f, _) => f.Modal, f => f.Text));
                Assert.False(form.IsDisposed);
                var grid = Pole<System.Windows.Forms.DataGridView>(Pole<RadGridView>(form, "dGProdukty"), "grid");
                Assert.Equal("Stan kompletu", grid.Rows[0].Cells["WyliczKompleta"].FormattedValue);
            }
        }

        // Features (Subiekt - cechy) run unattended, as the scheduled job runs them: a load that failed closes the
        // window, so the run ends instead of waiting on a window nobody sees.
        [Fact]
        public void FeaturesUnattendedLoadFailureClosesTheWindow()
        {
            using (var form = new s_cechy { IdUstawienia = 1, IdProgramu = 1, wTle = true, uProdukty = Ustawienia<Produkty>() })
            {
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                Ustaw(form, "errMsg", "Login failed for user 'emo2'.");
                Wywolaj(form, "bWload_RunWorkerCompleted", form, new RunWorkerCompletedEventArgs(null, null, false));
                Assert.True(form.IsDisposed);
            }
        }

        // Shop categories (Subiekt - grupy): the path of a category runs from the root through its
        // parents; an unknown category gives an empty path.
        [Fact]
        public void CategoryPathRunsFromTheRoot()
        {
            var kategorie = new List<Category>
            {
                new Category { Id = 3, Nazwa = "Ogród", Rodzic = 0 },
                new Category { Id = 7, Nazwa = "Narzędzia", Rodzic = 3 },
                new Category { Id = 9, Nazwa = "Grabie", Rodzic = 7 }
            };
            Assert.Equal("Ogród > Narzędzia > Grabie", s_grupa.GetCategoryPath(9, kategorie));
            Assert.Equal("Ogród", s_grupa.GetCategoryPath(3, kategorie));
            Assert.Equal(string.Empty, s_grupa.GetCategoryPath(42, kategorie));
        }

        // A product's shop category on export (Produkty): its path runs from the root through its parents, by the
        // shop ids of the categories stored for the setting.
        [Fact]
        public void ExportedCategoryPathRunsFromTheRoot()
        {
            var kategorie = new List<subiekt2sklep.model.kategorie>
            {
                new subiekt2sklep.model.kategorie { kat_SklepId = 3, kat_Nazwa = "Ogród", kat_Rodzic = 0 },
                new subiekt2sklep.model.kategorie { kat_SklepId = 7, kat_Nazwa = "Narzędzia", kat_Rodzic = 3 }
            };
            using (var form = new s_produkty(NoServer, NoServer))
                Assert.Equal("\\Ogród\\Narzędzia", Wywolaj(form, "GetTree", 7L, kategorie));
        }

        // Shop categories to the ERP: checking the stored categories against the shop without the
        // program's database reports an error with the check's own message.
        [Fact]
        public void CategoryCheckWithoutDatabaseReportsError()
        {
            var wynik = sklep_kategoria.CheckCategories(NoServer, 1, 1, new List<Category> { new Category { Id = 1, Nazwa = "A" } });
            Assert.True(wynik.Error);
            Assert.StartsWith("Sprawdzenie kategorii:", wynik.Msg);
        }

        // The export report (Subiekt - raport eksportu): each row shows its status as text, which
        // also picks the row's colour.
        [Fact]
        public void ExportReportRowsShowTheirStatus()
        {
            var pozycje = new List<s_produkty_raport.RaportItem>
            {
                new s_produkty_raport.RaportItem { Symbol = "A1", StatusKod = 1 },
                new s_produkty_raport.RaportItem { Symbol = "B2", StatusKod = 2 }
            };
            using (var okno = new s_produkty_raport { Items = pozycje })
            {
                Wywolaj(okno, "s_produkty_raport_Load", okno, EventArgs.Empty);
                var siatka = Pole<RadGridView>(okno, "dgvRaport");
                Assert.Equal(new[] { "OK", "Błąd" }, siatka.Rows.Select(r => r.Cells["Status"].Value as string).ToArray());
            }
        }

        // Price tiers in the background (--clozeBSW): a load error is logged, not shown in a box
        // nobody answers, and the window closes.
        [Fact]
        public void PriceTiersLoadErrorInBackgroundClosesWithoutMessage()
        {
            new subiekt2sklep.DbConfigParameters();
            string baza = subiekt2sklep.Properties.Settings.Default.sqlBaza;
            subiekt2sklep.Properties.Settings.Default.sqlBaza = string.Empty;
            var okno = new s_gradacja("tw_Symbol") { wTle = true };
            subiekt2sklep.Properties.Settings.Default.sqlBaza = baza;
            Assert.NotEqual(IntPtr.Zero, okno.Handle);
            Ustaw(okno, "errMsg", "brak bazy");
            var okna = ZamykajacOkna(() => Wywolaj(okno, "bWload_RunWorkerCompleted", okno, new RunWorkerCompletedEventArgs(null, null, false)),
                (f, _) => f.Modal, f => f.Text);
            Assert.Empty(okna);
            Assert.True(okno.IsDisposed);
        }

        // Products of a shop category (Subiekt - kategorie): the listed products show in the grid with
        // their ERP id and their category tick, which the jobs of a ticked box take.
        [Fact]
        public void CategoryProductsShowTheirIdAndCategoryTick()
        {
            using (var okno = new s_p2k(NoServer, NoServer))
            {
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                Ustaw(okno, "lProducts", new List<s_p2k.ProductCat> { new s_p2k.ProductCat { ID = 42, Symbol = "A1", Nazwa = "Grabie", Zaznacz = true } });
                Wywolaj(okno, "bWSzukaj_RunWorkerCompleted", okno, new RunWorkerCompletedEventArgs(null, null, false));
                var wiersz = Pole<RadGridView>(okno, "dgvProdukty").Rows[0];
                Assert.Equal(42, Convert.ToInt32(wiersz.Cells["erpID"].Value));
                Assert.True(Convert.ToBoolean(wiersz.Cells["Kategoria"].Value));
            }
        }
    }
}
