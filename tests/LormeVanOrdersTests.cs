using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.Product;
using lormeVan.Set;
using lormeVan.Set.Zamowienia;
using Xunit;
using Linia = emo.SharedCode.webAPI.Order.Dokumenty.Linia;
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
    }
}
