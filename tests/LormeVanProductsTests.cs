using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.Product;
using lormeVan.Get.Query;
using lormeVan.Set;
using lormeVan.Set.Kategoria;
using lormeVan.Set.Produkty;
using Xunit;
using Cena = lormeVan.Set.Produkty.Cena;

namespace Tests
{
    public class LormeVanProductsTests
    {
        private static Uchwyt Zaloguj(string nazwaBazy)
        {
            BazaDanych.Podaj("localhost", nazwaBazy).DodajOperatora("Szef", "");
            var uchwyt = new MenedzerPolaczen().Polacz(DanePolaczenia.Jawne("localhost", nazwaBazy, true), ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", ""));
            return uchwyt;
        }

        // The nexo product writer (ERP code 2) creates a new product through the Sfera stand-in with
        // the shop's symbol, name and configured suffix, the VAT rate of the given percentage, the
        // unit and the purchase price, marked for the web shop.
        [Fact]
        public void NexoProductWriterSavesNewProduct()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_produkty");
            var vat = baza.Dodaj(new StawkaVat { Symbol = "23", Stawka = 0.23M });
            baza.Dodaj(new Waluta { Symbol = "PLN" });

            iProdukty produkty = Fabryka.GetProdukt(2);
            produkty.Conn = Zaloguj("nexo_produkty");
            produkty.Konfiguracja = new Ustawienia { Typ = TypAktualizacji.Wszystko, ProductPrefix = "X1" };
            bool wynik = produkty.Dodaj(new Produkt
            {
                Symbol = "KUB-1", Nazwa = "Kubek", KrotkiOpis = "Kubek 300 ml", Opis = "Kubek", JM = "szt", StawkaVAT = 23,
                Dostawca = string.Empty, Producent = string.Empty, EAN = string.Empty, Ceny = new Cena { Zakupu = 12.5M, Detal = 20M }
            });

            Assert.True(wynik, produkty.ErrMsg);
            var zapisany = baza.Wszystkie<Asortyment>().Single(a => a.Symbol == "KUB-1");
            Assert.Equal(produkty.TowarId, zapisany.Id);
            Assert.Equal("Kubek X1", zapisany.Nazwa);
            Assert.Equal("Kubek 300 ml", zapisany.Opis);
            Assert.Same(vat, zapisany.StawkaVatSprzedaz);
            Assert.Equal(12.5M, zapisany.CenaEwidencyjna);
            Assert.Equal("szt", zapisany.PodstawowaJednostkaMiaryAsortymentu.JednostkaMiary.Symbol);
            Assert.True(zapisany.SklepInternetowy);
        }

        // The nexo category writer keeps a shop category as the feature "kat:<id>:<name>" cut to 50
        // characters from the front of the name, and finds it again instead of adding it twice.
        [Fact]
        public void NexoCategoryWriterKeepsOneFeaturePerCategory()
        {
            iKategoria kategorie = Fabryka.GetKategoria(2);
            kategorie.Conn = Zaloguj("nexo_kategorie");
            var dane = new Dane { Id = 1234, Nazwa = "Akcesoria kuchenne i naczynia do parzenia kawy oraz herbaty" };

            int id = kategorie.SprawdzDodajZmien(dane);

            Assert.True(id > 0, kategorie.ErrMsg);
            Assert.Equal(id, kategorie.SprawdzDodajZmien(dane));
            var cecha = BazaDanych.Podaj("localhost", "nexo_kategorie").Wszystkie<CechaAsortymentu>().Single();
            Assert.Equal(id, cecha.Id);
            Assert.Equal("kat:1234: i naczynia do parzenia kawy oraz herbaty", cecha.Nazwa);
            Assert.Equal(50, cecha.Nazwa.Length);
        }

        // The nexo parameter writer keeps a parameter value as the feature "ppwe:<parameter>:<value>"
        // on the product; the same value given again is accepted without a second feature.
        [Fact]
        public void NexoParameterWriterAcceptsAValueTheProductAlreadyHas()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_parametry");
            var kubek = baza.Dodaj(new Asortyment { Symbol = "KUB-1", Nazwa = "Kubek" });
            var parametry = Fabryka.GetParametr(2);
            parametry.Conn = Zaloguj("nexo_parametry");

            Assert.True(parametry.Dodaj(kubek.Id, "KUB-1", "Kolor", "Czerwony"), parametry.ErrMsg);
            Assert.True(parametry.Dodaj(kubek.Id, "KUB-1", "Kolor", "Czerwony"), parametry.ErrMsg);
            Assert.Equal("ppwe:Kolor:Czerwony", kubek.Cechy.Single().Nazwa);
        }

        // The products, features, supplier-order, packing and category screens ask Subiekt GT's
        // query set by these names, format them with as many arguments as given here and read these
        // columns by name.
        [Fact]
        public void SubiektGtQueriesTheScreensAskForGiveTheColumnsTheyRead()
        {
            var zapytania = new[]
            {
                ("cmdMagazyn", 1, "mag_Id mag_Nazwa"),
                ("pobierz_stany_dla_baz", 4, "Symbol Stan Rezerwacja"),
                ("pobierz_stany_komplety", 3, "Komplet_Id SKU Ilosc"),
                ("pobierz_stany_dla_baz_NEW", 11, "Id Symbol Magazyn NazwaMagazynu MagazynGlowny Stan Cena CenaZakupu SklepId AtrybutId"),
                ("produktkpl", 1, "tw_Symbol kpl_Liczba kpl_IdProduktKpl"),
                ("magazyn_cechy", 2, "st_Stan st_StanRez st_MagId mag_Glowny"),
                ("rozmiarySzybkoWatek", 2, "cht_IdTowar Cecha"),
                ("parametryLista4", 9, "Eksport Symbol Name Value Order TypeParametr"),
                ("zamowieniaDostawcy", 1, "Eksport Symbol NIP Nazwa Ilosc Wymagane"),
                ("PakowanieItem", 7, "OrderID LP SKU Qty Location Image"),
                ("pokazProduktywKategorii", 1, "ID Symbol Nazwa Zaznacz Sklep"),
            };
            foreach (var (nazwa, argumenty, kolumny) in zapytania)
            {
                string tekst = string.Format(ConfigurationManager.GetWartosc(1, nazwa), Enumerable.Range(0, argumenty).Select(i => (object)("a" + i)).ToArray());
                foreach (string kolumna in kolumny.Split(' '))
                    Assert.True(System.Text.RegularExpressions.Regex.IsMatch(tekst, $@"\b{kolumna}\b"), $"{nazwa}: {kolumna}");
            }
        }
        // Subiekt GT's field parameters query takes the join clause after the product join and
        // the parameter type, given last, as the TypeParametr value.
        [Fact]
        public void SubiektGtFieldParametersQueryTypesByTheGivenType()
        {
            string tekst = string.Format(ConfigurationManager.GetWartosc(1, "parametryLista4"), "Kolor", "pwd_Tekst01", "tw_Symbol", "LEFT JOIN pw_Dane alias1 on (1=1)", "pwd_Tekst01", 1, "tw_SklepInternet", 0, "Tekst");

            Assert.Contains("'Tekst' [TypeParametr]", tekst);
        }
        // The web API product writer (ERP code 7) sends the configured maximum margin field as
        // the maximum margin source, and asks for the virtual stock reset only when the caller
        // wants it when hiding products that were not updated.
        [Fact]
        public void WebApiProductWriterSendsMaxMarginFieldAndResetFlag()
        {
            using (var serwer = new Serwer((p, z) => (p.EndsWith("hideNotUpdated") ? 500 : 200, "{\"Result\":true,\"TowarId\":5}")))
            {
                iProdukty produkty = Fabryka.GetProdukt(7);
                produkty.Conn = "sesja-1";
                produkty.UrlAPI = serwer.Api;
                produkty.Konfiguracja = new Ustawienia { MarginFromField = "Marza1", MarginMaxFromField = "Marza2" };

                Assert.True(produkty.Dodaj(new Produkt { Symbol = "KUBEK", Ceny = new Cena(), Atrybuty = new System.Collections.Generic.List<Atrybut>() }), produkty.ErrMsg);
                lormeVan.Set.Produkty.WebAPI.UkryjNieaktualizowane("sesja-1", serwer.Api, false, null, null);

                Assert.Contains("\"MarginMaxFromField\":\"Marza2\"", serwer.Do("/api/Product/addProduct").Single());
                Assert.Contains("\"ResetVirtualStock\":false", serwer.Do("/api/Jobs/hideNotUpdated").Single());
            }
        }
        // The nexo quick price update reports each price-list position of the product: the one of
        // the retail level is saved and reported as such, the others as not concerned.
        [Fact]
        public void NexoQuickPriceUpdateReportsEachPriceListPosition()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_ceny");
            var detal = baza.Dodaj(new Cennik { Tytul = "Detal", PoziomCen = baza.Dodaj(new PoziomCen { Nazwa = "Detaliczna" }) });
            var hurt = baza.Dodaj(new Cennik { Tytul = "Hurt", PoziomCen = baza.Dodaj(new PoziomCen { Nazwa = "Hurtowa" }) });
            var kubek = baza.Dodaj(new Asortyment { Symbol = "KUB-2", Nazwa = "Kubek" });
            foreach (var cennik in new[] { detal, hurt })
                kubek.PozycjeCennika.Add(baza.Dodaj(new PozycjaCennika { Cennik = cennik, Asortyment = kubek, CenaNetto = 10M }));

            var wynik = lormeVan.Set.Produkty.Nexo.UpdatePrice(Zaloguj("nexo_ceny"), new lormeVan.Set.Produkty.Nexo.UpdProductPrice
            {
                ID = kubek.Id, Ceny = new Cena { Detal = 20M }, CzyAktualizowac = true, PoziomCenyDetal = detal.Id.ToString()
            });

            Assert.Equal(new[] { "OK. Cena: Detaliczna", "Nie dotyczy. Cena :Hurtowa" }, wynik.Select(w => w.Message));
            Assert.All(wynik, w => Assert.True(w.Result));
            Assert.Equal(20M, kubek.PozycjeCennika.Single(p => p.Cennik == detal).CenaNetto);
        }
        // The nexo product writer imports a model product again: each property of an existing
        // variant keeps only its own feature, and the variant name is not extended again.
        [Fact]
        public void NexoModelVariantKeepsItsFeaturesOnReimport()
        {
            var baza = BazaDanych.Podaj("localhost", "nexo_modele");
            baza.Dodaj(new StawkaVat { Symbol = "23", Stawka = 0.23M });
            baza.Dodaj(new Waluta { Symbol = "PLN" });
            iProdukty produkty = Fabryka.GetProdukt(2);
            produkty.Conn = Zaloguj("nexo_modele");
            produkty.Konfiguracja = new Ustawienia { Typ = TypAktualizacji.DodajAktualizuj, MultiWarianty = true };
            Produkt Model() => new Produkt
            {
                Symbol = "KUB-M", Nazwa = "Kubek", Opis = "Kubek", JM = "szt", StawkaVAT = 23, Dostawca = string.Empty, Producent = string.Empty,
                EAN = string.Empty, Ceny = new Cena { Detal = 20M },
                Atrybuty = new System.Collections.Generic.List<Atrybut>
                {
                    new Atrybut { Symbol = "KUB-M-R", Cecha = "Kolor", Wartosc = "Czerwony", Cecha2 = "Rozmiar", Wartosc2 = "Duzy", Cena = new Cena() },
                    new Atrybut { Symbol = "KUB-M-N", Cecha = "Kolor", Wartosc = "Niebieski", Cecha2 = "Rozmiar", Wartosc2 = "Maly", Cena = new Cena() },
                }
            };

            Assert.True(produkty.Dodaj(Model()), produkty.ErrMsg);
            string nazwa = baza.Wszystkie<Asortyment>().Single(a => a.Symbol == "KUB-M-R").Nazwa;
            Assert.True(produkty.Dodaj(Model()), produkty.ErrMsg);

            var wariant = baza.Wszystkie<Asortyment>().Single(a => a.Symbol == "KUB-M-R");
            Assert.Equal(nazwa, wariant.Nazwa);
            Assert.Equal(new[] { "Czerwony", "Duzy" }, wariant.WlasciwosciAsortymentu.OrderBy(w => w.LP).Select(w => w.CechyAsortymentu.Single().Nazwa));
        }
    }
}
