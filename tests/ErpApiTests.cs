using System.Data.SqlClient;
using erp_api;
using erp_api.wapro.dokumenty;
using erp_api.wapro.kontrahenci;
using Xunit;

namespace Tests
{
    public class ErpApiTests
    {
        // Part 001 asks the WAPRO writers with TrybPracy.Dodaj, Dodawanie and EdycjaPelna, while each
        // writer tests only one spelling: every mode that means "add" or "edit" must reach the write
        // (here it fails at the missing server and says so), and an old database version reports
        // success without writing.
        [Fact]
        public void AddAndEditModesReachTheWaproWriters()
        {
            var forma = new formaDostawy(new SqlConnection(), null) { Nazwa = "Kurier" };
            Assert.True(forma.WybierzAkcje(16.7M, TrybPracy.Dodaj));
            Assert.False(forma.WybierzAkcje(16.7714M, TrybPracy.Dodaj));

            var adr = new adres(new SqlConnection(), null) { Adr_TypAdresu = 1 };
            Assert.False(adr.WybierzAkcje(16.7714M, TrybPracy.EdycjaPelna));

            var kh = new kontrahent(new SqlConnection(), null) { Kh_Symbol = "Kowalski Jan" };
            Assert.False(kh.WybierzAkcje(21.8202M, TrybPracy.Dodawanie));
            Assert.False(string.IsNullOrEmpty(kh.ErrMsg));
            Assert.True(kh.WybierzAkcje(21.8202M, TrybPracy.Usun));
        }

        // Adding a product model must leave the product's own id alone, or later updates of the
        // product go to the model's id.
        [Fact]
        public void AddingAModelKeepsTheProductId()
        {
            var produkt = new subiekt_api.pro.Produkt { Conn = new SqlConnection(), Tw_id = 5 };
            Assert.False(produkt.DodajModel("Buty"));
            Assert.Equal(5, produkt.Tw_id);
        }

        // A failed category branch add leaves the level as it was, so the next add is not shallower.
        [Fact]
        public void FailedCategoryAddKeepsTheLevel()
        {
            var kat = new erp_api.wapro.kategorie.kategoria(new SqlConnection(), null) { Kat_Poziom = 2 };
            Assert.False(kat.Dodaj());
            Assert.Equal(2, kat.Kat_Poziom);
        }

        // A failed load of the stored record is kept in the loaded object's ErrMsg, so the caller
        // does not save the unfilled object over the stored one.
        [Fact]
        public void FailedLoadIsKeptInErrMsg()
        {
            var kontr = new subiekt_api.kontr.Kontrahent();
            subiekt_api.kontr.Kontrahent.Przypisz(5, kontr, new SqlConnection(), null, string.Empty);
            Assert.False(string.IsNullOrEmpty(kontr.ErrMsg));

            var cena = new subiekt_api.pro.Ceny();
            subiekt_api.pro.Ceny.Przypisz(5, cena, new SqlConnection(), null, string.Empty);
            Assert.False(string.IsNullOrEmpty(cena.ErrMsg));
        }

        // A failed save of an extra unit of measure reports failure, not success.
        [Fact]
        public void FailedExtraUnitSaveReportsFailure()
        {
            var jednostka = new subiekt_api.pro.DodatkowaJednostka { Conn = new SqlConnection() };
            Assert.False(jednostka.Dodaj(5, "op.", 10M));
            Assert.False(jednostka.ZmienProdukt(5, "op."));
            Assert.False(string.IsNullOrEmpty(jednostka.ErrMsg));
        }
    }
}
