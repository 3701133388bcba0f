/*
 * Checks the lormeVan Get and Set factories, which pick readers, queries and writers by ERP code,
 * and then runs writers end to end. Some tests seed a Sfera database through BazaDanych.Podaj,
 * connect to it under the same name and log in before handing the handle to a writer. Others point
 * a writer at a local Serwer that records each request it gets. Tests with a database give it a
 * name of their own, so records seeded for one test are never read by another.
 */
using System.Linq;
using lormeVan.Get.Query;
using lormeVan.Set.Kontrahent;
using Xunit;
using static Tests.TestHelpers;

namespace Tests
{
    /// <summary>
    /// The class has no fields, so each test builds its own factory objects and can run in any
    /// order.
    /// </summary>
    public class LormeVanCoreTests
    {
        // ERP codes: 1 Subiekt GT, 2 nexo, 3 WF-MAG, 4 A2C, 6 Navireo, 7 web API (nexo); unknown codes read as GT.
        [Theory]
        [InlineData(1, "SubiektGT", "SubiektGT", "SubiektGT")]
        [InlineData(2, "Nexo", "Nexo", "Nexo")]
        [InlineData(3, "WFMAG", "WFMAG", "WFMAG")]
        [InlineData(4, "A2C", "A2C", "A2C")]
        [InlineData(6, "SubiektGT", "SubiektGT", "SubiektGT")]
        [InlineData(7, "Nexo", "Nexo", "Nexo")]
        public void Get_Fabryka_picks_the_query_set_product_list_and_settings_reader_of_the_erp(int program, string query, string produkty, string ustawienia)
        {
            // Runtime type names are compared, so a code that maps to the wrong class fails even
            // when that class has the same interface; codes 6 and 7 must give the GT and nexo
            // classes.
            Assert.Equal(query, lormeVan.Get.Fabryka.GetQuery(program).GetType().Name);
            Assert.Equal(produkty, lormeVan.Get.Fabryka.GetProdukt(program).GetType().Name);
            // Only the type of the settings reader is checked; the two connection strings just
            // fill its arguments.
            Assert.Equal(ustawienia, lormeVan.Get.Fabryka.GetUstawienia(program, "Data Source=.;Initial Catalog=erp", "Data Source=.;Initial Catalog=ralrotro").GetType().Name);
        }

        [Fact]
        public void Get_Fabryka_GetProgram_falls_back_to_Subiekt_GT_when_the_database_cannot_be_reached()
        {
            // WolnyPort picks the port, so the login fails, and Connect Timeout=2 limits the wait
            // to about two seconds.
            int wolny = WolnyPort();
            // 1 is the Subiekt GT code from the list above the first test.
            Assert.Equal(1, lormeVan.Get.Fabryka.GetProgram($"Data Source=localhost,{wolny};Initial Catalog=erp;Connect Timeout=2;User ID=u;Password=p"));
        }

        // The program reads its SQL texts by query name (ConfigurationManager runs every IQuery member of the ERP).
        [Theory]
        [InlineData(1, "dok__Dokument")]
        [InlineData(2, "ModelDanychContainer")]
        [InlineData(3, "ZAMOWIENIE")]
        public void Packing_and_invoice_queries_are_read_in_the_erps_own_tables(int program, string tabela)
        {
            // Contains only checks for a substring, so the table name just has to appear somewhere
            // in the SQL text.
            Assert.Contains(tabela, ConfigurationManager.GetWartosc(program, "Pakowanie"));
            // For all three codes the invoice query must refer to eksport_faktur.
            Assert.Contains("eksport_faktur", ConfigurationManager.GetWartosc(program, "faktury_zamowienia"));
            // An unknown query name must give an empty string, not null or an exception.
            Assert.Equal(string.Empty, ConfigurationManager.GetWartosc(program, "brak-takiego-zapytania"));
        }

        /// <summary>
        /// Code 5 is tested only here: it pairs a SferaGT connection with GT writers and a nexo
        /// label. Code 6 uses Navireo only for the connection, invoices and orders.
        /// </summary>
        [Theory]
        [InlineData(1, "Connection.SubiektGT Faktury.SubiektGT Zamowienia.SubiektGT Kontrahent.SubiektGT Narzedzia.SubiektGT Label.Subiekt")]
        [InlineData(2, "Connection.Nexo Faktury.Nexo Zamowienia.Nexo Kontrahent.Nexo Narzedzia.Nexo Label.Nexo")]
        [InlineData(3, "Connection.WFMAG Faktury.WFMAG Zamowienia.WFMAG Kontrahent.WFMAG Narzedzia.WFMAG Label.WFMAG")]
        [InlineData(5, "Connection.SferaGT Faktury.SubiektGT Zamowienia.SubiektGT Kontrahent.SubiektGT Narzedzia.SubiektGT Label.Nexo")]
        [InlineData(6, "Connection.Navireo Faktury.Navireo Zamowienia.Navireo Kontrahent.SubiektGT Narzedzia.SubiektGT Label.Nexo")]
        [InlineData(7, "Connection.WebAPI Faktury.WebAPI Zamowienia.WebAPI Kontrahent.WebAPI Narzedzia.WebAPI Label.Nexo")]
        public void Set_Fabryka_creates_the_writers_each_erp_code_names(int program, string pisarze)
        {
            // The order of this array must match the order of the names in each InlineData string.
            object[] utworzone =
            {
                lormeVan.Set.Fabryka.GetConn(program), lormeVan.Set.Fabryka.GetInvoice(program), lormeVan.Set.Fabryka.GetZamowienia(program),
                lormeVan.Set.Fabryka.GetKlient(program), lormeVan.Set.Fabryka.GetNarzedzia(program), lormeVan.Set.Fabryka.GetLabel(program)
            };
            // Dropping the "lormeVan.Set." prefix leaves namespace and class, e.g.
            // "Connection.SubiektGT"; for code 1 the label class is Label.Subiekt, not
            // Label.SubiektGT.
            Assert.Equal(pisarze, string.Join(" ", utworzone.Select(o => o.GetType().FullName.Replace("lormeVan.Set.", string.Empty))));
        }

        // A connection whose Open failed (no database listens on the port) is left at the end of
        // its using block: Dispose has no connection to close and must not throw.
        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        [InlineData(4)]
        public void Set_connection_disposes_quietly_after_a_failed_open(int program)
        {
            var conn = lormeVan.Set.Fabryka.GetConn(program);
            // Dane is set before Open so the test can read Dane.Conn afterwards.
            conn.Dane = new lormeVan.Set.Connection.Wejcie();
            // The test fails if Dispose throws at the end of this block.
            using (conn)
            {
                Assert.False(conn.Open($"Data Source=localhost,{WolnyPort()};Initial Catalog=erp;Connect Timeout=2;User ID=u;Password=p"));
            }
            // A null Conn shows that nothing from the failed open was kept on Dane.
            Assert.Null(conn.Dane.Conn);
        }

        // nexo (code 2): a village address with no street and the place in the house number goes
        // into the free-text lines, the second one holding the new postcode and city.
        [Fact]
        public void Nexo_customer_address_without_a_street_is_kept_in_the_free_text_lines()
        {
            // The seeded main address has only free-text lines (Linia1, Linia2) and no street
            // details.
            var baza = InsERT.Moria.Sfera.BazaDanych.Podaj("local", "nexo_adres_wies");
            baza.DodajOperatora("Szef", "haslo");
            var glowny = baza.Dodaj(new InsERT.Moria.ModelDanych.TypAdresu { Nazwa = "Główny", Klucz = "Glowny" });
            baza.Dodaj(new InsERT.Moria.ModelDanych.TypAdresu { Nazwa = "Do wysyłki", Klucz = "DoWysylki" });
            var polska = baza.Dodaj(new InsERT.Moria.ModelDanych.Panstwo { Nazwa = "Polska", KodPanstwaUE = "PL", CzlonekUE = true });
            var adres = new InsERT.Moria.ModelDanych.AdresPodmiotu { Nazwa = "Jan Nowak", TypAdresu = glowny, Panstwo = polska, Linia1 = "Wólka 1", Linia2 = "00-001 Wólka" };
            var podmiot = new InsERT.Moria.ModelDanych.Podmiot { NazwaSkrocona = "Jan Nowak" };
            podmiot.Adresy.Add(adres);
            podmiot.AdresPodstawowy = adres;
            baza.Dodaj(podmiot);
            // Connecting by the same server and database name reaches the records seeded above;
            // the logged-in handle becomes the writer's Conn.
            var uchwyt = new InsERT.Moria.Sfera.MenedzerPolaczen().Polacz(InsERT.Moria.Sfera.DanePolaczenia.Jawne("local", "nexo_adres_wies", true), InsERT.Mox.Product.ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", "haslo"));

            iKontrahent klient = lormeVan.Set.Fabryka.GetKlient(2);
            klient.Conn = uchwyt;
            // The street is empty and the place name is in NrDomu, as a village address arrives
            // from a shop.
            bool wynik = klient.ZmienAdres(podmiot.Id, new Adres { Nazwa = "Jan Nowak", PelnaNazwa = "Jan Nowak", Ulica = "", NrDomu = "Wólka Dolna 12", NrLokalu = "", KodPocztowy = "00-002", Miasto = "Wólka Dolna", Kraj = "PL", Wojewodztwo = "" }, TypAdresu.glowny);

            Assert.True(wynik, klient.ErrMsg);
            // The address is read back from the database by Id, not from the podmiot object built
            // above.
            var zapisany = baza.Wszystkie<InsERT.Moria.ModelDanych.Podmiot>().Single(p => p.Id == podmiot.Id).AdresPodstawowy;
            // The leading space is expected: the empty street "" and the house number "Wólka Dolna
            // 12" still have a space between them.
            Assert.Equal(" Wólka Dolna 12", zapisany.Linia1);
            // Postcode and city are joined with one space: "00-002" and "Wólka Dolna" give "00-002
            // Wólka Dolna".
            Assert.Equal("00-002 Wólka Dolna", zapisany.Linia2);
        }

        // nexo (code 2): an order of a private person that is delivered to the customer's place
        // takes the person's delivery address when the customer's address is synced.
        [Fact]
        public void Nexo_order_of_a_private_person_takes_the_customers_delivery_address()
        {
            var baza = InsERT.Moria.Sfera.BazaDanych.Podaj("local", "nexo_adres_zamowienia");
            baza.DodajOperatora("Szef", "haslo");
            var glowny = baza.Dodaj(new InsERT.Moria.ModelDanych.TypAdresu { Nazwa = "Główny", Klucz = "Glowny" });
            var doWysylki = baza.Dodaj(new InsERT.Moria.ModelDanych.TypAdresu { Nazwa = "Do wysyłki", Klucz = "DoWysylki" });
            var polska = baza.Dodaj(new InsERT.Moria.ModelDanych.Panstwo { Nazwa = "Polska", KodPanstwaUE = "PL", CzlonekUE = true });
            var konfiguracja = baza.Dodaj(new InsERT.Moria.ModelDanych.KonfiguracjaDokumentow { Klucz = "ZamowienieOdKlienta", Symbol = "ZK", Nazwa = "Zamówienie od klienta" });
            // The main address keeps its data in Szczegoly (Polna 1, Lublin), while the delivery
            // address below has it only in its Aktualny history lines (Leśna 2).
            var adres = new InsERT.Moria.ModelDanych.AdresPodmiotu { Nazwa = "Jan Nowak", TypAdresu = glowny, Panstwo = polska, Szczegoly = new InsERT.Moria.ModelDanych.AdresSzczegoly { Ulica = "Polna", NrDomu = "1", NrLokalu = "", KodPocztowy = "00-001", Miejscowosc = "Lublin", Adres = new InsERT.Moria.ModelDanych.AdresHistoria { Panstwo = polska } } };
            var dostawa = new InsERT.Moria.ModelDanych.AdresPodmiotu { Nazwa = "Jan Nowak", TypAdresu = doWysylki, Panstwo = polska, Aktualny = new InsERT.Moria.ModelDanych.AdresHistoria { Nazwa = "Jan Nowak", Linia1 = "Leśna 2", Linia2 = "00-002 Lublin" } };
            // Setting Osoba makes the subject a private person, which is the case that chooses the
            // delivery address.
            var osoba = new InsERT.Moria.ModelDanych.Podmiot { NazwaSkrocona = "Jan Nowak", Osoba = new InsERT.Moria.ModelDanych.Osoba { Imie = "Jan", Nazwisko = "Nowak" } };
            osoba.Adresy.Add(adres);
            osoba.Adresy.Add(dostawa);
            osoba.AdresPodstawowy = adres;
            baza.Dodaj(osoba);
            // The order gets a ZK configuration and nothing else; the writer finds it through
            // OrderID.
            var zk = baza.Dodaj(new InsERT.Moria.ModelDanych.DokumentZK { Konfiguracja = konfiguracja });
            var uchwyt = new InsERT.Moria.Sfera.MenedzerPolaczen().Polacz(InsERT.Moria.Sfera.DanePolaczenia.Jawne("local", "nexo_adres_zamowienia", true), InsERT.Mox.Product.ProductId.Subiekt);
            Assert.True(uchwyt.ZalogujOperatora("Szef", "haslo"));

            iKontrahent klient = lormeVan.Set.Fabryka.GetKlient(2);
            klient.Conn = uchwyt;
            // The address sent is the main one, yet the order must end up with the delivery
            // address.
            bool wynik = klient.ZmienAdres(osoba.Id, new Adres { Nazwa = "Jan Nowak", PelnaNazwa = "Jan Nowak", Ulica = "Polna", NrDomu = "1", NrLokalu = "", KodPocztowy = "00-001", Miasto = "Lublin", Kraj = "PL", Wojewodztwo = "", OrderID = zk.Id }, TypAdresu.glowny);

            Assert.True(wynik, klient.ErrMsg);
            var zamowienie = baza.Wszystkie<InsERT.Moria.ModelDanych.DokumentZK>().Single(d => d.Id == zk.Id);
            // Assert.Same requires the very Aktualny object of the delivery address, not a copy
            // with equal lines.
            Assert.Same(dostawa.Aktualny, zamowienie.MiejsceDostawyZewnetrzne);
        }

        // A one-time customer through the web API (code 7): looked up by symbol, added when not found.
        [Fact]
        public void Web_api_one_time_customer_is_looked_up_by_symbol_and_added_when_missing()
        {
            // Any request whose first lambda argument ends with "find" gets a customer with Id 0
            // and an empty symbol, meaning not found; every other request gets a success with Id
            // 55.
            using (var serwer = new Serwer((p, z) => (200, p.EndsWith("find") ? "{\"Id\":0,\"Symbol\":\"\"}" : "{\"Result\":true,\"Id\":55,\"AddressId\":3}")))
            {
                iKontrahent klient = lormeVan.Set.Fabryka.GetKlient(7);
                // With code 7, Conn holds a session string rather than a database handle.
                klient.Conn = "sesja-1";
                klient.UrlAPI = serwer.Api;
                var dane = new Dane { Symbol = "JEDNO-1", Imie = "Jan", Nazwisko = "Nowak", Ustawienia = new Opcja() };
                // The returned id must come from the add answer (55), as the find answer had Id 0.
                int id = klient.GetJednorazowy("JEDNO-1", dane, new Adres { Ulica = "Polna 1", Miasto = "Lublin" });

                var zapytania = serwer.Zapytania;
                // Exactly two requests are expected, a find and then an add; ErrMsg is shown if
                // the count differs.
                Assert.True(zapytania.Count == 2, klient.ErrMsg);
                Assert.Equal(55, id);
                // Each recorded request begins with its path and a space, followed by the body,
                // which is searched for the JSON fields.
                Assert.StartsWith("/api/Customer/find ", zapytania[0]);
                Assert.Contains("\"Symbol\":\"JEDNO-1\"", zapytania[0]);
                Assert.StartsWith("/api/Customer/add ", zapytania[1]);
                Assert.Contains("\"Miasto\":\"Lublin\"", zapytania[1]);
            }
        }
    }
}
