using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using subiekt2sklep;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.HarmonogramZadan;
using Telerik.WinControls.UI;
using Xunit;
using static Tests.TestHelpers;
using Polecenia = subiekt2sklep.Form1.parametryLiniiPolecen.Polecenia;

namespace Tests
{
    /// <summary>
    /// The program's start (Form1) without SQL Server: the connection dialog, the command line, a licence-gated menu item.
    /// Windows need a display (the CI's Xvfb).
    /// </summary>
    public class SubiektStartTests
    {
        // Each Form1 checks the connection when it is built (about 10 s with no server): the tests that only call into
        // the window share one.
        private static readonly Lazy<Form1> Okno = new Lazy<Form1>(() => new Form1());

        /// <summary>Runs action while a timer closes every other window (tray balloons left by other tests aside); returns the titles of the windows it closed.</summary>
        private static List<string> ClosingDialogs(Action action, Func<Form, List<string>, bool> mayClose) =>
            ZamykajacOkna(action, (f, closed) => !(f is Form1) && f.GetType().DeclaringType != typeof(NotifyIcon) && mayClose(f, closed), f => f.GetType().Name + ":" + f.Text);

        [Fact]
        public void Without_a_database_the_start_opens_the_connection_dialog_then_closes()
        {
            using (var form = new Form1())
            {
                Assert.False(Pole<bool>(null, "IsConnection", typeof(Form1)));
                // The dialog's own check reports the failure first; only then is the dialog itself closed.
                var closed = ClosingDialogs(() => Wywolaj(form, "Form1_Load", form, EventArgs.Empty),
                    (f, done) => !(f is valroDex.Formatka.checkPolaczenie) || done.Count > 0);
                Assert.Contains(closed, t => t.StartsWith("checkPolaczenie:"));
                Assert.DoesNotContain(closed, t => t.StartsWith("FirstRun:"));
            }
        }

        [Theory]
        [InlineData("--zamowienia", Polecenia.Zamówienia)]
        [InlineData("--shippingInfoToERP", Polecenia.SendShipingInfoToERP)]
        public void Command_line_switches_land_in_the_parameters_and_pick_the_command(string polecenie, Polecenia oczekiwane)
        {
            var form = Okno.Value;
            {
                Form1.parametryLiniiPolecen.Polecenie = Polecenia.Produkty;
                Form1.parametryLiniiPolecen.Exit = false;
                string[] args = { "subiekt2sklep.exe", "--server=localhost,1", "--osys=erp", "--user=u", "--pwd=p", "--SKUs=A1, a1 ,B2", "--eorder2", polecenie };
                try
                {
                    Wywolaj(form, "OdpalanieParametrow", new object[] { args });
                }
                catch (Exception)
                {
                    // Past the switches the run needs the database; without it the run stops there.
                }
                finally
                {
                    DbConfigParameters.cmdServer = DbConfigParameters.cmdDatabase = DbConfigParameters.cmdUser = DbConfigParameters.cmdPwd = null;
                    DbConfigParameters.cmdIsAuth = null;
                }
                Assert.Equal(oczekiwane, Form1.parametryLiniiPolecen.Polecenie);
                Assert.True(Form1.parametryLiniiPolecen.Exit);
                Assert.Equal(new[] { "a1", "b2" }, Form1.parametryLiniiPolecen.SKUs);
                Assert.Equal(2, Form1.parametryLiniiPolecen.EOrderType);
                Form1.parametryLiniiPolecen.Exit = false;
            }
        }

        // A scheduled task is a command line for the headless mode: built from the scheduler's options (with the saved
        // connection, encrypted) and read back by the program's own parsing, it picks the job those options mean; the
        // products import takes the task's "what to update" choice as its own update flags.
        [Theory]
        [InlineData("rBMarketplaceConfiguration", null, Polecenia.Zamówienia)]
        [InlineData("rBMarketplaceConfiguration", "cbMarketPlaceSendInvoicesFromSubiekt", Polecenia.Faktury)]
        [InlineData("rBOrders", "cBUpdateOrderStatusByFlags", Polecenia.Flagi)]
        [InlineData("rBOrders", "cBDownloadOrdersAllegro", Polecenia.AllegroZamowienia)]
        [InlineData("rBAllegro", "cbAllegroParowanie", Polecenia.AllegroParowanie)]
        [InlineData("rBSendInvoicesFromSubiekt", "cbSendInvoicesFromSubiektToAllegro", Polecenia.DocumentsAllegro)]
        [InlineData("rbSendParcels", "cBSendParcelsToShop", Polecenia.Listy)]
        [InlineData("rBProductsImport", "TYLKO NAZW, OPISW I CEN", Polecenia.ProduktyImport)]
        public void A_scheduled_task_runs_the_job_of_its_options(string zadanie, string opcja, Polecenia oczekiwane)
        {
            var form = Okno.Value;
            string[] args;
            using (var okno = new TaskScheduler("Data Source=127.0.0.1,1;Connect Timeout=1", 1) { SklepId = 7 })
            {
                Pole<CheckBox>(okno, "cBEncodeSQLConn").Checked = true;
                Pole<RadRadioButton>(okno, zadanie).IsChecked = true;
                if (zadanie == "rBProductsImport")
                    Pole<ComboBox>(okno, "cBCoAktualizowacImport").SelectedItem = opcja;
                else if (opcja != null)
                    Pole<CheckBox>(okno, opcja).Checked = true;
                args = ("subiekt2sklep.exe " + Wywolaj(okno, "GetArguments")).TrimEnd().Split(' ');
            }
            Form1.parametryLiniiPolecen.Exit = false;
            string server, baza;
            try
            {
                Wywolaj(form, "OdpalanieParametrow", new object[] { args });
            }
            catch (Exception)
            {
                // Past the switches the run needs the database; without it the run stops there.
            }
            finally
            {
                server = DbConfigParameters.cmdServer;
                baza = DbConfigParameters.cmdDatabase;
                DbConfigParameters.cmdServer = DbConfigParameters.cmdDatabase = DbConfigParameters.cmdUser = DbConfigParameters.cmdPwd = null;
                DbConfigParameters.cmdAppUser = DbConfigParameters.cmdAppPwd = null;
                DbConfigParameters.cmdIsAuth = null;
            }
            var zapisane = new DbConfigParameters();
            Assert.Equal(zapisane.Server, server);
            Assert.Equal(zapisane.DatabaseName, baza);
            Assert.Equal(oczekiwane, Form1.parametryLiniiPolecen.Polecenie);
            Assert.True(Form1.parametryLiniiPolecen.Exit);
            Assert.Equal(zadanie == "rBMarketplaceConfiguration", Form1.parametryLiniiPolecen.AllMarketPlaces);
            Form1.parametryLiniiPolecen.Exit = Form1.parametryLiniiPolecen.AllMarketPlaces = false;
            if (zadanie == "rBProductsImport")
                using (var import = new sklep_produkty2(string.Empty, string.Empty) { CoAktualizowac = Form1.parametryLiniiPolecen.CoAktualizowac, uProdukty = Ustawienia<Produkty>(), uObrazki = Ustawienia<Obrazki>() })
                {
                    Ustaw(import, "ds", new bralaVik.web.Contener { Warranty = new List<bralaVik.web.ProduktyPomoc.Wariant>() });
                    import.EksportDoSubiekta(new BackgroundWorker());
                    Assert.Equal(new[] { true, true, true, false }, new[] { "tylkoNazwa", "tylkoOpis", "tylkoCena", "tylkoKategorie" }.Select(f => Pole<bool>(import, f)));
                }
            Form1.parametryLiniiPolecen.CoAktualizowac = string.Empty;
        }

        // With the login options given or the saved ones.
        [Theory]
        [InlineData("--server=localhost,1 --osys=erp --user=u --pwd=p --zamowienia")]
        [InlineData("--zamowienia")]
        public void A_headless_run_whose_connection_fails_exits_with_2(string opcje)
        {
            using (var form = new Form1())
            {
                string[] args = ("subiekt2sklep.exe " + opcje).Split(' ');
                try
                {
                    Wywolaj(form, "OdpalanieParametrow", new object[] { args });
                    ClosingDialogs(() => Wywolaj(form, "Form1_Load", form, EventArgs.Empty), (f, done) => true);
                    Assert.Equal(2, Form1.parametryLiniiPolecen.ExitCode);
                }
                finally
                {
                    DbConfigParameters.cmdServer = DbConfigParameters.cmdDatabase = DbConfigParameters.cmdUser = DbConfigParameters.cmdPwd = null;
                    DbConfigParameters.cmdIsAuth = null;
                    Form1.parametryLiniiPolecen.Exit = false;
                    Form1.parametryLiniiPolecen.ExitCode = 0;
                }
            }
        }

        [Fact]
        public void A_licence_gated_menu_item_refuses_without_a_licence()
        {
            Assert.False(Form1.SprawdzLicencjeModule("subiekt2sklep", (int)emoMap.EmitModule.BWS).IsLicense);
            var form = Okno.Value;
            {
                var closed = ClosingDialogs(() => Wywolaj(form, "tSMIcechy_Click", form, EventArgs.Empty), (f, done) => true);
                Assert.Equal(new[] { "MessageBoxForm:Nieważna licencja" }, closed.Select(t => t.Contains("Nieważna licencja") ? "MessageBoxForm:Nieważna licencja" : t));
                Assert.Empty(form.MdiChildren);
            }
        }
    }
}
