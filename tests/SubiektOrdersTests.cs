/*
 * Checks the shop-order import path without real databases: a local server answers the order-list
 * request with serialized XML, `ZaladujZamowienia` turns that answer into ERP orders plus screen
 * rows, and `DaneImportu` copies the screen settings into the ERP import input. The orders window
 * is then driven through its load-completion handler and address action, reading grid cells and
 * opened dialogs by reflection. `GetWarehouseID` is tested on its own for the order in which it
 * tries delivery, status and source mappings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using subiekt2sklep.Formatki;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using Xunit;
using static Tests.TestHelpers;
using Flag = emoToolKit.Parcel.Formatki.UniversalControl.Flag;

namespace Tests
{
    /// <summary>
    /// 003 shop orders -> ERP (sklep_zam): the order list comes from a local shop web service
    /// (HttpListener on 127.0.0.1); the program's and the ERP database are unreachable, as here.
    /// </summary>
    public class SubiektOrdersTests
    {
        /// <summary>
        /// Port 1 on the local host with a one-second connect timeout, so every database call in
        /// the load fails quickly instead of waiting on a server.
        /// </summary>
        private const string BrakBazy = "Data Source=127.0.0.1,1;Initial Catalog=brak;User ID=a;Password=b;Connect Timeout=1";

        /// <summary>
        /// Builds the load input from a server address: acceptance status 2, five days back,
        /// program 1 and setting 7. The current states "1" and "x" go into the request only as [1],
        /// as the assertions below check, so the non-numeric entry is dropped.
        /// </summary>
        private static sklep_zam.LoadInput Wejscie(string adres)
        {
            var uWebserwis = Ustawienia<Webserwis>();
            uWebserwis.Serwis = adres;
            var uProdukty = Ustawienia<Produkty>();
            uProdukty.StatusPrzyjecia = 2;
            return new sklep_zam.LoadInput
            {
                IdProgramu = 1,
                IdUstawienia = 7,
                Days = 5,
                ConnStr = BrakBazy,
                ConnStrEmo = BrakBazy,
                uWebserwis = uWebserwis,
                uProdukty = uProdukty,
                CurrentStates = new List<string> { "1", "x" }
            };
        }

        /// <summary>
        /// Serializes one order in the shape the shop service returns: two addresses, typed "2" and
        /// "3", and one line. The line gives 2 × 61.725 = 123.45, which matches the order's Suma.
        /// </summary>
        private static string ListaZamowien()
        {
            var zDok = new dok { Id = 1001, Numer = "ZAM/1001", GUID = "g-1001", F_Nazwa = "Jan Kowalski", F_Mail = "jan@example.pl", Suma = 123.45m, Waluta = "PLN", PlatnoscTekst = "Przelew", Dok_DostawaTekst = "Kurier", Status = 1, Data = "2024-05-06 10:00:00", FlagaWejscie = 5 };
            zDok.Adresy.Add(new adres { Typ = "2", Nazwa = "Jan Kowalski", Kraj = "Polska", Miasto = "Poznań" });
            // The type "3" address is the one the screen row takes as its delivery point, so
            // "Gniezno" is expected rather than "Poznań".
            zDok.Adresy.Add(new adres { Typ = "3", Nazwa = "Jan Kowalski", Kraj = "Polska", Miasto = "Gniezno" });
            zDok.Linie.Add(new dok_line { Symbol = "SKU-1", Ilosc = 2, CenaBrutto = 61.725m });
            var lista = new bralaVik.web.zamowienia();
            lista.Dokumenty.Add(zDok);
            using (var w = new StringWriter())
            {
                new XmlSerializer(typeof(bralaVik.web.zamowienia)).Serialize(w, lista);
                return w.ToString();
            }
        }

        [Fact]
        public void ShopOrderBecomesImportInput()
        {
            // The handler ignores the path and body, so every request gets status 200 and the same
            // one-order list.
            using (var sklep = new Serwer((p, z) => (200, ListaZamowien())))
            {
                var input = Wejscie(sklep.Adres);
                sklep_zam.LoadResult wynik = sklep_zam.ZaladujZamowienia(input);

                Assert.Equal(string.Empty, wynik.errMsg);
                // The last recorded request carries the days as ZamowieniaZPrzed and the numeric
                // current states as Status.
                Assert.StartsWith("/zamowienia/lista", sklep.Zapytania.Last());
                Assert.Contains("\"ZamowieniaZPrzed\":5", sklep.Zapytania.Last());
                Assert.Contains("\"Status\":[1]", sklep.Zapytania.Last());
                dok zDok = Assert.Single(wynik.lOrders);
                Assert.Equal("ZAM/1001", zDok.Numer);
                // The setting id comes from the load input, not from the shop's XML.
                Assert.Equal(7, zDok.IdUstawienia);
                Assert.Equal(2, zDok.Adresy.Count);
                Assert.Equal("SKU-1", ((dok_line)zDok.Linie[0]).Symbol);
                OrderViewModel wiersz = Assert.Single(wynik.showOrder);
                Assert.True(wiersz.Import);
                Assert.Equal(1001, wiersz.Id);
                Assert.Equal(123.45m, wiersz.Total);
                Assert.Equal("Gniezno", wiersz.DeliveryPoint);

                // Each input the ERP import reads comes from the setting that holds it (the screen's status lists among them).
                input.uProdukty.StatusRW = new List<int> { 5 };
                input.uProdukty.OnlyCompany = input.uProdukty.Adres2NoChangeAddDelivery = true;
                input.uProdukty.MagazynB2B = 4;
                input.uProdukty.UzyjMiejscaKontaktu = true;
                // Only the named settings are set here, so each assertion below traces one setting
                // to one field: StatusPrzyjecia 2 to StatusZam, checkFlag to FlagInput, MagazynB2B
                // to PZWarehouse.
                lormeVan.Set.Zamowienia.DaneInput dane = sklep_zam.DaneImportu(new sklep_zam.ExportInput
                {
                    IdProgramu = input.IdProgramu,
                    IdUstawienia = input.IdUstawienia,
                    uProdukty = input.uProdukty,
                    ZamUpdate = true,
                    checkFlag = true
                });
                Assert.Equal(2, dane.StatusZam);
                Assert.Equal(1, dane.IdProgramu);
                Assert.Equal(7, dane.IdUstawienia);
                Assert.True(dane.ZamUpdate);
                Assert.True(dane.FlagInput);
                Assert.Equal(new[] { 5 }, dane.StatusRW);
                Assert.True(dane.OnlyCompany && dane.Adres2NoChangeAddNewDelivery);
                Assert.Equal(4, dane.PZWarehouse);
                Assert.True(dane.UzyjMiejsceUzyciaKontakt);
            }
        }

        // The marketplace orders window (as Form1 opens it for a place) after a load of the place's one order: it stays
        // open, hides the Allegro number column and shows the order's number, customer, total, place and ERP flag.
        [Fact]
        public void OrdersWindowAfterLoadStaysOpenAndShowsTheOrderWithPlaceAndFlag()
        {
            var uProdukty = Ustawienia<Produkty>();
            uProdukty.StatusPrzyjecia = 2;
            var miejsca = new List<MarketPlace> { new MarketPlace { Id = 3, Name = "Sklep A" } };
            using (var sklep = new Serwer((p, z) => (200, ListaZamowien())))
            using (var okno = new sklep_zam(BrakBazy, BrakBazy, "u", "p") { IdUstawienia = 7, MyPlaces = miejsca, uProdukty = uProdukty, uWebserwis = Ustawienia<Webserwis>(), IdProgramu = 1 })
            {
                // Reading Handle creates the window and its controls, as showing it would, before
                // the completion handler fills the grid.
                Assert.NotEqual(IntPtr.Zero, okno.Handle);
                var wejscie = Wejscie(sklep.Adres);
                // Place 3 matches the only MyPlaces entry, so the row and the caption show "Sklep
                // A".
                wejscie.MarketPlace = 3;
                okno.showOrder = sklep_zam.ZaladujZamowienia(wejscie).showOrder;
                // Flag 5 matches the order's FlagaWejscie of 5, so the flag column formats as
                // "Pilne"; flag 0 stands for no setting.
                Ustaw(okno, "lERPFlags", new List<Flag> { new Flag { Id = 0, Name = "Brak ustawień" }, new Flag { Id = 5, Name = "Pilne" } });
                // Calls the load's completion handler directly on the test thread, with no error
                // and no cancellation.
                Wywolaj(okno, "bWload_RunWorkerCompleted", okno.bWload, new RunWorkerCompletedEventArgs(null, null, false));
                Assert.False(okno.IsDisposed);
                Assert.StartsWith("Pobrane do przetworzenia: 1 |", okno.Text);
                Assert.EndsWith("Magazyny pobierania: ALL: Sklep A ", okno.Text);
                var siatka = Pole<RadGridView>(okno, "dGVzam");
                Assert.False(siatka.Columns["allegroNr"].IsVisible);
                // The cells are read through the grid's private "grid" field, because the
                // formatted values are wanted as the user sees them.
                var wiersz = Pole<System.Windows.Forms.DataGridView>(siatka, "grid").Rows[0].Cells;
                Assert.Equal(new object[] { "ZAM/1001", "Jan Kowalski", 123.45m, "Sklep A", "Pilne" },
                    new[] { "Numer", "Klient", "Kwota" }.Select(k => wiersz[k].Value).Concat(new[] { "myPlaces", "ColFlag" }.Select(k => wiersz[k].FormattedValue)));
                // the products, addresses and removal actions find the order by these cells
                Assert.All(new[] { "id2", "shopId" }, k => Assert.Equal(okno.showOrder[0].Id, wiersz[k].Value));
                // the addresses action shows the order's addresses and leaves out a parcel-locker entry
                okno.lOrders = sklep_zam.ZaladujZamowienia(wejscie).lOrders;
                // A type "3" entry with street "Paczkomat" is a parcel locker; the expected cities
                // leave out its "POZ01".
                okno.lOrders[0].Adresy.Add(new adres { Typ = "3", Ulica = "Paczkomat", Miasto = "POZ01" });
                // Closes only the addresses window and reports its address cities in order.
                Assert.Equal(new[] { "Poznań,Gniezno" }, ZamykajacOkna(() => Wywolaj(okno, "pokażAdresyZZamówieniaToolStripMenuItem_Click", okno, EventArgs.Empty),
                    (f, _) => f is emoToolKit.formatki.sklep_zamowienia_adresy, f => string.Join(",", ((emoToolKit.formatki.sklep_zamowienia_adresy)f).lAdresses.Select(a => a.Miasto))));
            }
        }

        [Fact]
        public void ShopErrorEndsLoadWithMessage()
        {
            // The shop answers 500, so the load gives an error message containing that status and
            // leaves both lists empty.
            using (var sklep = new Serwer((p, z) => (500, "awaria")))
            {
                sklep_zam.LoadResult wynik = sklep_zam.ZaladujZamowienia(Wejscie(sklep.Adres));
                Assert.Contains("500", wynik.errMsg);
                Assert.Empty(wynik.lOrders);
                Assert.Empty(wynik.showOrder);
            }
        }

        [Fact]
        public void WarehouseComesFromDeliveryThenStatusThenSource()
        {
            // The delivery name has spaces and a different case, yet it matches "Kurier", so the
            // comparison trims and ignores case.
            var wejscie = new sklep_zam.SetWarehouse
            {
                DeliveryName = " kurier ",
                State = 4,
                Source = "Allegro",
                SourceId = "A1",
                MapDelivery = new List<MapWarehouseViewModel> { new MapWarehouseViewModel { Delivery = "Kurier", Warehouse = 3 } },
                MapStatus = new List<statusy> { new statusy { st_SklepId = 4, st_Warehouse = 5 } },
                MapSource = new List<Source> { new Source { source_Name = "allegro", source_ShopId = "a1", source_Warehouse = 6 } }
            };
            // The delivery mapping wins first, giving warehouse 3.
            Assert.Equal(3, sklep_zam.GetWarehouseID(wejscie));
            wejscie.DeliveryName = "Paczkomat";
            // "Paczkomat" has no delivery mapping, so status 4 matches st_SklepId 4 and gives 5.
            Assert.Equal(5, sklep_zam.GetWarehouseID(wejscie));
            wejscie.State = 9;
            // Status 9 matches nothing, so source "Allegro"/"A1" matches "allegro"/"a1" regardless
            // of case and gives 6.
            Assert.Equal(6, sklep_zam.GetWarehouseID(wejscie));
            wejscie.SourceId = "A2";
            // With the source id changed no mapping matches, and the result is 0.
            Assert.Equal(0, sklep_zam.GetWarehouseID(wejscie));
        }
    }
}
