/*
 * Lets a user keep a list of allegro_wirtualne entries and their component rows in
 * allegro_wirtualne_zestawy. Each entry is tied to an ERP product through aw_Produkt and is either
 * shared by all settings (aw_SklepId null) or bound to one setting. Two databases are used:
 * ConnStrEmo holds the entries, components and settings, and ConnStr is the ERP side, queried with
 * SQL texts read per IdProgramu from stored configuration. On Load, bwLoad fills the shared lists
 * and its completion binds the main grid; the add, multi-pick and duplicate actions start bwLoad
 * again when it is idle. Main-grid edits and removals are written back by RowsChanged and
 * component edits by CellEndEdit, while a row click syncs that entry's components with the ERP
 * before showing them. A single pick in the symbol dialog leaves the product id, kind and symbol
 * in fields that btnAdd_Click reads later, so the pick must come before the save.
 */
using allegro_api.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using emoToolKit.Data.A2C;
using emoToolKit.Data;
using bralaVik.Helpers;
using AllegroDescriptionEditor;
using Z.EntityFramework.Extensions;
using bralaVik.Helpers.New;
using valroDex;

namespace allegro_api.Formatki.Allegro
{
    /// <summary>
    /// The load reads IdUstawienia, IdProgramu, KolumnaNazwa, KolumnaSymbol, MagazynId and eventLog
    /// on a worker thread, so these properties must be set before the form is shown.
    /// </summary>
    public class a_wirtualne : RadForm
    {
        /// <summary>
        /// Non-empty only after a configuration error in bwLoad_DoWork; RunWorkerCompleted shows it
        /// once and resets it to empty, so the next reload is not stopped by an old message.
        /// </summary>
        private string ErrMsg { get; set; }

        /// <summary>
        /// Receives error entries. The load and copy paths pass EventType values, and the other
        /// handlers pass EventLogEntryType values.
        /// </summary>
        public EventLogHelper eventLog { get; set; }

        /// <summary>
        /// Name of the current setting, looked up during the load from the settings table; it is
        /// null when the current id is not found there. Only the copy handler's log text uses it.
        /// </summary>
        private string NazwaUstawienia { get; set; }

        /// <summary>
        /// Current setting id. It filters the loaded entries together with the shared ones, fills
        /// slot {2} of the symbol query, is stamped on new entries when chkObecne is checked, and
        /// is the source setting when entries are copied.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Key passed to GetWartosc to fetch the stored SQL texts "wirtualne", "nazwyCen",
        /// "wirtualneSkladniki" and "wirtualneKomplety".
        /// </summary>
        public int IdProgramu { get; set; }

        /// <summary>
        /// Column name placed into slot {0} of the symbol query; an empty value, like an empty
        /// KolumnaSymbol, stops the ERP part of the load.
        /// </summary>
        public string KolumnaNazwa { get; set; }

        /// <summary>
        /// Column name placed into slot {1} of the symbol query.
        /// </summary>
        public string KolumnaSymbol { get; set; }

        /// <summary>
        /// Kept as a string and formatted into slot {3} of the symbol query as it stands.
        /// </summary>
        public string MagazynId { get; set; }

        public int FirmaId { get; set; }

        /// <summary>
        /// Replaced by each load on the worker thread and then bound as the main grid's DataSource
        /// on the UI thread. The mass multiplier change also walks this list, so it only reaches
        /// entries that were loaded.
        /// </summary>
        List<allegro_wirtualne> iqWirtualneData = new List<allegro_wirtualne>();

        /// <summary>
        /// Filled by the row-click worker and bound to the component grid when that worker
        /// completes.
        /// </summary>
        List<allegro_wirtualne_zestawy> listWirtZestawy = new List<allegro_wirtualne_zestawy>();

        /// <summary>
        /// Set by a single pick in btnPokazSymbole_Click and read by btnAdd_Click. A save clears
        /// the text boxes but not this field or the two below, so a second save without a new pick
        /// reuses the same product.
        /// </summary>
        private string symbolTwSymbol;

        private int symbolTwId;

        /// <summary>
        /// Kind of the last single pick; the value 8 makes btnAdd_Click copy the set's components.
        /// </summary>
        private int symbolTwRodzaj;

        /// <summary>
        /// ERP connection, used for the symbol, price-level and component queries.
        /// </summary>
        private readonly string ConnStr;

        /// <summary>
        /// Connection for allegro_wirtualne, allegro_wirtualne_zestawy and the settings table.
        /// </summary>
        private readonly string ConnStrEmo;

        /// <summary>
        /// Passed to the a_symbol picker as App and compared with "s2s" in the row-click handler.
        /// </summary>
        private readonly string AppName;

        /// <summary>
        /// Created in Load; with the Topic navigator and keyword set, F1 on the form opens that
        /// topic of help.chm.
        /// </summary>
        HelpProvider helpProvider;

        /// <summary>
        /// Rows of the symbol query, handed to the a_symbol picker as its list. Until the first
        /// load has finished, or after a configuration error, the picker receives an empty list.
        /// </summary>
        List<Symbole> dtSymbole = new List<Symbole>();
        /// <summary>
        /// Price levels from the nazwyCen query. They are bound as display and value items to both
        /// the aw_Poziom grid column and cbPoziom.
        /// </summary>
        List<Poziomy> dtPoziomy = new List<Poziomy>();
        /// <summary>
        /// All settings except the current one, which are the targets offered in the copy submenu.
        /// </summary>
        List<Ustawienia> lUstawienia = new List<Ustawienia>();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One worker reused for every reload. Each caller checks IsBusy first, because
        /// RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// Labeled "Mnożnik:" on the form; its value is stored in aw_Cena, which the grid also
        /// shows under the header "Mnożnik".
        /// </summary>
        private System.Windows.Forms.TextBox txtCena;
        private System.Windows.Forms.TextBox txtIlosc;
        /// <summary>
        /// Disabled in the designer, so only a pick in the symbol dialog fills it; btnAdd_Click
        /// only checks that it is not empty.
        /// </summary>
        private System.Windows.Forms.TextBox txtSymbol;
        private System.Windows.Forms.TextBox txtNazwa;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPokazSymbole;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgvWirtualneZestawy;
        private System.Windows.Forms.DataGridViewTextBoxColumn awz_Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn awz_Wirtualne;
        private System.Windows.Forms.DataGridViewCheckBoxColumn awz_Stan;
        private System.Windows.Forms.DataGridViewTextBoxColumn awz_Symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn awz_Mnoznik;
        private System.Windows.Forms.DataGridViewTextBoxColumn awz_Produkt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkMnoznikZestaw;
        private System.Windows.Forms.CheckBox chkUpdate;
        private System.Windows.Forms.CheckBox chkBezKonca;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Labeled "Cena brutto:"; its value is stored in aw_CenaSprzedazy. The save does not
        /// require it, and the save does not clear it afterwards.
        /// </summary>
        private System.Windows.Forms.TextBox txtCenaSprzedazy;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem duplikujToolStripMenuItem;
        /// <summary>
        /// Stored as aw_SklepInternetowy on new entries.
        /// </summary>
        private System.Windows.Forms.CheckBox chkNowySklepI;
        /// <summary>
        /// When checked, new entries get aw_SklepId = IdUstawienia; when unchecked, they are
        /// shared.
        /// </summary>
        private System.Windows.Forms.CheckBox chkObecne;
        /// <summary>
        /// A drop-down list bound to dtPoziomy; its SelectedValue is the wartosc of a Poziomy item
        /// and is saved as text in aw_Poziom.
        /// </summary>
        private System.Windows.Forms.ComboBox cbPoziom;
        private System.Windows.Forms.Label lbPoziom;
        /// <summary>
        /// Labeled "opis z programu"; stored as aw_BezOpisu.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBezOpisu;
        /// <summary>
        /// Labeled "nazwa z programu"; stored as aw_BezNazwy. It also lets a save go ahead with an
        /// empty name.
        /// </summary>
        private System.Windows.Forms.CheckBox chkNazwazProgramu;
        private System.Windows.Forms.TextBox txtEAN;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Main grid. Its columns are defined in InitializeComponent, and their Name values are the
        /// keys that the handlers use for cell lookups.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView dgvWirtualne;
        /// <summary>
        /// Shown over panel while a load runs and stopped in bwLoad_RunWorkerCompleted.
        /// </summary>
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.Windows.Forms.Panel panel;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        /// <summary>
        /// Its drop-down items are rebuilt on every load, one EmoTSMI per other setting.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem;


        /// <summary>
        /// Only stores the connection strings and the application name; no data is read until the
        /// Load event.
        /// </summary>
        public a_wirtualne(string connStrEmo, string connStr, string appName)
        {
            InitializeComponent();
            ConnStrEmo = connStrEmo;
            ConnStr = connStr;
            AppName = appName;
        }

        private void a_wirtualne_Load(object sender, EventArgs e)
        {
            radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
            // Associating the bar with panel, which holds all the form's content, places the
            // spinner over the whole form while the load runs.
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            // Starts the first load; the grid is bound and the spinner stopped only in
            // RunWorkerCompleted.
            this.bwLoad.RunWorkerAsync();
            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "allegro_wirtualne.htm");
        }

        /// <summary>
        /// Runs on a background thread. It loads entries shared by all settings (aw_SklepId null)
        /// plus those of the current setting, then the ERP symbols and price levels, then the other
        /// settings for the copy menu. Errors are only logged; ErrMsg set here stops
        /// RunWorkerCompleted before it binds the grid.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception in the load is only logged. Completion still runs and binds whatever
            // iqWirtualneData holds at that moment.
            try
            {
                using (AllegroContext g = new AllegroContext(ConnStrEmo))
                {
                    // Entries of other settings are never loaded, so the grid, the duplicate
                    // action and the mass multiplier change only see shared and current-setting
                    // entries.
                    iqWirtualneData = g.allegro_wirtualne
                    .Where(p => p.aw_SklepId == null || p.aw_SklepId == IdUstawienia)
                    .ToList();
                }

                //ładowanie symboli
                dtSymbole = new List<Symbole>();
                // Both lists are reset before the configuration check. After a configuration error
                // or a failed ERP query they stay empty, so the picker shows no symbols and the
                // completion finds no price levels.
                dtPoziomy = new List<Poziomy>();

                if (string.IsNullOrEmpty(KolumnaNazwa) || string.IsNullOrEmpty(KolumnaSymbol))
                {
                    ErrMsg = "Nie określono nazwy lub symbolu produktu. Proszę sprawdzić konfigurację";
                    if (eventLog != null)
                    {
                        eventLog.WriteEntry(ErrMsg, EventType.Error);
                    }
                }
                else
                {
                    // Both ERP queries share this context, and it is opened only when both column
                    // names are present.
                    using (AllegroContext g = new AllegroContext(ConnStr))
                    {
                        // Because the template goes through string.Format, any literal brace in
                        // the stored SQL has to be written doubled, as {{ or }}.
                        string qs = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "wirtualne");
                        // The stored query template takes four placeholders in this order: {0}
                        // name column, {1} symbol column, {2} setting id, {3} warehouse id.
                        // Changing the order of the arguments changes which value lands in which
                        // slot.
                        qs = string.Format(qs, KolumnaNazwa, KolumnaSymbol, IdUstawienia, MagazynId);
                        // Database.SqlQuery maps result columns to Symbole properties by name, so
                        // the stored query must return tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa,
                        // tw_Opis and Ilosc.
                        dtSymbole = g.Database.SqlQuery<Symbole>(qs).ToList();

                        // The price-level query takes one placeholder, filled with 0.
                        qs = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "nazwyCen"), 0);
                        // Columns must be named nazwa and wartosc to fill Poziomy.
                        dtPoziomy = g.Database.SqlQuery<Poziomy>(qs).ToList();

                    }
                }

                if (lUstawienia == null)
                {
                    lUstawienia = new List<Ustawienia>();
                }

                using (A2CModel g = new A2CModel(ConnStrEmo))
                {
                    // The projection to id and name runs in the database, so only those two
                    // columns of each settings row are read.
                    lUstawienia = g.sklepies.Select(x => new Ustawienia()
                    {
                        Id = x.s_Id,
                        NazwaUstawienia = x.s_Nazwa
                    })
                    .ToList();

                    // Read before the current setting is filtered out of the list below, because
                    // afterwards its name is no longer there.
                    NazwaUstawienia = lUstawienia.Where(x => x.Id == IdUstawienia).Select(x => x.NazwaUstawienia).FirstOrDefault();
                    // The current setting is removed from the list so an entry cannot be copied
                    // onto its own setting; with no other settings the copy menu is hidden.
                    lUstawienia = lUstawienia.Where(x => !(x.Id == IdUstawienia)).ToList();

                    // Invoke blocks the worker until the UI thread has run the delegate, so the
                    // menu is rebuilt before DoWork returns and before RunWorkerCompleted runs.
                    this.Invoke((MethodInvoker)delegate
                    {
                    if (lUstawienia != null && lUstawienia.Count > 0)
                    {
                        // These menu changes are passed to the UI thread.
                        powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.Enabled = true;
                        powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.Visible = true;
                        // Clearing first keeps repeated loads from adding the same settings twice.
                        powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.DropDownItems.Clear();

                        foreach (Ustawienia item in lUstawienia)
                        {
                            // Each item carries its target id and name, and the shared click
                            // handler reads them back from the sender.
                            EmoTSMI emoTSMI = new EmoTSMI(item.NazwaUstawienia);
                            emoTSMI.NazwaUstawienia = item.NazwaUstawienia;
                            emoTSMI.idUstawienia = item.Id;
                            emoTSMI.Click += powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem_Click;
                            powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.DropDownItems.Add(emoTSMI);
                        }
                    }
                    else
                    {
                        // With no other settings the parent item is hidden and left with no
                        // drop-down items.
                        powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.Visible = false;
                        powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.DropDownItems.Clear();
                    }
                    });
                }
            }
            catch (Exception g)
            {
                // Failures here produce no message box; with eventLog null nothing at all is
                // reported.
                string msg = string.Format("Nieudane ładowanie danych w formatce a_wirtualne. Opis: {0}", g.Message);
                if (eventLog != null)
                {
                    eventLog.WriteEntry(msg, EventType.Error);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after loading. On a configuration error it returns before
        /// StopWaiting, so the waiting bar keeps spinning; the same happens when no price levels
        /// were loaded.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A configuration error ends the completion here, so the grid keeps its previous
            // DataSource.
            if (!string.IsNullOrWhiteSpace(ErrMsg))
            {
                MessageBox.Show(ErrMsg, "Operacja została zatrzymana.");
                ErrMsg = string.Empty;
                return;
            }

            // The designer always adds the aw_Poziom column, so the price-level check below runs
            // on every completion.
            if (dgvWirtualne.Columns.Contains("aw_Poziom"))
            {
                // With no price levels, the message below is shown and the method returns without
                // rebinding the grid.
                if (dtPoziomy.Count > 0)
                {
                    // The combo sources are bound only on the first load; later reloads reuse the
                    // list bound first even though dtPoziomy is replaced.
                    if (cbPoziom.DataSource == null)
                    {
                        // The combo column stores the wartosc string in the row, and RowsChanged
                        // saves it into aw_Poziom.
                        GridViewComboBoxColumn comboPoziomCen = dgvWirtualne.Columns["aw_Poziom"] as GridViewComboBoxColumn;
                        comboPoziomCen.DataSource = dtPoziomy;
                        comboPoziomCen.DisplayMember = "nazwa";
                        comboPoziomCen.ValueMember = "wartosc";

                        // cbPoziom is bound to the same list instance as the grid column.
                        this.cbPoziom.DataSource = dtPoziomy;
                        this.cbPoziom.DisplayMember = "nazwa";
                        this.cbPoziom.ValueMember = "wartosc";

                    }
                }
                else
                {
                    MessageBox.Show("Poziomy cenowe produktów nie zostały wczytane. Wczytywanie produktów zostało przerwane. Prosimy zweryfikować konfigurację programu (w szczególności czy program łączy się z prawidłową bazą Subiekta.",
                            "Operacja została przerwana");

                    return;
                }
            }

            // Binding the list again fires RowsChanged, whose handler writes rows back to the
            // database.
            dgvWirtualne.DataSource = iqWirtualneData;
            // Stopped only on the successful path; both early returns above leave the spinner
            // running.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Adds one entry from the form fields. A failed quantity or multiplier parse shows a
        /// message and skips the insert, but the fields are still cleared and a reload runs. An
        /// unparsed gross price stays 0 and is still saved.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Every component created from this form gets a multiplier of 1.
            int id = 1;
            try
            {
                // Multiplier, quantity and symbol must be non-empty, and so must the name unless
                // "nazwa z programu" is checked. The gross price is not required: an empty
                // txtCenaSprzedazy fails to parse, shows a warning and saves 0.
                if (txtCena.Text != string.Empty && txtIlosc.Text != string.Empty
                    && (txtNazwa.Text != string.Empty || chkNazwazProgramu.Checked)
                    && txtSymbol.Text != string.Empty)
                {
                    // Start values of 0 are what gets stored whenever a parse fails.
                    decimal iIlosc = 0, iCena = 0, iCenaSprzedazy = 0;
                    int idWirt = 0;
                    // All three fields are parsed as typed, under the current culture.
                    bool isIlosc = decimal.TryParse(txtIlosc.Text.Trim(), out iIlosc);
                    if (!isIlosc)
                        MessageBox.Show("Proszę wpisać prawidłową wartość w komórce \"Ilość\"");

                    // txtCena is the field labeled Mnożnik, which is why its message names that
                    // label; the value goes to aw_Cena.
                    bool isCena = decimal.TryParse(txtCena.Text, out iCena);
                    if (!isCena)
                        MessageBox.Show("Proszę wpisać prawidłową wartość w komórce \"Mnożnik\".");

                    // txtCenaSprzedazy is labeled "Cena brutto"; a failed parse only warns and
                    // does not block the insert.
                    bool isCenaSprzedaży = decimal.TryParse(txtCenaSprzedazy.Text, out iCenaSprzedazy);
                    if (!isCenaSprzedaży)
                        MessageBox.Show("Proszę wpisać prawidłową wartość w komórce \"Cena\".");

                    using (var g = new AllegroContext(ConnStrEmo))
                    {
                        // Only the quantity and multiplier parses guard the insert; idWirt stays 0
                        // otherwise, which also skips the component copy below.
                        if (isCena && isIlosc)
                        {
                            // The two initializers below differ only in aw_SklepId, so a field
                            // added to one has to be added to the other as well.
                            allegro_wirtualne aw;
                            // With "tylko obecne ustawienie" checked the entry is bound to the
                            // current setting; otherwise aw_SklepId stays null and the entry is
                            // loaded for every setting.
                            if (chkObecne.Checked)
                            {
                                // aw_Symbol and aw_Produkt come from the fields set by the picker,
                                // not from the text boxes, and aw_Poziom takes the text of
                                // cbPoziom's selected value.
                                aw = new allegro_wirtualne()
                                {
                                    aw_Nazwa = txtNazwa.Text,
                                    aw_Symbol = symbolTwSymbol,
                                    aw_NowyOpisAllegro = string.Empty,
                                    aw_Ilosc = iIlosc,
                                    aw_Cena = iCena,
                                    aw_EAN = txtEAN.Text,
                                    aw_CenaSprzedazy = iCenaSprzedazy,
                                    aw_BezKonca = chkBezKonca.Checked,
                                    aw_Produkt = symbolTwId,
                                    aw_SklepInternetowy = chkNowySklepI.Checked,
                                    aw_SklepId = IdUstawienia,
                                    aw_BezOpisu = chkBezOpisu.Checked,
                                    aw_Poziom = this.cbPoziom.SelectedValue.ToString(),
                                    aw_BezNazwy = chkNazwazProgramu.Checked
                                };
                            }
                            else
                            {
                                aw = new allegro_wirtualne()
                                {
                                    aw_Nazwa = txtNazwa.Text,
                                    aw_Symbol = symbolTwSymbol,
                                    aw_Ilosc = iIlosc,
                                    aw_Cena = iCena,
                                    aw_EAN = txtEAN.Text,
                                    aw_NowyOpisAllegro = string.Empty,
                                    aw_CenaSprzedazy = iCenaSprzedazy,
                                    aw_BezKonca = chkBezKonca.Checked,
                                    aw_Produkt = symbolTwId,
                                    aw_SklepInternetowy = chkNowySklepI.Checked,
                                    aw_BezOpisu = chkBezOpisu.Checked,
                                    aw_Poziom = this.cbPoziom.SelectedValue.ToString(),
                                    aw_BezNazwy = chkNazwazProgramu.Checked
                                };
                            }

                            g.SingleInsert(aw);
                            // SingleInsert fills aw_Id back from the database, so the id is valid
                            // here and the components can point to it.
                            idWirt = aw.aw_Id;
                        }

                        // Only these five boxes are cleared; the gross price, the level and the
                        // check boxes keep their values for the next entry.
                        txtCena.Text = String.Empty;
                        txtIlosc.Text = String.Empty;
                        txtNazwa.Text = String.Empty;
                        txtSymbol.Text = String.Empty;
                        txtEAN.Text = String.Empty;

                        // Collected in memory and written in one bulk insert, so the components
                        // are either all added or the failure is reported.
                        List<allegro_wirtualne_zestawy> wirtuallist = new List<allegro_wirtualne_zestawy>();
                        // Kind 8 marks a set in the ERP item type; only then are its components
                        // copied, and only after the parent insert has produced an id.
                        if (symbolTwRodzaj == 8 && idWirt > 0)
                        {
                            // Components come from the ERP database, while the insert below goes
                            // through g on ConnStrEmo.
                            using (AllegroContext wz = new AllegroContext(ConnStr))
                            {
                                try
                                {
                                    string qs = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "wirtualneSkladniki");
                                    // The stored query names its parameters @produkt and
                                    // @skladnik; they are renamed to @p0 and @p1 so the positional
                                    // arguments below bind in order: first the product id, then
                                    // DBNull for the component filter, which the query receives as
                                    // SQL NULL.
                                    qs = qs.Replace("@produkt", "@p0").Replace("@skladnik", "@p1");
                                    foreach (var items in wz.Database
                                        .SqlQuery<WirtualneSkladniki>(qs, symbolTwId, DBNull.Value))
                                    {
                                        // New components start unchecked (awz_Stan false), with
                                        // the symbol and product id of the ERP component.
                                        allegro_wirtualne_zestawy awz = new allegro_wirtualne_zestawy()
                                        {
                                            awz_Mnoznik = id,
                                            awz_Symbol = items.tw_Symbol,
                                            awz_Wirtualne = idWirt,
                                            awz_Stan = false,
                                            awz_Produkt = items.kpl_IdSkladnik
                                        };
                                        wirtuallist.Add(awz);
                                    }
                                }
                                catch (Exception zakresError)
                                {
                                    // At this point the parent entry is already saved; a failure
                                    // here leaves it without components.
                                    string msg = string.Format("Nie udało się dodać informacji o zestawie do bazy. Opis: {0}", zakresError.Message);
                                    if (eventLog != null)
                                    {
                                        eventLog.WriteEntry(msg, EventLogEntryType.Error);
                                    }
                                    MessageBox.Show(msg);
                                }
                            }
                        }

                        if (wirtuallist.Count > 0)
                        {
                            // Runs only after the parent insert, because every row carries idWirt
                            // as awz_Wirtualne.
                            g.BulkInsert(wirtuallist);
                        }

                        // Skipped while a load is still running, so the grid can stay without the
                        // new row until the next reload.
                        if (!bwLoad.IsBusy)
                        {
                            // Same steps as in Load, so the spinner covers the form until the
                            // reload completes.
                            radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
                            radWaitingBar1.AssociatedControl = panel;
                            radWaitingBar1.StartWaiting();
                            bwLoad.RunWorkerAsync();
                        }
                    }
                }
                else
                {
                    // Nothing is parsed or saved when a required field is empty.
                    MessageBox.Show("Proszę uzupełnić wszystkie pola!");
                }
            }
            catch (Exception g)
            {
                string msg = string.Format("Nie udało się dodać nowej pozycji do bazy danych. Opis: {0}", g.Message);
                // eventLog is used without the null check that bwLoad_DoWork applies.
                eventLog.WriteEntry(msg, EventLogEntryType.Error);
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Allows digits, control keys and one decimal separator. A typed dot becomes a comma, and
        /// a second comma is rejected. Pasted text is not filtered.
        /// </summary>
        private void txtLiczbowy_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Example: typing 'a' or '-' is swallowed, so letters and negative signs cannot be
            // typed; Backspace passes as a control key.
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.'
                && e.KeyChar != ',')
            {
                e.Handled = true;
            }

            // The dot is changed to a comma before the duplicate check below, so "1.2." is blocked
            // at the second dot as well.
            if (e.KeyChar == '.')
            {
                // KeyChar is settable, so changing it here makes the text box insert a comma
                // instead of the dot.
                e.KeyChar = ',';
            }

            // Example: with "1,5" in the box, typing '.' becomes ',' and is then rejected because
            // a comma is already present; this also happens when the existing comma is part of the
            // selected text.
            if (e.KeyChar == ',' && (sender as TextBox).Text.IndexOf(',') > -1)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the symbol picker. With several items ticked, one entry is created per item at
        /// once, using the current quantity, multiplier and gross price (0 when they do not parse).
        /// With a single pick, the form is filled for btnAdd_Click instead.
        /// </summary>
        private void btnPokazSymbole_Click(object sender, EventArgs e)
        {
            // Never incremented, so every component added here gets a multiplier of 1.
            int counter = 1;
            // The dialog is modal; after it closes, its wieleZaznaczen list and Result properties
            // hold the user's choice.
            a_symbol aform = new a_symbol();
            aform.dtSymbole = this.dtSymbole;
            aform.App = this.AppName;
            aform.ShowDialog();
            // Any ticked items take this path, and the single-pick Result values are then ignored.
            if (aform.wieleZaznaczen.Count > 0)
            {

                decimal Ilosc = 0;
                decimal Cena = 0;
                decimal CenaSprzedazy = 0;
                if (txtCena.Text != string.Empty)
                    decimal.TryParse(txtCena.Text.ToString(), out Cena);
                if (txtCenaSprzedazy.Text != string.Empty)
                    decimal.TryParse(txtCenaSprzedazy.Text.ToString(), out CenaSprzedazy);
                if (txtIlosc.Text != string.Empty)
                    decimal.TryParse(txtIlosc.Text, out Ilosc);

                // One context for each database is kept for the whole loop; g writes the entries
                // and components, wz reads the ERP set contents.
                using (var g = new AllegroContext(ConnStrEmo))
                {
                    using (var wz = new AllegroContext(ConnStr))
                    {
                        foreach (var item in aform.wieleZaznaczen)
                        {
                            // Entries created here set no EAN, price level, aw_BezOpisu or
                            // aw_BezNazwy, so those fields keep the entity's defaults, unlike
                            // entries saved through btnAdd_Click.
                            allegro_wirtualne aw;
                            if (chkObecne.Checked)
                            {
                                aw = new allegro_wirtualne()
                                {
                                    aw_Nazwa = item.TwNazwa,
                                    aw_Symbol = item.TwSymbol,
                                    aw_Ilosc = Ilosc,
                                    aw_Cena = Cena,
                                    aw_CenaSprzedazy = CenaSprzedazy,
                                    aw_BezKonca = chkBezKonca.Checked,
                                    aw_Produkt = item.TwId,
                                    aw_SklepInternetowy = chkNowySklepI.Checked,
                                    aw_SklepId = IdUstawienia,
                                    aw_NowyOpisAllegro = string.Empty,
                                    aw_Opis = string.Empty
                                };
                            }
                            else
                            {
                                aw = new allegro_wirtualne()
                                {
                                    aw_Nazwa = item.TwNazwa,
                                    aw_Symbol = item.TwSymbol,
                                    aw_Ilosc = Ilosc,
                                    aw_Cena = Cena,
                                    aw_CenaSprzedazy = CenaSprzedazy,
                                    aw_BezKonca = chkBezKonca.Checked,
                                    aw_Produkt = item.TwId,
                                    aw_SklepInternetowy = chkNowySklepI.Checked,
                                    aw_NowyOpisAllegro = string.Empty,
                                    aw_Opis = string.Empty
                                };
                            }

                            // Each entry is inserted on its own, so one that fails leaves the
                            // earlier ones saved. Component errors for a set are swallowed by the
                            // empty catch and the entry is kept without components.
                            g.SingleInsert(aw);
                            // Read right after the insert, which is what lets the components below
                            // point to the new entry.
                            int awId = aw.aw_Id;
                            List<allegro_wirtualne_zestawy> wirtuallist = new List<allegro_wirtualne_zestawy>();
                            // Only items of kind 8 have their components copied.
                            if (item.TwRodzaj == 8)
                            {
                                try
                                {
                                    string qs = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "wirtualneSkladniki");
                                    // Same renaming as in btnAdd_Click: @p0 gets the selected
                                    // item's id and @p1 gets DBNull, so the query receives NULL
                                    // for the component.
                                    qs = qs.Replace("@produkt", "@p0").Replace("@skladnik", "@p1");
                                    foreach (var items in wz.Database
                                        .SqlQuery<WirtualneSkladniki>(qs, item.TwId, DBNull.Value))
                                    {
                                        allegro_wirtualne_zestawy awz = new allegro_wirtualne_zestawy()
                                        {
                                            awz_Mnoznik = counter,
                                            awz_Symbol = items.tw_Symbol,
                                            awz_Wirtualne = awId,
                                            awz_Stan = false,
                                            awz_Produkt = items.kpl_IdSkladnik
                                        };
                                        wirtuallist.Add(awz);
                                    }
                                }
                                catch (Exception)
                                { }
                            }

                            if (wirtuallist.Count > 0)
                            {
                                // One bulk insert per set; entries of any other kind leave the
                                // list empty and skip it.
                                g.BulkInsert(wirtuallist);
                            }
                        }
                    }

                    // Unlike btnAdd_Click, the reload here does not start the waiting bar.
                    if (!bwLoad.IsBusy)
                    {
                        bwLoad.RunWorkerAsync();
                    }
                }
            }
            else
            {
                // Kept in fields because btnAdd_Click reads the id, kind and symbol from here and
                // not from the text boxes.
                symbolTwId = aform.ResultTwId;
                symbolTwRodzaj = aform.ResultTwRodzaj;

                symbolTwSymbol = aform.ResultTwSymbol;
                // The symbol box is disabled, so this assignment is the only way it gets text.
                txtSymbol.Text = aform.ResultTwSymbol;
                txtNazwa.Text = aform.ResultTwNazwa;
                // Defaults are written with a comma decimal, as the key filter produces, so the
                // later parse depends on a comma-decimal culture.
                txtIlosc.Text = "0";
                txtCena.Text = "1,00";
                txtCenaSprzedazy.Text = "0,00";
            }
        }

        private void dgvWirtualne_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Saves an edit of the Stan or Mnożnik column straight to the database; other columns are
        /// not written.
        /// </summary>
        private void dgvWirtualneZestawy_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the component grid uses this handler, so the sender is a WinForms
                // DataGridView.
                DataGridView dgvZestawy = sender as DataGridView;
                // Header edits, which have row index -1, are ignored.
                if (e.RowIndex > -1)
                {

                    using (AllegroContext g = new AllegroContext(ConnStrEmo))
                    {
                        int idZestawu = 0;
                        // Throws NullReferenceException if the awz_Id cell is empty; the catch
                        // below reports it.
                        bool isDVal = int.TryParse(dgvZestawy.Rows[e.RowIndex].Cells["awz_Id"].Value.ToString(),
                                    out idZestawu);
                        if (!isDVal)
                        {
                            throw new Exception("Nie udało się pobrać identyfikatora zestawu.");
                        }

                        // Only the Stan and Mnożnik columns are compared; edits in other columns
                        // fall through and nothing is written.
                        if (e.ColumnIndex == dgvZestawy.Columns["awz_Stan"].Index)
                        {
                            // The cast fails if the cell holds null or a string; the check
                            // column's TrueValue and FalseValue are strings.
                            bool stan = (bool)dgvZestawy.Rows[e.RowIndex].Cells["awz_Stan"].Value;

                            allegro_wirtualne_zestawy zestaw
                            = g.allegro_wirtualne_zestawy
                                .Where(p => p.awz_Id == idZestawu)
                                .FirstOrDefault();

                            // If the row was removed in the meantime, zestaw is null and this
                            // throws into the catch.
                            zestaw.awz_Stan = stan;
                            // Written at once, with no reload; the grid already shows the new
                            // value.
                            g.SingleUpdate(zestaw);
                        }
                        else if (e.ColumnIndex == dgvZestawy.Columns["awz_Mnoznik"].Index)
                        {
                            // The cell text is parsed with the current culture, like the form
                            // fields.
                            decimal mnozenie = 0;
                            bool isMnoznik = decimal.TryParse(dgvZestawy.Rows[e.RowIndex].Cells["awz_Mnoznik"].Value.ToString(),
                                out mnozenie);
                            if (isMnoznik)
                            {

                                #region zmiana wszystkich mnoźników
                                // With "zmień wszystkie mnożniki zestawów" checked, every
                                // component with the same symbol in any loaded entry gets the new
                                // multiplier, not just this row. That is one query and one update
                                // per entry and match.
                                if (chkMnoznikZestaw.Checked)
                                {

                                    // The symbol of the edited row is the match key. Example: if
                                    // loaded entries A and B both have a component with this
                                    // symbol and the value 2 is typed, both components become 2,
                                    // including the edited row when its entry is loaded.
                                    string symbol = dgvZestawy.Rows[e.RowIndex].Cells["awz_Symbol"].Value.ToString();
                                    //ladowanie wszystkich wirtualnych                               
                                    foreach (allegro_wirtualne wirtual in iqWirtualneData)
                                    {
                                        //przeszukiwanie i aktualizacja wszystkich symboli z kolumny dgvZestawy.Rows[e.RowIndex].Cells["awz_Symbol"].Value.ToString()
                                        //jeżeli istnieje

                                        //linq aktualizacja
                                        foreach (allegro_wirtualne_zestawy item in g.allegro_wirtualne_zestawy
                                        .Where(p => p.allegro_wirtualne.aw_Id == wirtual.aw_Id
                                        && p.awz_Symbol == symbol))
                                        {
                                            item.awz_Mnoznik = mnozenie;
                                            // Each matching component is saved on its own as soon
                                            // as it is changed.
                                            g.SingleUpdate(item);
                                        }
                                    }
                                }
                                #endregion
                                #region edycja pojedynczego wiersza
                                else
                                {
                                    var zestaw
                                    = g.allegro_wirtualne_zestawy
                                        .Where(p => p.awz_Id == idZestawu)
                                        .FirstOrDefault();

                                    // A component that no longer exists is skipped here without
                                    // any message.
                                    if (zestaw != null)
                                    {
                                        zestaw.awz_Mnoznik = mnozenie;
                                        g.SingleUpdate(zestaw);
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // Reported through the catch below, like every other failure in
                                // this handler.
                                throw new Exception("Nie udało się pobrać wprowadzonej nowej wartości mnożnika.");
                            }
                        }
                    }
                }
            }
            catch (Exception g)
            {
                // Both the log entry and the message box carry the exception text.
                string msg = string.Format("Błąd podczas zapisu zmian do bazy danych. Opis: {0}", g.Message);
                eventLog.WriteEntry(msg, EventLogEntryType.Error);
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// The component grid hands its data errors to the shared handler below.
        /// </summary>
        private void dgvWirtualneZestawy_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            dataGridViewDataError(sender, e);
        }

        private void dgvWirtualne_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            dataGridViewDataError(sender, e);
        }

        /// <summary>
        /// Shared DataError handler. If the column lookup throws, for example when the grid has no
        /// aw_Poziom column as in the component grid, the catch shows a shorter message without the
        /// column name.
        /// </summary>
        private void dataGridViewDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                // The arguments are in reverse order: {1} is the column header and {0} is the
                // exception text.
                string msg = string.Format("Błąd podczas zmiany wartości parametru {1}." +
                " Proszę podać poprawną wartość lub anulować edycję." +
                " Szczegóły: {0}", e.Exception.Message, dgv.Columns[e.ColumnIndex].HeaderText);
                // Logged before the aw_Poziom check; when that check fails, the catch writes a
                // second, shorter entry for the same error.
                eventLog.WriteEntry(msg, EventLogEntryType.Error);

                if (e.ColumnIndex == dgv.Columns["aw_Poziom"].Index)
                {
                    // A bad price-level value is reset to "0" so the grid does not keep raising
                    // the error.
                    dgv.Rows[e.RowIndex].Cells["aw_Poziom"].Value = "0";
                }
                // The message box comes after the reset, so the cell already holds "0" when the
                // user sees the error.
                MessageBox.Show(msg);
            }
            catch (Exception)
            {
                string msg = string.Format("Błąd podczas zmiany wartości parametru." +
                " Proszę podać poprawną wartość lub anulować edycję." +
                " Szczegóły: {0}", e.Exception.Message);
                eventLog.WriteEntry(msg, EventLogEntryType.Error);
                MessageBox.Show(msg);
            }

        }

        /// <summary>
        /// Copies each selected entry, keeping its setting when aw_SklepId is above 0 and leaving
        /// it shared otherwise. The Allegro description is read from the database and not from the
        /// grid. Components are cloned onto the new id. A failure on one row shows a message and
        /// the loop goes on with the next.
        /// </summary>
        private void duplikujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only rows the user has selected are copied; with none selected, only the hint below
            // is shown.
            if (dgvWirtualne.SelectedRows.Count > 0)
            {
                // Each selected row gets its own context and try block, so one failed copy does
                // not stop the others.
                foreach (GridViewRowInfo selectedRow in dgvWirtualne.SelectedRows)
                {

                    try
                    {
                        decimal iIlosc = 0, iCena = 0, iCenaSprzedazy = 0;
                        int iProdukt = 0, wId = 0, iSklep = 0;
                        // An empty cell leaves the value at 0, and text that does not parse does
                        // the same.
                        if (selectedRow.Cells["aw_Ilosc"].Value != null)
                            decimal.TryParse(selectedRow.Cells["aw_Ilosc"].Value.ToString(), out iIlosc);
                        if (selectedRow.Cells["aw_Cena"].Value != null)
                            decimal.TryParse(selectedRow.Cells["aw_Cena"].Value.ToString(), out iCena);
                        if (selectedRow.Cells["aw_CenaSprzedazy"].Value != null)
                            decimal.TryParse(selectedRow.Cells["aw_CenaSprzedazy"].Value.ToString(), out iCenaSprzedazy);
                        // No null check on these two cells, unlike the others; the aw_Id cell is
                        // required for looking up the source row.
                        int.TryParse(selectedRow.Cells["aw_Produkt"].Value.ToString(), out iProdukt);
                        int.TryParse(selectedRow.Cells["aw_Id"].Value.ToString(), out wId);
                        // An empty aw_SklepId cell leaves iSklep at 0, which makes the copy
                        // shared.
                        if (selectedRow.Cells["aw_SklepId"].Value != null)
                            int.TryParse(selectedRow.Cells["aw_SklepId"].Value.ToString(), out iSklep);

                        bool isBezKonca = false;
                        bool isSklepI = false;
                        bool isNazwa = false;
                        bool isOpis = false;
                        // bool.TryParse accepts the "True" and "False" text that a bool value
                        // produces with ToString, so the copied flags match the source.
                        if (selectedRow.Cells["aw_BezKonca"].Value != null)
                            bool.TryParse(selectedRow.Cells["aw_BezKonca"].Value.ToString(), out isBezKonca);
                        if (selectedRow.Cells["aw_SklepInternetowy"].Value != null)
                            bool.TryParse(selectedRow.Cells["aw_SklepInternetowy"].Value.ToString(), out isSklepI);
                        if (selectedRow.Cells["aw_BezNazwy"].Value != null)
                            bool.TryParse(selectedRow.Cells["aw_BezNazwy"].Value.ToString(), out isNazwa);
                        if (selectedRow.Cells["aw_BezOpisu"].Value != null)
                            bool.TryParse(selectedRow.Cells["aw_BezOpisu"].Value.ToString(), out isOpis);

                        allegro_wirtualne allegro_wirutalne_powiel;
                        using (var g = new AllegroContext(ConnStrEmo))
                        {
                            // If the source entry is gone, this is null and the copy is still
                            // inserted, with an empty Allegro description.
                            var wirtuAllegroOpis = g.allegro_wirtualne.Where(a => a.aw_Id == wId).FirstOrDefault();

                            // Example: a source with aw_SklepId 3 gives a copy bound to setting 3,
                            // while a shared source (0 here) gives a copy with aw_SklepId left
                            // null. Neither initializer copies aw_EAN.
                            if (iSklep > 0)
                            {
                                allegro_wirutalne_powiel = new allegro_wirtualne()
                                {
                                    aw_NowyOpisAllegro = wirtuAllegroOpis != null && !string.IsNullOrEmpty(wirtuAllegroOpis.aw_NowyOpisAllegro)
                                                                                    ? wirtuAllegroOpis.aw_NowyOpisAllegro
                                                                                    : string.Empty,
                                    aw_Nazwa = selectedRow.Cells["aw_Nazwa"].Value == null
                                                                                ? string.Empty
                                                                                : selectedRow.Cells["aw_Nazwa"].Value.ToString(),
                                    aw_Symbol = selectedRow.Cells["aw_Symbol"].Value == null
                                                                                ? string.Empty
                                                                                : selectedRow.Cells["aw_Symbol"].Value.ToString(),
                                    aw_Ilosc = iIlosc,
                                    aw_Cena = iCena,
                                    aw_CenaSprzedazy = iCenaSprzedazy,
                                    aw_BezKonca = isBezKonca,
                                    aw_Opis = selectedRow.Cells["aw_Opis"].Value == null ? string.Empty : selectedRow.Cells["aw_Opis"].Value.ToString(),
                                    aw_Produkt = iProdukt,
                                    aw_SklepInternetowy = isSklepI,
                                    aw_SklepId = iSklep,
                                    aw_BezNazwy = isNazwa,
                                    aw_BezOpisu = isOpis,
                                    aw_Poziom = selectedRow.Cells["aw_Poziom"].Value == null ? string.Empty : selectedRow.Cells["aw_Poziom"].Value.ToString(),
                                };
                            }
                            else
                            {
                                allegro_wirutalne_powiel = new allegro_wirtualne()
                                {

                                    aw_NowyOpisAllegro = wirtuAllegroOpis != null && !string.IsNullOrEmpty(wirtuAllegroOpis.aw_NowyOpisAllegro)
                                                                                    ? wirtuAllegroOpis.aw_NowyOpisAllegro
                                                                                    : string.Empty,
                                    aw_Nazwa = selectedRow.Cells["aw_Nazwa"].Value == null
                                                                                ? string.Empty
                                                                                : selectedRow.Cells["aw_Nazwa"].Value.ToString(),
                                    aw_Symbol = selectedRow.Cells["aw_Symbol"].Value == null
                                                                                ? string.Empty
                                                                                : selectedRow.Cells["aw_Symbol"].Value.ToString(),
                                    aw_Ilosc = iIlosc,
                                    aw_Cena = iCena,
                                    aw_CenaSprzedazy = iCenaSprzedazy,
                                    aw_BezKonca = isBezKonca,
                                    aw_Opis = selectedRow.Cells["aw_Opis"].Value == null ? string.Empty : selectedRow.Cells["aw_Opis"].Value.ToString(),
                                    aw_Produkt = iProdukt,
                                    aw_SklepInternetowy = isSklepI,
                                    aw_BezNazwy = isNazwa,
                                    aw_BezOpisu = isOpis,
                                    aw_Poziom = selectedRow.Cells["aw_Poziom"].Value == null ? string.Empty : selectedRow.Cells["aw_Poziom"].Value.ToString()
                                };
                            }

                            // The insert must come first: SingleInsert fills aw_Id, which the
                            // cloned components below point to.
                            g.SingleInsert(allegro_wirutalne_powiel);


                            #region dodaj zestaw
                            // Cloning starts from wId, the id of the source row, not from the
                            // copy.
                            var wirtualneZestawList = g.allegro_wirtualne_zestawy.Where(a => a.awz_Wirtualne == wId);

                            // The query above runs only when this loop enumerates it, which
                            // happens after the copy's insert; the copy's own components are not
                            // yet stored, so they cannot be read back here.
                            List<allegro_wirtualne_zestawy> wirtuallist = new List<allegro_wirtualne_zestawy>();
                            foreach (var items in wirtualneZestawList)
                            {
                                var wirtualneZestawy = new allegro_wirtualne_zestawy()
                                {
                                    awz_Mnoznik = items.awz_Mnoznik,
                                    awz_Symbol = items.awz_Symbol,
                                    awz_Wirtualne = allegro_wirutalne_powiel.aw_Id,
                                    awz_Stan = items.awz_Stan,
                                    awz_Produkt = items.awz_Produkt
                                };
                                wirtuallist.Add(wirtualneZestawy);
                            }
                            if (wirtuallist.Count > 0)
                            {
                                // All cloned components of one copy are written together.
                                g.BulkInsert(wirtuallist);
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message names only the exception, not the row that failed.
                        MessageBox.Show(this, "Opis: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // One reload after all selected rows have been handled.
                if (!bwLoad.IsBusy)
                {
                    bwLoad.RunWorkerAsync();
                }
            }
            else
            {
                MessageBox.Show(this, "Proszę zaznaczyć wiersz", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void a_wirtualne_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Forces a full, blocking garbage collection on the UI thread each time the form
            // closes.
            GC.Collect();
        }

        /// <summary>
        /// Writes grid changes straight back to the database: removing a row deletes it by aw_Id,
        /// and any other change overwrites all its editable fields from the cells. Only the first
        /// changed row is handled.
        /// </summary>
        private void dgvWirtualne_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Events with no new items, such as a plain reset, are ignored.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo r = e.NewItems[0] as GridViewDataRowInfo;

                    if (r != null)
                    {
                        using (var g = new AllegroContext(ConnStrEmo))
                        {
                            // The aw_Id column has DataType int in the designer, so the value is
                            // unboxed directly; a missing value becomes 0, which matches no entry.
                            int wirtId = r.Cells["aw_Id"].Value == null ? 0 : (int)r.Cells["aw_Id"].Value;
                            // The entry is read fresh from the database, and every editable field
                            // is then overwritten from the row's cells.
                            var wirt = g.allegro_wirtualne.Where(a => a.aw_Id == wirtId).FirstOrDefault();
                            // wirt can be null when the id is not found; SingleDelete then
                            // receives null.
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                // Rows without an id are never deleted.
                                if (wirtId > 0)
                                {
                                    //usuwanie wirtualnego
                                    g.SingleDelete(wirt);
                                }
                            }
                            else
                            {
                                // An id that is no longer in the database leaves the change
                                // unsaved, with no message.
                                if (wirt != null)
                                {
                                    wirt.aw_Nazwa = r.Cells["aw_Nazwa"].Value == null ? string.Empty : r.Cells["aw_Nazwa"].Value.ToString();
                                    wirt.aw_Symbol = r.Cells["aw_Symbol"].Value == null ? string.Empty : r.Cells["aw_Symbol"].Value.ToString();
                                    // A direct decimal cast; it throws if the cell holds any other
                                    // numeric type.
                                    wirt.aw_Ilosc = r.Cells["aw_Ilosc"].Value == null ? 0 : (decimal)r.Cells["aw_Ilosc"].Value;
                                    // The aw_Cena column has DataType decimal in the designer,
                                    // which is why the value is cast directly to decimal.
                                    wirt.aw_Cena = r.Cells["aw_Cena"].Value == null ? 0 : (decimal)r.Cells["aw_Cena"].Value;
                                    wirt.aw_EAN = r.Cells["aw_EAN"].Value == null ? string.Empty : r.Cells["aw_EAN"].Value.ToString();
                                    wirt.aw_CenaSprzedazy = r.Cells["aw_CenaSprzedazy"].Value == null ? 0 : (decimal)r.Cells["aw_CenaSprzedazy"].Value;
                                    // The names must match the column names declared in
                                    // InitializeComponent.
                                    wirt.aw_BezKonca = r.Cells["aw_BezKonca"].Value != null && (bool)r.Cells["aw_BezKonca"].Value;
                                    wirt.aw_Opis = r.Cells["aw_Opis"].Value == null ? string.Empty : r.Cells["aw_Opis"].Value.ToString();
                                    // This checks the cell, not its Value, so a null value throws
                                    // on the int cast.
                                    wirt.aw_Produkt = r.Cells["aw_Produkt"] == null ? 0 : (int)r.Cells["aw_Produkt"].Value;
                                    wirt.aw_SklepInternetowy = r.Cells["aw_SklepInternetowy"].Value != null && (bool)r.Cells["aw_SklepInternetowy"].Value;
                                    wirt.aw_BezNazwy = r.Cells["aw_BezNazwy"].Value != null && (bool)r.Cells["aw_BezNazwy"].Value;
                                    // The grid column is named aw_bezOpisu with a lower-case b, so
                                    // the lookup uses that spelling, while the entity property is
                                    // aw_BezOpisu.
                                    wirt.aw_BezOpisu = r.Cells["aw_bezOpisu"].Value != null && (bool)r.Cells["aw_bezOpisu"].Value;
                                    // Holds the wartosc text chosen in the price-level combo
                                    // column.
                                    wirt.aw_Poziom = r.Cells["aw_Poziom"].Value == null ? string.Empty : r.Cells["aw_Poziom"].Value.ToString();
                                    // Each change is written as a separate update right away.
                                    g.SingleUpdate(wirt);

                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only a message box is shown; nothing is written to eventLog here.
                    MessageBox.Show(" Błąd przy zapisie zmian do bazy danych. Opis: " + ex.Message);
                }
            }
        }

        private void dgvWirtualne_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                // The description column is found by its header text, so renaming the header
                // "Opis" breaks the editor.
                if (e.ColumnIndex > -1 && e.RowIndex > -1 &&
                 dgvWirtualne.Columns[e.ColumnIndex].HeaderText == "Opis")
                {
                    int atwId = 0;

                    // The entry's own aw_Id, not its ERP product id, is what is passed to the
                    // description dialog as Produkt.
                    int.TryParse(dgvWirtualne.Rows[e.RowIndex].Cells["aw_Id"].Value.ToString(), out atwId);
                    // The dialog gets the entry connection, the current description and the event
                    // log. Its result is read back from its opis property after it closes.
                    a_opis aform = new a_opis(ConnStrEmo);
                    aform.Produkt = atwId;
                    aform.opis = dgvWirtualne.Rows[e.RowIndex].Cells["aw_Opis"].Value == null ? "" :
                                    dgvWirtualne.Rows[e.RowIndex].Cells["aw_Opis"].Value.ToString();
                    aform.eventLog = this.eventLog;
                    aform.ShowDialog();
                    // An empty result keeps the old description, so this dialog cannot clear it.
                    if (!string.IsNullOrEmpty(aform.opis))
                    {
                        dgvWirtualne.Rows[e.RowIndex].Cells["aw_Opis"].Value = aform.opis;
                    }
                    // Redraws the grid so the new description shows without a reload.
                    dgvWirtualne.Refresh();
                }
            }
            catch (Exception ee)
            {
                string msg = string.Format("Nie udało się obsłużyć opisu aukcji. Opis: {0}", ee.Message);
                eventLog.WriteEntry(msg, EventLogEntryType.Error);
                MessageBox.Show(msg);
            }
        }

        private void dgvWirtualne_CellClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                // Component sync and display only run when AppName is "s2s"; any other
                // application, or a header click, clears the component grid.
                if (e.RowIndex > -1 && AppName == "s2s")

                {
                    // Filled by the parse further down, after the worker's handlers are attached
                    // and before the worker starts.
                    int idWirtualne = 0;


                    // A new worker is created on every click, so several syncs for different rows
                    // can run at once, each with its own contexts.
                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();

                    // Runs on a pool thread. idWirtualne is captured by reference and is assigned
                    // below before RunWorkerAsync, so the lambda reads the parsed value.
                    // MessageBox in the catch is shown from this background thread.
                    bw.DoWork += ((object sender2, DoWorkEventArgs e2) =>
                    {
                        // Never changed, so components added by the sync also start with a
                        // multiplier of 1.
                        int counter = 1;

                        try
                        {
                            using (var wz = new AllegroContext(ConnStr))
                            {
                                using (var g = new AllegroContext(ConnStrEmo))
                                {
                                    // Single throws if no row has this aw_Id; the exception is
                                    // caught below, logged and shown.
                                    int? idTw = g.allegro_wirtualne.Where(a => a.aw_Id == idWirtualne).Single().aw_Produkt;
                                    // Passed positionally with no renaming, so the stored query
                                    // has to use @p0 for the ERP product id and @p1 for the entry
                                    // id.
                                    string qs = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "wirtualneKomplety");
                                    // Gets every ERP component of the product with the awz_Id of
                                    // any row already stored for it; awz_Id of 0 marks a component
                                    // not yet saved, and only those are inserted.
                                    List<WirtualneKomplety> lmag = wz.Database
                                        .SqlQuery<WirtualneKomplety>(qs, idTw, idWirtualne).ToList();
                                    foreach (var items in lmag)
                                    {
                                        var id = items.awz_Id;
                                        var twId = items.tw_Id;
                                        // Example: the ERP set has components 10 and 11, and only
                                        // 10 is stored (awz_Id 57). Then 11 comes back with awz_Id
                                        // 0 and is inserted, while 10 is left as it is.
                                        if (id == 0)
                                        {
                                            allegro_wirtualne_zestawy awz = new allegro_wirtualne_zestawy()
                                            {
                                                awz_Mnoznik = counter,
                                                awz_Symbol = items.tw_Symbol,
                                                awz_Wirtualne = idWirtualne,
                                                awz_Stan = false,
                                                awz_Produkt = twId
                                            };
                                            // Each missing component is inserted on its own,
                                            // before the removal pass below reads the stored rows.
                                            g.SingleInsert(awz);
                                        }
                                    }

                                    //usuwanie componentów których obecnie nie mamy;
                                    foreach (var items in g.allegro_wirtualne_zestawy
                                                        .Where(p => p.awz_Wirtualne == idWirtualne).ToList())
                                    {
                                        bool isDelete = true;

                                        // Runs once per stored component row; a component is kept
                                        // only if the ERP query returns at least one row for this
                                        // product and that component id.
                                        qs = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "wirtualneSkladniki");
                                        // Unlike the other two call sites, @produkt and @skladnik
                                        // are not renamed to @p0 and @p1 here, so the query text
                                        // must already use positional names for idTw and
                                        // awz_Produkt to bind.
                                        List<WirtualneSkladniki> lcozaktualizowac = wz.Database
                                        .SqlQuery<WirtualneSkladniki>(qs, idTw, items.awz_Produkt).ToList();
                                        if (lcozaktualizowac != null && lcozaktualizowac.Count > 0)
                                        {
                                            isDelete = false;
                                        }

                                        if (isDelete)
                                        {
                                            // Example: a stored component 12 that the ERP set no
                                            // longer lists gets an empty result and is deleted,
                                            // along with its Stan and Mnożnik values.
                                            g.SingleDelete(items);
                                        }
                                    }



                                    // Assigned to the form field and bound to the grid in
                                    // RunWorkerCompleted; a second click before completion
                                    // overwrites the same field.
                                    listWirtZestawy = g.allegro_wirtualne_zestawy
                                    .Where(p => p.awz_Wirtualne == idWirtualne).ToList();

                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // MessageBox here is shown from the worker thread, not from the form's
                            // UI thread.
                            string msg = string.Format("Nie udało się załadować zestawów do wirtualnego produktu. Opis: {0}", ex.Message);
                            eventLog.WriteEntry(msg, EventLogEntryType.Error);
                            MessageBox.Show(msg);
                        }

                    });

                    // The worker was created on the UI thread, so this handler runs there. If
                    // DoWork failed before its last assignment, it binds whatever list the field
                    // held before.
                    bw.RunWorkerCompleted += ((object sender2, RunWorkerCompletedEventArgs e2) =>
                    {
                        // With automatic columns off, only the designer columns show, and they are
                        // matched to entity properties through DataPropertyName.
                        dgvWirtualneZestawy.AutoGenerateColumns = false;
                        dgvWirtualneZestawy.DataSource = listWirtZestawy;
                    });


                    bool isValInt = int.TryParse(dgvWirtualne.Rows[e.RowIndex].Cells["aw_Id"].Value.ToString(), out idWirtualne);
                    if (isValInt)
                    {
                        bw.RunWorkerAsync();
                    }
                    else
                    {
                        // A row whose id does not parse clears the component grid instead of
                        // keeping the previous entry's components.
                        dgvWirtualneZestawy.DataSource = null;
                    }

                }
                else
                {
                    // Reached for header clicks and for every application other than "s2s".
                    dgvWirtualneZestawy.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                // The message has only a leading colon and no context text.
                string msg = string.Format(": {0}", ex.Message);
                eventLog.WriteEntry(msg, EventLogEntryType.Error);
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Copies every entry that belongs only to the current setting to the chosen one; shared
        /// entries (aw_SklepId null) are skipped. Entries matching on aw_Produkt are overwritten,
        /// others are inserted. Each write is separate, so an error part way through leaves the
        /// earlier ones saved.
        /// </summary>
        private void powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each submenu item is an EmoTSMI whose target setting id and name are read here.
            EmoTSMI tsmi = (EmoTSMI)sender;
            // Starts as an error and is set to success only after every entry has been written.
            bool isError = true;
            try
            {
                using (AllegroContext g = new AllegroContext(ConnStrEmo))
                {
                    // Only entries bound to the current setting are copied.
                    List<allegro_wirtualne> obecne = g.allegro_wirtualne.Where(p => p.aw_SklepId == IdUstawienia).ToList();
                    // The target's entries are read once, before the loop. Entries inserted during
                    // the loop are not in this list, so two source entries with the same
                    // aw_Produkt that are both missing in the target are both inserted.
                    List<allegro_wirtualne> nowe = g.allegro_wirtualne.Where(p => p.aw_SklepId == tsmi.idUstawienia).ToList();

                    if (obecne.Count > 0)
                    {
                        if (obecne.Count > 0)
                        {
                            foreach (allegro_wirtualne xWirtualne in obecne)
                            {
                                // The match is on the ERP product id only, so when the target has
                                // several entries for one product, only the first is updated every
                                // time.
                                allegro_wirtualne xOldWirtualne = nowe.Where(p => p.aw_Produkt == xWirtualne.aw_Produkt).FirstOrDefault();

                                if (xOldWirtualne != null)
                                {
                                    xOldWirtualne.aw_Nazwa = xWirtualne.aw_Nazwa;
                                    xOldWirtualne.aw_Symbol = xWirtualne.aw_Symbol;
                                    xOldWirtualne.aw_Ilosc = xWirtualne.aw_Ilosc;
                                    xOldWirtualne.aw_Cena = xWirtualne.aw_Cena;
                                    xOldWirtualne.aw_EAN = xWirtualne.aw_EAN;
                                    xOldWirtualne.aw_CenaSprzedazy = xWirtualne.aw_CenaSprzedazy;
                                    xOldWirtualne.aw_BezKonca = xWirtualne.aw_BezKonca;
                                    xOldWirtualne.aw_SklepInternetowy = xWirtualne.aw_SklepInternetowy;
                                    // Re-stamped with the target id, which the entry already had.
                                    xOldWirtualne.aw_SklepId = tsmi.idUstawienia;
                                    xOldWirtualne.aw_NowyOpisAllegro = xWirtualne.aw_NowyOpisAllegro;
                                    xOldWirtualne.aw_Opis = xWirtualne.aw_Opis;
                                    xOldWirtualne.aw_BezNazwy = xWirtualne.aw_BezNazwy;
                                    xOldWirtualne.aw_BezOpisu = xWirtualne.aw_BezOpisu;
                                    xOldWirtualne.aw_Poziom = xWirtualne.aw_Poziom;
                                    // Updating copies every field, aw_Poziom included. Components
                                    // are not copied by either branch.
                                    g.SingleUpdate(xOldWirtualne);
                                }
                                else
                                {
                                    // A new target entry gets aw_Poziom "0" instead of the
                                    // source's level, unlike the update branch above.
                                    allegro_wirtualne aw
                                    = new allegro_wirtualne()
                                    {
                                        aw_Nazwa = xWirtualne.aw_Nazwa,
                                        aw_Symbol = xWirtualne.aw_Symbol,
                                        aw_Ilosc = xWirtualne.aw_Ilosc,
                                        aw_Cena = xWirtualne.aw_Cena,
                                        aw_EAN = xWirtualne.aw_EAN,
                                        aw_CenaSprzedazy = xWirtualne.aw_CenaSprzedazy,
                                        aw_BezKonca = xWirtualne.aw_BezKonca,
                                        aw_Produkt = xWirtualne.aw_Produkt,
                                        aw_SklepInternetowy = xWirtualne.aw_SklepInternetowy,
                                        aw_SklepId = tsmi.idUstawienia,
                                        aw_NowyOpisAllegro = xWirtualne.aw_NowyOpisAllegro,
                                        aw_Opis = xWirtualne.aw_Opis,
                                        aw_BezNazwy = xWirtualne.aw_BezNazwy,
                                        aw_BezOpisu = xWirtualne.aw_BezOpisu,
                                        aw_Poziom = "0"
                                    };
                                    // Inserted one by one, so the entries written before a failure
                                    // stay in the target setting.
                                    g.SingleInsert(aw);
                                }
                            }
                        }
                    }

                    // Reached only when no write has thrown.
                    isError = false;
                }
            }
            catch (Exception ex)
            {
                if (eventLog != null)
                {
                    // The placeholders are out of order: {2} is the source setting and {0} the
                    // target.
                    eventLog.WriteEntry(string.Format("Błąd podczas powielania produktów wirtualnych z ustawienia: {2} do " +
                        "ustawienia: {0} . Opis: {1}", tsmi.NazwaUstawienia, ex.Message, NazwaUstawienia), EventType.Error);
                }
                isError = true;
            }
            // The success text is built first and replaced only on error.
            string info = string.Format("Powielanie produktów zakończyło się powodzeniem. " +
                        "Załaduj nowe ustawienia: {0} i sprawdź zakładkę z produktami wirtualnymi w celu weryfikacji.", tsmi.NazwaUstawienia);
            if (isError)
            {
                info = string.Format("Wystąpił błąd podczas powielania produktów wirtualnych do nowego ustawienia: {0}. " +
                "Sprawdź zakładkę z błędami.", tsmi.NazwaUstawienia);
            }
            // The icon follows the outcome: an error icon on failure, an information icon on
            // success.
            MessageBox.Show(this, info, "Produkty wirtualne - powielanie produktów", MessageBoxButtons.OK, isError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }

        #region CS Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the components registered with it, such
            // as contextMenuStrip1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_wirtualne));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.duplikujToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtEAN = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkNazwazProgramu = new System.Windows.Forms.CheckBox();
            this.cbPoziom = new System.Windows.Forms.ComboBox();
            this.lbPoziom = new System.Windows.Forms.Label();
            this.chkBezOpisu = new System.Windows.Forms.CheckBox();
            this.chkObecne = new System.Windows.Forms.CheckBox();
            this.chkNowySklepI = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCenaSprzedazy = new System.Windows.Forms.TextBox();
            this.chkBezKonca = new System.Windows.Forms.CheckBox();
            this.btnPokazSymbole = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtCena = new System.Windows.Forms.TextBox();
            this.txtIlosc = new System.Windows.Forms.TextBox();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvWirtualneZestawy = new System.Windows.Forms.DataGridView();
            this.awz_Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.awz_Wirtualne = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.awz_Stan = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.awz_Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.awz_Mnoznik = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.awz_Produkt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkMnoznikZestaw = new System.Windows.Forms.CheckBox();
            this.chkUpdate = new System.Windows.Forms.CheckBox();
            this.dgvWirtualne = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.panel = new System.Windows.Forms.Panel();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWirtualneZestawy)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWirtualne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWirtualne.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.duplikujToolStripMenuItem,
            this.powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(339, 78);
            // 
            // duplikujToolStripMenuItem
            // 
            this.duplikujToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("duplikujToolStripMenuItem.Image")));
            this.duplikujToolStripMenuItem.Name = "duplikujToolStripMenuItem";
            this.duplikujToolStripMenuItem.Size = new System.Drawing.Size(338, 26);
            this.duplikujToolStripMenuItem.Text = "Duplikuj";
            this.duplikujToolStripMenuItem.Click += new System.EventHandler(this.duplikujToolStripMenuItem_Click);
            // 
            // powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem
            // 
            this.powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.Name = "powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem";
            this.powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.Size = new System.Drawing.Size(338, 26);
            this.powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.Text = "Powiel produkty wirtualne do nowego ustawienia";
            this.powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem.Click += new System.EventHandler(this.powielObecneWirtualneDoNowegoUstawieniaToolStripMenuItem_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtEAN);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.chkNazwazProgramu);
            this.groupBox1.Controls.Add(this.cbPoziom);
            this.groupBox1.Controls.Add(this.lbPoziom);
            this.groupBox1.Controls.Add(this.chkBezOpisu);
            this.groupBox1.Controls.Add(this.chkObecne);
            this.groupBox1.Controls.Add(this.chkNowySklepI);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtCenaSprzedazy);
            this.groupBox1.Controls.Add(this.chkBezKonca);
            this.groupBox1.Controls.Add(this.btnPokazSymbole);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.txtCena);
            this.groupBox1.Controls.Add(this.txtIlosc);
            this.groupBox1.Controls.Add(this.txtSymbol);
            this.groupBox1.Controls.Add(this.txtNazwa);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 400);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(621, 351);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nowy";
            // 
            // txtEAN
            // 
            this.txtEAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEAN.Location = new System.Drawing.Point(128, 74);
            this.txtEAN.Name = "txtEAN";
            this.txtEAN.Size = new System.Drawing.Size(391, 20);
            this.txtEAN.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 19);
            this.label6.TabIndex = 19;
            this.label6.Text = "EAN:";
            // 
            // chkNazwazProgramu
            // 
            this.chkNazwazProgramu.AutoSize = true;
            this.chkNazwazProgramu.Location = new System.Drawing.Point(154, 232);
            this.chkNazwazProgramu.Margin = new System.Windows.Forms.Padding(2);
            this.chkNazwazProgramu.Name = "chkNazwazProgramu";
            this.chkNazwazProgramu.Size = new System.Drawing.Size(141, 23);
            this.chkNazwazProgramu.TabIndex = 18;
            this.chkNazwazProgramu.Text = "nazwa z programu";
            this.chkNazwazProgramu.UseVisualStyleBackColor = true;
            // 
            // cbPoziom
            // 
            this.cbPoziom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPoziom.FormattingEnabled = true;
            this.cbPoziom.Location = new System.Drawing.Point(128, 174);
            this.cbPoziom.Margin = new System.Windows.Forms.Padding(2);
            this.cbPoziom.Name = "cbPoziom";
            this.cbPoziom.Size = new System.Drawing.Size(391, 21);
            this.cbPoziom.TabIndex = 17;
            // 
            // lbPoziom
            // 
            this.lbPoziom.AutoSize = true;
            this.lbPoziom.Location = new System.Drawing.Point(9, 178);
            this.lbPoziom.Name = "lbPoziom";
            this.lbPoziom.Size = new System.Drawing.Size(103, 19);
            this.lbPoziom.TabIndex = 16;
            this.lbPoziom.Text = "Poziom cenowy";
            // 
            // chkBezOpisu
            // 
            this.chkBezOpisu.AutoSize = true;
            this.chkBezOpisu.Location = new System.Drawing.Point(8, 232);
            this.chkBezOpisu.Margin = new System.Windows.Forms.Padding(2);
            this.chkBezOpisu.Name = "chkBezOpisu";
            this.chkBezOpisu.Size = new System.Drawing.Size(128, 23);
            this.chkBezOpisu.TabIndex = 15;
            this.chkBezOpisu.Text = "opis z programu";
            this.chkBezOpisu.UseVisualStyleBackColor = true;
            // 
            // chkObecne
            // 
            this.chkObecne.AutoSize = true;
            this.chkObecne.Location = new System.Drawing.Point(299, 210);
            this.chkObecne.Margin = new System.Windows.Forms.Padding(2);
            this.chkObecne.Name = "chkObecne";
            this.chkObecne.Size = new System.Drawing.Size(174, 23);
            this.chkObecne.TabIndex = 14;
            this.chkObecne.Text = "tylko obecne ustawienie";
            this.chkObecne.UseVisualStyleBackColor = true;
            // 
            // chkNowySklepI
            // 
            this.chkNowySklepI.AutoSize = true;
            this.chkNowySklepI.Location = new System.Drawing.Point(104, 210);
            this.chkNowySklepI.Margin = new System.Windows.Forms.Padding(2);
            this.chkNowySklepI.Name = "chkNowySklepI";
            this.chkNowySklepI.Size = new System.Drawing.Size(180, 23);
            this.chkNowySklepI.TabIndex = 13;
            this.chkNowySklepI.Text = "do sklepu internetowego";
            this.chkNowySklepI.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 19);
            this.label5.TabIndex = 12;
            this.label5.Text = "Cena brutto:";
            // 
            // txtCenaSprzedazy
            // 
            this.txtCenaSprzedazy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCenaSprzedazy.Location = new System.Drawing.Point(128, 149);
            this.txtCenaSprzedazy.Name = "txtCenaSprzedazy";
            this.txtCenaSprzedazy.Size = new System.Drawing.Size(391, 20);
            this.txtCenaSprzedazy.TabIndex = 11;
            // 
            // chkBezKonca
            // 
            this.chkBezKonca.AutoSize = true;
            this.chkBezKonca.Location = new System.Drawing.Point(8, 210);
            this.chkBezKonca.Margin = new System.Windows.Forms.Padding(2);
            this.chkBezKonca.Name = "chkBezKonca";
            this.chkBezKonca.Size = new System.Drawing.Size(89, 23);
            this.chkBezKonca.TabIndex = 10;
            this.chkBezKonca.Text = "bez końca";
            this.chkBezKonca.UseVisualStyleBackColor = true;
            // 
            // btnPokazSymbole
            // 
            this.btnPokazSymbole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPokazSymbole.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnPokazSymbole.Location = new System.Drawing.Point(535, 46);
            this.btnPokazSymbole.Name = "btnPokazSymbole";
            this.btnPokazSymbole.Size = new System.Drawing.Size(76, 28);
            this.btnPokazSymbole.TabIndex = 9;
            this.btnPokazSymbole.Text = "Wybierz";
            this.btnPokazSymbole.UseVisualStyleBackColor = true;
            this.btnPokazSymbole.Click += new System.EventHandler(this.btnPokazSymbole_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 19);
            this.label4.TabIndex = 8;
            this.label4.Text = "Mnożnik:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 19);
            this.label3.TabIndex = 7;
            this.label3.Text = "Ilość:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 19);
            this.label2.TabIndex = 6;
            this.label2.Text = "Symbol:";
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(1, 257);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(609, 35);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Zapisz";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtCena
            // 
            this.txtCena.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCena.Location = new System.Drawing.Point(128, 124);
            this.txtCena.Name = "txtCena";
            this.txtCena.Size = new System.Drawing.Size(391, 20);
            this.txtCena.TabIndex = 4;
            this.txtCena.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLiczbowy_KeyPress);
            // 
            // txtIlosc
            // 
            this.txtIlosc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIlosc.Location = new System.Drawing.Point(128, 99);
            this.txtIlosc.Name = "txtIlosc";
            this.txtIlosc.Size = new System.Drawing.Size(391, 20);
            this.txtIlosc.TabIndex = 3;
            this.txtIlosc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLiczbowy_KeyPress);
            // 
            // txtSymbol
            // 
            this.txtSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSymbol.Enabled = false;
            this.txtSymbol.Location = new System.Drawing.Point(128, 49);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(391, 20);
            this.txtSymbol.TabIndex = 2;
            // 
            // txtNazwa
            // 
            this.txtNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNazwa.Location = new System.Drawing.Point(128, 23);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(391, 20);
            this.txtNazwa.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nazwa:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgvWirtualneZestawy);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(630, 400);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(621, 351);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Zestawy";
            // 
            // dgvWirtualneZestawy
            // 
            this.dgvWirtualneZestawy.AllowUserToAddRows = false;
            this.dgvWirtualneZestawy.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvWirtualneZestawy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvWirtualneZestawy.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWirtualneZestawy.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.awz_Id,
            this.awz_Wirtualne,
            this.awz_Stan,
            this.awz_Symbol,
            this.awz_Mnoznik,
            this.awz_Produkt});
            this.dgvWirtualneZestawy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWirtualneZestawy.Location = new System.Drawing.Point(3, 22);
            this.dgvWirtualneZestawy.MultiSelect = false;
            this.dgvWirtualneZestawy.Name = "dgvWirtualneZestawy";
            this.dgvWirtualneZestawy.Size = new System.Drawing.Size(615, 326);
            this.dgvWirtualneZestawy.TabIndex = 0;
            this.dgvWirtualneZestawy.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWirtualneZestawy_CellEndEdit);
            this.dgvWirtualneZestawy.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvWirtualneZestawy_DataError);
            // 
            // awz_Id
            // 
            this.awz_Id.DataPropertyName = "awz_Id";
            this.awz_Id.HeaderText = "Id";
            this.awz_Id.Name = "awz_Id";
            this.awz_Id.ReadOnly = true;
            this.awz_Id.Width = 46;
            // 
            // awz_Wirtualne
            // 
            this.awz_Wirtualne.DataPropertyName = "awz_Wirtualne";
            this.awz_Wirtualne.HeaderText = "Wirtualne";
            this.awz_Wirtualne.Name = "awz_Wirtualne";
            this.awz_Wirtualne.ReadOnly = true;
            this.awz_Wirtualne.Visible = false;
            this.awz_Wirtualne.Width = 77;
            // 
            // awz_Stan
            // 
            this.awz_Stan.DataPropertyName = "awz_Stan";
            this.awz_Stan.FalseValue = "False";
            this.awz_Stan.HeaderText = "Stan";
            this.awz_Stan.IndeterminateValue = "False";
            this.awz_Stan.Name = "awz_Stan";
            this.awz_Stan.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.awz_Stan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.awz_Stan.TrueValue = "True";
            this.awz_Stan.Width = 61;
            // 
            // awz_Symbol
            // 
            this.awz_Symbol.DataPropertyName = "awz_Symbol";
            this.awz_Symbol.HeaderText = "Symbol";
            this.awz_Symbol.Name = "awz_Symbol";
            this.awz_Symbol.ReadOnly = true;
            this.awz_Symbol.Width = 79;
            // 
            // awz_Mnoznik
            // 
            this.awz_Mnoznik.DataPropertyName = "awz_Mnoznik";
            this.awz_Mnoznik.HeaderText = "Mnożnik";
            this.awz_Mnoznik.Name = "awz_Mnoznik";
            this.awz_Mnoznik.Width = 87;
            // 
            // awz_Produkt
            // 
            this.awz_Produkt.DataPropertyName = "awz_Produkt";
            this.awz_Produkt.HeaderText = "Produkt";
            this.awz_Produkt.Name = "awz_Produkt";
            this.awz_Produkt.ReadOnly = true;
            this.awz_Produkt.Width = 83;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dgvWirtualne, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1254, 754);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.chkMnoznikZestaw);
            this.panel1.Controls.Add(this.chkUpdate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1248, 34);
            this.panel1.TabIndex = 5;
            // 
            // chkMnoznikZestaw
            // 
            this.chkMnoznikZestaw.AutoSize = true;
            this.chkMnoznikZestaw.Location = new System.Drawing.Point(310, 8);
            this.chkMnoznikZestaw.Margin = new System.Windows.Forms.Padding(2);
            this.chkMnoznikZestaw.Name = "chkMnoznikZestaw";
            this.chkMnoznikZestaw.Size = new System.Drawing.Size(247, 23);
            this.chkMnoznikZestaw.TabIndex = 6;
            this.chkMnoznikZestaw.Text = "zmień wszystkie mnożniki zestawów";
            this.chkMnoznikZestaw.UseVisualStyleBackColor = true;
            // 
            // chkUpdate
            // 
            this.chkUpdate.AutoSize = true;
            this.chkUpdate.Location = new System.Drawing.Point(22, 8);
            this.chkUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.Size = new System.Drawing.Size(197, 23);
            this.chkUpdate.TabIndex = 5;
            this.chkUpdate.Text = "aktualizuj wszystkie rekordy";
            this.chkUpdate.UseVisualStyleBackColor = true;
            // 
            // dgvWirtualne
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dgvWirtualne, 2);
            this.dgvWirtualne.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvWirtualne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWirtualne.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgvWirtualne.Location = new System.Drawing.Point(4, 44);
            this.dgvWirtualne.Margin = new System.Windows.Forms.Padding(4);
            this.dgvWirtualne.MasterTemplate.AllowAddNewRow = false;
            this.dgvWirtualne.MasterTemplate.AllowCellContextMenu = false;
            this.dgvWirtualne.MasterTemplate.AllowColumnChooser = false;
            this.dgvWirtualne.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvWirtualne.MasterTemplate.AllowColumnReorder = false;
            this.dgvWirtualne.MasterTemplate.AllowDragToGroup = false;
            this.dgvWirtualne.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "aw_Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "aw_Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 75;
            gridViewTextBoxColumn2.FieldName = "aw_Nazwa";
            gridViewTextBoxColumn2.HeaderText = "Nazwa produktu";
            gridViewTextBoxColumn2.Name = "aw_Nazwa";
            gridViewTextBoxColumn2.Width = 150;
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "aw_Symbol";
            gridViewTextBoxColumn3.HeaderText = "Symbol";
            gridViewTextBoxColumn3.Name = "aw_Symbol";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 75;
            gridViewTextBoxColumn4.FieldName = "aw_EAN";
            gridViewTextBoxColumn4.HeaderText = "EAN";
            gridViewTextBoxColumn4.Name = "aw_EAN";
            gridViewTextBoxColumn4.Width = 100;
            gridViewTextBoxColumn5.DataType = typeof(decimal);
            gridViewTextBoxColumn5.FieldName = "aw_Ilosc";
            gridViewTextBoxColumn5.HeaderText = "Ilość";
            gridViewTextBoxColumn5.Name = "aw_Ilosc";
            gridViewTextBoxColumn5.Width = 125;
            gridViewComboBoxColumn1.FieldName = "aw_Poziom";
            gridViewComboBoxColumn1.HeaderText = "Poziom cenowy";
            gridViewComboBoxColumn1.Name = "aw_Poziom";
            gridViewComboBoxColumn1.Width = 150;
            gridViewTextBoxColumn6.DataType = typeof(decimal);
            gridViewTextBoxColumn6.FieldName = "aw_Cena";
            gridViewTextBoxColumn6.HeaderText = "Mnożnik";
            gridViewTextBoxColumn6.Name = "aw_Cena";
            gridViewTextBoxColumn6.Width = 150;
            gridViewTextBoxColumn7.FieldName = "aw_CenaSprzedazy";
            gridViewTextBoxColumn7.HeaderText = "Cena";
            gridViewTextBoxColumn7.MinWidth = 90;
            gridViewTextBoxColumn7.Name = "aw_CenaSprzedazy";
            gridViewTextBoxColumn7.Width = 90;
            gridViewTextBoxColumn8.FieldName = "aw_Opis";
            gridViewTextBoxColumn8.HeaderText = "Opis";
            gridViewTextBoxColumn8.Name = "aw_Opis";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 125;
            gridViewTextBoxColumn9.FieldName = "aw_NowyOpisAllegro";
            gridViewTextBoxColumn9.HeaderText = "Nowy opis allegro";
            gridViewTextBoxColumn9.Name = "aw_NowyOpisAllegro";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 150;
            gridViewTextBoxColumn10.DataType = typeof(int);
            gridViewTextBoxColumn10.FieldName = "aw_Produkt";
            gridViewTextBoxColumn10.HeaderText = "Produkt";
            gridViewTextBoxColumn10.Name = "aw_Produkt";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 125;
            gridViewCheckBoxColumn1.FieldName = "aw_bezOpisu";
            gridViewCheckBoxColumn1.HeaderText = "Opis z programu ";
            gridViewCheckBoxColumn1.Name = "aw_bezOpisu";
            gridViewCheckBoxColumn1.Width = 125;
            gridViewCheckBoxColumn2.FieldName = "aw_BezNazwy";
            gridViewCheckBoxColumn2.HeaderText = "Nazwa z programu";
            gridViewCheckBoxColumn2.Name = "aw_BezNazwy";
            gridViewCheckBoxColumn2.Width = 125;
            gridViewCheckBoxColumn3.FieldName = "aw_BezKonca";
            gridViewCheckBoxColumn3.HeaderText = "Bez końca";
            gridViewCheckBoxColumn3.Name = "aw_BezKonca";
            gridViewCheckBoxColumn3.Width = 125;
            gridViewCheckBoxColumn4.FieldName = "aw_SklepInternetowy";
            gridViewCheckBoxColumn4.HeaderText = "Sklep internetowy";
            gridViewCheckBoxColumn4.Name = "aw_SklepInternetowy";
            gridViewCheckBoxColumn4.Width = 125;
            gridViewComboBoxColumn2.FieldName = "aw_SklepId";
            gridViewComboBoxColumn2.HeaderText = "Ustawienie";
            gridViewComboBoxColumn2.Name = "aw_SklepId";
            gridViewComboBoxColumn2.ReadOnly = true;
            gridViewComboBoxColumn2.Width = 150;
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewComboBoxColumn1);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewCheckBoxColumn1);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewCheckBoxColumn2);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewCheckBoxColumn3);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewCheckBoxColumn4);
            this.dgvWirtualne.MasterTemplate.Columns.Add(gridViewComboBoxColumn2);
            this.dgvWirtualne.MasterTemplate.EnableFiltering = true;
            this.dgvWirtualne.MasterTemplate.EnableGrouping = false;
            this.dgvWirtualne.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgvWirtualne.Name = "dgvWirtualne";
            this.dgvWirtualne.ShowGroupPanel = false;
            this.dgvWirtualne.Size = new System.Drawing.Size(1246, 349);
            this.dgvWirtualne.TabIndex = 7;
            this.dgvWirtualne.ThemeName = "Windows11";
            this.dgvWirtualne.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgvWirtualne_RowsChanged);
            this.dgvWirtualne.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvWirtualne_CellClick);
            this.dgvWirtualne.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvWirtualne_CellDoubleClick);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(313, 106);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.radWaitingBar1);
            this.panel.Controls.Add(this.tableLayoutPanel1);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1254, 754);
            this.panel.TabIndex = 5;
            // 
            // a_wirtualne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1254, 754);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "a_wirtualne";
            this.Text = "Produkty wirtualne";
            this.ThemeName = "Windows11";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.a_wirtualne_FormClosed);
            this.Load += new System.EventHandler(this.a_wirtualne_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWirtualneZestawy)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWirtualne.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWirtualne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public class Query
        {
            public string NazwyCen { get; set; }
        }

        /// <summary>
        /// Row of the nazwyCen query: nazwa is the text shown in the combos and wartosc is the
        /// value saved in aw_Poziom.
        /// </summary>
        public class Poziomy
        {
            public string nazwa { get; set; }
            public string wartosc { get; set; }
        }

        /// <summary>
        /// Row of the symbol query, filled by column name, and the list handed to the a_symbol
        /// picker.
        /// </summary>
        public class Symbole
        {
            public int tw_Id { get; set; }
            public int tw_Rodzaj { get; set; }
            public string tw_Symbol { get; set; }
            public string tw_Nazwa { get; set; }
            public string tw_Opis { get; set; }
            public int Ilosc { get; set; }

        }

        /// <summary>
        /// A menu item that carries the target setting's id and name for the copy handler, which
        /// reads them back from the sender.
        /// </summary>
        public class EmoTSMI : ToolStripMenuItem
        {
            public EmoTSMI(string text) : base(text)
            {

            }
            public int idUstawienia { get; set; }
            public string NazwaUstawienia { get; set; }
        }

        /// <summary>
        /// Id and name pair projected from the settings table and used to build the copy submenu.
        /// </summary>
        public class Ustawienia
        {
            public int Id { get; set; }
            public string NazwaUstawienia { get; set; }
        }

        /// <summary>
        /// Row of the wirtualneSkladniki query: tw_Symbol becomes awz_Symbol and kpl_IdSkladnik
        /// becomes awz_Produkt of a new component.
        /// </summary>
        public class WirtualneSkladniki
        {
            public string tw_Symbol { get; set; }
            public int kpl_IdSkladnik { get; set; }
        }
        /// <summary>
        /// Its defaults give kind 1, which is not the set kind 8, so no components are fetched
        /// unless a kind is set.
        /// </summary>
        public class rezultat
        {
            public int TwId;
            public string TwSymbol = string.Empty;
            public int TwRodzaj = 1;
            public string TwNazwa = string.Empty;
        }
        /// <summary>
        /// awz_Id is 0 for ERP components that are not yet stored for this entry.
        /// </summary>
        public class WirtualneKomplety
        {
            public string tw_Symbol { get; set; }
            public decimal kpl_Liczba { get; set; }
            public int awz_Id { get; set; }
            /// <summary>
            /// ERP id of the component; new rows created by the sync store it as awz_Produkt.
            /// </summary>
            public int tw_Id { get; set; }
        }
    }
}
