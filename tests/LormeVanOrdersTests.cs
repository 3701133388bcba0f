using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.Product;
using lormeVan.Set;
using lormeVan.Set.Zamowienia;
using Xunit;
using Linia = emo.SharedCode.webAPI.Order.Dokumenty.Linia;
using Dokument = emo.SharedCode.webAPI.Order.Dokumenty.Dokument;
using Naglowek = emo.SharedCode.webAPI.Order.Dokumenty.Naglowek;
using SetPaczka = emo.SharedCode.webAPI.Order.Dokumenty.SetPaczka;

namespace Tests
{
    public class LormeVanOrdersTests
    {
        // The nexo order writer (ERP code 2) writes a waybill number into the order through the
        // Sfera stand-in: an unknown courier is created with visible waybill numbers, and a second
        // number is appended after a comma.
        [Fact]
        public void NexoOrderWriterAppendsWaybillNumbers()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_zamowienia");
            baza.DodajOperatora("Szef", "");
            var zk = baza.Dodaj(new DokumentZK { Konfiguracja = baza.Dodaj(new Konfiguracja { Symbol = "ZK" }), NumerWewnetrzny = new Sygnatura { PelnaSygnatura = "ZK 7/2026" } });
            var uchwyt = new MenedzerPolaczen().Polacz(DanePolaczenia.Jawne("localhost", "nexo_zamowienia", true), ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", ""));

            IZamowienia zamowienia = Fabryka.GetZamowienia(2);
            zamowienia.Conn = uchwyt;
            Assert.True(zamowienia.ZmienNumerPrzesylki(new SetPaczka { DokId = zk.Id, Dostawca = "Kurier B1", NumerPaczki = "A1" }, out string numer), zamowienia.ErrMsg);
            Assert.True(zamowienia.ZmienNumerPrzesylki(new SetPaczka { DokId = zk.Id, Dostawca = "Kurier B1", NumerPaczki = "B2" }, out numer), zamowienia.ErrMsg);

            Assert.Equal("ZK 7/2026", numer);
            Assert.Equal("A1, B2", baza.Wszystkie<DokumentZK>().Single(d => d.Id == zk.Id).NumerPrzesylki);
            Assert.Equal(1, baza.Wszystkie<SposobDostawy>().Count(s => s.Nazwa == "Kurier B1" && s.WidocznyNumerPrzesylki == 1));
        }

        // The nexo transfer builder (ERP code 2) moves a product missing from the order's main
        // warehouse from the other warehouses in priority order. A single excluded warehouse written
        // without ';' is not used, and a warehouse whose stock is all reserved gives no line.
        [Fact]
        public void NexoTransferSkipsExcludedAndFullyReservedWarehouses()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_mm");
            baza.DodajOperatora("Szef", "");
            baza.Dodaj(new KonfiguracjaDokumentow { Klucz = "PrzyjecieMiedzymagazynowe", Symbol = "MM", Nazwa = "Przesunięcie MM" });
            var glowny = baza.Dodaj(new Magazyn { Symbol = "GL", Nazwa = "Główny" });
            var wykluczony = baza.Dodaj(new Magazyn { Symbol = "WY", Nazwa = "Wykluczony" });
            var zarezerwowany = baza.Dodaj(new Magazyn { Symbol = "ZR", Nazwa = "Zarezerwowany" });
            var zapasowy = baza.Dodaj(new Magazyn { Symbol = "ZA", Nazwa = "Zapasowy" });
            var towar = new Asortyment { Symbol = "KUB", Nazwa = "Kubek", Rodzaj = RodzajAsortymentu.Towar, StawkaVatSprzedaz = baza.Dodaj(new StawkaVat { Symbol = "23", Stawka = 0.23M }) };
            towar.StanyMagazynowe.Add(new StanMagazynowy { Asortyment = towar, Magazyn = wykluczony, IloscDostepna = 10 });
            towar.StanyMagazynowe.Add(new StanMagazynowy { Asortyment = towar, Magazyn = zarezerwowany, IloscDostepna = 4, IloscZarezerwowanaIlosciowo = 4 });
            towar.StanyMagazynowe.Add(new StanMagazynowy { Asortyment = towar, Magazyn = zapasowy, IloscDostepna = 10 });
            baza.Dodaj(towar);
            var uchwyt = new MenedzerPolaczen().Polacz(DanePolaczenia.Jawne("localhost", "nexo_mm", true), ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", ""));

            IZamowienia zamowienia = Fabryka.GetZamowienia(2);
            zamowienia.Conn = uchwyt;
            var ustawienia = new Opcje.MM { poCzymSzykacProduktu = "a.Symbol" };
            ustawienia.KolejnoscMagazynow.Add(new ImportDokumentu.WarehouseOrder { Magazyn = glowny.Id, Order = 0, Wykluczenia = wykluczony.Id.ToString() });
            ustawienia.KolejnoscMagazynow.Add(new ImportDokumentu.WarehouseOrder { Magazyn = wykluczony.Id, Order = 1 });
            ustawienia.KolejnoscMagazynow.Add(new ImportDokumentu.WarehouseOrder { Magazyn = zarezerwowany.Id, Order = 2 });
            ustawienia.KolejnoscMagazynow.Add(new ImportDokumentu.WarehouseOrder { Magazyn = zapasowy.Id, Order = 3 });
            var zamowienie = new Dokument
            {
                Naglowek = new Naglowek { OrderId = "1", Numer = "ZK 1/2026", GUID = string.Empty, Magazyn = glowny.Id.ToString() },
                Linie = new List<Linia> { new Linia { Symbol = "KUB", EAN = string.Empty, Ilosc = 3 } },
            };

            var wynik = zamowienia.DodajMM(new List<Dokument> { zamowienie }, ustawienia);

            Assert.True(wynik.Result, zamowienia.ErrMsg);
            var linia = Assert.Single(wynik.Linias);
            Assert.Equal(zapasowy.Id, linia.Magazyn);
            Assert.Equal(3, linia.Ilosc);
            Assert.True(linia.IsMM);
        }

        // A nexo database for the order import: Poland, one warehouse, the 23% and 8% rates and the
        // product KUB at 23%, bought by a firm. Gives the logged-in order writer (ERP code 2).
        private static IZamowienia NexoImportZamowien(string nazwaBazy, out BazaDanych baza, out Podmiot klient)
        {
            baza = BazaDanych.Podaj("localhost", nazwaBazy);
            baza.DodajOperatora("Szef", "");
            baza.Dodaj(new KonfiguracjaDokumentow { Klucz = "ZamowienieOdKlienta", Symbol = "ZK", Nazwa = "Zamówienie od klienta" });
            baza.Dodaj(new Waluta { Symbol = "PLN" });
            var pl = baza.Dodaj(new Panstwo { Nazwa = "Polska", KodPanstwaUE = "PL", CzlonekUE = true });
            baza.Dodaj(new TypAdresu { Klucz = "DoWysylki", Nazwa = "Do wysyłki" });
            baza.Dodaj(new StatusDokumentu { Klucz = "ZamowienieOdKlienta_BezRezerwacji", Nazwa = "Bez rezerwacji" });
            baza.Dodaj(new StatusDokumentu { Klucz = "ZamowienieOdKlienta_RezerwacjaDostawy", Nazwa = "Rezerwacja dostawy" });
            baza.Dodaj(new Magazyn { Symbol = "MAG", Nazwa = "Główny" });
            var vat23 = baza.Dodaj(new StawkaVat { Symbol = "23", Stawka = 0.23M });
            baza.Dodaj(new StawkaVat { Symbol = "8", Stawka = 0.08M });
            var szt = baza.Dodaj(new JednostkaMiary { Symbol = "szt", Nazwa = "sztuka" });
            var jm = new JednostkaMiaryAsortymentu { JednostkaMiary = szt };
            var towar = new Asortyment { Symbol = "KUB", Nazwa = "Kubek", Rodzaj = RodzajAsortymentu.Towar, StawkaVatSprzedaz = vat23, JednostkaSprzedazy = jm, PodstawowaJednostkaMiaryAsortymentu = jm };
            towar.JednostkiMiar.Add(jm);
            baza.Dodaj(towar);
            klient = baza.Dodaj(new Podmiot { NazwaSkrocona = "Firma", Firma = new Firma { Nazwa = "Firma" }, AdresPodstawowy = new AdresPodmiotu { Nazwa = "Firma", Panstwo = pl } });
            var uchwyt = new MenedzerPolaczen().Polacz(DanePolaczenia.Jawne("localhost", nazwaBazy, true), ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", ""));

            IZamowienia zamowienia = Fabryka.GetZamowienia(2);
            zamowienia.Conn = uchwyt;
            return zamowienia;
        }

        private static Dane NexoZamowienie(Podmiot klient, string numer, params Linia[] linie)
        {
            return new Dane
            {
                PlatnikId = klient.Id, NrPelnyOryg = numer, DataWyst = System.DateTime.Now, Waluta = "PLN",
                Ustawienia = new Opcje.Dokument { bezPlatnosci = true },
                UstawieniaLinia = new Opcje.Linia { poCzymSzykacProduktu = "a.Symbol" },
                Linie = linie.ToList(),
            };
        }

        // The nexo order import looks up the VAT map by the rate's percentage: a line at the 23%
        // rate, with a map entry for "23", gets the rate the entry points to.
        [Fact]
        public void NexoOrderImportMapsVatRateByValue()
        {
            var zamowienia = NexoImportZamowien("nexo_zk_vat", out var baza, out var klient);
            var vat8 = baza.Wszystkie<StawkaVat>().Single(v => v.Symbol == "8");
            var dane = NexoZamowienie(klient, "SKLEP-1", new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            dane.VatMaps = new List<VatMap> { new VatMap { VAT = "23", NewVAT = vat8.Id.ToString() } };

            Assert.True(zamowienia.Dodaj(dane, null), zamowienia.ErrMsg);
            var pozycja = baza.Wszystkie<DokumentZK>().Single().Pozycje.Single();
            Assert.Same(vat8, pozycja.StawkaVat);
        }

        // Updating an order while keeping its positions: two positions of one product and a single
        // shop line for it leave one position with the line's quantity; the other is removed.
        [Fact]
        public void NexoOrderUpdateBindsOneShopLineToOnePosition()
        {
            var zamowienia = NexoImportZamowien("nexo_zk_aktualizacja", out var baza, out var klient);
            var dane = NexoZamowienie(klient, "SKLEP-2",
                new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" },
                new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            Assert.True(zamowienia.Dodaj(dane, null), zamowienia.ErrMsg);
            Assert.Equal(2, baza.Wszystkie<DokumentZK>().Single().Pozycje.Count);

            var zmiana = NexoZamowienie(klient, "SKLEP-2", new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 3, IlePozostalo = 3, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            zmiana.Id = dane.Id;
            zmiana.CzyAktualizowac = true;
            zmiana.OrdersOnlyUpdateWithoutRemoveLines = true;
            Assert.True(zamowienia.Dodaj(zmiana, null), zamowienia.ErrMsg);

            var pozycja = baza.Wszystkie<DokumentZK>().Single().Pozycje.Single();
            Assert.Equal(3, pozycja.Ilosc);
        }

        // An update that keeps positions and removes one of two: the order counts as picked when
        // the picked quantity equals the quantity left on it, not that plus the removed position's.
        [Fact]
        public void NexoOrderUpdateLeavesRemovedPositionOutOfQuantitySum()
        {
            var zamowienia = NexoImportZamowien("nexo_zk_suma_ilosci", out var baza, out var klient);
            var dane = NexoZamowienie(klient, "SKLEP-5",
                new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" },
                new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            Assert.True(zamowienia.Dodaj(dane, null), zamowienia.ErrMsg);
            baza.Wszystkie<DokumentZK>().Single().StanRealizacjiZamowienia.SkompletowanaIlosc = 3;

            var zmiana = NexoZamowienie(klient, "SKLEP-5", new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 3, IlePozostalo = 3, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            zmiana.Id = dane.Id;
            zmiana.CzyAktualizowac = true;
            zmiana.OrdersOnlyUpdateWithoutRemoveLines = true;
            Assert.True(zamowienia.Dodaj(zmiana, null), zamowienia.ErrMsg);

            Assert.True(zmiana.Kompletacja);
        }

        // With substitutes on and new products not added, a shop line whose product is not in nexo
        // is skipped and the rest of the order is imported.
        [Fact]
        public void NexoOrderImportSkipsUnknownProductWhenLookingForSubstitutes()
        {
            var zamowienia = NexoImportZamowien("nexo_zk_zamienniki", out var baza, out var klient);
            var dane = NexoZamowienie(klient, "SKLEP-3",
                new Linia { Symbol = "BRAK", JMs = "szt", Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" },
                new Linia { Symbol = "KUB", JMs = "szt", Ilosc = 2, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            dane.UstawieniaLinia.PobierzZamiennik = true;
            dane.UstawieniaLinia.niedodawajProZam = true;

            Assert.True(zamowienia.Dodaj(dane, null), zamowienia.ErrMsg);
            var pozycja = baza.Wszystkie<DokumentZK>().Single().Pozycje.Single();
            Assert.Equal("KUB", pozycja.AsortymentAktualny.Symbol);
        }

        // An offer for a company that failed the VIES check, with a product not yet in nexo, sent
        // abroad or to Poland: the product is created and the offer is imported.
        [Theory]
        [InlineData(null)]
        [InlineData(true)]
        public void NexoOfferImportCreatesNewProductForCompanyWithoutVies(bool? doPolski)
        {
            var zamowienia = NexoImportZamowien("nexo_oe_vies_" + doPolski, out var baza, out var klient);
            var dane = NexoZamowienie(klient, "SKLEP-4", new Linia { Symbol = "NOWY", Nazwa = "Nowy", JMs = "szt", Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            dane.TypDokumentu = 16777216;
            dane.VeriefiedVIES = false;
            dane.IsCompany = true;
            dane.VIESDeliverytoPoland = doPolski;

            Assert.True(zamowienia.Dodaj(dane, null), zamowienia.ErrMsg);
            Assert.Equal("NOWY", baza.Wszystkie<DokumentOE>().Single().Pozycje.Single().AsortymentAktualny.Symbol);
        }

        // An offer line for a service with materials, none of them goods, in the sales unit or in
        // another unit of the service: the service's own position takes the shop price.
        [Theory]
        [InlineData("szt")]
        [InlineData("godz")]
        public void NexoOfferImportPricesServiceWithMaterialsWithoutGoods(string jms)
        {
            var zamowienia = NexoImportZamowien("nexo_oe_usluga_" + jms, out var baza, out var klient);
            var szt = baza.Wszystkie<JednostkaMiary>().Single();
            var jm = new JednostkaMiaryAsortymentu { JednostkaMiary = szt };
            var godz = new JednostkaMiaryAsortymentu { JednostkaMiary = baza.Dodaj(new JednostkaMiary { Symbol = "godz", Nazwa = "godzina" }) };
            var usluga = new Asortyment { Symbol = "MONT", Nazwa = "Montaż", Rodzaj = RodzajAsortymentu.Usluga, StawkaVatSprzedaz = baza.Wszystkie<StawkaVat>().First(), JednostkaSprzedazy = jm, PodstawowaJednostkaMiaryAsortymentu = jm };
            usluga.JednostkiMiar.Add(jm);
            usluga.JednostkiMiar.Add(godz);
            usluga.Materialy.Add(new SkladnikKompletu { Skladnik = baza.Dodaj(new Asortyment { Symbol = "DOJ", Nazwa = "Dojazd", Rodzaj = RodzajAsortymentu.Usluga }), Ilosc = 1 });
            baza.Dodaj(usluga);
            var dane = NexoZamowienie(klient, "SKLEP-6", new Linia { Symbol = "MONT", JMs = jms, Ilosc = 1, CenaBrutto = 12.3M, CenaNetto = 10M, VatW = 0.23M, VatS = "23" });
            dane.TypDokumentu = 16777216;

            Assert.True(zamowienia.Dodaj(dane, null), zamowienia.ErrMsg);
            Assert.Equal(10M, baza.Wszystkie<DokumentOE>().Single().Pozycje.Single().Cena.NettoPrzedRabatem);
        }

        // Shop lines with the same symbol, gross price, discount and VAT become one line with the
        // summed quantity and a recomputed value; skipped lines are never merged.
        [Fact]
        public void ImportMergesEqualShopLines()
        {
            var linie = new List<Linia>
            {
                new Linia { Symbol = "KUB", CenaNetto = 10M, CenaBrutto = 12.3M, VatW = 23, Ilosc = 2 },
                new Linia { Symbol = "KUB", CenaNetto = 10M, CenaBrutto = 12.3M, VatW = 23, Ilosc = 3 },
                new Linia { Symbol = "KUB", CenaNetto = 10M, CenaBrutto = 12.3M, VatW = 23, Ilosc = 1, Rabat = 5 },
                new Linia { Symbol = "KUB", CenaNetto = 10M, CenaBrutto = 12.3M, VatW = 23, Ilosc = 4, Pomin = true },
            };

            var wynik = ImportDokumentu.MergeLinie(linie);

            Assert.Equal(new decimal[] { 5, 1, 4 }, wynik.Select(l => l.Ilosc));
            Assert.Equal(50M, wynik[0].Wartosc);
        }

        // The attribute separator is a text setting and may be longer than one character: the
        // base symbol is the part before its first occurrence.
        [Fact]
        public void ImportCutsSymbolAtMultiCharacterAttributeSeparator()
        {
            Assert.Equal("KUB-1", emo.SharedCode.webAPI.Order.pomoc.CheckSymbol("KUB-1 // czerwony", "//"));
        }

        // With tax number validation on, an invalid NIP turns the order into a private receipt.
        [Theory]
        [InlineData("5260250274", true)]
        [InlineData("5260250275", false)]
        [InlineData("1111111111", false)]
        [InlineData("526025027", false)]
        public void ImportChecksTaxNumber(string nip, bool poprawny)
        {
            Assert.Equal(poprawny, ImportDokumentu.IsValidNIP(nip));
        }

        // The order discount is spread so that the lines add up to the total after discount: in a
        // culture with a dot decimal separator the rate read back from Rabat keeps its fraction, and
        // with the discount folded into the prices the gap left by rounding goes onto a line of
        // quantity 1.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ImportSpreadsOrderDiscountToTotal(bool bezRabatu)
        {
            var kultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var zDok = new bralaVik.web.dok { WartoscPoRabacieBrutto = 100.00M };
                zDok.Linie.Add(new bralaVik.web.dok_line { Symbol = "A", CenaBrutto = 33.33M, Ilosc = 3, VatW = 0.23M, Rabat = "0" });
                zDok.Linie.Add(new bralaVik.web.dok_line { Symbol = "B", CenaBrutto = 10.00M, Ilosc = 1, VatW = 0.23M, Rabat = "0" });
                var args = new object[] { zDok, false, bezRabatu };
                typeof(ImportDokumentu).GetMethod("PrzeliczRabatBezUslug", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new ImportDokumentu(), args);

                var linie = ((bralaVik.web.dok)args[0]).Linie.Cast<bralaVik.web.dok_line>().ToList();
                var suma = linie.Sum(l => Math.Round(l.CenaBrutto * (1 - decimal.Parse(l.Rabat, CultureInfo.InvariantCulture) / 100), 2) * l.Ilosc);
                Assert.Equal(100.00M, suma);
                Assert.All(linie, l => Assert.True(l.CenaBrutto > 0));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultura;
            }
        }

        // A line without a symbol stops the discount spread; the error reaches the import, which
        // fails, instead of the order going on with prices that don't add up to its total.
        [Fact]
        public void ImportDiscountSpreadPassesOnItsError()
        {
            var zDok = new bralaVik.web.dok { WartoscPoRabacieBrutto = 90.00M };
            zDok.Linie.Add(new bralaVik.web.dok_line { Symbol = null, CenaBrutto = 100.00M, Ilosc = 1, VatW = 0.23M, Rabat = "0" });
            var przelicz = typeof(ImportDokumentu).GetMethod("PrzeliczRabatBezUslug", BindingFlags.Instance | BindingFlags.NonPublic);

            var blad = Assert.Throws<TargetInvocationException>(() => przelicz.Invoke(new ImportDokumentu(), new object[] { zDok, false, false }));
            Assert.IsType<NullReferenceException>(blad.InnerException);
        }

        // A separator of several characters splits the symbol on its first character, and an
        // exclusion entry of spaces excludes no line.
        [Fact]
        public void ImportSplitsSymbolAndSkipsBlankExclusions()
        {
            Assert.Equal("ABC", pomoc.CheckSymbol("ABC--12", "--"));
            Assert.True(pomoc.CheckWyjatkiWykluczenia("Kabel USB", new[] { "zestaw", " " }));
            Assert.True(emo.SharedCode.webAPI.Order.pomoc.CheckWyjatkiWykluczenia("Kabel USB", new[] { "zestaw", " " }));
        }
        // Nexo goods receipts for drop-shipping lines in merged mode: two groups that differ only
        // in the net flag each get a receipt with their own line, not with every line of the
        // supplier, warehouse and currency.
        [Fact]
        public void NexoReceiptsTakeEachLineOnce()
        {
            var (pz, m1, m2, kubek) = NexoPZ("nexo_pz_grupy");
            var linie = new List<DropShippingOrder>
            {
                new DropShippingOrder { OrderNumber = "Z1", Distributor = "D", Warehouse = m1.Id, OrderWarehouse = m2.Id, Waluta = "PLN", Item = kubek.Id, SKU = "KUBEK", Qty = 1, PurchasePrice = 10, CenyNetto = true },
                new DropShippingOrder { OrderNumber = "Z2", Distributor = "D", Warehouse = m1.Id, OrderWarehouse = m2.Id, Waluta = "PLN", Item = kubek.Id, SKU = "KUBEK", Qty = 2, PurchasePrice = 10, CenyNetto = false },
            };

            var wynik = pz.AddPZ(linie, false);

            Assert.All(wynik, m => Assert.True(m.Result, m.Msg));
            var przyjecia = BazaDanych.Podaj("localhost", "nexo_pz_grupy").Wszystkie<DokumentPZ>().ToList();
            Assert.Equal(2, przyjecia.Count);
            Assert.Equal(new decimal[] { 1, 2 }, przyjecia.Select(d => d.Pozycje.Sum(p => p.Ilosc)).OrderBy(i => i));
        }

        // When the transfer from one warehouse fails, the receipts are removed and the failure is
        // reported, even though the transfer from a later warehouse is saved.
        [Fact]
        public void NexoReceiptsAreUndoneWhenATransferFails()
        {
            var (pz, m1, m2, kubek) = NexoPZ("nexo_pz_mm");
            var linie = new List<DropShippingOrder>
            {
                new DropShippingOrder { OrderNumber = "Z1", Distributor = "D", Warehouse = m2.Id, OrderWarehouse = m2.Id, Waluta = "PLN", Item = kubek.Id, SKU = "KUBEK", Qty = 1, PurchasePrice = 10 },
                new DropShippingOrder { OrderNumber = "Z1", Distributor = "D", Warehouse = m1.Id, OrderWarehouse = m2.Id, Waluta = "PLN", Item = kubek.Id, SKU = "KUBEK", Qty = 2, PurchasePrice = 10 },
            };

            var wynik = pz.AddPZ(linie, true);

            Assert.Contains(wynik, m => !m.Result);
            Assert.DoesNotContain(wynik, m => m.Result);
            Assert.Empty(BazaDanych.Podaj("localhost", "nexo_pz_mm").Wszystkie<DokumentPZ>());
        }

        // The web API order writer (ERP code 7) sends each line's own order field with an order
        // (ZD) or a transfer (MM), and reports the service's 200 answer as a success.
        [Fact]
        public void WebApiOrderWriterSendsLineOrderAndReportsSuccess()
        {
            using (var serwer = new Serwer((p, z) => (200, "{\"Linias\":[]}")))
            {
                IZamowienia zamowienia = Fabryka.GetZamowienia(7);
                zamowienia.Conn = "sesja-1";
                zamowienia.UrlAPI = serwer.Api;
                var dokumenty = new List<emo.SharedCode.webAPI.Order.Dokumenty.Dokument>
                {
                    new emo.SharedCode.webAPI.Order.Dokumenty.Dokument { Linie = new List<Linia> { new Linia { Symbol = "KUBEK", Ilosc = 1, JM = 2, Order = 5 } } }
                };

                var zd = zamowienia.DodajZD(dokumenty, null);
                var mm = zamowienia.DodajMM(dokumenty, null);

                Assert.True(zd.Result, zamowienia.ErrMsg);
                Assert.True(mm.Result, zamowienia.ErrMsg);
                Assert.Contains("\"Order\":5", serwer.Do("/api/order/addZD").Single());
                Assert.Contains("\"Order\":5", serwer.Do("/api/order/addMM").Single());
            }
        }

        private static (lormeVan.Set.PZ.IPZ, Magazyn, Magazyn, Asortyment) NexoPZ(string nazwaBazy)
        {
            var baza = BazaDanych.Podaj("localhost", nazwaBazy);
            baza.DodajOperatora("Szef", "");
            baza.Dodaj(new KonfiguracjaDokumentow { Klucz = "PrzyjecieZewnetrzne", Symbol = "PZ", Nazwa = "Przyjęcie zewnętrzne" });
            baza.Dodaj(new KonfiguracjaDokumentow { Klucz = "PrzyjecieMiedzymagazynowe", Symbol = "MMP", Nazwa = "Przyjęcie międzymagazynowe" });
            baza.Dodaj(new Waluta { Symbol = "PLN" });
            var m1 = baza.Dodaj(new Magazyn { Symbol = "M1", Nazwa = "Dostawcy" });
            var m2 = baza.Dodaj(new Magazyn { Symbol = "M2", Nazwa = "Sklep" });
            var kubek = baza.Dodaj(new Asortyment { Symbol = "KUBEK", Nazwa = "Kubek" });
            var uchwyt = new MenedzerPolaczen().Polacz(DanePolaczenia.Jawne("localhost", nazwaBazy, true), ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", ""));
            var pz = Fabryka.GetPZ(2);
            pz.Conn = uchwyt;
            return (pz, m1, m2, kubek);
        }

        // Navireo (ERP code 6): when the program object for the queued rotation transfer can't be
        // started (here there is no COM), the run reports the failure instead of ending the process.
        [Fact]
        public void NavireoRotationTransferThatCannotStartReportsFailure()
        {
            IZamowienia zamowienia = Fabryka.GetZamowienia(6);
            zamowienia.ConnectionInfo = new ConnectionInfo { Przekazano = true, Server = "localhost", DatabaseName = "navireo_mm", AppUserName = "Szef", AppPassword = "haslo", IsWindowsAuthentication = true };
            zamowienia.DodajMMDoKolejki(new emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji { TowarId = 1, Magazyn = 2, MagazynOdbiorczy = 1, StanPrzeliczonyPodMM = 3 });
            var ustawienia = new Opcje.MM();
            ustawienia.KolejnoscMagazynow.Add(new ImportDokumentu.WarehouseOrder { Magazyn = 2, Order = 1 });

            Assert.False(zamowienia.WykonajMMPoRotacji(ustawienia, "ZAM 1/2026"));
            Assert.False(string.IsNullOrEmpty(zamowienia.ErrMsg));
        }
    }
}
