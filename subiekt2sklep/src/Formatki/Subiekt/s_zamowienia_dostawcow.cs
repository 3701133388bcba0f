/*
 * Loads the goods to reorder on a background worker, lets the user tick them, and on export
 * creates one supplier order per supplier NIP. The load runs a configured SQL query, filled with
 * warehouse ids, into dtPozycje, which the grid binds to. The tick menus and the export worker
 * both read and change the Eksport flags on those same objects. The export worker also fills
 * showReport, ContentFile and errMsg, and its completion handler on the UI thread uses them to
 * save a file, open the report form and reload the list. butExport_Click sets przerwij, saveFile
 * and isCSV before the worker starts, and the completion handler reads them.
 */
using bralaVik.web;
using bralaVik.Rejestry.Helpers;
using lormeVan.Set.Zamowienia;
using lormeVan.Get.Query;
using valroDex;
using emoToolKit.objekty.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using lormeVan.Magazyny;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Lists goods to reorder and, for each supplier with ticked goods still needed, creates a
    /// supplier order, then shows a report and can save a CSV or Excel file. The caller sets
    /// uProdukty and IdUstawienia before the form loads, because warehouse lookup and order
    /// creation read them.
    /// </summary>
    public class s_zamowienia_dostawcow : RadForm
    {
        /// <summary>
        /// Selects both the query text read from configuration and the order factory used by the
        /// export worker, so it must match the program the connection strings belong to.
        /// </summary>
        public int IdProgramu;
        /// <summary>
        /// Cancel flag. butPrzerwij_Click sets it, butExport_Click clears it, and
        /// bwEksport_RunWorkerCompleted reads it to skip saving, the report and the reload.
        /// </summary>
        bool przerwij;
        /// <summary>
        /// Compared with mag_SklepId and passed to ReadOrderedForCatalog, so it picks which
        /// warehouse list the query uses.
        /// </summary>
        public int IdUstawienia;
        /// <summary>
        /// Shared by the grid binding, the tick handlers and the export worker. Each load replaces
        /// the whole list, so ticks made before a reload are lost.
        /// </summary>
        List<Dostawa> dtPozycje = new List<Dostawa>();
        /// <summary>
        /// Error text shared between each worker and its completion handler. An empty value means
        /// success, so every run clears it before it starts work.
        /// </summary>
        string errMsg = string.Empty;
        /// <summary>
        /// Gives the employee, place and warehouse written into every order header, and the
        /// fallback warehouse used when no warehouse list can be read.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Produkty uProdukty;
        /// <summary>
        /// One row per supplier NIP from the last export run, handed to the sklep_rap form.
        /// </summary>
        public List<ReportViewModel> showReport = new List<ReportViewModel>();
        /// <summary>
        /// Both flags come from the answers in butExport_Click and are read only after the export
        /// worker finishes. isCSV matters only when saveFile is true.
        /// </summary>
        bool saveFile;
        bool isCSV;
        bool CzyZaznaczyc = true;
        /// <summary>
        /// Semicolon-separated text built by the export worker: a header line, then one line for
        /// each ticked item that has Wymagane above zero.
        /// </summary>
        string ContentFile = string.Empty;


        readonly string ConnStr;
        readonly string ConnStrEmo;
        /// <summary>
        /// ConnStr is used for the goods query and the order transactions. ConnStrEmo is used only
        /// to read the warehouse order for IdUstawienia.
        /// </summary>
        public s_zamowienia_dostawcow(string connStr, string connStrEmo, int idProgramu)
        {
            // Creates the controls and connects the worker handlers, so it has to run before any
            // code that uses them.
            InitializeComponent();
            this.IdProgramu = idProgramu;

            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// Starts loading as soon as the form opens. The waiting bar started here is stopped in
        /// bwLoad_RunWorkerCompleted, and butExport stays disabled until that handler sees a
        /// successful load.
        /// </summary>
        private void s_zamowienia_dostawcow_Load(object sender, EventArgs e)
        {
            // Docked to fill, so the spinner covers the whole panel while the list loads.
            radWaitingBar1.Dock = DockStyle.Fill;
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Returns warehouse ids in their configured order. It never returns an empty list: when
        /// nothing is found, or any step throws, it falls back to the single warehouse
        /// uProdukty.SubMagazyn.
        /// </summary>
        List<int> GetWarehouses()
        {
            List<int> WarehouseId = new List<int>();

            try
            {
                // Built on ConnStrEmo, the same connection string used by the fallback query
                // below.
                var repo = new WarehouseRepository(ConnStrEmo);
                // The repository is used when its source columns exist. Otherwise the ids come
                // from magazyny_kolejnosc rows flagged mag_Orders, sorted by mag_Order.
                if (repo.SourceColumnsExist())
                {
                    // AddRange keeps the order returned by ReadOrderedForCatalog, and the query
                    // text receives the ids in that order.
                    WarehouseId.AddRange(repo.ReadOrderedForCatalog(IdUstawienia).Select(x => x.MagazynId).ToList());
                }
                else
                {
                    using (var dc = new model.ralrotro(ConnStrEmo))
                    {
                        // Only rows for this IdUstawienia with mag_Orders true are taken, in
                        // ascending mag_Order. For example, orders 2, 1 and 3 for warehouses 7, 3
                        // and 12 give 3, 7, 12.
                        WarehouseId.AddRange((from a in dc.magazyny_kolejnosc
                                              where a.mag_SklepId == IdUstawienia && a.mag_Orders == true
                                              orderby a.mag_Order
                                              select a.mag_MagazynId).ToList());
                    }
                }
                if (WarehouseId.Count == 0)
                    WarehouseId = new List<int>() { uProdukty.SubMagazyn };

            }
            catch
            {
                WarehouseId = new List<int>() { uProdukty.SubMagazyn };
            }

            return WarehouseId;
        }


        /// <summary>
        /// Passes true as the tick value. When the worker is already busy, the click starts the
        /// waiting bar but starts no second run.
        /// </summary>
        private void zaznaczWybraneDoEksportuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CzyZaznaczyc = true;

            // The bar is reattached to panel1 because butExport_Click moves it onto the grid.
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = "Zaznaczanie zaznaczonych...";

            if (!bWZaznaczWybrane.IsBusy)
            {
                bWZaznaczWybrane.RunWorkerAsync(true);
            }
        }

        /// <summary>
        /// Changes only the Eksport flags in dtPozycje. The grid shows the new values once the
        /// completion handler rebinds it.
        /// </summary>
        private void bWZaznaczWybrane_DoWork(object sender, DoWorkEventArgs e)
        {
            GridViewSelectedRowsCollection drvs = dgvSymbole.SelectedRows;
            int drvCount = drvs.Count();

            bool? eksport = null;

            // The argument is the tick value to set. It is true from the "select" menu and false
            // from the "unselect" menu.
            if ((bool)e.Argument == true)
            {
                eksport = true;
            }
            else if ((bool)e.Argument == false)
            {
                eksport = false;
            }

            if (eksport != null)
            {
                // Each selected row is matched by Symbol. Every dtPozycje item with the same
                // Symbol gets the new tick, not just the row that was clicked.
                Parallel.ForEach(drvs, drv =>
                {
                    foreach (var item in dtPozycje.Where(a => a.Symbol == drv.Cells["Symbol"].Value.ToString()))
                    {
                        item.Eksport = (bool)eksport;
                    }
                });
            }
        }

        private void bWZaznaczWybrane_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A new BindingSource is bound so the grid re-reads the changed Eksport values.
            BindingSource bs = new BindingSource();
            bs.DataSource = dtPozycje;
            dgvSymbole.DataSource = bs;

            radWaitingBar1.StopWaiting();
        }

        private void bWZaznaczWybrane_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Mirrors the select handler on its own worker and passes false, so both menus share the
        /// same DoWork logic.
        /// </summary>
        private void odznaczWybraneDoEksportuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CzyZaznaczyc = false;

            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Text = "Odznaczanie zaznaczonych...";

            if (!bWOdznaczWybrane.IsBusy)
            {
                // The false argument makes the worker clear Eksport on every item whose Symbol
                // matches a selected row.
                bWOdznaczWybrane.RunWorkerAsync(false);
            }
        }

        /// <summary>
        /// The same steps as bWZaznaczWybrane_DoWork. Here the argument is false, so matching items
        /// get Eksport cleared.
        /// </summary>
        private void bWOdznaczWybrane_DoWork(object sender, DoWorkEventArgs e)
        {
            GridViewSelectedRowsCollection drvs = dgvSymbole.SelectedRows;
            int drvCount = drvs.Count();

            bool? eksport = null;

            if ((bool)e.Argument == true)
            {
                eksport = true;
            }
            else if ((bool)e.Argument == false)
            {
                eksport = false;
            }

            if (eksport != null)
            {
                // Items are matched by Symbol, so an item that shares a selected row's Symbol
                // changes even if it sits in another grid row.
                Parallel.ForEach(drvs, drv =>
                {
                    foreach (var item in dtPozycje.Where(a => a.Symbol == drv.Cells["Symbol"].Value.ToString()))
                    {
                        item.Eksport = (bool)eksport;
                    }
                });
            }
        }

        /// <summary>
        /// A new BindingSource makes the grid read the cleared Eksport values again.
        /// </summary>
        private void bWOdznaczWybrane_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = dtPozycje;
            dgvSymbole.DataSource = bs;

            radWaitingBar1.StopWaiting();
        }

        private void bWOdznaczWybrane_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        /// <summary>
        /// Unlike the selected-rows menus, this handler runs on the UI thread and sets the Eksport
        /// cell of each grid row directly, without a worker.
        /// </summary>
        private void zaznaczDoEksportuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GridViewRowInfo item in dgvSymbole.Rows)
            {
                item.Cells["Eksport"].Value = true;
            }
            // Redraws the grid so the changed tick cells show at once.
            dgvSymbole.MasterTemplate.Refresh();
        }

        /// <summary>
        /// Clears the Eksport cell of every grid row, mirroring the handler above.
        /// </summary>
        private void odznaczDoEkspotruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (GridViewRowInfo item in dgvSymbole.Rows)
            {
                item.Cells["Eksport"].Value = false;
            }
            dgvSymbole.MasterTemplate.Refresh();
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // Export starts only if at least one item is both ticked and has Wymagane > 0.
            if (dtPozycje.Where(a => a.Eksport == true && a.Wymagane > 0).Count() > 0)
            {
                // The questions are asked in order. Yes to the first saves CSV. No leads to the
                // Excel question. No to both still creates orders, but no file is saved.
                if (MessageBox.Show(this, "Rozpocząć eksportowanie zamówień do CSV ?", "Wybierz opcję", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    saveFile = true;
                    isCSV = true;
                }
                else if (MessageBox.Show(this, "Czy zapisać raport Excel do pliku na dysku ?", "Wybierz opcję", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    saveFile = true;
                    isCSV = false;
                }
                else
                {
                    saveFile = false;
                }

                // przerwij is reset here because the completion handler reads it to decide whether
                // to save, report and reload.
                przerwij = false;
                // Stops a second export from starting while one runs. bwEksport_RunWorkerCompleted
                // switches both buttons back.
                butExport.Enabled = false;
                butPrzerwij.Enabled = true;

                // During export the spinner covers only the grid, so the Przerwij button stays
                // clickable.
                radWaitingBar1.AssociatedControl = dgvSymbole;
                radWaitingBar1.StartWaiting();
                bwEksport.RunWorkerAsync();
            }
            else
                MessageBox.Show(this, "Proszę zaznaczyć pozycje do eksportu !", "Brak towarów", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            // This sets przerwij as well as cancelling. The worker only checks for cancellation
            // between suppliers, so the supplier in progress still finishes.
            przerwij = true;
            bwEksport.CancelAsync();
        }


        /// <summary>
        /// Runs both at form load and after each finished, uncancelled export. On failure it leaves
        /// dtPozycje as it was.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            errMsg = string.Empty;
            try
            {
                // Uses ConnStr, while GetWarehouses reads its lists through ConnStrEmo.
                using (var dc = new model.ralrotro(ConnStr))
                {
                    // The ids are joined as "3,7,12" and put into placeholder {0} of the
                    // configured query. The query text must contain that placeholder.
                    var strMagazyny = string.Join(",", GetWarehouses());

                    // The query text is configured per IdProgramu under the key
                    // "zamowieniaDostawcy". If it contains any other brace, string.Format throws,
                    // and the message ends up in errMsg.
                    var query = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "zamowieniaDostawcy"), strMagazyny);

                    // Database.SqlQuery maps result columns to Dostawa properties by name, so the
                    // query must return columns named like the fields the grid and the export
                    // read.
                    dtPozycje = dc.Database.SqlQuery<Dostawa>(query).ToList();
                }

            }
            catch (Exception em)
            {
                // Only the message is kept. The completion handler shows it and leaves the grid as
                // it was.
                errMsg = em.Message;
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty errMsg is the only success signal. The worker catches its own exceptions,
            // so e.Error stays null.
            if (errMsg == string.Empty)
            {
                // The list is bound directly here. The tick handlers later rebind it through a new
                // BindingSource.
                dgvSymbole.DataSource = dtPozycje;
                // Export becomes possible only after a load succeeds. It starts disabled in the
                // designer.
                butExport.Enabled = true;
                foreach (var c in dgvSymbole.Columns)
                {
                    // Only the Eksport tick column can be edited. Every other column is display
                    // only.
                    if (c.Name == "Eksport")
                        c.ReadOnly = false;
                    else
                        c.ReadOnly = true;
                }
            }
            else
            {
                MessageBox.Show(this, "Wystąpił błąd " + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Stops the bar on both success and error, so a failed load does not leave the form
            // looking busy.
            radWaitingBar1.StopWaiting();
        }

        private void bwEksport_DoWork(object sender, DoWorkEventArgs e)
        {
            // The report and the CSV text are rebuilt on every run, so earlier results are never
            // mixed in.
            showReport = new List<ReportViewModel>();
            try
            {
                // Cleared so that the completion handler and the report rows see only errors from
                // this run.
                errMsg = string.Empty;

                // The first line of ContentFile. Each item line added later starts with a newline,
                // so the file has no trailing line break.
                ContentFile = string.Format("Dostawca;EAN;Nazwa;Ilość;Cena;Waluta{0}", Environment.NewLine);
                // Suppliers are keyed by NIP among all items with Wymagane > 0, ticked or not. A
                // supplier with no ticked items still gets a report row saying there is nothing to
                // order.
                List<string> dostawcy = (from a in dtPozycje
                                         where a.Wymagane > 0
                                         group a by a.NIP into g
                                         select g.Key
                                         ).ToList();

                // en-US with an empty group separator writes quantities with a dot and no
                // thousands grouping. For example, 1234.5 becomes "1234.50".
                NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
                nfi.NumberDecimalDigits = 2;
                nfi.NumberGroupSeparator = "";

                // nrzam counts suppliers from 1. It becomes the report row Id and the progress
                // value.
                int nrzam = 1;
                // Decides between commit and rollback and fills the four status flags of each
                // report row.
                bool CommitError = false;

                // One connection serves every supplier in the run, and each supplier's transaction
                // is opened on it in turn.
                using (var conne = new SqlConnection(ConnStr))
                {

                    // If opening fails, the exception reaches the outer catch, so no orders are
                    // made and no file is saved.
                    conne.Open();

                    if (conne.State == ConnectionState.Open)
                    {
                        foreach (var item in dostawcy)
                        {
                            // Returning here leaves a partial ContentFile and report. This does no
                            // harm, because przerwij is set and the completion handler then skips
                            // the file and the report.
                            if (bwEksport.CancellationPending)
                                return;

                            // CommitError is reset for every supplier, so one supplier's result
                            // never carries over to the next.
                            CommitError = false;


                            // The group key, used to pick this supplier's items and written into
                            // the order header.
                            var NIP = item.ToString();

                            // Totals for this supplier only. Every pass of the loop starts again
                            // from zero.
                            decimal sumaNetto = 0;
                            decimal sumaVat = 0;
                            decimal sumaBrutto = 0;

                            var symbolID = string.Empty;
                            var nazwaDostawcy = string.Empty;

                            // cnt counts the ticked items written to the CSV, including those
                            // whose recomputed quantity is zero or less. For example, three ticked
                            // lines, one of them fully stocked, give cnt 3 but totals from two
                            // lines.
                            int cnt = 0;
                            // The supplier symbol and name are taken from the last item with this
                            // NIP, whether it is ticked or not.
                            foreach (var pozycja in dtPozycje.Where(a => a.NIP == NIP))
                            {
                                symbolID = pozycja.SymbolDostawcy;
                                nazwaDostawcy = pozycja.Dostawca;
                            }

                            // For example, with item A ticked and Wymagane 5 and item B unticked
                            // for the same NIP, only A is written and summed.
                            foreach (var pozycja in dtPozycje.Where(a => a.Eksport == true && a.Wymagane > 0 && a.NIP == NIP))
                            {
                                // The EAN is written as ="..." so spreadsheet programs keep it as
                                // text, with its leading zeros. The quantity written is Wymagane,
                                // while the totals below use the recomputed quantity.
                                ContentFile = ContentFile + string.Format("{0}\"{1}\";=\"{2}\";\"{3}\";\"{4}\";\"{5}\";PLN", Environment.NewLine, pozycja.Dostawca, pozycja.EAN, pozycja.Nazwa, pozycja.Wymagane.ToString("N2", nfi), pozycja.CenaZakupu.ToString("N2", nfi));
                                cnt++;

                                // Overwrites the symbol set by the loop above, so when any item is
                                // ticked, the last ticked item's SymbolDostawcy goes into the
                                // header.
                                symbolID = pozycja.SymbolDostawcy;
                                var wartoscNetto = pozycja.CenaZakupu;
                                var wartoscVAT = pozycja.VATStawka;
                                var ilosc = pozycja.Ilosc;
                                var stan = pozycja.Stan;
                                var wyslaneZamowienia = pozycja.WyslaneZamowienia;
                                var wymaganaIlosc = (decimal)0;
                                var wymagane = pozycja.Wymagane;

                                // The amount to order is the target quantity minus stock minus
                                // quantity already on sent orders. For example, 10 - 3 - 2 = 5.
                                // When the result is zero or negative, the item adds nothing to
                                // the totals.
                                wymaganaIlosc = ilosc - stan - wyslaneZamowienia;

                                if (wymaganaIlosc > 0)
                                {
                                    sumaNetto = sumaNetto + (wartoscNetto * wymaganaIlosc);
                                    // VAT is net value times the rate as a percent. For example,
                                    // price 4.00, quantity 5 and rate 23 give net 20.00, VAT 4.60
                                    // and gross 24.60.
                                    sumaVat = sumaVat + (wartoscNetto * wymaganaIlosc * (wartoscVAT / 100));
                                    // Gross is recomputed from the running totals after each item,
                                    // so it always equals sumaNetto + sumaVat.
                                    sumaBrutto = sumaNetto + sumaVat;
                                }
                            }


                            // An order is created only when the net total is positive. Zero-priced
                            // or fully stocked goods therefore never produce an order.
                            if (sumaNetto > 0)
                            {
                                // Each supplier gets its own transaction. A failure for one
                                // supplier is reported in its row and does not undo orders already
                                // committed for earlier suppliers.
                                using (var tran = conne.BeginTransaction())
                                {
                                    try
                                    {
                                        var uses = uProdukty.Pracownik;
                                        var nazwa = uProdukty.PracownikName;
                                        var miejsce = uProdukty.SubMiejsce;
                                        var mag = uProdukty.SubMagazyn;

                                        // A new order object from the factory for IdProgramu for
                                        // each supplier. It is tied to the shared connection and
                                        // this supplier's transaction.
                                        var doc = lormeVan.Set.Fabryka.GetZamowienia(IdProgramu);
                                        doc.Conn = conne;
                                        doc.Trans = tran;

                                        // DokId starts at 0. The header carries the totals
                                        // computed above, not per-line values.
                                        var dostawaa = new lormeVan.Set.Zamowienia.Opcje.Dostawa()
                                        {
                                            DokId = 0,
                                            Magazyn = mag,
                                            MiejsceWystawienia = miejsce,
                                            NIP = NIP,
                                            Pracownik = uses,
                                            PracownikName = nazwa,
                                            sumaBrutto = sumaBrutto,
                                            sumaNetto = sumaNetto,
                                            sumaVat = sumaVat,
                                            SymbolID = symbolID
                                        };

                                        // The full dtPozycje list is passed along with the order
                                        // header for this supplier.
                                        doc.DodajDostawe(dostawaa, dtPozycje);
                                        if (!CommitError)
                                            tran.Commit();
                                        else
                                            tran.Rollback();

                                        // Success row. Ilosc is the number of CSV lines and Kwota
                                        // is the net total.
                                        var dm = new ReportViewModel();
                                        dm.Id = nrzam;
                                        dm.Klient = nazwaDostawcy;
                                        // The number is read after DodajDostawe, using whatever
                                        // DokId dostawaa holds at that point.
                                        dm.Zamowienie = doc.GetNumber(dostawaa.DokId);
                                        dm.Dostawa = string.Empty;
                                        dm.Ilosc = cnt;
                                        dm.Kwota = sumaNetto;
                                        // All four status flags follow CommitError, so they are
                                        // either all true or all false.
                                        dm.Transakcja = !CommitError;
                                        dm.Subiekt = !CommitError;
                                        dm.WebAPI = !CommitError;
                                        dm.Aktualizacja = !CommitError;
                                        // errMsg was cleared at the start of the run, so this row
                                        // reads "Przetworzono zamówienie" unless errMsg was set
                                        // later.
                                        dm.Komunikat = errMsg == string.Empty ? "Przetworzono zamówienie" : errMsg;
                                        showReport.Add(dm);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Failure row for this supplier. Disposing the uncommitted
                                        // SqlTransaction at the end of the using block rolls it
                                        // back, and the loop goes on with the next supplier.
                                        var dm = new ReportViewModel();
                                        dm.Id = nrzam;
                                        dm.Klient = nazwaDostawcy;
                                        dm.Zamowienie = string.Empty;
                                        dm.Dostawa = string.Empty;
                                        dm.Ilosc = cnt;
                                        dm.Kwota = sumaNetto;
                                        dm.Transakcja = false;
                                        dm.Subiekt = false;
                                        dm.WebAPI = false;
                                        dm.Aktualizacja = false;
                                        dm.Komunikat = ex.Message;
                                        showReport.Add(dm);
                                    }
                                }
                            }
                            else
                            {
                                // Row for a supplier whose net total is not positive. No
                                // transaction is opened, and Kwota shows that total, 0 or less.
                                var dm = new ReportViewModel();
                                dm.Id = nrzam;
                                dm.Klient = nazwaDostawcy;
                                dm.Zamowienie = "Brak do zamawiania !";
                                dm.Dostawa = string.Empty;
                                dm.Ilosc = cnt;
                                dm.Kwota = sumaNetto;
                                dm.Transakcja = false;
                                dm.Subiekt = false;
                                dm.WebAPI = false;
                                dm.Aktualizacja = false;
                                dm.Komunikat = "Brak do zamawiania !";
                                showReport.Add(dm);
                            }
                            // Reports the 1-based number of suppliers handled so far, counting
                            // every outcome.
                            bwEksport.ReportProgress(nrzam);
                            nrzam++;
                        }
                        // Reached only when the loop finishes. An early return on cancel leaves
                        // the using block to close the connection.
                        conne.Close();
                    }
                }
            }
            catch (Exception em)
            {
                // Clearing ContentFile here means no CSV is saved after a failure that aborted the
                // run.
                errMsg = em.Message;
                ContentFile = string.Empty;
            }
        }

        private void bwEksport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends, whether it finished, failed or was
        /// cancelled, and puts the form back into its idle state.
        /// </summary>
        private void bwEksport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enables export and disables Przerwij, reversing what butExport_Click did.
            butExport.Enabled = true;
            butPrzerwij.Enabled = false;

            // After a failed run the error is shown first. Without a cancel, the report and the
            // reload still follow, and the save step is skipped because ContentFile was cleared.
            if (errMsg != string.Empty)
                MessageBox.Show(this, "Wystąpił błąd " + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // After a cancel, no file is saved, no report is shown and the list is not reloaded.
            if (!przerwij)
            {
                // ContentFile is empty only after the outer catch, so a failed run saves no CSV.
                if (saveFile && !string.IsNullOrEmpty(ContentFile))
                {

                    SaveFileDialog saveFile1 = new SaveFileDialog();
                    if (isCSV)
                    {

                        saveFile1.Filter = "Plik csv (*.csv)|*.csv";
                        saveFile1.FilterIndex = 2;
                        saveFile1.RestoreDirectory = true;

                        Stream myStream;
                        // The CSV is written as UTF-8 bytes from Encoding.GetBytes, which adds no
                        // byte-order mark.
                        var enc = System.Text.Encoding.UTF8;
                        // The CSV is encoded before the dialog opens, so the bytes match the text
                        // built by the worker.
                        byte[] bytes = enc.GetBytes(ContentFile);

                        if (saveFile1.ShowDialog() == DialogResult.OK)
                        {
                            // The file is opened through the dialog, which creates or overwrites
                            // the chosen path.
                            if ((myStream = saveFile1.OpenFile()) != null)
                            {
                                myStream.Write(bytes, 0, bytes.Length);
                                myStream.Close();
                            }
                        }
                    }
                    else
                    {
                        // The Excel branch ignores ContentFile and writes the report through
                        // ReportHelper instead.
                        saveFile1.Filter = "Excel or csv files|*.xlsx;*.csv;";
                        saveFile1.FilterIndex = 1;
                        saveFile1.RestoreDirectory = true;

                        if (saveFile1.ShowDialog() == DialogResult.OK)
                        {
                            // Cleared before saving so that no error text from the export run
                            // stays in errMsg.
                            errMsg = string.Empty;
                            var path = saveFile1.FileName;

                            // The Dostawa type is passed to SaveRaport along with the list, for
                            // the columns of the sheet.
                            Dostawa dostawa = new Dostawa();
                            var el = dostawa.GetType();

                            // The Excel report holds every loaded item, not only the ticked ones.
                            ReportHelper.SaveRaport<Dostawa>(path, "Zamowienia dostawcy", dtPozycje, el);
                        }
                    }
                }

                // The report form joins this form's MDI parent and gets showReport, with one row
                // per supplier from this run.
                sklep_rap rap = new sklep_rap();
                rap.MdiParent = this.MdiParent;
                rap.xOrders = showReport;
                rap.Show();

                // Reloading refreshes stock and sent-order quantities, so goods ordered in this
                // run appear with their updated needs.
                bwLoad.RunWorkerAsync();
            }
            // Stops the spinner in every case, including after a cancel.
            radWaitingBar1.StopWaiting();
        }

        private void eksportujDoPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with a tick column bound to Eksport and display columns bound by
        /// FieldName to Dostawa properties, plus the context menu whose hidden item has an empty
        /// handler. Only bwEksport supports cancellation, which butPrzerwij_Click relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_zamowienia_dostawcow));
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn5 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn6 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.butPrzerwij = new Telerik.WinControls.UI.RadButton();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.bwEksport = new System.ComponentModel.BackgroundWorker();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.dgvSymbole = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zaznaczDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczDoEkspotruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportujDoPlikuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczWybraneDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczWybraneDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.bWOdznaczWybrane = new System.ComponentModel.BackgroundWorker();
            this.bWZaznaczWybrane = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole.MasterTemplate)).BeginInit();
            this.dgvSymbole.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Enabled = false;
            this.butPrzerwij.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwij.Image")));
            this.butPrzerwij.Location = new System.Drawing.Point(778, 510);
            this.butPrzerwij.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.Size = new System.Drawing.Size(180, 42);
            this.butPrzerwij.TabIndex = 12;
            this.butPrzerwij.Text = "Przerwij";
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // butExport
            // 
            this.butExport.Enabled = false;
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 510);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 42);
            this.butExport.TabIndex = 10;
            this.butExport.Text = "Eksportuj";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // bwEksport
            // 
            this.bwEksport.WorkerReportsProgress = true;
            this.bwEksport.WorkerSupportsCancellation = true;
            this.bwEksport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwEksport_DoWork);
            this.bwEksport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwEksport_ProgressChanged);
            this.bwEksport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwEksport_RunWorkerCompleted);
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // dgvSymbole
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dgvSymbole, 2);
            this.dgvSymbole.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvSymbole.Controls.Add(this.radWaitingBar1);
            this.dgvSymbole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSymbole.Location = new System.Drawing.Point(4, 4);
            this.dgvSymbole.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgvSymbole.MasterTemplate.AllowAddNewRow = false;
            this.dgvSymbole.MasterTemplate.AllowCellContextMenu = false;
            this.dgvSymbole.MasterTemplate.AllowColumnChooser = false;
            this.dgvSymbole.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvSymbole.MasterTemplate.AllowDeleteRow = false;
            this.dgvSymbole.MasterTemplate.AllowDragToGroup = false;
            this.dgvSymbole.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgvSymbole.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewCheckBoxColumn1.AllowResize = false;
            gridViewCheckBoxColumn1.FieldName = "Eksport";
            gridViewCheckBoxColumn1.HeaderText = "Eksport";
            gridViewCheckBoxColumn1.MaxWidth = 70;
            gridViewCheckBoxColumn1.Name = "Eksport";
            gridViewCheckBoxColumn1.Width = 70;
            gridViewTextBoxColumn1.FieldName = "Kolumna2";
            gridViewTextBoxColumn1.HeaderText = "Kolumna2";
            gridViewTextBoxColumn1.Name = "Kolumna2";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 143;
            gridViewTextBoxColumn2.AllowResize = false;
            gridViewTextBoxColumn2.FieldName = "Kolumna3";
            gridViewTextBoxColumn2.HeaderText = "Kolumna3";
            gridViewTextBoxColumn2.MaxWidth = 70;
            gridViewTextBoxColumn2.Name = "Kolumna3";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 70;
            gridViewTextBoxColumn3.FieldName = "Symbol";
            gridViewTextBoxColumn3.HeaderText = "Symbol";
            gridViewTextBoxColumn3.Name = "Symbol";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 143;
            gridViewTextBoxColumn4.FieldName = "Kolumna5";
            gridViewTextBoxColumn4.HeaderText = "Kolumna5";
            gridViewTextBoxColumn4.Name = "Kolumna5";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 119;
            gridViewTextBoxColumn5.Expression = "";
            gridViewTextBoxColumn5.FieldName = "Kolumna6";
            gridViewTextBoxColumn5.HeaderText = "Kolumna6";
            gridViewTextBoxColumn5.Name = "Kolumna6";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 143;
            gridViewTextBoxColumn6.FieldName = "Kolumna7";
            gridViewTextBoxColumn6.HeaderText = "Kolumna7";
            gridViewTextBoxColumn6.Name = "Kolumna7";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 145;
            gridViewTextBoxColumn7.AllowResize = false;
            gridViewTextBoxColumn7.FieldName = "Kolumna8";
            gridViewTextBoxColumn7.HeaderText = "Kolumna8";
            gridViewTextBoxColumn7.MaxWidth = 70;
            gridViewTextBoxColumn7.Name = "Kolumna8";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 70;
            gridViewDecimalColumn1.AllowResize = false;
            gridViewDecimalColumn1.FieldName = "Kolumna9";
            gridViewDecimalColumn1.HeaderText = "Kolumna9";
            gridViewDecimalColumn1.MaxWidth = 100;
            gridViewDecimalColumn1.Name = "Kolumna9";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 100;
            gridViewTextBoxColumn8.AllowResize = false;
            gridViewTextBoxColumn8.FieldName = "Kolumna10";
            gridViewTextBoxColumn8.HeaderText = "Kolumna10";
            gridViewTextBoxColumn8.IsVisible = false;
            gridViewTextBoxColumn8.MaxWidth = 50;
            gridViewTextBoxColumn8.Name = "Kolumna10";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.VisibleInColumnChooser = false;
            gridViewTextBoxColumn9.AllowResize = false;
            gridViewTextBoxColumn9.FieldName = "Kolumna11";
            gridViewTextBoxColumn9.HeaderText = "Kolumna11";
            gridViewTextBoxColumn9.MaxWidth = 70;
            gridViewTextBoxColumn9.Name = "Kolumna11";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 70;
            gridViewDecimalColumn2.AllowResize = false;
            gridViewDecimalColumn2.FieldName = "Kolumna12";
            gridViewDecimalColumn2.HeaderText = "Kolumna12";
            gridViewDecimalColumn2.MaxWidth = 80;
            gridViewDecimalColumn2.Name = "Kolumna12";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 80;
            gridViewDecimalColumn3.AllowResize = false;
            gridViewDecimalColumn3.FieldName = "Kolumna13";
            gridViewDecimalColumn3.HeaderText = "Kolumna13";
            gridViewDecimalColumn3.MaxWidth = 80;
            gridViewDecimalColumn3.Name = "Kolumna13";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 80;
            gridViewDecimalColumn4.AllowResize = false;
            gridViewDecimalColumn4.FieldName = "Kolumna14";
            gridViewDecimalColumn4.HeaderText = "Kolumna14";
            gridViewDecimalColumn4.MaxWidth = 80;
            gridViewDecimalColumn4.Name = "Kolumna14";
            gridViewDecimalColumn4.ReadOnly = true;
            gridViewDecimalColumn4.Width = 80;
            gridViewDecimalColumn5.AllowResize = false;
            gridViewDecimalColumn5.FieldName = "Kolumna15";
            gridViewDecimalColumn5.HeaderText = "Kolumna15";
            gridViewDecimalColumn5.MaxWidth = 120;
            gridViewDecimalColumn5.Name = "Kolumna15";
            gridViewDecimalColumn5.ReadOnly = true;
            gridViewDecimalColumn5.Width = 120;
            gridViewDecimalColumn6.AllowResize = false;
            gridViewDecimalColumn6.FieldName = "Kolumna16";
            gridViewDecimalColumn6.HeaderText = "Kolumna16";
            gridViewDecimalColumn6.MaxWidth = 100;
            gridViewDecimalColumn6.Name = "Kolumna16";
            gridViewDecimalColumn6.ReadOnly = true;
            gridViewDecimalColumn6.Width = 100;
            this.dgvSymbole.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewDecimalColumn1,
            gridViewTextBoxColumn8,
            gridViewTextBoxColumn9,
            gridViewDecimalColumn2,
            gridViewDecimalColumn3,
            gridViewDecimalColumn4,
            gridViewDecimalColumn5,
            gridViewDecimalColumn6});
            this.dgvSymbole.MasterTemplate.EnableFiltering = true;
            this.dgvSymbole.MasterTemplate.EnableGrouping = false;
            this.dgvSymbole.MasterTemplate.MultiSelect = true;
            this.dgvSymbole.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgvSymbole.Name = "dgvSymbole";
            this.dgvSymbole.Size = new System.Drawing.Size(1540, 498);
            this.dgvSymbole.TabIndex = 5;
            this.dgvSymbole.ThemeName = "Windows8";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zaznaczDoEksportuToolStripMenuItem,
            this.odznaczDoEkspotruToolStripMenuItem,
            this.eksportujDoPlikuToolStripMenuItem,
            this.zaznaczWybraneDoEksportuToolStripMenuItem,
            this.odznaczWybraneDoEksportuToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(245, 134);
            // 
            // zaznaczDoEksportuToolStripMenuItem
            // 
            this.zaznaczDoEksportuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zaznaczDoEksportuToolStripMenuItem.Image")));
            this.zaznaczDoEksportuToolStripMenuItem.Name = "zaznaczDoEksportuToolStripMenuItem";
            this.zaznaczDoEksportuToolStripMenuItem.Size = new System.Drawing.Size(244, 26);
            this.zaznaczDoEksportuToolStripMenuItem.Text = "Zaznacz do eksportu";
            this.zaznaczDoEksportuToolStripMenuItem.Click += new System.EventHandler(this.zaznaczDoEksportuToolStripMenuItem_Click);
            // 
            // odznaczDoEkspotruToolStripMenuItem
            // 
            this.odznaczDoEkspotruToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("odznaczDoEkspotruToolStripMenuItem.Image")));
            this.odznaczDoEkspotruToolStripMenuItem.Name = "odznaczDoEkspotruToolStripMenuItem";
            this.odznaczDoEkspotruToolStripMenuItem.Size = new System.Drawing.Size(244, 26);
            this.odznaczDoEkspotruToolStripMenuItem.Text = "Odznacz do eksportu";
            this.odznaczDoEkspotruToolStripMenuItem.Click += new System.EventHandler(this.odznaczDoEkspotruToolStripMenuItem_Click);
            // 
            // eksportujDoPlikuToolStripMenuItem
            // 
            this.eksportujDoPlikuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("eksportujDoPlikuToolStripMenuItem.Image")));
            this.eksportujDoPlikuToolStripMenuItem.Name = "eksportujDoPlikuToolStripMenuItem";
            this.eksportujDoPlikuToolStripMenuItem.Size = new System.Drawing.Size(244, 26);
            this.eksportujDoPlikuToolStripMenuItem.Text = "Eksportuj do pliku";
            this.eksportujDoPlikuToolStripMenuItem.Visible = false;
            this.eksportujDoPlikuToolStripMenuItem.Click += new System.EventHandler(this.eksportujDoPlikuToolStripMenuItem_Click);
            // 
            // zaznaczWybraneDoEksportuToolStripMenuItem
            // 
            this.zaznaczWybraneDoEksportuToolStripMenuItem.Name = "zaznaczWybraneDoEksportuToolStripMenuItem";
            this.zaznaczWybraneDoEksportuToolStripMenuItem.Size = new System.Drawing.Size(244, 26);
            this.zaznaczWybraneDoEksportuToolStripMenuItem.Text = "Zaznacz wybrane do eksportu";
            this.zaznaczWybraneDoEksportuToolStripMenuItem.Click += new System.EventHandler(this.zaznaczWybraneDoEksportuToolStripMenuItem_Click);
            // 
            // odznaczWybraneDoEksportuToolStripMenuItem
            // 
            this.odznaczWybraneDoEksportuToolStripMenuItem.Name = "odznaczWybraneDoEksportuToolStripMenuItem";
            this.odznaczWybraneDoEksportuToolStripMenuItem.Size = new System.Drawing.Size(244, 26);
            this.odznaczWybraneDoEksportuToolStripMenuItem.Text = "Odznacz wybrane do eksportu";
            this.odznaczWybraneDoEksportuToolStripMenuItem.Click += new System.EventHandler(this.odznaczWybraneDoEksportuToolStripMenuItem_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(0, 232);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(417, 384);
            this.radWaitingBar1.TabIndex = 7;
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.butPrzerwij, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.butExport, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dgvSymbole, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1548, 556);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1548, 556);
            this.panel1.TabIndex = 7;
            // 
            // bWOdznaczWybrane
            // 
            this.bWOdznaczWybrane.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWOdznaczWybrane_DoWork);
            this.bWOdznaczWybrane.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWOdznaczWybrane_ProgressChanged);
            this.bWOdznaczWybrane.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWOdznaczWybrane_RunWorkerCompleted);
            // 
            // bWZaznaczWybrane
            // 
            this.bWZaznaczWybrane.WorkerReportsProgress = true;
            this.bWZaznaczWybrane.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWZaznaczWybrane_DoWork);
            this.bWZaznaczWybrane.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWZaznaczWybrane_ProgressChanged);
            this.bWZaznaczWybrane.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWZaznaczWybrane_RunWorkerCompleted);
            // 
            // s_zamowienia_dostawcow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1548, 556);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "s_zamowienia_dostawcow";
            this.Text = "Zamówienia dostawców";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.s_zamowienia_dostawcow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole)).EndInit();
            this.dgvSymbole.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        public Telerik.WinControls.UI.RadButton butPrzerwij;
        public Telerik.WinControls.UI.RadButton butExport;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// MultiSelect is on, so the selected-rows menus can change many items at once, and
        /// filtering is on.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView dgvSymbole;
        /// <summary>
        /// Worker that creates the supplier orders. It has progress reporting and cancellation
        /// turned on.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwEksport;
        /// <summary>
        /// Worker that loads the list, started at form load and again after each finished,
        /// uncancelled export.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem odznaczDoEkspotruToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaznaczDoEksportuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eksportujDoPlikuToolStripMenuItem;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        /// <summary>
        /// One waiting bar shared by all the workers. Each start sets AssociatedControl again
        /// before StartWaiting.
        /// </summary>
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadPanel panel1;
        private System.Windows.Forms.ToolStripMenuItem zaznaczWybraneDoEksportuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odznaczWybraneDoEksportuToolStripMenuItem;
        /// <summary>
        /// Worker for the unselect menu. It reports no progress.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bWOdznaczWybrane;
        /// <summary>
        /// Worker for the select menu. It has progress reporting turned on.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bWZaznaczWybrane;
    }
}
