using System;
using System.Data;
using bralaVik.Rejestry.Helpers;
using Newtonsoft.Json.Linq;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Subiekt;
using Xunit;
using static Tests.TestHelpers;

namespace Tests
{
    /// <summary>
    /// 003 customers, payments, order statuses and flags to the shop. The shop is a local HttpListener; the ERP and the
    /// program's databases are a closed local port, as no SQL Server exists here.
    /// </summary>
    public class SubiektCustomersStatusesTests
    {
        private const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=ralrotro;User ID=a;Password=b;Connect Timeout=1";

        private static string Tresc(string zapytanie) => zapytanie.Substring(zapytanie.IndexOf(' ') + 1);

        // Customers (Subiekt - klienci): the ERP rows ticked for export go to the shop's "klienci" method as customers;
        // a retail customer (Detalista) goes as a person, the others as companies. Without the ERP database the load
        // ends with the screen's own message.
        [Fact]
        public void CustomersTickedForExportGoToShop()
        {
            using (var sklep = new Serwer((p, z) => (200, null)))
            using (var okno = new s_kontrahenci(NoServer) { IdUstawienia = 3, IdProgramu = 1, uProdukty = Ustawienia<Produkty>(), uWebserwis = sklep.Sklep })
            {
                okno.Zaladuj();
                Assert.StartsWith("Błąd wczytywania danych:", okno.errMsg);

                var dane = new DataTable();
                dane.Columns.Add("Eksport", typeof(bool));
                dane.Columns.Add("Id", typeof(int));
                foreach (string kolumna in new[] { "Nazwa", "NIP", "Email", "Imie" })
                    dane.Columns.Add(kolumna);
                dane.Columns.Add("Detalista", typeof(bool));
                dane.Rows.Add(true, 5, "ABC Sp. z o.o.", "1234567890", "biuro@abc.pl", DBNull.Value, false);
                dane.Rows.Add(false, 6, "Pominięty", "", "", "", false);
                dane.Rows.Add(true, 7, "Jan Nowak", "", "jan@nowak.pl", "Jan", true);
                Ustaw(okno, "Dane", dane);
                okno.Export(okno.bWexport);

                Assert.Equal(string.Empty, okno.errMsg);
                Assert.Equal(new[] { "/klienci", "/klienci" }, sklep.Zapytania.ConvertAll(z => z.Split(' ')[0]));
                JObject firma = JObject.Parse(Tresc(sklep.Zapytania[0])), osoba = JObject.Parse(Tresc(sklep.Zapytania[1]));
                Assert.Equal("5", (string)firma["Symbol"]);
                Assert.Equal("ABC Sp. z o.o.", (string)firma["Firma"]);
                Assert.Equal("1234567890", (string)firma["NIP"]);
                Assert.True((bool)firma["CzyFirma"]);
                Assert.Equal("jan@nowak.pl", (string)osoba["Mail"]);
                Assert.Equal("Jan", (string)osoba["Imie"]);
                Assert.False((bool)osoba["CzyFirma"]);
            }
        }

        // Payments (Subiekt - płatności): the ticked payment row goes to the shop's "platnosci" method column by column;
        // only a payment the shop accepted is recorded as sent in the program's database (absent here, so the
        // recording fails), a refused one ends with the screen's message.
        [Theory]
        [InlineData(200)]
        [InlineData(500)]
        public void PaymentTickedForExportGoesToShopAndIsRecordedOnlyWhenAccepted(int kod)
        {
            using (var sklep = new Serwer((p, z) => (kod, null)))
            using (var okno = new s_platnosci { IdUstawienia = 3, IdProgramu = 1, Days = 30, NotSent = true, ConnStr = NoServer, ConnStrEmo = NoServer, uProdukty = Ustawienia<Produkty>(), uWebserwis = sklep.Sklep })
            {
                var dane = new DataTable();
                dane.Columns.Add("Eksport", typeof(bool));
                dane.Columns.Add("Id", typeof(int));
                dane.Columns.Add("Wartosc", typeof(decimal));
                dane.Columns.Add("Termin", typeof(DateTime));
                dane.Columns.Add("Dokument", typeof(int));
                dane.Rows.Add(false, 11, 10m, DBNull.Value, 111);
                dane.Rows.Add(true, 12, 99.5m, DBNull.Value, 112);
                Ustaw(okno, "Dane", dane);

                Exception blad = Record.Exception(() => okno.Export(okno.bWexport));

                var zapytanie = Assert.Single(sklep.Zapytania);
                Assert.Equal("/platnosci", zapytanie.Split(' ')[0]);
                JObject platnosc = JObject.Parse(Tresc(zapytanie));
                Assert.Equal(12, (int)platnosc["Id"]);
                Assert.Equal(99.5m, (decimal)platnosc["Wartosc"]);
                Assert.Equal(JTokenType.Null, platnosc["Termin"].Type);
                if (kod == 200)
                    Assert.IsAssignableFrom<DataException>(blad);
                else
                {
                    Assert.Null(blad);
                    Assert.StartsWith("Płatność 12:", okno.errMsg);
                }
            }
        }

        // Order statuses (Subiekt - statusy): with no days given (as Form1's command line opens it) the load takes the
        // days from the settings; the list is shown (and, unattended, sent) only when a completion status is set,
        // otherwise the unattended run closes at once.
        [Theory]
        [InlineData(0, true)]
        [InlineData(5, false)]
        public void StatusesAreShownOnlyWithCompletionStatus(int statusZakonczenia, bool wTle)
        {
            var uProdukty = Ustawienia<Produkty>();
            uProdukty.InvoicesFromBefore = 14;
            uProdukty.StatusZakonczenia = statusZakonczenia;
            using (var okno = new sklep_status(NoServer, NoServer, 0, string.Empty) { uProdukty = uProdukty, IdUstawienia = 3, IdProgramu = 1, wTle = wTle })
            {
                var grid = Pole<Telerik.WinControls.UI.RadGridView>(okno, "dGVzam");
                if (wTle)
                    okno.ShowDialog();
                else
                {
                    okno.Show();
                    for (var koniec = DateTime.Now.AddSeconds(20); grid.DataSource == null && DateTime.Now < koniec; )
                        System.Windows.Forms.Application.DoEvents();
                }
                Assert.Equal(14, Pole<int>(okno, "Days"));
                Assert.Equal(statusZakonczenia > 0, grid.DataSource != null);
                Assert.Equal(!wTle, okno.Visible);
            }
        }

        // Flags (Subiekt - flagi): an unattended run without the ERP database loads no document, sends nothing and
        // closes by itself, without a message box.
        [Fact]
        public void FlagsWithoutDatabaseCloseUnattendedRunWithNothingSent()
        {
            using (var sklep = new Serwer((p, z) => (200, null)))
            using (var okno = new s_flagi(NoServer, NoServer, 7) { IdUstawienia = 3, IdProgramu = 1, uProdukty = Ustawienia<Produkty>(), uWebserwis = sklep.Sklep, wTle = true })
            {
                okno.ShowDialog();
                Assert.Empty(okno.lDocuments);
                Assert.Empty(sklep.Zapytania);
            }
        }
    }
}
