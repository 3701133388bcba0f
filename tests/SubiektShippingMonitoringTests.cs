using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Przesylki;
using subiekt2sklep.Formatki.Sklep;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using Xunit;
using static Tests.TestHelpers;

namespace Tests
{
    /// <summary>
    /// Monitoring, shipping, marketplace and About windows of part 003, created as the main window's menu handlers
    /// create them, without SQL Server. Their background loads are run in turn on the test's thread. Windows need a display.
    /// </summary>
    public class SubiektShippingMonitoringTests
    {
        private const string BrakBazy = "Data Source=127.0.0.1,1;Initial Catalog=ralrotro;User ID=a;Password=b;Connect Timeout=1";

        /// <summary>Runs action while a timer closes the message boxes it shows; returns their titles.</summary>
        private static List<string> Komunikaty(Action action) => TestHelpers.ZamykajacOkna(action, (f, _) => f.GetType().Name == "MessageBoxForm", f => f.Text);

        /// <summary>The name a combo column shows for a cell: the DisplayMember of the listed item whose ValueMember is the cell's value.</summary>
        private static string Wyswietlane(RadGridView grid, int wiersz, string kolumna)
        {
            var kolumnaTypu = (GridViewComboBoxColumn)grid.Columns[kolumna];
            object wartosc = grid.Rows[wiersz].Cells[kolumna].Value;
            foreach (object pozycja in (IEnumerable)kolumnaTypu.DataSource)
            {
                PropertyDescriptorCollection wlasciwosci = TypeDescriptor.GetProperties(pozycja);
                if (Equals(wlasciwosci[kolumnaTypu.ValueMember].GetValue(pozycja), wartosc))
                    return Convert.ToString(wlasciwosci[kolumnaTypu.DisplayMember]?.GetValue(pozycja));
            }
            return null;
        }

        // Monitoring (document history, as tSMIHistoryDoc_Click opens it): without the database the load ends with the
        // window's own message; loaded documents are listed with the name of their type.
        [Fact]
        public void DocumentHistoryReportsMissingDatabaseAndNamesDocumentTypes()
        {
            using (var okno = new DocumentHistory(BrakBazy, 7, 2))
            {
                Wywolaj(okno, "bwLoad_DoWork", okno, new DoWorkEventArgs(null));
                Assert.StartsWith("Bład ładowania danych", Pole<string>(okno, "errMsg"));
                Assert.Equal(new[] { "Błąd" }, Komunikaty(() => Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, null)));

                Ustaw(okno, "errMsg", string.Empty);
                Ustaw(okno, "lZamowienia", new List<Document>
                {
                    new Document { doc_Id = 2, doc_TypeId = 2, doc_SklepId = 7, doc_Number = "FS 2/2024" },
                    new Document { doc_Id = 1, doc_TypeId = 1, doc_SklepId = 7, doc_Number = "PA 1/2024" }
                });
                Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, null);
                var grid = Pole<RadGridView>(okno, "dgOrders");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Faktura VAT", Wyswietlane(grid, 0, "doc_TypeId"));
                Assert.Equal("Paragon", Wyswietlane(grid, 1, "doc_TypeId"));
            }
        }

        // Order history (one order's log, as the order list's tsmiShowHistory_Click opens it): each entry shows its document and schedule flag,
        // and its details are the message of that entry.
        [Fact]
        public void OrderHistoryShowsDocumentAndEachEntrysOwnDetails()
        {
            using (var okno = new fHistory(BrakBazy) { OrderID = 5, IdUstawienia = 7 })
            {
                Ustaw(okno, "lHistories", new List<fHistory.Orders> { new fHistory.Orders { log_Id = 11, log_Typ = 1, OrderId = 5, log_Data = DateTime.Now, log_IsScheduled = true } });
                Ustaw(okno, "lDetails", new List<fHistory.Details> { new fHistory.Details { Id = 11, Msg = "wysłano" }, new fHistory.Details { Id = 12, Msg = "inny wpis" } });
                Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, null);
                var grid = Pole<RadGridView>(okno, "dgHistories");
                Assert.Equal(5, Convert.ToInt32(grid.Rows[0].Cells["log_Dokument"].Value));
                Assert.Equal(true, grid.Rows[0].Cells["AllowSchedule"].Value); // the schedule column, which queueing reads
                var szczegoly = Pole<System.Windows.Forms.DataGridView>(grid, "childGrid");
                Assert.Equal(new[] { "wysłano" }, szczegoly.Rows.Cast<System.Windows.Forms.DataGridViewRow>()
                    .Select(r => Convert.ToString(r.Cells.Cast<System.Windows.Forms.DataGridViewCell>().Select(c => c.Value).FirstOrDefault(v => v is string))).ToArray());
            }
        }

        // Shipping (orders to send, as dokumentyToolStripMenuItem_Click opens it; the menu sets demo mode when the module
        // licence is missing): a load that reached the demo limit of 10 shipments binds no order, so none can be
        // started, and says why; outside demo mode the same orders are listed.
        [Fact]
        public void ShippingDemoLimitLeavesNoOrderToShip()
        {
            using (var okno = new Orders_cs(BrakBazy, BrakBazy, "erp", null, string.Empty, false) { IsDemo = true, IdProgramu = 1, IdUstawienia = 7 })
            {
                Ustaw(okno, "isDemoLock", true);
                Ustaw(okno, "lOrders", Enumerable.Range(1, 11)
                    .Select(i => new UniversalControl.Order { Id = i, Number = "ZK " + i, DeliveryMethod = "Kurier", PackageSize = "Koperta" }).ToList());
                var grid = Pole<RadGridView>(okno, "dGVOrders");
                Assert.Equal(new[] { "Wersja demo", "Brak wersji trwałej" }, Komunikaty(() => Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, null)));
                Assert.Equal(0, grid.Rows.Count);

                okno.IsDemo = false;
                Ustaw(okno, "isDemoLock", false);
                Assert.Empty(Komunikaty(() => Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, null)));
                Assert.Equal(11, grid.Rows.Count);
            }
        }

        // Shipping run (the Make button's worker): a run that fails (here, without the database) shows its error
        // instead of an empty report.
        [Fact]
        public void ShippingRunThatFailedShowsItsError()
        {
            // The program's database: here a local port that hangs up at once.
            var serwer = BazaKtoraSieRozlacza();
            try
            {
                using (var okno = new Orders_cs(BrakBazy, BrakBazy, "erp", null, string.Empty, false) { IdProgramu = 1, IdUstawienia = 7 })
                {
                    Ustaw(okno, "lOrders", new List<UniversalControl.Order> { new UniversalControl.Order { Id = 1, Number = "ZK 1", Make = true, DeliveryAddressId = 2, PackageSize = "Koperta" } });
                    Ustaw(okno, "lDeliveryAddress", new List<UniversalControl.MiejsceDostawy> { new UniversalControl.MiejsceDostawy { Id = 2, Nazwa = "Jan Kowalski", Ulica = "Polna", NrDomu = "1" } });
                    Ustaw(okno, "bwLoad", new BackgroundWorker());
                    Wywolaj(okno, "bwMake_DoWork", Pole<BackgroundWorker>(okno, "bwMake"), new DoWorkEventArgs(null));
                    Assert.Equal(new[] { "Error" }, ZamykajacOkna(() => Wywolaj(okno, "bwMake_RunWorkerCompleted", okno, null),
                        (f, _) => f.Modal, f => f.Text));
                }
            }
            finally
            {
                subiekt2sklep.DbConfigParameters.cmdServer = null;
                serwer.Stop();
            }
        }

        // Shipping addresses (PrepereAddress, as Orders_cs and the packing window call it): a delivery place with no city
        // field and no country takes its postal code and city from the address line.
        [Fact]
        public void ShippingAddressWithoutCountryTakesCityFromAddressLine()
        {
            var z3 = Orders_cs.PrepereAddress(new UniversalControl.MiejsceDostawy { Nazwa = "Jan Kowalski", Ulica = "Polna", NrDomu = "1", Linia3 = "00-950 Warszawa" }, null);
            Assert.Equal("00-950", z3.KodPocztowy);
            Assert.Equal("Warszawa", z3.Miejscowosc);
            var z2 = Orders_cs.PrepereAddress(new UniversalControl.MiejsceDostawy { Nazwa = "Jan Kowalski", Ulica = "Polna", NrDomu = "1", Kraj = string.Empty, Linia2 = "00-950 Warszawa" }, null);
            Assert.Equal("00-950", z2.KodPocztowy);
            Assert.Equal("Warszawa", z2.Miejscowosc);
        }

        // Couriers (account settings, spedytorzy_cs): the DHL page shows the user name field with the password, so the
        // DHL login can be entered and tested.
        [Fact]
        public void CourierDhlPageShowsTheUserNameField()
        {
            using (var okno = new spedytorzy_cs(BrakBazy) { uDelivery = BezBazy<bralaVik.Rejestry.Helpers.Delivery>() })
            {
                var nawigacja = Pole<RadNavigationView>(okno, "rNVSpedytorzy");
                var dhl = Pole<RadPageViewPage>(okno, "rPVPDHL");
                nawigacja.SelectedPage = dhl;
                Wywolaj(okno, "rNVSpedytorzy_SelectedPageChanged", nawigacja, EventArgs.Empty);
                var pola = dhl.Controls.Cast<System.Windows.Forms.Control>().SelectMany(p => p.Controls.Cast<System.Windows.Forms.Control>()).Select(c => c.Name).ToList();
                Assert.Contains("tbDHLPassword", pola);
                Assert.Contains("tbDHLUser", pola);
            }
        }

        // Marketplaces (accounts, as tSMIMarketPlaceAccount_Click opens it): without the database no account is listed;
        // loaded accounts show the name of their marketplace type, by which the main window builds its menus.
        [Fact]
        public void MarketplaceAccountsListNoneWithoutDatabaseAndNameTheType()
        {
            using (var okno = new allegro_api.Formatki.fMarketPlace(BrakBazy, 7))
            {
                Wywolaj(okno, "bWload_DoWork", okno, new DoWorkEventArgs(null));
                Wywolaj(okno, "bWload_RunWorkerCompleted", okno, null);
                var grid = Pole<RadGridView>(okno, "dGVMarketplace");
                Assert.Equal(0, grid.Rows.Count);

                Ustaw(okno, "lMarketPlaces", new List<allegro_api.Models.MarketPlace>
                {
                    new allegro_api.Models.MarketPlace { Id = 3, Name = "Sklep", Active = true, TypeMarketPlace = 2 }
                });
                Wywolaj(okno, "bWload_RunWorkerCompleted", okno, null);
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Erli", Wyswietlane(grid, 0, "TypeMarketPlace"));
            }
        }

        // About (as wersjaToolStripMenuItem_Click opens it): only an Express server below compatibility level 170 warns
        // of a database near its size limit of 10 GB; a database of a few dozen MB gets no warning.
        [Fact]
        public void AboutWindowWarnsOfTheSizeLimitOnlyOnExpress()
        {
            using (var okno = new o_wersja { IdUstawienia = 7, IdProgramu = 1 })
            {
                Assert.Equal(new[] { "[STOP] Baza został emosubiekt2sklep" },
                    Komunikaty(() => okno.SprawdzLimitSqlExpressDlaBazy("Express Edition (64-bit)", "150", "emosubiekt2sklep", "9990.00 MB", true)));
                Assert.Empty(Komunikaty(() => okno.SprawdzLimitSqlExpressDlaBazy("Standard Edition (64-bit)", "150", "emosubiekt2sklep", "9990.00 MB", true)));
                Assert.Empty(Komunikaty(() => okno.SprawdzLimitSqlExpressDlaBazy("Express Edition (64-bit)", "170", "emosubiekt2sklep", "9990.00 MB", true)));
                Assert.Empty(Komunikaty(() => okno.SprawdzLimitSqlExpressDlaBazy("Express Edition (64-bit)", "150", "emosubiekt2sklep", "45.00 MB", true)));
            }
        }
    }
}
