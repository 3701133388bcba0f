/*
 * Loads a list of product parameters in the background, shows them in a grid with a checkbox per
 * row, and writes the checked ones to the shop system inside one database transaction. Load starts
 * the bWload worker, whose completion binds the shared ds list to the grid and enables the export
 * button. The export button starts bWexport, which works through ds, and the abort button asks it
 * to stop. The context-menu items start bWZaznacz, which sets the Eksport flag on every item of
 * ds. All three workers share ds and errMsg, so the export assumes loading has finished first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using emoToolKit.objekty;
using valroDex;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers;
using lormeVan.Set;
using emoToolKit.Eksport.Interface.Parametr;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_cechy : RadForm
    {
        #region Parametry - DYREKTIVY
        public string UrlAPI { get; set; }
        public int IdProgramu { get; set; }
        public bool wTle;
        public int MetodaAktualizacji;
        public int IdUstawienia;
        /// <summary>
        /// Number of loaded parameters, shown in the window title once loading succeeds.
        /// </summary>
        private int iloscCech;
        /// <summary>
        /// Shared list: filled by bWload, bound to the grid, read by bWexport and changed in place
        /// by bWZaznacz.
        /// </summary>
        private List<Parametr> ds;
        /// <summary>
        /// Error text shared across workers; an empty string means success when loading or
        /// exporting completes.
        /// </summary>
        private string errMsg;
        /// <summary>
        /// Value that bWZaznacz writes to every item, true to check and false to uncheck; it is
        /// read on the worker thread for each item.
        /// </summary>
        private bool CzyZaznaczyc;
        private bool przerwij;
        private Produkty produkty;

        public Produkty uProdukty
        {
            get { return produkty; }
            set { produkty = value; }
        }

        private Webserwis webserwis;

        public Webserwis uWebserwis
        {
            get { return webserwis; }
            set { webserwis = value; }
        }

        /// <summary>
        /// Passed to the product lookup during export along with each parameter's symbol.
        /// </summary>
        private readonly string SklepSymbolProduktu;
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        private bool checkWeb;
        private HelpProvider helpProvider;

        #endregion
        #region Parametry - INICJALIZACJA
        /// <summary>
        /// Stores the connection strings after InitializeComponent; the form defaults to
        /// MetodaAktualizacji 1 and an empty UrlAPI until the caller sets them.
        /// </summary>
        public sklep_cechy(string connStr, string connEmo, string sklepSymbolProduktu)
        {
            UrlAPI = string.Empty;
            MetodaAktualizacji = 1;
            ds = new List<Parametr>();
            errMsg = string.Empty;
            CzyZaznaczyc = true;
            this.InitializeComponent();
            this.SklepSymbolProduktu = sklepSymbolProduktu;
            this.ConnStrEmo = connEmo;
            this.ConnStr = connStr;
        }
        #endregion

        #region EVENT - Okno
        /// <summary>
        /// Load uses IdUstawienia, uWebserwis and uProdukty as they stand when the form loads,
        /// since bWload reads them at that point.
        /// </summary>
        private void sklep_cechy_Load(object sender, EventArgs e)
        {
            // Tying the waiting bar to the panel covers the grid and buttons while data loads.
            this.radWaitingBar1.AssociatedControl = this.panel;
            this.radWaitingBar1.StartWaiting();

            this.bWload.RunWorkerAsync();

            // F1 help opens the chm file at the topic given by the keyword.
            HelpProvider hlp = new HelpProvider();
            hlp.HelpNamespace = "/Pomoc/Ogólne/eSklep2.chm";
            hlp.SetHelpNavigator(this, HelpNavigator.Topic);
            hlp.SetHelpKeyword(this, FTX_Produkty.FORM_NAME);
        }

        private void dGProdukty_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                DataGridView grid = (DataGridView)sender;
                if (grid.Columns[e.ColumnIndex].Name == "Eksport")
                {
                    string symbol = grid.Rows[e.RowIndex].Cells["SymbolGrid"].Value.ToString();
                    string parametr = grid.Rows[e.RowIndex].Cells["ParametrGrid"].Value.ToString();
                    bool eksport = false;
                    bool.TryParse(grid.Rows[e.RowIndex].Cells["Eksport"].Value.ToString(), out eksport);

                    IEnumerable<Parametr> dss = ds.Where(a => a.Symbol == symbol && a.Nazwa == parametr);
                    foreach (Parametr pr in dss)
                    {
                        pr.Eksport = eksport;
                    }
                }
            }
        }

        /// <summary>
        /// Only one export runs at a time; the buttons switch so that only the abort button stays
        /// active during a run.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            if (!this.bWexport.IsBusy)
            {
                this.butExport.Enabled = false;
                this.butPrzerwij.Enabled = true;
                this.bWexport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, ProgramConstants.Info.JUZ_AKTUALIZUJE_DANE, ProgramConstants.Captions.INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Cancellation is cooperative: the export loop checks CancellationPending before each
        /// parameter, so the current item finishes first.
        /// </summary>
        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            this.przerwij = true;
            this.bWexport.CancelAsync();
        }

        /// <summary>
        /// If a select or deselect run is still busy, no new run starts, but the new CzyZaznaczyc
        /// value is picked up by the items that run has not reached yet.
        /// </summary>
        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CzyZaznaczyc = true;
            this.radWaitingBar1.StartWaiting();
            if (!bWZaznacz.IsBusy)
            {
                bWZaznacz.RunWorkerAsync();
            }
        }

        private void odznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.CzyZaznaczyc = false;
            this.radWaitingBar1.StartWaiting();
            if (!bWZaznacz.IsBusy)
            {
                bWZaznacz.RunWorkerAsync();
            }
        }
        #endregion
        #region EVENT - Odczyt danych
        /// <summary>
        /// Runs on a worker thread and touches no controls; the results are handed over through ds,
        /// iloscCech and errMsg.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            emoToolKit.Eksport.parametry param = new emoToolKit.Eksport.parametry("", this.IdUstawienia, this.uWebserwis, this.uProdukty, this.ConnStrEmo);
            this.ds = param.Pobierz();
            if (this.ds != null)
            {
                this.iloscCech = this.ds.Count();
            }
            if (param.ErrMsg != string.Empty)
            {
                this.errMsg = param.ErrMsg;
            }
        }

        /// <summary>
        /// An exception thrown in DoWork arrives here as e.Error and takes the same error path as
        /// an error reported by the loader.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                this.errMsg = e.Error.Message;
            // On failure the panel is disabled, so the grid and both buttons stay unusable for the
            // rest of the form's life.
            if (this.errMsg == string.Empty && this.ds != null)
            {
                this.dGProdukty.DataSource = this.ds;
                this.butExport.Enabled = true;
                this.butPrzerwij.Enabled = false;
                this.Text = string.Format(ProgramConstants.Captions.LICZBA_CECH, this.iloscCech);
            }
            else
            {
                MessageBox.Show(this, ProgramConstants.Info.BLAD_POBIERANIA_DANYCH + this.errMsg, ProgramConstants.Captions.BLAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.panel.Enabled = false;
            }
            this.radWaitingBar1.StopWaiting();
        }
        #endregion
        #region EVENT - Export cech
        /// <summary>
        /// Writes every checked parameter within a single transaction on a connection created for
        /// IdProgramu.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared at the start so a message from an earlier run is not shown again.
            errMsg = string.Empty;
            using (lormeVan.Set.Connection.iConnection Conn = lormeVan.Set.Fabryka.GetConn(this.IdProgramu))
            {
                // When OnlyOneConnection is set, each run gets a fresh GUID; otherwise the GUID is
                // empty.
                Conn.Dane = new lormeVan.Set.Connection.Wejcie()
                {
                    AppConfig = new DbConfigParameters(),
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = this.IdUstawienia,
                    UrlAPI = this.UrlAPI,
                    GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                };

                // If Open fails, nothing is written and the connection's error is kept in errMsg
                // for the message shown when the run ends.
                if (Conn.Open())
                {
                    Conn.BeginTransaction();
                    bool err = false;

                    try
                    {
                        BackgroundWorker bw = sender as BackgroundWorker;
                        int indexL = 0;

                        // max counts the checked items and is used only for the progress text.
                        int max = ds.Where(a => a.Eksport).Count();
                        foreach (Parametr par in ds.Where(a => a.Eksport))
                        {
                            if (err)
                                break;
                            // Returning here skips the commit and rollback step below, so the
                            // transaction is neither committed nor rolled back in this method and
                            // the connection is disposed by the using block.
                            if (bw.CancellationPending)
                                return;

                            int idProduktu = 0;
                            string parametr = par.Wartosc;
                            string nazwaParametru = par.Nazwa;

                            // The combined "name: value" text may be at most 50 characters; for
                            // example a 20-character name with a 29-character value gives 20 + 2 +
                            // 29 = 51, so the pair is logged and skipped, and no progress is
                            // reported for it.
                            if ((nazwaParametru + ": " + parametr).Length > 50)
                            { 
                            new emoToolKit.objekty.EventLog(this.ConnStrEmo) { Source = ProgramConstants.EventLogSource.CECHY }
                            .WriteEntry(string.Format(ProgramConstants.Errors.LOG_WPIS_SKLEP_CECHA_BLAD_PARAMETRY_DLUGA_KOMBINACJA,
                            par.Symbol, nazwaParametru, parametr), System.Diagnostics.EventLogEntryType.Error);

                            }
                            else
                            {
                                try
                                {
                                    var p = lormeVan.Set.Fabryka.GetProdukt(this.IdProgramu);
                                    p.Conn = Conn.Dane.Conn;
                                    p.Trans = Conn.Dane.Trans;
                                    p.UrlAPI = Conn.Dane.UrlAPI;
                                    // Szukaj returns the shop's product id, and any value of 0 or
                                    // less is treated as not found.
                                    idProduktu = p.Szukaj(par.Symbol, string.Empty, SklepSymbolProduktu);
                                    if (idProduktu > 0)
                                    {
                                        var param = lormeVan.Set.Fabryka.GetParametr(this.IdProgramu);
                                        param.Conn =  Conn.Dane.Conn;
                                        param.Trans = Conn.Dane.Trans;
                                        param.UrlAPI = Conn.Dane.UrlAPI;
                                        // A false result from Dodaj is only logged; it does not
                                        // set err, so the transaction is still committed.
                                        if (!param.Dodaj(idProduktu, par.Symbol, par.Nazwa, par.Wartosc))
                                        {
                                            new emoToolKit.objekty.EventLog(this.ConnStrEmo) { Source = ProgramConstants.EventLogSource.CECHY }.WriteEntry(param.ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                                        }
                                        param = null;
                                    }
                                    else
                                        new emoToolKit.objekty.EventLog(this.ConnStrEmo) { Source = ProgramConstants.EventLogSource.CECHY }.WriteEntry(string.Format(ProgramConstants.Errors.LOG_WPIS_SKLEP_CECHA_NIE_ZNALEZIONO_SYMBOLI_TOWARU_W_SKLEPIE, par.Symbol), System.Diagnostics.EventLogEntryType.Error);
                                }
                                catch (Exception pe)
                                {
                                    // An exception for one parameter sets err, which stops the
                                    // loop at the next item and later rolls back every write made
                                    // in this run.
                                    err = true;
                                    new emoToolKit.objekty.EventLog(this.ConnStrEmo) { Source = ProgramConstants.EventLogSource.CECHY }
                                    .WriteEntry(string.Format(ProgramConstants.Errors.LOG_WPIS_SKLEP_CECHA_BLAD_AKTUALIZACJI_PARAMETR,
                                    par.Symbol, pe.Message), System.Diagnostics.EventLogEntryType.Error);
                                }

                                bw.ReportProgress(indexL, string.Format(ProgramConstants.Info.INT_TXT, indexL.ToString(), max.ToString()));
                                
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        err = true;
                        this.errMsg = ex.Message;
                    }

                    // A commit happens only if no exception occurred; failed lookups and rejected
                    // adds still count as success here.
                    if (err)
                        Conn.Rollback();
                    else
                        Conn.Commit();
                }
                else
                    this.errMsg = "Brak połączenia z ERP: " + Conn.ErrMsg;
            }
        }

        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Errors for single parameters go only to the event log, so the message box appears just
        /// for a connection failure or an exception caught by the outer handler.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.butExport.Enabled = true;
            this.butPrzerwij.Enabled = false;
            if (!string.IsNullOrEmpty(this.errMsg))
                MessageBox.Show(this, this.errMsg, ProgramConstants.Captions.BLAD, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion
        #region Event - Zaznaczanie kolumn
        /// <summary>
        /// Changes the Eksport flag on the bound objects directly, one item at a time, and sends
        /// each item's index as the progress value.
        /// </summary>
        private void bWZaznacz_DoWork(object sender, DoWorkEventArgs e)
        {
            int index = 0;
            int max = ds.Count;

            foreach (Parametr pr in ds)
            {
                pr.Eksport = this.CzyZaznaczyc;
                this.bWZaznacz.ReportProgress(index, string.Format(ProgramConstants.Info.INT_ZAZNACZANIE, (this.CzyZaznaczyc ? ProgramConstants.Info.ZAZNACZANIE : ProgramConstants.Info.ODZNACZANIE), index, max));
                index++;
            }
        }

        /// <summary>
        /// ProgressPercentage carries the item index, not a percentage, and is divided by the
        /// current number of checked items; for example index 25 with 50 checked items shows 50.00.
        /// When no items are checked the text is left unchanged, which avoids dividing by zero.
        /// </summary>
        private void bWZaznacz_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal procent = 0;
            int max = ds.Where(a => a.Eksport).Count();
            if (max > 0)
            {
                procent = Math.Round((decimal)e.ProgressPercentage / (decimal)max * 100, 2);
                this.radWaitingBar1.Text = string.Format(ProgramConstants.Info.PROCENT, procent);
            }
        }

        private void bWZaznacz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.radWaitingBar1.StopWaiting();
        }
        #endregion
    }
}
