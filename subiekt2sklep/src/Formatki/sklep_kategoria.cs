/*
 * Loads the shop's category list on a background worker when the form opens, shows it in the
 * read-only grid, and on request writes every category into the ERP in one transaction on a
 * second, cancellable worker. The two workers share errMsg: each resets it at its start, and each
 * completion handler checks it to choose between an error box and the normal result. The export
 * walks the lCategories list that the load filled. Export is enabled only after a load that
 * succeeded with at least one category, and a user close is refused while either worker runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using Category = emoToolKit.Eksport.kategorie.Category;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Kategorie sklepu do ERP: pobiera drzewo kategorii ze sklepu (emoToolKit.Eksport.kategorie) i
    /// zakłada je lub aktualizuje w ERP (lormeVan.Set.Kategoria), tak jak sklep_cechy robi to z
    /// cechami.
    /// </summary>
    public partial class sklep_kategoria : RadForm
    {
        /// <summary>Wynik sprawdzenia kategorii zapisanych przy ustawieniu z kategoriami sklepu.</summary>
        public class WynikSprawdzenia
        {
            /// <summary>
            /// Set when a stored category is missing from the shop or the check itself threw; Msg
            /// then holds the text for the user.
            /// </summary>
            public bool Error { get; set; }
            public string Msg { get; set; } = string.Empty;
        }

        /// <summary>
        /// Public fields the caller fills before showing the form, because the load worker started
        /// from Load already reads IdUstawienia, uWebserwis and uProdukty.
        /// </summary>
        public int IdUstawienia;
        public int IdProgramu;
        public string UrlAPI = string.Empty;
        /// <summary>
        /// May stay null; the export writes per-category failures only when it is set.
        /// </summary>
        public EventLogHelper evLog;
        public Licencja uLicencja;
        /// <summary>
        /// A null uProdukty is read by the export as OnlyOneConnection and NowaKategoria both
        /// false.
        /// </summary>
        public Produkty uProdukty;
        public Webserwis uWebserwis;

        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        /// <summary>
        /// Replaced by the load worker; it starts empty, so the export loop writes nothing if no
        /// load succeeded.
        /// </summary>
        private List<Category> lCategories = new List<Category>();
        /// <summary>
        /// Shared by both workers; empty means the last operation succeeded.
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Counts categories for which SprawdzDodajZmien returned a positive id; shown after a
        /// successful export.
        /// </summary>
        private int zapisane;

        /// <summary>connStr: baza ERP, connStrEmo: baza ustawień programu.</summary>
        public sklep_kategoria(string connStr, string connStrEmo)
        {
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// Oznacza kategorie zapisane dla ustawienia (tabela kategorie), czy nadal są w sklepie
        /// (kat_Istnieje). Błąd, gdy którejś w sklepie już nie ma albo zapis się nie udał.
        /// </summary>
        public static WynikSprawdzenia CheckCategories(string connStrEmo, int idProgramu, int idUstawienia, List<Category> lCategories)
        {
            WynikSprawdzenia wynik = new WynikSprawdzenia();
            try
            {
                // Shop ids go into a set so each stored row is a single lookup; duplicate ids
                // collapse, and a null list throws here and ends in the catch below.
                HashSet<long> wSklepie = new HashSet<long>(lCategories.Select(c => c.Id));
                using (ralrotro db = new ralrotro(connStrEmo))
                {
                    List<kategorie> zapisane = db.kategorie.Where(k => k.kat_Sklep == idUstawienia).ToList();
                    foreach (kategorie k in zapisane)
                        k.kat_Istnieje = k.kat_SklepId.HasValue && wSklepie.Contains(k.kat_SklepId.Value);
                    // Flags are saved before the missing names are collected, so they are stored
                    // even when the result is an error.
                    db.SaveChanges();
                    // Names come from the rows just flagged false; if there are none, Error stays
                    // false and Msg stays empty.
                    List<string> brak = zapisane.Where(k => k.kat_Istnieje == false).Select(k => k.kat_Nazwa).ToList();
                    if (brak.Count > 0)
                    {
                        wynik.Error = true;
                        wynik.Msg = "Kategorie, których nie ma w sklepie: " + string.Join(", ", brak);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from SaveChanges, becomes a result with Error set
                // instead of reaching the caller.
                wynik.Error = true;
                wynik.Msg = "Sprawdzenie kategorii: " + ex.Message;
            }
            return wynik;
        }

        private void sklep_kategoria_Load(object sender, EventArgs e)
        {
            // Both buttons stay off until the load finishes, so no export can start on an empty or
            // half-built list.
            butExport.Enabled = false;
            butPrzerwij.Enabled = false;
            radWaitingBar1.AssociatedControl = dgKategorie;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset here because the same field also carries the export's error.
            errMsg = string.Empty;
            try
            {
                emoToolKit.Eksport.kategorie kategorie = new emoToolKit.Eksport.kategorie(string.Empty, IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
                // A null from PobierzXML becomes an empty list, so the grid binding and Count
                // below never meet null.
                lCategories = kategorie.PobierzXML() ?? new List<Category>();
                // The loader may report an error without throwing; its message is kept even when a
                // list came back.
                if (!string.IsNullOrEmpty(kategorie.ErrMsg))
                    errMsg = kategorie.ErrMsg;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }

        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            // On error the grid is left unbound and export stays disabled, so the user can only
            // close the form.
            if (errMsg != string.Empty)
            {
                MessageBox.Show(this, "Błąd pobierania kategorii ze sklepu: " + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            dgKategorie.DataSource = lCategories;
            Text = string.Format("Kategorie sklepu, {0} pozycji", lCategories.Count);
            butExport.Enabled = lCategories.Count > 0;
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            butExport.Enabled = false;
            butPrzerwij.Enabled = true;
            radWaitingBar1.StartWaiting();
            // The export button stays disabled until the completion handler re-enables it, which
            // keeps the worker from being started a second time while busy.
            bWexport.RunWorkerAsync();
        }

        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            // Only requests a stop. The loop checks before each category, so the one in progress
            // finishes, and the categories already written are still committed.
            if (bWexport.IsBusy)
                bWexport.CancelAsync();
        }

        /// <summary>
        /// Wszystkie pobrane kategorie w jednej transakcji ERP; wyjątek wycofuje całość.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset on every run so a second export reports only its own count and error.
            errMsg = string.Empty;
            zapisane = 0;
            BackgroundWorker bw = (BackgroundWorker)sender;
            using (lormeVan.Set.Connection.iConnection conn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
            {
                conn.Dane = new lormeVan.Set.Connection.Wejcie()
                {
                    AppConfig = new DbConfigParameters(),
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = IdUstawienia,
                    UrlAPI = UrlAPI,
                    GUID = uProdukty != null && uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                };
                // If the connection does not open, nothing is written and the completion handler
                // shows this message.
                if (!conn.Open())
                {
                    errMsg = "Brak połączenia z ERP.";
                    return;
                }
                conn.BeginTransaction();
                try
                {
                    lormeVan.Set.Kategoria.iKategoria kategoria = lormeVan.Set.Fabryka.GetKategoria(IdProgramu);
                    // The category writer uses this connection's own connection and transaction,
                    // so all of its writes go through the commit or rollback below.
                    kategoria.Conn = conn.Dane.Conn;
                    kategoria.Trans = conn.Dane.Trans;
                    kategoria.UrlAPI = UrlAPI;
                    foreach (Category c in lCategories)
                    {
                        if (bw.CancellationPending)
                            break;
                        int id = kategoria.SprawdzDodajZmien(new lormeVan.Set.Kategoria.Dane
                        {
                            Id = (int)c.Id,
                            Nazwa = c.Nazwa,
                            IdUstawienia = IdUstawienia,
                            IdProgramu = IdProgramu,
                            KategoriaSklepowa = c.Id,
                            NowyAlgorytm = uProdukty != null && uProdukty.NowaKategoria,
                            ConnString = ConnStr
                        });
                        // A non-positive id with an error text is logged and skipped; one without
                        // text is skipped silently. Either way the loop goes on.
                        if (id > 0)
                            zapisane++;
                        else if (!string.IsNullOrEmpty(kategoria.ErrMsg))
                            evLog?.WriteEntry(string.Format("Kategoria {0}: {1}", c.Nazwa, kategoria.ErrMsg), EventLogEntryType.Error);
                        // The progress value is the running count, not a percentage; only the
                        // category name is used, as the waiting bar's text.
                        bw.ReportProgress(zapisane, c.Nazwa);
                    }
                    // Also reached after a cancel, which commits the categories written before the
                    // stop.
                    conn.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception undoes every write of this run, and the error message is shown
                    // instead of the count.
                    conn.Rollback();
                    errMsg = ex.Message;
                }
            }
        }

        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A missing or non-string UserState clears the text.
            radWaitingBar1.Text = e.UserState as string ?? string.Empty;
        }

        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            radWaitingBar1.Text = string.Empty;
            butPrzerwij.Enabled = false;
            butExport.Enabled = true;
            if (errMsg != string.Empty)
                MessageBox.Show(this, "Błąd zapisu kategorii w ERP: " + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(this, string.Format("Zapisano kategorii: {0}", zapisane), "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void sklep_kategoria_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are blocked; closes for any other CloseReason still
            // proceed while a worker runs.
            if ((bWload.IsBusy || bWexport.IsBusy) && e.CloseReason == CloseReason.UserClosing)
            {
                MessageBox.Show(this, "Trwa operacja na kategoriach.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }
        }
    }
}
