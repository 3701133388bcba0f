using System.Collections.Generic;
using System.Linq;
using lormeVan.Fiscalization.Interface;
using lormeVan.Set.Faktury;
using Xunit;

namespace Tests
{
    public class LormeVanInvoiceTests
    {
        private static Invoice Dokument(int rodzaj)
        {
            return new Invoice
            {
                InvoiceId = 7,
                Numer = "FV 7/2024",
                IsAdditionalType = rodzaj,
                Currency = "PLN",
                Magazyn = 1,
                Customer = new Customer { FullName = "Jan Kowalski", CompanyName = "Kowalski sp. z o.o.", TAXID = "5250000000", Address = "Polna 1", PostalCode = "00-001", City = "Warszawa", Country = "PL" },
                Lines = new List<Lines> { new Lines { SKU = "KUBEK", Name = "Kubek", Qty = 2, Gross = 12.30m, Net = 10m, VAT = 23 } }
            };
        }

        [Theory]
        [InlineData(1, "Posnet")]
        [InlineData(2, "Elzab")]
        [InlineData(3, "Novitius")]
        public void MakeReceipt_picks_the_driver_of_the_maker_code(int producent, string sterownik)
        {
            Assert.Equal(sterownik, Fabryka.MakeReceipt(producent).GetType().Name);
        }

        [Fact]
        public void Unknown_fiscal_printer_refuses_receipt_and_connection_test()
        {
            IKasa kasa = Fabryka.MakeReceipt(0);
            var paragon = kasa.AddReceipt(new Parametr(), new List<Line> { new Line { Name = "Kubek", Price = 1, Qty = 1, VAT = "23" } });
            var test = kasa.CheckConnection(new Parametr());
            Assert.True(paragon.Error);
            Assert.True(test.Error);
            Assert.Equal("Błędnie wybrana kasa.", paragon.Msg);
        }

        // Elzab picks the VAT letter from the rate table it read from the device (hundredths, 10000
        // marks the exempt rate): an exempt "zw" line gets the exempt slot, not the first empty one.
        [Fact]
        public void Elzab_maps_an_exempt_line_to_the_exempt_rate_slot()
        {
            var elzab = Fabryka.MakeReceipt(2);
            var getVAT = elzab.GetType().GetMethod("getVAT", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            int[] stawki = { 2300, 800, 500, 0, 10000, 0, 0 };
            Assert.Equal(5, (int)getVAT.Invoke(elzab, new object[] { 0, "zw", stawki }));
            Assert.Equal(4, (int)getVAT.Invoke(elzab, new object[] { 0, "0", stawki }));
        }

        [Fact]
        public void Posnet_without_its_driver_library_reports_an_error_instead_of_throwing()
        {
            var wynik = Fabryka.MakeReceipt(1).AddReceipt(new Parametr { TypeConnection = Connection.RS232, Name = "COM1", Speed = 9600 },
                new List<Line> { new Line { Name = "Kubek", Price = 1, Qty = 1, VAT = "23" } });
            Assert.True(wynik.Error);
            Assert.False(string.IsNullOrEmpty(wynik.Msg));
        }

        [Fact]
        public void Nexo_invoice_writer_saves_the_invoice_it_was_given()
        {
            var baza = InsERT.Moria.Sfera.BazaDanych.Podaj("local", "nexo_fv");
            baza.DodajOperatora("Szef", "haslo");
            baza.Dodaj(new InsERT.Moria.ModelDanych.KonfiguracjaDokumentow { Klucz = "FakturaVAT", Symbol = "FS", Nazwa = "Faktura VAT" });
            baza.Dodaj(new InsERT.Moria.ModelDanych.FormaPlatnosci { Nazwa = "Przelew" });
            baza.Dodaj(new InsERT.Moria.ModelDanych.StawkaVat { Stawka = 23 });
            baza.Dodaj(new InsERT.Moria.ModelDanych.Panstwo { Nazwa = "Polska", KodPanstwaUE = "PL", CzlonekUE = true });
            var magazyn = baza.Dodaj(new InsERT.Moria.ModelDanych.Magazyn { Symbol = "MAG", Nazwa = "Główny" });
            var uchwyt = new InsERT.Moria.Sfera.MenedzerPolaczen().Polacz(InsERT.Moria.Sfera.DanePolaczenia.Jawne("local", "nexo_fv", true), InsERT.Mox.Product.ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", "haslo"));

            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(2);
            faktura.Conn = uchwyt;
            faktura.Dane = new lormeVan.Set.Connection.Wejcie();
            var doc = Dokument(0);
            doc.Magazyn = magazyn.Id;
            doc.Payment = "Przelew";
            var wynik = faktura.AddInvoice(doc);

            Assert.True(wynik.Result, wynik.Msg);
            var fs = baza.Wszystkie<InsERT.Moria.ModelDanych.DokumentDS>().Single(d => d.Id == wynik.Id);
            Assert.Equal(wynik.Msg, fs.NumerWewnetrzny.PelnaSygnatura);
            Assert.Equal("5250000000", fs.Podmiot.NIP);
            var pozycja = fs.Pozycje.Single();
            Assert.Equal("KUBEK", pozycja.AsortymentAktualny.Symbol);
            Assert.Equal(2, pozycja.Ilosc);
            Assert.Equal(12.30m, pozycja.Cena.BruttoPoRabacie);
        }

        [Fact]
        public void SubiektGT_invoice_writer_saves_the_invoice_through_Sfera_GT()
        {
            var baza = InsERT.BazaGT.Podaj("local", "gt_fs");
            InsERT.BazaGT.DodajOperatora("local", "gt_fs", 1, "Szef", "haslo");
            baza.StawkiVat[100001] = 23;
            new InsERT.TowarKlasa(baza) { Symbol = "KUBEK", Nazwa = "Kubek", SprzedazVatId = 100001 }.Zapisz();
            var kontrahent = new InsERT.KontrahentKlasa { id = baza.NowyId(), Symbol = "K1", Nip = "5250000000" };
            baza.Kontrahenci.Add(kontrahent);

            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(1);
            faktura.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo { Server = "local", DatabaseName = "gt_fs", AppUserName = "Szef", AppPassword = "haslo", IsWindowsAuthentication = true };
            var wynik = faktura.AddInvoice(Dokument(0));

            Assert.True(wynik.Result, wynik.Msg);
            var fs = (InsERT.SuDokumentKlasa)baza.Dokumenty.Single(d => d.Identyfikator == wynik.Id);
            Assert.StartsWith("FS ", wynik.Msg);
            Assert.Equal(kontrahent.id, InsERT.BazaGT.Id(fs.KontrahentId));
            Assert.Equal(2, fs.pozycje.Single().IloscJm);
            Assert.Equal(12.30m, fs.pozycje.Single().CenaBruttoPrzedRabatem);
            Assert.Equal(24.60m, fs.PlatnoscGotowkaKwota);
        }

        [Fact]
        public void SubiektGT_invoice_writer_refuses_other_documents_and_a_session_it_cannot_open()
        {
            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(1);
            faktura.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo { Server = "local", DatabaseName = "gt_test", AppUserName = "nikt", AppPassword = "x", IsWindowsAuthentication = true };

            var wz = faktura.AddInvoice(Dokument(5));
            var fs = faktura.AddInvoice(Dokument(0));

            Assert.False(wz.Result);
            Assert.Equal("Nie zaimplementowano", wz.Msg);
            Assert.Equal(7, wz.ShopId);
            Assert.False(fs.Result);
            Assert.Equal(0, fs.Id);
            Assert.StartsWith("Brak połączenia z Subiekt GT.", fs.Msg);
        }
    }
}
