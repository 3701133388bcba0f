/*
 * Tests for the fiscal printer factory and for the invoice writers that LormeVan's factory returns
 * for nexo (code 2), the web API (code 7) and Subiekt GT (code 1). Most tests seed a database
 * under their own name with the documents, warehouses and rates a case uses, then log an operator
 * in. Each test passes an invoice or flag to the writer and checks the saved data, not only the
 * returned message. A shared builder gives one invoice whose document type each test chooses. A
 * local HTTP server stands in for the web service.
 */
using System.Collections.Generic;
using System.Linq;
using lormeVan.Fiscalization.Interface;
using lormeVan.Set.Faktury;
using Xunit;

namespace Tests
{
    public class LormeVanInvoiceTests
    {
        /// <summary>
        /// One invoice with id 7 and a single line of 2 mugs at 12.30 gross (10 net, 23% VAT), so
        /// the gross total is 2 × 12.30 = 24.60. The argument goes into IsAdditionalType, which
        /// these tests use as the document type: 0 for an invoice, 5, 9 for a WZ correction and 10
        /// for a sales correction.
        /// </summary>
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

        /// <summary>
        /// Maker codes 1, 2 and 3 select the Posnet, Elzab and Novitius drivers.
        /// </summary>
        [Theory]
        [InlineData(1, "Posnet")]
        [InlineData(2, "Elzab")]
        [InlineData(3, "Novitius")]
        public void MakeReceipt_picks_the_driver_of_the_maker_code(int producent, string sterownik)
        {
            // Only the runtime class name is compared, so renaming a driver class breaks this
            // test.
            Assert.Equal(sterownik, Fabryka.MakeReceipt(producent).GetType().Name);
        }

        [Fact]
        public void Unknown_fiscal_printer_refuses_receipt_and_connection_test()
        {
            // Code 0 matches none of the makers, so the returned driver refuses every call.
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
            // Slots are counted from 1: 10000 sits at array position 4 and gives slot 5, while "0"
            // takes the first zero, at position 3, which gives slot 4.
            Assert.Equal(5, (int)getVAT.Invoke(elzab, new object[] { 0, "zw", stawki }));
            Assert.Equal(4, (int)getVAT.Invoke(elzab, new object[] { 0, "0", stawki }));
        }

        [Fact]
        public void Posnet_without_its_driver_library_reports_an_error_instead_of_throwing()
        {
            // The driver library can't load here, so the call must come back with Error set and a
            // message instead of an exception.
            var wynik = Fabryka.MakeReceipt(1).AddReceipt(new Parametr { TypeConnection = Connection.RS232, Name = "COM1", Speed = 9600 },
                new List<Line> { new Line { Name = "Kubek", Price = 1, Qty = 1, VAT = "23" } });
            Assert.True(wynik.Error);
            Assert.False(string.IsNullOrEmpty(wynik.Msg));
        }

        [Fact]
        public void Nexo_invoice_writer_saves_the_invoice_it_was_given()
        {
            // The same database name is passed to the connection below, so the writer sees the
            // configuration, payment form, rate, country and warehouse seeded here.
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
            // The warehouse id and the payment name must match the seeded Magazyn and
            // FormaPlatnosci "Przelew".
            doc.Magazyn = magazyn.Id;
            doc.Payment = "Przelew";
            var wynik = faktura.AddInvoice(doc);

            Assert.True(wynik.Result, wynik.Msg);
            var fs = baza.Wszystkie<InsERT.Moria.ModelDanych.DokumentDS>().Single(d => d.Id == wynik.Id);
            // On success, Msg carries the full number of the saved document.
            Assert.Equal(wynik.Msg, fs.NumerWewnetrzny.PelnaSygnatura);
            Assert.Equal("5250000000", fs.Podmiot.NIP);
            var pozycja = fs.Pozycje.Single();
            Assert.Equal("KUBEK", pozycja.AsortymentAktualny.Symbol);
            Assert.Equal(2, pozycja.Ilosc);
            // The line has no discount, so the gross price after discount stays the shop's 12.30.
            Assert.Equal(12.30m, pozycja.Cena.BruttoPoRabacie);
        }

        /// <summary>
        /// Adds the operator and logs into the database of the given name, which the caller must
        /// already have seeded under that same name.
        /// </summary>
        private static InsERT.Moria.Sfera.Uchwyt NexoSesja(string nazwaBazy)
        {
            InsERT.Moria.Sfera.BazaDanych.Podaj("local", nazwaBazy).DodajOperatora("Szef", "haslo");
            var uchwyt = new InsERT.Moria.Sfera.MenedzerPolaczen().Polacz(InsERT.Moria.Sfera.DanePolaczenia.Jawne("local", nazwaBazy, true), InsERT.Mox.Product.ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", "haslo"));
            return uchwyt;
        }

        // A flag put on a sales document (type 2) or an order (type 16) reports success with "OK".
        [Fact]
        public void Nexo_invoice_writer_reports_a_flag_it_has_put_as_done()
        {
            var baza = InsERT.Moria.Sfera.BazaDanych.Podaj("local", "nexo_flagi");
            var flaga = baza.Dodaj(new InsERT.Moria.ModelDanych.FlagaWlasna { Nazwa = "Wysłano" });
            var fs = baza.Dodaj(new InsERT.Moria.ModelDanych.DokumentDS());
            var zk = baza.Dodaj(new InsERT.Moria.ModelDanych.DokumentZK());
            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(2);
            faktura.Conn = NexoSesja("nexo_flagi");

            // Type 2 addresses a sales document and type 16 an order, each found by its own
            // DocumentId.
            var wynikFs = faktura.AddFlag(new FlagInput { FlagID = flaga.Id, TypeDocument = 2, DocumentId = fs.Id });
            var wynikZk = faktura.AddFlag(new FlagInput { FlagID = flaga.Id, TypeDocument = 16, DocumentId = zk.Id });

            Assert.True(wynikFs.Result, wynikFs.Msg);
            Assert.Equal("OK", wynikFs.Msg);
            Assert.True(wynikZk.Result, wynikZk.Msg);
            // The seeded document objects are the ones the writer updates, so the flag shows on
            // them directly.
            Assert.Same(flaga, fs.FlagaWlasna);
            Assert.Same(flaga, zk.FlagaWlasna);
        }

        // Through the web API (code 7) the flag's outcome is the service's answer.
        [Fact]
        public void Web_api_invoice_writer_reports_the_flag_the_service_accepted()
        {
            // The server answers every request with 200 and this JSON, so Result, Id and Msg come
            // straight from the service.
            using (var serwer = new Serwer((p, z) => (200, "{\"Result\":true,\"Id\":5,\"Msg\":\"OK\"}")))
            {
                IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(7);
                faktura.Conn = "sesja-1";
                faktura.UrlAPI = serwer.Api;

                var wynik = faktura.AddFlag(new FlagInput { FlagID = 3, TypeDocument = 2, DocumentId = 5 });

                // Exactly one request is made, and its record starts with the path followed by a
                // space.
                Assert.StartsWith("/api/Invoice/addFlag ", serwer.Zapytania.Single());
                Assert.True(wynik.Result, wynik.Msg);
                Assert.Equal(5, wynik.Id);
            }
        }

        // A WZ correction (type 9) sent with the given invoice lines for a WZ of the given goods (symbol, quantity) in a
        // fresh nexo database; the WZ's id comes back in wzId.
        private static lormeVan.Set.Faktury.Message KorektaWZ(string nazwaBazy, List<Lines> linie, out InsERT.Moria.Sfera.BazaDanych baza, out int wzId, params (string Symbol, decimal Ilosc)[] naWZ)
        {
            // The WZ is built and saved through the Sfera object, creating a product for each
            // symbol given. The correction then points at the WZ through CurrentWZ.
            baza = InsERT.Moria.Sfera.BazaDanych.Podaj("local", nazwaBazy);
            var konfiguracja = baza.Dodaj(new InsERT.Moria.ModelDanych.KonfiguracjaDokumentow { Klucz = "WydanieZewnetrzne", Symbol = "WZ", Nazwa = "Wydanie zewnętrzne" });
            var magazyn = baza.Dodaj(new InsERT.Moria.ModelDanych.Magazyn { Symbol = "MAG", Nazwa = "Główny" });
            var uchwyt = NexoSesja(nazwaBazy);
            using (var wz = uchwyt.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IWydaniaZewnetrzne>().Utworz(konfiguracja))
            {
                foreach (var (symbol, ilosc) in naWZ)
                    wz.Pozycje.Dodaj(baza.Dodaj(new InsERT.Moria.ModelDanych.Asortyment { Symbol = symbol, Nazwa = symbol }), ilosc, null);
                Assert.True(wz.Zapisz());
                wzId = wz.Dane.Id;
            }

            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(2);
            faktura.Conn = uchwyt;
            faktura.Dane = new lormeVan.Set.Connection.Wejcie();
            var doc = Dokument(9);
            doc.Magazyn = magazyn.Id;
            doc.CurrentWZ = wzId;
            doc.Lines = linie;
            return faktura.AddInvoice(doc);
        }

        // A WZ correction for an invoice with fewer lines than the WZ lowers the
        // quantities and drops the lines the invoice no longer has, but keeps the delivery cost
        // line that the invoice sends as KOSZTYDOSTAWY.
        [Fact]
        public void Nexo_WZ_correction_keeps_the_delivery_cost_line()
        {
            // The WZ holds KUBEK 2, TALERZ 1 and "Koszty Dostawy" 1. The invoice holds KUBEK 1 and
            // KOSZTYDOSTAWY 1, so TALERZ goes, KUBEK drops to 1, and the delivery line stays even
            // though its symbol is spelled differently.
            var wynik = KorektaWZ("nexo_wz_korekta", new List<Lines> { new Lines { SKU = "KUBEK", Qty = 1 }, new Lines { SKU = "KOSZTYDOSTAWY", Qty = 1 } },
                out var baza, out int wzId, ("KUBEK", 2), ("TALERZ", 1), ("Koszty Dostawy", 1));

            Assert.True(wynik.Result, wynik.Msg);
            var pozycje = baza.Wszystkie<InsERT.Moria.ModelDanych.DokumentWZ>().Single(d => d.Id == wzId).Pozycje;
            // An ordinal sort makes the check independent of position order: 'U' (85) sorts before
            // 'o' (111), so "KUBEK:1" comes before "Koszty Dostawy:1".
            Assert.Equal(new[] { "KUBEK:1", "Koszty Dostawy:1" }, pozycje.Select(p => p.AsortymentAktualny.Symbol + ":" + p.Ilosc.ToString("0")).OrderBy(x => x, System.StringComparer.Ordinal));
        }

        // An invoice of as many lines as the WZ, two of them the same, matches one WZ line twice:
        // the WZ is not deleted, the WZ line the invoice lacks is removed.
        [Fact]
        public void Nexo_WZ_correction_with_a_repeated_line_keeps_the_WZ()
        {
            // Both the invoice and the WZ have two lines. The invoice's two KUBEK lines must not
            // be taken as a full match that deletes the WZ.
            var wynik = KorektaWZ("nexo_wz_powtorka", new List<Lines> { new Lines { SKU = "KUBEK", Qty = 1 }, new Lines { SKU = "KUBEK", Qty = 1 } },
                out var baza, out int wzId, ("KUBEK", 1), ("TALERZ", 1));

            Assert.True(wynik.Result, wynik.Msg);
            var pozostala = baza.Wszystkie<InsERT.Moria.ModelDanych.DokumentWZ>().SingleOrDefault(d => d.Id == wzId);
            Assert.NotNull(pozostala);
            Assert.Equal("KUBEK", pozostala.Pozycje.Single().AsortymentAktualny.Symbol);
        }

        // A sales correction (type 10) writes the custom fields it was given into the fields
        // defined for sales documents.
        [Fact]
        public void Nexo_sales_correction_writes_its_custom_fields()
        {
            var baza = InsERT.Moria.Sfera.BazaDanych.Podaj("local", "nexo_korekta_pola");
            baza.Dodaj(new InsERT.Moria.ModelDanych.KonfiguracjaDokumentow { Klucz = "FakturaVAT", Symbol = "FS", Nazwa = "Faktura VAT" });
            baza.Dodaj(new InsERT.Moria.ModelDanych.FormaPlatnosci { Nazwa = "Przelew" });
            baza.Dodaj(new InsERT.Moria.ModelDanych.StawkaVat { Stawka = 23 });
            baza.Dodaj(new InsERT.Moria.ModelDanych.Panstwo { Nazwa = "Polska", KodPanstwaUE = "PL", CzlonekUE = true });
            // The custom field is defined for DokumentDS as text, and its name is the one the
            // correction sends in PolaWlasne.
            baza.Dodaj(new InsERT.Moria.PolaWlasne2.ZaawansowanePoleWlasne { TypEncji = typeof(InsERT.Moria.ModelDanych.DokumentDS), Nazwa = "Numer zwrotu", Typ = InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Tekstowy });
            var magazyn = baza.Dodaj(new InsERT.Moria.ModelDanych.Magazyn { Symbol = "MAG", Nazwa = "Główny" });
            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(2);
            faktura.Conn = NexoSesja("nexo_korekta_pola");
            faktura.Dane = new lormeVan.Set.Connection.Wejcie();
            var fv = Dokument(0);
            fv.Magazyn = magazyn.Id;
            fv.Payment = "Przelew";
            var faktur = faktura.AddInvoice(fv);
            Assert.True(faktur.Result, faktur.Msg);

            var kor = Dokument(10);
            kor.Magazyn = magazyn.Id;
            // The correction refers to the invoice saved just above by its returned Id and lowers
            // the quantity from 2 to 1.
            kor.IdFAZal = faktur.Id;
            kor.Lines[0].Qty = 1;
            kor.PolaWlasne = new List<lormeVan.Set.Zamowienia.UwagiPolaWlasne> { new lormeVan.Set.Zamowienia.UwagiPolaWlasne { Pole = "Numer zwrotu", Wartosc = "RMA-5" } };
            var wynik = faktura.AddInvoice(kor);

            Assert.True(wynik.Result, wynik.Msg);
            var korekta = baza.Wszystkie<InsERT.Moria.ModelDanych.DokumentDS>().Single(d => d.Id == wynik.Id);
            Assert.Equal("RMA-5", korekta.WartosciPolWlasnych["Numer zwrotu"]);
        }

        [Fact]
        public void SubiektGT_invoice_writer_saves_the_invoice_through_Sfera_GT()
        {
            var baza = InsERT.BazaGT.Podaj("local", "gt_fs");
            InsERT.BazaGT.DodajOperatora("local", "gt_fs", 1, "Szef", "haslo");
            // The product's SprzedazVatId uses this same key, which links the product to the 23%
            // rate.
            baza.StawkiVat[100001] = 23;
            new InsERT.TowarKlasa(baza) { Symbol = "KUBEK", Nazwa = "Kubek", SprzedazVatId = 100001 }.Zapisz();
            // This is the only contractor, and its NIP equals the invoice customer's TAXID.
            var kontrahent = new InsERT.KontrahentKlasa { id = baza.NowyId(), Symbol = "K1", Nip = "5250000000" };
            baza.Kontrahenci.Add(kontrahent);

            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(1);
            // The Subiekt GT writer takes ConnectionInfo rather than Conn. The operator name and
            // password match the ones seeded above.
            faktura.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo { Server = "local", DatabaseName = "gt_fs", AppUserName = "Szef", AppPassword = "haslo", IsWindowsAuthentication = true };
            var wynik = faktura.AddInvoice(Dokument(0));

            Assert.True(wynik.Result, wynik.Msg);
            var fs = (InsERT.SuDokumentKlasa)baza.Dokumenty.Single(d => d.Identyfikator == wynik.Id);
            Assert.StartsWith("FS ", wynik.Msg);
            // BazaGT.Id turns the document's KontrahentId into a value comparable with the
            // contractor's id.
            Assert.Equal(kontrahent.id, InsERT.BazaGT.Id(fs.KontrahentId));
            Assert.Equal(2, fs.pozycje.Single().IloscJm);
            Assert.Equal(12.30m, fs.pozycje.Single().CenaBruttoPrzedRabatem);
            // No payment form is set, so the whole gross total of 2 × 12.30 = 24.60 is booked as
            // cash.
            Assert.Equal(24.60m, fs.PlatnoscGotowkaKwota);
        }

        [Fact]
        public void SubiektGT_invoice_writer_refuses_other_documents_and_a_session_it_cannot_open()
        {
            IFaktura faktura = lormeVan.Set.Fabryka.GetInvoice(1);
            // No operator "nikt" exists in this database, so no session can be opened.
            faktura.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo { Server = "local", DatabaseName = "gt_test", AppUserName = "nikt", AppPassword = "x", IsWindowsAuthentication = true };

            // Type 5 is refused with "Nie zaimplementowano", and the refusal still carries the
            // invoice's id 7 as ShopId.
            var wz = faktura.AddInvoice(Dokument(5));
            var fs = faktura.AddInvoice(Dokument(0));

            Assert.False(wz.Result);
            Assert.Equal("Nie zaimplementowano", wz.Msg);
            Assert.Equal(7, wz.ShopId);
            Assert.False(fs.Result);
            // A failed save reports Id 0.
            Assert.Equal(0, fs.Id);
            Assert.StartsWith("Brak połączenia z Subiekt GT.", fs.Msg);
        }
    }
}
