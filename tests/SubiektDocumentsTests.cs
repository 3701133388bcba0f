using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using subiekt2sklep.Formatki.Subiekt;
using Telerik.WinControls.UI;
using Xunit;
using static Tests.TestHelpers;
using ItemPack = emoToolKit.Parcel.Formatki.UniversalControl.ItemPack;

namespace Tests
{
    // 003: invoices (s_faktury), waybills (s_paczki), labels and packing (f_etykiety, s_spakuj_cs, s_pakuj_item_cs), errors
    // (s_error, s_errorOpis). No SQL Server: the database strings point at a closed local port. Windows need a display.
    public class SubiektDocumentsTests
    {
        private const string NoSql = "Data Source=127.0.0.1,1;Initial Catalog=ralrotro;Connect Timeout=1";
        private const BindingFlags Wszystkie = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly RunWorkerCompletedEventArgs Koniec = new RunWorkerCompletedEventArgs(null, null, false);

        // Runs action while a timer closes the dialogs it opens; returns them as "caption|text" (Mono keeps a message
        // box's text in msgbox_text).
        private static List<string> ZamykajacOkna(Action action) => TestHelpers.ZamykajacOkna(action, (f, _) => f.Modal,
            f => f.Text + "|" + (f is s_errorOpis opis ? opis.ErrMsg : f.GetType().GetField("msgbox_text", Wszystkie)?.GetValue(f)));

        private static s_faktury Faktury() => new s_faktury(NoSql, NoSql, 1, false, false, false, false, false, false, 7, false, false, false) { uProdukty = BezBazy<Produkty>() };

        // Invoices as Form1's command line runs them (Zaladuj, then the window): without the database nothing is listed,
        // and a background run with nothing to send closes its window.
        [Fact]
        public void InvoiceRunWithoutDatabaseListsNothingAndClosesInBackground()
        {
            var okno = Faktury();
            okno.wTle = true;
            Assert.NotEqual(IntPtr.Zero, okno.Handle); // the window exists, as when Form1 shows it
            okno.Zaladuj(okno.bWload);
            Assert.Empty(okno.lDocuments);
            Wywolaj(okno, "bWload_RunWorkerCompleted", okno.bWload, Koniec);
            Assert.True(okno.IsDisposed);
        }

        // The document checksum tells whether a document changed since its order and is stored with each export: a
        // missing value counts as empty, a change of the document's data changes it.
        [Fact]
        public void InvoiceChecksumIgnoresMissingValuesAndFollowsTheData()
        {
            using (var okno = Faktury())
            {
                var a = new s_faktury.Documents { dok_Id = 5, dok_NrPelny = "FS 1/2024", dok_WartBrutto = 123m, kh_Email = null };
                var b = new s_faktury.Documents { dok_Id = 5, dok_NrPelny = "FS 1/2024", dok_WartBrutto = 123m, kh_Email = string.Empty };
                Assert.Equal(Wywolaj(okno, "GetDocumentSK", a), Wywolaj(okno, "GetDocumentSK", b));
                b.dok_WartBrutto = 124m;
                Assert.NotEqual(Wywolaj(okno, "GetDocumentSK", a), Wywolaj(okno, "GetDocumentSK", b));
            }
        }

        // Waybills: without handling of the parcel fields the load builds no query, and the window says so and closes.
        [Fact]
        public void WaybillsWithoutParcelFieldsAreRefused()
        {
            var okno = new s_paczki { IdUstawienia = 1, IdProgramu = 1, uProdukty = BezBazy<Produkty>(), Webserwis = "prestashop_1_5" };
            okno.Zaladuj();
            Assert.Empty(okno.DS);
            Assert.Equal(new[] { "Błąd|Brak obsługi dodwapisywania numerów paczek oraz dat wysyłek do encji sprzedaży." },
                ZamykajacOkna(() => Wywolaj(okno, "bWLoad_RunWorkerCompleted", okno, Koniec)));
            Assert.True(okno.IsDisposed);
        }

        // Waybills kept in the document remarks: the parcel number and the carrier follow their labels.
        [Theory]
        [InlineData("[Paczka]:[123]:[Dostawa]:[DPD]", "Paczka", "123")]
        [InlineData("paczka : 00987 :Dostawa:InPost", "PACZKA", "00987")]
        [InlineData("[Dostawa]:[DPD]:[Paczka]", "Paczka", "")]
        [InlineData("Uwagi bez etykiet", "Paczka", "")]
        public void WaybillRemarksGiveParcelNumberAndCarrier(string uwagi, string pole, string oczekiwane)
        {
            using (var okno = new s_paczki())
                Assert.Equal(oczekiwane, Wywolaj(okno, "GetContent", ':', uwagi, pole));
        }

        // Labels for supplier orders (Subiekt GT): the load lists the ERP's label fields with the stored one chosen and
        // the stored day range; printing with no order ticked is refused.
        [Fact]
        public void LabelScreenShowsStoredFieldAndRefusesEmptyPrint()
        {
            var ustawienia = BezBazy<Produkty>();
            ustawienia.LabelField = "0";
            ustawienia.LabelDays = 14;
            using (var okno = new f_etykiety(NoSql, NoSql) { IdProgramu = 1, IdUstawienia = 1, uProdukty = ustawienia })
            {
                Wywolaj(okno, "bwLoad_DoWork", okno, new DoWorkEventArgs(null));
                Wywolaj(okno, "bwLoad_RunWorkerCompleted", okno, Koniec);
                Assert.Equal("Brak ustawienia", Pole<RadDropDownList>(okno, "cbFields").Text);
                Assert.Equal(14m, Pole<RadSpinEditor>(okno, "nUDDays").Value);
                Assert.Equal(new[] { "UWAGA|Nie zaznaczono żadnych dokumentów" }, ZamykajacOkna(() => Wywolaj(okno, "butPrint_Click", okno, EventArgs.Empty)));
            }
        }

        // The packing list: a scanned code (an item's EAN, SKU or extra EAN) finds the orders holding the item;
        // packing with no order ticked is refused.
        [Fact]
        public void PackingListFindsOrdersByScannedCode()
        {
            using (var okno = new s_spakuj_cs(NoSql, NoSql, false) { IdProgramu = 1, IdUstawienia = 1, uDeliveryMain = BezBazy<Delivery>() })
            {
                Ustaw(okno, "AllItems", new List<ItemPack> { new ItemPack { OrderID = 10, EAN = "590", SKU = "A" },
                    new ItemPack { OrderID = 11, EAN = "591", SKU = "B", ExtraEANs = "777;590" }, new ItemPack { OrderID = 12, EAN = "592", SKU = "C" } });
                Ustaw(okno, "ScanCode", "590");
                Wywolaj(okno, "bwSearch_DoWork", okno, new DoWorkEventArgs(null));
                Assert.Equal(new[] { 10, 11 }, Pole<List<int>>(okno, "SearchId"));
                Ustaw(okno, "ScanCode", "B");
                Wywolaj(okno, "bwSearch_DoWork", okno, new DoWorkEventArgs(null));
                Assert.Equal(new[] { 11 }, Pole<List<int>>(okno, "SearchId"));
                Assert.Equal(new[] { "Uwaga!|Zaznacz przynajmniej 1 zamówienie" }, ZamykajacOkna(() => Wywolaj(okno, "butSpakuj_Click", okno, EventArgs.Empty)));
            }
        }

        // Packing the ticked orders with the defaults (no images, no location): the item query gives the window a
        // location and an image T-SQL takes, not an empty expression or a condition.
        [Fact]
        public void PackingItemQueryWithDefaultsGivesPlainLocationAndImage()
        {
            using (var okno = new s_spakuj_cs(NoSql, NoSql, false) { IdProgramu = 1, IdUstawienia = 1, uDeliveryMain = BezBazy<Delivery>() })
            {
                string zapytanie = (string)Wywolaj(okno, "GetItemQuery", new List<s_spakuj_cs.Packing> { new s_spakuj_cs.Packing { Id = 12 }, new s_spakuj_cs.Packing { Id = 15 } });
                Assert.Contains("in (12,15)", zapytanie);
                Assert.DoesNotMatch(@",\s*as Location|1=1\s+as Image", zapytanie);
            }
        }

        // Packing: a scan counts one piece of the matching line up to its quantity, which packs the line; a further scan
        // is a repetition, an unknown code is red; once every line is packed, scanning stops and the end is offered.
        [Fact]
        public void PackingScansCountPiecesUntilEveryLineIsPacked()
        {
            // Each scan is logged to the program's database: here a local port that hangs up at once.
            var serwer = BazaKtoraSieRozlacza();
            var kubek = new ItemPack { OrderID = 10, Name = "Kubek", EAN = "590", Qty = 2 };
            var talerz = new ItemPack { OrderID = 10, Name = "Talerz", SKU = "T-1", Qty = 1 };
            var okno = new s_pakuj_item_cs(string.Empty, NoSql, NoSql, string.Empty, string.Empty, false, false) { uDeliveryMain = BezBazy<Delivery>() };
            Ustaw(okno, "lItems", new List<ItemPack> { kubek, talerz });
            try
            {
                okno.Packing("590");
                Assert.Equal(new object[] { 1m, false }, new object[] { kubek.QtyIn, kubek.Pack });
                okno.Packing("590");
                okno.Packing("590");
                Assert.Equal(new object[] { 2m, true, true }, new object[] { kubek.QtyIn, kubek.Pack, Pole<RadTextBox>(okno, "txtInputScan").Enabled });
                okno.Packing("X-9");
                okno.Packing("T-1");
                Assert.Equal(new[] { true, false, true }, new[] { talerz.Pack, Pole<RadTextBox>(okno, "txtInputScan").Enabled, Pole<RadButton>(okno, "butEnd").Enabled });
                Assert.Equal(new[] { "Orange", "Green", "Orange", "Red", "Green" },
                    ((ListView)Pole<RadListView>(okno, "lvOutPutScna")).Items.Cast<ListViewItem>().Select(i => i.ForeColor.Name));
            }
            finally
            {
                subiekt2sklep.DbConfigParameters.cmdServer = null;
                serwer.Stop();
                okno.Dispose();
            }
        }

        // Label jobs: an order that can't be prepared (here the program's database can't be reached) ends the preparation
        // with an error in the printer message, which the end of the load shows.
        [Fact]
        public void PackingJobPreparationFailureIsKeptAsError()
        {
            using (var okno = new s_pakuj_item_cs(string.Empty, NoSql, NoSql, string.Empty, string.Empty, false, false) { uDeliveryMain = BezBazy<Delivery>() })
            {
                Ustaw(okno, "lItems", new List<ItemPack> { new ItemPack { OrderID = 10, Name = "Kubek", Qty = 1 } });
                okno.PrepareTheEnd();
                var blad = Pole<s_pakuj_item_cs.ErrPrinter>(okno, "errPrinters");
                Assert.True(blad.IsError);
                Assert.StartsWith("Drukowanie etykiet: ", blad.Msg);
            }
        }

        // Packing window, once loaded: each line shows in the grid, whose location column is hidden when no line has one.
        [Fact]
        public void PackingWindowLoadShowsLinesWithoutLocation()
        {
            using (var okno = new s_pakuj_item_cs(string.Empty, NoSql, NoSql, string.Empty, string.Empty, false, false) { uDeliveryMain = BezBazy<Delivery>() })
            {
                Ustaw(okno, "lItems", new List<ItemPack> { new ItemPack { OrderID = 10, Name = "Kubek", Qty = 1 } });
                Ustaw(okno, "errPrinters", new s_pakuj_item_cs.ErrPrinter());
                Wywolaj(okno, "bWLoad_RunWorkerCompleted", okno, Koniec);
                var grid = Pole<RadGridView>(okno, "dGVItem");
                Assert.Equal(new object[] { "Kubek", false }, new object[] { grid.Rows[0].Cells["Name"].Value, grid.Columns["Location"].IsVisible });
            }
        }

        // The error list: without the database it shows its own message; loaded, it shows each entry with its type, and a
        // double click on the message opens its full text.
        [Fact]
        public void ErrorListShowsEntriesOrItsMessage()
        {
            using (var okno = new s_error { IdUstawienia = 1, ConnStrEmo = NoSql })
            {
                Wywolaj(okno, "bWLoad_DoWork", okno, new DoWorkEventArgs(null));
                var komunikat = Assert.Single(ZamykajacOkna(() => Wywolaj(okno, "bWLoad_RunWorkerCompleted", okno, Koniec)));
                Assert.StartsWith("Błąd|Wystąpił błąd podczas wczytywania danych", komunikat);

                int blad = (int)bralaVik.Helpers.New.EventType.Error;
                Ustaw(okno, "errMsg", string.Empty);
                Ustaw(okno, "Errors", new List<subiekt2sklep.model.EventLog> { new subiekt2sklep.model.EventLog { ev_Id = 1, ev_Msg = "Paczki.Export: brak", ev_Type = blad, ev_Sklep = 1 } });
                Wywolaj(okno, "bWLoad_RunWorkerCompleted", okno, Koniec);
                Assert.Equal("Najnowsze błędy procesów - 1", okno.Text);
                var siatka = Pole<RadGridView>(okno, "dgvEV");
                Assert.Equal(blad, siatka.Rows[0].Cells["Type"].Value);
                var args = Activator.CreateInstance(typeof(GridViewCellEventArgs), Wszystkie, null, new object[] { siatka.Rows[0], siatka.Columns[2], 0, 2 }, null);
                Assert.Equal(new[] { "boxError|Paczki.Export: brak" }, ZamykajacOkna(() => Wywolaj(okno, "dgvEV_CellDoubleClick", okno, args)));
            }
        }

        // Packing: two lines with the same code are packed one after the other; once the first is complete, the next
        // scan counts for the second, and when both are packed the end is offered.
        [Fact]
        public void PackingScansOfSharedCodeFillTheNextUnpackedLine()
        {
            // Each scan is logged to the program's database: here a local port that hangs up at once.
            var serwer = BazaKtoraSieRozlacza();
            var pierwszy = new ItemPack { OrderID = 10, Name = "Kubek", EAN = "590", Qty = 1 };
            var drugi = new ItemPack { OrderID = 11, Name = "Kubek", EAN = "590", Qty = 1 };
            var okno = new s_pakuj_item_cs(string.Empty, NoSql, NoSql, string.Empty, string.Empty, false, false) { uDeliveryMain = BezBazy<Delivery>() };
            Ustaw(okno, "lItems", new List<ItemPack> { pierwszy, drugi });
            try
            {
                okno.Packing("590");
                okno.Packing("590");
                Assert.Equal(new[] { true, true, true }, new[] { pierwszy.Pack, drugi.Pack, Pole<RadButton>(okno, "butEnd").Enabled });
            }
            finally
            {
                subiekt2sklep.DbConfigParameters.cmdServer = null;
                serwer.Stop();
                okno.Dispose();
            }
        }
    }
}
