/*
 * A form that loads products and their stock from the ERP in the background, shows the stock in a
 * read-only grid, and sends it to the shop on request. The bWload worker runs Zaladuj. Zaladuj
 * reads the products through the program's product reader and hands them to an s_produkty
 * instance, which loads the stock. Any failure ends in errMsg, and the completion handler shows
 * that message instead of filling the grid. The bWexport worker passes the loaded lists to
 * s_produkty.ExportStany. The user cannot close the form while either worker is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Stany magazynowe produktów do sklepu. Produkty i stany są wczytywane z ERP tak samo jak w
    /// formatce produktów (s_produkty), a wysyłane przez s_produkty.ExportStany.
    /// </summary>
    public partial class sub_stany : RadForm
    {
        /// <summary>Stan produktu w jednym magazynie, tak jak zwraca go zapytanie stanów.</summary>
        public class ExportStany
        {
            public int Id { get; set; }
            public string Symbol { get; set; }
            public string TowarKod { get; set; }
            public string Index { get; set; }
            public string IdWarehouse { get; set; }
            public int Magazyn { get; set; }
            public string NazwaMagazynu { get; set; }
            public string SymbolMagazynu { get; set; }
            public bool MagazynGlowny { get; set; }
            public decimal Stan { get; set; }
            public decimal Cena { get; set; }
            public decimal CenaZakupu { get; set; }
            public bool HasAvgPrice { get; set; }
            public long SklepId { get; set; }
            public long? AtrybutId { get; set; }
            public bool Eksport { get; set; } = true;
        }

        /// <summary>
        /// These fields must be set before the form is shown, because loading starts in Load. For
        /// example, a null uProdukty makes WczytajProdukty throw, and the message ends up in
        /// errMsg.
        /// </summary>
        public int IdProgramu;
        public int IdUstawienia;
        public bool wTle;
        /// <summary>Tylko produkty zmienione od ostatniego eksportu.</summary>
        public bool Roznica;
        public Webserwis uWebserwis;
        public Produkty uProdukty;
        public Licencja uLicencja;
        public EventLogHelper evLog;

        /// <summary>
        /// Both lists are replaced, not cleared, on each load. The grid is bound to the lStany list
        /// object itself.
        /// </summary>
        public List<ProductViewModel> lProdukty = new List<ProductViewModel>();
        public List<ExportStany> lStany = new List<ExportStany>();
        /// <summary>
        /// An empty value means the last load succeeded. It is written on the worker thread and
        /// read by the completion handler on the UI thread.
        /// </summary>
        public string errMsg = string.Empty;

        private readonly string ConnStr;
        private readonly string ConnStrEmo;

        public sub_stany()
        {
            InitializeComponent();
            // The ERP connection is used for the data queries. The Emo connection is used for the
            // program's own database and is passed on to s_produkty and the export.
            ConnStr = Form1.GetConnStr(valroDex.Connection.Helpers.iTypSql.ERP);
            ConnStrEmo = Form1.GetConnStr(valroDex.Connection.Helpers.iTypSql.Emo);
        }

        private void sub_stany_Load(object sender, EventArgs e)
        {
            // Both buttons stay disabled while loading. The completion handler enables Export only
            // when stock rows were loaded.
            butExport.Enabled = false;
            butPrzerwij.Enabled = false;
            radWaitingBar1.AssociatedControl = dgStany;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Wczytuje produkty i ich stany ze wszystkich baz wskazanych w ustawieniach. Błąd trafia do
        /// errMsg i dziennika; listy zostają wtedy puste.
        /// </summary>
        public void Zaladuj()
        {
            // Resetting first keeps results of an earlier load from surviving a failure. lStany
            // stays empty then, but lProdukty keeps what was read if only the stock step fails.
            errMsg = string.Empty;
            lProdukty = new List<ProductViewModel>();
            lStany = new List<ExportStany>();
            try
            {
                lProdukty = WczytajProdukty();
                // The instance gets wTle and the products just read, and ProduktRoznica carries
                // the Roznica flag into the stock load. Its lStany is taken before the instance is
                // disposed at the end of the block.
                using (s_produkty produkty = new s_produkty(ConnStr, ConnStrEmo)
                {
                    IdUstawienia = IdUstawienia,
                    IdProgramu = IdProgramu,
                    uProdukty = uProdukty,
                    uWebserwis = uWebserwis,
                    uLicencja = uLicencja,
                    evLog = evLog,
                    ProduktRoznica = Roznica,
                    wTle = true,
                    lProdukty = lProdukty
                })
                {
                    produkty.SetStartParametr();
                    if (produkty.ZaladujStany())
                        lStany = produkty.lStany;
                    else
                        errMsg = string.IsNullOrEmpty(produkty.errMsg) ? "Błąd wczytywania stanów." : produkty.errMsg;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            // Logging happens only when an event log was supplied. The user is shown the message
            // separately, by the completion handler.
            if (!string.IsNullOrEmpty(errMsg) && evLog != null)
                evLog.WriteEntry("Stany: " + errMsg, EventLogEntryType.Error);
        }

        /// <summary>
        /// Produkty z ERP w ustawieniach z uProdukty: symbol, nazwa i cena jak w formatce produktów,
        /// magazyny i rezerwacje stanów, przy Roznica tylko zmienione.
        /// </summary>
        private List<ProductViewModel> WczytajProdukty()
        {
            // The reader is chosen by the program id. Its properties copy the stock, reservation,
            // difference, filter, field and price list settings from uProdukty.
            IProdukty produkt = lormeVan.Get.Fabryka.GetProdukt(IdProgramu);
            produkt.ConnStr = ConnStr;
            produkt.evLog = evLog;
            produkt.Wlasciwosci = new lormeVan.Get.Produkty.Properties
            {
                EmoStan = uProdukty.EmoStan,
                EmoDostawca = uProdukty.EmoDostawca,
                QtyProductDecimal = uProdukty.QtyProductDecimal,
                ReserveForComponents = uProdukty.ProductReserveForComponents,
                wyborZnacznika = uProdukty.WyborZnacznika.ToString(),
                stanBezRezerwacji = uProdukty.StanBezRezerwacji,
                jakieMagazyny = uProdukty.Stan,
                jakieRezerwacje = uProdukty.StanOnlyReservation,
                ProduktRoznica = Roznica,
                ProduktRoznicaJednostka = uProdukty.ProduktyRoznicaJednostka,
                ProduktyRoznicaCzas = uProdukty.ProduktyRoznicaCzas,
                // The fields and price lists the product reader completes are passed as s_produkty passes them.
                innerPW = string.Empty,
                _dostepnoscOpis = uProdukty.DostepnoscCechaPoleBaza,
                _dostepnoscOpisSQL = string.Empty,
                _filtrProducent = uProdukty.FiltrProducent,
                _filtrGrupa = uProdukty.FiltrGrupa,
                _filtrSQL = string.Empty,
                _stringProducent = uProdukty.NazwaProducenta,
                _innyProducent = uProdukty.ProducentGrupa,
                _sello = uProdukty.Sello,
                _selloDB = uProdukty.SelloDB,
                _selloSQL = string.Empty,
                Pola = new Field
                {
                    Nazwa = uProdukty.SklepNazwaProduktu,
                    Symbol = uProdukty.SklepSymbolProduktu,
                    Waga = uProdukty.wagaProduktu,
                    OpisSkrocony = uProdukty.SklepSkroconyProduktu,
                    innePole = string.Empty,
                    PoleOpis = uProdukty.SklepOpisProduktu,
                    Bestseller = uProdukty.PwBestseller,
                    Dostawa = uProdukty.PwDostawa,
                    Gabaryt = uProdukty.PwGabaryt,
                    Nowosc = uProdukty.PwNowosc,
                    Promocja = uProdukty.PwPromocja,
                    Spedytor = uProdukty.PwSpedytor,
                    Start = uProdukty.PwStart,
                    Wyprzedaz = uProdukty.PwWyprzedaz,
                    Zapowiedz = uProdukty.PwZapowiedz,
                    Negocjacja = uProdukty.PwNegocjacja,
                    Lokalizacja = uProdukty.ProduktyLokalizacja,
                    Szerokosc = uProdukty.ProduktyWidth,
                    Wysokosc = uProdukty.ProduktyHeight,
                    Glebokosc = uProdukty.ProduktyDepth,
                    PoleDodatkowe1 = uProdukty.PwPole1,
                    PoleDodatkowe2 = uProdukty.PwPole2,
                    PoleDodatkowe3 = uProdukty.PwPole3,
                    PoleDodatkowe4 = uProdukty.PwPole4
                },
                Cenniki = new Ceny
                {
                    Detal = uProdukty.SklepCenaDetal,
                    Hurt = uProdukty.SklepCenaHurt,
                    CenaPromo = uProdukty.SklepCenaPromo,
                    SRP = uProdukty.SklepCenaSRP,
                    Poziom3 = uProdukty.SklepCenaNetto3,
                    Poziom4 = uProdukty.SklepCenaNetto4,
                    Poziom5 = uProdukty.SklepCenaNetto5,
                    Poziom6 = uProdukty.SklepCenaNetto6,
                    Poziom7 = uProdukty.SklepCenaNetto7,
                    Poziom8 = uProdukty.SklepCenaNetto8,
                    Poziom9 = uProdukty.SklepCenaNetto9
                },
                SQLParam = new Parameters
                {
                    IdUstawienia = IdUstawienia,
                    bezZestawu = uProdukty.SklepBezZestawu,
                    StanMinimalny = uProdukty.ProduktStanMinimalny
                }
            };
            string query = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "Produkty");
            // A null result becomes an empty list, so Zaladuj never hands null to s_produkty.
            return produkt.Produkty(query) ?? new List<ProductViewModel>();
        }

        /// <summary>Wysyła wczytane stany do sklepu.</summary>
        public void Export(BackgroundWorker bw)
        {
            // Export is reachable only through the button, which is enabled after a load that
            // returned rows, so it works on the lists of a successful load.
            s_produkty.ExportStany(bw, lProdukty, lStany, IdUstawienia, uProdukty, uWebserwis, ConnStrEmo);
        }

        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread and touches no controls; the results are picked up in
            // bWload_RunWorkerCompleted.
            Zaladuj();
        }

        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            // On error the grid stays unbound and Export stays disabled.
            if (!string.IsNullOrEmpty(errMsg))
            {
                MessageBox.Show(this, "Wystąpił problem podczas zapytania o stany produktów." + Environment.NewLine + errMsg, "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            dgStany.DataSource = lStany;
            // With 120 loaded rows, the caption becomes "Stany magazynowe, 120 pozycji".
            Text = string.Format("Stany magazynowe, {0} pozycji", lStany.Count);
            butExport.Enabled = lStany.Count > 0;
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            butExport.Enabled = false;
            butPrzerwij.Enabled = true;
            radWaitingBar1.StartWaiting();
            bWexport.RunWorkerAsync();
        }

        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending on the worker. The running export stops
            // only where the code it runs checks that flag.
            if (bWexport.IsBusy)
                bWexport.CancelAsync();
        }

        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sender is bWexport itself, passed on so the export works with the same worker.
            Export((BackgroundWorker)sender);
        }

        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A string state becomes the waiting bar text, and any other state clears it.
            radWaitingBar1.Text = e.UserState as string ?? string.Empty;
        }

        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs whether the export finished or was cancelled, and re-enables Export so the
            // same loaded lists can be sent again.
            radWaitingBar1.StopWaiting();
            radWaitingBar1.Text = string.Empty;
            butPrzerwij.Enabled = false;
            butExport.Enabled = true;
        }

        private void sub_stany_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closing by the user is blocked. Other close reasons, such as a system shutdown,
            // go ahead even while a worker runs. The message names sending when the export is
            // busy, and loading otherwise.
            if ((bWload.IsBusy || bWexport.IsBusy) && e.CloseReason == CloseReason.UserClosing)
            {
                MessageBox.Show(this, "Trwa operacja - " + (bWexport.IsBusy ? "wysyłania stanów" : "wczytywania stanów") + " !", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }
        }
    }
}
