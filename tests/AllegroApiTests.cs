using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using allegro_api.Formatki;
using allegro_api.Formatki.Allegro;
using allegro_api.obiekty;
using allegro_api.obiekty.Allegro;
using lormeVan.Get.Ustawienia;
using Xunit;
using static Tests.TestHelpers;
using Offer = emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller.Offer;

namespace Tests
{
    public class AllegroApiTests
    {
        // Orders come in with Allegro's state names; the import stores the number GetStatus gives
        // and shows the name GetStatusId finds for it, so every listed state must go there and back.
        [Fact]
        public void OrderStatesMapToTheCodesOfTheStatusList()
        {
            foreach (var s in Statusy.AllegroStatus())
            {
                if (s.id == 0 || s.id == -15)
                    continue;
                Assert.Equal(s.id, Statusy.GetStatus(s.code));
                Assert.Equal(s.code, Statusy.GetStatusRevers(s.id));
                Assert.Equal(s.name, Statusy.GetStatusId(Statusy.GetStatus(s.code)));
            }
            Assert.Equal("Allegro - Nierozpoznany", Statusy.GetStatusId(Statusy.GetStatus("RETURNED")));
            Assert.Equal("Allegro - Nierozpoznany", Statusy.GetStatusId(Statusy.GetStatus(null)));
            Assert.Equal("-", Statusy.GetStatusId(1));
        }

        // The main window opens the Allegro screens only after Connection.Check: an account without
        // a token, or no settings at all, is refused.
        [Fact]
        public void ConnectionCheckRefusesAnAccountWithoutAToken()
        {
            // the settings of an account that has a user name but no token (no database here to read them from)
            var uAllegro = Ustawienia<bralaVik.Rejestry.Helpers.Allegro>();
            uAllegro.User = "sprzedawca";
            Assert.False(allegro_api.Helpers.Connection.Check(new allegro_api.Helpers.Wejscie { uAllegro = uAllegro, ConnStrEmo = string.Empty, IdUstawienia = 1, AppName = "s2s" }));
            Assert.False(allegro_api.Helpers.Connection.Check(new allegro_api.Helpers.Wejscie { uAllegro = null, ConnStrEmo = string.Empty }));
        }

        // The offer sent to Allegro gives the stock unit from the product's unit of measure.
        [Theory]
        [InlineData("szt.", "UNIT")]
        [InlineData("Para", "PAIR")]
        [InlineData("komplet", "SET")]
        [InlineData("kg", "UNIT")]
        [InlineData(null, "UNIT")]
        public void OfferStockUnitComesFromTheUnitOfMeasure(string unit, string expected)
        {
            Assert.Equal(expected, new szablon(string.Empty).GetJM(unit));
        }

        // Each dispatch option of whole days is sent as the number of days its name shows.
        [Fact]
        public void DispatchOptionsSendTheDaysTheyShow()
        {
            var oferta = new szablon(string.Empty);
            foreach (var opcja in a_aukcje_nowe.ListaWysylkaWCiagu.FindAll(o => o.Name.EndsWith(" dni")))
                Assert.Equal("P" + opcja.Name.Split(' ')[0] + "D", Wywolaj(oferta, "GetWysylka", opcja.Id));
        }

        // Pairing takes the product whose symbol is the offer's external id, else the one with the
        // offer's EAN; an offer matching neither is listed but not ticked for saving.
        [Fact]
        public void PairingMatchesExternalIdFirstThenEan()
        {
            var products = new List<AllegroProduct>
            {
                new AllegroProduct { Id = 1, Symbol = "KUB-1", EAN = "5900000000001" },
                new AllegroProduct { Id = 2, Symbol = "KUB-2", EAN = "5900000000002" },
            };
            var offers = new List<Offer>
            {
                new Offer { id = "101", SKU = "kub-2 ", ean = "5900000000001" },
                new Offer { id = "102", SKU = "INNY", ean = "5900000000001" },
                new Offer { id = "103", SKU = "", ean = "" },
            };

            var pary = a_parowanie.Dopasuj(offers, products, true);
            Assert.Equal(new int?[] { 2, 1, null }, pary.ConvertAll(p => p.ProduktId).ToArray());
            Assert.Equal(new[] { true, true, false }, pary.ConvertAll(p => p.Paruj).ToArray());

            Assert.Equal(1, a_parowanie.Dopasuj(offers, products, false)[0].ProduktId);
        }

        // The parcel window opened for an order with sizes but no shipment types (quick mode, the
        // amount box left empty) opens, and the packages come back with the amount they had.
        [Fact]
        public void PackageSizesOpenWithoutShipmentTypesAndKeepTheAmount()
        {
            using (var okno = new PackageSizes_cs("s2s", string.Empty, 1, null))
            {
                okno.lPackages = PackageSizes_cs.PackageTypes.GetRange(0, 3);
                okno.LoadData(new List<emoToolKit.Parcel.Formatki.UniversalControl.PackagePack> { new emoToolKit.Parcel.Formatki.UniversalControl.PackagePack { Amount = 120m } });
                Wywolaj(okno, "PackageSizes_cs_Load", okno, EventArgs.Empty);
                Assert.Equal(120m, okno.GetManyPackages()[0].Amount);
            }
        }

        // A command-line run leaves out the offers that lack return terms and have no default
        // for them; complete offers stay.
        [Fact]
        public void CommandLineRunLeavesOutOffersWithoutReturnTerms()
        {
            var kultura = Thread.CurrentThread.CurrentCulture;
            var kulturaUI = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (var okno = new a_aukcje_nowe(null, string.Empty, string.Empty, string.Empty, string.Empty, "s2s")
                {
                    uAllegro = Ustawienia<bralaVik.Rejestry.Helpers.Allegro>(),
                    wTle = true,
                    evLog = new bralaVik.Helpers.EventLogHelper(string.Empty, 1, "s2s", false, false)
                })
                {
                    Func<string, string, lormeVan.Get.Produkty.AllegroViewModel> oferta = (symbol, zwroty) => new lormeVan.Get.Produkty.AllegroViewModel
                    {
                        Symbol = symbol, ap_WysylkaWCiagu = 1, ap_LvlPoziomCenowy = "1", ap_LvlKupTeraz = "1", ap_Gwarancja = "G",
                        ap_WarunkiReklamacji = "R", ap_WarunkiZwrotow = zwroty, ap_CzasTrwania = "7", StanProgram = 5
                    };
                    okno.Auctions = new List<lormeVan.Get.Produkty.AllegroViewModel> { oferta("PELNA", "Z"), oferta("BEZ-ZWROTOW", null) };
                    Wywolaj(okno, "RetrieveRecords", new BackgroundWorker { WorkerReportsProgress = true });
                    Assert.Equal(new[] { "PELNA" }, okno.Auctions.ConvertAll(a => a.Symbol).ToArray());
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultura;
                Thread.CurrentThread.CurrentUICulture = kulturaUI;
            }
        }

        // Picking the other mode while the first load still runs, with Auctions still empty, leaves
        // that load running instead of starting the busy loader again.
        [Fact]
        public void SwitchingModeWhileTheFirstLoadRunsDoesNotStartItAgain()
        {
            var kultura = Thread.CurrentThread.CurrentCulture;
            var kulturaUI = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (var okno = new a_aukcje_nowe(null, string.Empty, string.Empty, string.Empty, string.Empty, "s2s"))
                using (var koniec = new ManualResetEventSlim())
                {
                    var ladowanie = new BackgroundWorker();
                    ladowanie.DoWork += (s, e) => koniec.Wait();
                    Ustaw(okno, "bWload", ladowanie);
                    Wywolaj(okno, "produktyzacjaToolStripMenuItem_Click", null, EventArgs.Empty);
                    Wywolaj(okno, "porownajCenyToolStripMenuItem_Click", null, EventArgs.Empty);
                    koniec.Set();
                    Assert.Equal((int)szablon.TrybPracy.Porownywanie, okno.TrybPracy);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultura;
                Thread.CurrentThread.CurrentUICulture = kulturaUI;
            }
        }

        // Filter rules compare prices as floats: under the Polish culture the operands must keep
        // their fraction, so 1,5 and 2,5 are different and 2,5 is the larger.
        [Fact]
        public void FilterRulesCompareFloatPricesUnderPolishCulture()
        {
            var kultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            try
            {
                var wm = new WMethods();
                Assert.Equal(0, wm.TakieSame(1.5f, 2.5f, typeof(float)));
                Assert.Equal(1, wm.Wieksze(2.5f, 1.5f, typeof(float)));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = kultura;
            }
        }

        // A processed photo comes back with its colours as drawn, not cut down to a 256-colour palette.
        [Fact]
        public void ProcessedPhotoKeepsItsColours()
        {
            using (var photo = new System.Drawing.Bitmap(2, 1))
            {
                photo.SetPixel(0, 0, System.Drawing.Color.FromArgb(123, 45, 67));
                photo.SetPixel(1, 0, System.Drawing.Color.FromArgb(124, 45, 67));
                using (var back = (System.Drawing.Bitmap)RamkiDraw.byteArrayToImage(RamkiDraw.imageToByteArray(photo)))
                {
                    Assert.Equal(System.Drawing.Color.FromArgb(123, 45, 67).ToArgb(), back.GetPixel(0, 0).ToArgb());
                    Assert.Equal(System.Drawing.Color.FromArgb(124, 45, 67).ToArgb(), back.GetPixel(1, 0).ToArgb());
                }
            }
        }

        // A photo framed on a square canvas keeps its proportions: a 100x50 photo on 200x200 fills
        // the middle band 200x100, centred.
        [Fact]
        public void FramingScalesBothSidesOfThePhoto()
        {
            using (var photo = new System.Drawing.Bitmap(100, 50))
            {
                photo.SetResolution(96, 96);
                using (var g = System.Drawing.Graphics.FromImage(photo))
                    g.Clear(System.Drawing.Color.Red);
                using (var framed = (System.Drawing.Bitmap)RamkiDraw.AddStrips(photo, System.Drawing.Color.White, 200, 200))
                {
                    Assert.Equal(System.Drawing.Color.Red.ToArgb(), framed.GetPixel(20, 120).ToArgb());
                    Assert.Equal(System.Drawing.Color.White.ToArgb(), framed.GetPixel(100, 30).ToArgb());
                }
            }
        }
    }
}
